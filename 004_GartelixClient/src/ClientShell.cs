using System;
using System.Collections;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using Galvilix.Utility;

using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Gartelix.Client
{
	/// <summary>
	/// Summary description for ClientShell.
	/// </summary>
    [System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
    public abstract class ClientShell
	{
        /// <summary>
        /// Called only from EnableDpiAware, which catches the failure where the export is missing.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool SetProcessDPIAware();

        /// <summary>
        /// Floating point control word access from the C runtime, called once in the constructor
        /// inside a try because the library may be absent.
        /// </summary>
        [DllImport("msvcrt.dll")]
        private static extern int _controlfp(int IN_New , int IN_Mask );
        // floating point control word flags to mask out exceptions
        private const int _MCW_EW = 0x0008001f;
        private const int _EM_INVALID = 0x00000010;


		/// <summary>
		/// Null until DoMain creates it, and disposed in DoMain's finally block once
		/// Application.Run returns.
		/// </summary>
		protected IGartelixClientFacade    mFacade;
        #region Configuration Settings
        /// <summary>
        /// Settings file for BMU (default).
        /// </summary>
        private Settings mBackupSettings;
        /// <summary>
        /// Settings file for user preferences.
        /// </summary>
        private Settings mUserSettings;
        #endregion

		#region Accesors
		/// <summary>
		/// Facade
		/// </summary>
		public IGartelixClientFacade Facade
		{
			get { return mFacade; }
		}
        /// <summary>
        /// Default settings file
        /// </summary>
        public Settings BackupSettings
        {
            get { return mBackupSettings; }
        }
        /// <summary>
        /// User prefs settings file
        /// </summary>
        public Settings UserSettings
        {
            get { return mUserSettings; }
        }
        #endregion

        /// <summary>
        /// Only read when DoMain catches a TypeInitializationException, to build the corrupted
        /// installation message.
        /// </summary>
        private ResourceManager resourcesFormStrings = new ResourceManager("Gartelix.Client.FormStrings", Assembly.GetExecutingAssembly());

		#region Construction
		/// <summary>
		/// Default protected constructor
		/// </summary>
		protected ClientShell()
		{
            // Using this API on vista means that we want to receive WM_DPICHANGED events
            // and we will be resizing our UI correctly with respect to the user's dpi 
            // settings
            if (System.Environment.OSVersion.Version.Major >= 6)
            {
                // The constructor runs before Run, so DPI awareness is set before any window
                // exists.
                DBG.INFO("Enabling Application DPI aware");
                EnableDpiAware();
            }

            //
            // Setup Language-Specific resource
            //
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

            //
            // We cannot simply say that +/-inf is BAD because 
            // due to float rounding errors, it is possible to get those intermediate 
            // in an otherwise good calculation. I hate floats.
            // 
            // If the calculation overflows or underflows -AND- we set _EM_INVALID the control systems will catch this
            // which we will then convert into an Exception rather than using Nan and +-Inf.
            // 
            // The side-affect to setting _EM_INVALID is that if your app *intentionally* wants to work with
            // Nan/inf you'll throw an exception rather that having it return a Nan.
            // 
            // The solution for now is to mask out the active exception so that we don't throw when encountering
            // a Nan or +-Inf that simply passes through without being nefarious.
            // msvcrt is Windows only: where it is missing (Mono) the FPU keeps its default masks.
            try { _controlfp(_MCW_EW, _EM_INVALID ); } catch (Exception) { DBG.INFO("_controlfp not available"); }
		}
		#endregion

		#region Run
		/// <summary>
		/// Run the application
		/// </summary>
		/// <param name="args"></param>
		protected void Run(string[] args)
		{
			//
			// eat all unhandled exceptions from other non-GUI threads
			//
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			
			//
			// eat all unhandled exceptions from the gui thread and send to debug
			//
			Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            //
            // Name main thread for debugging purposes
            //
			if (Thread.CurrentThread.Name == null)
			{
				// A thread name can be set only once, so the null check avoids an
				// InvalidOperationException if something already named this thread.
				Thread.CurrentThread.Name = "Main";
			}

            //
            // Enforcing single app instance
            //
            string appId = ConfigurationManager.AppSettings["ApplicationIdentifier"];
            string productName = ConfigurationManager.AppSettings["ProductName"];
            DBG.INFO(productName + " Main() - Application Identifier: " + appId);
            // The instance is held for the whole of DoMain, including Application.Run, and
            // released only when the UI exits.
            using (SingleInstance si = new SingleInstance(appId))
            {
                if (si.IsSingleInstance)
                {
                    //
                    // Initailize the app
                    //
                    this.DoMain(args);
                }
                else
                {
                    // Only the first holder of appId runs DoMain; a later launch calls
                    // RaiseOtherProcess and returns without building a UI.
                    si.RaiseOtherProcess();
                }
            }
		}

        /// <summary>
        /// Initialize the shell
        /// </summary>
		/// <param name="args"></param>
        protected virtual void DoMain(string[] args)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT &&
                (Environment.OSVersion.Version.Major >= 5 && Environment.OSVersion.Version.Minor > 0))
            {
                // Both calls must come before any window is created;
                // SetCompatibleTextRenderingDefault throws InvalidOperationException once a window
                // exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }

            // I don't know why, but if this is removed the server won't talk to the client
            // until the client is brought to the foreground and something (i.e. processing a window
            // message) needs to happen.  I wasted a huge chunk of time trying to figure out why the client 
            // wasn't recieving events, only to find out it was due to Idle!
            Application.DoEvents();

            // Only TypeInitializationException is caught here; anything else leaves Run, but the
            // finally block still disposes the facade.
            try
            {
                //
                // parse arguments
                //
                ArgumentsParser.Parse(args);
                ArgumentsParser options = new ArgumentsParser(args);

                //
                // Core init work.
                //
                Initialize();

                //
                // Create the shell facade
                //
                mFacade = new GartelixClientFacade();

                //
                // and finally, run
                //
                Application.Run(CreateMainWindow(args));			
            }
            catch (System.TypeInitializationException ex)
            {
                DBG.ERROR(ex.ToString());
                // The {0} placeholder in the resource string receives the "App Name" setting.
                string message = string.Format(resourcesFormStrings.GetString("mCorruptedInstallation.Text"), ConfigurationManager.AppSettings["App Name"]);
                MessageBox.Show(null, message, resourcesFormStrings.GetString("mCorruptedInstallationCaption.Text"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The facade is still null if argument parsing or Initialize threw before it was
                // created.
                if (mFacade != null)
                {
                    mFacade.Dispose();
                }
            }
        }

        /// <summary>
        /// Public and static so it can be called without a shell instance; any failure is logged or
        /// ignored, never thrown.
        /// </summary>
        public static void EnableDpiAware()
        {
            try
            {
                bool retVal = SetProcessDPIAware();
                if (!retVal)
                {
                    DBG.ERROR("SetProcessDPIAware() returned false");
                }
            }
            catch (Exception)
            {
                // ignore this since setting the application to be dpi aware is done via a manifest so we would just
                // get a dllentrypointnotfound exception
            }
        }
        #endregion

        /// <summary>
        /// Called only after the facade exists, so a subclass may use Facade while building its
        /// main window.
        /// </summary>
        protected abstract Form CreateMainWindow(string[] args);

		#region Initialization
		/// <summary>
		/// Initialize the application
		/// </summary>
		protected virtual void Initialize()
		{
            DBG.INFO("Beginning initialization");
            
            //
            // Initialize remoting and load settings
            //
            DBG.INFO("Initializing remoting...");
            // Remoting is registered before settings load. A missing "Remoting Name" throws
            // ConfigurationException, which DoMain does not catch.
            this.InitializeRemoting();
			DBG.INFO("Loading Settings");
			this.LoadSettings();
		}

        private void InitializeRemoting()
        {
            BinaryServerFormatterSinkProvider provider = new BinaryServerFormatterSinkProvider();
            provider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider cprovider = new BinaryClientFormatterSinkProvider();
            Hashtable properties = new Hashtable();

            // Required setting: a missing value or an empty string both throw.
            string name = ConfigurationManager.AppSettings["Remoting Name"];
            if (name == null || name.Length == 0)
            {
                throw new ConfigurationException("Missing required setting in app.config: 'Remoting Name'");
            }
            string pipe = ConfigurationManager.AppSettings["Remoting Name"];
            if (pipe == null || pipe.Length == 0)
            {
                throw new ConfigurationException("Missing required setting in app.config: 'Remoting Name'");
            }
            // "name" is the channel name and "portName" the IPC pipe name.
            properties["name"] = name;
            properties["portName"] = pipe;
            // added to support vista service->user security
            System.Security.Principal.SecurityIdentifier worldSid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
            // authorizedGroup takes an account name rather than a SID. Translating the well-known
            // World SID gives the local name of that group, which differs between Windows
            // languages.
            string worldAccount = worldSid.Translate(typeof(System.Security.Principal.NTAccount)).ToString();
            properties["authorizedGroup"] = worldAccount;

            properties["exclusiveAddressUse"] = false;

            DBG.INFO("ClientShell::InitializeRemoting() - Remoting channel/port name = " + properties["name"].ToString() + ", Account name = " + worldAccount);

            // Both client and server sink providers are given, so this process can receive
            // remoting calls as well as make them.
            IpcChannel ipcChannel = new IpcChannel(properties, cprovider, provider);
            ChannelServices.RegisterChannel(ipcChannel);
        }

        /// <summary>
		/// Load the settings file.
		/// </summary>
		private void LoadSettings()
		{
			// load the main settings file
			mBackupSettings = new Galvilix.Utility.Settings(String.Empty, 
                ConfigManager.Instance.PathToConfig("config\\BackMeUp.xml"));
            
            // load the user preferences settings file.
			mUserSettings = new Galvilix.Utility.Settings(String.Empty, 
                ConfigManager.Instance.PathToUserData("UserPrefs.xml"));
		}
		#endregion

		#region Event handling
        /// <summary>
        /// Event handler for unhandled application exceptions
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
		protected void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			//
			// send to debug
			//
			DBG.ERROR("ClientShell::Application_ThreadException() - " + e.Exception.ToString());

            //
            // Ignore external exceptions (not sure what these are from yet)
            //
            if (e.Exception is System.Runtime.InteropServices.ExternalException)
            {
                // The type test also matches subclasses of ExternalException, such as COMException
                // and Win32Exception.
                DBG.INFO("ClientShell::Application_ThreadException() - Ignoring System.Runtime.InteropServices.ExternalException");
                return;
            }

            //
            // Ignore arithmetic exceptions since this is typically cause when a floating point exception 
			// being thrown because of some spyware hooking the floating point exception callback.  The OS
			// default is by design and I guess other applications had same problems with those users so MS
			// gave every app the means to mask out the floating point exception bits in the CPU
            //
            if (e.Exception is System.ArithmeticException)
            {
                // This also matches DivideByZeroException and OverflowException, so those are
                // logged and dropped as well.
                DBG.INFO("ClientShell::Application_ThreadException() - Arithmetic exception: spyware installed?");
                return;
            }

            //
            // Ignore this one because there are places where our client can still access the facade/server after the UI has shut down
            // (for example when Window message pump isn't running, or when we user Invoke).
            if (e.Exception is System.ObjectDisposedException)
            {
                // Returning keeps the application running; only exceptions not filtered above
                // reach the report dialog and the exit.
                DBG.INFO("ClientShell::Application_ThreadException() - ObjectDisposed exception: Trying to access a non-existent item");
                return;
            }

            //
            // Ask the user if he wants to send the crash report
            //
            try
            {
                ErrorReportForm erform = new ErrorReportForm(e.Exception);
                DialogResult result = erform.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    erform.Report.UserDescription = erform.Report.Description;
                    erform.Report.Submit();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception)
            {
                DBG.ERROR("ClientShell::Application_ThreadException() - Unable to send error report");
            }

            // Reached whether the report was sent, declined or failed to send.
            Application.Exit();
		}
		#endregion
		
		#region Exception Handler
		/// <summary>
		/// Global unhandled exception handler
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			// send to debug
			DBG.ERROR("ClientShell::CurrentDomain_UnhandledException() - " + e.ExceptionObject.ToString());

            //
            // Ignore ThreadAbortException exceptions - A thread abort is a means to exit a thread.
            //
            if (e.ExceptionObject is System.Threading.ThreadAbortException)
            {
                // Every return in this handler only skips the report dialog. Unlike the UI thread
                // handler, this one never calls Application.Exit.
                DBG.INFO("ClientShell::CurrentDomain_UnhandledException() - A thread is aborting: " + e.ExceptionObject.ToString());
                return;
            }

            //
            // Ignore arithmetic exceptions since this is typically cause when a floating point exception 
            // being thrown because of some spyware hooking the floating point exception callback.  The OS
            // default is by design and I guess other applications had same problems with those users so MS
            // gave every app the means to mask out the floating point exception bits in the CPU
            //
            if (e.ExceptionObject is System.ArithmeticException)
            {
                DBG.INFO("ClientShell::CurrentDomain_UnhandledException() - Arithmetic exception: spyware installed?");
                return;
            }

            //
            // Ignore IO exceptions.  Probably have removable media pulled out.
            //
            if (e.ExceptionObject is System.IO.IOException)
            {
                DBG.INFO("ClientShell::CurrentDomain_UnhandledException() - IO exception: " + e.ExceptionObject.ToString());
                return;
            }

            if (e.ExceptionObject is System.Net.WebException)
            {
                // Logged at verbose level only, although the message text says IO exception.
                DBG.VERBOSE("ClientShell::CurrentDomain_UnhandledException() - IO exception: " + e.ExceptionObject.ToString());
                return;
            }

            //
            // Ask the user if he wants to send the crash report
            //
            try
            {
                // ExceptionObject is typed as object. If it is not an Exception, the cast throws,
                // and the catch below logs it as a failed report.
                ErrorReportForm erform = new ErrorReportForm((Exception)e.ExceptionObject);
                DialogResult result = erform.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    erform.Report.UserDescription = erform.Report.Description;
                    erform.Report.Submit();
                    Cursor.Current = Cursors.Default;
                }
            }
            catch (Exception)
            {
                DBG.ERROR("ClientShell::CurrentDomain_UnhandledException() - Unable to send error report");
            }
		}
		#endregion
	}
}
