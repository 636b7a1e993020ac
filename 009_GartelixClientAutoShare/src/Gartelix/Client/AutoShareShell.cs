using System;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using Galvilix.Interop;
using Galvilix.Utility;
using System.Security.Permissions;
using System.Text;

namespace Gartelix.Client {
	/// <summary>The main entry point class for the file share shell extension client</summary>
	[PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
	public class AutoShareShell : ClientShell {
		[DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto)]
		public static extern bool SetProcessDPIAware();

		/// <summary>
		/// Windows Forms needs a single-threaded apartment for OLE features such as drag and drop,
		/// the clipboard and common dialogs.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				// A failure to open the log is ignored, and the client runs without a log file.
				DBG.AddListener("ElvaRo.exe.log");
			}
			catch
			{
				; //not worried about it failing
			}

			// If running on Windows XP or higher, then draw using cleartype
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				// This accepts version 5.1 and later. For example, 5.0 is skipped, 5.1 passes, and
				// 6.0 passes through the Major >= 6 clause.
				if ((Environment.OSVersion.Version.Major >= 5 && Environment.OSVersion.Version.Minor > 0) || Environment.OSVersion.Version.Major >= 6)
				{
					// These calls must come before any form is created, including the settings
					// dialog below.
					Application.EnableVisualStyles();
					//Turn on ClearType
					Application.SetCompatibleTextRenderingDefault(false);
				}
			}

			//Show the app config applet if the 2 keys are down
			if (Keyboard.ShiftKey && Keyboard.ControlKey)
			{
				AutoShareSettings settings = new AutoShareSettings();
				settings.ShowDialog();
			}

			StringBuilder cmdLine = new StringBuilder();

			// Each argument gets a trailing space and no quoting, so "a b" logs the same as two
			// separate arguments.
			cmdLine.AppendFormat("{0} ", Application.ExecutablePath);
			if (args.Length > 0)
			{
				foreach (string arg in args)
				{
					cmdLine.AppendFormat("{0} ", arg);
				}
			}
			DBG.INFO("Launch: " + cmdLine.ToString());

			AutoShareShell.Instance.Run(args);
		}
		/// <summary>Sets the process's DPI awareness state to be DPI aware, this can be used to prevent images from being stretched, this is invoked only when the OS is determined to be Windows Vista or later</summary>
		public static void EnableDpiAware() {
			try {
				bool isSet = SetProcessDPIAware();
				if (isSet == false)
					DBG.ERROR("SetProcessDPIAware() returned false");
			} catch (Exception) { }
		}

		/// <summary>Singleton instance</summary>
		public static readonly AutoShareShell Instance = new AutoShareShell();

		/// <summary>Construct the AutoShareShell</summary>
		protected AutoShareShell() {
			// SetProcessDPIAware only exists from version 6 on, and any call failure is swallowed
			// in EnableDpiAware.
			if (Environment.OSVersion.Version.Major >= 6) { //OS is Vista or higher
				DBG.INFO("Enabling Application DPI aware");
				EnableDpiAware();
			}
		}

		/// <summary>Construct the AutoShare main window</summary>
		/// <param name="args">commandline arguments sent to this application</param>
		/// <returns>the created AutoShare window</returns>
		protected override Form CreateMainWindow(string[] args) {
			return new AutoShare.AutoShareMonitorShell(args);
		}
	}
}
