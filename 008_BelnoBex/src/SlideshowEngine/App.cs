/*
 * Starts the slideshow application. It hooks a process-wide crash handler that writes a daily log
 * and shows a message, and exits if another process with the same name is running. It repairs a
 * corrupt user settings file by deleting it and exiting. It then maps command-line switches onto a
 * Window1 before covering secondary screens and starting it. The static slideshow and coverWindows
 * fields are shared with the crash handler and with CloseWindows.
 */
using System;
using System.Windows;

namespace SlideshowEngine
{
	public partial class App : Application
	{
		/// <summary>
		/// Filled by CoverOtherScreens; it is static so CloseWindows can reach it without an App
		/// instance.
		/// </summary>
		static System.Collections.Generic.List<Window> coverWindows = new System.Collections.Generic.List<Window>();
		/// <summary>
		/// Set only once startup passes the single-instance and settings checks; the crash handler
		/// tests it for null before removing file watchers.
		/// </summary>
		static Window1 slideshow = null;

		static void MyUnhandledExceptionEventHandler(object sender, UnhandledExceptionEventArgs args)
		{
			if ( slideshow != null ) {
				slideshow.RemoveFileWatchers();
			}

			// A log is written, and the message box shown, only if this folder already exists;
			// nothing here creates it.
			String strLogDirPath = System.IO.Path.Combine( System.Environment.GetFolderPath( System.Environment.SpecialFolder.ApplicationData ), @"Gartelix\Gartelix Share\logs" );

			if ( System.IO.Directory.Exists( strLogDirPath ) ) {
				DateTime today = DateTime.Today;
				// One file per day, e.g. FenveRia.exe.log-2024-3-7.log with unpadded month and
				// day; a later error the same day overwrites it.
				String logFilePath = System.IO.Path.Combine( strLogDirPath, String.Format( @"FenveRia.exe.log-{0}-{1}-{2}.log", today.Year, today.Month, today.Day ) );
				Exception e = (Exception)args.ExceptionObject;
				using ( System.IO.StreamWriter w = new System.IO.StreamWriter( logFilePath ) ) {
					w.WriteLine( "Exception.Message=" + e.Message );
					w.WriteLine( "Exception.Source=" + e.Source );
					w.WriteLine( "Exception.StackTrace=" + e.StackTrace );
				}
				MessageBox.Show( "FenveRia.exe encountered an Error: " + e.Message + "\n\nLog file: " + logFilePath );
			}
		}

		/// <summary>
		/// Compares process ids among processes sharing this one's name, and any other id means
		/// another instance exists; errors from the process query are swallowed and count as not
		/// running.
		/// </summary>
		bool IsAlreadyExecuted()
		{
			try {
				System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
				foreach ( System.Diagnostics.Process otherProc in System.Diagnostics.Process.GetProcessesByName( proc.ProcessName ) ) {
					if ( proc.Id != otherProc.Id ) {
						return true;
					}
				}
			} catch ( Exception ) {
			}
			return false;
		}

		private void Application_Startup( object sender, StartupEventArgs e )
		{
			AppDomain currentDomain = AppDomain.CurrentDomain;
			// Registered first, so exceptions during the checks and argument handling below also
			// reach the handler.
			currentDomain.UnhandledException += new UnhandledExceptionEventHandler( MyUnhandledExceptionEventHandler );

			if ( IsAlreadyExecuted() ) {
				this.Shutdown();
				return;
			}

			// Reading a setting throws ConfigurationException when user.config is corrupt; the
			// catch deletes that file in every FenveRia* folder and exits, so the next start uses
			// defaults.
			try {
				String path = SlideshowEngine.Properties.Settings.Default.DefaultImagesDirectoryPath;
			} catch ( System.Configuration.ConfigurationException ) {
				String path = System.Windows.Forms.Application.LocalUserAppDataPath;
				String fileName = System.IO.Path.GetFileName( path );
				String dir = System.IO.Directory.GetParent( path ).ToString();
				// Two levels up from the per-version folder reaches the folder holding the
				// FenveRia* entries.
				dir = System.IO.Directory.GetParent( dir ).ToString();
				String[] subDirs = System.IO.Directory.GetDirectories( dir, "FenveRia*" );
				foreach ( String subDir in subDirs ) {
					String delPath = System.IO.Path.Combine( subDir, fileName );
					delPath = System.IO.Path.Combine( delPath, "user.config" );
					try {
						System.IO.File.Delete( delPath );
					} catch ( System.Exception ) {
					}
				}
				this.Shutdown();
				return;
			}

			slideshow = new Window1();

			bool hasInvalidArgument = false;

			// Switches are matched case-insensitively; /d, /m and /sn take the next argument as
			// their value, e.g. "/m show.xml /s" sets MotionXMLFilePath to show.xml and then turns
			// on screensaver mode. A bad switch calls Shutdown, but the loop keeps reading, so
			// several errors can each show a box.
			for ( int i = 0; i < e.Args.Length; i++ ) {
				String arg = e.Args[i];
				switch ( arg.ToLower() ) {
					case "/d":
						// The pre-increment moves i onto the value, so the loop's own increment
						// then steps past it.
						if ( ( ++i ) < e.Args.Length ) {
							slideshow.ImagesDirectoryPath = e.Args[i];
						} else {
							MessageBox.Show( "No parameter specified for argument: " + arg, "Insufficient Parameter", MessageBoxButton.OK, MessageBoxImage.Error );
							hasInvalidArgument = true;
							this.Shutdown();
						}
						break;
					case "/nr":
						slideshow.IsRecursiveSearch = false;
						break;
					case "/s":
						slideshow.IsScreensaverMode = true;
						break;
					case "/m":
						if ( ( ++i ) < e.Args.Length ) {
							slideshow.MotionXMLFilePath = e.Args[i];
						} else {
							MessageBox.Show( "No parameter specified for argument: " + arg, "Insufficient Parameter", MessageBoxButton.OK, MessageBoxImage.Error );
							hasInvalidArgument = true;
							this.Shutdown();
						}
						break;
					case "/sn":
						if ( ( ++i ) < e.Args.Length ) {
							slideshow.ScenarioName = e.Args[i];
						} else {
							MessageBox.Show( "No parameter specified for argument: " + arg, "Insufficient Parameter", MessageBoxButton.OK, MessageBoxImage.Error );
							hasInvalidArgument = true;
							this.Shutdown();
						}
						break;
					default:
						MessageBox.Show( "Invalid argument: " + arg, "Invalid Argument", MessageBoxButton.OK, MessageBoxImage.Error );
						hasInvalidArgument = true;
						this.Shutdown();
						break;
				}
			}

			// Any invalid argument skips the covers and Start even though the Window1 was already
			// created.
			if ( !hasInvalidArgument ) {
				CoverOtherScreens();
				slideshow.Start();
			}
		}

		/// <summary>
		/// Each non-primary screen gets a cover window sized to its bounds in device-independent units.
		/// </summary>
		void CoverOtherScreens()
		{
			System.Windows.Forms.Screen[] screens = System.Windows.Forms.Screen.AllScreens;
			foreach ( System.Windows.Forms.Screen screen in screens ) {
				if ( screen.Primary ) {
					continue;
				}
				Window2 cover = new Window2();
				coverWindows.Add( cover );

				System.Drawing.Rectangle bounds = screen.Bounds;

				double scaleX = 1.0;
				double scaleY = 1.0;
				using ( System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd( IntPtr.Zero ) ) {
					// Converts device pixels to 96-DPI units using the desktop's DPI, e.g. at 144
					// DPI a 1920-pixel width becomes 1280.
					scaleX = 96.0 / g.DpiX;
					scaleY = 96.0 / g.DpiY;
				}

				cover.Left = bounds.Left * scaleX;
				cover.Top = bounds.Top * scaleY;
				cover.Width = bounds.Width * scaleX;
				cover.Height = bounds.Height * scaleY;

				cover.Show();
			}
		}

		/// <summary>
		/// Closes every cover window except caller, so a cover that is already closing can call
		/// this without closing itself again; the list itself is not cleared.
		/// </summary>
		public static void CloseWindows( Window caller )
		{
			foreach ( Window w in coverWindows ) {
				if ( w != caller ) {
					w.Close();
				}
			}
		}
	}
}
