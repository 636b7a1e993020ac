/*
 * Runs the tray side of the monitor form. A timer tick samples the user's last input and refreshes
 * the engine status. That status is folded across the engine and its message-sink controllers into
 * one StatusCode, which picks the tray icon and tooltip. When back-off is switched on by
 * InstallSystemHooks, each refresh also writes a "BackOffUntil" time under the current user's
 * registry key, derived from the last input. Menu and balloon handlers route into public Do*
 * methods. These stop, start or restart the Windows service, pause or resume jobs, toggle startup
 * and alert settings, and show dialogs that are tracked in fields while open and reset to null
 * when they close.
 */
using System;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Security.Permissions;
using System.ServiceProcess;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

using Microsoft.Win32;

using Galvilix.DataClad;
using Galvilix.DataClad.Utility;

using Galvilix.Utility;
using Galvilix.Interop;
using Galvilix.BMU;
using Gartelix.Client.Gallery;

using DevComponents.DotNetBar;

namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : Form
    {
        #region Static Utilities
        #endregion

        #region Callbacks
        /// <summary>
        /// Timer handler. When back-off is on, it samples input first so that UpdateStatus derives
        /// the back-off time from fresh activity. Off the UI thread it posts mDelegateStatusChanged
        /// with BeginInvoke instead of calling UpdateStatus, because UpdateSystemTrayIcon asserts
        /// that it runs on the UI thread.
        /// </summary>
        private void mIconAnimator_Tick(object sender, EventArgs e)
        {
            if(mEnableBackoff)
            {
                CheckForUserInput();
            }

            // Any exception is logged here rather than allowed to escape the timer callback.
            try
            {
                if(InvokeRequired)
                {
                    BeginInvoke(mDelegateStatusChanged);
                }
                else
                {
                    UpdateStatus();
                }
            }
            catch(InvalidOperationException exc)
            {
                DBG.ERROR(exc.ToString());
            }
            catch(Exception util)
            {
                DBG.ERROR(util.ToString());
            }
        }

        /// <summary>
        /// GetLastInputInfo reports the tick count of the most recent input. mLastUserActivity
        /// moves to "now" only when that count changes, so it tracks the last input only to the
        /// resolution of the timer. While the user is idle, the count and the stored time stay the
        /// same from tick to tick.
        /// </summary>
        private void CheckForUserInput()
        {
            // The Win32 call requires cbSize to be filled in. InstallSystemHooks sets it once,
            // before back-off is enabled, and the same struct is reused on every tick.
            if(User32.GetLastInputInfo(out mLastUserInputInfo))
            {
                if(mLastUserInputInfo.dwTime != mLastUserActivityTickCount)
                {
                    mLastUserActivityTickCount = mLastUserInputInfo.dwTime;
                    mLastUserActivity = DateTime.Now;
                }
            }
            else
            {
                DBG.WARNING("User32.GetLastInputInfo failed");
            }
        }

        /// <summary>
        /// Asks the server whether ConfigManager.ClientEmail has been verified, at most once per
        /// mEmailVerifyInterval. ConfigManager.EmailVerify is only ever set to true here, never
        /// cleared.
        /// </summary>
        private void CheckVerifyEmail()
        {
            bool bVerified = false;
            String response = string.Empty;

            try
            {
                // Nothing is checked once the address is verified or when no address is stored.
                if(ConfigManager.Instance.EmailVerify || ConfigManager.Instance.ClientEmail == string.Empty)
                {
                    return;
                }

                DateTime now = DateTime.Now;
                TimeSpan elapsed = now.Subtract(mLastEmailVerify);
                // mLastEmailVerify is reset before the request is made, so a request that throws
                // still waits a full interval before the next attempt.
                if(elapsed > mEmailVerifyInterval)
                {
                    DBG.INFO("Check has email has been verify: " + ConfigManager.Instance.ClientEmail);
                    mLastEmailVerify = DateTime.Now;
                    response = string.Empty;

                    using(WebClientManager client = new WebClientManager())
                    {
                        response = client.DoVerifyEmail(ConfigManager.Instance.ClientEmail, 3);
                    }

                    ResponseParser parser = new ResponseParser(response);
                    DBG.INFO("Server Response: " + response);

                    // An invalid status with code "202" shows an error balloon tagged
                    // mCloseMainWindowId. Clicking it therefore takes the close-main-window branch
                    // of mNotifyIcon_BalloonClick.
                    if(!parser.isValidStatus() && parser.getCode() == "202")
                    {
                        NotifyIcon.ShowBalloon("Verify Failed",
                            String.Format("Unable to verify \"{0}\" email address.  Please re-submit your account information.", ConfigManager.Instance.ClientEmail),
                            NotifyIconEx.NotifyInfoFlags.Error, 10000, mCloseMainWindowId, null);
                    }
                    else if(parser.isValidStatus() && parser.isVerified())
                    {
                        bVerified = parser.isVerified();
                    }

                    // Every outcome other than a confirmed verification, including the "202" case
                    // just handled, also shows the verify prompt.
                    if(!bVerified)
                    {
                        ShowBallonEmailVerify();
                    }
                }
            }
            catch(Exception exc)
            {
                // An exception leaves the stored EmailVerify setting untouched.
                DBG.ERROR("IsRegistered:" + exc.ToString());
                bVerified = false;
            }

            // Only a confirmed verification is persisted. After that, the early return at the top
            // skips every later check.
            if(bVerified)
            {
                ConfigManager.Instance.EmailVerify = bVerified;
            }
        }

        #region SyncCallbacks
        /// <summary>
        /// Recomputes the overall status and updates the tray icon. It is called from the timer
        /// through BeginInvoke and directly after pause or resume.
        /// </summary>
        private void UpdateStatus()
        {
            if(IsDisposed)
            {
                DBG.WARNING("UpdateStatus called after disposed.");
                return;
            }
            try
            {
                // The registry is written only when the computed back-off time changes. While the
                // user is idle and the main window stays inactive, the value is the same on every
                // tick and nothing is written.
                if(mEnableBackoff)
                {
                    DateTime backOffInterval = CalculateBackOffTime();
                    if(backOffInterval != mLastBackOffTime)
                    {
                        SetBackOffTime(backOffInterval);
                        mLastBackOffTime = backOffInterval;
                    }
                }

                StatusCode stat = AutoShareShell.Instance.Facade.GetEngineController().GetStatus();
                // The engine's own status is expected to carry no pending bits. Pending bits only
                // come in from the child controllers below.
                Trace.Assert(0 == (stat & StatusCode.PendingMask));
                // While the engine runs, each child controller can raise the status. The main part
                // and the pending part are compared separately, and whichever value is numerically
                // higher is kept. For example, suppose a child's main value is above Running and
                // its pending bits are zero. The result takes the child's main value and keeps the
                // engine's pending part, which is zero.
                if(StatusCode.Running == stat)
                {
                    foreach(IMessageSinkController jobController in AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers())
                    {
                        StatusCode childStat = jobController.GetStatus();
                        if((childStat & StatusCode.MainMask) > (stat & StatusCode.MainMask))
                        {
                            stat &= StatusCode.PendingMask;
                            stat |= childStat & StatusCode.MainMask;
                        }
                        if((childStat & StatusCode.PendingMask) > (stat &StatusCode.PendingMask))
                        {
                            stat &= StatusCode.MainMask;
                            stat |= childStat & StatusCode.PendingMask;
                        }
                    }
                }

                // These are exact comparisons, so a status that also carries pending bits does not
                // count as backup activity here.
                if(StatusCode.Synchronizing == stat || StatusCode.WaitingForQuotaIncrease == stat || StatusCode.ConnectionError == stat)
                {
                    mLastBackupActivity = DateTime.Now;
                }

                UpdateSystemTrayIcon(stat);
            }
            catch(Exception util)
            {
                DBG.ERROR(util.ToString());
            }
        }
        #endregion
        #endregion

        #region Internal Members
        /// <summary>
        /// Turns back-off on only when the user config value Behavior/EnableBackOff is exactly
        /// bool.TrueString. The comparison is ordinal, so "true" in lower case leaves it off. The
        /// default is bool.FalseString.
        /// </summary>
        private void InstallSystemHooks()
        {
            if(bool.TrueString == ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.User,
                "Behavior",
                "EnableBackOff",
                bool.FalseString))
            {
                mLastUserInputInfo.cbSize = (uint)Win32LastInputInfo.SizeOf;
                mEnableBackoff = true;
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue while the main window is active, which SetBackOffTime stores
        /// as 0. Otherwise it returns the last user activity plus mBackOffInterval seconds. For
        /// example, a last input at 10:00:00 with an interval of 300 gives 10:05:00.
        /// </summary>
        private DateTime CalculateBackOffTime()
        {

            if(null != mGartelixMain)
            {
                if(mGartelixMain.IsActive)
                {
                    return DateTime.MinValue;
                }
                return mLastUserActivity.AddSeconds(mBackOffInterval);
            }
            return mLastUserActivity.AddSeconds(mBackOffInterval);
        }

        /// <summary>
        /// Stores the back-off deadline as a tick count, or 0 for DateTime.MinValue. The key is
        /// opened writable but not created, so if it does not already exist nothing is written.
        /// Errors are only logged.
        /// </summary>
        private void SetBackOffTime(DateTime backOffUntil)
        {
            try
            {
                using(RegistryKey mKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"], true))
                {
                    if(null != mKey)
                    {
                        mKey.SetValue("BackOffUntil",
                            backOffUntil == DateTime.MinValue ? 0 : backOffUntil.Ticks);
                        mKey.Close();
                    }

                }
            }
            catch(Exception exc)
            {
                DBG.ERROR("SetBackOffTime - " + exc.ToString());
            }
        }

        /// <summary>
        /// Sets the thread's UI culture from the CurrentUICulture app setting so that the resource
        /// strings below load in that language. It must run on the UI thread, as the assert checks.
        /// </summary>
        private void UpdateSystemTrayIcon(StatusCode status)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

            Trace.Assert(!InvokeRequired, "Updating UI on a wrong thread");

            // The icon is touched only when the status differs from the last one seen. mStatus is
            // updated even when no icon matches, so repeating that same status later changes
            // nothing.
            if(status != mStatus)
            {
                mStatus = status;

                Icon icon = null;
                String toolTip = "";

                // The Unauthorized flag takes priority over the main part and selects icon index
                // 3.
                if (StatusCode.Unauthorized == (status & StatusCode.Unauthorized)) {
                    icon = mSysTrayIcons[3];
                    toolTip = resourcesFormStrings.GetString("ErrorOccured.Text");

                } else {
                    // The main part selects icon index 0, 1, 2 or 5, so mSysTrayIcons must hold at
                    // least six icons. NotRunning and Paused share index 0. Any other main value
                    // leaves icon null, and the current icon and tooltip stay as they are.
                    switch (StatusCode.MainMask & status) {
                        default:
                            break;
                        case StatusCode.NotRunning:
                            icon = mSysTrayIcons[0];
                            toolTip = String.Format(resourcesFormStrings.GetString("GartelixNotRunning.Text"), mProductName);
                            break;
                        case StatusCode.Online:
                            icon = mSysTrayIcons[1];
                            toolTip = resourcesFormStrings.GetString("SyncUpToDate.Text");
                            break;
                        case StatusCode.Paused:
                            icon = mSysTrayIcons[0];
                            toolTip = String.Format(resourcesFormStrings.GetString("GartelixSuspended.Text"), mProductName);
                            break;
                        case StatusCode.Synchronizing:
                            icon = mSysTrayIcons[2];
                            toolTip = resourcesFormStrings.GetString("SyncPending.Text");
                            break;
                        case StatusCode.ConnectionError:
                            icon = mSysTrayIcons[5];
                            toolTip = resourcesFormStrings.GetString("SyncInProgress.Text");
                            break;
                    }
                }
                if (null != icon)
                {
                    mNotifyIcon.Icon = icon;
                    mNotifyIcon.Text = toolTip;
                }
            }
        }

        /// <summary>
        /// Shows an informational balloon naming the product. Its Guid.Empty event id makes
        /// mNotifyIcon_BalloonClick ignore clicks on it.
        /// </summary>
        public void ShowCloseWindowMessage()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);
            String message = String.Format(resourcesFormStrings.GetString("CloseWindowMessage.Text"), mProductName);
            String caption = String.Format(resourcesFormStrings.GetString("CloseWindowCaption.Text"), mProductName);

            NotifyIcon.ShowBalloon(caption, message, NotifyIconEx.NotifyInfoFlags.Info, 10000, Guid.Empty, null);
        }
        #endregion

        #region Event Handling
        /// <summary>
        /// Dispatches a balloon click by the event id the balloon was shown with. Guid.Empty and
        /// mExpiredMessageId do nothing. Any id not listed opens the sync monitor.
        /// </summary>
        private void mNotifyIcon_BalloonClick(object sender, NotifyIconExOnClickBalloonArgs e)
        {
            NotifyIconEx notifyIcon = (NotifyIconEx)sender;

            Guid evtId = e.EventId;
            if(Guid.Empty != evtId)
            {
                //
                // Expiration Date Passed!
                //
                if (evtId == mExpiredMessageId)
                {
                    return;
                }
                else if(evtId == mCloseMainWindowId)
                {
                    // This only acts when the main window exists. It then closes the window and
                    // stores RemindCloseMainWindow=False in the machine config.
                    if(null != mGartelixMain)
                    {
                        mGartelixMain.Close();
                        ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.Machine,
                            "Behavior",
                            "RemindCloseMainWindow",
                            bool.FalseString);
                    }
                }
                else if(evtId == mDoVerifyId)
                {
                    try
                    {
                        AutoShareShell.Instance.Facade.Verify();
                    }
                    catch(Exception exc)
                    {
                        DBG.ERROR(exc.ToString());
                    }
                }
                else if(evtId == mGoUrlId)
                {
                    try
                    {
                        InternetBrowser.LaunchBrowser(mLastGoUrl);
                        // The URL is cleared only after a successful launch. If LaunchBrowser
                        // throws, mLastGoUrl keeps its value.
                        mLastGoUrl = string.Empty;
                    }
                    catch(Exception exc)
                    {
                        DBG.ERROR(exc.ToString());
                    }
                }
                else if(evtId == mNewInvitationId)
                {
                    // The invitation travels in ObjParam, and any payload other than a
                    // ShareUserNews is ignored.
                    if(e.ObjParam is ShareUserNews)
                    {
                        ShareUserNews news = (ShareUserNews)e.ObjParam;
                        DoProcessInvitationRequest(news);
                    }
                }
                else
                {
                    try
                    {
                        ShowSyncMonitor();
                    }
                    catch(ObjectDisposedException exc)
                    {
                        DBG.ERROR(exc.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking the tray icon opens the sync monitor. An ObjectDisposedException from
        /// that call is logged instead of thrown.
        /// </summary>
        private void mNotifyIcon_DoubleClick(object sender, EventArgs e)
        {
            try {
                ShowSyncMonitor();
            }
            catch(ObjectDisposedException exc) {
                DBG.ERROR(exc.ToString());
            }
        }

        private void mVerifySyncJobsMenuItem_Click(object sender, EventArgs e)
        {
            DoVerifySyncJobs();
        }

        private void mRestartServiceMenuItem_Click(object sender, EventArgs e)
        {
            DoRestartService();
        }

        /// <summary>
        /// Returns true when the service is already running, or when it reaches Running after
        /// Start. Refresh is called before each Status read because ServiceController caches the
        /// status. Any exception results in false.
        /// </summary>
        private bool DoStartService()
        {
            bool bStarted = false;
            try
            {
                mBMUServiceController.Refresh();
                if(ServiceControllerStatus.Running == mBMUServiceController.Status)
                {
                    bStarted = true;
                }
                else
                {
                    DBG.INFO("BMUMonitorShell::DoStartService() - Starting service");
                    mBMUServiceController.Start();
                    // It polls every 2 seconds while the state is StartPending, blocking the
                    // calling thread. The do-while always sleeps at least once, even if the
                    // service has already left StartPending.
                    do
                    {
                        DBG.INFO("BMUMonitorShell::DoStartService() - Waiting for Service to start...");
                        System.Threading.Thread.Sleep(2000);
                        mBMUServiceController.Refresh();
                    } while(ServiceControllerStatus.StartPending == mBMUServiceController.Status);

                    if(ServiceControllerStatus.Running == mBMUServiceController.Status)
                    {
                        bStarted = true;
                        DBG.INFO("BMUMonitorShell::DoStartService() - Service started");
                    }
                    else
                    {
                        DBG.ERROR("BMUMonitorShell::DoStartService() - Failed to start service");
                    }
                }
            }
            catch(Exception exc)
            {
                DBG.ERROR("BMUMonitorShell::DoStartService() - " + exc.ToString());
            }
            return bStarted;
        }

        /// <summary>
        /// Mirror of DoStartService for stopping. It returns true if the service is already stopped
        /// or reaches Stopped, and false on any other final state or on an exception.
        /// </summary>
        private bool DoStopService()
        {
            bool bStopped = false;

            try
            {
                mBMUServiceController.Refresh();
                if(ServiceControllerStatus.Stopped == mBMUServiceController.Status)
                {
                    bStopped = true;
                }
                else
                {
                    mBMUServiceController.Stop();
                    do
                    {
                        DBG.INFO("Waiting for Service to stop...");
                        System.Threading.Thread.Sleep(2000);
                        mBMUServiceController.Refresh();
                    } while(ServiceControllerStatus.StopPending == mBMUServiceController.Status);

                    if(ServiceControllerStatus.Stopped == mBMUServiceController.Status)
                    {
                        bStopped = true;
                        DBG.INFO("Service stopped");
                    }
                    else
                    {
                        DBG.ERROR("Failed to stop service");
                    }
                }
            }
            catch(Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }

            return bStopped;
        }

        /// <summary>
        /// Unlike DoStopService, this calls Stop without refreshing or checking the current state
        /// first and returns no result. An exception from Stop, for example when the service is not
        /// in a stoppable state, is only logged.
        /// </summary>
        public void DoOnStop()
        {
            try
            {
                DBG.INFO("Stopping service");
                mBMUServiceController.Stop();
                do
                {
                    DBG.INFO("Waiting for Service to stop...");
                    System.Threading.Thread.Sleep(2000);
                    mBMUServiceController.Refresh();
                } while(ServiceControllerStatus.StopPending == mBMUServiceController.Status);
                if(ServiceControllerStatus.Stopped != mBMUServiceController.Status)
                {
                    DBG.ERROR("Failed to stop service");
                    return;
                }
            }
            catch(Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }

        /// <summary>
        /// Start counterpart of DoOnStop. It calls Start directly, polls every 2 seconds while
        /// StartPending, and logs rather than returns a failure.
        /// </summary>
        public void DoOnStart()
        {
            try
            {
                DBG.INFO("Starting service");
                mBMUServiceController.Start();
                do
                {
                    DBG.INFO("Waiting for Service to start...");
                    System.Threading.Thread.Sleep(2000);
                    mBMUServiceController.Refresh();
                } while(ServiceControllerStatus.StartPending == mBMUServiceController.Status);
                if(ServiceControllerStatus.Running != mBMUServiceController.Status)
                {
                    DBG.ERROR("Failed to start service");
                    return;
                }
            }
            catch(Exception exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }

        /// <summary>
        /// Start runs only when the stop succeeded, and the result is true only if both succeed.
        /// DoStopService and DoStartService catch their own exceptions, so SetRestarting(false) and
        /// the cursor reset are always reached. The UI thread is blocked while both steps poll.
        /// </summary>
        public bool DoRestartService()
        {
            Cursor.Current = Cursors.WaitCursor;
            bool bDone = false;
            if(null != mGartelixMain)
            {
                mGartelixMain.SetRestarting(true);
            }
            bDone = DoStopService();
            if(bDone)
            {
                bDone = DoStartService();
            }
            if(null != mGartelixMain)
            {
                mGartelixMain.SetRestarting(false);
            }
            Cursor.Current = Cursors.Default;
            return bDone;
        }

        private void mRegistrationMenuItem_Click(object sender, EventArgs e)
        {
            DoRegistrationInfo();
        }

        /// <summary>
        /// Keeps a single registration dialog. While the modal dialog is open, mRegistration holds
        /// it, so a second call brings that dialog forward instead of opening another.
        /// </summary>
        public void DoRegistrationInfo()
        {
            DialogResult result = DialogResult.None;

            if(null != mRegistration)
            {
                mRegistration.Activate();
                mRegistration.Show();
            }
            else
            {
                //
                // See if plan info has been retrieved.
                //
                if(0 == ConfigManager.Instance.MaxStorage)
                {
                    GetSubscriptionPlanInfo(ConfigManager.Instance.UserName);
                }

                using(mRegistration = new RegistrationInfo())
                {
                    result = mRegistration.ShowDialog(mGartelixMain);
                }

                // mRegistration is cleared on both paths. The chosen action is read first and then
                // starts the purchase flow or the email registration form.
                if(result == DialogResult.OK)
                {
                    RegistrationInfo.ActionType action = mRegistration.Action;
                    mRegistration = null;

                    if (action == RegistrationInfo.ActionType.UPGRADE)
                    {
                        DoPurchase();
                    }
                    else if(action == RegistrationInfo.ActionType.PRODUCT_KEY)
                    {
                        ShowRegisterEmailForm();
                    }
                }
                else {
                    mRegistration = null;
                }
            }
        }



        private void mAboutMenuItem_Click(object sender, EventArgs e)
        {
            DoAbout();
        }

        /// <summary>
        /// Same single-instance pattern as DoRegistrationInfo. The version string is formatted into
        /// the dialog text, and the field is cleared after the modal dialog closes.
        /// </summary>
        public void DoAbout()
        {
            if(null != mAbout)
            {
                mAbout.Activate();
                mAbout.Show();
            }
            else
            {
                using (mAbout = new AboutBoxEx(String.Format(resourcesFormStrings.GetString("AboutMessageVersion.Text"), VersionInfo.GetBuildVersion())))
                {
                    mAbout.ShowDialog();
                }
                mAbout = null;
            }
        }

        /// <summary>
        /// Offers to open the update's URL in the browser when UpdateManager reports one, and
        /// otherwise says none are available. Any exception along the way, including from the
        /// update check, shows the browser-error message.
        /// </summary>
        public void DoCheckUpdates()
        {
            try
            {
                UpdateManager um = new UpdateManager();
                DialogResult res;
                String message, caption;

                if(um.HasUpdates())
                {
                    message = String.Format(resourcesFormStrings.GetString("NewVersionOfGartelix.Text"), mProductName);
                    caption = resourcesFormStrings.GetString("UpdateAvailable.Text");

                    res = MessageBox.Show(this, message, caption,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if(res == DialogResult.Yes)
                    {
                        UpdateVersionItem ui = um.UpdateVersion;
                        InternetBrowser.LaunchBrowser(ui.URL);
                    }
                }
                else
                {
                    message = resourcesFormStrings.GetString("NoUpdatesAvail.Text");
                    caption = resourcesFormStrings.GetString("NoUpdates.Text");
                    MessageBox.Show(this, message, caption,
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                MessageBox.Show(this, resourcesFormStrings.GetString("MessageBoxWebBrowserError.Text"),
                    resourcesFormStrings.GetString("Error.Text"), MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void mSendFeedbackMenuItem_Click(object sender, EventArgs e)
        {
            DoSendFeedback();
        }

        /// <summary>
        /// The feedback form stays tracked in mFeedbackForm while it is open, so a repeat call
        /// restores it if it is minimized and activates it. On OK the report is submitted. If
        /// ShowDialog, Submit or the thank-you box throws, the report is saved to a compressed log
        /// file instead.
        /// </summary>
        public void DoSendFeedback()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

            //
            // mFeedbackForm is kept open...
            //
            if(null != mFeedbackForm)
            {
                if(mFeedbackForm.WindowState == FormWindowState.Minimized)
                {
                    mFeedbackForm.WindowState = FormWindowState.Normal;
                }
                mFeedbackForm.Activate();
                mFeedbackForm.Show();
            }
            else
            {
                DialogResult res;
                using (mFeedbackForm = new FeedbackFormEx())
                {
                    try
                    {
                        res = mFeedbackForm.ShowDialog();

                        if (res == DialogResult.OK)
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            ErrorReport er = mFeedbackForm.Report;
                            er.Submit();
                            Cursor.Current = Cursors.Default;
                            MessageBoxEx.ShowDialog(mGartelixMain, resourcesFormStrings.GetString("MessageBoxCaptionFeedbackThanks.Text"),
                                string.Empty, resourcesFormStrings.GetString("MessageBoxTextFeedbackThanks.Text"),
                                MessageBoxDefaultButton.Button1,
                                MessageBoxButtons.OK, MessageBoxIcon.Information,
                                new Size(450, 150));

                        }
                    }
                    catch(Exception exception)
                    {
                        DateTime now = DateTime.Now;
                        // The file name is the logs AppDataPath with "-year-month-day.log"
                        // appended directly to the string, not combined as a path. Month and day
                        // are written without padding.
                        string fileName = String.Format("{0}-{1}-{2}-{3}.log",
                            ConfigManager.Instance.AppDataPath("logs"),
                            now.Year, now.Month, now.Day);

                        // If that name is taken, suffixes .1 through .99 are tried in turn, and
                        // the first free one is used. If all are taken, the loop ends on the .99
                        // name and CreateText overwrites that file.
                        if(File.Exists(fileName))
                        {
                            for(int i = 1; i < 100; ++i)
                            {
                                fileName = String.Format("{0}-{1}-{2}-{3}.{4}.log",
                                    ConfigManager.Instance.AppDataPath("logs"),
                                    now.Year, now.Month, now.Day, i);
                                if(!File.Exists(fileName))
                                {
                                    break;
                                }
                            }
                        }
                        try
                        {
                            string logfileName = fileName;

                            using(StreamWriter writer = File.CreateText(logfileName))
                            {
                                writer.WriteLine("Feedback Error: " + exception.Message);
                                writer.WriteLine("");
                                writer.WriteLine(mFeedbackForm.Report.ToString());
                                writer.Flush();
                                writer.Close();

                                String mCompressedFileName = string.Empty;
                                // The writer is flushed and closed before compressing, so
                                // Kompressor reads the complete file. The compressed file is then
                                // moved to the log name plus ".bzip", and the plain log is
                                // deleted.
                                String mTemporaryFileName  = Kompressor.CompressFile(logfileName);

                                try
                                {
                                    mCompressedFileName = logfileName + ".bzip";

                                    // File.Move fails when the target exists, so an earlier file
                                    // with the same name is removed first. Errors in this block
                                    // are ignored.
                                    if (File.Exists(mCompressedFileName))
                                    {
                                        File.Delete(mCompressedFileName);
                                    }

                                    File.Move(mTemporaryFileName, mCompressedFileName);
                                    File.Delete(logfileName);
                                }
                                catch { ; }

                                // Tells the user where the compressed report was saved.
                                System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();

                                sBuilder.AppendFormat("We apologize for the inconvenience, but there was a problem contacting the Feedback Server. \nYour feedback is very important to us, so we have saved the contents of your report in a file \nlocated at {0}.  Please email this file to bugs@support.example.",
                                                      mCompressedFileName,
                                                      "\n");

                                MessageBox.Show(sBuilder.ToString(), resourcesFormStrings.GetString("MessageBoxFeedbackProblemCaption.Text"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        catch(Exception exc)
                        {
                            // Shown when the fallback log itself could not be written, with the
                            // exception's message formatted into the text.
                            MessageBox.Show(String.Format(resourcesFormStrings.GetString("MessageBoxLogfileProblem.Text"), exc.Message),
                                        resourcesFormStrings.GetString("MessageBoxLogfileProblemCaption.Text"),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
                // Cleared after the using block has disposed the form, so the next call creates a
                // new one.
                mFeedbackForm = null;
            }
        }

        private void mHelpMenuItem_Click(object sender, EventArgs e)
        {
            DoHelp();
        }

        public void DoHelp()
        {
            CheapHelp.ShowHelp(CheapHelp.GetHelpFileName());
        }

        private void mShowAlertsMenuItem_Click(object sender, EventArgs e)
        {
            DoShowAlerts();
        }

        private void mRunStartupMenuItem_Click(object sender, EventArgs e)
        {
            DoRunAtStartup();
        }

        public void DoServerSettings()
        {
            AutoShareSettings form = new AutoShareSettings();
            DialogResult res = form.ShowDialog(this);
        }

        /// <summary>
        /// Opens a modeless viewer on today's file, using the rolling-log naming that
        /// RollingTextWriterTraceListener applies to the base name in the logs folder. Errors are
        /// only logged.
        /// </summary>
        public void DoShowLog()
        {
            try
            {
                String logFileBase = Path.Combine(ConfigManager.Instance.AppDataPath("logs"),"ElvaRo.exe.log");
                String logFile = RollingTextWriterTraceListener.CurrentLogFileName(logFileBase, DateTime.Today);
                LogWatcherDlg dlg = new LogWatcherDlg(logFile);
                dlg.Closed += new EventHandler(mLogWatcher_Closed);
                dlg.Show();
            }
            catch (Exception exc)
            {
                DBG.ERROR("DoShowLog - " + exc.ToString());
            }
        }

        private void mLogWatcher_Closed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The menu check is flipped first and then mirrored to the main window and the registry.
        /// CreateSubKey creates the key if it is missing, unlike the OpenSubKey call in
        /// SetBackOffTime. Errors are logged and leave the check flipped.
        /// </summary>
        public void DoRunAtStartup()
        {
            try
            {
                mRunStartupMenuItem.Checked = !mRunStartupMenuItem.Checked;

                if(null != mGartelixMain)
                {
                    mGartelixMain.UpdateRunAtStartupCheck(mRunStartupMenuItem.Checked);
                }

                using(RegistryKey mKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]))
                {
                    if(null != mKey)
                    {
                        mKey.SetValue("RunAtStartup", mRunStartupMenuItem.Checked);
                        mKey.SetValue("RunAtStartupLastUpdate", DateTime.Now);
                        mKey.Close();
                    }
                }
            }
            catch(Exception exc)
            {
                DBG.ERROR("AutoShareMonitorShell: " + exc.Message + " " + exc.StackTrace);
            }
        }

        /// <summary>
        /// Flips the alert setting, mirrors it to the main window, and saves it as "True" or
        /// "False" under Behavior/ShowDesktopAlerts. Turning it on creates the alert window only if
        /// none exists. Turning it off disposes both alert windows and clears their fields.
        /// </summary>
        public void DoShowAlerts()
        {
            mShowAlertsMenuItem.Checked = !mShowAlertsMenuItem.Checked;

            if(null != mGartelixMain)
            {
                mGartelixMain.UpdateShowAlertsCheck(mShowAlertsMenuItem.Checked);
            }

            AutoShareShell.Instance.UserSettings.SaveSettingStr(
                "Behavior", "ShowDesktopAlerts", mShowAlertsMenuItem.Checked.ToString());

            if(mShowAlertsMenuItem.Checked)
            {
                if(null == mDesktopAlert)
                {
                    CreateDesktopAlertWindow();
                }
            }
            else
            {
                if(null != mDesktopAlert)
                {
                    mDesktopAlert.Dispose();
                    mDesktopAlert = null;
                }

                if(null != mNewFilesDownloadedAlert)
                {
                    mNewFilesDownloadedAlert.Dispose();
                    mNewFilesDownloadedAlert = null;
                }
            }
        }

        private void mSuspendSyncJobsMenuItem_Click(object sender, EventArgs e)
        {
            DoSuspendOrResumeSyncJobs();
        }

        /// <summary>
        /// Only an engine status exactly equal to Paused leads to a resume. Any other value,
        /// including one with pending bits, pauses. The menu check is toggled rather than set from
        /// the status, so it relies on staying in step with the engine.
        /// </summary>
        public void DoSuspendOrResumeSyncJobs()
        {
            StatusCode stat = AutoShareShell.Instance.Facade.GetEngineController().GetStatus();
            bool isResume = true;
            if (StatusCode.Paused != stat)
            {
                DoSuspendSyncJobs();
                isResume = false;
            }
            else
            {
                DoResumeSyncJobs();
            }

            mSuspendSyncJobsMenuItem.Checked = !mSuspendSyncJobsMenuItem.Checked;
            
            if(null != mGartelixMain)
            {
                mGartelixMain.ShowPauseSharesOption();
                mGartelixMain.SetSharePlanPanelPauseText(!isResume);
                mGartelixMain.SetPauseShareButtonText(isResume);
            }
        }

        /// <summary>
        /// Throws if the form is disposed, then pauses the facade. UpdateStatus is called directly,
        /// so this must run on the UI thread.
        /// </summary>
        public void DoSuspendSyncJobs()
        {
            if(IsDisposed)
            {
                throw new ObjectDisposedException("Object Disposed");
            }

            DBG.INFO("Suspending sync jobs");
            AutoShareShell.Instance.Facade.Pause();
            UpdateStatus();
        }

        /// <summary>
        /// Resumes every TupleTransfer job, then the facade, then refreshes the tray icon on the
        /// calling thread. Each job's message sink is reconfigured from its provider's "InstanceID"
        /// string. A missing or badly formatted value makes the Guid constructor throw, which stops
        /// the loop and skips the facade resume.
        /// </summary>
        public void DoResumeSyncJobs()
        {
            if(IsDisposed)
            {
                throw new ObjectDisposedException("Object Disposed");
            }

            DBG.INFO("Resuming sync jobs");

            IEngineController ec = AutoShareShell.Instance.Facade.GetEngineController();
            JobInfo[] jobInfos = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.TupleTransfer);
            foreach (JobInfo job in jobInfos)
            {
                job.Controller.Resume();

                // re-configure the provider with the config data.
                String instanceIDStr = (String)job.Controller.GetProvider().GetConfig()["InstanceID"];
                ec.ConfigMessageSink(new Guid(instanceIDStr));
            }
            AutoShareShell.Instance.Facade.Resume();
            UpdateStatus();
        }

        private void mOpenManagerMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ShowSyncMonitor();
            }
            catch(ObjectDisposedException exc)
            {
                DBG.ERROR(exc.ToString());
            }
        }

        /// <summary>
        /// Sends the registration details as a GET query string. The serial number and email are
        /// URL-encoded, the time is UTC, and the flags are upper-cased as "TRUE" or "FALSE". It
        /// returns true only for HTTP 200 within the 10-second timeout. A failed request or error
        /// status makes GetResponse throw, which is logged and returns false.
        /// </summary>
        private bool SendEmailCompanyInfo(string SerialNumber, string Email, bool PersonalUse, bool BusinessUse, bool Updates)
        {
            bool mSuccess = false;

            String mURL = String.Format("http://www.vendor.example/php/register2.php?date_time={0}&serial_number={1}&email_address={2}&personal_use={3}&business_use={4}&updates={5}",
                                                                         DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss"),
                                                                         HttpUtility.UrlEncode(SerialNumber),
                                                                         HttpUtility.UrlEncode(Email),
                                                                         PersonalUse.ToString().ToUpper(),
                                                                         BusinessUse.ToString().ToUpper(),
                                                                         Updates.ToString().ToUpper());

            Galvilix.Utility.DBG.INFO("AutoShareMonitorShell.SendEmailCompanyInfo.mURL: " + mURL);

            try
            {
                System.Net.HttpWebRequest mRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(mURL);
                mRequest.Timeout = 10000;

                using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)mRequest.GetResponse())
                {
                    if (response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        mSuccess = true;
                    }
                }
            }
            catch (Exception exc)
            {
                DBG.ERROR("AutoShareMonitorShell::SendEmailCompanyInfo() - " + exc.Message);
            }

            return mSuccess;
        }

        private void mRegisterMenuItem_Click(object sender, EventArgs e)
        {
            DoRegister();
        }

        /// <summary>
        /// Returns the result of ShowRegisterUserForm unchanged.
        /// </summary>
        public bool DoRegister()
        {
            return ShowRegisterUserForm();
        }
        #endregion
    }
}
