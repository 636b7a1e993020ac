/*
 * Starts the configured desktop executable, or hands control to a copy that is already running,
 * and also defines a branded launcher form with backup, restore and help actions. Main first
 * stores a subscription plan taken from any share-file argument in ConfigManager. It then makes
 * sure the per-user registry key exists, applies the configured UI culture and checks the OS, and
 * runs DoMain only when it holds the single-instance lock. DoMain uses
 * ConfigManager.Instance.ProductType to register window messages and pick an executable. It then
 * either messages an existing monitor window or starts the executable, guided by registry start-up
 * flags and the WMI boot time. The static message ids that DoMain registers are the shared state
 * read when those messages are sent.
 */
using System;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Configuration;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Xml;
using Microsoft.Win32;

using Galvilix.Utility;
using Galvilix.Interop;

namespace Galvilix.BMU.Tools
{
	/// <summary>
	/// Summary description for BMULauncher.
	/// </summary>
    [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public sealed class BMULauncher : System.Windows.Forms.Form 
	{
        /// <summary>
        /// Window message id from RegisterWindowMessage. It stays zero until DoMain registers a
        /// name for the current product type.
        /// </summary>
        static uint sQuitGartelixMessage;
        static uint sOpenGartelixMessage;
        static uint sShareGartelixMessage;
        /// <summary>
        /// Argument text kept for the backup button, which passes it on to LaunchApp together with
        /// mUpdateCmd.
        /// </summary>
        private string mArgString;
        private string mUpdateCmd;
        /// <summary>
        /// Static, so every instance of the form shares the last product name that DoBranding read.
        /// </summary>
        private static string mProductName;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.LinkLabel mHelpLinkLabel;
        private System.Windows.Forms.Button mBackUpNowButton;
        private System.Windows.Forms.Button mRestoreNowButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label mRestoreLabel;
        private System.Windows.Forms.Label mBackupLabel;
        private System.Windows.Forms.Label mWelcomeLabel;
        private Panel mTopPanel;
        private Panel panel1;
        private Panel mBottomPanel;
        private PictureBox mCompanyLogo;
        private PictureBox mPoweredByGartelixPic;

        /// <summary>
        /// InitializeComponent must run before DoBranding. DoBranding reads and restyles the
        /// controls it creates, and they are null before that call.
        /// </summary>
        public BMULauncher(string argString, string updateCmd)
        {
            InitializeComponent();
            mArgString = argString;
            mUpdateCmd = updateCmd;

            DoBranding();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // If base.Dispose throws, the exception is logged and not rethrown, so disposal of the
            // form never ends in an exception.
            try
            {
                base.Dispose(disposing);
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        /// <summary>
        /// Applies the branding images, colours and names on top of the designer defaults. Every
        /// call acts on controls that InitializeComponent has already built.
        /// </summary>
        private void DoBranding()
        {
            Branding branding = Branding.Instance;

            branding.SetWindowName(this, Branding.NameType.ProductName);

            branding.SetWindowIcon(this);
            branding.SetWindowBackground(this);

            branding.SetImage(this.mTopPanel, Branding.ImageType.BackupLauncherHeader);

            branding.SetAppLogo(mCompanyLogo);

            branding.SetImage(this.mPoweredByGartelixPic, Branding.ImageType.PoweredByLogo);

            branding.SetPanelImage(panelEx1);
            branding.SetButton(mBackUpNowButton);
            branding.SetButton(mRestoreNowButton);

            // Set application name in welcome message.
            mProductName = branding.GetName(Branding.NameType.ProductName);
            // The resource text is used as a format string, and {0} receives the product name.
            // Text without a placeholder stays as it is, and a stray brace would make
            // String.Format throw.
            mWelcomeLabel.Text = String.Format(mWelcomeLabel.Text, mProductName);

            // Set the link label color.
            Color lblColor = branding.GetColor(Branding.ColorType.HyperlinkText);
            // Color.Empty means the branding supplies no colour, so the designer's link colour is
            // kept.
            if (lblColor != Color.Empty)
            {
                this.mHelpLinkLabel.LinkColor = lblColor;
            }
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BMULauncher));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.mWelcomeLabel = new System.Windows.Forms.Label();
            this.mRestoreLabel = new System.Windows.Forms.Label();
            this.mBackUpNowButton = new System.Windows.Forms.Button();
            this.mBackupLabel = new System.Windows.Forms.Label();
            this.mRestoreNowButton = new System.Windows.Forms.Button();
            this.mHelpLinkLabel = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.mCompanyLogo = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.mPoweredByGartelixPic = new System.Windows.Forms.PictureBox();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mCompanyLogo)).BeginInit();
            this.panel1.SuspendLayout();
            this.mBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPoweredByGartelixPic)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            resources.ApplyResources(this.panelEx1, "panelEx1");
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Alpha = ((byte)(150));
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackColor2.Alpha = ((byte)(150));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this.panelEx1.Style.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelEx1.Style.BackgroundImage")));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;

            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.Controls.Add(this.mWelcomeLabel);
            this.panelEx2.Controls.Add(this.mRestoreLabel);
            this.panelEx2.Controls.Add(this.mBackUpNowButton);
            this.panelEx2.Controls.Add(this.mBackupLabel);
            this.panelEx2.Controls.Add(this.mRestoreNowButton);
            resources.ApplyResources(this.panelEx2, "panelEx2");
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            // 
            // mWelcomeLabel
            // 
            resources.ApplyResources(this.mWelcomeLabel, "mWelcomeLabel");
            this.mWelcomeLabel.Name = "mWelcomeLabel";
            // 
            // mRestoreLabel
            // 
            resources.ApplyResources(this.mRestoreLabel, "mRestoreLabel");
            this.mRestoreLabel.Name = "mRestoreLabel";
            // 
            // mBackUpNowButton
            // 
            this.mBackUpNowButton.BackColor = System.Drawing.SystemColors.Control;
            this.mBackUpNowButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mBackUpNowButton, "mBackUpNowButton");
            this.mBackUpNowButton.ForeColor = System.Drawing.Color.Black;
            this.mBackUpNowButton.Name = "mBackUpNowButton";
            this.mBackUpNowButton.UseVisualStyleBackColor = false;
            this.mBackUpNowButton.Click += new System.EventHandler(this.mBackUpNowButton_Click);
            // 
            // mBackupLabel
            // 
            resources.ApplyResources(this.mBackupLabel, "mBackupLabel");
            this.mBackupLabel.Name = "mBackupLabel";
            // 
            // mRestoreNowButton
            // 
            this.mRestoreNowButton.BackColor = System.Drawing.SystemColors.Control;
            this.mRestoreNowButton.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mRestoreNowButton, "mRestoreNowButton");
            this.mRestoreNowButton.ForeColor = System.Drawing.Color.Black;
            this.mRestoreNowButton.Name = "mRestoreNowButton";
            this.mRestoreNowButton.UseVisualStyleBackColor = false;
            this.mRestoreNowButton.Click += new System.EventHandler(this.mRestoreNowButton_Click);
            // 
            // mHelpLinkLabel
            // 
            resources.ApplyResources(this.mHelpLinkLabel, "mHelpLinkLabel");
            this.mHelpLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.mHelpLinkLabel.Cursor = System.Windows.Forms.Cursors.Help;
            this.mHelpLinkLabel.Name = "mHelpLinkLabel";
            this.mHelpLinkLabel.TabStop = true;
            this.mHelpLinkLabel.UseCompatibleTextRendering = true;
            this.mHelpLinkLabel.Click += new System.EventHandler(this.mHelpLinkLabel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mTopPanel, "mTopPanel");
            this.mTopPanel.Controls.Add(this.mCompanyLogo);
            this.mTopPanel.Name = "mTopPanel";
            // 
            // mCompanyLogo
            // 
            resources.ApplyResources(this.mCompanyLogo, "mCompanyLogo");
            this.mCompanyLogo.ErrorImage = null;
            this.mCompanyLogo.InitialImage = null;
            this.mCompanyLogo.Name = "mCompanyLogo";
            this.mCompanyLogo.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.mBottomPanel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.Controls.Add(this.mPoweredByGartelixPic);
            this.mBottomPanel.Controls.Add(this.mHelpLinkLabel);
            resources.ApplyResources(this.mBottomPanel, "mBottomPanel");
            this.mBottomPanel.Name = "mBottomPanel";
            // 
            // mPoweredByGartelixPic
            // 
            resources.ApplyResources(this.mPoweredByGartelixPic, "mPoweredByGartelixPic");
            this.mPoweredByGartelixPic.Name = "mPoweredByGartelixPic";
            this.mPoweredByGartelixPic.TabStop = false;
            // 
            // BMULauncher
            // 
            this.AcceptButton = this.mBackUpNowButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BMULauncher";
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.mTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mCompanyLogo)).EndInit();
            this.panel1.ResumeLayout(false);
            this.mBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPoweredByGartelixPic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

		#region Main
		/// <summary>
		/// Windows Forms and MessageBox need a single-threaded apartment on the thread that shows
		/// them.
		/// </summary>
		[STAThread]
		private static void Main(string[] args)
		{
		    // Look for any incoming .gartelix files.
            foreach (string arg in args)
            {
                DBG.INFO("JalbeNex - args - " + arg);

                // Any argument containing ".gartelix" is loaded as an XML share invitation. A
                // missing element or a bad file throws inside the try and is skipped, so start-up
                // continues.
                if (arg.Contains(".gartelix"))
                {
                    try
                    {
                        // Each argument that matches is treated as a file path and parsed on its
                        // own. A later valid file overwrites the plan stored by an earlier one.
                        XmlDocument document = new XmlDocument();
                        // With no resolver, external DTDs or entities that the file refers to are
                        // not fetched while it loads.
                        document.XmlResolver = null;
                        document.Load(arg);
                        XmlNodeList userList = document.GetElementsByTagName("User");
                        XmlNodeList shareNameNode = document.GetElementsByTagName("ShareName");
                        XmlNodeList shareUrlNode = document.GetElementsByTagName("ShareURL");

                        string user = userList[0].InnerText.Trim();
                        string shareName = shareNameNode[0].InnerText.Trim();
                        string shareURL = shareUrlNode[0].InnerText.Trim();

                        DBG.INFO("Share URL = " + shareURL);

                        string subPlan = string.Empty;

                        if (shareURL.Contains("http://"))
                        {
                            subPlan = "rss/" + user + "/" + shareName;
                        }
                        else if (shareURL.StartsWith("rss/"))
                        {
                            subPlan = shareURL;
                        }

                        if (!string.IsNullOrEmpty(subPlan))
                        {
                            ConfigManager.Instance.AutoSubscriptionPlan = subPlan;
                        }
                    }
                    catch
                    {
                    }
                }
            }

		    // Ignore exceptions trying to enable tracing messages.
            try
            {
                // Tracing is optional, so a failure here must not stop the launch.
                DBG.AddListener("JalbeNex.exe.log");
            }
            catch
            {
            }

            // Create the registry key for Gartelix
		    RegistryKey key = Registry.CurrentUser.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]);

            // The key is opened only to test that it exists. When it is missing it is created
            // under HKEY_CURRENT_USER, and both outcomes are only logged.
            using (key)
            {
                if (key == null)
                {
                    DBG.INFO("Registry Key does not exist");

                    key = Registry.CurrentUser.CreateSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]);

                    if (key != null)
                    {
                        DBG.INFO("Registry Key created successfully");
                    }
                    else
                    {
                        DBG.INFO("Registry Key creation failed");
                    }
                }
            }

			// These resource strings back the message boxes that Main shows. The UI culture is set
			// first, so the lookups return text in the configured language.
			ResourceManager rm = new ResourceManager("Galvilix.BMU.Tools.FormStrings", Assembly.GetExecutingAssembly());
			CultureInfo ci = new CultureInfo(ConfigurationManager.AppSettings["CurrentCulture"], false);
			Thread.CurrentThread.CurrentUICulture = ci;

            // On an unsupported OS, Main writes an event-log entry, shows a message and returns.
            // This is the one exit that also skips the ElneRel.exe start at the end.
            bool bOSSupported = Win32Native.IsSupportedOS();
            if (!bOSSupported)
            {
                EventLog.WriteEntry("Gartelix Share", "Operating system not supported.", EventLogEntryType.Error);
                Branding b = Branding.Instance;
                string name = b.GetName(Branding.NameType.AppShortDescription);
                MessageBox.Show(String.Format(rm.GetString("UnsupportedOperatingSystemMsg.Text"), name), rm.GetString("UnsupportedOperatingSystemCaption.Text"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string appIdentifier;
            try
            {
                appIdentifier = ConfigurationManager.AppSettings["ApplicationIdentifier"];
                DBG.INFO("Application Identifier: " + appIdentifier);

                // DoMain runs only in the process that holds the lock. A second copy in the same
                // session calls RaiseOtherProcess instead, and then still reaches the ElneRel.exe
                // start below.
                using (SingleInstance si = new SingleInstance(appIdentifier))
                {
                    if (si.IsSingleInstance)
                    {
                        DoMain(args);
                    }
                    else
                    {
                        DBG.WARNING("BMUMonitorShell::Main - another instance of Gartelix Share is already running.");
                        si.RaiseOtherProcess();
                    }
                }
            }
            catch (ApplicationException)
            {
                // An ApplicationException from this block is reported as another instance holding
                // the lock in a different user session, with a message box naming the launcher.
                DBG.ERROR("BMULauncher::Main - unable to acquire single-instance mutex. There is another instance running in a different user session.");
                EventLog.WriteEntry("Gartelix Share Launcher", "Unable to run AutoBackup Launcher because it is already running in a different user session.", EventLogEntryType.Error);
                MessageBox.Show(String.Format(rm.GetString("SingleInstanceMsg.Text"), "Gartelix Share Launcher"), String.Format(rm.GetString("SingleInstanceCaption.Text"), "Gartelix Share Launcher"));
            }
            catch (Exception e)
            {
                DBG.ERROR("BMULauncher::Main - exception creating SingleInstance: " + e.ToString()); 
            }

            // Launch the updater.
            try
            {
                // This runs whatever the single-instance outcome was, including after either catch
                // above. A missing file is skipped, and start errors are swallowed.
                string introApp = Path.Combine(ConfigManager.Instance.InstallDir, "ElneRel.exe");

                if (File.Exists(introApp))
                {
                    Process.Start(introApp);
                }
            }
            catch 
            { 
            }
        }
		#endregion

		#region DoMain
		/// <summary>
		/// Decides between signalling a running monitor window and starting the product executable.
		/// Each path writes only the log, the registry or new processes.
		/// </summary>
		private static void DoMain(string[] args)
		{
			ResourceManager rm = new ResourceManager("Galvilix.BMU.Tools.FormStrings", Assembly.GetExecutingAssembly());
			CultureInfo ci = new CultureInfo(ConfigurationManager.AppSettings["CurrentCulture"], false);
			Thread.CurrentThread.CurrentUICulture = ci;

            foreach (string arg in args)
            {
                DBG.INFO("args = " + arg);
            }

            string launchApp = null;
            string monitorShellWindowName = null;
            bool runAtStartup = true;
            Process[] shareProcess = null;

            // IsBMUInstalled returns a constant true, so IsBMUConfigured is always called here.
            if (IsBMUInstalled())
            {
                IsBMUConfigured();
            }

            try
            {
                // The machine-wide AutoStart value is read only when this setting parses as true.
                // A missing value defaults to "True". Any exception, for example a value that is
                // neither "True" nor "False", leaves runAtStartup true.
                string needToCheckAutoStart = ConfigurationManager.AppSettings["NeedToCheckAutoStart"];
                if (needToCheckAutoStart != null && needToCheckAutoStart != string.Empty && Convert.ToBoolean(needToCheckAutoStart))
                {
                    DBG.INFO("NeedToCheckAutoStart = " + needToCheckAutoStart);

                    RegistryKey key2 = Registry.LocalMachine.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]);

                    using (key2)
                    {
                        if (key2 != null)
                        {
                            string autoStart = (string)key2.GetValue("AutoStart", "True");
                            if (autoStart != null && autoStart != string.Empty)
                            {
                                runAtStartup = Convert.ToBoolean(autoStart);
                                DBG.INFO("AutoStart = " + runAtStartup);
                            }

                            key2.Close();
                        }
                    }
                }
                else
                {
                    DBG.INFO("Don't need to check if start-up is required ");
                }
            }
            catch (Exception)
            {
            }

            DBG.INFO("ProductType: " + ConfigManager.Instance.ProductType);

            // Register the Quit shell message.
            if (ConfigManager.Instance.ProductType == "Sync")
            {
                sQuitGartelixMessage = User32.RegisterWindowMessage("QuitGartelixAutoSync");
                sOpenGartelixMessage = User32.RegisterWindowMessage("OpenGartelixAutoSync");
                launchApp = "GartelixAutoSync.exe";
            }
            else if (ConfigManager.Instance.ProductType == "AutoShare")
            {
                sQuitGartelixMessage = User32.RegisterWindowMessage("QuitGartelixAutoShare");
                sOpenGartelixMessage = User32.RegisterWindowMessage("OpenGartelixAutoShare");
                sShareGartelixMessage = User32.RegisterWindowMessage("ShareGartelixAutoShare");
                launchApp = "GartelixShare.exe";

                shareProcess = Process.GetProcessesByName("GartelixShare");
            }
            else if (ConfigManager.Instance.ProductType == "Send")
            {
                sQuitGartelixMessage = User32.RegisterWindowMessage("QuitGartelixSend");
                sOpenGartelixMessage = User32.RegisterWindowMessage("OpenGartelixSend");
                launchApp = "GartelixSend.exe";

                shareProcess = Process.GetProcessesByName("GartelixSend");
            }
            else
            {
                sQuitGartelixMessage = User32.RegisterWindowMessage("QuitGartelixAutoBackup");
                sOpenGartelixMessage = User32.RegisterWindowMessage("OpenGartelixAutoBackup");
                launchApp = "GartelixBackup.exe";
            }

            // Runs before the window lookup, so the lookup happens after any monitor process has
            // been told to end.
            CheckAndQuitGartelixShare();

            // Check to see whether there is an existing BMUMonitorShell window.
            monitorShellWindowName = ConfigurationManager.AppSettings["MonitorShellWindow"];
            DBG.INFO("Monitor Shell Window: " + monitorShellWindowName);

            int hWnd = User32.FindWindow(null, monitorShellWindowName);
            // The open message is sent when a window exists and either no process check applies or
            // at least one process was found. For AutoShare, a window with no matching process
            // falls through to the launch branch.
            if (hWnd > 0 && (shareProcess == null || shareProcess.Length > 0))
            {
                DBG.INFO("Send OpenGartelixMessage to " + launchApp);
                User32.SendMessage(hWnd, BMULauncher.sOpenGartelixMessage, 0, 0);

                DBG.INFO("Send Message to Exising Window : (" + ConfigManager.Instance.AutoSubscriptionPlan + ")");
                if (!String.IsNullOrEmpty(ConfigManager.Instance.AutoSubscriptionPlan))
                {
                    // The share message goes out only when a subscription plan was recorded from a
                    // .gartelix file earlier in Main. sShareGartelixMessage is registered only for
                    // AutoShare, and stays zero for the other product types.
                    User32.SendMessage(hWnd, BMULauncher.sShareGartelixMessage, 0, 0);
                }
            }
            else if (runAtStartup)
            {
                // Both defaults are kept for products other than AutoShare, so those products
                // always launch at the check below.
                bool runAtStartupFlag = true;
                DateTime runAtStartupLastUpdateTime = DateTime.MinValue;

                // Check the registry to see whether the application should run at Windows Startup
                if (ConfigManager.Instance.ProductType == "AutoShare")
                {
                    try
                    {
                        RegistryKey key1 = Registry.CurrentUser.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]);

                        using (key1)
                        {
                            if (key1 != null)
                            {
                                string runStartupFlag = (string)key1.GetValue("RunAtStartup", "True");
                                if (runStartupFlag != null && runStartupFlag != string.Empty)
                                {
                                    runAtStartupFlag = Convert.ToBoolean(runStartupFlag);
                                    DBG.INFO("RunAtStartup = " + runAtStartupFlag);
                                }

                                // The missing-value default is DateTime.MinValue as text, so a
                                // missing value parses back to DateTime.MinValue. A value that
                                // does not parse throws, and the catch below keeps the defaults.
                                string runStartupTime = (string)key1.GetValue("RunAtStartupLastUpdate", DateTime.MinValue.ToString());
                                if (runStartupTime != null && runStartupTime != string.Empty)
                                {
                                    runAtStartupLastUpdateTime = DateTime.Parse(runStartupTime);
                                    DBG.INFO("RunAtStartupLastUpdateTime = " + runAtStartupLastUpdateTime);
                                }

                                key1.Close();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DBG.ERROR(ex.Message + " " + ex.StackTrace);
                    }
                }

                if (runAtStartupFlag)
                {
                    DBG.INFO("Try to launch " + launchApp);

                    // Rebuilds a command line from the parsed arguments. Key "a" with a bool value
                    // gives "--a  ", and key "b" with value "c" gives "--b c ".
                    StringBuilder argsBuffer = new StringBuilder();
                    HybridDictionary argsDictionary = ArgumentsParser.Parse(args);

                    foreach (string parmName in argsDictionary.Keys)
                    {
                        argsBuffer.AppendFormat("--{0} {1} ", parmName, argsDictionary[parmName].GetType() == typeof(bool) ? "" : argsDictionary[parmName]);
                    }

                    LaunchApp(argsBuffer.ToString(), string.Empty, launchApp);

                    // Returning here skips the branch below that compares against the boot time.
                    return;
                }

                // Launch anyway if the start-up setting was changed after the last boot.
                if (!runAtStartupFlag)
                {
                    // DateTime.MinValue comes back when the WMI query fails. In that case any
                    // stored update time after MinValue starts the executable.
                    DateTime lastStartTime = GetLastStartupTime();

                    // The executable starts when the start-up setting was changed after the last
                    // boot, even though the flag says not to run at start-up.
                    if (runAtStartupLastUpdateTime > lastStartTime)
                    {
                        DBG.INFO("Try to launch " + launchApp);

                        StringBuilder argsBuffer = new StringBuilder();
                        HybridDictionary argsDictionary = ArgumentsParser.Parse(args);

                        foreach (string parmName in argsDictionary.Keys)
                        {
                            argsBuffer.AppendFormat("--{0} {1} ", parmName, argsDictionary[parmName].GetType() == typeof(bool) ? "" : argsDictionary[parmName]);
                        }

                        LaunchApp(argsBuffer.ToString(), string.Empty, launchApp);
                    }
                    else
                    {
                        try
                        {
                            // RegistryKey.SetValue stores a DateTime as its string form, which is
                            // why the read above casts the value to string and parses it. A later
                            // run in the same boot session finds this stamp later than the boot
                            // time and takes the launch branch.
                            RegistryKey key3 = Registry.CurrentUser.CreateSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]);

                            using (key3)
                            {
                                if (key3 != null)
                                {
                                    key3.SetValue("RunAtStartupLastUpdate", DateTime.Now);
                                    key3.Close();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DBG.ERROR(ex.Message + " " + ex.StackTrace);
                        }
                    }
                }
            }
            else
            {
                DBG.INFO("Don't need to launch " + launchApp);
            }
		}
		#endregion

        #region Helpers
        /// <summary>
        /// Reads a CIM datetime of the form yyyymmddHHMMSS.ffffff followed by a UTC offset. It
        /// keeps the text up to three digits past the dot, so a dot at index 14 gives an
        /// 18-character string, and ".123456" becomes 123 milliseconds. The offset is dropped, so
        /// the result is the wall-clock time as written with DateTimeKind.Unspecified.
        /// </summary>
        private static DateTime ParseCIMDateTime(string wmiDate)
        {
            DateTime returnValue = DateTime.MinValue;
            // Null, or text with no dot, returns DateTime.MinValue. Fewer than three characters
            // after the dot make Substring throw.
            if (wmiDate != null && wmiDate.IndexOf('.') != -1)
            {
                string parsedDate = wmiDate.Substring(0, wmiDate.IndexOf('.') + 4);
                // Any other length, for example a dot at index 10 giving 14 characters, also
                // returns DateTime.MinValue.
                if (parsedDate.Length == 18)
                {
                    int year = Convert.ToInt32(parsedDate.Substring(0, 4));
                    int month = Convert.ToInt32(parsedDate.Substring(4, 2));
                    int day = Convert.ToInt32(parsedDate.Substring(6, 2));
                    int hour = Convert.ToInt32(parsedDate.Substring(8, 2));
                    int minute = Convert.ToInt32(parsedDate.Substring(10, 2));
                    int second = Convert.ToInt32(parsedDate.Substring(12, 2));
                    int millisecond = Convert.ToInt32(parsedDate.Substring(15, 3));
                    returnValue = new DateTime(year, month, day, hour, minute, second, millisecond);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the first Win32_OperatingSystem instance whose LastBootUpTime parses, or
        /// DateTime.MinValue when none parses or the query throws.
        /// </summary>
        private static DateTime GetLastStartupTime()
        {
            try
            {
                System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_OperatingSystem");
                foreach (System.Management.ManagementObject wmiObject in searcher.Get())
                {
                    DateTime lastUpTime = ParseCIMDateTime(wmiObject["LastBootUpTime"].ToString());
                    if (lastUpTime != DateTime.MinValue)
                    {
                        return lastUpTime;
                    }
                }

                return DateTime.MinValue;
            }
            catch (Exception e) // ManagementException on Windows; Mono has no WMI (NotImplementedException)
            {
                DBG.ERROR("An error occurred while querying for WMI data: " + e.Message);
                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Subtracts the last boot time from the current time. If several instances parse, the last
        /// one wins. A zero TimeSpan means none parsed, and query or parse exceptions reach the
        /// caller.
        /// </summary>
        private static TimeSpan GetUptime()
        {
            TimeSpan up = new TimeSpan();
            System.Management.ManagementClass lastboot = new System.Management.ManagementClass("Win32_OperatingSystem");
            System.Management.ManagementObjectCollection lastbootCollection = lastboot.GetInstances();
            foreach (System.Management.ManagementObject lbobj in lastbootCollection)
            {
                DateTime lastUpTime = ParseCIMDateTime(lbobj["LastBootUpTime"].ToString());
                if (lastUpTime != DateTime.MinValue)
                {
                    up = DateTime.Now - lastUpTime;
                }
            }
            return up;
        }

        /// <summary>
        /// Ends the monitor process only when exactly one process has that name and a window titled
        /// with the quit setting plus "_" and the user name exists. For example, setting "Q" and
        /// user "u1" give "Q_u1". Zero or several processes, or no window, leave everything
        /// running, and errors are only logged.
        /// </summary>
        private static void CheckAndQuitGartelixShare()
        {
            try
            {
                string monitorShellWindowName = ConfigurationManager.AppSettings["MonitorShellWindow"];

                string monitorShellWindowForQuit = string.Format("{0}_{1}", ConfigurationManager.AppSettings["MonitorShellWindowQuit"], Environment.UserName);
                int hWndQuit = User32.FindWindow(null, monitorShellWindowForQuit);

                Process[] processes = Process.GetProcessesByName(monitorShellWindowName);

                if (processes != null)
                {
                    int num = processes.Length;
                    if (num == 1 && hWndQuit > 0)
                    {
                        processes[0].Kill();
                        processes[0].Close();
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Launches the application to handle backup operations.
        /// </summary>
        /// <param name="argString"></param>
        /// <param name="updateCmd"></param>
        /// <param name="szGartelixApp"></param>
        private static void LaunchApp(string argString, string updateCmd, string szGartelixApp)
        {
            // The two parts are joined with a space, so an empty updateCmd leaves a trailing space
            // that the child process receives.
            string szArg = String.Format("{0} {1}", argString, updateCmd);

            string szAppPath = ConfigManager.Instance.PathToConfig(szGartelixApp);

            // With shell execute and ErrorDialog both set, a failed start shows the system error
            // dialog. A missing file is only logged and nothing starts.
            ProcessStartInfo info = new ProcessStartInfo(szAppPath);
            info.Arguments = szArg;
            info.ErrorDialog = true;

            info.UseShellExecute = true;
            info.WorkingDirectory = ConfigManager.Instance.InstallDir;

            if (File.Exists(szAppPath))
                Process.Start(info);
            else
            {
                DBG.ERROR("Application doesn't exist: " + szAppPath);
            }
        }

        /// <summary>
        /// Determines whether the backup client is installed.
        /// </summary>
        /// <returns></returns>
        private static bool IsBMUInstalled()
        {
            // This constant makes IsBMUInstalled return true on every call.
            const bool installed = true;

            return installed;
        }

        /// <summary>
        /// Determines whether the backup client is configured.
        /// </summary>
        /// <returns></returns>
        private static bool IsBMUConfigured()
        {
            // Tests for BackupRules.xml under the application data path that ConfigManager
            // resolves.
            return File.Exists(ConfigManager.Instance.AppDataPath("BackupRules.xml"));
        }
        #endregion  // Helpers

        #region Event Handlers
        /// <summary>
        /// Passes on the argument strings given to the constructor. Application.Exit follows at
        /// once, because the launched process runs independently and is not waited for.
        /// </summary>
        private void mBackUpNowButton_Click(object sender, EventArgs e)
        {
            // User wants to change backup settings.
            LaunchApp(mArgString, mUpdateCmd, "GartelixBackup.exe");
            Application.Exit();
        }

        /// <summary>
        /// The restore launcher gets no arguments. The form exits even when the executable is
        /// missing, since LaunchApp only logs that case.
        /// </summary>
        private void mRestoreNowButton_Click(object sender, EventArgs e)
        {
            // User wants to restore.
            LaunchApp("", "", "GartelixRestoreLauncher.exe");
            Application.Exit();
        }

        private void mHelpLinkLabel_Click(object sender, EventArgs e)
        {
            CheapHelp.ShowHelp(CheapHelp.GetHelpFileName());
        }
        #endregion
    }
}
