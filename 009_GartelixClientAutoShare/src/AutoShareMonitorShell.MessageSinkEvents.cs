/*
 * Connects the tray monitor form to the in-process sync engine and turns engine events into tray
 * balloons, status text, progress bars and gallery cache updates. AttachToSyncController starts
 * the engine, then wires every current and later message sink controller to the handlers below.
 * OnProcessingBegin and OnProcessingFinish build the same hashed key from owner, share and file
 * name, so a progress bar shown at the start is hidden at the end. Handlers that touch the form's
 * own widgets go through BeginInvoke with the delegates made in SetUpMessageDelegates. A
 * background thread waits for the app to go idle before it runs the first sink verification once.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.ServiceProcess;
using System.Security.Principal;
using System.Configuration;
using System.Diagnostics;
using System.Threading;
using System.Web;
using Microsoft.Win32;
using System.Globalization;
using System.Reflection;
using System.Resources;
using Galvilix.BMU;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.Interop;
using Galvilix.Utility;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
   public partial class AutoShareMonitorShell : System.Windows.Forms.Form
   {
        #region Public Members
        private void InitializeDesktopAlerts()
        {
            // Both flags default to false when no setting is stored. Convert.ToBoolean accepts
            // only "True" or "False" in any letter case, so any other stored text throws here.
            mShowAlertsMenuItem.Checked = Convert.ToBoolean(AutoShareShell.Instance.UserSettings.GetSettingStr("Behavior", "ShowDesktopAlerts", bool.FalseString));
            // The alert window is created only when alerts are turned on, so mDesktopAlert can
            // stay null while they are off.
            if (mShowAlertsMenuItem.Checked)
                CreateDesktopAlertWindow();

            // Auto-delete is read from the local config file, not from the per-user settings used
            // for alerts above.
            mAutoDeleteMenuItem.Checked = Convert.ToBoolean(ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.Local, "Behavior", "AutoDelete", bool.FalseString));
        }

        private void CreateDesktopAlertWindow()
        {
            // Only one alert window may exist at a time; the Closed handler is expected to clear
            // the field before this runs again.
            Trace.Assert(mDesktopAlert == null);
            mDesktopAlert = new NotificationFormImage();
            mDesktopAlert.FadeOutInterval = 300;
            mDesktopAlert.FadeInInterval = 300;
            mDesktopAlert.Closed += new EventHandler(mDesktopAlert_Closed);
        }

        private void CreateDesktopDownloadedAlertWindow()
        {
            Trace.Assert(mNewFilesDownloadedAlert == null);
            mNewFilesDownloadedAlert = new NotificationForm();
            // This alert stays far longer than the image alert: its fade-out is 10000 against a
            // fade-in of 300.
            mNewFilesDownloadedAlert.FadeOutInterval = 10000;
            mNewFilesDownloadedAlert.FadeInInterval = 300;
            mNewFilesDownloadedAlert.Closed += new EventHandler(mNewFilesDownloadedAlert_Closed);
        }

        private void SetDeviceHandle()
        {
            // The watcher raises Notify for device events that reach this form's window; reading
            // Handle creates the window handle if it does not exist yet.
            mDeviceWatcher = new DeviceEventWatcher();
            mDeviceWatcher.Notify +=new DeviceEventHandler(mDeviceWatcher_Notify);
            mDeviceWatcher.AssignHandle(Handle);
        }

        private void RegisterQuitMessage()
        {
            // RegisterWindowMessage returns the same id for the same string in every process, so
            // other instances can post quit, open and share requests that this form recognises.
            sQuitGartelixMessage = User32.RegisterWindowMessage("QuitGartelixAutoShare");
            sOpenGartelixMessage = User32.RegisterWindowMessage("OpenGartelixAutoShare");
            sShareGartelixMessage = User32.RegisterWindowMessage("ShareGartelixAutoShare");
        }

        public void DoVerifyInit()
        {
            // Runs the idle wait on its own thread so the UI thread is never blocked by the sleeps
            // in DoInitVerifySyncJobs.
            mVerifyInitThread = new Thread(new ThreadStart(DoInitVerifySyncJobs));
            mVerifyInitThread.Name    = "VerifyInitThread";
            mVerifyInitThread.Start();
        }

        public void DoVerifyInvoke(object state)
        {
            // Its object parameter is ignored; the work is moved to the UI thread without waiting
            // for it to finish.
            this.BeginInvoke(new MethodInvoker(DoVerifySyncJobs));
        }

        private void DoInitVerifySyncJobs()
        {
            try
            {
                // The loop ends when DoVerifySyncJobs sets mbRunInitVerify in its finally block,
                // or through the break right after verification has been queued.
                while (!mbRunInitVerify)
                {
                    DateTime dtNow = System.DateTime.Now;
                    TimeSpan dtInterval = dtNow.Subtract(mLastBackupActivity);
                    // Verification starts only after the last backup activity is older than
                    // mIdleInterval. For example, with a 5 minute interval and 3 minutes since the
                    // last activity, it logs and polls again 10 seconds later.
                    if (dtInterval > mIdleInterval)
                    {
                        DBG.INFO("Ready to invoke init Verify...");
                        this.BeginInvoke(new MethodInvoker(DoVerifySyncJobs));
                        break;
                    }
                    else
                    {
                        DBG.VERBOSE("Not ready to do init verify: " + dtInterval.ToString());
                    }
                    Thread.Sleep(10*1000);  // 10 seconds
                }
            }
            catch(Exception except)
            {
                // Any failure, including BeginInvoke on a form whose handle is gone, ends the wait
                // quietly and skips the first verification.
                DBG.VERBOSE("DoInitVerifySyncJobs: " + except.ToString());
            }
        }

        public void DoVerifySyncJobs()
        {
            // Uses the form's culture field so resource strings shown during verification match
            // the UI language.
            Thread.CurrentThread.CurrentUICulture = ci;
            try
            {
                AutoShareShell.Instance.Facade.GetEngineController().VerifyAllMessageSinks();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
            finally
            {
                // Set even when verification throws, so the idle-wait thread stops polling
                // whatever the outcome.
                mbRunInitVerify = true;
            }
        }

        private bool PathExist(string instanceID)
        {
            bool bRet = false;
            // The filtered-rule cache is cleared first so the filter below reads the current rule
            // set.
            ProcessingRulesHelper.ClearFilteredRuleCache();
            ProcessingRules rules = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, instanceID, true);

            string strPath;
            // Returns true only if every rule for this provider maps to an existing directory. It
            // stops at the first missing one, and with no rules at all it returns false.
            foreach(ProcessingRules.ProcessingRuleRow prr in rules.ProcessingRule)
            {
                strPath = ProcessingRulesHelper.GetLiteralPathForRow(prr);
                if(LongPathDirectory.Exists(strPath))
                {
                    bRet = true;
                }
                else 
                {
                    bRet = false;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Check to see if Update was available
        /// </summary>
        private void DoUpdate()
        {
            // Reads the Update, Desc, Url and Ver entries from the parsed command-line arguments;
            // an update is announced only when Update converts to true.
            if(Convert.ToBoolean(mArgCmd["Update"]))
            {
                ShowUpdateAlert(mArgCmd["Desc"], mArgCmd["Url"], mArgCmd["Ver"]);
                UpdateVersionItem.URL = mArgCmd["Url"];
                UpdateAvailable        = true;

                DBG.INFO("Update is available: " + mArgCmd["Url"]);
            }
        }

        public void SuggestCloseMainWindow()
        {
            // The UI culture is read from the app config on each call, because this can run on a
            // thread other than the UI thread.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);
            // Unlike the alert flags, this reminder defaults to true when no setting is stored.
            bool bRemind = Convert.ToBoolean(ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.Local, "Behavior", "RemindCloseMainWindow", bool.TrueString));
            if(bRemind)
            {
                // Shows the balloon for 10000 with the mCloseMainWindowId id, so a click on it can
                // be told apart from the other balloons.
                NotifyIcon.ShowBalloon( resourcesFormStrings.GetString("BalloonCaptionDidYouKnow.Text")
                                         , String.Format(resourcesFormStrings.GetString("BalloonMsgDidYouKnow.Text"), mProductName)
                                         , NotifyIconEx.NotifyInfoFlags.Info, 10000, mCloseMainWindowId, null);
            }
        }

        public void ShowBallonEmailVerify()
        {
            // No balloon is shown while no client email is configured. When shown, it reuses the
            // mCloseMainWindowId id.
            if(ConfigManager.Instance.ClientEmail != String.Empty)
            {
                NotifyIcon.ShowBalloon( resourcesFormStrings.GetString("BalloonCaptionEmailVerify.Text")
                                         , String.Format(resourcesFormStrings.GetString("BalloonMsgEmailVerify.Text"), ConfigManager.Instance.ClientEmail)
                                         , NotifyIconEx.NotifyInfoFlags.Warning, 10000, mCloseMainWindowId,null);
            }
        }

        private void AttachToSyncController()
        {
            // The engine runs in this process: its service host (002) takes its name from the
            // setting Gartelix.Server.ServiceInternalName itself.
            mBMUService = new Gartelix.Server.GartelixService();
            // Starts the service in this process with an empty argument list; the engine
            // controller read below is expected to exist after this returns.
            mBMUService.DoOnStart(new string[0]);

            Trace.Assert(AutoShareShell.Instance.Facade.GetEngineController() != null);
            // Subscribing to additions and then wiring each existing controller covers both the
            // sinks present now and any added later.
            AutoShareShell.Instance.Facade.GetEngineController().OnMessageSinkAdded += new MessageSinksChangedHandler(mEngineController_OnMessageSinkAdded);

            IMessageSinkController[] controllers = AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers();
            foreach(IMessageSinkController controller in controllers)
            {
                AddMessageSinkController(controller);
            }
        }

        private void SetRegistry()
        {
            // Builds a path under HKEY_USERS\.DEFAULT from the registry base named in the app
            // config and opens it for writing.
            string sRegPath = ".DEFAULT\\" + ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
            try
            {
                using(RegistryKey corporateKey = Registry.Users.OpenSubKey(sRegPath, true))
                {
                    // A missing key means nothing is written. Each URL is written only if it is
                    // absent or empty, so values already set are kept.
                    if(corporateKey != null)
                    {
                        String url = String.Empty;
                        String value = (String)corporateKey.GetValue("updateURL", String.Empty);
                        if(String.IsNullOrEmpty(value))
                        {
                            url = Galvilix.Utility.Landing.LandingURL(Galvilix.Utility.Landing.PageType.UpdateToFullVersion);
                            corporateKey.SetValue("updateURL", url);
                            DBG.INFO("updateURL = " + url);
                        }

                        // No default is passed here, so a missing value comes back as null;
                        // IsNullOrEmpty treats that like an empty string.
                        value = (String)corporateKey.GetValue("uninstallURL");
                        if(String.IsNullOrEmpty(value)) 
                        {
                            url = Galvilix.Utility.Landing.LandingURL(Galvilix.Utility.Landing.PageType.UninstallOffer);
                            corporateKey.SetValue("uninstallURL", url);
                            DBG.INFO("uninstallURL = " + url);
                        }

                        corporateKey.Close();
                    }
                }
            }
            catch (Exception e)
            {
                // Failures such as denied write access are logged with the path and not rethrown,
                // so startup goes on.
                DBG.ERROR("SetRegistry - " + e.Message + " " + sRegPath);
            }
        }
        
        private void CheckTimeBomb()
        {
            // The marker is created with the value 30 only when none exists yet, and
            // FirstTimeConfig is raised only in that case.
            if(!TimeBomb.IsTimeBombExist(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]))
            {
                TimeBomb.CreateRegistryTimeBomb(ConfigurationManager.AppSettings["Gartelix.RegistryBase"], 30);
                FirstTimeConfig = true;
            }
        }


        private void mEngineController_OnMessageSinkAdded(object sender, MessageSinksChangedEventArgs args)
        {
            // The event carries only an id, so the controller is looked up before wiring.
            IMessageSinkController controller = AutoShareShell.Instance.Facade.GetEngineController().GetMessageSinkControllerById(args.MessageSinkId);

            AddMessageSinkController(controller);
        }

        /// <summary>
        /// Each call adds another set of handlers, so a controller wired twice would raise every
        /// handler twice; call this once per controller.
        /// </summary>
        private void AddMessageSinkController(IMessageSinkController controller)
        {
            controller.OnProcessingFinish   += new ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
            controller.OnProcessingBegin    += new ProcessingEventHandler(MessageSinkController_OnProcessingBegin);
            controller.OnRestoreLocalFile   += new RestoreLocalFileEventHandler(MessageSinkController_OnRestoreLocalFile);
            controller.OnProcessingProgress += new ProcessingProgressEventHandler(controller_OnProcessingProgress);
            controller.OnNotifyUser         += new MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);
        }

        private void MessageSinkController_OnRestoreLocalFile(object sender, RestoreLocalFileEventArgs args)
        {
            try
            {
                // Only logs the restore and pumps messages, and only while the main window exists.
                if (mGartelixMain != null) 
                {
                    String shareName = args.Provider.GetShareName();
                    String owner = args.Provider.GetOwnerName();
                    String metadata = args.File;


                    DBG.INFO(String.Format(
                        "=======> Restoring File : {0}",
                        args.Msg.Path)
                        );

                    // Pumps the message queue so the UI stays responsive while the engine runs on
                    // this thread.
                    Application.DoEvents();
                }
            }
            catch (Exception except)
            {
                DBG.VERBOSE(except.ToString());
            }
        }

        private void MessageSinkController_OnProcessingBegin(object sender, ProcessingEventArgs args)
        {
            try
            {
                IMessageSinkController messageSink = (IMessageSinkController)sender;
                string sharename = messageSink.GetProvider().GetShareName();
                string ownername = messageSink.GetProvider().GetOwnerName();
                // The key is owner + share + the URL-decoded, lower-cased file name, then hashed
                // and lower-cased. For owner "o", share "trip" and file "My%20Pic.JPG" the input
                // is "otrip" + "my pic.jpg". OnProcessingFinish and the progress handler build the
                // same key, so they reach the same progress bar.
                string uniqueItemName = ownername + sharename + HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower();
                string uniqueFileName = Encryptor.HashFromString(uniqueItemName).ToLower();

                if (mGartelixMain != null)
                {
                    if (args.ActionType == ProcessingEventArgs.ActionTypes.Download)
                    {
                        // The first placeholder gets processed count + 1 and the second gets the
                        // total. After 2 of 5 downloads this shows "Downloading 3 of 5". The
                        // percentage starts at 1.
                        int totalDownloadFiles = messageSink.GetProvider().GetProcessedDownloadFiles()+1;
                        int processedDownloadFile   = messageSink.GetProvider().GetTotalDownloadFiles();

                        mGartelixMain.UpdateStatusMessage(string.Format("Downloading {0} of {1} ({2} from {3} - {4}% complete)", 
                                                                                  totalDownloadFiles, processedDownloadFile,
                                                                                  HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower(),
                                                                                  sharename, 1), true);
                        mGartelixMain.ShowProgressBar(uniqueFileName, true);
                    }
                    else if (args.ActionType == ProcessingEventArgs.ActionTypes.Upload)
                    {
                        int totalUploadFiles     = messageSink.GetProvider().GetProcessedUploadFiles() + 1;
                        int processedUploadFiles = messageSink.GetProvider().GetTotalUploadFiles();

                        mGartelixMain.UpdateStatusMessage(string.Format("Uploading {0} of {1} ({2} to {3} - {4}% complete)", 
                                                                                  totalUploadFiles, processedUploadFiles,
                                                                                  HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower(),
                                                                                  sharename, 1), true);
                        mGartelixMain.ShowProgressBar(uniqueFileName, true);
                    }
                    Application.DoEvents();
                }

                // The gallery work below runs even when the main window is closed; only the status
                // text above needs it.
                if (args.ActionType == ProcessingEventArgs.ActionTypes.Download)
                {
                    if (args.Msg != null && !String.IsNullOrEmpty(args.Msg.MetaData))
                    {
                        // Download metadata is parsed as an RSS item. Without one, or when no
                        // sharing circle matches share and owner (id -1), the handler stops.
                        RssItem rssItem = RssReader.getRssItem(args.Msg.MetaData);
                        if (rssItem != null)
                        {
                            DBG.INFO(String.Format("AutoShareMonitorShell - OnProcessingBegin - {0} {1}", args.File, rssItem.PathCode));

                            long share_id = -1;
                            share_id = GalleryCacheManager.Instance.GetSharingCircleId(sharename, ownername);
                            if (share_id == -1)
                            {
                                return;
                            }

                            List<GalleryFileInfo> galleryFileInfoList = GalleryCacheManager.Instance.GetShareFilesList(share_id);
                            if (galleryFileInfoList != null && galleryFileInfoList.Count > 0)
                            {
                                GalleryFileInfo gfi = galleryFileInfoList.Find(a => a.FilePathcode == rssItem.PathCode);
                                if (gfi == null)
                                {
                                }
                            }
                        }
                    }
                }
                else if (args.ActionType == ProcessingEventArgs.ActionTypes.Upload)
                {
                    string filePath = args.File;

                    if (!String.IsNullOrEmpty(filePath))
                    {

                        // The sharing circle is looked up by owner then share name, while the
                        // download branch uses share then owner.
                        GallerySharingCircle gsc = GalleryCacheManager.Instance.GetGallerySharingCircle(ownername, sharename);

                        // A ShareId of -1 means no known sharing circle, so nothing is cached for
                        // this upload.
                        if (gsc.ShareId != -1)
                        {

                            bool isNewFileAdded = false;
                            List<GalleryFileInfo> galleryFileInfoList = GalleryCacheManager.Instance.GetShareFilesList(gsc.ShareId);
                            if (galleryFileInfoList != null && galleryFileInfoList.Count > 0)
                            {
                                if (galleryFileInfoList.Count > 0)
                                {
                                    // Entries are matched by full local path. A new path gets a
                                    // new cache entry; a known path is only marked uploaded and
                                    // saved to the gallery DB.
                                    GalleryFileInfo gfi =  galleryFileInfoList.Find(a => a.FileLocalPath == filePath);
                                    if (gfi == null)
                                    {
                                        GalleryFileInfo galleryInfo = new GalleryFileInfo();
                                        // A new entry is marked uploaded and not a thumbnail, and
                                        // gets a unique id built from owner, share and file path.
                                        galleryInfo.UniqueFileName = GenerateUniqueFileId(ownername, sharename, args.File);
                                        galleryInfo.IsThumbnail = 0;
                                        galleryInfo.IsUploaded = 1;
                                        galleryInfo.ShareName = sharename;
                                        galleryInfo.ShareOwnerName = ownername;
                                        galleryInfo.FileLocalPath = args.File;


                                        List<GalleryFileInfo> newFile = new List<GalleryFileInfo>();
                                        newFile.Add(galleryInfo);
                                        // Adds the single entry to both the cache and the DB under
                                        // the circle's share guid.
                                        UpdateCacheAndDB(sharename, ownername, newFile, gsc.ShareSummaryInfo.share_guid);
                                        isNewFileAdded = true;
                                    }
                                    else
                                    {
                                        gfi.IsUploaded = 1;
                                        mGalleryDB.UpdateGalleryUploadedInfo(gfi);
                                    }
                                }
                            }
                            else 
                            {
                                // With no cached files for this circle, the upload always becomes
                                // the first new entry.
                                GalleryFileInfo galleryInfo = new GalleryFileInfo();
                                galleryInfo.UniqueFileName = GenerateUniqueFileId(ownername, sharename, args.File);
                                galleryInfo.IsThumbnail = 0;
                                galleryInfo.IsUploaded = 1;
                                galleryInfo.ShareName = sharename;
                                galleryInfo.ShareOwnerName = ownername;
                                galleryInfo.FileLocalPath = args.File;


                                List<GalleryFileInfo> newFile = new List<GalleryFileInfo>();
                                newFile.Add(galleryInfo);
                                UpdateCacheAndDB(sharename, ownername, newFile, gsc.ShareSummaryInfo.share_guid);
                                isNewFileAdded = true;
                            }

                            if (isNewFileAdded)
                            {
                                // The list is read again after UpdateCacheAndDB so the gallery is
                                // sent the cached entry, not the local object built above.
                                List<GalleryFileInfo> imageInfo = GalleryCacheManager.Instance.GetShareFilesList(gsc.ShareId);
                                if (imageInfo != null && imageInfo.Count > 0)
                                {
                                    GalleryFileInfo uploadedGfi = imageInfo.Find(a => a.FileLocalPath == filePath);
                                    if (uploadedGfi != null)
                                    {
                                        if (mGartelixMain != null)
                                        {
                                            mGartelixMain.NotifyGalleryForNewFile(sharename, ownername, uploadedGfi);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception except)
            {
                // Any failure in status or gallery work is logged at verbose level and does not
                // stop the engine.
                DBG.VERBOSE(except.ToString());
            }
        }

        private void MessageSinkController_OnProcessingFinish(object sender, ProcessingEventArgs args)
        {
            // Sets the UI culture from the app config because this handler uses resource strings,
            // and that culture follows the thread.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);
            // Defaults to Share, so both uploads and failures are recorded as Share activities;
            // only a successful download changes it.
            ActivityTypes eactivityType = ActivityTypes.Share;
            
            try
            {
                if (mGartelixMain != null)
                {
                    mGartelixMain.UpdateStatusMessage(String.Empty, false);
                    Application.DoEvents();
                }
            }
            catch (Exception except)
            {
                DBG.VERBOSE(except.ToString());
            }

            IMessageSinkController controller = (IMessageSinkController)sender;
            // Success queues an activity message with the full file path. NOTHING_TO_DO is only
            // logged. Any other result queues a failure message with just the file name and no Dnp
            // value.
            if(args.Result == ResultCode.SUCCESS)
            {
                StringBuilder message = new StringBuilder();
                if (args.ActionType == ProcessingEventArgs.ActionTypes.Upload)
                    message.AppendFormat(resourcesFormStrings.GetString("SentTo.Text"), args.File, controller.GetName());
                else if (args.ActionType == ProcessingEventArgs.ActionTypes.Download)
                {
                    message.AppendFormat(resourcesFormStrings.GetString("DownloadedFrom.Text"), args.File, controller.GetName());
                    eactivityType = ActivityTypes.Download;
                }


                object[] arguments = {
                                         message.ToString(),
                                         args.File,
                                         eactivityType,                                          
                                         args.Dnp
                                     };
                DBG.VERBOSE(message.ToString());
                // BeginInvoke moves the activity entry onto the UI thread and does not wait, so
                // the handler returns to the engine at once.
                BeginInvoke(mDelegateActivityMessage, arguments);
            }
            else if(args.Result == ResultCode.NOTHING_TO_DO)
            {
                DBG.VERBOSE("Nothing to do for " + Path.GetFileName(args.File));
            }
            else
            {
                StringBuilder message = new StringBuilder();
                message.AppendFormat(resourcesFormStrings.GetString("BackupFailed.Text"), Path.GetFileName(args.File), controller.GetName());
                object[] arguments = { message.ToString(), Path.GetFileName(args.File), ActivityTypes.Share, null };
                DBG.VERBOSE(message.ToString());
                BeginInvoke(mDelegateActivityMessage, arguments);
            }

            if (controller != null)
            {
                string shareName               = controller.GetProvider().GetShareName();
                string ownerName               = controller.GetProvider().GetOwnerName();
                // Must match the key built in OnProcessingBegin, or the bar shown there would not
                // be hidden here.
                string uniqueItemName          = ownerName + shareName + HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower();
                string uniqueFileName          = Encryptor.HashFromString(uniqueItemName).ToLower();

                try
                {
                    if (mGartelixMain != null)
                    {
                        if (args.ActionType == ProcessingEventArgs.ActionTypes.Upload)
                        {
                            // Any action other than Upload is reported as a Download task here.
                            mGartelixMain.ShowShareNewItemsStatus(AutoShareTask.Upload.ToString(), ownerName, shareName, args.File);
                        }
                        else
                        {
                            mGartelixMain.ShowShareNewItemsStatus(AutoShareTask.Download.ToString(), ownerName, shareName, args.File);
                        }

                        mGartelixMain.ShowProgressBar(uniqueFileName, false);
                        Application.DoEvents();
                    }
                }
                catch (Exception except)
                {
                    DBG.VERBOSE(except.ToString());
                }


                int totalFiles = 0;
                int processedFiles = 0;
                if (args.ActionType == ProcessingEventArgs.ActionTypes.Download)
                {
                    totalFiles     = controller.GetProvider().GetTotalDownloadFiles();
                    processedFiles = controller.GetProvider().GetProcessedDownloadFiles();
                }
                else
                {
                    totalFiles     = controller.GetProvider().GetTotalUploadFiles();
                    processedFiles = controller.GetProvider().GetProcessedUploadFiles();
                }

                // Cleanup is sent when the processed download count reaches the total or is one
                // short. With a total of 5, either 4 or 5 triggers it, so it can be sent twice for
                // one batch.
                if (args.ActionType == ProcessingEventArgs.ActionTypes.Download &&
                    (processedFiles == totalFiles || processedFiles == totalFiles - 1))
                {
                    if (mGartelixMain != null)
                    {
                        try
                        {
                            mGartelixMain.SendGalleryCleanupNotification(shareName, ownerName);
                        }
                        catch (Exception exception)
                        {
                            DBG.ERROR(exception.Message);
                        }
                    }
                }
                else if (args.ActionType == ProcessingEventArgs.ActionTypes.Upload &&
                    (processedFiles == totalFiles))
                {
                    // Upload counters are cleared only when processed equals total exactly, which
                    // starts the next batch from zero.
                    controller.GetProvider().ClearProcessedFileInfo();
                }

            }
        }

        private void controller_OnProcessingProgress(object sender, ProcessingProgressEventArgs args)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);
            IMessageSinkController controller = (IMessageSinkController)sender;
            string shareName                  = controller.GetProvider().GetShareName();
            string ownerName                  = controller.GetProvider().GetOwnerName();

            if (args.ActionType == ProcessingProgressEventArgs.ActionTypes.Download)
            {
                int totalDownloadFiles   = controller.GetProvider().GetTotalDownloadFiles();
                // Adds 1 so the file now in progress is counted. With 2 done of 5, the info
                // reports file 3 of 5.
                int processedDownloadFiles = controller.GetProvider().GetProcessedDownloadFiles()+1;

                // Download progress is reported only when the message metadata parses to an RSS
                // item, which supplies the uploader name.
                if (args.Msg != null && !String.IsNullOrEmpty(args.Msg.MetaData))
                {
                    RssItem rssItem = RssReader.getRssItem(args.Msg.MetaData);
                    if (rssItem != null)
                    {
                        string uniqueItemName = ownerName + shareName + HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower();
                        string uniqueFileName = Encryptor.HashFromString(uniqueItemName).ToLower();

                        DownloadProgressInfo info = new DownloadProgressInfo(uniqueFileName, shareName, ownerName, 
                                                                              rssItem.Uploader, 
                                                                              args.File, Path.GetFileName(args.File),
                                                                              args.Progress);
                        info.TotalFiles            = totalDownloadFiles;
                        info.ProcessedFiles        = processedDownloadFiles;
                        if (mGartelixMain != null)
                        {
                            mGartelixMain.SetDownloadProgressStatus(info);
                        }

                    }
                }
            }
            else if (args.ActionType == ProcessingProgressEventArgs.ActionTypes.Upload)
            {
                int totalUploadFiles     = controller.GetProvider().GetTotalUploadFiles();
                int processedUploadFiles = controller.GetProvider().GetProcessedUploadFiles()+1;

                if (mGartelixMain != null)
                {
                    mGartelixMain.UpdateStatusMessage(string.Format("Uploading {0} of {1} ({2} to {3} - {4}% complete)", 
                                                                  processedUploadFiles, totalUploadFiles,
                                                                  HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower(),
                                                                  shareName, args.Progress), true);

                    string uniqueItemName = ownerName + shareName + HttpUtility.UrlDecode(Path.GetFileName(args.File)).ToLower();
                    string uniqueFileName = Encryptor.HashFromString(uniqueItemName).ToLower();
                    // Reads args.Msg.Path, so upload progress events are expected to carry a
                    // message.
                    mGartelixMain.SetUploadProgressStatus(ownerName, shareName, args.Msg.Path, uniqueFileName, args.Progress);
                }
            }
        }

        private void MessageSinkController_OnNotifyUser(object sender, NotifyUserEventArgs args)
        {
            bool bTransientBallon = false;
            // Removed-rule notices are dropped without any balloon.
            if (args.Flag == NotifyUserEventArgs.NotifyUserFlag.RuleRemoved)
                return;

            // Storage limit errors skip the balloon and go to the UI thread through
            // mDelegateStorageLimitError with caption, message and URL.
            if (args.Flag == NotifyUserEventArgs.NotifyUserFlag.StorageLimitError)
            {
                object[] arguments = {
                                            args.Caption,
                                            args.Message,
                                            args.Url
                                        };
                BeginInvoke(mDelegateStorageLimitError, arguments);
                return;
            }


            NotifyIconEx.NotifyInfoFlags notifyInfoFlags = NotifyIconEx.NotifyInfoFlags.None;
            // Unlisted flags keep these defaults: no icon and 5000 duration.
            int notifyDurationMilli = 5000;

            switch (args.Flag)
            {
                case NotifyUserEventArgs.NotifyUserFlag.Info:
                    notifyInfoFlags = NotifyIconEx.NotifyInfoFlags.Info;
                    break;
                
                case NotifyUserEventArgs.NotifyUserFlag.Warning:
                    notifyInfoFlags = NotifyIconEx.NotifyInfoFlags.Warning;
                    notifyDurationMilli = 10000;
                    break;

                case NotifyUserEventArgs.NotifyUserFlag.Progress:
                    // A duration of 0 is passed for progress and storage limit warnings, and both
                    // use the error icon.
                    notifyDurationMilli = 0;
                    notifyInfoFlags = NotifyIconEx.NotifyInfoFlags.Error;
                    break;
                
                case NotifyUserEventArgs.NotifyUserFlag.StorageLimitWarning:
                    bTransientBallon = true;
                    notifyDurationMilli = 0;
                    notifyInfoFlags = NotifyIconEx.NotifyInfoFlags.Error;
                    break;
            }
            // A non-empty URL is kept in mLastGoUrl and the balloon gets the mGoUrlId id, so a
            // click can open that URL.
            if (args.Url.Length > 0)
            {
                mLastGoUrl = args.Url;
                NotifyIcon.ShowBalloon(args.Caption, args.Message,
                                         notifyInfoFlags, notifyDurationMilli, mGoUrlId, null);
            }
            else
            {
                // Only storage limit warnings use the sink id as balloon id; all other balloons
                // without a URL use Guid.Empty.
                NotifyIcon.ShowBalloon(args.Caption, args.Message,
                                        notifyInfoFlags, notifyDurationMilli,
                                        (bTransientBallon) ? ((IMessageSinkController)sender).GetMessageSinkId() : Guid.Empty, null);
            }
        }

        /// <summary>
        /// Must run before any sink handler reaches BeginInvoke, since those handlers pass these
        /// fields as the method to invoke.
        /// </summary>
        private void SetUpMessageDelegates()
        {
            mDelegateActivityMessage = new DelegateActivityMessage(ActivityMessage);
            mDelegateStatusChanged = new DelegateUpdateStatus(UpdateStatus);
            mDelegateLaunchWizard = new DelegateLaunchWizard(LaunchWizard);
            mDelegateLaunchSubscribeWizard = new DelegateLaunchSubscribeWizard(LaunchSubscribeWizard);
            mDelegateLaunchFaceBookWizard = new DelegateLaunchFaceBookWizard(LaunchFaceBookWizard);
            mDelegateDownload = new DelegateDownload(DownloadMessage);
            mDelegateStorageLimitError = new DelegateStorageLimitError(StorageLimitError);

            mDelegateDownloadShareList = new DelegateDownloadShareList(GetShareListWithoutUsedShares);
        }

        public bool CheckForTaggingRules()
        {
            // Returns true at the first rule that has tags; an empty rule set gives false.
            foreach (ProcessingRules.ProcessingRuleRow prr in ProcessingRulesManager.Instance.Rules.ProcessingRule)
            {
                if (ProcessingRulesHelper.HasTags(prr))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Path.GetExtension keeps the leading dot, so each target must be lower-case with its dot,
        /// such as ".jpg". A name with no extension gives "" and matches no target unless one is
        /// empty.
        /// </summary>
        private bool IsImageFile(string fileName, string[] extns)
        {
            bool ret = false;
            string ext = Path.GetExtension(fileName);
            foreach (string target in extns)
            {
                if (ext.ToLower().Trim().Equals(target))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        public string CacheDownloadedImageAndVideo(string fileName, string fileType, RssItem rssItem)
        {
            string galleryDownloadPath = Path.Combine(ConfigManager.Instance.UserDataDir, @"GalleryCache\SharingCircles");
            // downloadPath is something like:
            // %appdata%\Gartelix\Data\\GalleryCache\SharingCircles

            string newFileLocation = fileName.Replace(SpecialPaths.GetSpecialPath("[ElvaRo]"), String.Empty);
            newFileLocation = galleryDownloadPath + newFileLocation;
            try
            {
                if (!Directory.Exists(galleryDownloadPath))
                {
                    Directory.CreateDirectory(galleryDownloadPath);
                }

                // Images are cached from the local file, URL-decoded. Any other type is cached
                // from the item's thumbnail URL.
                if (fileType.ToLower().Contains("image"))
                {
                    GalleryCacheManager.Instance.GenerateGalleryCacheImage(HttpUtility.UrlDecode(fileName),
                                                                                           HttpUtility.UrlDecode(newFileLocation));
                }
                else
                {
                    string thumbnailUrl = rssItem.ThumbnailUrls;
                    // Switches the thumbnail URL from its /100/ size segment to /500/.
                    thumbnailUrl = thumbnailUrl.Replace(@"/100/", @"/500/");

                    // The cached video thumbnail is a PNG, so the extension after the last dot is
                    // replaced: "clip.mp4" becomes "clip.png".
                    int index = newFileLocation.LastIndexOf('.');
                    if (index != -1)
                    {
                        newFileLocation = newFileLocation.Remove(index);
                        newFileLocation = newFileLocation + ".png";
                    }

                    GalleryCacheManager.Instance.GenerateGalleryCacheImageFromURL(thumbnailUrl,
                                                                                  newFileLocation);
                }

             }
            catch (Exception except)
            {
                DBG.ERROR(except.ToString());
            }

            // The computed path is returned even when caching failed, so the file at that path may
            // not exist.
            return newFileLocation;
        }

        public string FindFileType(string fileName)
        {
            string fileType = string.Empty;
            try
            {
                // Reads the accepted patterns for a fixed application id. Any failure is logged
                // and leaves the result as an empty string.
                string[] acceptedFileTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));

                for (int i = 0; i < acceptedFileTypes.Length; i++)
                {
                    // Turns patterns such as "*.JPG " into ".jpg", the form IsImageFile compares
                    // against.
                    acceptedFileTypes[i] = acceptedFileTypes[i].Replace("*", "").ToLower().Trim();
                }

                if (IsImageFile(fileName, acceptedFileTypes))
                {
                    fileType = "image";
                }
                else
                {
                    // Any file that is not a listed image type is treated as video, including
                    // types that are neither.
                    fileType = "video";
                }
            }
            catch (Exception exception)
            {
                DBG.ERROR("FindFileType()" + exception.ToString());
            }
            return fileType;
        }

        #endregion Public Members
   }
}
