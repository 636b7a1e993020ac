using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The page of the join wizard: the circles the user is invited to (the ShareSummary values of
    /// the table it is given) and the folder to download into. It sends "enable" once a circle and
    /// a folder are chosen, else "disable".
    /// </summary>
    public class JoinSharingCircleCtrl : UserControl
    {
        public event NotifyStatusHandler OnNotifyStatus;

        private ListBox mSharesList = new ListBox();
        private TextBox mFolderText = new TextBox();

        public JoinSharingCircleCtrl(Hashtable joinedShareDetails)
        {
            Label sharesLabel = new Label();
            sharesLabel.Text = "Sharing circles you are invited to:";
            sharesLabel.Dock = DockStyle.Top;
            mSharesList.Dock = DockStyle.Fill;
            mSharesList.DisplayMember = "share_name";
            if (joinedShareDetails != null)
            {
                foreach (object value in joinedShareDetails.Values)
                {
                    if (value is ShareSummary)
                        mSharesList.Items.Add(value);
                }
            }
            mSharesList.SelectedIndexChanged += delegate { NotifySelection(); };

            Panel folderPanel = new Panel();
            folderPanel.Dock = DockStyle.Bottom;
            folderPanel.Height = 28;
            mFolderText.Dock = DockStyle.Fill;
            mFolderText.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            mFolderText.TextChanged += delegate { NotifySelection(); };
            Button browseButton = new Button();
            browseButton.Text = "Browse...";
            browseButton.Dock = DockStyle.Right;
            browseButton.Click += new EventHandler(browseButton_Click);
            folderPanel.Controls.Add(mFolderText);
            folderPanel.Controls.Add(browseButton);

            this.Controls.Add(mSharesList);
            this.Controls.Add(sharesLabel);
            this.Controls.Add(folderPanel);
        }

        public ShareSummary SelectedShareSummary
        {
            get { return mSharesList.SelectedItem as ShareSummary; }
        }

        public string DownloadFolder
        {
            get { return mFolderText.Text.Trim(); }
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.SelectedPath = DownloadFolder;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    mFolderText.Text = dialog.SelectedPath;
            }
        }

        private void NotifySelection()
        {
            if (OnNotifyStatus != null)
                OnNotifyStatus(SelectedShareSummary != null && DownloadFolder.Length > 0 ? "enable" : "disable", null, 0, 0);
        }
    }
}
