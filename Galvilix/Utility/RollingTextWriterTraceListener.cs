using System;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>The name of a day's log: {base}-{year}-{month}-{day}.log.</summary>
	public static class RollingTextWriterTraceListener
	{
		/// <summary>
		/// The day's log, or the base file itself where the log is kept in one file (DBG).
		/// </summary>
		public static string CurrentLogFileName(string baseName, DateTime date)
		{
			string dated = string.Format("{0}-{1}-{2}-{3}.log", baseName, date.Year, date.Month, date.Day);
			return !File.Exists(dated) && File.Exists(baseName) ? baseName : dated;
		}
	}
}
