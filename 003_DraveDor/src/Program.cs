/*
 * Runs a command-line helper that performs one action chosen by its first argument: stopping
 * processes named in app settings, deleting a per-user application data folder, or opening a web
 * page, with one page address read from the registry. Every action logs through DBG, whose
 * AddListener must run first so messages reach the rolling log file. DBG.Emit writes a one-time
 * header before the first message and filters each message against the DebugLevel trace switch.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DraveDor
{
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread] static void Main (string[] args)
		{
			// Init log
			try {
				// Failure to set up the file listener is ignored so the chosen action still runs;
				// messages then go only to whatever trace listeners are already registered.
				DBG.AddListener("DraveDor.exe.log");
			}
			catch {}

			try {
				// With no arguments, args[0] throws IndexOutOfRangeException, which the outer
				// catch logs as an error; an unrecognised first argument does nothing.
				if (args[0] == "--k") {
					// Shut down processes.
					Process[] processes = Process.GetProcessesByName(ConfigurationManager.AppSettings["MonitorShellWindow"]);
					foreach (Process process in processes) {
						process.Kill();
					}
					// Process.Kill only requests termination, so the three-second wait gives the
					// processes time to exit before the helper returns.
					Thread.Sleep(3000);
					DBG.INFO("Quit Gartelix Share processes.");
				} else if (args[0] == "--r") {
					// Remove "[%APPDATA%]/Gartelix/Gartelix Share" folder
					try  {
						string appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
						string gartelixPath = appDataPath + @"\Gartelix";
						appDataPath = appDataPath + @"\Gartelix\"+ConfigurationManager.AppSettings["ProductName"];
						if (Directory.Exists(appDataPath)) {
							DirectoryInfo parentDirectory = new DirectoryInfo(appDataPath);
							parentDirectory.Delete(true);
							// will only delete if there are no other gartelix clients installed and data therein
							DirectoryInfo gartelixDirectory = new DirectoryInfo(gartelixPath);
							// Directory.Delete without recursion throws if the parent folder still
							// holds anything; the catch below then logs the error and the INFO
							// message is skipped, although the product folder is already gone.
							gartelixDirectory.Delete();
						}
						DBG.INFO("Remove \""+appDataPath+"\" folder.");
					} catch (Exception e) {
						DBG.ERROR(e.ToString());
					}
				} else if (args[0] == "--l") {
					// Launch Survey page
					try {
						// A null or empty value from GetUsersValue makes Process.Start throw,
						// which the catch below logs.
						string uninstallUrl = GetUsersValue("uninstallURL");
						Process.Start(uninstallUrl);
						DBG.INFO("Launch survey page.");
					} catch (Exception e) {
						DBG.ERROR(e.ToString());
					}
				} else if (args[0] == "--u") {
					// Launch Gartelix Share user guide page
					try {
						string userguideUrl = @"http://www.vendor.example/shareuserguide/userguidep1.html";
						Process.Start (userguideUrl);
						DBG.INFO("Launch user guide page.");
					} catch (Exception e) {
						DBG.ERROR(e.ToString());
					}
				}
			} catch(Exception e) {
				DBG.ERROR(e.ToString());
			}
		}

		/// <summary>
		/// Reads a string value from the configured product key under HKEY_USERS\.DEFAULT. Returns
		/// String.Empty when the key is missing or any step throws, including a value that is not a
		/// string, and null when the key exists but has no value of that name.
		/// </summary>
		static string GetUsersValue (string name)
		{
			string value = String.Empty;
			try {
				// read prefs
				string shareSubkey = @".DEFAULT\" + ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
				using (RegistryKey shareDefaultKey = Registry.Users.OpenSubKey(shareSubkey)) {
					if (shareDefaultKey != null)
						value = (string)shareDefaultKey.GetValue(name);
				}
			}
			catch{}
			return value;
		}
	}

	/**
	 * @brief Writes the diagnostic messages.
	 */
	public class DBG
	{
		static public TraceSwitch sDebugLevel = new TraceSwitch("DebugLevel", "Debug Level");

		/// <summary>
		/// Builds the log path under the local application data folder's temp\logs subfolder and
		/// registers a rolling listener there; if that folder can't be created, no listener is
		/// added.
		/// </summary>
		public static void AddListener(string path)
		{
			String datafilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			datafilePath += @"\temp\logs";

			if (!Directory.Exists(datafilePath)) {
				try {
					Directory.CreateDirectory(datafilePath);
				}
				catch (Exception) {
					return; // log will go to stdout
				}
			}
			String datafilename = datafilePath + @"\" + path;

			RollingTextWriterTraceListener listener = new RollingTextWriterTraceListener(datafilename);
			Trace.Listeners.Add(listener);
		}


		static bool sFirstCall = true;
	          public static void INFO(string info)
		{
			Emit(TraceLevel.Info, info);
		}

		/// <summary>
		/// Writes the run header on the first call only, then writes the message only when its
		/// level is at or below the DebugLevel switch: with the switch at Warning (2), Error (1) is
		/// written and Info (3) is dropped. Each line starts with the level's first letter, such as
		/// "E" or "I".
		/// </summary>
		private static void Emit(TraceLevel level, string s)
		{
			try {
				if (sFirstCall) {
					Trace.WriteLine("");
					Trace.WriteLine("");
					Trace.WriteLine("======================================================");
					Trace.WriteLine("Path: " + Application.ExecutablePath);
					Trace.WriteLine("Version: " + Application.ProductVersion);
					Trace.WriteLine("Start Time: " + DateTime.Now.ToString());
					Trace.WriteLine("Build Version: " + VersionInfo.GetBuildVersion());
					Trace.WriteLine("======================================================");
					sFirstCall = false;
				}

				if (level <= sDebugLevel.Level) {
					Trace.WriteLine(string.Format("{0}: {1} (tid {2}) - {3}", level.ToString().Substring(0,1), DateTime.Now, Thread.CurrentThread.Name, s));
				}
			} catch (Exception e) {
				// Any failure while tracing goes to an attached debugger instead of reaching the
				// caller.
				Debugger.Log(1, "Debugger Error", e.Message);
			}        
		}

		public static void ERROR(string error)
		{
			Emit(TraceLevel.Error, error);
		}
	}
}
