using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.BMU.Configuration
{
	/// <summary>
	/// The plan wizard's page of a sharing circle's options: who can see the circle (private: the
	/// invited members only; public) and whether members may add their own photos.
	/// </summary>
	public class SharingCircleOptions : UserControl
	{
		private readonly Label mTitleLabel = new Label();
		private readonly Label mDescriptionLabel = new Label();
		private readonly RadioButton mPrivateRadio = new RadioButton();
		private readonly RadioButton mPublicRadio = new RadioButton();
		private readonly CheckBox mWritableCheck = new CheckBox();

		public SharingCircleOptions()
		{
			mTitleLabel.Font = new Font(Font, FontStyle.Bold);
			mTitleLabel.SetBounds(8, 8, 480, 20);
			mDescriptionLabel.SetBounds(8, 30, 480, 34);
			mPrivateRadio.Text = "Private: only the people I invite can see this circle";
			mPrivateRadio.SetBounds(16, 70, 460, 22);
			mPrivateRadio.Checked = true;
			mPublicRadio.Text = "Public: anyone with the link can see this circle";
			mPublicRadio.SetBounds(16, 94, 460, 22);
			mWritableCheck.Text = "Members can add their own photos and videos";
			mWritableCheck.SetBounds(16, 128, 460, 22);
			mWritableCheck.Checked = true;
			Controls.AddRange(new Control[] { mTitleLabel, mDescriptionLabel, mPrivateRadio, mPublicRadio, mWritableCheck });
		}

		public string Title
		{
			get { return mTitleLabel.Text; }
			set { mTitleLabel.Text = value; }
		}

		public string Description
		{
			get { return mDescriptionLabel.Text; }
			set { mDescriptionLabel.Text = value; }
		}

		/// <summary>The wizard's button texts on this page (null: the wizard's own).</summary>
		public string Button1Text { get; set; }
		public string Button2Text { get; set; }
		public bool IsLastPage { get; set; }

		public ScrollBars ScrollBars
		{
			get { return AutoScroll ? ScrollBars.Vertical : ScrollBars.None; }
			set { AutoScroll = value != ScrollBars.None; }
		}

		public bool IsSharePrivate()
		{
			return mPrivateRadio.Checked;
		}

		public bool IsShareWritable()
		{
			return mWritableCheck.Checked;
		}

		public void SetShareType(bool isPrivate)
		{
			mPrivateRadio.Checked = isPrivate;
			mPublicRadio.Checked = !isPrivate;
		}

		public void SetSharePermission(bool writable)
		{
			mWritableCheck.Checked = writable;
		}
	}
}
