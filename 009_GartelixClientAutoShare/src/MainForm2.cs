/*
 * Main window of the auto-share client: it shows one SharePlanPanel2 per source job from
 * AutoShareShell.Instance.Facade, an action group for the selected panel, and a feed list of share
 * events. Construction sets the UI culture from the CurrentUICulture app setting, builds the
 * controls and then applies branding. Load localizes the menus, subscribes to the facade's
 * job-added and job-deleted events, builds the panels and starts a one-second timer whose
 * UpdateStatus polls the engine status and sets the pause/resume button. Selection changes in
 * mMainJobListPanel go through UpdateProviderInstanceDetails, which caches the selected panel for
 * the action handlers. Public methods that other threads call move their work onto the UI thread
 * with Invoke or BeginInvoke, and most user commands are passed to the AutoShareMonitorShell given
 * to the constructor.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Resources;
using System.Text;
using Microsoft.Win32;

using Galvilix.Utility;
using Galvilix.Interop;
using Galvilix.DataClad;
using Galvilix.DataClad.UI;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad.Providers;
using Galvilix.BMU.Configuration;


using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using System.Configuration;
using System.Globalization;

namespace Gartelix.Client.AutoShare
{
	public class MainForm2 : DevComponents.DotNetBar.Office2007Form
	{
        /// <summary>
        /// Every GetString call below passes no culture, so lookups follow the thread's
        /// CurrentUICulture at the time of the call; the constructors set that culture before their
        /// first lookup, so strings read from then on come from the configured language.
        /// </summary>
        ResourceManager resourcesFormStrings = new ResourceManager("Gartelix.Client.AutoShare.FormStrings", Assembly.GetExecutingAssembly());
        CultureInfo ci = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

		/// <summary>
		/// Shell that most commands, registration checks, restarts and dialogs go through. It is
		/// only assigned by the AutoShareMonitorShell constructor; with the string[] constructor it
		/// stays null and any member that uses it throws.
		/// </summary>
		private AutoShareMonitorShell mShell;
		/// <summary>
		/// Handler instances created in InitGartelix and kept so Dispose can remove exactly these
		/// from the facade. They stay null until Load runs, and removing a null handler from an
		/// event does nothing, so disposing a form that was never loaded is harmless.
		/// </summary>
		private JobsChangedHandler mJobAddedDelegate;
		private JobsChangedHandler mJobDeletedDelegate;
		/// <summary>
		/// At most one not-responding dialog exists at a time: ShowNotRespondingDialog sets this
		/// under lock(this) and the dialog's Closed handler clears it under the same lock, which
		/// lets a later failure show a new dialog.
		/// </summary>
		private WaitOnHandleDialogBox mServiceNotAvailableWaitForm;
		/// <summary>
		/// Created unsignaled and handed to every WaitOnHandleDialogBox this form shows; nothing in
		/// this form sets or resets it.
		/// </summary>
		private ManualResetEvent mServiceNotAvailableWaitHandle = new ManualResetEvent(false);
		/// <summary>
		/// Button text and image pairs swapped into mPauseSyncJobsButtonItem by UpdateStatus and
		/// into mPauseShareButton by SetPauseShareButtonText; they are filled in MainForm2_Load.
		/// </summary>
		private string mPauseAllSyncsText = string.Empty;
		private Image mPauseAllSyncsImage;
		private string mResumeAllSyncsText = string.Empty;
		private Image mResumeAllSyncsImage;
		/// <summary>
		/// Set in Load; when false the screensaver menu entries are hidden.
		/// </summary>
		private bool mbNET30Installed = false;
		/// <summary>
		/// Rewritten on every timer tick by UpdateStatus; true only while the masked engine status
		/// is Paused, false for Disabled, Idle, Active and Warning, and unchanged for Error or any
		/// other value.
		/// </summary>
		private bool bSyncsPaused = false;
        /// <summary>
        /// Starts at "0" and is only read back through ProductLevel here.
        /// </summary>
        private string mProductLevel = "0";
		/// <summary>
		/// Empty until SetPausedText copies the localized Paused text into it.
		/// </summary>
		private string mPauseStatusText = string.Empty;
		/// <summary>
		/// Panel whose actions the left-hand group currently shows. UpdateProviderInstanceDetails
		/// compares the selected panel with it by reference and rebuilds the group only when they
		/// differ; it is null when nothing is selected, and several click handlers read it without
		/// a null check.
		/// </summary>
		private SharePlanPanel2 mSelectedDestinationActivityPanel = null;
		/// <summary>
		/// Used only by LoadProviderConfigInfo2 to read the registered provider list; job
		/// operations go through AutoShareShell.Instance.Facade instead.
		/// </summary>
		private GartelixClientConfigFacade mFacade = new GartelixClientConfigFacade();
		/// <summary>
		/// Its ProvidersHash is filled by LoadProviderConfigInfo2, keyed by provider name, and the
		/// object is handed out by GetConfigInfo.
		/// </summary>
		private WizardConfigInfo mConfigInfo = new WizardConfigInfo();
		private bool isActive;
		/// <summary>
		/// Branded product names, filled in DoBranding and used as arguments to the localized
		/// message format strings.
		/// </summary>
		private string mProductName;
		private string mAutoBackup;
		private string mPausedText = string.Empty;
		/// <summary>
		/// Screen point where PopupBar opens the folder menu; starts at (0, 0) until
		/// mViewDeletedFilesButtonItem_MouseDown sets it.
		/// </summary>
		private Point cursorPoint = new Point(0, 0);
		/// <summary>
		/// Colors read from branding in DoBranding. Color.Empty is the "not set" case:
		/// SetCustomColors then falls back to black text and SetDetailPanelSelection to a white
		/// list with black selection.
		/// </summary>
		private Color mFreeTrialExpiredButtonTextColor;
		private Color mDestinationListBoxBackColor;
		private Color mDestinationPanelSelectColor;
		private ButtonItem mChangeSelectedSettingsButtonItem;		
        private ButtonItem mCreateSubscribeButtonItem;

        private ButtonItem mFaceBookButtonItem;
        private ButtonItem mPauseShareButton;

        private Thread mShareFeedPollingThread;
        private Thread mInternetStatusPollingThread;

        #region DotNetBar fields
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.Bar mMainMenu;
        private DevComponents.DotNetBar.ButtonItem mActionsMenu;
        private DevComponents.DotNetBar.ButtonItem mVerifyBackupsMenuItem;
        private DevComponents.DotNetBar.ButtonItem mSetupScreenSaverMenuItem;
        private DevComponents.DotNetBar.ButtonItem mCloseMenuItem;
        private DevComponents.DotNetBar.ButtonItem mSettingsMenu;
        private DevComponents.DotNetBar.ButtonItem mShowAlertsMenuItem;
        private DevComponents.DotNetBar.ButtonItem mPlayPhotoScreenSaverMenuItem;
        private DevComponents.DotNetBar.ButtonItem mAutoDeleteMenuItem;
        private DevComponents.DotNetBar.ButtonItem mShowLogMenuItem;
        private DevComponents.DotNetBar.ButtonItem mHelpMenu;
        private DevComponents.DotNetBar.ButtonItem mRegisterMenuItem;
        private DevComponents.DotNetBar.ButtonItem mSendFeedbackMenuItem;
        private DevComponents.DotNetBar.ButtonItem mCheckUpdatesMenuItem;
        private DevComponents.DotNetBar.ButtonItem mViewHelpMenuItem;
        private DevComponents.DotNetBar.ButtonItem mRegistrationMenuItem;
        private DevComponents.DotNetBar.ButtonItem mAboutMenuItem;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private PictureBox mLogoPictureBox;
        private PanelEx mDestinationPanelEx;
        private PanelEx mShareFeedPanelEx;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        #endregion

        private ButtonItem mRestoreSharingCircles;
        private System.Windows.Forms.ToolTip mToolTip;
        private ListBoxImage mShareFeedListBox;
        private PictureBox mImgProcessIndicator;
        private OnlineStatusCtrl onlineStatusCtrl1;

		/// <summary>
		/// The read-only properties expose state that UpdateStatus, SetPausedText and the
		/// Activated/Deactivate handlers keep current.
		/// </summary>
		public AutoShareMonitorShell Shell { get { return mShell; } }
		public bool SyncsPaused { get { return bSyncsPaused; } }
		public bool IsActive { get { return isActive; } }
        public string ProductLevel { get { return mProductLevel; } }
		public string PauseStatusText { get { return mPauseStatusText; } }

		/// <summary>
		/// Reads the status cached by the shell, while UpdateStatus and UpdatePauseButton ask
		/// AutoShareShell.Instance.Facade directly, so the two sources can differ between ticks.
		/// </summary>
		public StatusCode GetEngineStatus()
		{
			return mShell.Status;			
		}

		public WizardConfigInfo GetConfigInfo()
		{
			return mConfigInfo;
		}

		/// <summary>
		/// Launch callback for the create wizard, set by the owner through OnLaunchWizard;
		/// mCreateSyncJobButtonItem_Click queues it with BeginInvoke and only logs an error when it
		/// is null.
		/// </summary>
		public DelegateLaunchWizard mDelegateLaunchWizard;

		/// <summary>
		/// Write-only, so the owner can replace the callback but other code cannot read it through
		/// this property.
		/// </summary>
		public DelegateLaunchWizard OnLaunchWizard
		{
			set { mDelegateLaunchWizard = value; }
		}

        /// <summary>
        /// Same pattern for the subscribe wizard, which mCreateSubscribeButtonItem_Click queues.
        /// </summary>
        public DelegateLaunchSubscribeWizard mDelegateLaunchSubscribeWizard;

        public DelegateLaunchSubscribeWizard OnLaunchSubscribeWizard
        {
            set { mDelegateLaunchSubscribeWizard = value; }
        }

        /// <summary>
        /// Stores the callback given through OnLaunchFaceBookWizard.
        /// </summary>
        public DelegateLaunchFaceBookWizard mDelegateLaunchFaceBookWizard;

        public DelegateLaunchFaceBookWizard OnLaunchFaceBookWizard
        {
            set { mDelegateLaunchFaceBookWizard = value; }
        }

		/// <summary>
		/// Guards CheckService: while true, further checks return at once, so only one restart
		/// runs. mNumRestarts counts the restarts CheckService itself started.
		/// </summary>
		private bool bRestarting = false;
		private int mNumRestarts = 0;

		/// <summary>
		/// Unlike SetRestarting, this setter only changes the flag and leaves any open wait
		/// dialog's text as it is.
		/// </summary>
		public bool Restarting
		{
			get { return bRestarting; }
			set { bRestarting = value; }
		}

        #region DotNetBar Definitions

        private Panel mFreeTrialExpiredPanel;
        private ButtonX mFreeTrialExpiredButton;
		private Panel mMiddlePanel;
        private Panel mLeftMenuPanel;
        private ExplorerBar explorerBar1;
        private ExplorerBar explorerBar2;
        private ExplorerBarGroupItem mBackupRestoreGroup;
        private ButtonItem mCreateSyncButtonItem;
        private ButtonItem mPauseSyncJobsButtonItem;        
        private ExplorerBarGroupItem mProviderInstanceGroup;
        private ButtonItem mShareItemsButtonItem;        
        private ButtonItem mEditButtonItem;
        private ButtonItem mRemoveBackupButtonItem;

        private Splitter mSplitter;
        private PanelListBox mMainJobListPanel;
        private System.Windows.Forms.Timer mUpdateTimer;
        private ButtonItem m_PopupFromCode;

        private DevComponents.DotNetBar.DockSite barTopDockSite;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private Panel mTopPanel;
        private PictureBox mGartelixPictureBox;
        private DevComponents.DotNetBar.DotNetBarManager mDotNetBarManager;
        private DevComponents.DotNetBar.DockSite barBottomDockSite;
        private DevComponents.DotNetBar.DockSite barLeftDockSite;
        private DevComponents.DotNetBar.DockSite barRightDockSite;        
        private DevComponents.DotNetBar.DockSite dockSite2;
        private System.Windows.Forms.Timer mCloseReminderTimer;
        private System.ComponentModel.IContainer components;
        #endregion

		/// <summary>
		/// Order matters: the culture is set before InitializeComponent so ApplyResources picks the
		/// localized resources, and DoBranding runs after it because it edits controls that
		/// InitializeComponent creates.
		/// </summary>
		public MainForm2(AutoShareMonitorShell shell)
		{
			// A missing CurrentUICulture setting or an unknown culture name makes the CultureInfo
			// constructor throw, here and in the field initializer above, so the form cannot be
			// built without it.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);
			mShell = shell;
			this.Font = SystemFonts.MessageBoxFont;

			InitializeComponent();

			// Read after the culture switch so the stored text is in the configured language;
			// SetPausedText copies it later.
			mPausedText = resourcesFormStrings.GetString("Paused.Text");
			DoBranding();
			// Switches the Office 2007 color table that DotNetBar draws with to its black scheme,
			// after branding has set its own colors.
			RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(eOffice2007ColorScheme.Black);
		}

		/// <summary>
		/// With this constructor mShell stays null. Members that go through the shell, including
		/// InitGartelix from Load, need the other constructor.
		/// </summary>
		public MainForm2(string[] args)
		{
			// Same start-up as the other constructor, except the shell stays null and the form
			// keeps its default font.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

			InitializeComponent();

			mPausedText = resourcesFormStrings.GetString("Paused.Text");
			DoBranding();
			RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(eOffice2007ColorScheme.Black);
		}

		protected override void Dispose(bool disposing)
		{
			// Managed cleanup only when called from Dispose(); components owns the timers, tool
			// tip and DotNetBarManager, so disposing it also stops the one-second status timer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// The same delegate instances that InitGartelix stored are removed, so the facade
				// stops calling into a disposed form.
				AutoShareShell.Instance.Facade.OnJobAdded -= mJobAddedDelegate;
				AutoShareShell.Instance.Facade.OnJobDeleted -= mJobDeletedDelegate;
			}
			// Always reached, whether or not disposing is true.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Applies the branding in a set order: window name, optional icon removal, background with
		/// splitter and menu styling, panel images and colors, the custom button color table, and
		/// finally the product names used in messages and the left group title.
		/// </summary>
		private void DoBranding()
		{
			Branding branding = Branding.Instance;
			branding.SetWindowName(this, Branding.NameType.AutoShare);

			// Icons stay unless branding explicitly turns them off; true is the default.
			bool showMenuIcons = branding.GetValue(Branding.Config.ShowMenuIcons, true);
			if (!showMenuIcons)
			{
				RemoveMenuIcons();
			}

			// The splitter color and the menu and explorer bar styling are applied only when
			// SetWindowBackground reports that it set a background.
			if (branding.SetWindowBackground(this))
			{
				branding.SetBackColor(mSplitter, Branding.ColorType.Splitter);
				// Loads the manager's bar definition before SetMainMenuBar, so the menu items it
				// works on are in place.
				mDotNetBarManager.ForceDefinitionLoad();
				branding.SetMainMenuBar(mDotNetBarManager, showMenuIcons);
				branding.SetExplorerBarMenu(explorerBar2);
			}

			branding.SetImage(mTopPanel, Branding.ImageType.TopPanel);
			// Cached for SetDetailPanelSelection; an Empty select color there means branding
			// supplied none.
			mDestinationListBoxBackColor = branding.GetColor(Branding.ColorType.DestinationListBoxBack);
			mDestinationPanelSelectColor = branding.GetColor(Branding.ColorType.DestinationPanelSelect);

			branding.SetImage(mFreeTrialExpiredButton);
			mFreeTrialExpiredButtonTextColor = branding.GetColor(Branding.ColorType.FreeTrialExpiredButtonText);
			// Must follow the text color assignment above, because SetCustomColors reads
			// mFreeTrialExpiredButtonTextColor; this call registers the table, and the later call
			// from Load finds it already present.
			SetCustomColors();

			mProductName = branding.GetName(Branding.NameType.AutoShare);
			// The first explorer group is titled with the branded product name instead of its
			// resource text.
			mBackupRestoreGroup.Text = mProductName;
			mAutoBackup = branding.GetName(Branding.NameType.AutoBackup);
		}

		private void RemoveMenuIcons()
		{
			mResumeAllSyncsImage = null;
			// The chained assignment sets each image, and the stored pause image, to null in one
			// statement, evaluated right to left.
			mCreateSyncButtonItem.Image = mPauseSyncJobsButtonItem.Image = mEditButtonItem.Image = mRemoveBackupButtonItem.Image = mPauseAllSyncsImage = null;
		}

		/// <summary>
		/// Designer-style layout: creates every control, sets styles and localized resources, wires
		/// the event handlers, and adds the panels and dock sites to the form while layout is
		/// suspended. mCloseReminderTimer is enabled here with a 300000 ms (five minute) interval,
		/// so it counts from construction; mUpdateTimer gets 1000 ms but is only started in
		/// InitGartelix.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm2));
            this.barTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.mImgProcessIndicator = new System.Windows.Forms.PictureBox();
            this.mGartelixPictureBox = new System.Windows.Forms.PictureBox();
            this.mDotNetBarManager = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.barBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.barLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.mMainMenu = new DevComponents.DotNetBar.Bar();
            this.mActionsMenu = new DevComponents.DotNetBar.ButtonItem();
            this.mVerifyBackupsMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mCloseMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mSettingsMenu = new DevComponents.DotNetBar.ButtonItem();
            this.mShowAlertsMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mSetupScreenSaverMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mPlayPhotoScreenSaverMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mAutoDeleteMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mShowLogMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mHelpMenu = new DevComponents.DotNetBar.ButtonItem();
            this.mRegisterMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mSendFeedbackMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mCheckUpdatesMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mViewHelpMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mRegistrationMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.mRestoreSharingCircles = new DevComponents.DotNetBar.ButtonItem();
            this.mAboutMenuItem = new DevComponents.DotNetBar.ButtonItem();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.mCloseReminderTimer = new System.Windows.Forms.Timer(this.components);
            this.mUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mFreeTrialExpiredPanel = new System.Windows.Forms.Panel();
            this.mFreeTrialExpiredButton = new DevComponents.DotNetBar.ButtonX();
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.mShareFeedPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.mShareFeedListBox = new Galvilix.Utility.ListBoxImage();
            this.mDestinationPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.mMainJobListPanel = new Galvilix.DataClad.UI.PanelListBox();
            this.mSplitter = new System.Windows.Forms.Splitter();
            this.mLeftMenuPanel = new System.Windows.Forms.Panel();
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.explorerBar2 = new DevComponents.DotNetBar.ExplorerBar();
            this.mLogoPictureBox = new System.Windows.Forms.PictureBox();
            this.mBackupRestoreGroup = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.mCreateSyncButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mCreateSubscribeButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mPauseSyncJobsButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mProviderInstanceGroup = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.mChangeSelectedSettingsButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mEditButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mShareItemsButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mPauseShareButton = new DevComponents.DotNetBar.ButtonItem();
            this.mRemoveBackupButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mFaceBookButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.onlineStatusCtrl1 = new Gartelix.Client.AutoShare.OnlineStatusCtrl();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mImgProcessIndicator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGartelixPictureBox)).BeginInit();
            this.dockSite5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMainMenu)).BeginInit();
            this.mFreeTrialExpiredPanel.SuspendLayout();
            this.mMiddlePanel.SuspendLayout();
            this.mShareFeedPanelEx.SuspendLayout();
            this.mDestinationPanelEx.SuspendLayout();
            this.mLeftMenuPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.explorerBar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar2)).BeginInit();
            this.explorerBar2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barTopDockSite.BackColor2 = System.Drawing.Color.Transparent;
            this.barTopDockSite.BackColorGradientAngle = 0;
            resources.ApplyResources(this.barTopDockSite, "barTopDockSite");
            this.barTopDockSite.Name = "barTopDockSite";
            this.barTopDockSite.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite1.BackColor2 = System.Drawing.Color.Transparent;
            this.dockSite1.BackColorGradientAngle = 0;
            resources.ApplyResources(this.dockSite1, "dockSite1");
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.TabStop = false;
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.mTopPanel.Controls.Add(this.mImgProcessIndicator);
            this.mTopPanel.Controls.Add(this.mGartelixPictureBox);
            resources.ApplyResources(this.mTopPanel, "mTopPanel");
            this.mTopPanel.Name = "mTopPanel";
            // 
            // mImgProcessIndicator
            // 
            resources.ApplyResources(this.mImgProcessIndicator, "mImgProcessIndicator");
            this.mImgProcessIndicator.Name = "mImgProcessIndicator";
            this.mImgProcessIndicator.TabStop = false;
            // 
            // mGartelixPictureBox
            // 
            resources.ApplyResources(this.mGartelixPictureBox, "mGartelixPictureBox");
            this.mGartelixPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.mGartelixPictureBox.BackgroundImage = global::Gartelix.Client.AutoShare.FormStrings.share_logo;
            this.mGartelixPictureBox.ErrorImage = null;
            this.mGartelixPictureBox.InitialImage = null;
            this.mGartelixPictureBox.Name = "mGartelixPictureBox";
            this.mGartelixPictureBox.TabStop = false;
            this.mGartelixPictureBox.Click += new System.EventHandler(this.mGartelixPictureBox_Click);
            // 
            // mDotNetBarManager
            // 
            this.mDotNetBarManager.AutoDispatchShortcuts.AddRange(new DevComponents.DotNetBar.eShortcut[] {
            DevComponents.DotNetBar.eShortcut.F1,
            DevComponents.DotNetBar.eShortcut.CtrlC,
            DevComponents.DotNetBar.eShortcut.CtrlA,
            DevComponents.DotNetBar.eShortcut.CtrlV,
            DevComponents.DotNetBar.eShortcut.CtrlX,
            DevComponents.DotNetBar.eShortcut.CtrlZ,
            DevComponents.DotNetBar.eShortcut.Del,
            DevComponents.DotNetBar.eShortcut.Ins});
            this.mDotNetBarManager.BottomDockSite = this.barBottomDockSite;
            this.mDotNetBarManager.DefinitionName = "";
            this.mDotNetBarManager.LeftDockSite = this.barLeftDockSite;
            this.mDotNetBarManager.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.mDotNetBarManager.MenuDropShadow = DevComponents.DotNetBar.eMenuDropShadow.Show;
            this.mDotNetBarManager.ParentForm = this;
            this.mDotNetBarManager.RightDockSite = this.barRightDockSite;
            this.mDotNetBarManager.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mDotNetBarManager.ToolbarBottomDockSite = this.dockSite6;
            this.mDotNetBarManager.ToolbarLeftDockSite = this.dockSite3;
            this.mDotNetBarManager.ToolbarRightDockSite = this.dockSite4;
            this.mDotNetBarManager.ToolbarTopDockSite = this.dockSite5;
            this.mDotNetBarManager.TopDockSite = this.dockSite2;
            this.mDotNetBarManager.AutoHideDisplay += new DevComponents.DotNetBar.DotNetBarManager.AutoHideDisplayEventHandler(this.mDotNetBarManager_AutoHideDisplay);
            this.mDotNetBarManager.ContainerLoadControl += new System.EventHandler(this.mDotNetBarManager_ContainerLoadControl);
            this.mDotNetBarManager.ItemClick += new System.EventHandler(this.mDotNetBarManager_ItemClick);
            this.mDotNetBarManager.BarClosing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(this.mDotNetBarManager_BarClosing);
            this.mDotNetBarManager.PopupShowing += new System.EventHandler(this.mDotNetBarManager_PopupShowing);
            // 
            // barBottomDockSite
            // 
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barBottomDockSite.BackColor2 = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.barBottomDockSite, "barBottomDockSite");
            this.barBottomDockSite.Name = "barBottomDockSite";
            this.barBottomDockSite.TabStop = false;
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barLeftDockSite.BackColor2 = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.barLeftDockSite, "barLeftDockSite");
            this.barLeftDockSite.Name = "barLeftDockSite";
            this.barLeftDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barRightDockSite.BackColor2 = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.barRightDockSite, "barRightDockSite");
            this.barRightDockSite.Name = "barRightDockSite";
            this.barRightDockSite.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite6, "dockSite6");
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite3, "dockSite3");
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.TabStop = false;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite4, "dockSite4");
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite5.Controls.Add(this.mMainMenu);
            resources.ApplyResources(this.dockSite5, "dockSite5");
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.TabStop = false;
            // 
            // mMainMenu
            // 
            resources.ApplyResources(this.mMainMenu, "mMainMenu");
            this.mMainMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.mMainMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.BarBackground = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.BarBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.BarCaptionBackground = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.BarCaptionInactiveText = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mMainMenu.ColorScheme.BarCaptionText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.BarDockedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.BarFloatingBorder = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.CustomizeText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.DockSiteBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ExplorerBarBackground = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ItemCheckedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mMainMenu.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ItemCheckedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.ItemCheckedText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.ItemDisabledText = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.mMainMenu.ColorScheme.ItemExpandedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mMainMenu.ColorScheme.ItemExpandedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ItemExpandedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.ItemExpandedShadow = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mMainMenu.ColorScheme.ItemExpandedText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.ItemHotBackground = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mMainMenu.ColorScheme.ItemHotBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ItemHotBorder = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.ItemHotText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.ItemPressedBackground = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(196)))), ((int)(((byte)(222)))));
            this.mMainMenu.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.ItemPressedBorder = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.ItemPressedText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.ItemSeparator = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.ItemText = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mMainMenu.ColorScheme.MenuBackground = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.MenuBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.MenuBarBackground = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.MenuBarBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mMainMenu.ColorScheme.MenuBorder = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.MenuSide = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.ColorScheme.MenuSide2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.mMainMenu.DockedBorderStyle = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.mMainMenu.DockSide = DevComponents.DotNetBar.eDockSide.Top;
            this.mMainMenu.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mActionsMenu,
            this.mSettingsMenu,
            this.mHelpMenu});
            this.mMainMenu.MenuBar = true;
            this.mMainMenu.Name = "mMainMenu";
            this.mMainMenu.Stretch = true;
            this.mMainMenu.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mMainMenu.TabNavigation = true;
            this.mMainMenu.TabStop = false;
            // 
            // mActionsMenu
            // 
            this.mActionsMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mActionsMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mActionsMenu.FontBold = true;
            this.mActionsMenu.GlobalName = "mActionsMenu";
            this.mActionsMenu.HotForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mActionsMenu.Image = global::Gartelix.Client.AutoShare.FormStrings.actions;
            this.mActionsMenu.ImagePaddingHorizontal = 8;
            this.mActionsMenu.Name = "mActionsMenu";
            this.mActionsMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mVerifyBackupsMenuItem,
            this.mCloseMenuItem});
            resources.ApplyResources(this.mActionsMenu, "mActionsMenu");
            this.mActionsMenu.Visible = false;
            // 
            // mVerifyBackupsMenuItem
            // 
            this.mVerifyBackupsMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mVerifyBackupsMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mVerifyBackupsMenuItem.GlobalName = "mVerifyBackupsMenuItem";
            this.mVerifyBackupsMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mVerifyBackupsMenuItem.Image")));
            this.mVerifyBackupsMenuItem.ImagePaddingHorizontal = 8;
            this.mVerifyBackupsMenuItem.Name = "mVerifyBackupsMenuItem";
            resources.ApplyResources(this.mVerifyBackupsMenuItem, "mVerifyBackupsMenuItem");
            this.mVerifyBackupsMenuItem.Visible = false;
            // 
            // mCloseMenuItem
            // 
            this.mCloseMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mCloseMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCloseMenuItem.GlobalName = "mCloseMenuItem";
            this.mCloseMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mCloseMenuItem.Image")));
            this.mCloseMenuItem.ImagePaddingHorizontal = 8;
            this.mCloseMenuItem.Name = "mCloseMenuItem";
            resources.ApplyResources(this.mCloseMenuItem, "mCloseMenuItem");
            // 
            // mSettingsMenu
            // 
            this.mSettingsMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mSettingsMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mSettingsMenu.FontBold = true;
            this.mSettingsMenu.GlobalName = "mSettingsMenu";
            this.mSettingsMenu.HotForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mSettingsMenu.Image = global::Gartelix.Client.AutoShare.FormStrings.settings_icon;
            this.mSettingsMenu.ImagePaddingHorizontal = 8;
            this.mSettingsMenu.Name = "mSettingsMenu";
            this.mSettingsMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mShowAlertsMenuItem,
            this.mSetupScreenSaverMenuItem,
            this.mPlayPhotoScreenSaverMenuItem,
            this.mAutoDeleteMenuItem,
            this.mShowLogMenuItem});
            resources.ApplyResources(this.mSettingsMenu, "mSettingsMenu");
            // 
            // mShowAlertsMenuItem
            // 
            this.mShowAlertsMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mShowAlertsMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mShowAlertsMenuItem.GlobalName = "mShowAlertsMenuItem";
            this.mShowAlertsMenuItem.ImagePaddingHorizontal = 8;
            this.mShowAlertsMenuItem.Name = "mShowAlertsMenuItem";
            resources.ApplyResources(this.mShowAlertsMenuItem, "mShowAlertsMenuItem");
            this.mShowAlertsMenuItem.Click += new System.EventHandler(this.mShowAlertsMenuItem_Click);
            // 
            // mSetupScreenSaverMenuItem
            // 
            this.mSetupScreenSaverMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mSetupScreenSaverMenuItem.GlobalName = "mSetupScreenSaverMenuItem";
            this.mSetupScreenSaverMenuItem.ImagePaddingHorizontal = 8;
            this.mSetupScreenSaverMenuItem.Name = "mSetupScreenSaverMenuItem";
            resources.ApplyResources(this.mSetupScreenSaverMenuItem, "mSetupScreenSaverMenuItem");
            // 
            // mPlayPhotoScreenSaverMenuItem
            // 
            this.mPlayPhotoScreenSaverMenuItem.GlobalName = "mServerSettingsMenuItem";
            this.mPlayPhotoScreenSaverMenuItem.ImagePaddingHorizontal = 8;
            this.mPlayPhotoScreenSaverMenuItem.Name = "mPlayPhotoScreenSaverMenuItem";
            resources.ApplyResources(this.mPlayPhotoScreenSaverMenuItem, "mPlayPhotoScreenSaverMenuItem");
            // 
            // mAutoDeleteMenuItem
            // 
            this.mAutoDeleteMenuItem.GlobalName = "mAutoDeleteMenuItem";
            this.mAutoDeleteMenuItem.ImagePaddingHorizontal = 8;
            this.mAutoDeleteMenuItem.Name = "mAutoDeleteMenuItem";
            resources.ApplyResources(this.mAutoDeleteMenuItem, "mAutoDeleteMenuItem");
            this.mAutoDeleteMenuItem.Visible = false;
            // 
            // mShowLogMenuItem
            // 
            this.mShowLogMenuItem.GlobalName = "mShowLogMenuItem";
            this.mShowLogMenuItem.ImagePaddingHorizontal = 8;
            this.mShowLogMenuItem.Name = "mShowLogMenuItem";
            resources.ApplyResources(this.mShowLogMenuItem, "mShowLogMenuItem");
            this.mShowLogMenuItem.Visible = false;
            // 
            // mHelpMenu
            // 
            this.mHelpMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mHelpMenu.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mHelpMenu.FontBold = true;
            this.mHelpMenu.GlobalName = "mHelpMenu";
            this.mHelpMenu.HotForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.mHelpMenu.Image = global::Gartelix.Client.AutoShare.FormStrings.help_icon;
            this.mHelpMenu.ImagePaddingHorizontal = 8;
            this.mHelpMenu.Name = "mHelpMenu";
            this.mHelpMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mRegisterMenuItem,
            this.mSendFeedbackMenuItem,
            this.mCheckUpdatesMenuItem,
            this.mViewHelpMenuItem,
            this.mRegistrationMenuItem,
            this.mRestoreSharingCircles,
            this.mAboutMenuItem});
            resources.ApplyResources(this.mHelpMenu, "mHelpMenu");
            // 
            // mRegisterMenuItem
            // 
            this.mRegisterMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mRegisterMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mRegisterMenuItem.GlobalName = "mRegisterMenuItem";
            this.mRegisterMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mRegisterMenuItem.Image")));
            this.mRegisterMenuItem.ImagePaddingHorizontal = 8;
            this.mRegisterMenuItem.Name = "mRegisterMenuItem";
            resources.ApplyResources(this.mRegisterMenuItem, "mRegisterMenuItem");
            // 
            // mSendFeedbackMenuItem
            // 
            this.mSendFeedbackMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mSendFeedbackMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mSendFeedbackMenuItem.GlobalName = "mSendFeedbackMenuItem";
            this.mSendFeedbackMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mSendFeedbackMenuItem.Image")));
            this.mSendFeedbackMenuItem.ImagePaddingHorizontal = 8;
            this.mSendFeedbackMenuItem.Name = "mSendFeedbackMenuItem";
            resources.ApplyResources(this.mSendFeedbackMenuItem, "mSendFeedbackMenuItem");
            // 
            // mCheckUpdatesMenuItem
            // 
            this.mCheckUpdatesMenuItem.GlobalName = "mCheckUpdatesMenuItem";
            this.mCheckUpdatesMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mCheckUpdatesMenuItem.Image")));
            this.mCheckUpdatesMenuItem.ImagePaddingHorizontal = 8;
            this.mCheckUpdatesMenuItem.Name = "mCheckUpdatesMenuItem";
            resources.ApplyResources(this.mCheckUpdatesMenuItem, "mCheckUpdatesMenuItem");
            // 
            // mViewHelpMenuItem
            // 
            this.mViewHelpMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mViewHelpMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mViewHelpMenuItem.GlobalName = "mViewHelpMenuItem";
            this.mViewHelpMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mViewHelpMenuItem.Image")));
            this.mViewHelpMenuItem.ImagePaddingHorizontal = 8;
            this.mViewHelpMenuItem.Name = "mViewHelpMenuItem";
            resources.ApplyResources(this.mViewHelpMenuItem, "mViewHelpMenuItem");
            // 
            // mRegistrationMenuItem
            // 
            this.mRegistrationMenuItem.GlobalName = "mRegistrationMenuItem";
            this.mRegistrationMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mRegistrationMenuItem.Image")));
            this.mRegistrationMenuItem.ImagePaddingHorizontal = 8;
            this.mRegistrationMenuItem.Name = "mRegistrationMenuItem";
            resources.ApplyResources(this.mRegistrationMenuItem, "mRegistrationMenuItem");
            // 
            // mRestoreSharingCircles
            // 
            this.mRestoreSharingCircles.Image = Gartelix.Client.AutoShare.FormStrings.join_a_circle_16x16;
            this.mRestoreSharingCircles.ImagePaddingHorizontal = 8;
            this.mRestoreSharingCircles.Name = "mRestoreSharingCircles";
            resources.ApplyResources(this.mRestoreSharingCircles, "mRestoreSharingCircles");
            this.mRestoreSharingCircles.Click += new System.EventHandler(this.mRestoreSharingCircles_Click);
            // 
            // mAboutMenuItem
            // 
            this.mAboutMenuItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mAboutMenuItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mAboutMenuItem.GlobalName = "mAboutMenuItem";
            this.mAboutMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("mAboutMenuItem.Image")));
            this.mAboutMenuItem.ImagePaddingHorizontal = 8;
            this.mAboutMenuItem.Name = "mAboutMenuItem";
            resources.ApplyResources(this.mAboutMenuItem, "mAboutMenuItem");
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.dockSite2.BackColor2 = System.Drawing.Color.Transparent;
            this.dockSite2.BackColorGradientAngle = 0;
            resources.ApplyResources(this.dockSite2, "dockSite2");
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.TabStop = false;
            // 
            // mCloseReminderTimer
            // 
            this.mCloseReminderTimer.Enabled = true;
            this.mCloseReminderTimer.Interval = 300000;
            this.mCloseReminderTimer.Tick += new System.EventHandler(this.mCloseReminderTimer_Tick);
            // 
            // mUpdateTimer
            // 
            this.mUpdateTimer.Interval = 1000;
            this.mUpdateTimer.Tick += new System.EventHandler(this.mUpdateTimer_Tick);
            // 
            // mFreeTrialExpiredPanel
            // 
            resources.ApplyResources(this.mFreeTrialExpiredPanel, "mFreeTrialExpiredPanel");
            this.mFreeTrialExpiredPanel.BackColor = System.Drawing.Color.Transparent;
            this.mFreeTrialExpiredPanel.Controls.Add(this.mFreeTrialExpiredButton);
            this.mFreeTrialExpiredPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mFreeTrialExpiredPanel.Name = "mFreeTrialExpiredPanel";
            // 
            // mFreeTrialExpiredButton
            // 
            this.mFreeTrialExpiredButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mFreeTrialExpiredButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.mFreeTrialExpiredButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mFreeTrialExpiredButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mFreeTrialExpiredButton.CustomColorName = "CustomColors";
            resources.ApplyResources(this.mFreeTrialExpiredButton, "mFreeTrialExpiredButton");
            this.mFreeTrialExpiredButton.FadeEffect = false;
            this.mFreeTrialExpiredButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mFreeTrialExpiredButton.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.mFreeTrialExpiredButton.Name = "mFreeTrialExpiredButton";
            this.mFreeTrialExpiredButton.TabStop = false;
            this.mFreeTrialExpiredButton.Click += new System.EventHandler(this.mFreeTrialExpiredButton_Click);
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.BackColor = System.Drawing.Color.Transparent;
            this.mMiddlePanel.Controls.Add(this.expandableSplitter1);
            this.mMiddlePanel.Controls.Add(this.mDestinationPanelEx);
            this.mMiddlePanel.Controls.Add(this.mShareFeedPanelEx);
            this.mMiddlePanel.Controls.Add(this.mSplitter);
            this.mMiddlePanel.Controls.Add(this.mLeftMenuPanel);
            resources.ApplyResources(this.mMiddlePanel, "mMiddlePanel");
            this.mMiddlePanel.Name = "mMiddlePanel";
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.Black;
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            resources.ApplyResources(this.expandableSplitter1, "expandableSplitter1");
            this.expandableSplitter1.ExpandableControl = this.mShareFeedPanelEx;
            this.expandableSplitter1.Expanded = false;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.White;
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(142)))), ((int)(((byte)(75)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.TabStop = false;
            // 
            // mShareFeedPanelEx
            // 
            this.mShareFeedPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mShareFeedPanelEx.Controls.Add(this.mShareFeedListBox);
            resources.ApplyResources(this.mShareFeedPanelEx, "mShareFeedPanelEx");
            this.mShareFeedPanelEx.Name = "mShareFeedPanelEx";
            this.mShareFeedPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mShareFeedPanelEx.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.mShareFeedPanelEx.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.mShareFeedPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mShareFeedPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mShareFeedPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mShareFeedPanelEx.Style.GradientAngle = 90;
            // 
            // mShareFeedListBox
            // 
            this.mShareFeedListBox.BackColor = System.Drawing.Color.Silver;
            this.mShareFeedListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.mShareFeedListBox, "mShareFeedListBox");
            this.mShareFeedListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.mShareFeedListBox.FormattingEnabled = true;
            this.mShareFeedListBox.Name = "mShareFeedListBox";
            this.mShareFeedListBox.DoubleClick += new System.EventHandler(this.mShareFeedListBox_DoubleClick);
            this.mShareFeedListBox.Click += new System.EventHandler(this.mShareFeedListBox_Click);
            // 
            // mDestinationPanelEx
            // 
            this.mDestinationPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mDestinationPanelEx.Controls.Add(this.mMainJobListPanel);
            resources.ApplyResources(this.mDestinationPanelEx, "mDestinationPanelEx");
            this.mDestinationPanelEx.Name = "mDestinationPanelEx";
            this.mDestinationPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mDestinationPanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mDestinationPanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mDestinationPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mDestinationPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mDestinationPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mDestinationPanelEx.Style.GradientAngle = 90;
            // 
            // mMainJobListPanel
            // 
            resources.ApplyResources(this.mMainJobListPanel, "mMainJobListPanel");
            this.mMainJobListPanel.BackColor = System.Drawing.Color.Gray;
            this.mMainJobListPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mMainJobListPanel.DrawBorder = true;
            this.mMainJobListPanel.FillPanel = false;
            this.mMainJobListPanel.Name = "mMainJobListPanel";
            this.mMainJobListPanel.SelectColor = System.Drawing.Color.Purple;
            this.mMainJobListPanel.SelectionChanged += new Galvilix.DataClad.UI.PanelListBox.SelectionChangedEventHandler(this.mMainJobListPanel_SelectionChanged);
            // 
            // mSplitter
            // 
            this.mSplitter.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.mSplitter, "mSplitter");
            this.mSplitter.Name = "mSplitter";
            this.mSplitter.TabStop = false;
            // 
            // mLeftMenuPanel
            // 
            resources.ApplyResources(this.mLeftMenuPanel, "mLeftMenuPanel");
            this.mLeftMenuPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.mLeftMenuPanel.Controls.Add(this.explorerBar1);
            this.mLeftMenuPanel.Name = "mLeftMenuPanel";
            // 
            // explorerBar1
            // 
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            this.explorerBar1.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(200)))), ((int)(((byte)(212)))));
            this.explorerBar1.BackStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(179)))), ((int)(((byte)(200)))));
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.Controls.Add(this.explorerBar2);
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.explorerBar1, "explorerBar1");
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Images = null;
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.OutlookCustom;
            this.explorerBar1.ThemeAware = true;
            // 
            // explorerBar2
            // 
            this.explorerBar2.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar2.BackColor = System.Drawing.SystemColors.Control;
            this.explorerBar2.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.explorerBar2.BackStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(67)))), ((int)(((byte)(67)))));
            this.explorerBar2.BackStyle.BackColorGradientAngle = 45;
            this.explorerBar2.BackStyle.BackgroundImageAlpha = ((byte)(150));
            this.explorerBar2.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.explorerBar2.ColorScheme.BarBackground = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.BarBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.BarCaptionBackground = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.BarCaptionBackground2 = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.BarCaptionText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.BarDockedBorder = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.BarFloatingBorder = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.BarPopupBackground = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.BarPopupBorder = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.CustomizeBackground = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.CustomizeBackground2 = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.CustomizeText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.DockSiteBackColor = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.DockSiteBackColor2 = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.ExplorerBarBackground = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.ExplorerBarBackground2 = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.ItemBackground = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(78)))), ((int)(((byte)(78)))));
            this.explorerBar2.ColorScheme.ItemBackground2 = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.explorerBar2.ColorScheme.ItemBackgroundGradientAngle = 50;
            this.explorerBar2.ColorScheme.ItemCheckedBackground = System.Drawing.Color.LightSteelBlue;
            this.explorerBar2.ColorScheme.ItemCheckedBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.ItemCheckedBorder = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.ItemCheckedText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.ItemDisabledText = System.Drawing.Color.Gray;
            this.explorerBar2.ColorScheme.ItemExpandedBackground = System.Drawing.Color.LightSteelBlue;
            this.explorerBar2.ColorScheme.ItemExpandedBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.ItemExpandedBorder = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.ItemExpandedText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.ItemHotBackground = System.Drawing.Color.LightSteelBlue;
            this.explorerBar2.ColorScheme.ItemHotBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.ItemHotBorder = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.ItemHotText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.ItemPressedBackground = System.Drawing.Color.LightSteelBlue;
            this.explorerBar2.ColorScheme.ItemPressedBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.ItemPressedBorder = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.ItemPressedText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.ItemSeparator = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.ItemSeparatorShade = System.Drawing.Color.Empty;
            this.explorerBar2.ColorScheme.ItemText = System.Drawing.Color.Black;
            this.explorerBar2.ColorScheme.MenuBackground = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.MenuBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.MenuBarBackground = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.MenuBarBackground2 = System.Drawing.Color.White;
            this.explorerBar2.ColorScheme.MenuSide = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.MenuSide2 = System.Drawing.Color.Silver;
            this.explorerBar2.ColorScheme.PanelBackground = System.Drawing.Color.Transparent;
            this.explorerBar2.ColorScheme.PanelBackground2 = System.Drawing.Color.Transparent;
            this.explorerBar2.Controls.Add(this.onlineStatusCtrl1);
            this.explorerBar2.Controls.Add(this.mLogoPictureBox);
            this.explorerBar2.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.explorerBar2, "explorerBar2");
            this.explorerBar2.GroupImages = null;
            this.explorerBar2.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mBackupRestoreGroup,
            this.mProviderInstanceGroup});
            this.explorerBar2.Images = null;
            this.explorerBar2.Name = "explorerBar2";
            // 
            // mLogoPictureBox
            // 
            resources.ApplyResources(this.mLogoPictureBox, "mLogoPictureBox");
            this.mLogoPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPictureBox.Image = global::Gartelix.Client.AutoShare.FormStrings.logo_bottomv2;
            this.mLogoPictureBox.Name = "mLogoPictureBox";
            this.mLogoPictureBox.TabStop = false;
            // 
            // mBackupRestoreGroup
            // 
            this.mBackupRestoreGroup.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.mBackupRestoreGroup.BackStyle.BorderBottomWidth = 1;
            this.mBackupRestoreGroup.BackStyle.BorderColor = System.Drawing.Color.White;
            this.mBackupRestoreGroup.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mBackupRestoreGroup.BackStyle.BorderLeftWidth = 1;
            this.mBackupRestoreGroup.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mBackupRestoreGroup.BackStyle.BorderRightWidth = 1;
            this.mBackupRestoreGroup.CanCustomize = false;
            this.mBackupRestoreGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.mBackupRestoreGroup.ExpandBorderColor = System.Drawing.Color.Gray;
            this.mBackupRestoreGroup.Expanded = true;
            this.mBackupRestoreGroup.ExpandForeColor = System.Drawing.SystemColors.ControlText;
            this.mBackupRestoreGroup.ExpandHotBorderColor = System.Drawing.Color.DimGray;
            this.mBackupRestoreGroup.ExpandHotForeColor = System.Drawing.SystemColors.ControlText;
            this.mBackupRestoreGroup.Name = "mBackupRestoreGroup";
            this.mBackupRestoreGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mCreateSyncButtonItem,
            this.mCreateSubscribeButtonItem,
            this.mPauseSyncJobsButtonItem});
            resources.ApplyResources(this.mBackupRestoreGroup, "mBackupRestoreGroup");
            this.mBackupRestoreGroup.TitleHotStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mBackupRestoreGroup.TitleHotStyle.BackColor2 = System.Drawing.Color.LightSteelBlue;
            this.mBackupRestoreGroup.TitleHotStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mBackupRestoreGroup.TitleHotStyle.TextColor = System.Drawing.Color.Black;
            this.mBackupRestoreGroup.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mBackupRestoreGroup.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.mBackupRestoreGroup.TitleStyle.BackColorGradientType = DevComponents.DotNetBar.eGradientType.Radial;
            this.mBackupRestoreGroup.TitleStyle.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.TopRight;
            this.mBackupRestoreGroup.TitleStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mBackupRestoreGroup.TitleStyle.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // mCreateSyncButtonItem
            // 
            this.mCreateSyncButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mCreateSyncButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mCreateSyncButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCreateSyncButtonItem.ForeColor = System.Drawing.Color.White;
            this.mCreateSyncButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mCreateSyncButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.create_a_circle_16x16;
            this.mCreateSyncButtonItem.ImagePaddingHorizontal = 8;
            this.mCreateSyncButtonItem.Name = "mCreateSyncButtonItem";
            this.mCreateSyncButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mCreateSyncButtonItem, "mCreateSyncButtonItem");
            this.mCreateSyncButtonItem.Click += new System.EventHandler(this.mCreateSyncJobButtonItem_Click);
            // 
            // mCreateSubscribeButtonItem
            // 
            this.mCreateSubscribeButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mCreateSubscribeButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mCreateSubscribeButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCreateSubscribeButtonItem.ForeColor = System.Drawing.Color.White;
            this.mCreateSubscribeButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mCreateSubscribeButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.join_a_circle_16x16;
            this.mCreateSubscribeButtonItem.ImagePaddingHorizontal = 8;
            this.mCreateSubscribeButtonItem.Name = "mCreateSubscribeButtonItem";
            this.mCreateSubscribeButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mCreateSubscribeButtonItem, "mCreateSubscribeButtonItem");
            this.mCreateSubscribeButtonItem.Click += new System.EventHandler(this.mCreateSubscribeButtonItem_Click);      
            // 
            // mPauseSyncJobsButtonItem
            // 
            this.mPauseSyncJobsButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mPauseSyncJobsButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mPauseSyncJobsButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mPauseSyncJobsButtonItem.ForeColor = System.Drawing.Color.White;
            this.mPauseSyncJobsButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mPauseSyncJobsButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.pause_16x16;
            this.mPauseSyncJobsButtonItem.ImagePaddingHorizontal = 8;
            this.mPauseSyncJobsButtonItem.Name = "mPauseSyncJobsButtonItem";
            this.mPauseSyncJobsButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mPauseSyncJobsButtonItem, "mPauseSyncJobsButtonItem");
            this.mPauseSyncJobsButtonItem.Click += new System.EventHandler(this.mPauseSyncJobsButtonItem_Click);
            // 
            // mProviderInstanceGroup
            // 
            this.mProviderInstanceGroup.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.mProviderInstanceGroup.BackStyle.BorderBottomWidth = 1;
            this.mProviderInstanceGroup.BackStyle.BorderColor = System.Drawing.Color.White;
            this.mProviderInstanceGroup.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mProviderInstanceGroup.BackStyle.BorderLeftWidth = 1;
            this.mProviderInstanceGroup.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.mProviderInstanceGroup.BackStyle.BorderRightWidth = 1;
            this.mProviderInstanceGroup.CanCustomize = false;
            this.mProviderInstanceGroup.Cursor = System.Windows.Forms.Cursors.Default;
            this.mProviderInstanceGroup.ExpandBorderColor = System.Drawing.Color.Silver;
            this.mProviderInstanceGroup.Expanded = true;
            this.mProviderInstanceGroup.ExpandForeColor = System.Drawing.SystemColors.ControlText;
            this.mProviderInstanceGroup.ExpandHotBorderColor = System.Drawing.Color.DimGray;
            this.mProviderInstanceGroup.ExpandHotForeColor = System.Drawing.SystemColors.ControlText;
            this.mProviderInstanceGroup.Name = "mProviderInstanceGroup";
            this.mProviderInstanceGroup.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mChangeSelectedSettingsButtonItem,
            this.mEditButtonItem,
            this.mShareItemsButtonItem,
            this.mPauseShareButton,
            this.mRemoveBackupButtonItem,
            this.mFaceBookButtonItem});
            resources.ApplyResources(this.mProviderInstanceGroup, "mProviderInstanceGroup");
            this.mProviderInstanceGroup.TitleHotStyle.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mProviderInstanceGroup.TitleHotStyle.BackColor2 = System.Drawing.Color.LightSteelBlue;
            this.mProviderInstanceGroup.TitleHotStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mProviderInstanceGroup.TitleHotStyle.TextColor = System.Drawing.Color.Black;
            this.mProviderInstanceGroup.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.mProviderInstanceGroup.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(151)))), ((int)(((byte)(151)))), ((int)(((byte)(151)))));
            this.mProviderInstanceGroup.TitleStyle.BackColorGradientType = DevComponents.DotNetBar.eGradientType.Radial;
            this.mProviderInstanceGroup.TitleStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mProviderInstanceGroup.TitleStyle.TextColor = System.Drawing.Color.Black;
            this.mProviderInstanceGroup.Visible = false;
            this.mProviderInstanceGroup.ExpandChange += new System.EventHandler(this.mProviderInstanceGroup_ExpandChange);
            // 
            // mChangeSelectedSettingsButtonItem
            // 
            this.mChangeSelectedSettingsButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mChangeSelectedSettingsButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mChangeSelectedSettingsButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mChangeSelectedSettingsButtonItem.ForeColor = System.Drawing.Color.White;
            this.mChangeSelectedSettingsButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mChangeSelectedSettingsButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.modifysettings_16x16;
            this.mChangeSelectedSettingsButtonItem.ImagePaddingHorizontal = 8;
            this.mChangeSelectedSettingsButtonItem.Name = "mChangeSelectedSettingsButtonItem";
            this.mChangeSelectedSettingsButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mChangeSelectedSettingsButtonItem, "mChangeSelectedSettingsButtonItem");
            this.mChangeSelectedSettingsButtonItem.Click += new System.EventHandler(this.mChangeSelectedSettingsButtonItem_Click);
            // 
            // mEditButtonItem
            // 
            this.mEditButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mEditButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mEditButtonItem.ForeColor = System.Drawing.Color.White;
            this.mEditButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mEditButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.modifysettings_16x16;
            this.mEditButtonItem.ImagePaddingHorizontal = 8;
            this.mEditButtonItem.Name = "mEditButtonItem";
            this.mEditButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mEditButtonItem, "mEditButtonItem");
            this.mEditButtonItem.Click += new System.EventHandler(this.mEditButtonItem_Click);
            // 
            // mShareItemsButtonItem
            // 
            this.mShareItemsButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mShareItemsButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mShareItemsButtonItem.ForeColor = System.Drawing.Color.White;
            this.mShareItemsButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mShareItemsButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.playphotos_16x16;
            this.mShareItemsButtonItem.ImagePaddingHorizontal = 8;
            this.mShareItemsButtonItem.Name = "mShareItemsButtonItem";
            this.mShareItemsButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mShareItemsButtonItem, "mShareItemsButtonItem");
            this.mShareItemsButtonItem.Click += new System.EventHandler(this.mShareItemsButtonItem_Click);
            // 
            // mPauseShareButton
            // 
            this.mPauseShareButton.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mPauseShareButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mPauseShareButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mPauseShareButton.ForeColor = System.Drawing.Color.White;
            this.mPauseShareButton.HotForeColor = System.Drawing.Color.Black;
            this.mPauseShareButton.Image = Gartelix.Client.AutoShare.FormStrings.pause_16x16;
            this.mPauseShareButton.ImagePaddingHorizontal = 8;
            this.mPauseShareButton.Name = "mPauseShareButton";
            this.mPauseShareButton.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mPauseShareButton, "mPauseShareButton");
            this.mPauseShareButton.Click += new System.EventHandler(this.mPauseShareButton_Click);
            // 
            // mRemoveBackupButtonItem
            // 
            this.mRemoveBackupButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mRemoveBackupButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mRemoveBackupButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mRemoveBackupButtonItem.ForeColor = System.Drawing.Color.White;
            this.mRemoveBackupButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mRemoveBackupButtonItem.Image = Gartelix.Client.AutoShare.FormStrings.remove_a_circle_16x16;
            this.mRemoveBackupButtonItem.ImagePaddingHorizontal = 8;
            this.mRemoveBackupButtonItem.Name = "mRemoveBackupButtonItem";
            this.mRemoveBackupButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mRemoveBackupButtonItem, "mRemoveBackupButtonItem");
            this.mRemoveBackupButtonItem.Click += new System.EventHandler(this.mRemoveSyncButtonItem_Click);
            // 
            // mFaceBookButtonItem
            // 
            this.mFaceBookButtonItem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.mFaceBookButtonItem.ColorTable = DevComponents.DotNetBar.eButtonColor.Flat;
            this.mFaceBookButtonItem.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mFaceBookButtonItem.ForeColor = System.Drawing.Color.White;
            this.mFaceBookButtonItem.HotForeColor = System.Drawing.Color.Black;
            this.mFaceBookButtonItem.Image = global::Gartelix.Client.AutoShare.FormStrings.facebook_16x16;
            this.mFaceBookButtonItem.ImagePaddingHorizontal = 8;
            this.mFaceBookButtonItem.Name = "mFaceBookButtonItem";
            this.mFaceBookButtonItem.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            resources.ApplyResources(this.mFaceBookButtonItem, "mFaceBookButtonItem");
            this.mFaceBookButtonItem.Click += new System.EventHandler(this.mFaceBookButtonItem_Click);
            // 
            // onlineStatusCtrl1
            // 
            this.onlineStatusCtrl1.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.onlineStatusCtrl1, "onlineStatusCtrl1");
            this.onlineStatusCtrl1.Name = "onlineStatusCtrl1";
            // 
            // MainForm2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mFreeTrialExpiredPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.barBottomDockSite);
            this.Controls.Add(this.barLeftDockSite);
            this.Controls.Add(this.barRightDockSite);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.MaximizeBox = false;
            this.Name = "MainForm2";
            this.Deactivate += new System.EventHandler(this.MainForm2_Deactivate);
            this.Load += new System.EventHandler(this.MainForm2_Load);
            this.Closed += new System.EventHandler(this.GartelixMain2_Closed);
            this.Activated += new System.EventHandler(this.MainForm2_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm2_FormClosed);
            this.Resize += new System.EventHandler(this.MainForm2_Resize);
            this.mTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mImgProcessIndicator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mGartelixPictureBox)).EndInit();
            this.dockSite5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mMainMenu)).EndInit();
            this.mFreeTrialExpiredPanel.ResumeLayout(false);
            this.mMiddlePanel.ResumeLayout(false);
            this.mShareFeedPanelEx.ResumeLayout(false);
            this.mDestinationPanelEx.ResumeLayout(false);
            this.mLeftMenuPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.explorerBar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar2)).EndInit();
            this.explorerBar2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPictureBox)).EndInit();
            this.ResumeLayout(false);
		}

		/// <summary>
		/// Called when the service seems to have failed. The first two calls each restart the
		/// service through the shell; from the third call on it shows the not-responding dialog
		/// instead. Example: mNumRestarts goes 0 to 1 on the first call and 1 to 2 on the second;
		/// on the third, 2 &gt; 1 takes the dialog path and nothing is restarted.
		/// </summary>
		private void CheckService()
		{
			// A restart is already in progress, so a second one is not started.
			if (bRestarting)
			{
				return;
			}

			if (mNumRestarts > 1)
			{
				// The window is restored first so the dialog queued next is not opened minimized
				// along with the form.
				if (this.WindowState == FormWindowState.Minimized)
				{
					this.WindowState = FormWindowState.Normal;
				}

				// This implies the service is now in the process of restarting.  We should pop up a
				// window, saying "Software Failure" or something like it.
				this.BeginInvoke(new MethodInvoker(ShowNotRespondingDialog));
				return;
			}

			// Set before the call and cleared after it, so checks during the restart return early.
			// If DoRestartService throws, the flag stays true and later checks return at once.
			bRestarting = true;
			mNumRestarts++;

			// We suspect the service has failed, but we haven't heard that it has.
			mShell.DoRestartService();

			bRestarting = false;
		}

		/// <summary>
		/// Creates and registers the dialog inside lock(this) but shows it outside the lock, so a
		/// second call that arrives meanwhile finds the field set and returns without opening
		/// another dialog.
		/// </summary>
		private void ShowNotRespondingDialog()
		{
			WaitOnHandleDialogBox waitBox = null;

			lock (this)
			{
				if (mServiceNotAvailableWaitForm == null)
				{
                    // The product name fills the placeholder in the localized waiting text.
                    waitBox = new WaitOnHandleDialogBox(mShell, mServiceNotAvailableWaitHandle, string.Format(resourcesFormStrings.GetString("WaitingForService.Text"), mProductName), true);
					mServiceNotAvailableWaitForm = waitBox;
					// A minimized main window gets a minimized dialog.
					if (this.WindowState == FormWindowState.Minimized)
					{
						waitBox.WindowState = FormWindowState.Minimized;
					}
				}
				else
				{
					return;
				}
			}

			if (waitBox != null)
			{
				// The Closed handler is attached before Show so the field is always cleared when
				// the dialog goes away.
				waitBox.Closed += new EventHandler(mServiceNotAvailableWaitForm_Closed);
				waitBox.Show(this);
			}
		}

		/// <summary>
		/// Clears the single-dialog slot so a later failure can show a new dialog, then closes the
		/// main form only when the user cancelled. Any exception is logged rather than raised into
		/// the dialog's close.
		/// </summary>
		private void mServiceNotAvailableWaitForm_Closed(object sender, EventArgs e)
		{
			try
			{
				lock(this)
				{
					mServiceNotAvailableWaitForm = null;
				}

				WaitOnHandleDialogBox box = (WaitOnHandleDialogBox)sender;

				if (box.Cancelled)
				{
					DBG.INFO("User clicked cancel from wait dialog");
					// This is happening on the system tray thread, need to switch to the UI
					// thread before slamming the form closed
					this.BeginInvoke(new MethodInvoker(Close));
				}
			}
			catch(Exception ex)
			{
				DBG.ERROR(ex.ToString());
			}
		}

		/// <summary>
		/// Runs after the constructor has built and branded the controls. The order below ensures
		/// localized menu text, colors and feature visibility are in place before InitGartelix
		/// loads panels and starts the timer, and the feed list is started last.
		/// </summary>
		private void MainForm2_Load(object sender, EventArgs e)
		{
            // These are loaded in Load, before InitGartelix starts mUpdateTimer, so UpdateStatus
            // has the texts and images on its first tick.
            mPauseAllSyncsText = resourcesFormStrings.GetString("PauseSync.Text");
            mResumeAllSyncsText = resourcesFormStrings.GetString("ResumeSync.Text");
            mPauseAllSyncsImage = FormStrings.pause_16x16; 
            mResumeAllSyncsImage = FormStrings.resume;

			((Panel)mMainJobListPanel).BorderStyle = BorderStyle.Fixed3D;
            // Black selection is the default; SetDetailPanelSelection can replace it with the
            // branded color.
            mMainJobListPanel.SelectColor = Color.Black;
			
			// load strings for form
			LoadLocalizedDotNetBarResources();
			// Second call; the "CustomColors" table registered during DoBranding is found by name
			// and not added again.
			SetCustomColors();

			//Check if .Net Framework 3.0 is installed
			mbNET30Installed = Galvilix.Utility.FrameworkVersion.IsNET30Installed();

			// Both screensaver entries are hidden when the framework check fails; the play entry
			// is hidden through the field and again through the manager lookup by name.
			if(mbNET30Installed == false)
			{
				mPlayPhotoScreenSaverMenuItem.Visible = false;
				this.mDotNetBarManager.GetItem("mSetupScreenSaverMenuItem").Visible = false;
				this.mDotNetBarManager.GetItem("mPlayPhotoScreenSaverMenuItem").Visible = false;
			}

			// InitGartelix hooks facade events, loads providers and panels, and starts the status
			// timer.
			InitGartelix();
            ((Control)mMainJobListPanel).Focus();
			// Turns count updates on for every engine controller, not only those shown as panels;
			// MainForm2_FormClosed turns them off again.
			DoUpdateCounts(true);

            ((ListBox)mShareFeedListBox).Items.Clear();
            // After the clear, the list holds only the welcome entry that InitShareFeed adds.
            InitShareFeed();			
		}

        /// <summary>
        /// Both this Closed handler and MainForm2_FormClosed run when the form closes; this one
        /// asks the shell to show its close message, which needs the shell constructor.
        /// </summary>
        private void GartelixMain2_Closed(object sender, EventArgs e)
        {
            mShell.ShowCloseWindowMessage();
        }

		/// <summary>
		/// Chooses the branded list colors only when a branded selection color exists; otherwise it
		/// uses a white list with black selection. The back color is taken from branding as it
		/// stands, even if that value is Empty.
		/// </summary>
		private void SetDetailPanelSelection()
		{
			if (mDestinationPanelSelectColor != Color.Empty)
			{
				((Control)mMainJobListPanel).BackColor = mDestinationListBoxBackColor;
				mMainJobListPanel.SelectColor = mDestinationPanelSelectColor;
			}
			else
			{
                ((Control)mMainJobListPanel).BackColor = Color.White;
                mMainJobListPanel.SelectColor = Color.Black;
			}
		}

        #region DotNetBar Methods
        /// <summary>
        /// Each lookup uses the GlobalName given in InitializeComponent, so renaming an item there
        /// must be matched here. The cast assumes every named item is a ButtonItem.
        /// </summary>
        private void LoadLocalizedDotNetBarResources()
        {
            //load DotNetBars Form Strings
            ButtonItem item = (ButtonItem)mDotNetBarManager.GetItem("mActionsMenu");
            item.Text = resourcesFormStrings.GetString("Actions.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mVerifyBackupsMenuItem");
            item.Text = resourcesFormStrings.GetString("VerifyBackups.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mCloseMenuItem");
            item.Text = resourcesFormStrings.GetString("Close.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mSettingsMenu");
            item.Text = resourcesFormStrings.GetString("Settings.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mCloseMenuItem");
            item.Text = resourcesFormStrings.GetString("Close.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mAutoDeleteMenuItem");
            item.Text = resourcesFormStrings.GetString("AutoDelete.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mShowAlertsMenuItem");
            item.Text = resourcesFormStrings.GetString("ShowAlertsSet.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mHelpMenu");
            item.Text = resourcesFormStrings.GetString("Help.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mRegisterMenuItem");
            item.Text = resourcesFormStrings.GetString("Register.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mSendFeedbackMenuItem");
            item.Text = resourcesFormStrings.GetString("SendFeedback.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mCheckUpdatesMenuItem");
            item.Text = resourcesFormStrings.GetString("CheckUpdates.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mViewHelpMenuItem");
            item.Text = resourcesFormStrings.GetString("ViewHelp.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mAboutMenuItem");
            item.Text = resourcesFormStrings.GetString("About.Text");

            item = (ButtonItem)mDotNetBarManager.GetItem("mRegistrationMenuItem");
            resourcesFormStrings.GetString("RegistrationInfo.Text");

            // At this point item is the registration entry; its image is replaced only when
            // branding supplies a register icon, and the original image stays otherwise.
            Image img = Branding.Instance.GetImage(Branding.ImageType.RegisterIcon);
            if (img != null)
            {
                item.Image = img;
            }
        }

        /// <summary>
        /// Builds the "CustomColors" table that mFreeTrialExpiredButton selects through its
        /// CustomColorName. Every border and background of the default, mouse-over and pressed
        /// states is transparent, so only the text shows, in the branded color or black when
        /// branding gives none.
        /// </summary>
        private void SetCustomColors()
        {
            Office2007ButtonItemColorTable colorTable = new Office2007ButtonItemColorTable();
            colorTable.Name = "CustomColors";

            colorTable.Default = new Office2007ButtonItemStateColorTable();
            colorTable.Default.OuterBorder.Start = Color.Transparent;
            colorTable.Default.OuterBorder.End = Color.Transparent;
            colorTable.Default.TopBackground.Start = Color.Transparent;
            colorTable.Default.TopBackground.End = Color.Transparent;
            colorTable.Default.BottomBackground.Start = Color.Transparent;
            colorTable.Default.BottomBackground.End = Color.Transparent;
            colorTable.Default.BottomBackgroundHighlight.Start = Color.Transparent;
            colorTable.Default.BottomBackgroundHighlight.End = Color.Transparent;
            // The same Empty test is repeated for each of the three states, so all of them share
            // one text color.
            if (mFreeTrialExpiredButtonTextColor != Color.Empty)
            {
                colorTable.Default.Text = mFreeTrialExpiredButtonTextColor;
            }
            else
            {
                colorTable.Default.Text = Color.Black;
            }

            colorTable.MouseOver = new Office2007ButtonItemStateColorTable();
            colorTable.MouseOver.OuterBorder.Start = Color.Transparent;
            colorTable.MouseOver.OuterBorder.End = Color.Transparent;
            colorTable.MouseOver.TopBackground.Start = Color.Transparent;
            colorTable.MouseOver.TopBackground.End = Color.Transparent;
            colorTable.MouseOver.BottomBackground.Start = Color.Transparent;
            colorTable.MouseOver.BottomBackground.End = Color.Transparent;
            colorTable.MouseOver.BottomBackgroundHighlight.Start = Color.Transparent;
            colorTable.MouseOver.BottomBackgroundHighlight.End = Color.Transparent;
            if (mFreeTrialExpiredButtonTextColor != Color.Empty)
            {
                colorTable.MouseOver.Text = mFreeTrialExpiredButtonTextColor;
            }
            else
            {
                colorTable.MouseOver.Text = Color.Black;
            }

            colorTable.Pressed = new Office2007ButtonItemStateColorTable();
            colorTable.Pressed.OuterBorder.Start = Color.Transparent;
            colorTable.Pressed.OuterBorder.End = Color.Transparent;
            colorTable.Pressed.TopBackground.Start = Color.Transparent;
            colorTable.Pressed.TopBackground.End = Color.Transparent;
            colorTable.Pressed.BottomBackground.Start = Color.Transparent;
            colorTable.Pressed.BottomBackground.End = Color.Transparent;
            colorTable.Pressed.BottomBackgroundHighlight.Start = Color.Transparent;
            colorTable.Pressed.BottomBackgroundHighlight.End = Color.Transparent;
            if (mFreeTrialExpiredButtonTextColor != Color.Empty)
            {
                colorTable.Pressed.Text = mFreeTrialExpiredButtonTextColor;
            }
            else
            {
                colorTable.Pressed.Text = Color.Black;
            }

            // Registration happens only with an Office 2007 renderer, and only once per name;
            // later calls keep the first table, so a text color that changes after the first call
            // is not applied.
            if (GlobalManager.Renderer is Office2007Renderer)
            {
                Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
                if (!renderer.ColorTable.ButtonItemColors.Contains(colorTable.Name))
                {
                    renderer.ColorTable.ButtonItemColors.Add(colorTable);
                }
            }
        } 
        #endregion

		#region Backup Methods

		// delegates for Facade events
		public delegate void JobChangeInvoker(JobInfo job);

		/// <summary>
		/// Start-up after Load: hooks the facade job events, loads provider info and then one panel
		/// per existing job, runs the initial verify once, refreshes registration state, sets up
		/// desktop alerts and queues the OEM check. The status timer starts last, so UpdateStatus
		/// never ticks before the panels exist.
		/// </summary>
		private void InitGartelix()
		{
			// Kept in fields because Dispose must remove these same instances.
			mJobAddedDelegate = new JobsChangedHandler(Facade_OnJobAdded);
			mJobDeletedDelegate = new JobsChangedHandler(Facade_OnJobDeleted);

			AutoShareShell.Instance.Facade.OnJobAdded += mJobAddedDelegate;
			AutoShareShell.Instance.Facade.OnJobDeleted += mJobDeletedDelegate;

			LoadProviderConfigInfo2();
			LoadJobs();

			// The shell's initial verify runs only if its RunInitVerify flag is still false.
			if(!mShell.RunInitVerify)
			{
				mShell.DoVerifyInit();
			}

			RefreshRegistrationStatus();
			
			// Initialize Desktop Alerts
			InitializeDesktopAlerts();

            // Check for OEM installation
            DoCheckOEM();

			// start the GUI update timer
			mUpdateTimer.Start();	
		}

        /// <summary>
        /// Queues CheckOEM on the thread pool so Load does not wait for it.
        /// </summary>
        private void DoCheckOEM()
        {
            ThreadPool.QueueUserWorkItem(new WaitCallback(CheckOEM), null);
        }

        public void CheckOEM(object state)
        {
        }

		/// <summary>
		/// Shows the shell's evaluation form only for an unregistered copy whose ForceRegister
		/// setting is exactly "True"; the default is "False", and the comparison is case-sensitive,
		/// so "true" does not match.
		/// </summary>
		private void ShowEvalForm()
		{
			bool bRegistered = mShell.IsRegistered();
			if (!bRegistered)
			{
				string value = Galvilix.Utility.ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.App, "Behavior", "ForceRegister", System.Boolean.FalseString);
				if (value == System.Boolean.TrueString)
				{
					mShell.ShowEvalForm();
				}
			}
		}

		/// <summary>
		/// The static rules path must be set before LoadRules, and GetPathLabel later filters the
		/// rules loaded here.
		/// </summary>
		private void LoadProcessingRulesManager()
		{
			ProcessingRulesManager.PathToRules = ConfigManager.Instance.AppDataPath(@"BackupRules.xml");
			ProcessingRulesManager.Instance.LoadRules();
		}

		/// <summary>
		/// One panel per source job. AddJob catches its own errors, so one bad job does not stop
		/// the loop; only a failure in EnumJobs itself is caught here.
		/// </summary>
		private void LoadJobs()
		{
			try
			{
                JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.Source);
				foreach(JobInfo job in jobs)
				{
					AddJob(job);
				}
			}
			catch(Exception e)
			{
				DBG.ERROR( e.ToString() );
			}
		}

		/// <summary>
		/// Binds a new panel to the job's controller and adds it; AddPanel selects each new panel,
		/// so after LoadJobs the last job is the selected one.
		/// </summary>
		private void AddJob(JobInfo job)
		{
			try
			{
				// Add the panel.
				SharePlanPanel2 p = new SharePlanPanel2(this);
				p.Initialize(job.Controller);
				AddPanel(p);
			}
			catch(Exception e)
			{
				DBG.ERROR( "AddJob: " +  e.ToString() );
			}
		}

		/// <summary>
		/// The job's Id is what RemovePanel compares with each panel's message sink id.
		/// </summary>
		private void RemoveJob(JobInfo job)
		{
			try
			{
				// Remove the panel.
				RemovePanel(job.Id);
			}
			catch(Exception e)
			{
				DBG.ERROR( "AddJob: " +  e.ToString() );
			}
		}

		/// <summary>
		/// The facade may raise this off the UI thread; Invoke runs AddJob on the UI thread and
		/// blocks the raiser until the panel is added, and it needs the form's window handle to
		/// exist.
		/// </summary>
		private void Facade_OnJobAdded(object sender, JobsChangedEventArgs args)
		{
			this.Invoke(new JobChangeInvoker(AddJob), new object[] {args.Job});
		}

		/// <summary>
		/// Same marshaling as Facade_OnJobAdded; RemovePanel asserts that it runs on the UI thread.
		/// </summary>
		private void Facade_OnJobDeleted(object sender, JobsChangedEventArgs args)
		{
			this.Invoke(new JobChangeInvoker(RemoveJob), new object[] {args.Job});
		}

		/// <summary>
		/// Adds and selects the panel, then asks its controller for counts so the new panel fills
		/// with current figures right away.
		/// </summary>
		private void AddPanel(SharePlanPanel2 p)
		{
			try
			{
				// Add the panel to the UI.
                mMainJobListPanel.AddPanel(p);
                mMainJobListPanel.SelectPanel(p);

				// Trigger a state dump.
                p.MessageSinkController.SetUpdateCounts(true);
			}
			catch(Exception e )
			{
				DBG.ERROR( "AddPanel: " +  e.ToString() );
			}
		}

		// ControllerId is not the same as our key. 
		private void RemovePanel(Guid controllerId)
		{
			// Trace.Assert reports a failure when this runs off the UI thread; RemoveJob reaches
			// it through Invoke.
			System.Diagnostics.Trace.Assert(!this.InvokeRequired, "Called on non-UI thread");

			// Locks the list panel itself, so other code that locks the same object cannot change
			// it during the scan.
			lock(mMainJobListPanel)
			{
                // Each child control is cast to SharePlanPanel2, so the list must contain nothing
                // else. The scan stops at the first panel whose sink id matches.
                foreach (SharePlanPanel2 p in mMainJobListPanel.Controls)
				{
					try
					{
						if (p.MessageSinkController.GetMessageSinkId() == controllerId)
						{
                            mMainJobListPanel.RemovePanel(p);
							break;
						}
					}
					catch(ObjectDisposedException)
					{
                        // A panel whose controller is already disposed cannot be compared, so it
                        // is removed as well.
                        mMainJobListPanel.RemovePanel(p);
					}
				}
			}
		}

		/// <summary>
		/// Reads the "AutoShare" entries of the registered providers; column 0 is used only in the
		/// log message and column 1 must be a GUID string. Each provider whose Type is exactly
		/// "AutoShare" is stored in mConfigInfo.ProvidersHash under its Name, with an icon when its
		/// assembly passes the trust check. A bad GUID or load failure jumps to the single catch
		/// and skips all remaining entries.
		/// </summary>
		private void LoadProviderConfigInfo2()
		{
			try
			{
                mFacade.LoadRegisteredProviders(); 
				
                string[,] autoShareProviders = mFacade.RegisteredProviders.GetSettingAll("AutoShare");

				for (int i=0; i<autoShareProviders.GetLength(0); i++)
				{
                    RegisteredProvider rp = RegisteredProvider.GetRegisteredProvider(new Guid(autoShareProviders[i, 1]));
                    ProviderConfigInfo2 provider = new ProviderConfigInfo2(rp);
                    // Entries with no provider or no name are logged and skipped.
                    if ((rp == null) || (rp.Name == String.Empty) || (rp.Name == null))
					{
                        DBG.ERROR("Unable to get provider name for " + autoShareProviders[i, 0]);
					}
                    else if (((rp != null) && (rp.Type != null) && String.Compare(rp.Type, "AutoShare") == 0))
					{
						// Extract icon from the provider assembly.
						string providerPath = ConfigManager.Instance.PathToConfig(@"providers");
                        string providerFileName = mFacade.RegisteredProviders.GetSettingStr(autoShareProviders[i, 1], "Assembly", null);
						string assemblyPath = Path.Combine(providerPath, providerFileName);
						// The assembly is loaded from the providers folder before the trust check
						// below decides whether its icon is used.
						Assembly assembly = Assembly.LoadFrom(assemblyPath);

                        if (RegisteredProvider.IsAssemblyTrusted(assembly))
                        {
                            // The icon strip is read from this fixed manifest resource name; when
                            // it is missing the stream is null and the provider keeps no image.
                            string icons = "Gartelix.Server.Providers.icons.bmp";
                            using (Stream stream = assembly.GetManifestResourceStream(icons))
                            {
                                if (stream != null)
                                {
                                    Bitmap icon = new Bitmap(stream);
                                    // Bitmap doesn't have a background color, so ask GDI to tell us
                                    // what the background color should be at pixel 1,1
                                    Color background = icon.GetPixel(1, 1);
                                    // Every pixel with the sampled color becomes transparent, not
                                    // only the background area; if pixel (1,1) is pure magenta,
                                    // all magenta pixels in the strip turn transparent.
                                    icon.MakeTransparent(background);
                                    provider.Image = icon;
                                }
                            }
                        }
                        else
                        {
                            DBG.WARNING("Skipped untrusted provider: " + assemblyPath);
                        }

						// Untrusted providers are still recorded, just without an image; a later
						// entry with the same Name replaces an earlier one.
						mConfigInfo.ProvidersHash[provider.Name] = provider;
					}
				}
			}			
			catch(Exception e)
			{
				DBG.ERROR(e.ToString());
			}
		}
		#endregion

		#region UI State Updates

		/// <summary>
		/// Updates the various UI elements to reflect the state returned by
		/// GetEngineState.  The client should call GetEngineState prior to invoking this
		/// method.  
		/// </summary>
		public void UpdateStatus()
		{
			// If there was a stop in the middle of the update, don't do it.
			if (this.IsDisposed)
				throw new ObjectDisposedException("Object Disposed");

			// Called once a second from mUpdateTimer. The mask keeps only the low seven bits, so a
			// status with higher bits set still matches the case named by its low bits.
			StatusCode status = AutoShareShell.Instance.Facade.GetEngineStatus();

			switch (status & (StatusCode) 0x7F)
			{
				// Disabled shows the resume label but greys the button out.
				case StatusCode.Disabled:
					bSyncsPaused = false;
					mPauseSyncJobsButtonItem.Enabled = false;
					mPauseSyncJobsButtonItem.Text = mResumeAllSyncsText;
                    mPauseSyncJobsButtonItem.Image = mResumeAllSyncsImage;
					break;

				case StatusCode.Idle:
					bSyncsPaused = false;
					mPauseSyncJobsButtonItem.Enabled = true;
					mPauseSyncJobsButtonItem.Text = mPauseAllSyncsText;
                    mPauseSyncJobsButtonItem.Image = mPauseAllSyncsImage;
					break;

				case StatusCode.Paused:
					bSyncsPaused = true;
					mPauseSyncJobsButtonItem.Enabled = true;
					mPauseSyncJobsButtonItem.Text = mResumeAllSyncsText;
                    mPauseSyncJobsButtonItem.Image = mResumeAllSyncsImage;
					break;

				case StatusCode.Active:
					bSyncsPaused = false;
					mPauseSyncJobsButtonItem.Enabled = true;
					mPauseSyncJobsButtonItem.Text = mPauseAllSyncsText;
                    mPauseSyncJobsButtonItem.Image = mPauseAllSyncsImage;
					break;

				case StatusCode.Warning:
					bSyncsPaused = false;
					mPauseSyncJobsButtonItem.Enabled = true;
					mPauseSyncJobsButtonItem.Text = mPauseAllSyncsText;
                    mPauseSyncJobsButtonItem.Image = mPauseAllSyncsImage;
					break;

				// Error, like any value not listed, leaves the button and bSyncsPaused as they
				// were.
				case StatusCode.Error:
					break;
			}

			// Ends initialization and repaints the left explorer bar on every tick.
			explorerBar1.EndInit();
			explorerBar1.Refresh();
		}

		/// <summary>
		/// Update the Pause button behaviors
		/// </summary>
		public void UpdatePauseButton()
		{
			// Toggles the global pause only when every panel disagrees with the engine: all panels
			// running while the engine is Paused, or all panels paused while it is not. Example:
			// two panels both paused and the engine Active gives a toggle; one paused and one
			// running gives none. With no panels both flags stay true, so every call toggles.
			bool doPause = false;
            
            StatusCode status = AutoShareShell.Instance.Facade.GetEngineStatus();
			bool MessageSinkControllersPaused = true;
			bool MessageSinkControllersResumed = true;

            // Each child control is cast to SharePlanPanel2; one running panel clears the
            // all-paused flag and one paused panel clears the all-running flag.
            foreach (SharePlanPanel2 p in mMainJobListPanel.Controls)
			{
				if (!p.MessageSinkController.IsPaused())
				{
					MessageSinkControllersPaused = false;
				}
				else
				{
					MessageSinkControllersResumed = false;
				}
			}

            if ((MessageSinkControllersResumed == true) && ((status & (StatusCode) 0x7F) == StatusCode.Paused))
			{
				doPause = true;
			}
            else if ((MessageSinkControllersPaused == true) && ((status & (StatusCode) 0x7F) != StatusCode.Paused))
            {
                doPause = true;
            }

            if (doPause)
            {                
                DoPauseOrResumeSyncJobs();
                ((Control)mMainJobListPanel).Focus();
            }
        }
		#endregion

		#region Backup UI

        private void mPauseAllBackupButton_Click(object sender, EventArgs e)
		{
            System.Windows.Forms.MessageBox.Show("Need to be Implemented");
            ((Control)mMainJobListPanel).Focus();
		}

        private void mViewBackupLogButton_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.MessageBox.Show("Need to be Implemented");
            ((Control)mMainJobListPanel).Focus();
		}

        private void mViewHelpSupportButton_Click(object sender, System.EventArgs e)
		{
            System.Windows.Forms.MessageBox.Show("Need to be Implemented");
            ((Control)mMainJobListPanel).Focus();
		}

		/// <summary>
		/// BeginInvoke queues the wizard to start after this click handler has returned; without a
		/// callback only an error is logged.
		/// </summary>
		private void mCreateSyncJobButtonItem_Click(object sender, System.EventArgs e)
		{
			if(this.mDelegateLaunchWizard != null)
			{
				this.BeginInvoke( this.mDelegateLaunchWizard );
			}
			else
			{
				DBG.ERROR("mDelegateLaunchWizard is invalid");
			}
            ((Control)mMainJobListPanel).Focus();
		}

		/// <summary>
		/// Does nothing while the job list is empty; otherwise the shell toggles, and the next
		/// UpdateStatus tick shows the new state on the button.
		/// </summary>
		private void mPauseSyncJobsButtonItem_Click(object sender, System.EventArgs e)
		{
            if (((Control)mMainJobListPanel).Controls.Count > 0)
            {
                DoPauseOrResumeSyncJobs();
                ((Control)mMainJobListPanel).Focus();
            }
		}	
		#endregion
	
		#region ProviderInstance UI

		/// <summary>
		/// The shell decides whether to suspend or resume; this form only passes the request on and
		/// refocuses the list.
		/// </summary>
		private void DoPauseOrResumeSyncJobs()
		{
			mShell.DoSuspendOrResumeSyncJobs();
            ((Control)mMainJobListPanel).Focus();        
        }

		/// <summary>
		/// Passes the same flag to every panel in the list.
		/// </summary>
		public void SetSharePlanPanelPauseText(bool setToPause)
		{
            foreach (SharePlanPanel2 p in mMainJobListPanel.Controls)
			{
                p.SetPauseText(setToPause);
			}
		}

		private void mMainJobListPanel_SelectionChanged(object sender, EventArgs args)
		{
            UpdateProviderInstanceDetails();
            ((Control)mMainJobListPanel).Focus();            
        }

        /// <summary>
        /// Applies the flag to every controller the engine reports, whether or not it has a panel
        /// here.
        /// </summary>
        private void DoUpdateCounts(bool bUpdate)
        {
            IMessageSinkController[] controllers = AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers();
            foreach (IMessageSinkController controller in controllers)
            {
                controller.SetUpdateCounts(bUpdate);
            }
        }


		/// <summary>
		/// Updates the left action group for the current selection. The buttons are rebuilt only
		/// when the selection changes, while the group title is refreshed on every call; with no
		/// selection the group is hidden and the cached panel cleared. Panels of the recent-files
		/// provider keep the cache updated but get no visible group.
		/// </summary>
		private void UpdateProviderInstanceDetails()
		{
            SharePlanPanel2 p = (SharePlanPanel2)mMainJobListPanel.GetSelectedPanel();
			if (p != null)
			{
                // Panels of the "Galvilix.RecentFiles" provider get no action group.
                bool isNotRecentFilesProvider = (p.MessageSinkController.GetProviderType() != "Galvilix.RecentFiles");

                if (p != mSelectedDestinationActivityPanel)
				{
                    mSelectedDestinationActivityPanel = p;

                    if (isNotRecentFilesProvider)
                    {
                        mProviderInstanceGroup.Visible = true;
                        // Flipping Expanded twice leaves its value as it was.
                        mProviderInstanceGroup.Expanded = !mProviderInstanceGroup.Expanded;
                        mProviderInstanceGroup.Expanded = !mProviderInstanceGroup.Expanded;

                        // Backup panels show the share and edit buttons; Share panels show the
                        // share button only if the user may share files and always hide edit;
                        // other task values leave both as they were.
                        if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Backup)
                        {
                            mShareItemsButtonItem.Visible = true;
                            mEditButtonItem.Visible = true;
                        }
                        else if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Share)
                        {
                            if (p.CanUserShareFiles())
                            {
                                mShareItemsButtonItem.Visible = true;
                            }
                            else
                            {
                                mShareItemsButtonItem.Visible = false;
                            }
                            mEditButtonItem.Visible = false;
                        }                  

                        // The mFaceBookButtonItem entry shows only for Backup panels.
                        if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Backup)
                        {
                            mFaceBookButtonItem.Visible = true;                 
                        }
                        else
                        {
                            mFaceBookButtonItem.Visible = false;
                        }
                    
                        // The pause button offers Resume for a paused controller and Pause
                        // otherwise.
                        if (mSelectedDestinationActivityPanel.MessageSinkController.IsPaused())
                        {                        
                            SetPauseShareButtonText(false);
                        }
                        else
                        {                        
                            SetPauseShareButtonText(true);
                        }
                    }
                    else
                    {
                        mProviderInstanceGroup.Visible = false;
                    }

				    UpdateQPBox();
				}

                // Update the text associated with the selected provider
                string shareName = mSelectedDestinationActivityPanel.JobInfo.Name;
                // The job name is used as both title and tooltip; an empty or null name falls back
                // to the literal "Sharing Circle".
                if (!string.IsNullOrEmpty(shareName))
                {
                    mProviderInstanceGroup.Text = shareName;
                    mProviderInstanceGroup.Tooltip = shareName;
                }
                else
                {
                    mProviderInstanceGroup.Text = "Sharing Circle";
                    mProviderInstanceGroup.Tooltip = "Sharing Circle";
                }                
			}
            else
            {
                mProviderInstanceGroup.Text = "Sharing Circle";
                mProviderInstanceGroup.Tooltip = "Sharing Circle";

                mSelectedDestinationActivityPanel = null;
                mProviderInstanceGroup.Visible = false;              
            }
            
			// Visibility and titles changed above, so the bar recomputes its layout.
			explorerBar2.RecalcLayout();
		}

		/// <summary>
		/// Works on the selected panel; with no selection the cast gives null and the call throws.
		/// </summary>
		public void UpdateProviderInstanceDestinationName(string providerInstanceName, string shareName)
		{
            SharePlanPanel2 p = (SharePlanPanel2)mMainJobListPanel.GetSelectedPanel();
			p.UpdateDestinationName(providerInstanceName, shareName);			
		}

		private void UpdateQPBox()
		{
            try
            {
                SharePlanPanel2 p = mSelectedDestinationActivityPanel;
            }
            catch (System.Exception e)
            {
                DBG.ERROR(e.ToString());
            }

		}

		private void mChangeSettingsButtonItem_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.MessageBox.Show("Need to be Implemented");
            ((Control)mMainJobListPanel).Focus();
		}

		/// <summary>
		/// Asks for confirmation and removes the selected plan under a wait cursor. A Backup plan
		/// goes straight to the dialog; any other task first reads its share config to learn the
		/// feed topic, share name and community access. On Yes, share plans are also unjoined on
		/// the server and unsubscribed from their feed and name.
		/// </summary>
		private void mRemoveSyncButtonItem_Click(object sender, EventArgs e)
		{			
            UpdateProcessIndicator(true);

            if (mSelectedDestinationActivityPanel != null)
			{
				// The job and owner are captured before DoRemoveProviderInstance, which removes
				// the job and refreshes the selection.
				JobInfo job = mSelectedDestinationActivityPanel.JobInfo;
                string shareOwner= mSelectedDestinationActivityPanel.GetShareOwner();
                string messageFull = string.Format(resourcesFormStrings.GetString("RemoveConfirmMsg.Text"), job.Name);
				string messageTitle = resourcesFormStrings.GetString("RemoveConfirmCaption.Text");
                if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Backup)
                {
                    DeleteShareDlg dlg1 = new DeleteShareDlg(messageFull, messageTitle, true);
                    DialogResult dret1 = dlg1.ShowDialog();
                    if (dret1 == DialogResult.Yes)
                    {
                        DoRemoveProviderInstance(dlg1.DeleteShareServer, shareOwner);
                    }
                }
                else
                {
                    string sharefeed = string.Empty;
                    string shareName = string.Empty;
                    bool bEnableCommunityAccess = false;

                    try
                    {
                        Hashtable sinkconfig = mSelectedDestinationActivityPanel.MessageSinkController.GetProvider().GetConfig();
                        if (sinkconfig != null)
                        {
                            if (sinkconfig["ShareNewsTopic"] != null)
                            {
                                sharefeed = (string)sinkconfig["ShareNewsTopic"];
                            }

                            if (sinkconfig["ShareName"] != null)
                            {
                                shareName = (string)sinkconfig["ShareName"];
                            }

                            if (sinkconfig["EnableCommunityAccess"] != null)
                            {
                                // Convert.ToBoolean accepts only "True" or "False" in any case;
                                // any other text throws, the empty catch swallows it, and the flag
                                // stays false.
                                bEnableCommunityAccess = System.Convert.ToBoolean((string)sinkconfig["EnableCommunityAccess"]);
                            }
                            else
                            {
                                // Without a stored flag, community access is taken from the share
                                // status: only the exact string "3" in share_perm sets it.
                                ShareSummary ss = mSelectedDestinationActivityPanel.GetShareStatus();
                                if (ss != null)
                                {
                                    if (ss.share_perm == "3")
                                    {
                                        bEnableCommunityAccess = true;
                                    }
                                }
                            }                            
                        }
                    }
                    catch { }

                    DeleteShareDlg dlg = new DeleteShareDlg(messageFull, messageTitle, (bool)bEnableCommunityAccess);
                    DialogResult dret = dlg.ShowDialog();
                    if (dret == DialogResult.Yes)
                    {
                        DoRemoveProviderInstance(dlg.DeleteShareServer, shareOwner);

                        // The unjoin runs on every confirmed removal of a share plan, whether or
                        // not the dialog asked to delete the share on the server.
                        mShell.DoUnjoinPlanOnServer(job.Name, shareOwner);

                        if (!string.IsNullOrEmpty(sharefeed))
                        {
                            mShell.UnSubscribeShareFeed(sharefeed);
                        }

                        if (!string.IsNullOrEmpty(shareName))
                        {
                            mShell.UnSubscribeShareName(shareOwner, shareName);
                        }
                    }
                }
			}			

			((Control)mMainJobListPanel).Focus();
            // Restores the default cursor after the dialog path, whatever the user chose.
            UpdateProcessIndicator(false);
		}

		/// <summary>
		/// Needs a selected panel. The share is deleted on the server only when requested; the job
		/// is always removed from the facade and the action group is refreshed for the new
		/// selection.
		/// </summary>
		private void DoRemoveProviderInstance(bool deleteShareOnServer, string shareOwner)
		{
			JobInfo job = mSelectedDestinationActivityPanel.JobInfo;
            DBG.INFO(String.Format("Remove \"{0}\" {1} Plan - DeleteShareOnServer={2} ", job.Name, mSelectedDestinationActivityPanel.Task.ToString(), deleteShareOnServer.ToString()));
            if (deleteShareOnServer)
            {
                mShell.DoRemoveSharePlanOnServer(job.Name);
            }

            // Remove the plan from the list of available plans
            AutoShareShell.Instance.Facade.RemoveJob(job.Id);
			UpdateProviderInstanceDetails();
		}

		// Currently not used.
		private void mSyncNowButtonItem_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Stops the job's file watcher and starts a verify; holding Shift at call time passes true
		/// to VerifyJob.
		/// </summary>
		private void DoSyncNow()
		{
			JobInfo job = mSelectedDestinationActivityPanel.JobInfo;

			AutoShareShell.Instance.Facade.EnableWatcher(job.Id, false);
			AutoShareShell.Instance.Facade.VerifyJob(job.Id, Keyboard.ShiftKey);
			Console.WriteLine("Shift Key is {0}", Keyboard.ShiftKey ? "pressed" : "not pressed");
		}
		#endregion
		#region ActionMenu Handlers
		/// <summary>
		/// Closing the form raises the Closed and FormClosed handlers, which show the shell's close
		/// message and turn count updates off.
		/// </summary>
		private void mExitMenuItem_Click(object sender, System.EventArgs e)
		{
			// invoke the Close() method
			this.Close();
		}

        #endregion

		#region Registration / Evaluation

		/// <summary>
		/// Updates the flag that CheckService tests and switches an open wait dialog between its
		/// restarting and waiting states.
		/// </summary>
		public void SetRestarting(bool restarting)
		{
			bRestarting = restarting;

			if (mServiceNotAvailableWaitForm != null)
			{
				if (bRestarting)
				{
					mServiceNotAvailableWaitForm.SetRestarting();
				}
				else
				{
					mServiceNotAvailableWaitForm.SetWaiting();
				}
			}
		}


		#endregion

        #region UI Updates

        /// <summary>
        /// Registered copies hide the banner and the register menu entry. Unregistered copies show
        /// the banner with a fixed English message, shrinking the job list by the banner height
        /// only when the banner was hidden, so repeated calls shrink it once: a 400-pixel list with
        /// a 30-pixel banner becomes 370 and stays there.
        /// </summary>
        public void RefreshRegistrationStatus()
        {
            bool bRegistered = mShell.IsRegistered();

            if (bRegistered)
            {                
                mFreeTrialExpiredPanel.Hide();                
                mDotNetBarManager.GetItem("mRegisterMenuItem").Visible = false;
            }
            else
            {
                mFreeTrialExpiredButton.Text = "Your E-mail has not been activated.";                
                if (mFreeTrialExpiredPanel.Visible == false)
                {                    
                    mMainJobListPanel.Height = mMainJobListPanel.Height - mFreeTrialExpiredPanel.Height;
                }
                mFreeTrialExpiredPanel.Show();
                mDotNetBarManager.GetItem("mRegisterMenuItem").Visible = true;
            }
        }

        /// <summary>
        /// Closing a bar is cancelled and the bar only hidden, so the same bar object remains
        /// available.
        /// </summary>
        private void mDotNetBarManager_BarClosing(object sender, BarClosingEventArgs e)
        {
            Bar bar = (Bar)sender;
            e.Cancel = true;        // cancel closing
            bar.Hide();             // and just hide it
        }

        /// <summary>
        /// Bars that auto-hide at the top or bottom are widened to span the bottom dock site
        /// horizontally.
        /// </summary>
        private void mDotNetBarManager_AutoHideDisplay(object sender, DevComponents.DotNetBar.AutoHideDisplayEventArgs e)
        {
            if (sender is Bar)
            {
                if (((Bar)sender).AutoHideSide == eDockSide.Bottom || ((Bar)sender).AutoHideSide == eDockSide.Top)
                {
                    e.DisplayRectangle.X = barBottomDockSite.Left;
                    e.DisplayRectangle.Width = barBottomDockSite.Width;
                }
            }
        }

        /// <summary>
        /// UpdateStatus throws ObjectDisposedException if a tick reaches a disposed form.
        /// </summary>
        private void mUpdateTimer_Tick(object sender, System.EventArgs e)
        {
            UpdateStatus();            
        }

        private void mDotNetBarManager_ContainerLoadControl(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Every menu click first syncs the register and registration entries with the current
        /// registration state, then dispatches on the clicked item's Name; names with no case are
        /// ignored.
        /// </summary>
        private void mDotNetBarManager_ItemClick(object sender, EventArgs e)
        {
            BaseItem menuItemClicked = sender as BaseItem;

            if (Shell.IsRegistered())
            {
                mDotNetBarManager.GetItem("mRegisterMenuItem").Visible = false;
                mDotNetBarManager.GetItem("mRegistrationMenuItem").Visible = true;
            }
            else
            {
                mDotNetBarManager.GetItem("mRegisterMenuItem").Visible = true;
                mDotNetBarManager.GetItem("mRegistrationMenuItem").Visible = false;
            }

            switch (menuItemClicked.Name)
            {
                case "mVerifyBackupsMenuItem":          //Verify Backups
                    {
                        mShell.DoVerifySyncJobs();
                    }
                    break;

                // Starts the screensaver file found next to the running assembly with the Install
                // verb; any launch error is swallowed.
                case "mSetupScreenSaverMenuItem":      // Setup Screensaver
                    {
                        try
                        {
                            string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                            string x = path + "\\Gartelix Screen Saver.scr";                            
                            ProcessStartInfo psi = new ProcessStartInfo(x);
                            psi.Verb = "Install";
                            Process.Start(psi);
                        }
                        catch { }
                    }
                    break;

                case "mLoginFaceBookMenuItem":
                    {
                        mShell.LoginFBSession();
                    }
                    break;

                case "mSessionFaceBookMenuItem":
                    {
                        mShell.GetSessionFB();
                    }
                    break;

                // Shows the close notice as a tray balloon for 10000 ms, then closes this window.
                case "mCloseMenuItem":
                    {
                        string windowText = string.Format(resourcesFormStrings.GetString("CloseWindowMessage.Text"), mProductName);
                        string windowCaption = string.Format(resourcesFormStrings.GetString("CloseWindowCaption.Text"), mProductName);
                        mShell.NotifyIcon.ShowBalloon(windowCaption, windowText, NotifyIconEx.NotifyInfoFlags.Info, 10000, Guid.Empty, null);
                        this.Close();
                    }
                    break;

                case "mExitMenuItem":
                    {
                        mShell.DoExit();
                    }
                    break;

                case "mShowAlertsMenuItem":
                    {
                        mShell.DoShowAlerts();
                    }
                    break;

                case "mPlayPhotoScreenSaverMenuItem":
                    {
                        PlayPhotosScreenSaver();
                    }
                    break;

                case "mShowLogMenuItem":
                    {
                        mShell.DoShowLog();
                    }
                    break;

                case "mAutoDeleteMenuItem":
                    {
                        mShell.DoAutoDelete();
                    }
                    break;

                case "mRegisterMenuItem":
                    {
                        mShell.DoRegister();
                    }
                    break;

                case "mPurchaseMenuItem":
                    {
                        mShell.DoPurchase();
                    }
                    break;

                case "mSendFeedbackMenuItem":
                    {
                        mShell.DoSendFeedback();
                    }
                    break;

                case "mCheckUpdatesMenuItem":
                    {
                        CheckUpdates();
                    }
                    break;

                case "mViewHelpMenuItem":
                    {
                        mShell.DoHelp();
                    }
                    break;

                case "mAboutMenuItem":
                    {
                        mShell.DoAbout();
                    }
                    break;

                case "mRegistrationMenuItem":
                    {
                        mShell.DoRegistrationInfo();
                    }
                    break;
            }
        }

        /// <summary>
        /// Asks UpdateManager for a newer version; on Yes the browser opens the update URL,
        /// otherwise a "no updates" box is shown. Any failure, including the check itself, ends in
        /// the same generic error box.
        /// </summary>
        private void CheckUpdates()
        {
            try
            {
                UpdateManager updateManager = new UpdateManager();

                if (updateManager.HasUpdates())
                {
                    DialogResult result;
                    string message = string.Format(resourcesFormStrings.GetString("NewVersionOfGartelix.Text"), mProductName);
                    string caption = resourcesFormStrings.GetString("UpdateAvailable.Text");

                    result = System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        UpdateVersionItem updateVersion = updateManager.UpdateVersion;
                        InternetBrowser.LaunchBrowser(updateVersion.URL);
                    }
                }
                else
                {
                    string message = resourcesFormStrings.GetString("NoUpdatesAvail.Text");
                    string caption = resourcesFormStrings.GetString("NoUpdates.Text");

                    System.Windows.Forms.MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(this, resourcesFormStrings.GetString("MessageBoxWebBrowserError.Text"), resourcesFormStrings.GetString("Error.Text"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
           
        }

        private void InitializeDesktopAlerts()
        {
            mShell.SetMainMenuDesktopAlerts();
        }

        /// <summary>
        /// Lets other code mirror the alerts setting in the menu check mark; the item is looked up
        /// by its GlobalName.
        /// </summary>
        public void UpdateShowAlertsCheck(bool bChecked)
        {
            ButtonItem menuItemShowAlerts = (ButtonItem)mDotNetBarManager.GetItem("mShowAlertsMenuItem");
            menuItemShowAlerts.Checked = bChecked;
        }

        /// <summary>
        /// The banner button starts the shell's registration flow.
        /// </summary>
        private void mFreeTrialExpiredButton_Click(object sender, System.EventArgs e)
        {
            ((Control)mMainJobListPanel).Focus();
            mShell.DoRegister();        
        }

        /// <summary>
        /// Looks up the other product's install folder under the local machine registry. A missing
        /// key or missing InstallDir value opens the buy landing page; otherwise the launcher in
        /// that folder is started, and a launch failure shows a warning. The finally block closes
        /// the key on every path.
        /// </summary>
        private void mAutoBackupProduct_Click(object sender, System.EventArgs e)
        {
            try
            {
                string sInstallDir;
                RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Gartelix\\AutoBackup\\CurrentVersion");

                try
                {
                    if (key != null)
                    {
                        // The key was found - we can launch AutoBackup
                        sInstallDir = (string)key.GetValue("InstallDir");
                        // A value that is not a string makes the cast throw, which the outer catch
                        // turns into the same warning box.
                        if (sInstallDir == null)
                        {
                            // No install directory is registered - navigate to landing page
                            Galvilix.Utility.Landing.DoRedirectLanding(Galvilix.Utility.Landing.PageType.Buy);
                        }
                        else
                        {
                            try
                            {
                                Process process = new Process();

                                process.StartInfo = new ProcessStartInfo(Path.Combine(sInstallDir, "GartelixLauncher.exe"));
                                process.Start();
                            }
                            catch (Exception err)
                            {
                                DBG.ERROR("GartelixMain - Error starting AutoBackup - " + sInstallDir + " - " + err.ToString());
                                string errorMessage = string.Format(resourcesFormStrings.GetString("LaunchErrorMsg.Text"), mAutoBackup);
                                string errorCaption = string.Format(resourcesFormStrings.GetString("LaunchErrorCaption.Text"), mAutoBackup);
                                System.Windows.Forms.MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    else
                    {
                        // The installed copy of AutoBackup doesn't appear to be present (somehow) - navigate to landing page
                        Galvilix.Utility.Landing.DoRedirectLanding(Galvilix.Utility.Landing.PageType.Buy);
                    }
                }
                finally
                {
                    if (key != null)
                        key.Close();
                }
            }
            catch (Exception err)
            {
                DBG.ERROR("GartelixMain - Error opening registry key for AutoBackup - " + err.ToString());
                string errorMessage = string.Format(resourcesFormStrings.GetString("LaunchErrorMsg.Text"), mAutoBackup);
                string errorCaption = string.Format(resourcesFormStrings.GetString("LaunchErrorCaption.Text"), mAutoBackup);
                System.Windows.Forms.MessageBox.Show(this, errorMessage, errorCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            ((Control)mMainJobListPanel).Focus();
        }
        #endregion

        /// <summary>
        /// One-shot: the timer is stopped, disposed and dropped on its first tick, five minutes
        /// after construction, so the shell's close suggestion is made only once per form.
        /// </summary>
        private void mCloseReminderTimer_Tick(object sender, EventArgs e)
        {
            mCloseReminderTimer.Stop();
            mCloseReminderTimer.Dispose();
            mCloseReminderTimer = null;

            mShell.SuggestCloseMainWindow();
        }

        #region Provider Instance Popup Bar

        // Popup Bar Stuff
        private void mViewDeletedFilesButtonItem_Click(object sender, EventArgs e)
        {
            // Looks up the selected job's two rule paths by their rule IDs. When both sit on the
            // same drive root, that drive's recycle folder is opened directly; otherwise a popup
            // offers the two folders.
            if (mSelectedDestinationActivityPanel != null)
            {
                JobInfo info = mSelectedDestinationActivityPanel.JobInfo;
                Hashtable ht = GetPathLabel(info.Id.ToString());                

                string source_drive = Directory.GetDirectoryRoot((string)ht["469CBA5B-2410-4582-8E72-CBAC8269483E"]);
                string target_drive = Directory.GetDirectoryRoot((string)ht["8149A463-37C3-40A0-9A97-4C0803913CAC"]);

                // Roots are compared ignoring case, so "C:\" and "c:\" count as the same drive.
                if (string.Compare(source_drive, target_drive, true) == 0)
                {
                    //use recycle bin if source and target are on the same drive
                    string recyclebin_path = GetRecycleBinPath(source_drive);
                    if (Directory.Exists(recyclebin_path))
                    {
                        // Show command 1 opens the Explorer window normally, and only when the
                        // folder exists.
                        Shell32.ShellExecuteA(0, "explore", recyclebin_path, null, null, 1);
                    }
                }
                else
                {
                    // otherwise give them a choice between a source and a target folder to browse
                    PopupBar((string)ht["469CBA5B-2410-4582-8E72-CBAC8269483E"], (string)ht["8149A463-37C3-40A0-9A97-4C0803913CAC"]);
                }
            }
            ((Control)mMainJobListPanel).Focus();   
        }

        /// <summary>
        /// Builds the path only; callers check that the folder exists before opening it.
        /// </summary>
        private string GetRecycleBinPath(string drive)
        {
            // Drive "D:\" gives "D:\_Gartelix\RecycleBin".
            string recycleBinPath = Path.Combine(drive, @"_Gartelix");
            recycleBinPath = Path.Combine(recycleBinPath, @"RecycleBin");
            return recycleBinPath;
        }

        /// <summary>
        /// Filters the loaded processing rules to this instance and returns a table with the
        /// literal path of each of the two rule IDs; a later row with the same ID overwrites an
        /// earlier one, and an ID with no row is absent, so reading it returns null.
        /// </summary>
        private Hashtable GetPathLabel(string instanceID)
        {
            ProcessingRulesHelper.ClearFilteredRuleCache();
            ProcessingRules filteredRules = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, instanceID, true);
            ProcessingRules.ProcessingRuleDataTable dtProcessingRule = filteredRules.ProcessingRule;

            Hashtable ht = new Hashtable();
            foreach (ProcessingRules.ProcessingRuleRow l in dtProcessingRule)
            {
                if (string.Compare(l.ID, "469CBA5B-2410-4582-8E72-CBAC8269483E") == 0)
                {
                    ht["469CBA5B-2410-4582-8E72-CBAC8269483E"] = ProcessingRulesHelper.GetLiteralPathForRow(l);
                } 
                else if (string.Compare(l.ID, "8149A463-37C3-40A0-9A97-4C0803913CAC") == 0)
                {
                    ht["8149A463-37C3-40A0-9A97-4C0803913CAC"] = ProcessingRulesHelper.GetLiteralPathForRow(l);
                }                
            }
            return ht;
        }

        private void PopupBar(string leftFolder, string rightFolder)
        {            
            // show popup bar if one source and one target path are configured
            CreatePopupMenu(leftFolder, rightFolder);            
            // With the Office2007 style that InitializeComponent gives the manager, this chooses
            // VS2005 for the popup.
            eDotNetBarStyle style = eDotNetBarStyle.Office2003;
            if (mDotNetBarManager.Style != eDotNetBarStyle.Office2003)
            {
                style = eDotNetBarStyle.VS2005;
            }
            m_PopupFromCode.Style = style;
            mDotNetBarManager.RegisterPopup(m_PopupFromCode);
            // Opens at cursorPoint, which stays (0, 0) if no mouse-down has set it.
            m_PopupFromCode.PopupMenu(this.cursorPoint);            
        }

        /// <summary>
        /// A new popup replaces the previous one on every call. Its two items are named
        /// "LeftFolder" and "RightFolder", which ShowLeftFolder and ShowRightFolder use to find
        /// them again. A missing folder gets the drive type stored in the job's instance settings,
        /// defaulting to 0, and the localized not-available suffix.
        /// </summary>
        private void CreatePopupMenu(string leftFolder, string rightFolder)
        {
            // Create popup menu, and register it
            this.m_PopupFromCode = new ButtonItem();

            ButtonItem sourceItem = new ButtonItem("LeftFolder");
            sourceItem.Text = leftFolder;
            sourceItem.Click += new System.EventHandler(this.ShowLeftFolder);

            if (Directory.Exists(leftFolder))
            {
                MDriveType driveType = DriveImageHelper.Instance.GetDriveType(leftFolder);
                sourceItem.Image = DriveImageHelper.Instance.GetDevice16x16Image(driveType);
            }
            else if (mSelectedDestinationActivityPanel != null)
            {
                JobInfo info = mSelectedDestinationActivityPanel.JobInfo;
                string instancePath = ConfigManager.Instance.PathToConfig(@"instances\" + info.Id.ToString() + ".xml");
                Settings settings = new Settings("", instancePath);                

                MDriveType driveType = (MDriveType)settings.GetSettingInt("Instance", "LeftDriveType", 0);
                sourceItem.Image = DriveImageHelper.Instance.GetDevice16x16Image(driveType);
                sourceItem.Text = string.Format("{0} - {1}", leftFolder, resourcesFormStrings.GetString("DestinationNotAvailable.Text"));
            }
            m_PopupFromCode.SubItems.Add(sourceItem);

            ButtonItem targetItem = new ButtonItem("RightFolder");
            targetItem.Text = rightFolder;
            targetItem.Click += new System.EventHandler(this.ShowRightFolder);

            if (Directory.Exists(rightFolder))
            {
                MDriveType driveType = DriveImageHelper.Instance.GetDriveType(rightFolder);
                targetItem.Image = DriveImageHelper.Instance.GetDevice16x16Image(driveType);
            }
            else if (mSelectedDestinationActivityPanel != null)
            {
                JobInfo info = mSelectedDestinationActivityPanel.JobInfo;
                string instancePath = ConfigManager.Instance.PathToConfig(@"instances\" + info.Id.ToString() + ".xml");
                Settings settings = new Settings("", instancePath);

                MDriveType driveType = (MDriveType)settings.GetSettingInt("Instance", "RightDriveType", 0);
                targetItem.Image = DriveImageHelper.Instance.GetDevice16x16Image(driveType);
                targetItem.Text = string.Format("{0} - {1}", rightFolder, resourcesFormStrings.GetString("DestinationNotAvailable.Text"));
            }
            m_PopupFromCode.SubItems.Add(targetItem);
        }

        /// <summary>
        /// Reads the folder text back from the popup, not from the sender. A not-available suffix
        /// does not matter because only the root is used: "E:\Backup - not available" still gives
        /// "E:\".
        /// </summary>
        private void ShowLeftFolder(object sender, EventArgs e)
        {
            ButtonItem menu = sender as ButtonItem;
            if (menu == null) return;

            ButtonItem item = (ButtonItem)m_PopupFromCode.SubItems["LeftFolder"];

            if (item != null && item.Text != null)
            {
                // This opens the drive's recycle folder, not the folder itself, and only if it
                // exists. "E:\Backup\Photos" leads to "E:\_Gartelix\RecycleBin".
                string recyclebin_path = GetRecycleBinPath(Directory.GetDirectoryRoot(item.Text));
                if (Directory.Exists(recyclebin_path))
                {
                    Shell32.ShellExecuteA(0, "explore", recyclebin_path, null, null, 1);
                }
            }
        }

        /// <summary>
        /// Mirror of ShowLeftFolder for the "RightFolder" entry.
        /// </summary>
        private void ShowRightFolder(object sender, EventArgs e)
        {
            ButtonItem menu = sender as ButtonItem;
            if (menu == null) return;

            ButtonItem item = (ButtonItem)m_PopupFromCode.SubItems["RightFolder"];
            if (item != null && item.Text != null)
            {
                string recyclebin_path = GetRecycleBinPath(Directory.GetDirectoryRoot(item.Text));
                if (Directory.Exists(recyclebin_path))
                {
                    Shell32.ShellExecuteA(0, "explore", recyclebin_path, null, null, 1);
                }
            }
        }

        /// <summary>
        /// Converts the click from form client coordinates to screen coordinates for PopupBar.
        /// </summary>
        private void mViewDeletedFilesButtonItem_MouseDown(object sender, MouseEventArgs e)
        {
            cursorPoint = PointToScreen(new Point(e.X, e.Y + 110)); //110 is aprox distance between mouse click to drop down item location
        }


        #endregion Provider Instance Popup Bar


        private void mDotNetBarManager_PopupShowing(object sender, EventArgs e)
        {
            ButtonItem menuItemClicked = sender as ButtonItem;           
        }

        /// <summary>
        /// Activated and Deactivate keep IsActive in step with whether this window has focus.
        /// </summary>
        private void MainForm2_Activated(object sender, System.EventArgs e)
        {
            isActive = true;
        }

        private void MainForm2_Deactivate(object sender, EventArgs e)
        {
            isActive = false;
        }

        /// <summary>
        /// Pairs with DoUpdateCounts(true) in Load, turning count updates off for every controller.
        /// </summary>
        private void MainForm2_FormClosed(object sender, FormClosedEventArgs e)
        {
            DoUpdateCounts(false);
        }


        /// <summary>
        /// Share plans open settings on tab 0 and every other task on tab 1.
        /// </summary>
        private void mChangeSelectedSettingsButtonItem_Click(object sender, EventArgs e)
        {  
            DBG.INFO("GartelixMain::mChangeSelectedSettingsButtonItem() - Change Selected Settings button selected");
            if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Share)
            {
                DoChangeSelectedSettings(0);
            }
            else
            {
                DoChangeSelectedSettings(1);
            }
        }

        /// <summary>
        /// The tab number is passed to the shell as given; mEditButtonItem_Click sends -1. With no
        /// selection the user gets the localized message and nothing opens.
        /// </summary>
        public void DoChangeSelectedSettings(int selectedTab)
        {
            if (mSelectedDestinationActivityPanel == null)
            {
                System.Windows.Forms.MessageBox.Show(this, resourcesFormStrings.GetString("BackupDestination.Text"));
                return;
            }

            Guid messageSinkControllerId = mSelectedDestinationActivityPanel.MessageSinkController.GetMessageSinkId();
            mShell.DoChangeSelectedSettings(selectedTab, messageSinkControllerId);
        }

        public SharePlanPanel2 GetSelectedSharePlanPanel()
        {
            return ((SharePlanPanel2)mMainJobListPanel.GetSelectedPanel());
        }

        private void mCreateSubscribeButtonItem_Click(object sender, EventArgs e)
        {
            // call the Subscribe Wizard            
            if (this.mDelegateLaunchSubscribeWizard != null)
            {
                this.BeginInvoke(this.mDelegateLaunchSubscribeWizard);
            }
            else
            {
                DBG.ERROR("mDelegateLaunchSubscribeWizard is invalid");
            }
            ((Control)mMainJobListPanel).Focus();
        }

        public void UpdateAutoDeleteCheck(bool bChecked)
        {
            ButtonItem menuItemAutoDelete = (ButtonItem)mDotNetBarManager.GetItem("mAutoDeleteMenuItem");
            menuItemAutoDelete.Checked = bChecked;
        }

        #region Pause Shares
        /// <summary>
        /// Both methods end with mPauseStatusText holding the localized Paused text read in the
        /// constructor.
        /// </summary>
        public void ShowPauseSharesOption()
        {
            SetPausedText();
        }

        public void SetPausedText()
        {
            DBG.INFO("GartelixMain::SetPausedText() - Setting to generic Paused text");
            mPauseStatusText = mPausedText;
        }

        /// <summary>
        /// false means the plan is paused, so the button offers Resume; the labels are fixed
        /// English strings, and the images are the pause/resume pair loaded in Load.
        /// </summary>
        public void SetPauseShareButtonText(bool setTextToPause)
        {
            if (!setTextToPause)
            {
                mPauseShareButton.Text = "Resume";                
                mPauseShareButton.Image = mResumeAllSyncsImage;
            }
            else
            {
                mPauseShareButton.Text = "Pause";                
                mPauseShareButton.Image = mPauseAllSyncsImage;
            }
        }
        #endregion

        /// <summary>
        /// Opens the shell's settings view with tab -1.
        /// </summary>
        private void mEditButtonItem_Click(object sender, EventArgs e)
        {
            DBG.INFO("GartelixMain::mChangeSelectedSettingsButtonItem() - Change Selected Settings button selected");
            DoChangeSelectedSettings(-1);
        }

        private bool UpdateLocal()
        {
            bool retVal = false;
            return retVal;
        }

        /// <summary>
        /// Plays the selected share's download folder in the photo player. The folder, theme and
        /// share name come from the controller's settings file. A missing or unset folder gives a
        /// warning box instead, because the null default fails Directory.Exists.
        /// </summary>
        private void PlayPhotosScreenSaver()
        {            
            if (mSelectedDestinationActivityPanel == null)
            {
                return;
            }

            Guid messageSinkControllerId = mSelectedDestinationActivityPanel.MessageSinkController.GetMessageSinkId();

            IMessageSinkController msc = AutoShareShell.Instance.Facade.GetEngineController().GetMessageSinkControllerById(messageSinkControllerId);
            if (msc == null)
            {
                DBG.ERROR("Failed to get the specified message sink controller");
                return;
            }

            string path = msc.PathToSettings();
            Settings settings = new Settings(string.Empty, path);
            string downloadFolder = settings.GetSettingStr("ProviderSettings", "DownloadFolder", null);
            string theme = settings.GetSettingStr("ProviderSettings", "PhotoPlayerTheme", "");            
            string shareName = settings.GetSettingStr("ProviderSettings", "ShareName", "");
            if (Directory.Exists(downloadFolder))
            {
                try
                {
                    string path_screensaver_exe = ConfigManager.Instance.InstallDir + "\\FenveRia.exe";

                    ProcessStartInfo start = new ProcessStartInfo(path_screensaver_exe);
                    // The trailing backslash is trimmed because a backslash just before the
                    // closing quote would be read as an escaped quote: "C:\Photos\" is passed as
                    // /d "C:\Photos".
                    start.Arguments = "/d " + "\"" + downloadFolder.TrimEnd('\\') + "\"";
                    if (theme != "")
                    {
                        // Quotes are stripped from the theme so it cannot end the quoted argument
                        // early; a theme "Dark" adds /sn "Dark". Launch errors are swallowed.
                        start.Arguments = start.Arguments + " /sn \"" + theme.Replace("\"", string.Empty).TrimEnd('\\') + "\"";
                    }

                    Process.Start(start);
                }
                catch
                {
                }
            }
            else
            {
                string message = string.Format("There are no photos are available to play for \"{0}\" share", shareName);                
                System.Windows.Forms.MessageBox.Show(message, "Play Photo Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }        
        }

        /// <summary>
        /// Hidden key combinations on the logo: Ctrl+Shift opens the settings dialog modally,
        /// Alt+Shift opens MainShareForm. The second test runs after the dialog closes and reads
        /// the keys again.
        /// </summary>
        private void mGartelixPictureBox_Click(object sender, EventArgs e)
        {
            if (Keyboard.ShiftKey && Keyboard.ControlKey)
            {
                Galvilix.Utility.AutoShareSettings sharesettings = new Galvilix.Utility.AutoShareSettings();
                sharesettings.ShowDialog();
            }

            if (Keyboard.AltKey && Keyboard.ShiftKey)
            {
                Gartelix.Client.AutoShare.New_UI.MainShareForm mainshareform = new Gartelix.Client.AutoShare.New_UI.MainShareForm();
                mainshareform.Show();
            }
        }

        /// <summary>
        /// Builds a gallery login URL that redirects to user/share, each part URL-encoded, so a
        /// user "my user" becomes "my+user". Unless the ShowFacebookInBackgroundMessage setting is
        /// false (default True), a dialog asks first; OK opens the browser and can store False so
        /// later clicks open it directly. Errors, including a missing selection, are logged.
        /// </summary>
        private void mFaceBookButtonItem_Click(object sender, EventArgs e)
        {
            // mSelectedDestinationActivityPanel is null when list has 0 items
            SharePlanPanel2 panel = (mMainJobListPanel.GetSelectedPanel() as SharePlanPanel2);
            try
            {
                string encryptedUserName = System.Web.HttpUtility.UrlEncode(ConfigManager.Instance.UserName);
                string encryptedShareName = System.Web.HttpUtility.UrlEncode(panel.MessageSinkController.GetName());
                string sharePath = encryptedUserName + "/" + encryptedShareName;

                string url = ConfigManager.Instance.Gallery_Base_Url + "/login?redirect=/" + sharePath;
                
                if (System.Convert.ToBoolean(ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.Reg, "Behavior", "ShowFacebookInBackgroundMessage", bool.TrueString)))
                {
                    PostSharingOnFacebook dlg = new PostSharingOnFacebook();
                    DialogResult result = dlg.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        InternetBrowser.LaunchBrowser(url);
                        if (dlg.DontShow)
                        {
                            ConfigManager.Instance.SaveSettingStr(ConfigManager.ConfigFile.Reg, "Behavior", "ShowFacebookInBackgroundMessage", bool.FalseString);
                        }
                    }
                }
                else
                {
                    InternetBrowser.LaunchBrowser(url);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("mFaceBookButtonItem_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// The button is set to the state the plan will have after PauseOrResumeSharePlan toggles
        /// it; resuming also turns off AutoSubscription.
        /// </summary>
        private void mPauseShareButton_Click(object sender, EventArgs e)
        {            
            SharePlanPanel2 panel = (SharePlanPanel2)mMainJobListPanel.GetSelectedPanel();

            if (panel.MessageSinkController.IsPaused())
            {
                // resume                
                ConfigManager.Instance.AutoSubscription = false;

                SetPauseShareButtonText(true); // Pause               
            }
            else
            {
                // pause                                
                SetPauseShareButtonText(false); // Resume
            }
            panel.PauseOrResumeSharePlan();
            ((Control)mMainJobListPanel).Focus();
        }

        /// <summary>
        /// Runs the three shell start-up steps in this order: server utilities, the XMPP client,
        /// then job verification. From another thread they are queued with BeginInvoke and this
        /// method returns before they run.
        /// </summary>
        public void RestoreClientStatus()
        {
            // Restore Sharing Circles
            MethodInvoker mi = null;

            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = delegate()
                    {                        
                        this.mShell.LoadGartelixServerUtilities();
                        this.mShell.LoadXmppClient();
                        this.mShell.DoVerifySyncJobs();
                    };
                }
                this.BeginInvoke(mi);                
            }
            else
            {
                this.mShell.LoadGartelixServerUtilities();
                this.mShell.LoadXmppClient(); 
                this.mShell.DoVerifySyncJobs();
            }
        }

        private void mCommonShareInfoGroup_Click(object sender, EventArgs e)
        {
            Console.WriteLine("mCommonShareInfoGroup_Click");
        }

        private void mCommonShareInfoGroup_EnabledChanged(object sender, EventArgs e)
        {
            Console.WriteLine("mCommonShareInfoGroup_EnabledChanged");
        }

        private void mProviderInstanceGroup_ExpandChange(object sender, System.EventArgs e)
        {
        }

        private void mCommonShareInfoGroup_ExpandChange(object sender, System.EventArgs e)
        {
        }

        private void MainForm2_Resize(object sender, EventArgs e)
        {
            Console.WriteLine("MainForm2_Resize");
        }

        /// <summary>
        /// The tab mapping is the reverse of the settings button's: Share opens tab 1 and Backup
        /// tab 0.
        /// </summary>
        private void mShareItemsButtonItem_Click(object sender, EventArgs e)
        {
            DBG.INFO("GartelixMain::mChangeSelectedSettingsButtonItem() - Change Selected Settings button selected");
            if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Share)
            {
                DoChangeSelectedSettings(1);
            }
            if (mSelectedDestinationActivityPanel.Task == AutoShareTask.Backup)
            {
                DoChangeSelectedSettings(0);
            }
        }

        /// <summary>
        /// Sends the shell one ShareSummary (share name and owner) per panel, in list order, for
        /// the reattach dialog.
        /// </summary>
        private void mRestoreSharingCircles_Click(object sender, EventArgs e)
        {
            ArrayList shareSummaryArray = new ArrayList();

            foreach (SharePlanPanel2 p in mMainJobListPanel.Controls)
            {
                string shareName = p.GetShareName();
                string shareOwner = p.GetShareOwner();
                ShareSummary ss = new ShareSummary(shareName, shareOwner);
                shareSummaryArray.Add(ss);
            }
            mShell.DoShowReattachSharingCirclesDialog(shareSummaryArray);
        }

        /// <summary>
        /// Seeds the feed with a single welcome item whose wording depends on whether a user name
        /// is configured; as the only item it gives the 50-pixel feed panel.
        /// </summary>
        private void InitShareFeed()
        {
            JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.Source);

            StringBuilder feedIntroduction = new StringBuilder();
            if (string.IsNullOrEmpty(ConfigManager.Instance.UserName))
            {
                feedIntroduction.Append("Welcome to ElvaRo - UNREGISTERED");
            }
            else
            {
                feedIntroduction.AppendFormat("Welcome to ElvaRo. Please wait... Retrieving news for you.");
            }

            ShareFeed shareFeed = new ShareFeed();
            shareFeed.NewsText = feedIntroduction.ToString();
            shareFeed.EventCode = (int)ShareFeedEventType.DEFAULT;
            AddToShareListBox(shareFeed, true);
        }

        /// <summary>
        /// Only acts while the welcome item is the single entry; the text is changed in place and
        /// the list repainted, and any error is ignored. Once real feeds replace it, this does
        /// nothing.
        /// </summary>
        public void UpdateUnregisteredShareFeed()
        {
            try
            {
                if (mShareFeedListBox.Items.Count == 1)
                {
                    ListBoxImageItem item = (ListBoxImageItem)mShareFeedListBox.Items[0];
                    string itemDetails = item.Details;

                    if (itemDetails.Contains("Welcome to ElvaRo - UNREGISTERED"))
                    {
                        item.Details = itemDetails.Replace("UNREGISTERED", "REGISTERED");
                        mShareFeedListBox.Invalidate();
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// From another thread this uses Invoke, so the caller waits until the list is rebuilt. A
        /// null or empty list keeps the current items. Each sorted feed is inserted at the top, so
        /// the display order is the reverse of the comparer's: sorted A, B, C shows C, B, A.
        /// </summary>
        public void PopulateShareFeeds(ArrayList shareFeeds)
        {
            MethodInvoker mi = null;

            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = delegate()
                    {                        
                        if (shareFeeds != null && shareFeeds.Count > 0)
                        {
                            mShareFeedListBox.SuspendLayout();
                            shareFeeds.Sort(new ShareFeedComparer());
                            mShareFeedListBox.Items.Clear();
                            foreach (ShareFeed feed in shareFeeds)
                            {
                                AddToShareListBox(feed, true);
                            }
                            mShareFeedListBox.ResumeLayout();
                        }
                    };
                }
                this.Invoke(mi);                
            }
            else
            {
                if (shareFeeds != null && shareFeeds.Count > 0)
                {
                    mShareFeedListBox.SuspendLayout();
                    shareFeeds.Sort(new ShareFeedComparer());
                    mShareFeedListBox.Items.Clear();
                    foreach (ShareFeed feed in shareFeeds)
                    {
                        AddToShareListBox(feed, true);
                    }
                    mShareFeedListBox.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Builds one feed row: an owner and share label when both are set, the feed text with a
        /// relative age when it has a timestamp, an avatar or event icon, and click behavior by
        /// event type. The item is inserted at the top or appended, then the feed panel is resized.
        /// </summary>
        public void AddToShareListBox(ShareFeed shareFeed, bool bOnTop)
        {                        
            string shareOwnerAndShareName = string.Empty;
            
            if (!string.IsNullOrEmpty(shareFeed.ShareOwner) && !string.IsNullOrEmpty(shareFeed.ShareName))
            {
                shareOwnerAndShareName = string.Format("{0} - {1}", shareFeed.ShareOwner, shareFeed.ShareName);
            }
            string checkDisplay = shareFeed.ToString();

            if (shareFeed.TimeStamp > 0)
            {
                long unixStamp = System.Convert.ToInt64(shareFeed.TimeStamp);
                int timeZoneOffset = 0;
                DateTime current = DateTime.Now;
                // The "zz" format gives the offset in whole hours with a sign, such as "+05" or
                // "-08", so only whole hours are added: an offset of +05:30 adds 5. If parsing
                // fails the offset stays 0.
                Int32.TryParse(current.ToString("zz"), out timeZoneOffset);

                // The timestamp is read as seconds since 1970-01-01, then moved by the hour
                // offset.
                DateTime timestamp = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(unixStamp);                
                timestamp = timestamp.AddHours(timeZoneOffset);

                if (unixStamp > 0)
                {
                    string relativeTime = DateUtility.Instance.GetDaysFormat(timestamp);
                    checkDisplay = checkDisplay + string.Format("  - {0}", relativeTime);
                }
            }
             
            // The avatar may be downloaded synchronously here; without one, the icon is chosen by
            // event type.
            Image img = GetUserAvatar(shareFeed.ShareOwner);
            if (img == null)
            {
                img = GetShareFeedImage(shareFeed.EventCode);
            }            
            // Invitations get blue detail text; every other event uses black.
            ListBoxImageItem item = new ListBoxImageItem(shareFeed.EventCode, shareOwnerAndShareName, checkDisplay, img, Color.Black, ((shareFeed.EventCode == (int)ShareFeedEventType.INVITATIONS) ? Color.Blue : Color.Black));
            // Invitations are handled by a single click, everything else by double-click.
            switch (shareFeed.EventCode)
            {
                case (int)ShareFeedEventType.INVITATIONS:
                    item.ClickEnabled = true;
                    item.ToolTip = "Click to join the Sharing Circle";
                    break;
                default:
                    item.ToolTip = "Double-Click to view the Sharing Circle";
                    break;
            }

            // Click handlers and GetShareFeedIndexByTimeStamp read the ShareFeed back from Tag.
            item.Tag = shareFeed;

            if (bOnTop)
            {
                mShareFeedListBox.Items.Insert(0, item);
            }
            else
            {
                mShareFeedListBox.Items.Add(item);
            }

            // the ExpandableSplitter control and its event handler will expand/collapse as needed
            if (mShareFeedListBox.Items.Count == 0)
            {
                expandableSplitter1.Expanded = false;
            }
            else if (mShareFeedListBox.Items.Count == 1)
            {
                // One item gives a 50-pixel-high feed panel, two or more give 175, and the
                // splitter expands in both cases.
                mShareFeedPanelEx.Size = new Size(mShareFeedPanelEx.Size.Width, 50);
                expandableSplitter1.Expanded = true;
            }
            else
            {
                mShareFeedPanelEx.Size = new Size(mShareFeedPanelEx.Size.Width, 175);
                expandableSplitter1.Expanded = true;
            }
        }

        /// <summary>
        /// Returns a 48x48-bounded avatar for the owner, cached as &lt;owner&gt;.jpg in the Avatar
        /// folder under UserDataDir. A cached file is loaded directly; otherwise it is downloaded
        /// to a temp file and copied into the cache. An empty owner, a rejected name, or any
        /// failure gives null, and the caller then falls back to the event icon.
        /// </summary>
        private Image GetUserAvatar(string shareOwner)
        {
            Image avatarImage = null;

            try 
            {
                if(string.IsNullOrEmpty(shareOwner)) 
                { 
                    return avatarImage;
                }

                string avatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, "Avatar");
                if(!Directory.Exists(avatarPath)) 
                {
                    Directory.CreateDirectory(avatarPath);
                }

                string filename = string.Format("{0}.jpg", shareOwner);
                string fullname = string.Format("{0}\\{1}", avatarPath, filename);

                // The root ends with a separator so a sibling folder such as "Avatar2" cannot pass
                // the prefix test. An owner like "..\other" resolves outside the folder and is
                // rejected.
                string avatarRoot = Path.GetFullPath(avatarPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!Path.GetFullPath(fullname).StartsWith(avatarRoot, StringComparison.OrdinalIgnoreCase))
                {
                    DBG.ERROR("ProviderInstance::GetProfileImage - Invalid avatar name: " + shareOwner);
                    return avatarImage;
                }

                if (File.Exists(fullname))
                {
                    avatarImage = LoadImage(fullname, 48, 48);
                }
                else
                {
                    string downloadfile = Path.GetTempFileName();
                    string URL = string.Format("{0}/pic/{1}?frame=1", AutoShareSettingsManager.Instance.DownloadUrl, shareOwner);
                    
                    try
                    { 
                        bool success = true;
                        using (WebClientManager mywebviewer = new WebClientManager())
                        {
                            success = mywebviewer.DoDownloadFile(URL, downloadfile, filename, 0, null, 3);
                        }
                            
                        if (success)
                        {
                            if (File.Exists(fullname))
                            {
                                // File.Copy without overwrite throws when the target exists, so
                                // any old file is deleted first.
                                File.Delete(fullname);
                            }
                            File.Copy(downloadfile, fullname);
                            avatarImage = LoadImage(fullname, 48, 48);
                        }
                    } 
                    catch (Exception ex) 
                    {
                        DBG.ERROR("ProviderInstance::GetProfileImage - Error Msg: " + ex.Message);
                        avatarImage = null;
                    }
                }
            }
            catch (Exception ex) 
            {
                DBG.ERROR("ProviderInstance::GetProfileImage - Error Msg: " + ex.Message);
                avatarImage = null;
            }
            return avatarImage;
        }

        /// <summary>
        /// Scales the image to fit within width x height, keeping its aspect ratio, using the
        /// smaller of the two ratios and truncating. A 200x100 image into 48x48 uses 0.24 and gives
        /// 48x24; a 24x24 image is enlarged to 48x48. A file that is not an image falls back to its
        /// shell icon; any failure returns null.
        /// </summary>
        private Image LoadImage(string imageFilename, int width, int height)
        {
            Image retImg;

            try
            {                
                Icon icon = null;
                Image theSourceImage = null;
                try
                {
                    theSourceImage = Image.FromFile(imageFilename);
                }
                catch
                {
                    theSourceImage = null;
                }
                
                if (theSourceImage != null)
                {
                    int originalWidth = theSourceImage.Width;
                    int originalHeight = theSourceImage.Height;
                                                            
                    int destWidth = width;
                    int destHeight = height;

				    double percentWidth = ((double)destWidth / (double)originalWidth);
                    double percentHeight = ((double)destHeight / (double)originalHeight);

                    double percent = percentWidth <= percentHeight ? percentWidth : percentHeight;
                    originalWidth = (int)(originalWidth * percent);
                    originalHeight = (int)(originalHeight * percent);

                    // A very thin source can truncate to a zero size: 1000x10 gives 48x0, the
                    // Bitmap constructor throws, and the catch returns null.
                    retImg = new Bitmap(originalWidth, originalHeight);
                    Graphics grPhoto = Graphics.FromImage(retImg);
                    grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    grPhoto.DrawImage(theSourceImage, 0, 0, originalWidth, originalHeight);
                    grPhoto.Dispose();
                    // Image.FromFile keeps the file locked until disposed; disposing here lets
                    // GetUserAvatar delete and replace the cached file later.
                    theSourceImage.Dispose();      
                }
                else
                {
                    // Fallback when the file cannot be read as an image; the same fit-to-box
                    // scaling is applied to the large shell icon.
                    icon = ExtractIcon.GetFileIcon(imageFilename, ExtractIcon.IconSize.Large, false);
                    theSourceImage = icon.ToBitmap();
                    

                    int originalWidth = icon.Width;
                    int originalHeight = icon.Height;

                    int destWidth = width;
                    int destHeight = height;

                    double percentWidth = ((double)destWidth / (double)originalWidth);
                    double percentHeight = ((double)destHeight / (double)originalHeight);

                    double percent = percentWidth <= percentHeight ? percentWidth : percentHeight;
                    originalWidth = (int)(originalWidth * percent);
                    originalHeight = (int)(originalHeight * percent);

                    retImg = new Bitmap(originalWidth, originalHeight);
                    Graphics grPhoto = Graphics.FromImage(retImg);
                    grPhoto.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    grPhoto.DrawImage(theSourceImage, 0, 0, originalWidth, originalHeight);
                    grPhoto.Dispose();
                    icon.Dispose();  
                }                               
            }
            catch (Exception)
            {                
                retImg = null;
            }

            return retImg;
        }

        

        /// <summary>
        /// Maps each event code to its bundled icon; codes not listed get the default feed image.
        /// </summary>
        private Image GetShareFeedImage(int eventCode)
        {
            Image retImage = null;

            switch (eventCode)
            {
                case (int)ShareFeedEventType.JOINED:
                case (int)ShareFeedEventType.SHARE_START:
                    {
                        retImage = FormStrings.sharefeed_join;
                    }
                    break;

                case (int)ShareFeedEventType.UNJOINED:
                case (int)ShareFeedEventType.SHARE_END:
                    {
                        retImage = FormStrings.sharefeed_remove;
                    }
                    break;

                case (int)ShareFeedEventType.USER_UPLOAD:
                case (int)ShareFeedEventType.USER_NEW:
                case (int)ShareFeedEventType.ADMIN_NEW:
                    {
                        retImage = FormStrings.sharefeed_uploading;
                    }
                    break;

                case (int)ShareFeedEventType.COMMENTS:
                    {
                        retImage = FormStrings.sharefeed_comment;
                    }
                    break;                

                case (int)ShareFeedEventType.FAV:
                    {
                        retImage = FormStrings.sharefeed_star;
                    }
                    break;
                case (int)ShareFeedEventType.TAG:
                    {
                        retImage = FormStrings.sharefeed_tag;
                    }
                    break;

                case (int)ShareFeedEventType.INVITATIONS:
                    {
                        retImage = FormStrings.user_invite;
                    }
                    break;
                default:
                    {
                        retImage = FormStrings.sharefeed_default;
                    }
                    break;
            }
            return retImage;
        }

        /// <summary>
        /// Updates only the first panel whose owner equals the news user name exactly, with case
        /// counting; an error on one panel is logged and the scan moves on.
        /// </summary>
        public void UpdateUserProfileImage(ShareUserNews userNews)
        {
            string shareOwner = userNews.UserName;

            if (!string.IsNullOrEmpty(shareOwner))
            {
                foreach (SharePlanPanel2 p in mMainJobListPanel.Controls)
                {
                    try
                    {
                        string s = p.GetShareOwner();
                        if (!string.IsNullOrEmpty(s))
                        {
                            if (s == shareOwner)
                            {
                                p.LoadAndUpdateProfileImage(userNews);
                                break;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DBG.INFO(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Single clicks act only on clickable items, which AddToShareListBox enables for
        /// invitations only. An invitation is processed unless a local job already has the same
        /// name or the shell's invitation dialog is already showing.
        /// </summary>
        private void mShareFeedListBox_Click(object sender, EventArgs e)
        {
            try 
            { 
                if (mShareFeedListBox.SelectedItems.Count > 0)
                {
                    ListBoxImageItem thisItem = (ListBoxImageItem)mShareFeedListBox.SelectedItem;
                    if (thisItem != null)
                    {
                        if (thisItem.ClickEnabled)
                        {   
                            ShareFeed shareFeed = (ShareFeed)thisItem.Tag;
                            if (shareFeed != null)
                            {
                                switch (shareFeed.EventCode)
                                {
                                    case (int)ShareFeedEventType.INVITATIONS:
                                        {
                                            // make sure this is not in our local sharing circle list
                                            JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.Source);
                                            
                                            bool sharingAlreadyExists = false;
                                            foreach (JobInfo job in jobs)
                                            {
                                                string name = job.Name;
                                                // Names are compared with ==, so the match is exact
                                                // and case-sensitive.
                                                if (job.Name == shareFeed.ShareName)
                                                {
                                                    sharingAlreadyExists = true;
                                                    break;
                                                }
                                            }

                                            if (!sharingAlreadyExists)
                                            {
                                                ShareUserNews userNews = shareFeed.GetShareUserNewsObject();                                            
                                                if (!mShell.InvitationNotificationDlgVisible)
                                                {
                                                    mShell.DoProcessInvitationRequest(userNews);                                                    
                                                }
                                            }
                                            else
                                            {
                                                DBG.INFO(string.Format("Share [{0}] Already Created!", shareFeed.ShareName));
                                            }
                                        }
                                        break;

                                    default:
                                        {
                                        }
                                        break;
                                }
                            }                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.Message);
            }           
        }

        /// <summary>
        /// The index is checked when the removal actually runs, which for other threads is after
        /// BeginInvoke has queued it. Only the upper bound is checked, so an index of -1 reaches
        /// RemoveAt, which throws.
        /// </summary>
        public void RemoveShareFeedByIndex(int index)
        {
            MethodInvoker mi = null;

            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = delegate()
                    {                        
                        if (index < mShareFeedListBox.Items.Count)
                        {
                            mShareFeedListBox.Items.RemoveAt(index);
                        }
                    };
                }
                this.BeginInvoke(mi);
            }
            else
            {
                if (index < mShareFeedListBox.Items.Count)
                {
                    mShareFeedListBox.Items.RemoveAt(index);
                }
            }
        }

        /// <summary>
        /// Double-click opens a browser page for every item except invitations. The item Id is the
        /// event code given to ListBoxImageItem in AddToShareListBox. The gallery-login item opens
        /// the settings page signed with OAuth from the configured consumer and access credentials,
        /// and only when a user name is set; other items open their feed's target link.
        /// </summary>
        private void mShareFeedListBox_DoubleClick(object sender, EventArgs e)
        {
            // Share Feed - Browser launches

            try
            {
                if (mShareFeedListBox.SelectedItems.Count > 0)
                {
                    ListBoxImageItem thisItem = (ListBoxImageItem)mShareFeedListBox.SelectedItem;
                    if (thisItem != null)
                    {                        
                        if (thisItem.Id != (int)ShareFeedEventType.INVITATIONS)
                        {
                            if (thisItem.Id == (int)ShareFeedEventType.LOGIN_TO_GALLERY)
                            {
                                if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                                {
                                    string url = string.Format("{0}/settings/index", ConfigManager.Instance.Gallery_Base_Url);

                                    string targetLink_customUrlEncoded = HttpConnect.UrlEncoding(url);
                                    if (!string.IsNullOrEmpty(targetLink_customUrlEncoded))
                                    {
                                        string token = string.Empty;
                                        string token_secret = string.Empty;
                                        HttpConnect hc = new HttpConnect(AutoShareSettingsManager.Instance.ServerUrl);
                                        string authorization = string.Empty;
                                        string header64 = string.Empty;
                                        if (hc.GenerateOAuthSignature(targetLink_customUrlEncoded, "GET", ConfigManager.Instance.ConsumerKey, ConfigManager.Instance.ConsumerSecret, ConfigManager.Instance.AccessToken, ConfigManager.Instance.AccessTokenSecret, out header64, out authorization))
                                        {
                                            DBG.INFO(string.Format("Request Token = {0}, Request Token Secret = {1}", token, token_secret));
                                            // The signed URL is the encoded target, the OAuth
                                            // header parameters, and the URL-encoded signature
                                            // appended as oauth_signature; the browser opens only
                                            // if signing succeeded.
                                            Uri targetLink = new Uri(targetLink_customUrlEncoded + "?" + header64 + "&oauth_signature=" + System.Web.HttpUtility.UrlEncode(authorization));
                                            InternetBrowser.LaunchBrowser(targetLink.OriginalString);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                ShareFeed shareFeed = (ShareFeed)thisItem.Tag;
                                if (shareFeed != null)
                                {
                                    string targetLink_customUrlEncoded = HttpConnect.UrlEncoding(shareFeed.TargetLink);
                                    if (!string.IsNullOrEmpty(targetLink_customUrlEncoded))
                                    {
                                        InternetBrowser.LaunchBrowser(targetLink_customUrlEncoded);
                                    }
                                } 
                            }
                        }                        
                    }            
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }

        // method will return index of ticker message
        // returns -1 if ticker message not exists. 
        public int GetShareFeedIndexByTimeStamp(long timeStamp)
        {
            // Only invitation items are compared; the first with the exact timestamp wins. Every
            // item added through AddToShareListBox carries its ShareFeed in Tag, which the cast
            // here depends on.
            int retIndex = -1;

            if (mShareFeedListBox.Items.Count > 0)
            {
                for (int i = 0; i < mShareFeedListBox.Items.Count; i++)
                {
                    ListBoxImageItem thisItem = (ListBoxImageItem)mShareFeedListBox.Items[i];
                    ShareFeed shareFeed = (ShareFeed)thisItem.Tag;

                    if (shareFeed.EventCode == (int)ShareFeedEventType.INVITATIONS)
                    {
                        if (shareFeed.TimeStamp == timeStamp)
                        {
                            retIndex = i;
                            break;
                        }
                    }
                }
            }

            return retIndex;
        }

        #region Process Indicator
        /// <summary>
        /// Switches the form between the wait and default cursor; from another thread the change is
        /// queued with BeginInvoke, so it takes effect after UI work queued before it.
        /// </summary>
        public void UpdateProcessIndicator(bool bShow)
        {
            MethodInvoker mi = null;

            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = delegate()
                    {                        
                        if (bShow)
                        {                            
                            this.Cursor = Cursors.WaitCursor;
                        }
                        else
                        {
                            this.Cursor = Cursors.Default;
                        }
                    };
                }
                this.BeginInvoke(mi);
            }
            else
            {
                if (bShow)
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                else
                {
                    this.Cursor = Cursors.Default;
                }
            }
        }
        #endregion Process Indicator

        /// <summary>
        /// Marshals the status to onlineStatusCtrl1 on the UI thread in the same way as
        /// UpdateProcessIndicator.
        /// </summary>
        public void UpdateServerStatusIndicator(Galvilix.Utility.ConfigManager.ServerStatus status)
        {
            MethodInvoker mi = null;

            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = delegate()
                    {
                        onlineStatusCtrl1.SetServerStatus(status);
                    };
                }
                this.BeginInvoke(mi);
            }
            else
            {
                onlineStatusCtrl1.SetServerStatus(status);
            }
        }

        private void mShowAlertsMenuItem_Click(object sender, EventArgs e)
        {
            
        }
        
	}
}
