using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>
	/// Adds an e-mail address to the signed-in account on the gallery server: the account's address
	/// (when the server no longer has it), or, to link another address, one more of the user's
	/// addresses. The server refuses an address another account has.
	/// </summary>
	public class UpdateEmailAddress : Form
	{
		private readonly bool mLinkOther;
		private readonly TextBox mEmailBox = new TextBox();
		private readonly Label mMessageLabel = new Label();

		public UpdateEmailAddress(bool linkOther)
		{
			mLinkOther = linkOther;
			Text = linkOther ? "Link another e-mail address" : "Your e-mail address";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(380, 130);
			Label prompt = new Label();
			prompt.Text = linkOther ? "Another e-mail address of yours:" : "The e-mail address of your account:";
			prompt.SetBounds(12, 12, 356, 20);
			mEmailBox.SetBounds(12, 36, 356, 22);
			mMessageLabel.SetBounds(12, 62, 356, 28);
			mMessageLabel.ForeColor = Color.DarkRed;
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(210, 96, 76, 26);
			ok.Click += new EventHandler(OK_Click);
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(292, 96, 76, 26);
			Controls.AddRange(new Control[] { prompt, mEmailBox, mMessageLabel, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private void OK_Click(object sender, EventArgs e)
		{
			string email = mEmailBox.Text.Trim();
			if (email.Length == 0 || email.IndexOf('@') < 1)
			{
				mMessageLabel.Text = "Please enter an e-mail address.";
				return;
			}
			ConfigManager config = ConfigManager.Instance;
			ResponseParser answer;
			using (WebClientManager web = new WebClientManager())
			{
				answer = new ResponseParser(web.DoModifyUser(config.UserName, config.FirstName, config.LastName, email, (int)WebClientManager.SharingEnvironment.Auto));
			}
			if (!answer.isValidStatus())
			{
				mMessageLabel.Text = answer.getMessage();
				return;
			}
			if (mLinkOther)
			{
				config.EmailList = string.IsNullOrEmpty(config.EmailList) ? email : config.EmailList + "," + email;
			}
			else
			{
				config.ClientEmail = email;
			}
			DialogResult = DialogResult.OK;
		}
	}
}
