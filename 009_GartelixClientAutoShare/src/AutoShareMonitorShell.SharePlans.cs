using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Threading;
using System.Web;
using System.Windows.Forms;

using Galvilix.BMU.Configuration;
using Galvilix.DataClad;
using Galvilix.DataClad.Providers;
using Galvilix.Utility;
using Galvilix.Interop;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The members of the tray window that its other parts call and that no part held: the tray
    /// menu's Exit and Open Manager, the status timer, balloons, desktop alerts, the message
    /// delegates' targets, the sign-up and purchase dialogs, and the plan (job) operations of
    /// sharing circles: publish, subscribe, decline, leave and remove.
    /// </summary>
    public partial class AutoShareMonitorShell : Form
    {
        private const string ShareProviderTypeId = "65A93041-ECCC-4AF3-B252-0DA99AF6F11A";

        private ResourceManager mResourcesAbout = new ResourceManager("Gartelix.Client.AutoShare.ResourcesAbout", typeof(AutoShareMonitorShell).Assembly);
        private bool mFirstTimeConfig;
        private string mLastAlertMessage = string.Empty;

        /// <summary>The start-up balloon's texts (balloonTipTitle, balloonTipText).</summary>
        private ResourceManager ResourcesAbout
        {
            get { return mResourcesAbout; }
        }

        /// <summary>Set when the trial starts on this run.</summary>
        public bool FirstTimeConfig
        {
            get { return mFirstTimeConfig; }
            set { mFirstTimeConfig = value; }
        }

        /// <summary>The manager window, when it is open.</summary>
        public GalleryMainFormEx ManagerWindow
        {
            get { return mGartelixMain; }
        }

        #region Tray menu
        private void mExitMenuItem_Click(object sender, EventArgs e)
        {
            DoExit();
        }

        /// <summary>
        /// Quits: closes the manager, stops the engine and the pollers, takes the icon off the
        /// tray and ends the message loop.
        /// </summary>
        public void DoExit()
        {
            DBG.INFO("AutoShareMonitorShell::DoExit()");
            try
            {
                if (mGartelixMain != null && !mGartelixMain.IsDisposed)
                {
                    mGartelixMain.Close();
                }
                mGartelixMain = null;
                TerminateServerStatusThreads();
                if (mBMUService != null)
                {
                    mBMUService.DoOnStop();
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::DoExit() - " + ex.ToString());
            }
            if (mNotifyIcon != null)
            {
                mNotifyIcon.Visible = false;
            }
            Close();
            Application.Exit();
        }

        /// <summary>
        /// Shows the manager window (GalleryMainFormEx), creating it when it is not open.
        /// </summary>
        public void ShowSyncMonitor()
        {
            if (mGartelixMain == null || mGartelixMain.IsDisposed)
            {
                mGartelixMain = new GalleryMainFormEx(this);
                mGartelixMain.FormClosed += new FormClosedEventHandler(mGartelixMain_FormClosed);
                mGartelixMain.UpdateRunAtStartupCheck(mRunStartupMenuItem.Checked);
                mGartelixMain.UpdateShowAlertsCheck(mShowAlertsMenuItem.Checked);
                mGartelixMain.UpdateAutoDeleteCheck(mAutoDeleteMenuItem.Checked);
                mGartelixMain.UpdateServerStatusIndicator(ConfigManager.Instance.App_Server_Status == ConfigManager.ServerStatus.Online.ToString() ?
                    ConfigManager.ServerStatus.Online : ConfigManager.ServerStatus.Offline);
            }
            mGartelixMain.Show();
            if (mGartelixMain.WindowState == FormWindowState.Minimized)
            {
                mGartelixMain.WindowState = FormWindowState.Normal;
            }
            mGartelixMain.Activate();
        }

        private void mGartelixMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            mGartelixMain = null;
        }

        /// <summary>
        /// At the first start of a user who has no account here, the sign-up window opens.
        /// </summary>
        private void DoDisplayConfigUI()
        {
            if (!ConfigManager.Instance.IsValidUser())
            {
                ShowRegisterUserForm();
            }
        }

        /// <summary>
        /// Starts the tray status timer (back-off check and tray icon every few seconds).
        /// </summary>
        private void RegisterStatusUpdater()
        {
            mIconAnimator.Tick += new EventHandler(mIconAnimator_Tick);
            if (mIconAnimator.Interval < 1000)
            {
                mIconAnimator.Interval = 5000;
            }
            mIconAnimator.Start();
        }
        #endregion

        #region Server addresses
        /// <summary>Logs the gallery address that the server's configuration gave.</summary>
        private void LoadSpringboardURL()
        {
            DBG.INFO("Gallery address: " + ConfigManager.Instance.Gallery_Base_Url);
        }

        /// <summary>Logs the download address that the server's configuration gave.</summary>
        private void LoadClientURL()
        {
            DBG.INFO("Download address: " + AutoShareSettingsManager.Instance.DownloadUrl);
        }
        #endregion

        #region Balloons and alerts
        public void ShowBalloonTip(string title, string text, int timeout)
        {
            if (mNotifyIcon != null && !string.IsNullOrEmpty(text))
            {
                mNotifyIcon.ShowBalloon(title, text, NotifyIconEx.NotifyInfoFlags.Info, timeout, Guid.Empty, null);
            }
        }

        private void OnBalloonDisplayedHandler(object sender, EventArgs e)
        {
            DBG.VERBOSE("Balloon displayed");
        }

        private void OnBalloonClickedHandler(object sender, EventArgs e)
        {
            DBG.VERBOSE("Balloon clicked");
        }

        /// <summary>
        /// A newer version is out (switches Update, Desc, Url, Ver): a balloon whose click opens
        /// its address.
        /// </summary>
        private void ShowUpdateAlert(string desc, string url, string ver)
        {
            mLastGoUrl = url;
            mNotifyIcon.ShowBalloon(string.Format(resourcesFormStrings.GetString("NewVersionOfGartelix.Text"), mProductName, ver),
                string.IsNullOrEmpty(desc) ? string.Format(resourcesFormStrings.GetString("UpdateAvailable.Text"), mProductName, ver) : desc,
                NotifyIconEx.NotifyInfoFlags.Info, 30000, mGoUrlId, null);
        }

        private void mDesktopAlert_Closed(object sender, EventArgs e)
        {
            mDesktopAlert = null;
        }

        private void mNewFilesDownloadedAlert_Closed(object sender, EventArgs e)
        {
            mNewFilesDownloadedAlert = null;
        }

        private void mDeviceWatcher_Notify(object sender, DeviceEventArgs args)
        {
            try
            {
                AutoShareShell.Instance.Facade.HandleDeviceEvent(args);
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::mDeviceWatcher_Notify() - " + ex.Message);
            }
        }

        /// <summary>
        /// A file was sent or received (target of mDelegateActivityMessage, on the UI thread): the
        /// desktop alert shows it when alerts are on, and a received file is recorded in the gallery.
        /// </summary>
        public void ActivityMessage(string message, string fileName, ActivityTypes activityType, DownloadNotifyParam dnp)
        {
            mLastBackupActivity = DateTime.Now;
            mLastAlertMessage = message;
            if (mShowAlertsMenuItem.Checked)
            {
                if (mDesktopAlert == null)
                {
                    CreateDesktopAlertWindow();
                }
                mDesktopAlert.Title = mProductName;
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                {
                    mDesktopAlert.SetImage(fileName);
                }
                mDesktopAlert.UpdateMessage(message);
            }
            if (activityType == ActivityTypes.Download && dnp != null)
            {
                // the gallery's picture of the received file, which the digest thread records
                Galvilix.DataClad.MessageQueue.Message msg = dnp.Msg as Galvilix.DataClad.MessageQueue.Message;
                RssItem rssItem = msg != null && !string.IsNullOrEmpty(msg.MetaData) ? RssReader.getRssItem(msg.MetaData) : null;
                string fileType = FindFileType(dnp.FileLocalPath);
                if (fileType.ToLower().Contains("image") || rssItem != null)
                {
                    dnp.FileCachePath = CacheDownloadedImageAndVideo(dnp.FileLocalPath, fileType, rssItem);
                }
                Thread digestThread = new Thread(new ParameterizedThreadStart(LoadOrUpdateFileDigestFromServerThread));
                digestThread.Name = "FileDigestThread";
                digestThread.IsBackground = true;
                digestThread.Start(dnp);
            }
        }

        /// <summary>The text of the last file sent or received (empty before the first).</summary>
        public string LastAlertMessage
        {
            get { return mLastAlertMessage; }
        }

        /// <summary>Files have arrived: a balloon whose click opens their folder.</summary>
        private void DownloadMessage(string caption, string message, string downloadPath)
        {
            mLastGoUrl = downloadPath;
            mNotifyIcon.ShowBalloon(caption, message, NotifyIconEx.NotifyInfoFlags.Info, 10000,
                string.IsNullOrEmpty(downloadPath) ? Guid.Empty : mGoUrlId, null);
        }

        /// <summary>The account is full: a balloon whose click opens the upgrade address.</summary>
        private void StorageLimitError(string caption, string message, string url)
        {
            mLastGoUrl = url;
            mNotifyIcon.ShowBalloon(caption, message, NotifyIconEx.NotifyInfoFlags.Error, 30000,
                string.IsNullOrEmpty(url) ? Guid.Empty : mGoUrlId, null);
        }
        #endregion

        #region Wizards and dialogs
        /// <summary>
        /// The create-share wizard; a share it makes becomes a publish plan of the engine and enters
        /// the gallery database.
        /// </summary>
        private void LaunchWizard()
        {
            GalleryCreateSharingCircle gsc = new GalleryCreateSharingCircle();
            mGalleryCreateSharingCircle = gsc;
            using (mGalleryCreateShareWizard = new GalleryCreateShareWizard(ref gsc))
            {
                mGalleryCreateShareWizard.OnNotifyStatus += new NotifyStatusHandler(CreateShareWizard_OnNotifyStatus);
                mGalleryCreateShareWizard.ShowDialog(mGartelixMain);
            }
            mGalleryCreateShareWizard = null;
        }

        private void CreateShareWizard_OnNotifyStatus(string message, object paramList, int current, int total)
        {
            if (message != "createshare" || mGalleryCreateSharingCircle == null)
            {
                return;
            }
            Hashtable ruleConfig = new Hashtable();
            UpdateRuleConfigFromGSC(ref ruleConfig, mGalleryCreateSharingCircle);
            mCreateSharingCircleRuleConfig = ruleConfig;
            // the share is made on the server with the wizard's view and add permissions; the plan then finds it there
            try
            {
                UpdateServer((string)ruleConfig["ShareName"], (string)ruleConfig["ShareDescription"], (string)ruleConfig["InviteEmailList"],
                    (string)ruleConfig["InviteSubject"], (string)ruleConfig["InviteMessage"], (string)ruleConfig["provider_instance_id"], string.Empty, string.Empty,
                    (bool)ruleConfig["InviteSendACopy"], !(bool)ruleConfig["PrivateShare"], (bool)ruleConfig["EnableCommunityAccess"] ? "3" : "1");
            }
            catch (Exception ex)
            {
                DBG.ERROR("CreateShareWizard_OnNotifyStatus() " + ex.Message);
            }
            JobInfo job = AutoShareShell.Instance.Facade.AddJob(ruleConfig, (ProcessingRules)ruleConfig["configured_rules"]);
            CreateFolderShortcuts(ruleConfig);
            UpdateCacheAndDB(mGalleryCreateSharingCircle, ruleConfig);
            // the photos picked in the wizard are queued to the new plan now; its folder rules only see later changes
            if (job != null && mGalleryCreateSharingCircle.SharingCircleMetadata != null)
            {
                DoUploadSelectedFiles(job.Id, new ArrayList(mGalleryCreateSharingCircle.SharingCircleMetadata.ConvertAll(delegate(GalleryFileMetadata gm) { return gm.FileName; })));
            }
            // the wizard closes on SUCCESS; the new circle joins the manager's left navigation
            mGalleryCreateShareWizard.OnSetStatusMessage(job != null ? "SUCCESS" : "FAIL", null, 0, 0);
            GallerySharingCircle circle = GalleryCacheManager.Instance.GetGallerySharingCircle(ConfigManager.Instance.UserName, mGalleryCreateSharingCircle.SharingCircleName);
            if (job != null && mGartelixMain != null && circle != null)
            {
                mGartelixMain.AddShareToLeftNavigation(circle.ShareSummaryInfo);
            }
        }

        /// <summary>The join-share wizard for the shares the user was invited to: the chosen one becomes a download plan into the chosen folder.</summary>
        private void LaunchSubscribeWizard()
        {
            Hashtable joinedShareDetails = new Hashtable();
            foreach (ShareSummary summary in GetShareListWithoutUsedShares())
            {
                joinedShareDetails[summary.user_name + "/" + summary.share_name] = summary;
            }
            using (mGalleryJoinShareWizard = new GalleryJoinShareWizard(joinedShareDetails))
            {
                if (mGalleryJoinShareWizard.ShowDialog(mGartelixMain) == DialogResult.OK && mGalleryJoinShareWizard.SelectedShareSummary != null)
                {
                    ShareSummary summary = mGalleryJoinShareWizard.SelectedShareSummary;
                    if (AutoSubscribePlan("rss/" + summary.user_name + "/" + summary.share_name, summary.share_name, summary.user_name,
                        mGalleryJoinShareWizard.DownloadFolder, true) && mGartelixMain != null)
                    {
                        mGartelixMain.ShowJoinedShare(summary);
                    }
                }
            }
            mGalleryJoinShareWizard = null;
        }

        /// <summary>Shares of photos from elsewhere are made with the same create-share wizard.</summary>
        private void LaunchFaceBookWizard()
        {
            LaunchWizard();
        }

        /// <summary>
        /// The purchase (upgrade) page of the store, opened in the browser; false when it cannot
        /// be opened. The licence stays as the store and the licence check decide.
        /// </summary>
        public bool DoPurchase()
        {
            string url = Landing.LandingURL(Landing.PageType.UpdateToFullVersion);
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            InternetBrowser.LaunchBrowser(url);
            return true;
        }

        /// <summary>The product key (registration) dialog.</summary>
        public void ShowRegisterEmailForm()
        {
            if (mRegisterEmailForm != null)
            {
                mRegisterEmailForm.Activate();
                return;
            }
            using (mRegisterEmailForm = new RegisterEmailFormEx(ConfigurationManager.AppSettings["PublisherKey"]))
            {
                mRegisterEmailForm.ShowDialog(mGartelixMain);
            }
            mRegisterEmailForm = null;
        }

        /// <summary>The sign-up / sign-in window; true when the user is signed in afterwards.</summary>
        public bool ShowRegisterUserForm()
        {
            using (RegisterGalleryUser register = new RegisterGalleryUser())
            {
                register.OnNotifyStatus += delegate(string message, object paramList, int current, int total) { regGalleryUser_OnNotifyStatus(message); };
                mOpenModalForm = register;
                register.ShowDialog(mGartelixMain);
                mOpenModalForm = null;
            }
            return ConfigManager.Instance.IsValidUser();
        }

        private void ShowDownloadConfirmationMessage()
        {
            mNotifyIcon.ShowBalloon(mProductName, "The sharing circle's photos will be downloaded to " + GetDownloadFolderPath(),
                NotifyIconEx.NotifyInfoFlags.Info, 10000, Guid.Empty, null);
        }

        /// <summary>
        /// The invited shares of the user that no plan takes yet (for the join dialogs).
        /// </summary>
        private List<ShareSummary> GetShareListWithoutUsedShares()
        {
            List<ShareSummary> shares = new List<ShareSummary>();
            try
            {
                string response;
                using (WebClientManager client = new WebClientManager())
                {
                    response = client.DoListMyShares(false, true, false, 0, (int)WebClientManager.SharingEnvironment.Auto);
                }
                ResponseParser parser = new ResponseParser(response);
                if (!parser.isValidStatus())
                {
                    return shares;
                }
                JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.all);
                foreach (ShareSummary summary in parser.getMyShares())
                {
                    bool used = false;
                    foreach (JobInfo job in jobs)
                    {
                        if (job.Name == summary.share_name)
                        {
                            used = true;
                            break;
                        }
                    }
                    if (!used)
                    {
                        shares.Add(summary);
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::GetShareListWithoutUsedShares() - " + ex.Message);
            }
            return shares;
        }
        #endregion

        #region Plans on the server
        public void DoDeclineInvitationOnServer(string shareName, string shareOwner)
        {
            try
            {
                using (WebClientManager client = new WebClientManager())
                {
                    client.DoDeclineInvitation(shareOwner, shareName, ConfigManager.Instance.ClientEmail);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::DoDeclineInvitationOnServer() - " + ex.Message);
            }
        }

        /// <summary>Forgets a declined share here: its news and its place in the gallery.</summary>
        public void DoDeclineInvitation(string shareName, string shareOwner)
        {
            UnSubscribeShareName(shareOwner, shareName);
            lock (((ICollection)mXmppShareFeedList).SyncRoot)
            {
                mXmppShareFeedList.RemoveAll(delegate(ShareFeed feed) { return feed.ShareName == shareName && feed.ShareOwner == shareOwner; });
            }
        }

        /// <summary>The owner removes a share: every recipient is taken off it on the server.</summary>
        public void DoRemoveSharePlanOnServer(string shareName)
        {
            try
            {
                using (WebClientManager client = new WebClientManager())
                {
                    ResponseParser parser = new ResponseParser(client.DoGetShareDetails(shareName, (int)WebClientManager.SharingEnvironment.Auto));
                    if (parser.isValidStatus())
                    {
                        ShareDetails details = parser.getShareDetails();
                        if (details != null && details.recipients != null && details.recipients.Count > 0)
                        {
                            client.DoRemoveMember(shareName, string.Join(",", details.recipients.ToArray()), 1, (int)WebClientManager.SharingEnvironment.Auto);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::DoRemoveSharePlanOnServer() - " + ex.Message);
            }
        }

        /// <summary>The user leaves another user's share.</summary>
        public void DoUnjoinPlanOnServer(string shareName, string shareOwner)
        {
            DoDeclineInvitationOnServer(shareName, shareOwner);
        }
        #endregion

        #region Plans in the engine
        private RegisteredProvider GetRegisteredProvider()
        {
            return RegisteredProvider.GetRegisteredProvider(ConfigManager.Instance.PathToConfig("providers"), new Guid(ShareProviderTypeId));
        }

        /// <summary>The user's download folder for shares ([ElvaRo]).</summary>
        public string GetDownloadFolderPath()
        {
            string folder = SpecialPaths.GetSpecialPath("[ElvaRo]");
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return folder;
        }

        /// <summary>The folders of the files picked for a new share.</summary>
        private ArrayList GetFolderPaths(List<GalleryFileMetadata> files)
        {
            ArrayList paths = new ArrayList();
            if (files != null)
            {
                foreach (GalleryFileMetadata file in files)
                {
                    string folder = string.IsNullOrEmpty(file.FolderName) ? Path.GetDirectoryName(file.FileName) : file.FolderName;
                    if (!string.IsNullOrEmpty(folder) && !paths.Contains(folder))
                    {
                        paths.Add(folder);
                    }
                }
            }
            return paths;
        }

        /// <summary>The invitees as one comma-separated list.</summary>
        private string ProcessEmailList(ArrayList invitationList)
        {
            if (invitationList == null)
            {
                return string.Empty;
            }
            List<string> emails = new List<string>();
            foreach (object email in invitationList)
            {
                string text = email == null ? string.Empty : email.ToString().Trim();
                if (text.Length > 0 && !emails.Contains(text))
                {
                    emails.Add(text);
                }
            }
            return string.Join(",", emails.ToArray());
        }

        /// <summary>A plan's provider settings, in a new settings file.</summary>
        private Galvilix.Utility.Settings SerializeSettings(string shareName, string userName, string description, string shareId,
            string downloadFolder, bool isPrivate, bool communityAccess, string photoResize, string videoResize, bool hasPlanOnServer)
        {
            Galvilix.Utility.Settings settings = new Galvilix.Utility.Settings(shareName);
            settings.SaveSettingStr("ProviderSettings", "ShareName", shareName);
            settings.SaveSettingStr("ProviderSettings", "ShareOwner", userName);
            settings.SaveSettingStr("ProviderSettings", "ShareUserName", userName);
            settings.SaveSettingStr("ProviderSettings", "ShareDescription", description);
            settings.SaveSettingStr("ProviderSettings", "ShareId", string.IsNullOrEmpty(shareId) ? shareName : shareId);
            settings.SaveSettingStr("ProviderSettings", "DownloadFolder", downloadFolder);
            settings.SaveSettingStr("ProviderSettings", "PrivateShare", isPrivate.ToString());
            settings.SaveSettingStr("ProviderSettings", "EnableCommunityAccess", communityAccess.ToString());
            settings.SaveSettingStr("ProviderSettings", "PhotoResize", photoResize);
            settings.SaveSettingStr("ProviderSettings", "VideoResize", videoResize);
            settings.SaveSettingStr("ProviderSettings", "HasPlanCreateOnServer", hasPlanOnServer.ToString());
            return settings;
        }

        /// <summary>
        /// Puts the folders into the plan's rules (one rule per folder, with the file kinds of the
        /// first provider rule); true when a folder was added.
        /// </summary>
        private bool AddFolderPathToRule(ArrayList paths, ProcessingRules rules, string instanceGuid)
        {
            bool added = false;
            foreach (string path in paths)
            {
                PathSpec spec = new PathSpec(path, true, string.Empty, new string[0], new string[0]);
                if (rules.ProcessingRule.Rows.Count > 0)
                {
                    spec = ProcessingRulesHelper.PathSpecForRow((ProcessingRules.ProcessingRuleRow)rules.ProcessingRule.Rows[0]);
                    spec.Path = path;
                }
                ProcessingRulesHelper.AddRuleWithFilters(rules, Guid.NewGuid(), true, false, string.Empty, path,
                    Galvilix.DataClad.UI.ProcessingRulesAction.Sync.ToString(), new Guid(instanceGuid), spec);
                added = true;
            }
            return added;
        }

        /// <summary>
        /// Makes an upload (publish) plan for a share of the user: its folders (or the given XML
        /// rules) are sent to the share, and what others add comes down to destFolder.
        /// </summary>
        public void AutoPublishPlan(string instanceGuid, string[] paths, string planRules, string shareName, string shareOwner,
            string description, string rssUrl, string destFolder, string userAppData, string envUserName, string recipients,
            string subject, string message, bool sendCopy, string userName, bool hasPlanOnServer, string providerTypeId,
            bool isPrivate, bool communityAccess, IGalleryDB galleryDB)
        {
            try
            {
                if (!string.IsNullOrEmpty(destFolder) && !Directory.Exists(destFolder))
                {
                    Directory.CreateDirectory(destFolder);
                }
                Hashtable ruleConfig = new Hashtable();
                ruleConfig["provider_instance_settings"] = SerializeSettings(shareName, shareOwner, description, rssUrl, destFolder,
                    isPrivate, communityAccess, string.Empty, string.Empty, hasPlanOnServer);
                ruleConfig["provider_instance_id"] = instanceGuid;
                ruleConfig["provider_instance_name"] = shareName;
                ruleConfig["ShareId"] = string.IsNullOrEmpty(rssUrl) ? shareName : rssUrl;
                ruleConfig["ShareName"] = shareName;
                ruleConfig["ShareOwner"] = shareOwner;
                ruleConfig["ShareUserName"] = userName;
                ruleConfig["ShareDescription"] = description;
                ruleConfig["InviteEmailList"] = recipients;
                ruleConfig["InviteSubject"] = subject;
                ruleConfig["InviteMessage"] = message;
                ruleConfig["InviteSendACopy"] = sendCopy.ToString();
                ruleConfig["PrivateShare"] = isPrivate.ToString();
                ruleConfig["EnableCommunityAccess"] = communityAccess.ToString();
                ruleConfig["HasPlanCreateOnServer"] = hasPlanOnServer.ToString();
                ruleConfig["DownloadFolder"] = destFolder;
                ruleConfig["UserApplicationData"] = userAppData;
                ruleConfig["EnvUserName"] = envUserName;
                ruleConfig["AutoShareTask"] = AutoShareTask.Upload.ToString();
                ruleConfig["ProviderTypeID"] = providerTypeId;
                ruleConfig["provider_type"] = providerTypeId;
                ruleConfig["InstanceID"] = instanceGuid;
                ruleConfig["task"] = RuleTask.Publish;
                ruleConfig["destinationType"] = DestinationType.Publish;

                ProcessingRules rules = new ProcessingRules();
                if (!string.IsNullOrEmpty(planRules))
                {
                    using (StringReader reader = new StringReader(planRules))
                    {
                        rules.ReadXml(reader);
                    }
                    foreach (ProcessingRules.ProcessingRuleRow row in rules.ProcessingRule.Rows)
                    {
                        row.ProviderID = instanceGuid;
                    }
                }
                else if (paths != null)
                {
                    AddFolderPathToRule(new ArrayList(paths), rules, instanceGuid);
                }
                rules.AcceptChanges();
                ruleConfig["configured_rules"] = rules;

                JobInfo job = AutoShareShell.Instance.Facade.AddJob(ruleConfig, rules);
                if (galleryDB != null && job != null)
                {
                    galleryDB.UpdateShareGuid(job.Id, shareOwner, shareName);
                }
                SubscribeShareName(shareOwner, shareName);
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::AutoPublishPlan() - " + ex.ToString());
            }
        }

        /// <summary>
        /// Joins a share: a download plan for rss/{owner}/{share} into the user's download folder.
        /// </summary>
        public void AutoSubscribePlan(string rssPath, string shareName, string shareOwner, bool showConfirmation)
        {
            AutoSubscribePlan(rssPath, shareName, shareOwner, GetDownloadFolderPath(), showConfirmation);
        }

        /// <summary>The same, into {downloadPath}\{owner}\{share}; false when the plan could not be made.</summary>
        private bool AutoSubscribePlan(string rssPath, string shareName, string shareOwner, string downloadPath, bool showConfirmation)
        {
            Hashtable ruleConfig = new Hashtable();
            ruleConfig["subscribe_share_list"] = new string[] { rssPath };
            ruleConfig["ShareName"] = shareName;
            ruleConfig["ShareOwner"] = shareOwner;
            ruleConfig["ShareId"] = rssPath;
            bool made = CreateSubscribePlan(ruleConfig, downloadPath);
            if (made && showConfirmation)
            {
                ShowDownloadConfirmationMessage();
            }
            return made;
        }

        /// <summary>
        /// Adds a download plan to the engine from a subscribe configuration; its files go to
        /// {downloadPath}\{owner}\{share}. False when the plan could not be made.
        /// </summary>
        private bool CreateSubscribePlan(Hashtable ruleConfig, string downloadPath)
        {
            try
            {
                string[] shareList = ruleConfig["subscribe_share_list"] as string[];
                string shareName = ruleConfig["ShareName"] as string;
                string shareOwner = ruleConfig["ShareOwner"] as string;
                if (shareList != null && shareList.Length > 0)
                {
                    // "rss/{owner}/{share}"
                    string[] parts = shareList[0].Split('/');
                    if (string.IsNullOrEmpty(shareOwner) && parts.Length > 1)
                    {
                        shareOwner = parts[1];
                    }
                    if (string.IsNullOrEmpty(shareName) && parts.Length > 2)
                    {
                        shareName = parts[2];
                    }
                    ruleConfig["ShareId"] = shareList[0];
                }
                if (string.IsNullOrEmpty(shareName) || string.IsNullOrEmpty(shareOwner))
                {
                    DBG.ERROR("AutoShareMonitorShell::CreateSubscribePlan() - no share to join");
                    return false;
                }
                string folder = Path.Combine(Path.Combine(downloadPath, shareOwner), shareName);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                string instanceGuid = Guid.NewGuid().ToString().ToUpper();
                ruleConfig["provider_instance_id"] = instanceGuid;
                ruleConfig["provider_instance_name"] = shareName;
                ruleConfig["ShareName"] = shareName;
                ruleConfig["ShareOwner"] = shareOwner;
                ruleConfig["ShareUserName"] = ConfigManager.Instance.UserName;
                ruleConfig["DownloadFolder"] = folder;
                ruleConfig["AutoShareTask"] = AutoShareTask.Download.ToString();
                ruleConfig["ProviderTypeID"] = ShareProviderTypeId;
                ruleConfig["provider_type"] = ShareProviderTypeId;
                ruleConfig["InstanceID"] = instanceGuid;
                ruleConfig["task"] = RuleTask.Download;
                // the plan watches the share's feed, as well as its folder
                ruleConfig["EnableSubscribe"] = true;

                ProcessingRules rules = new ProcessingRules();
                ProcessingRulesHelper.AddRuleWithFilters(rules, Guid.NewGuid(), true, false, string.Empty, folder,
                    Galvilix.DataClad.UI.ProcessingRulesAction.Sync.ToString(), new Guid(instanceGuid),
                    new PathSpec(folder, true, string.Empty, new string[0], new string[0]));
                rules.AcceptChanges();

                AutoShareShell.Instance.Facade.AddJob(ruleConfig, rules);
                SubscribeShareName(shareOwner, shareName);
                // the server counts the user among the share's members from now on (as the subscribe panel tells it)
                Subscription subscription = new Subscription();
                subscription.owner_name = shareOwner;
                subscription.share_names.Add(shareName);
                using (WebClientManager client = new WebClientManager())
                {
                    client.DoUpdateSubscription("POST", ConfigManager.Instance.UserName, ConfigManager.Instance.ClientEmail,
                        new ResponseParser().getSubscriptionObject(new List<Subscription>(new Subscription[] { subscription })), (int)WebClientManager.SharingEnvironment.Auto);
                }
                return true;
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::CreateSubscribePlan() - " + ex.ToString());
                return false;
            }
        }
        #endregion

        #region Gallery cache images
        private string CacheImagePath(string shareOwner, string shareName, string author, string filePath)
        {
            string folder = Path.Combine(ConfigManager.Instance.UserDataDir, @"GalleryCache\SharingCircles");
            folder = Path.Combine(Path.Combine(folder, shareOwner ?? string.Empty), shareName ?? string.Empty);
            if (!string.IsNullOrEmpty(author))
            {
                folder = Path.Combine(folder, author);
            }
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            return Path.Combine(folder, Path.GetFileName(HttpUtility.UrlDecode(filePath)));
        }

        /// <summary>The gallery's cache image of a local file (a video gets a .png of its own name).</summary>
        public string CacheImageAndVideo(string shareOwner, string shareName, string filePath)
        {
            return CacheImageAndVideo(shareOwner, shareName, string.Empty, filePath);
        }

        public string CacheImageAndVideo(string shareOwner, string shareName, string author, string filePath)
        {
            string cachePath = CacheImagePath(shareOwner, shareName, author, filePath);
            try
            {
                if (FindFileType(filePath).ToLower().Contains("image"))
                {
                    GalleryCacheManager.Instance.GenerateGalleryCacheImage(HttpUtility.UrlDecode(filePath), cachePath);
                }
                else
                {
                    cachePath = Path.ChangeExtension(cachePath, ".png");
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::CacheImageAndVideo() - " + ex.Message);
            }
            return cachePath;
        }

        /// <summary>The server's preview of a shared file, saved as the gallery's cache image.</summary>
        public string DownloadCacheImageFromServer(string shareOwner, string shareName, string author, string filePath, string pathcode)
        {
            string cachePath = CacheImagePath(shareOwner, shareName, author, filePath);
            if (string.IsNullOrEmpty(pathcode))
            {
                return cachePath;
            }
            try
            {
                using (WebClientManager client = new WebClientManager())
                {
                    client.DoDownloadFile(ConfigManager.Instance.Gallery_Base_Url.TrimEnd('/') + "/thumb/500/" + pathcode,
                        Path.GetDirectoryName(cachePath), Path.GetFileName(cachePath), 0, null, (int)WebClientManager.SharingEnvironment.Auto);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::DownloadCacheImageFromServer() - " + ex.Message);
            }
            return cachePath;
        }
        #endregion
    }
}
