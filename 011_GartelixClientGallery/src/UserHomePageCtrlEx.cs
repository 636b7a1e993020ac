using System;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The home page of one person: a row (ShareJoinCtrl) for each of their sharing circles, with
    /// a Join button on the circles the user has not joined yet.
    /// </summary>
    public class UserHomePageCtrlEx : UserControl
    {
        public event ShareJoinRequestHandler ShareJoinRequestInvoked;

        private object mParent;
        private Label mTitleLabel = new Label();
        private FlowLayoutPanel mSharesPanel = new FlowLayoutPanel();

        public UserHomePageCtrlEx(object parent)
        {
            mParent = parent;
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.ForeColor = Color.White;
            mTitleLabel.Dock = DockStyle.Top;
            mTitleLabel.Height = 32;
            mTitleLabel.Font = new Font(this.Font.FontFamily, 14f, FontStyle.Bold);
            mSharesPanel.Dock = DockStyle.Fill;
            mSharesPanel.AutoScroll = true;
            mSharesPanel.FlowDirection = FlowDirection.TopDown;
            mSharesPanel.WrapContents = false;
            this.Controls.Add(mSharesPanel);
            this.Controls.Add(mTitleLabel);
        }

        public void UpdateShareListInfo(ShareListInfo info)
        {
            mSharesPanel.Controls.Clear();
            if (info == null)
                return;
            mTitleLabel.Text = info.OwnerName;
            if (info.InvitedShareList == null)
                return;
            foreach (ShareSummary summary in info.InvitedShareList)
            {
                ShareJoinCtrl row = new ShareJoinCtrl();
                row.SetShareDetails(summary, true);
                row.ShareJoinRequestInvoked += new ShareJoinRequestHandler(row_ShareJoinRequestInvoked);
                mSharesPanel.Controls.Add(row);
            }
        }

        private void row_ShareJoinRequestInvoked(JoinShareRequestedInfo info)
        {
            if (ShareJoinRequestInvoked != null)
                ShareJoinRequestInvoked(info);
        }
    }
}
