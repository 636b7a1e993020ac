/*
 * Runs as a hidden, borderless, minimized form that owns the client's system tray presence and
 * drives application startup and shutdown. The constructor sets the UI culture, builds the tray
 * menu and two background workers, titles the window from configuration, parses the command line
 * and applies branding. The Load handler then runs a fixed sequence of initialization steps,
 * reporting percentages to a splash form through OnSetStatusToSplashWindow. Along the way it
 * migrates data found in older per-instance folders into a new SQLite gallery database. For a
 * valid user it then starts share activities and background sync. Fields set during Load steer
 * later steps, such as mGalleryDBPath and bJustMigrated, and Dispose tears down the XMPP client,
 * worker threads, tray icons and services.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.IO;
using System.Threading;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Configuration;
using Microsoft.Win32;
using System.Web;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Galvilix.DataClad;
using Galvilix.BMU;
using Galvilix.Utility;
using Galvilix.Interop;
using Gartelix.Client;
using Gartelix.Client.Gallery;
using Gartelix.Client.AutoShare;
using System.ServiceProcess;
using System.Collections.Generic;

namespace Gartelix.Client.AutoShare
{
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
    public partial class AutoShareMonitorShell : Form
    {
        private Gartelix.Server.GartelixService mBMUService;
        private GalleryMainFormEx mGartelixMain;
        private MiniMainForm mMiniGartelixMain;
        private AboutBoxEx mAbout;
        /// <summary>
        /// Starts empty; Load checks it after the configuration UI step and calls
        /// LoadAndUpdateGalleryDB only while it is still empty, otherwise it just reports "Loading
        /// Database".
        /// </summary>
        private string mGalleryDBPath = string.Empty;
        /// <summary>
        /// Filled by DoBranding and substituted into the Open Manager menu item's text.
        /// </summary>
        public String mProductName;
        private string mCompanyName;
        private string mTechSupportInfo;
        private string mErrorReportEmail;
        private string mFeedbackURL;

        /// <summary>
        /// Set by DoMigrationWork only after a new gallery database was created and populated; Load
        /// reads it once near the end to show tutorial videos, then clears it.
        /// </summary>
        private bool bJustMigrated = false;

        // Imports
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint FindWindow(string lpClassName, string lpWindowName);
        /// <summary>
        /// Two SetForegroundWindow imports exist: this one takes the handle as uint to match
        /// FindWindow's uint result, and the next takes an IntPtr.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint SetForegroundWindow(uint hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// ShowWindowAsync changes a window's show state without waiting for the owning thread to
        /// process it; IsIconic reports whether a window is minimized.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Built in the constructor from the command-line arguments; Load reads the "autolaunch"
        /// and "silent" entries through its indexer and converts them with Convert.ToBoolean, which
        /// turns null into false.
        /// </summary>
        private ArgumentsParser mArgCmd;
        private bool mUpdateAvailable;

        private EvalForm mEvalForm;

        private RegistrationInfo mRegistration;

        private FeedbackFormEx mFeedbackForm;

        private Gartelix.Client.Gallery.RegisterEmailFormEx mRegisterEmailForm;

        /// <summary>
        /// Exposed through RunInitVerify.
        /// </summary>
        bool mbRunInitVerify = false;

        Form mOpenModalForm;
        private GalleryCreateShareWizard mGalleryCreateShareWizard;
        private GalleryJoinShareWizard mGalleryJoinShareWizard;
        private GalleryCreateSharingCircle mGalleryCreateSharingCircle;
        private Hashtable mCreateSharingCircleRuleConfig;

        private NotificationFormImage mDesktopAlert;
        private NotificationForm mNewFilesDownloadedAlert;
        private NotifyIconEx mNotifyIcon;
        private Icon[] mSysTrayIcons;

        public DelegateUpdateString      mDelegateErrorMessage;
        public DelegateActivityMessage   mDelegateActivityMessage;
        public DelegateUpdateStatus      mDelegateStatusChanged;
        public DelegateLaunchWizard      mDelegateLaunchWizard;
        public DelegateLaunchSubscribeWizard mDelegateLaunchSubscribeWizard;
        public DelegateLaunchFaceBookWizard mDelegateLaunchFaceBookWizard;
        public DelegateDownloadShareList mDelegateDownloadShareList;
        public DelegateDownload          mDelegateDownload;
        public DelegateStorageLimitError mDelegateStorageLimitError;

        private DeviceEventWatcher mDeviceWatcher;

        /// <summary>
        /// Backoff state, kept beside the last-activity tick count and the mLastBackOffTime
        /// timestamp further down.
        /// </summary>
        private bool mEnableBackoff;
        private int mLastUserActivityTickCount;

        private FSStoreSyncProxyRegistrar mFSStoreSyncProxyRegistrar;

        public bool InvitationNotificationDlgVisible = false;
        public bool UpdateEmailAddressDlgVisible = false;
        private Galvilix.DataClad.Utility.StatusCode mStatus;
        public event NotifyStatusHandler OnSetStatusToSplashWindow;

        /// <summary>
        /// Dispose calls Abort on each of the first five threads here that is non-null; it checks
        /// IsAlive only for mXmppInitializeThread.
        /// </summary>
        private System.Threading.Thread mVerifyInitThread;
        private System.Threading.Thread mAutoJoinShareThread;
        private System.Threading.Thread mShareFeedRssThread;
        private System.Threading.Thread mShareStatusRssThread;
        private System.Threading.Thread mUpdateMetricThread;
        private System.Threading.Thread mXmppInitializeThread;
        /// <summary>
        /// Created with an initial capacity of 10, which only presizes the list;
        /// ExistingCirclesInSession hands out this same list, so callers change the shell's copy
        /// directly.
        /// </summary>
        private List<string> mExistingCirclesInSession = new List<string>(10);

        //System Tray menu items
        private ContextMenu mMenu;
        private MenuItem mAboutMenuItem;
        private MenuItem mRegistrationMenuItem;
        private MenuItem mAutoDeleteMenuItem;
        private MenuItem menuItem1;
        private MenuItem mShowAlertsMenuItem;
        private MenuItem mSuspendSyncJobsMenuItem;
        private MenuItem mRunStartupMenuItem;
        private MenuItem menuItem2;
        private MenuItem mOpenManagerMenuItem;
        private MenuItem mExitMenuItem;
        private ImageList mSysTrayIconImageList;
        private System.Windows.Forms.Timer mUpdateTimer;
        private System.Windows.Forms.Timer mIconAnimator;        
        private ServiceController mBMUServiceController;
        private IContainer components;
        private GallerySplashForm mSplashForm;
        private IGalleryDB mGalleryDB;
        private const string mPurchaseWindowTitle = "Software Delivery Wizard";
        private BackgroundWorker mBackgroundServerSync;
        private BackgroundWorker mBackgroundAvatarDownloader;
        public Thread BackgroundServerSyncAlias;

        private int mBackOffInterval = 10;
        private string mLastGoUrl = string.Empty;
        private string mSelectedItem = string.Empty;
        private string mRegisterSelected = "Register Selected";
        private DateTime mLastBackupActivity = System.DateTime.Now;
        /// <summary>
        /// TimeSpan(0, 0, 10) is hours, minutes, seconds, so this is a 10-second interval.
        /// </summary>
        private TimeSpan mIdleInterval = new TimeSpan(0, 0, 10);
        /// <summary>
        /// Registry path under HKCU-style Software and the value name kept next to the registry
        /// monitor and processor fields.
        /// </summary>
        private string mShellExtKey = @"Software\Gartelix\ElvaRo\ShellExtension";
        private string mShellExtRequest = "UserSelectedPath";
        private Thread mRegistryProcessor;
        private RegistryMonitor mRegistryMonitor;
        
        //xmpp
        private UpdateVersionItem mUpdateVersionItem = new UpdateVersionItem();
        private XMPPClient mXmppClient;
        private ShareFeedList mXmppShareFeedList = new ShareFeedList();
        private List<ShareUserNews> mXmppShareUserNewsList = new List<ShareUserNews>();
        private List<ShareAccountNews> mXmppShareAccountNewsList = new List<ShareAccountNews>();

        private ArrayList mXmppShareTopicsList = new ArrayList();

        private bool bShowEvalForm = true;

        // keep track of the input information
        private Win32LastInputInfo mLastUserInputInfo = new Win32LastInputInfo();
        DateTime mLastUserActivity = System.DateTime.Now;
        
        private Thread mOfflineNotifyThread;
        private Thread mOnlineNotifyThread;
        /// <summary>
        /// Read in Load with the key "AboutMessageVersion.Text", formatted with the build version
        /// to title the splash form.
        /// </summary>
        ResourceManager resourcesFormStrings = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", System.Reflection.Assembly.GetExecutingAssembly());
        /// <summary>
        /// Field initializers run before the constructor body, so a missing CurrentUICulture
        /// setting makes CultureInfo throw ArgumentNullException while the shell is being
        /// constructed.
        /// </summary>
        CultureInfo ci = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);
        private ShareJobInfoList mSharingCirclesJobList = new ShareJobInfoList();
        private LastProcessedAccountActivities mLastProcessedAccountActivities = new LastProcessedAccountActivities();
        DateTime mLastBackOffTime = System.DateTime.Now;
        private List<ShareSummary> mReattachableShareList = new List<ShareSummary>();
        private List<SharingCircleDeleted> mSharingCircleDeleted = new List<SharingCircleDeleted>();


        //HelpFile contents that require this form to be displayed
        Guid mExpiredMessageId = System.Guid.NewGuid();
        Guid mCloseMainWindowId = System.Guid.NewGuid();
        Guid mDoVerifyId = System.Guid.NewGuid();
        Guid mGoUrlId = System.Guid.NewGuid();
        Guid mNewInvitationId = System.Guid.NewGuid();


        /// <summary>
        /// Static, so the values are shared by every instance of the shell in the process.
        /// </summary>
        static uint sQuitGartelixMessage;
        static uint sOpenGartelixMessage;
        static uint sShareGartelixMessage;


        /// <summary>
        /// The order matters: culture first, then InitializeComponent, then the worker events, then
        /// branding. Each step relies on objects or settings made by the one before it.
        /// </summary>
        public AutoShareMonitorShell(string[] args)
        {
            // Must precede InitializeComponent, because ApplyResources without an explicit culture
            // uses CurrentUICulture to pick the localized menu texts and images.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

            InitializeComponent();

            // The workers only exist after InitializeComponent has run, so their DoWork,
            // RunWorkerCompleted and ProgressChanged handlers are attached here.
            this.mBackgroundServerSync.DoWork += new DoWorkEventHandler(mBackgroundServerSync_DoWork);
            this.mBackgroundServerSync.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mBackgroundServerSync_RunWorkerCompleted);
            this.mBackgroundServerSync.ProgressChanged +=new ProgressChangedEventHandler(mBackgroundServerSync_ProgressChanged);

            this.mBackgroundAvatarDownloader.DoWork += new DoWorkEventHandler(mBackgroundAvatarDownloader_DoWork);
            this.mBackgroundAvatarDownloader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mBackgroundAvatarDownloader_RunWorkerCompleted);
            this.mBackgroundAvatarDownloader.ProgressChanged += new ProgressChangedEventHandler(mBackgroundAvatarDownloader_ProgressChanged);

            // Runs after InitializeComponent, so a configured title replaces the one applied from
            // resources.
            SetMonitorShellWindow();

            mArgCmd = new ArgumentsParser(args);
            // Must come after InitializeComponent, because it formats the menu text that
            // ApplyResources loaded.
            DoBranding();
        }

        public List<string> ExistingCirclesInSession
        {
            get { return mExistingCirclesInSession; }
        }

        /// <summary>
        /// Throws ObjectDisposedException once the form has been disposed instead of returning
        /// stale state; NotifyIcon below follows the same rule.
        /// </summary>
        public Galvilix.DataClad.Utility.StatusCode Status
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("Object Disposed");
                }
                return mStatus;
            }
        }

        public bool UpdateAvailable
        {
            get { return mUpdateAvailable; }
            set { mUpdateAvailable = value; }
        }

        public UpdateVersionItem UpdateVersionItem
        {
            get { return mUpdateVersionItem; }
        }

        public bool RunInitVerify
        {
            get { return mbRunInitVerify; }
            set { mbRunInitVerify = value; }
        }

        public NotifyIconEx NotifyIcon
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("Object Disposed");
                }
                return mNotifyIcon;
            }
        }

        //Release any resources
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true; base.Dispose runs in
            // both cases.
            if (disposing)
            {
                //disconnect from xmpp server
                try
                {
                    // The XMPP teardown and the thread abort each sit in their own try with an
                    // empty catch, so an exception there does not stop the remaining resources
                    // from being released.
                    if (mXmppClient != null)
                    {

                        mXmppClient.IsConnected = true; // hack to get things disconnected
                        mXmppClient.Disconnect();
                        mXmppClient.Dispose();
                        mXmppClient = null;
                    }
                }
                catch
                { }

                try
                {
                    // Aborts the XMPP initialization thread only while it is still running.
                    if (mXmppInitializeThread != null)
                    {
                        if (mXmppInitializeThread.IsAlive)
                        {
                            mXmppInitializeThread.Abort();
                        }

                    }
                }
                catch 
                { }

                if (mNotifyIcon != null) mNotifyIcon.Dispose();
                if (mIconAnimator != null) mIconAnimator.Dispose();

                // Each tray icon in the array is disposed individually, since the array itself
                // holds no disposal.
                if (mSysTrayIcons != null)
                {
                    foreach (Icon icon in mSysTrayIcons)
                        icon.Dispose();
                }

                if (mDesktopAlert != null) mDesktopAlert.Dispose();
                if (mNewFilesDownloadedAlert != null) mNewFilesDownloadedAlert.Dispose();

                // The container owns the image list and both timers created with it in
                // InitializeComponent.
                if (components != null) components.Dispose();
                if (mBMUService != null) mBMUService.Dispose();
                if (mBMUServiceController != null) mBMUServiceController.Dispose();


                if (mFSStoreSyncProxyRegistrar != null) mFSStoreSyncProxyRegistrar.Dispose();

                // Aborts each of these threads that is non-null, without an IsAlive check and
                // outside any try.
                if (mVerifyInitThread != null) mVerifyInitThread.Abort();
                if (mAutoJoinShareThread != null) mAutoJoinShareThread.Abort();
                if (mShareStatusRssThread != null) mShareStatusRssThread.Abort();
                if (mShareFeedRssThread != null) mShareFeedRssThread.Abort();
                if (mUpdateMetricThread != null) mUpdateMetricThread.Abort();

                
                // The tagging engine is a process-wide singleton, so disposing the shell also
                // disposes it.
                if (TaggingEngine.Instance != null)
                {
                    TaggingEngine.Instance.Dispose();
                }

            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Takes the first 8 of the Guid's 16 bytes as an Int64 in machine byte order and returns
        /// its decimal text. For example, bytes 01 00 00 00 00 00 00 00 on a little-endian machine
        /// give "1"; when the top bit is set the text starts with '-'.
        /// </summary>
        public string GetNextUniqueId()
        {
            // guid always 16 bytes on windows
            byte[] barr = Guid.NewGuid().ToByteArray();
            return BitConverter.ToInt64(barr, 0).ToString();
        }

        /// <summary>
        /// Joins the owner and share name as given with the URL-decoded, lowercased file name,
        /// dropping any directory, then returns the lowercased Encryptor hash. Example: "ann",
        /// "trip" and "C:\pics\My%20Photo.JPG" hash the text "anntripmy photo.jpg". The owner and
        /// share name keep their case, so "Ann" and "ann" give different ids.
        /// </summary>
        public string GenerateUniqueFileId(string shareOwnerName, string shareName, string filePath)
        {
            string pathName = shareOwnerName + shareName + HttpUtility.UrlDecode(Path.GetFileName(filePath)).ToLower();

            // uri id
            string uriId = Encryptor.HashFromString(pathName).ToLower(); return uriId;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoShareMonitorShell));
            this.mMenu = new System.Windows.Forms.ContextMenu();
            this.mAboutMenuItem = new System.Windows.Forms.MenuItem();
            this.mRegistrationMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.mShowAlertsMenuItem = new System.Windows.Forms.MenuItem();
            this.mSuspendSyncJobsMenuItem = new System.Windows.Forms.MenuItem();
            this.mRunStartupMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.mOpenManagerMenuItem = new System.Windows.Forms.MenuItem();
            this.mExitMenuItem = new System.Windows.Forms.MenuItem();
            this.mAutoDeleteMenuItem = new System.Windows.Forms.MenuItem();
            this.mSysTrayIconImageList = new System.Windows.Forms.ImageList(this.components);
            this.mUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mIconAnimator = new System.Windows.Forms.Timer(this.components);
            this.mBMUServiceController = new System.ServiceProcess.ServiceController();

            this.mBackgroundServerSync = new System.ComponentModel.BackgroundWorker();

            this.mBackgroundAvatarDownloader = new System.ComponentModel.BackgroundWorker();
            
            this.SuspendLayout();

                this.mMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                    this.mAboutMenuItem,
                    this.mRegistrationMenuItem,
                    this.menuItem1,
                    this.mShowAlertsMenuItem,
                    this.mSuspendSyncJobsMenuItem,
                    this.mRunStartupMenuItem,
                    this.menuItem2,
                    this.mOpenManagerMenuItem,
                    this.mExitMenuItem});
            
            // 
            // mAboutMenuItem
            // 
            this.mAboutMenuItem.Index = 0;
            resources.ApplyResources(this.mAboutMenuItem, "mAboutMenuItem");
            this.mAboutMenuItem.Click += new System.EventHandler(this.mAboutMenuItem_Click);
            // 
            // mRegistrationMenuItem
            // 
            this.mRegistrationMenuItem.Index = 1;
            resources.ApplyResources(this.mRegistrationMenuItem, "mRegistrationMenuItem");
            this.mRegistrationMenuItem.Click += new System.EventHandler(this.mRegistrationMenuItem_Click);                                              
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 2;
            resources.ApplyResources(this.menuItem1, "menuItem1");
            // 
            // mShowAlertsMenuItem
            // 
            this.mShowAlertsMenuItem.Checked = true;
            this.mShowAlertsMenuItem.Index = 3;
            resources.ApplyResources(this.mShowAlertsMenuItem, "mShowAlertsMenuItem"); 
            this.mShowAlertsMenuItem.Click += new System.EventHandler(this.mShowAlertsMenuItem_Click);
            //
            // mSuspendSyncJobsMenuItem
            //
            this.mSuspendSyncJobsMenuItem.Index = 4;
            resources.ApplyResources(this.mSuspendSyncJobsMenuItem, "mSuspendSyncJobsMenuItem");
            this.mSuspendSyncJobsMenuItem.Click += new System.EventHandler(this.mSuspendSyncJobsMenuItem_Click);         
            // 
            // mRunStartupMenuItem
            // 
            this.mRunStartupMenuItem.Checked = true;
            this.mRunStartupMenuItem.Index = 5;
            resources.ApplyResources(this.mRunStartupMenuItem, "mRunStartupMenuItem");
            this.mRunStartupMenuItem.Click += new System.EventHandler(this.mRunStartupMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 6;
            resources.ApplyResources(this.menuItem2, "menuItem2");
            // 
            // mOpenManagerMenuItem
            // 
            this.mOpenManagerMenuItem.DefaultItem = true;
            resources.ApplyResources(this.mOpenManagerMenuItem, "mOpenManagerMenuItem");
            this.mOpenManagerMenuItem.Index = 7;
            this.mOpenManagerMenuItem.Click += new System.EventHandler(this.mOpenManagerMenuItem_Click);
            // 
            // mExitMenuItem
            // 
            this.mExitMenuItem.Index = 8;
            resources.ApplyResources(this.mExitMenuItem, "mExitMenuItem");
            this.mExitMenuItem.Click += new System.EventHandler(this.mExitMenuItem_Click);
            // 
            // mAutoDeleteMenuItem
            // 
            this.mAutoDeleteMenuItem.Index = -1;
            resources.ApplyResources(this.mAutoDeleteMenuItem, "mAutoDeleteMenuItem");  
            // 
            // mSysTrayIconImageList
            // 
            this.mSysTrayIconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.mSysTrayIconImageList, "mSysTrayIconImageList");
            this.mSysTrayIconImageList.TransparentColor = System.Drawing.Color.Transparent;

            // 
            // mBMUServiceController
            // 
            // Mono has no service control manager: there, naming the controller throws.
            try { this.mBMUServiceController.ServiceName = "AutoSyncService"; } catch (NotImplementedException) { }

            // 
            // mBackgroundServerSync
            // 
            this.mBackgroundServerSync.WorkerReportsProgress = true;
            this.mBackgroundServerSync.WorkerSupportsCancellation = true;


            // 
            // mBackgroundAvatarDownloader
            // 
            this.mBackgroundAvatarDownloader.WorkerReportsProgress = true;
            this.mBackgroundAvatarDownloader.WorkerSupportsCancellation = true;
            // 
            // AutoShareMonitorShell
            // 
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "AutoShareMonitorShell";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.AutoShareMonitorShell_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Copies product, company, support, error-report and feedback values from the Branding
        /// singleton. The menu text is then used as a format string with {0} as the product name:
        /// "Open {0}" becomes "Open " plus the product name. A second call would find no
        /// placeholder left.
        /// </summary>
        private void DoBranding()
        {
            Branding b = Branding.Instance;
            mProductName = b.GetName(Branding.NameType.Product);
            mCompanyName = b.GetName(Branding.NameType.Company);
            mTechSupportInfo = b.GetName(Branding.URLType.TechSupport);
            mErrorReportEmail = b.GetName(Branding.EmailType.ProductSupport);
            mFeedbackURL = b.GetName(Branding.URLType.ProductFeedback);
            mOpenManagerMenuItem.Text = string.Format(mOpenManagerMenuItem.Text, mProductName);
        }

        /// <summary>
        /// A null setting leaves the title applied from resources in place.
        /// </summary>
        private void SetMonitorShellWindow()
        {
            //set the Title of this hidden window so it can be easily found by 
            //the update process so that we can shut it down
            string title = System.Configuration.ConfigurationManager.AppSettings["MonitorShellWindow"];

            DBG.INFO("Set Monitor Shell Window: " + title);
            if (title != null)
            {
                this.Text = title;
            }
        }

        /// <summary>
        /// Pumps pending messages, then queues the event on the form's UI thread. BeginInvoke needs
        /// the window handle to exist, so this is only usable once the form is loading. The null
        /// check happens when the queued delegate runs, so a handler attached after the call still
        /// gets the message.
        /// </summary>
        private void SetStatusMessage(string message, int current, int total)
        {
            Application.DoEvents();
            this.BeginInvoke((MethodInvoker)delegate
            {
                if (OnSetStatusToSplashWindow != null)
                {
                    OnSetStatusToSplashWindow(message, null, current, total);
                }
            });
        }

        //Load Window event...call Do Migration work..
        private void AutoShareMonitorShell_Load(object sender, System.EventArgs e)
        {
            // The splash form subscribes to status events before anything is reported, so it
            // receives every SetStatusMessage call from here on, even when it is never shown.
            mSplashForm = new GallerySplashForm(string.Format(resourcesFormStrings.GetString("AboutMessageVersion.Text"), (VersionInfo.GetBuildVersion())));
            OnSetStatusToSplashWindow += new NotifyStatusHandler(mSplashForm.OnSetStatusMessage);

            // With autolaunch on, the splash stays hidden; otherwise it is shown with this form as
            // owner.
            if (Convert.ToBoolean(mArgCmd["autolaunch"]))
            {
                DBG.INFO("AutoLaunch is ON...");
            }
            else
            {
                //Show GallerySplash Screen
                DBG.INFO("Show Splash screen");
                mSplashForm.Show(this);
            }

            Application.DoEvents();


            DBG.INFO("Beginning initialization");
            
            // Progress climbs through 10, 20, 30, 40 and 50, then 61 to 63 inside migration, then
            // 76, 80 and finally 100. Each step's number must stay above the last for the splash
            // bar to move forward.
            SetStatusMessage("Initializing Application", 10, 100);
            Application.DoEvents();

            InitializeRulesFile();
            SetRegistry();

            DBG.INFO("Loading Gartelix Server Utilities");
            SetStatusMessage("Communicating with Server", 20, 100);
            Application.DoEvents();
            // Server utilities and URLs load before settings and alerts, and the offline-notify
            // thread starts right after them.
            LoadGartelixServerUtilities();
            LoadSpringboardURL();
            LoadClientURL();
            InitializeOfflineNotifyThread();

            DBG.INFO("Loading Settings");
            SetStatusMessage("Loading Settings", 30, 100);
            Application.DoEvents();
            LoadSettings();


            DBG.INFO("Initializing Desktop Alerts");
            SetStatusMessage("Initializing Alerts", 40, 100);
            Application.DoEvents();
            InitializeDesktopAlerts();//Code creates desktop alert popups and allows when users click on notification.

            DBG.INFO("Initializing System Tray icon");
            SetStatusMessage("Initializing System Tray", 50, 100);
            Application.DoEvents();
            InitializeSysTrayIcon();

            DBG.INFO("Initialize remoting");
            // Remoting and the message delegates are set up before migration and before attaching
            // to the sync controller.
            InitializeRemoting();

            // set up delegates
            DBG.INFO("Setting up Message Delegates");
            SetUpMessageDelegates();

            //Do migration work...
            DoMigrationWork();

            AttachToSyncController();

            // start status
            DBG.INFO("Registering Status Updater");
            RegisterStatusUpdater();

            // update status
            DBG.INFO("Updating Status");
            SetStatusMessage("Updating Status", 76, 100);
            Application.DoEvents();
            UpdateStatus();

            DBG.INFO("Register Quit Message");
            RegisterQuitMessage();

            DBG.INFO("Send Update metric...");
            UpdateMetric();

            DBG.INFO("Set DeviceHandle event");
            SetDeviceHandle();
            SetStatusMessage("Loading Active Sharing Circles", 80, 100);
            Application.DoEvents();
            CheckAndLoadJobInfo();

            //Pop up the configuration UI if needed 
            DBG.INFO("Display UIOrNot");
            // The result decides both whether the configuration UI is shown now and whether the
            // sync monitor opens after the splash closes.
            bool bDisplayUi = DisplayUIOrNot();

            DBG.INFO("DoDisplayConfigUI... waiting for user response");
            if (bDisplayUi)
            {
                DoDisplayConfigUI();
            }
            // Hidden again after the configuration UI, which may have brought windows forward.
            this.Hide();


            // Empty means no earlier step loaded the gallery database, so it is loaded and updated
            // here.
            if (string.IsNullOrEmpty(mGalleryDBPath))
            {
                //local gallery db is not loaded yet, we do it here;
                DBG.INFO("Load And Update Gallery DB");

                SetStatusMessage("Initializing Database", 100, 100);
                Application.DoEvents();

                LoadAndUpdateGalleryDB();
            }
            else
            {
                DBG.INFO("Load And Update Gallery DB");

                SetStatusMessage("Loading Database", 100, 100);
                Application.DoEvents();
            }

            // Blocks the UI thread for 2000 ms so the splash stays visible at 100 before it
            // closes.
            System.Threading.Thread.Sleep(2000);
            mSplashForm.Close();

            //Pop up UI if needed, but keep system tray aint startup
            if (bDisplayUi && !Convert.ToBoolean(mArgCmd["silent"]))
            {
                // Reached only when UI display was chosen and "silent" is absent or false; the
                // Open Manager item is enabled only on this path.
                DBG.INFO("Show Sync Monitor");
                ShowSyncMonitor();
                mOpenManagerMenuItem.Enabled = true;
                UpdateRunAtStartupCheckmarks();
            }
            
            // Verification and the silent update run after the splash has closed, whether or not
            // UI was shown.
            DoVerifyInit();
            
            //this should not display a UI only do the update silently!
            DBG.INFO("Do Update");
            DoUpdate();

            DBG.INFO("Installing System Hooks");
            InstallSystemHooks();

            Shell32.FlushMemory();

            // Share activities, background sync and the auto subscription plan are skipped
            // entirely for a user who is not valid.
            if (Galvilix.Utility.ConfigManager.Instance.IsValidUser())
            {
                // run once during application session
                InitializeShareActivities();

                // This runs after (not concurrently) the share activities thread
                // since the share activities thread must initialize some lists that are used by the
                // avatar downloader thread.
                InitializeBackgroundSyncThread();
                DoAutoSubscriptionPlan(); // an invitation recorded by the launcher before this start
            }
            
            // Balloon handlers are attached before the welcome balloon is shown, so that balloon's
            // display and click events reach them.
            mNotifyIcon.BalloonDisplayed += new EventHandler(OnBalloonDisplayedHandler);
            mNotifyIcon.BalloonClicked += new EventHandler(OnBalloonClickedHandler);

            //new balloon tip
            string balloonTipTitle = ResourcesAbout.GetString("balloonTipTitle");
            string balloonTipText = ResourcesAbout.GetString("balloonTipText");
            
            // Shows the welcome balloon for 5000 ms.
            ShowBalloonTip(balloonTipTitle, balloonTipText, 5000);
            // Cleared before use, so the tutorial videos play at most once per migration, and only
            // if the main gallery form exists.
            if (bJustMigrated)
            {
                bJustMigrated = false;
                if (mGartelixMain != null) mGartelixMain.ShowTutorialVideos();
            }
            // Application.Run shows the window again after Load, so it is hidden once more when Load has returned.
            this.BeginInvoke(new MethodInvoker(Hide));
        }

        //Check to see if any local shared data is on the server
        private void DoMigrationWork()
        {

            //Return if not valid user
            string user = ConfigManager.Instance.UserName;
            // With no user name configured there is nothing to migrate.
            if (user == string.Empty) return;

            //Create Gallery.db3 in the local application data folder
            IGalleryDB galleryDB = null;
            // Migration runs only on the first start that finds no Gallery.db3 here; once the file
            // exists, later starts skip all of it.
            string galleryDBFile = ConfigManager.Instance.AppDataPath("Gallery.db3");

            //If not created
            if (!File.Exists(galleryDBFile))
            {
                // Reports 61, then 62 twice and 63 per instance, all within the 50 to 76 range
                // that Load reports around this call.
                SetStatusMessage("Checking previous version", 61, 100);
                Application.DoEvents();

                // create the gallery database
                try
                {
                    // A creation failure is logged as a warning and leaves galleryDB null, which
                    // skips every migration step and leaves bJustMigrated false.
                    galleryDB = GallerySqlFactory.Instance.GetGalleryDB(galleryDBFile, "sqlite", true);
                }
                catch (Exception caught)
                {
                    galleryDB = null;
                    DBG.WARNING("Trying to create " + galleryDBFile + ": " + caught.ToString());
                }
                // The order is owner row, then manifest and gallery data, then avatars, then
                // deleted circles, each step writing into the same new database.
                if (galleryDB != null)
                {
                    SetStatusMessage("Migrating data", 62, 100);
                    Application.DoEvents();

                    // add owner row to user table
                    DoAddOwnerRowToUserTableInGalleryDB(galleryDB);
                    // update the manifest and gallery databases
                    DoUpdateManifestAndGalleryDB(galleryDB);
                    // copy user avatar from resource directory to image directory
                    DoDownloadAndGenerateUserAvatarImages(galleryDB);


                    //From Manifest and Gallery db update sharing circles in gallery db
                    SetStatusMessage("Reattaching sharing circles", 62, 100);
                    Application.DoEvents();
                    // Circles recorded as published locally are checked against the server; the
                    // ones it reports deleted are recorded as deleted in the gallery database.
                    ArrayList shareList = galleryDB.GetPublishedShareList();

                    List<ShareSummary> deletedSharingCircleList = GetDeletedPublishedSharingCirclesFromServer(shareList);

                    string shareOwner = string.Empty;
                    foreach (ShareSummary shareSummary in deletedSharingCircleList)
                    {
                        // Uses share_owner when present, otherwise user_name; a summary with
                        // neither is skipped.
                        shareOwner = !string.IsNullOrEmpty(shareSummary.share_owner) ? shareSummary.share_owner : shareSummary.user_name;
                        if (!string.IsNullOrEmpty(shareOwner))
                        {
                            galleryDB.AddDeletedSharingCircle(shareSummary.share_name, shareOwner);
                        }
                    }
                    // Set even if the deleted-circle list was empty, since the database was
                    // created and populated.
                    bJustMigrated = true;
                }
            }
        }

        // Update manifest and gallery databases based on contents of instances folder
        private void DoUpdateManifestAndGalleryDB(IGalleryDB galleryDB)
        {
            // get registered instances as list
            string companyFolder = "Gartelix";
            string productFolder = "ElvaRo";
            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // Builds the older instances folder under the roaming application data path, for
            // example AppData\Roaming\Gartelix\ElvaRo\instances.
            string instanceDirectory = string.Format("{0}\\{1}\\{2}\\{3}", appDataPath, companyFolder, productFolder, "instances");
            
            // With no older instances folder there is nothing to migrate.
            if (!Directory.Exists(instanceDirectory))
            {
                // instance directory doesn't exist, so bail out
                return;
            }
            // Searches subfolders as well; each instance is an .xml file whose name is its id.
            string[] instanceArray = Directory.GetFiles(instanceDirectory, "*.xml", SearchOption.AllDirectories);

            // get registered instance list from registry
            string registryBase =
                ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
            string registryPlans = registryBase + "\\Plans";            
            string[] subKeyList = null;
            // OpenSubKey returns null when the key is absent, which leaves subKeyList null and
            // ends the method below; the finally closes the key on either path.
            RegistryKey planKey = Registry.CurrentUser.OpenSubKey(registryPlans);
            try
            {
                if (planKey != null)
                {
                    subKeyList = planKey.GetSubKeyNames();
                }
            }
            finally
            {
                if (planKey != null)
                {
                    planKey.Close();
                }
            }
            if (subKeyList == null)
            {
                return;
            }

            // convert subKeyList to uppercase
            // because the subkeys are always uppercase
            for (int i = 0, listTotal = subKeyList.GetLength(0); i < listTotal; i++)
            {
                subKeyList[i] = subKeyList[i].ToUpper();
            }

            string manifestFile = string.Empty;
            string currentInstance = string.Empty;
            try
            {
                // Wrapped in an ArrayList for Contains, a linear search per instance file.
                ArrayList subKeyArrayList = new ArrayList(subKeyList);
                // check the instance path and check if it still is registered
                foreach (string instanceFile in instanceArray)
                {
                    // Each instance has its own try, so one failing manifest or gallery update is
                    // logged and the remaining instances still migrate.
                    try
                    {
                        currentInstance = Path.GetFileNameWithoutExtension(instanceFile).ToUpper();
                        if (subKeyArrayList.Contains(currentInstance))
                        {
                            // get the associated manifest file
                            string instancePath = Path.GetDirectoryName(instanceFile);
                            // The manifest database sits in the same folder as its instance file.
                            manifestFile = instancePath + "\\manifest.db3";

                            //open Manifest db, get list of selected files and folders
                            
                            SetStatusMessage("Updating manifest database", 63, 100);
                            Application.DoEvents();

                            // The files this returns as deleted are passed to the gallery update
                            // for the same instance.
                            ArrayList fileDeletedList = DoCreateAndPopulateSelectedFilesTable(manifestFile);

                            // update Gallery.db
                            DoUpdateGalleryDB(instanceFile, fileDeletedList, galleryDB);
                        }
                    }
                    catch (Exception caught)
                    {
                        DBG.ERROR("### AutoShareMonitorShell::DoUpdateManifestAndGalleryDB() - Error trying to update manifest and gallery DB " + instanceFile + " - " + caught.ToString());
                    }
                }
            }
            catch (Exception caught)
            {
                DBG.ERROR("### AutoShareMonitorShell::DoUpdateManifestAndGalleryDB() - Error trying to migrate instance info " + caught.ToString());
            }
        }

        /// <summary>
        /// Paired with a 10-second interval, TimeSpan(0, 0, 10), for timing email verification.
        /// </summary>
        private DateTime mLastEmailVerify = System.DateTime.Now;
        TimeSpan mEmailVerifyInterval = new TimeSpan(0, 0, 10);
    }
}
