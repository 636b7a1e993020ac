using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.DataClad.UI
{
	/// <summary>Asks for a user (name or e-mail address) whose shares the subscribe page lists.</summary>
	public class AddUserToShareListDlg : Form
	{
		private readonly TextBox mUserBox = new TextBox();

		public AddUserToShareListDlg()
		{
			Text = "Find users";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(340, 100);
			Label prompt = new Label();
			prompt.Text = "User name or e-mail address:";
			prompt.SetBounds(12, 12, 316, 20);
			mUserBox.SetBounds(12, 36, 316, 22);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(170, 66, 76, 26);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(252, 66, 76, 26);
			Controls.AddRange(new Control[] { prompt, mUserBox, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		public string UserToAddToList
		{
			get { return mUserBox.Text.Trim(); }
			set { mUserBox.Text = value; }
		}
	}
}
