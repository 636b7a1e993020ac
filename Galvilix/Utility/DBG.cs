using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>
	/// Writes the diagnostic messages of every part, filtered by the TraceSwitch "DebugLevel"
	/// of the program's config file.
	/// </summary>
	public static class DBG
	{
		static public TraceSwitch sDebugLevel = new TraceSwitch("DebugLevel", "Debug Level");
		static bool sFirstCall = true;

		/// <summary>Adds a log file named <paramref name="logFileName"/> under the product's "logs" folder.</summary>
		public static void AddListener (string logFileName)
		{
			string folder = ConfigManager.Instance.AppDataPath("logs");
			Directory.CreateDirectory(folder);
			StreamWriter writer = new StreamWriter(Path.Combine(folder, logFileName), true);
			writer.AutoFlush = true;
			Trace.Listeners.Add(new TextWriterTraceListener(writer));
		}

		public static void ERROR (string s) { Emit(TraceLevel.Error, s); }
		public static void WARNING (string s) { Emit(TraceLevel.Warning, s); }
		public static void INFO (string s) { Emit(TraceLevel.Info, s); }
		public static void VERBOSE (string s) { Emit(TraceLevel.Verbose, s); }

		static void Emit (TraceLevel level, string s)
		{
			try {
				if (sFirstCall) {
					sFirstCall = false;
					Trace.WriteLine("======================================================");
					Trace.WriteLine("Path: " + Application.ExecutablePath);
					Trace.WriteLine("Start Time: " + DateTime.Now.ToString());
					Trace.WriteLine("======================================================");
				}
				if (level <= sDebugLevel.Level)
					Trace.WriteLine(string.Format("{0}: {1} (tid {2}) - {3}", level.ToString().Substring(0, 1), DateTime.Now, Thread.CurrentThread.Name, s));
			} catch (Exception e) {
				Debugger.Log(1, "Debugger Error", e.Message);
			}
		}
	}
}
