using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>Shows a read-only text (a report, a log) in a window with a Close button.</summary>
	public class GenericTextFormEx : Form
	{
		private TextBox mText = new TextBox();

		public GenericTextFormEx ()
		{
			this.ClientSize = new Size(520, 400);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			mText.Multiline = true;
			mText.ReadOnly = true;
			mText.ScrollBars = ScrollBars.Both;
			mText.WordWrap = false;
			mText.Dock = DockStyle.Fill;
			Button close = new Button();
			close.Text = "Close";
			close.Dock = DockStyle.Bottom;
			close.DialogResult = DialogResult.OK;
			this.CancelButton = close;
			this.Controls.Add(mText);
			this.Controls.Add(close);
		}

		public string Message {
			get { return mText.Text; }
			set { mText.Text = value; }
		}
	}
}
