using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
		private Panel mLeftPanel;
		private ShareToolCtrl mShareTool;
		private LeftNavigationCtrl mLeftNavigation;
		private MainGalleryCtrlEx mGallery;
		private ShareTitleCtrlEx mSelectedShare;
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
			WireControlEvents();
			this.Load += new EventHandler(GalleryMainFormEx_Load);
		}

		private void InitializeComponent()
		{
			this.mLeftPanel = new Panel();
			this.mShareTool = new ShareToolCtrl();
			this.mLeftNavigation = new LeftNavigationCtrl();
			this.mGallery = new MainGalleryCtrlEx();
			this.mStatusStrip = new StatusStrip();
			this.mStatusLabel = new ToolStripStatusLabel();
			this.mServerStatusLabel = new ToolStripStatusLabel();
			this.SuspendLayout();
			this.mLeftPanel.Dock = DockStyle.Left;
			this.mLeftPanel.Width = 240;
			this.mShareTool.Dock = DockStyle.Top;
			this.mShareTool.Height = 50;
			this.mLeftNavigation.Dock = DockStyle.Fill;
			this.mLeftPanel.Controls.Add(this.mLeftNavigation);
			this.mLeftPanel.Controls.Add(this.mShareTool);
			this.mGallery.Dock = DockStyle.Fill;
			this.mStatusLabel.Spring = true;
			this.mStatusLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.mStatusStrip.Items.AddRange(new ToolStripItem[] { mStatusLabel, mServerStatusLabel });
			this.ClientSize = new Size(1000, 680);
			this.Controls.Add(this.mGallery);
			this.Controls.Add(this.mLeftPanel);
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

		public void SetPauseShareButtonText(bool setTextToPause)
		{
			mSharesPaused = !setTextToPause;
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
			// a received file shows in the gallery when its circle is the one shown
			mGallery.NotifyGalleryForNewFile(shareName, shareOwner, gfi);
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
			// the server sync adds users from its worker thread: the node is made on the window's thread
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { AddUserToLeftNavigation(userName); }));
				return;
			}
			ShareListInfo info = new ShareListInfo();
			info.OwnerName = userName;
			GalleryUserInfo user = GalleryCacheManager.Instance.GetGalleryUserInfo(userName);
			if (user != null)
			{
				info.ProfileImagePath = user.AvatarImagePath;
			}
			SharingCircleCtrlEx userCtrl = new SharingCircleCtrlEx(AutoShareShell.Instance.Facade.GetEngineController(), mLeftNavigation, info);
			userCtrl.SharingCircleCtrlEx_ControlClicked += new SharingCircleCtrl_ClickEventHandler(userCtrl_ControlClicked);
			mLeftNavigation.AddUser(userCtrl, false);
		}

		public void AddShareToLeftNavigation(ShareSummary summary)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(delegate { AddShareToLeftNavigation(summary); }));
				return;
			}
			SharingCircleCtrlEx userCtrl = mLeftNavigation.GetUserSharingCircleControl(summary.user_name);
			if (userCtrl == null)
			{
				AddUserToLeftNavigation(summary.user_name);
				userCtrl = mLeftNavigation.GetUserSharingCircleControl(summary.user_name);
			}
			if (!userCtrl.ShareInfo.InvitedShareList.Exists(delegate(ShareSummary s) { return s.share_name == summary.share_name; }))
			{
				userCtrl.ShareInfo.InvitedShareList.Add(summary);
			}
			// a share is joined (or the user's own) when the engine has a plan for it
			Guid shareGuid = FindSharePlan(summary.user_name, summary.share_name);
			// ShareTitleCtrlEx knows the user's own circles as ShareWithOthers and the others' as MySharedPhotos
			AutoShareTask task = summary.user_name == ConfigManager.Instance.UserName ? AutoShareTask.ShareWithOthers : AutoShareTask.MySharedPhotos;
			ShareTitleCtrlEx shareCtrl = new ShareTitleCtrlEx(userCtrl, summary.share_name, shareGuid, summary, task);
			shareCtrl.Name = string.IsNullOrEmpty(summary.UniqueName) ? summary.share_name : summary.UniqueName;
			shareCtrl.ShareTitleCtrl_ControlClicked += new ShareTitleCtrl_ClickEventHandler(shareCtrl_ControlClicked);
			shareCtrl.GalleryOptionsClicked += delegate(GalleryActionOptions option) { DoShareAction(shareCtrl, option); };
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

		#region The controls' events
		/// <summary>Joins the controls' events to the shell's operations for them.</summary>
		private void WireControlEvents()
		{
			mShareTool.ToolbarButtonClicked += new ToolbarActionHandler(mShareTool_ToolbarButtonClicked);
			mLeftNavigation.OnRemoveUser += new RemoveUserHandler(mShell.RemoveShareUser);
			mGallery.OnDragAndDrop += delegate(List<GalleryFileInfo> files, ArrayList folders) { mShell.OnDragAndDrop(SelectedShareGuid, files, folders); };
			mGallery.OnShareFilterUpdated += new ShareFilterUpdateHandler(mGallery_OnShareFilterUpdated);
			mGallery.OnDownloadFullImageRequest += new DownloadFullImageRequestHandler(mShell.DoDownloadFullImage);
			mGallery.OnSetGalleryFileStatus += new GalleryFileStatusHandler(mShell.OnSetGalleryFileStatus);
			mGallery.AddFileCommentInvoked += new AddFileCommentHandler(mGallery_AddFileCommentInvoked);
			mGallery.AddFileTagsInvoked += new AddFileTagsHandler(mGallery_AddFileTagsInvoked);
			mGallery.AddFileRatingsInvoked += new AddFileRatingHandler(mGallery_AddFileRatingsInvoked);
			mGallery.OnAddNewRecipients += new AddNewRecipientsHandler(mShell.AddNewRecipients);
			mGallery.OnRemoveShareRecipient += new RemoveShareRecipientHandler(mShell.RemoveRecipients);
			mGallery.OnDeleteFileItem += new DeleteShareFileHandler(mGallery_OnDeleteFileItem);
			mGallery.ShareDeleteRequestInvoked += delegate(string shareGuid, string owner, string shareName, string uniqueName)
			{
				mShell.PerformSharingCircleCleanup(string.IsNullOrEmpty(shareGuid) ? Guid.Empty : new Guid(shareGuid), owner, shareName, uniqueName);
			};
			mGallery.ShareJoinRequestInvoked += new ShareJoinRequestHandler(mGallery_ShareJoinRequestInvoked);
			mGallery.OnUpdateSendStatus += new UpdateSendStatusHandler(UpdateStatusMessage);
			mGallery.OnGalleryActionClicked += delegate(GalleryActionOptions option) { DoShareAction(mSelectedShare, option); };
			mGallery.OnGallerySearchClicked += new GallerySearchHandler(mGallery_OnGallerySearchClicked);
		}

		/// <summary>The user's own circles and those shared with the user, from the gallery database.</summary>
		private void GalleryMainFormEx_Load(object sender, EventArgs e)
		{
			try
			{
				mLeftNavigation.BeginUpdate();
				if (!IsUserAdded(ConfigManager.Instance.UserName))
				{
					AddUserToLeftNavigation(ConfigManager.Instance.UserName);
				}
				foreach (GallerySharingCircle circle in mShell.GetGallerySharingCircles())
				{
					// the cache's summary is the one the shell keeps up to date
					GallerySharingCircle cached = GalleryCacheManager.Instance.GetGallerySharingCircle(circle.ShareSummaryInfo.user_name, circle.ShareSummaryInfo.share_name);
					ShareSummary summary = cached != null ? cached.ShareSummaryInfo : circle.ShareSummaryInfo;
					if (!IsShareAdded(summary.user_name, summary.share_name))
					{
						AddShareToLeftNavigation(summary);
					}
				}
				mLeftNavigation.EndUpdate();
				SortUserNames();
			}
			catch (Exception ex)
			{
				DBG.ERROR("GalleryMainFormEx::Load - " + ex.ToString());
			}
		}

		/// <summary>The engine's plan of the selected circle.</summary>
		private Guid SelectedShareGuid
		{
			get { return mSelectedShare != null ? mSelectedShare.ShareGuid : Guid.Empty; }
		}

		private void mShareTool_ToolbarButtonClicked(GalleryToolbarOptions option)
		{
			if (option == GalleryToolbarOptions.CreateShare && mShell.mDelegateLaunchWizard != null)
			{
				BeginInvoke(mShell.mDelegateLaunchWizard);
			}
			else if (option == GalleryToolbarOptions.JoinShare && mShell.mDelegateLaunchSubscribeWizard != null)
			{
				BeginInvoke(mShell.mDelegateLaunchSubscribeWizard);
			}
		}

		/// <summary>A person in the left navigation: their circles, with Join on those not joined yet.</summary>
		private void userCtrl_ControlClicked(object sender, SharingCircleCtrlArgs e)
		{
			mSelectedShare = null;
			mGallery.SetShareListInfo(e.ShareInfo, GalleryToolbarOptions.UserSharingCircles, null);
			mGallery.ShowUserHomePanel();
		}

		/// <summary>A circle in the left navigation: its files, or its home page (Join) when it is not joined.</summary>
		private void shareCtrl_ControlClicked(object sender, ShareTitleCtrlArgs e, ShareListInfo info)
		{
			ShowShare(e.ShareTitleCtrl, info);
		}

		public void ShowShare(ShareTitleCtrlEx shareCtrl, ShareListInfo info)
		{
			ShareSummary summary = shareCtrl.ShareSummaryInfo;
			mSelectedShare = shareCtrl;
			mGallery.SetShareListInfo(info, GalleryToolbarOptions.ShareGallery, summary);
			if (shareCtrl.ShareGuid == Guid.Empty && shareCtrl.Task == AutoShareTask.MySharedPhotos)
			{
				mGallery.ShowShareHomePanel(summary);
				return;
			}
			mGallery.EnableGalleryNavigation(summary, true);
			// drops: always into the user's own circle, into another's when the server lets the user upload
			mGallery.UpdateSharePermission(summary.user_name == ConfigManager.Instance.UserName ? AutoShareTask.UPDATE_SHARE : AutoShareTask.REMOVE_SHARE,
				summary.is_public, summary.share_perm, summary.can_upload);
			mGallery.ClearGalleryImages();
			mGallery.ShowGalleryImagesPanel();
			List<GalleryFileInfo> files = GalleryCacheManager.Instance.GetShareFilesList(GalleryCacheManager.Instance.GetSharingCircleId(summary.share_name, summary.user_name));
			if (files == null || files.Count == 0)
			{
				mGallery.DisplayAddFilesImage();
			}
			else
			{
				mGallery.PopulateGalleryImages(new List<GalleryFileInfo>(files), files.Count);
			}
			mGallery.RefreshRecipientsList(mShell.GetShareRecipientList(summary));
		}

		/// <summary>A circle's menu (left navigation) or the gallery's options: add files, permissions, members, remove.</summary>
		private void DoShareAction(ShareTitleCtrlEx shareCtrl, GalleryActionOptions option)
		{
			if (shareCtrl == null)
			{
				return;
			}
			ShareSummary summary = shareCtrl.ShareSummaryInfo;
			bool own = summary.user_name == ConfigManager.Instance.UserName;
			ShareType shareType = summary.is_public == "1" ? ShareType.Public : ShareType.Private;
			// the permissions form calls "people I invite may add" Specific, the gallery database "3" (Member), and "only me" "1" (Viewer)
			SharePermission sharePerm = summary.share_perm == "3" ? SharePermission.Specific : SharePermission.Private;
			switch (option)
			{
				case GalleryActionOptions.AddFiles:
					// the form hands the files back on CAN_COMPLETE: the owner's, and the invitees' where they may add ("3")
					using (AddMoreFilesForm form = new AddMoreFilesForm(shareType, own || summary.share_perm == "3" ? SharePermission.CAN_COMPLETE : SharePermission.Viewer, shareCtrl.Task))
					{
						if (form.ShowDialog(this) == DialogResult.OK && form.GalleryFileMetadataList != null)
						{
							ArrayList files = new ArrayList();
							foreach (GalleryFileMetadata file in form.GalleryFileMetadataList)
							{
								files.Add(file.FileName);
							}
							mShell.DoUploadSelectedFiles(shareCtrl.ShareGuid, files);
						}
					}
					break;
				case GalleryActionOptions.SharePermission:
					// the owner may change them (the form's Download mode), others only see them
					using (SharePermissionsForm form = new SharePermissionsForm(shareType, sharePerm, own ? AutoShareTask.Download : AutoShareTask.Upload))
					{
						if (form.ShowDialog(this) == DialogResult.OK && form.IsModified)
						{
							bool success;
							mShell.UpdateSharePermission(summary.user_name, summary.share_name, form.SelectedShareType,
								form.SelectedSharePermission == SharePermission.Specific ? SharePermission.Member : SharePermission.Viewer, out success);
						}
					}
					break;
				case GalleryActionOptions.EditMembers:
					if (mSelectedShare != shareCtrl)
					{
						ShowShare(shareCtrl, shareCtrl.GetShareListInfo());
					}
					mGallery.ShowShareInviteesPanel();
					break;
				case GalleryActionOptions.RemoveShare:
					if (MessageBoxEx.ShowDialog(this, string.Empty, string.Format("Are you sure you want to remove the sharing circle '{0}'?", summary.share_name),
						string.Empty, MessageBoxDefaultButton.Button3, MessageBoxButtons.YesNo, MessageBoxIcon.Question, new Size(480, 200)) == DialogResult.Yes)
					{
						mShell.PerformSharingCircleCleanup(shareCtrl.ShareGuid, summary.user_name, summary.share_name, shareCtrl.Name);
						if (mSelectedShare == shareCtrl)
						{
							mSelectedShare = null;
							mGallery.ClearGalleryImages();
						}
					}
					break;
			}
		}

		/// <summary>
		/// Join: a download plan of the circle; its row in the left navigation becomes joined and
		/// shows the circle's files as they arrive.
		/// </summary>
		private void mGallery_ShareJoinRequestInvoked(JoinShareRequestedInfo info)
		{
			mShell.AutoSubscribePlan("rss/" + info.UserName + "/" + info.ShareName, info.ShareName, info.UserName, true);
			ShowJoinedShare(info.ShareSummaryInfo);
		}

		/// <summary>A circle just joined (its download plan made): its row takes the plan and the circle is shown.</summary>
		public void ShowJoinedShare(ShareSummary summary)
		{
			Guid planGuid = FindSharePlan(summary.user_name, summary.share_name);
			if (planGuid == Guid.Empty)
			{
				return;
			}
			GalleryCacheManager.Instance.UpdateShareGuid(planGuid, summary.user_name, summary.share_name);
			if (!IsShareAdded(summary.user_name, summary.share_name))
			{
				AddShareToLeftNavigation(summary);
			}
			SharingCircleCtrlEx userCtrl = mLeftNavigation.GetUserSharingCircleControl(summary.user_name);
			TableLayoutPanelEx group = userCtrl != null ? userCtrl.Parent as TableLayoutPanelEx : null;
			if (group == null)
			{
				return;
			}
			foreach (Control control in group.Controls)
			{
				ShareTitleCtrlEx shareCtrl = control as ShareTitleCtrlEx;
				if (shareCtrl != null && shareCtrl.ShareName == summary.share_name)
				{
					shareCtrl.ShareGuid = planGuid;
					// a member now: whether the user may add is the server's answer after the join
					shareCtrl.ShareSummaryInfo.can_upload = ShareMan.SingleInstance.GetShareStatus(summary.share_name, summary.user_name, shareCtrl.ShareSummaryInfo).can_upload;
					shareCtrl.UpdateShareDetails();
					shareCtrl.LoadAndUpdateShareController();
					ShowShare(shareCtrl, shareCtrl.GetShareListInfo());
				}
			}
		}

		/// <summary>The engine's plan (job) of a circle, or Guid.Empty when the engine has none.</summary>
		private static Guid FindSharePlan(string shareOwner, string shareName)
		{
			try
			{
				foreach (IMessageSinkController controller in AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers())
				{
					if (string.Compare(controller.GetProvider().GetOwnerName(), shareOwner, true) == 0 && controller.GetProvider().GetShareName() == shareName)
					{
						return controller.GetMessageSinkId();
					}
				}
			}
			catch (Exception ex)
			{
				DBG.ERROR("GalleryMainFormEx::FindSharePlan - " + ex.Message);
			}
			return Guid.Empty;
		}

		private void mGallery_OnShareFilterUpdated(AutoDownloadFileFilterInfo filterInfo)
		{
			AutoDownloadFileFilterInfo.PhotoFilter photo = filterInfo.Photo;
			string filterText = photo.FilterOption != AutoDownloadFilterOptions.ByAttribute ? string.Empty :
				String.Format("<f><te>{0}</te><t>{1}</t><re>{2}</re><r>{3}</r><fe>{4}</fe><fs>{5}</fs><fst>{6}</fst></f>",
					photo.TagsEnabled, System.Web.HttpUtility.HtmlEncode(photo.Tags), photo.RatingEnabled, photo.Rating, photo.SizeEnabled, photo.Filesize, photo.FileSizeOptions);
			mShell.UpdateShareFilter(photo.ShareOwner, photo.ShareName, Convert.ToInt32(photo.FilterOption), filterText);
		}

		/// <summary>The gallery's search: the selected circle's files in the gallery cache whose name, comments, ratings or tags (All: any of them) hold the text.</summary>
		private void mGallery_OnGallerySearchClicked(string searchText, GallerySearchOptions option)
		{
			List<GalleryFileInfo> found = new List<GalleryFileInfo>();
			List<GalleryFileInfo> files = mSelectedShare == null ? null : GalleryCacheManager.Instance.GetShareFilesList(
				GalleryCacheManager.Instance.GetSharingCircleId(mSelectedShare.ShareSummaryInfo.share_name, mSelectedShare.ShareSummaryInfo.user_name));
			foreach (GalleryFileInfo file in files ?? new List<GalleryFileInfo>())
			{
				List<string> texts = new List<string>();
				if (option == GallerySearchOptions.All || option == GallerySearchOptions.Filename)
					texts.Add(file.FileName);
				if ((option == GallerySearchOptions.All || option == GallerySearchOptions.Comment) && file.GalleryCommentInfo != null)
					texts.AddRange(file.GalleryCommentInfo.ConvertAll(delegate(GalleryCommentInfo comment) { return comment.Commenttext; }));
				if ((option == GallerySearchOptions.All || option == GallerySearchOptions.Rating) && file.GalleryRatingInfo != null)
					texts.AddRange(file.GalleryRatingInfo.ConvertAll(delegate(GalleryRatingInfo rating) { return rating.RatingValue.ToString(); }));
				if ((option == GallerySearchOptions.All || option == GallerySearchOptions.Tag) && file.GalleryTagInfo != null)
					texts.AddRange(file.GalleryTagInfo.ConvertAll(delegate(GalleryTagInfo tag) { return tag.TagText; }));
				if (texts.Exists(delegate(string text) { return text != null && text.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0; }))
					found.Add(file);
			}
			mGallery.PopulateGalleryImages(found, found.Count, true);
		}

		private void mGallery_OnDeleteFileItem(GalleryFileInfo fileInfo)
		{
			mShell.DeleteShareFile(fileInfo);
			if (mSelectedShare != null)
			{
				ShowShare(mSelectedShare, mSelectedShare.GetShareListInfo());
			}
		}

		/// <summary>The file's comment goes to the server (by pathcode, else by share and path), then into the gallery database.</summary>
		private void mGallery_AddFileCommentInvoked(GalleryCommentInfo info, long shareId, out int commentId)
		{
			commentId = -1;
			GalleryFileInfo file = FindFile(info.Fileid, shareId);
			using (WebClientManager client = new WebClientManager())
			{
				string response = file != null && !string.IsNullOrEmpty(file.FilePathcode) ?
					client.DoAddFileComment(string.Empty, string.Empty, string.Empty, file.FilePathcode, info.Commenttext, (int)WebClientManager.SharingEnvironment.Auto) :
					client.DoAddFileComment(info.ShareOwner, info.ShareName, file != null ? file.FileLocalPath : string.Empty, string.Empty, info.Commenttext, (int)WebClientManager.SharingEnvironment.Auto);
				if (!new ResponseParser(response).isValidStatus())
				{
					UpdateStatusMessage("The comment could not be sent to the server", false);
					return;
				}
			}
			commentId = mShell.AddCommentInfoToDB(info.Fileid, info.ShareName, info.ShareOwner, info.UserName, info.FullName, info.AvatarPath, info.Timestamp, info.Commenttext);
		}

		/// <summary>A tag is sent with the file's content (the server keeps tags and ratings given at upload).</summary>
		private void mGallery_AddFileTagsInvoked(GalleryTagInfo info, long shareId, out int tagId)
		{
			SendFileNote(FindFile(info.Fileid, shareId), info.ShareOwner, info.ShareName, info.TagText, string.Empty);
			tagId = mShell.AddTagInfoToDB(info.Fileid, info.ShareName, info.ShareOwner, info.UserName, info.FullName, info.AvatarPath, info.Timestamp, info.TagText);
		}

		private void mGallery_AddFileRatingsInvoked(GalleryRatingInfo info, long shareId, out int ratingId)
		{
			SendFileNote(FindFile(info.Fileid, shareId), info.ShareOwner, info.ShareName, string.Empty, ((int)info.RatingValue).ToString());
			ratingId = mShell.AddRatingInfoToDB(info.Fileid, info.ShareName, info.ShareOwner, info.UserName, info.FullName, info.UserAvatar, info.Timestamp, (int)info.RatingValue);
		}

		private void SendFileNote(GalleryFileInfo file, string shareOwner, string shareName, string tags, string rating)
		{
			if (file == null || string.IsNullOrEmpty(file.FileLocalPath) || !File.Exists(file.FileLocalPath))
			{
				return;
			}
			try
			{
				using (WebClientManager client = new WebClientManager())
				{
					client.DoUploadFile(shareOwner, shareName, file.FileLocalPath, file.Title, tags, rating, (int)WebClientManager.SharingEnvironment.Auto);
				}
			}
			catch (Exception ex)
			{
				DBG.ERROR("GalleryMainFormEx::SendFileNote - " + ex.Message);
			}
		}

		private static GalleryFileInfo FindFile(long fileId, long shareId)
		{
			List<GalleryFileInfo> files = GalleryCacheManager.Instance.GetShareFilesList(shareId);
			return files == null ? null : files.Find(delegate(GalleryFileInfo f) { return f.FileId == fileId; });
		}
		#endregion
	}
}
