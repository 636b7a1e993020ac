using System;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The home page of one sharing circle: its name, owner, description and counts, the Join and
    /// Remove buttons, and what the client downloads from it (thumbnails, full pictures, or the
    /// files that meet criteria set in the download filter dialog).
    /// </summary>
    public class ShareHomePageCtrl : UserControl
    {
        public event ShareJoinRequestHandler ShareJoinRequestInvoked;
        public event ShareDeleteRequestHandler ShareDeleteRequestInvoked;
        public event ShareFilterUpdateHandler OnShareFilterUpdated;

        private ShareSummary mShareSummary;
        private bool mUpdating;
        private Label mTitleLabel = new Label();
        private Label mDetailsLabel = new Label();
        private Button mJoinButton = new Button();
        private Button mRemoveButton = new Button();
        private RadioButton mThumbnailsRadio = new RadioButton();
        private RadioButton mFullRadio = new RadioButton();
        private RadioButton mCriteriaRadio = new RadioButton();

        public ShareHomePageCtrl()
        {
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ForeColor = Color.White;
            FlowLayoutPanel panel = new FlowLayoutPanel();
            panel.Dock = DockStyle.Fill;
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            panel.Padding = new Padding(12);

            mTitleLabel.AutoSize = true;
            mTitleLabel.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            mDetailsLabel.AutoSize = true;
            mJoinButton.Text = "Join";
            mJoinButton.Click += new EventHandler(mJoinButton_Click);
            mRemoveButton.Text = "Remove Share";
            mRemoveButton.AutoSize = true;
            mRemoveButton.Click += new EventHandler(mRemoveButton_Click);
            Label downloadLabel = new Label();
            downloadLabel.Text = "Download:";
            downloadLabel.AutoSize = true;
            mThumbnailsRadio.Text = "Thumbnails only";
            mThumbnailsRadio.AutoSize = true;
            mFullRadio.Text = "Full resolution pictures";
            mFullRadio.AutoSize = true;
            mCriteriaRadio.Text = "Pictures that meet criteria...";
            mCriteriaRadio.AutoSize = true;
            mThumbnailsRadio.CheckedChanged += new EventHandler(filterRadio_CheckedChanged);
            mFullRadio.CheckedChanged += new EventHandler(filterRadio_CheckedChanged);
            mCriteriaRadio.Click += new EventHandler(filterRadio_CheckedChanged);

            panel.Controls.AddRange(new Control[] { mTitleLabel, mDetailsLabel, mJoinButton, mRemoveButton,
                downloadLabel, mThumbnailsRadio, mFullRadio, mCriteriaRadio });
            this.Controls.Add(panel);
        }

        public void UpdateShareDetails(ShareSummary summary)
        {
            mShareSummary = summary;
            if (summary == null)
                return;
            mTitleLabel.Text = summary.share_name;
            mDetailsLabel.Text = string.Format("Owner: {0}\nPhotos: {1}  Videos: {2}  Members: {3}\n{4}",
                summary.user_name, summary.image_count, summary.video_count, summary.subscriber_count, summary.description);
            bool isOwner = string.Compare(summary.user_name, ConfigManager.Instance.UserName, true) == 0;
            mJoinButton.Visible = !isOwner && string.Compare(summary.has_joined, "true", true) != 0;
            int filterType;
            int.TryParse(summary.filter_type, out filterType);
            UpdateShareFilter((AutoDownloadFilterOptions)filterType, summary.filter_text);
        }

        /// <summary>Shows the share's download filter without raising OnShareFilterUpdated.</summary>
        public void UpdateShareFilter(AutoDownloadFilterOptions option, string filterText)
        {
            mUpdating = true;
            mThumbnailsRadio.Checked = option == AutoDownloadFilterOptions.THUMBNAILS;
            mFullRadio.Checked = option == AutoDownloadFilterOptions.FULL_RESOLUTION;
            mCriteriaRadio.Checked = option == AutoDownloadFilterOptions.CRITERIOS;
            mUpdating = false;
        }

        private void filterRadio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            if (mUpdating || !radio.Checked || mShareSummary == null || OnShareFilterUpdated == null)
                return;
            AutoDownloadFileFilterInfo info = new AutoDownloadFileFilterInfo();
            info.Photo.ShareName = mShareSummary.share_name;
            info.Photo.ShareOwner = mShareSummary.user_name;
            info.Photo.FilterOption = radio == mThumbnailsRadio ? AutoDownloadFilterOptions.THUMBNAILS
                : radio == mFullRadio ? AutoDownloadFilterOptions.FULL_RESOLUTION : AutoDownloadFilterOptions.CRITERIOS;
            OnShareFilterUpdated(info);
        }

        private void mJoinButton_Click(object sender, EventArgs e)
        {
            if (mShareSummary != null && ShareJoinRequestInvoked != null)
                ShareJoinRequestInvoked(new JoinShareRequestedInfo(mShareSummary.user_name, mShareSummary.share_name, mShareSummary));
        }

        private void mRemoveButton_Click(object sender, EventArgs e)
        {
            if (mShareSummary != null && ShareDeleteRequestInvoked != null)
                ShareDeleteRequestInvoked(mShareSummary.share_guid, mShareSummary.user_name, mShareSummary.share_name, mShareSummary.UniqueName);
        }
    }
}
