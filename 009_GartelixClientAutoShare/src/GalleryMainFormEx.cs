using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.DataClad;
using Galvilix.Utility;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// The manager window ("Open Manager"): the sharing circles in the left navigation and the
	/// selected circle's files in the gallery control (011). The shell keeps it in mGartelixMain and
	/// hands its news to the members below, each of which passes it on to the control that shows it.
	/// </summary>
	public class GalleryMainFormEx : Form
	{
		private AutoShareMonitorShell mShell;
		private LeftNavigationCtrl mLeftNavigation;
		private MainGalleryCtrlEx mGallery;
		private StatusStrip mStatusStrip;
		private ToolStripStatusLabel mStatusLabel;
		private ToolStripStatusLabel mServerStatusLabel;
		private bool mRunAtStartup;
		private bool mShowAlerts;
		private bool mAutoDelete;
		private bool mRestarting;
		private bool mSharesPaused;

		public GalleryMainFormEx(AutoShareMonitorShell shell)
		{
			mShell = shell;
			InitializeComponent();
			Text = shell.mProductName;
		}

		private void InitializeComponent()
		{
			this.mLeftNavigation = new LeftNavigationCtrl();
			this.mGallery = new MainGalleryCtrlEx();
			this.mStatusStrip = new StatusStrip();
			this.mStatusLabel = new ToolStripStatusLabel();
			this.mServerStatusLabel = new ToolStripStatusLabel();
			this.SuspendLayout();
			this.mLeftNavigation.Dock = DockStyle.Left;
			this.mLeftNavigation.Width = 240;
			this.mGallery.Dock = DockStyle.Fill;
			this.mStatusLabel.Spring = true;
			this.mStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.mStatusStrip.Items.AddRange(new ToolStripItem[] { mStatusLabel, mServerStatusLabel });
			this.ClientSize = new Size(1000, 680);
			this.Controls.Add(this.mGallery);
			this.Controls.Add(this.mLeftNavigation);
			this.Controls.Add(this.mStatusStrip);
			this.Name = "GalleryMainFormEx";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ResumeLayout(false);
		}

		#region Status
		/// <summary>The status line's text; busy shows the wait cursor.</summary>
		public void UpdateStatusMessage(string message, bool busy)
		{
			mStatusLabel.Text = message;
			Cursor = busy ? Cursors.AppStarting : Cursors.Default;
		}

		public string StatusMessage
		{
			get { return mStatusLabel.Text; }
		}

		public void SetStatusToRegisterWindow(string message)
		{
			UpdateStatusMessage(message, false);
		}

		/// <summary>A loading step (current of total) in the status line.</summary>
		public void SetStatusToRegisterWindow(string message, int current, int total)
		{
			UpdateStatusMessage(message.Replace("\n", " "), current < total);
		}

		public void UpdateServerStatusIndicator(ConfigManager.ServerStatus status)
		{
			mServerStatusLabel.Text = status.ToString();
		}

		public bool IsActive
		{
			get { return Visible && ContainsFocus; }
		}

		public void SetRestarting(bool restarting)
		{
			mRestarting = restarting;
			UpdateStatusMessage(restarting ? "Restarting..." : String.Empty, restarting);
		}

		public void ShowPauseSharesOption()
		{
			mSharesPaused = false;
		}

		public void SetSharePlanPanelPauseText(bool paused)
		{
			mSharesPaused = paused;
		}

		public void SetPauseShareButtonText(bool resume)
		{
			mSharesPaused = !resume;
		}

		public void UpdateRunAtStartupCheck(bool check)
		{
			mRunAtStartup = check;
		}

		public void UpdateShowAlertsCheck(bool check)
		{
			mShowAlerts = check;
		}

		public void UpdateAutoDeleteCheck(bool check)
		{
			mAutoDelete = check;
		}

		public void ShowTutorialVideos()
		{
			mShell.ShowTutorialVideos(this);
		}
		#endregion

		#region Gallery
		public void ShowProgressBar(string uniqueName, bool show)
		{
			mGallery.ShowProgressBar(uniqueName, show);
		}

		public void SetDownloadProgressStatus(DownloadProgressInfo info)
		{
			mGallery.SetDownloadProgressStatus(info);
		}

		public void SetUploadProgressStatus(string ownerName, string shareName, string fileName, string uniqueName, int progress)
		{
			mGallery.SetUploadProgressStatus(ownerName, shareName, fileName, uniqueName, progress);
		}

		public void ShowShareNewItemsStatus(string task, string shareOwner, string shareName, string fileName)
		{
			mGallery.ShowShareNewItemsStatus(task, shareOwner, shareName, fileName);
			mLeftNavigation.ShowShareNewItemsStatus(shareOwner, shareName);
		}

		public void AddToShareFeedList(ShareFeed feed)
		{
			mGallery.AddToShareFeedList(feed);
		}

		public void UpdateComment(GalleryCommentInfo info)
		{
			mGallery.UpdateComment(info);
		}

		public void UpdateTag(GalleryTagInfo info)
		{
			mGallery.UpdateTag(info);
		}

		public void UpdateRating(GalleryRatingInfo info)
		{
			mGallery.UpdateRating(info);
		}

		public void NotifyGalleryForNewFile(string shareName, string ownerName, GalleryFileInfo gfi)
		{
			mGallery.NotifyGalleryForNewFile(shareName, ownerName, gfi);
		}

		public void SendGalleryCleanupNotification(string shareName, string ownerName)
		{
			mGallery.SendGalleryCleanupNotification(shareName, ownerName);
		}

		public void UpdateShareRecipients(int shareId, string userName, string shareName, List<ShareRecipient> recipients)
		{
			mGallery.UpdateShareRecipients(shareId, userName, shareName, recipients);
		}

		public void RemoveRecipientInfo(int shareId, string userName, string shareName, ShareRecipient recipient)
		{
			mGallery.RemoveRecipientInfo(shareId, userName, shareName, recipient);
		}

		public void UpdateDisplayedShareRecipients()
		{
			mGallery.Refresh();
		}
		#endregion

		#region Left navigation
		public void DisplayCachedImage(string shareOwner, string shareName, GalleryFileInfo gfi)
		{
			mLeftNavigation.DisplayCachedImage(shareOwner, shareName, gfi);
		}

		public void RemoveSharingCircle(string shareOwner, string shareName, string uniqueName)
		{
			mLeftNavigation.RemoveSharingCircle(shareOwner, shareName, uniqueName);
		}

		public bool IsUserAdded(string userName)
		{
			return mLeftNavigation.IsUserExit(userName);
		}

		public bool IsShareAdded(string userName, string shareName)
		{
			return mLeftNavigation.IsShareExist(userName, shareName);
		}

		public void AddUserToLeftNavigation(string userName)
		{
			ShareListInfo info = new ShareListInfo();
			info.OwnerName = userName;
			SharingCircleCtrlEx userCtrl = new SharingCircleCtrlEx(AutoShareShell.Instance.Facade.GetEngineController(), this, info);
			mLeftNavigation.AddUser(userCtrl, false);
		}

		public void AddShareToLeftNavigation(ShareSummary summary)
		{
			SharingCircleCtrlEx userCtrl = mLeftNavigation.GetUserSharingCircleControl(summary.user_name);
			if (userCtrl == null)
			{
				AddUserToLeftNavigation(summary.user_name);
				userCtrl = mLeftNavigation.GetUserSharingCircleControl(summary.user_name);
			}
			Guid shareGuid = string.IsNullOrEmpty(summary.share_guid) ? Guid.Empty : new Guid(summary.share_guid);
			AutoShareTask task = summary.user_name == ConfigManager.Instance.UserName ? AutoShareTask.Upload : AutoShareTask.Download;
			ShareTitleCtrlEx shareCtrl = new ShareTitleCtrlEx(userCtrl, summary.share_name, shareGuid, summary, task);
			mLeftNavigation.AddShare(shareCtrl, summary.user_name, summary.share_name, false);
		}

		public void SortUserNames()
		{
			mLeftNavigation.SortUserNames();
		}

		public void UpdateUserProfileImage(ShareUserNews userNews)
		{
			mLeftNavigation.UpdateOwnerAvatar();
		}
		#endregion
	}
}
