using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>The news of one sharing circle: a row (ShareActivityItemCtrl) for each feed item.</summary>
    public class ShareActivityPageCtrlEx : UserControl
    {
        private Label mTitleLabel = new Label();
        private FlowLayoutPanel mFeedsPanel = new FlowLayoutPanel();

        public ShareActivityPageCtrlEx()
        {
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ForeColor = Color.White;
            mTitleLabel.Dock = DockStyle.Top;
            mTitleLabel.Height = 32;
            mTitleLabel.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            mFeedsPanel.Dock = DockStyle.Fill;
            mFeedsPanel.AutoScroll = true;
            mFeedsPanel.FlowDirection = FlowDirection.TopDown;
            mFeedsPanel.WrapContents = false;
            this.Controls.Add(mFeedsPanel);
            this.Controls.Add(mTitleLabel);
        }

        public void UpdateShareFeeds(ShareListInfo info, string shareName, List<ShareFeed> feeds)
        {
            ShowFeeds(shareName, feeds, delegate(ShareFeed feed) { return new ShareActivityItemCtrl(feed); });
        }

        /// <summary>The page's title and a row made by <paramref name="row"/> for each feed item.</summary>
        protected void ShowFeeds(string title, List<ShareFeed> feeds, Func<ShareFeed, Control> row)
        {
            mTitleLabel.Text = title;
            mFeedsPanel.Controls.Clear();
            if (feeds == null)
                return;
            foreach (ShareFeed feed in feeds)
                mFeedsPanel.Controls.Add(row(feed));
        }
    }
}
