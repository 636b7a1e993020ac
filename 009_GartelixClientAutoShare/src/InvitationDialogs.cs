using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The invitation dialogs of the tray (a click on the invitation balloon): join a share,
    /// choose what to download, or decline.
    /// </summary>
    public class InvitationDialogBase : Form
    {
        protected Label mMessageLabel;
        protected FlowLayoutPanel mButtonPanel;

        protected InvitationDialogBase(string title, string message)
        {
            mMessageLabel = new Label();
            mButtonPanel = new FlowLayoutPanel();
            SuspendLayout();
            mMessageLabel.Dock = DockStyle.Top;
            mMessageLabel.Height = 64;
            mMessageLabel.Padding = new Padding(12);
            mMessageLabel.Text = message;
            mButtonPanel.Dock = DockStyle.Bottom;
            mButtonPanel.Height = 40;
            mButtonPanel.FlowDirection = FlowDirection.RightToLeft;
            mButtonPanel.Padding = new Padding(6);
            ClientSize = new Size(440, 200);
            Controls.Add(mMessageLabel);
            Controls.Add(mButtonPanel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = title;
            ResumeLayout(false);
        }

        protected Button AddButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.AutoSize = true;
            button.Text = text;
            button.DialogResult = result;
            mButtonPanel.Controls.Add(button);
            return button;
        }

        protected RadioButton AddOption(string text, int top, bool check)
        {
            RadioButton option = new RadioButton();
            option.AutoSize = true;
            option.Location = new Point(16, top);
            option.Text = text;
            option.Checked = check;
            Controls.Add(option);
            return option;
        }
    }

    /// <summary>
    /// An invitation: Join (OK), Decline (Abort) or Don't join (Ignore). On Join the user's
    /// choice between downloading everything and choosing is kept in the user settings
    /// Behavior/InvitationPopUpDownloadAll and InvitationPopUpFilterDownload.
    /// </summary>
    public class InvitationNotificationDlg : InvitationDialogBase
    {
        private ShareUserNews mUserNews;
        private RadioButton mDownloadAllOption;
        private RadioButton mFilterOption;

        public InvitationNotificationDlg(ShareUserNews userNews)
            : base("Invitation", string.Format("{0} invites you to the sharing circle \"{1}\".", userNews.ShareOwner, userNews.ShareName))
        {
            mUserNews = userNews;
            mDownloadAllOption = AddOption("Download all photos and videos", 80, true);
            mFilterOption = AddOption("Choose what to download", 104, false);
            AddButton("Don't Join", DialogResult.Ignore);
            AddButton("Decline", DialogResult.Abort);
            AcceptButton = AddButton("Join", DialogResult.OK);
            FormClosing += new FormClosingEventHandler(InvitationNotificationDlg_FormClosing);
        }

        /// <summary>The invited share, as the invitation names it.</summary>
        public ShareSummary ShareSummaryInfo
        {
            get { return new ShareSummary(mUserNews.ShareName, mUserNews.ShareOwner); }
        }

        private void InvitationNotificationDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.User, "Behavior", "InvitationPopUpDownloadAll", mDownloadAllOption.Checked.ToString());
                ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.User, "Behavior", "InvitationPopUpFilterDownload", mFilterOption.Checked.ToString());
            }
        }
    }

    /// <summary>
    /// How to take a share's files: all, or by option. OK leaves the choice in mRuleConfig
    /// (ConfigAutoDownloadOption, the key the share provider reads).
    /// </summary>
    public class FilteringOptionsDlg : InvitationDialogBase
    {
        public Hashtable mRuleConfig = new Hashtable();
        private RadioButton mAllOption;
        private RadioButton mPopularOption;
        private RadioButton mRecentOption;

        public FilteringOptionsDlg(ShareSummary summary)
            : base("Download Options", string.Format("Which files of \"{0}\" should be downloaded?", summary.share_name))
        {
            mAllOption = AddOption("All photos and videos", 72, true);
            mPopularOption = AddOption("Popular photos", 96, false);
            mRecentOption = AddOption("Recent photos", 120, false);
            AddButton("Cancel", DialogResult.Cancel);
            AcceptButton = AddButton("OK", DialogResult.OK);
            FormClosing += new FormClosingEventHandler(FilteringOptionsDlg_FormClosing);
        }

        private void FilteringOptionsDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            AutoDownloadFilterOptions option = mPopularOption.Checked ? AutoDownloadFilterOptions.PopularPhotos :
                mRecentOption.Checked ? AutoDownloadFilterOptions.RecentPhotos : AutoDownloadFilterOptions.FilterAll;
            mRuleConfig["ConfigAutoDownloadOption"] = option.ToString();
        }
    }

    /// <summary>Download all files (SelectedOption 0) or pick them (1).</summary>
    public class AdvancedFilteringOptionsDlg : InvitationDialogBase
    {
        private RadioButton mAllOption;

        public AdvancedFilteringOptionsDlg(ShareSummary summary)
            : base("Join Sharing Circle", string.Format("How do you want to join \"{0}\"?", summary.share_name))
        {
            mAllOption = AddOption("Download all photos and videos", 80, true);
            AddOption("Choose what to download", 104, false);
            AddButton("Cancel", DialogResult.Cancel);
            AcceptButton = AddButton("OK", DialogResult.OK);
        }

        public int SelectedOption
        {
            get { return mAllOption.Checked ? 0 : 1; }
        }
    }

    /// <summary>Asks whether to turn an invitation down for good (OK declines it).</summary>
    public class DontJoinDlg : InvitationDialogBase
    {
        public DontJoinDlg(ShareUserNews userNews)
            : base("Don't Join", string.Format("Turn down the invitation of {0} to \"{1}\"? You will not get its photos.", userNews.ShareOwner, userNews.ShareName))
        {
            AddButton("Cancel", DialogResult.Cancel);
            AcceptButton = AddButton("Don't Join", DialogResult.OK);
        }
    }
}
