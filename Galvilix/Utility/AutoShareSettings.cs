using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>
	/// The client's configuration applet (Ctrl+Shift held at start): the gallery server's address,
	/// kept in the Client settings as AutoShareSettings/ServerUrl (AutoShareSettingsManager.ServerUrl).
	/// </summary>
	public class AutoShareSettings : Form
	{
		private TextBox mServerUrlTextBox;

		public AutoShareSettings()
		{
			Label label = new Label();
			Button ok = new Button();
			Button cancel = new Button();
			mServerUrlTextBox = new TextBox();
			SuspendLayout();
			label.Location = new Point(12, 14);
			label.AutoSize = true;
			label.Text = "Server address:";
			mServerUrlTextBox.Location = new Point(110, 10);
			mServerUrlTextBox.Size = new Size(320, 20);
			mServerUrlTextBox.Text = AutoShareSettingsManager.Instance.ServerUrl;
			ok.Location = new Point(274, 44);
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Click += new EventHandler(ok_Click);
			cancel.Location = new Point(356, 44);
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(444, 80);
			Controls.AddRange(new Control[] { label, mServerUrlTextBox, ok, cancel });
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Settings";
			ResumeLayout(false);
		}

		/// <summary>The server address in the box.</summary>
		public string ServerUrl
		{
			get { return mServerUrlTextBox.Text; }
			set { mServerUrlTextBox.Text = value; }
		}

		private void ok_Click(object sender, EventArgs e)
		{
			ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.Client, "AutoShareSettings", "ServerUrl", mServerUrlTextBox.Text.Trim());
		}
	}
}
