using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The tutorial offer after the first start: opens the tutorial videos (setting "TutorialURL")
    /// in the browser, and "Don't show this again" turns it off (ConfigUser Setting/ShowTutorialScreen).
    /// </summary>
    public class TutorialDlg : Form
    {
        private CheckBox mDontShowCheckBox;

        public TutorialDlg()
        {
            Label message = new Label();
            Button watch = new Button();
            Button close = new Button();
            mDontShowCheckBox = new CheckBox();
            SuspendLayout();
            message.Location = new Point(12, 12);
            message.Size = new Size(376, 40);
            message.Text = "Watch the tutorial videos to see how to share your photos.";
            mDontShowCheckBox.Location = new Point(12, 60);
            mDontShowCheckBox.AutoSize = true;
            mDontShowCheckBox.Text = "Don't show this again";
            watch.Location = new Point(200, 92);
            watch.AutoSize = true;
            watch.Text = "Watch Videos";
            watch.DialogResult = DialogResult.OK;
            close.Location = new Point(300, 92);
            close.AutoSize = true;
            close.Text = "Close";
            close.DialogResult = DialogResult.Cancel;
            AcceptButton = watch;
            CancelButton = close;
            ClientSize = new Size(400, 130);
            Controls.AddRange(new Control[] { message, mDontShowCheckBox, watch, close });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Tutorial";
            ResumeLayout(false);
        }

        public static void RunTutorial(IWin32Window parent)
        {
            using (TutorialDlg dlg = new TutorialDlg())
            {
                DialogResult result = dlg.ShowDialog(parent);
                if (dlg.mDontShowCheckBox.Checked)
                {
                    ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.ConfigUser, "Setting", "ShowTutorialScreen", bool.FalseString);
                }
                string url = ConfigurationManager.AppSettings["TutorialURL"];
                if (result == DialogResult.OK && !string.IsNullOrEmpty(url))
                {
                    InternetBrowser.LaunchBrowser(url);
                }
            }
        }
    }
}
