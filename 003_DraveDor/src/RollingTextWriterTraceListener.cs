/*
 * Writes trace output to a dated log file derived from a base file name, in the base file's
 * directory. On construction it deletes .log files there last written 14 or more days ago, closes
 * any writer the base class holds, and opens the dated file for appending.
 */
namespace DraveDor
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.Text;

	public class RollingTextWriterTraceListener : TextWriterTraceListener
	{
		private string mBaseName;
		private DateTime mCurrentDate;
		private string mCurrentName;

		public RollingTextWriterTraceListener(string filename) : base(filename)
		{
			mBaseName = filename;
			RotateLog();
		}

		private void RotateLog()
		{
			// delete out of data log files
			CleanLogs();
			Close();
			mCurrentDate = System.DateTime.Today;
			mCurrentName = CurrentLogFileName(mBaseName, mCurrentDate);
			// open the new log file
			try {
				Writer = new StreamWriter(mCurrentName, true);
				System.IO.FileInfo file = new System.IO.FileInfo(mCurrentName);
				// hide this log file
				file.Attributes |= System.IO.FileAttributes.System;
			} catch (Exception) {}
		}

		/// <summary>
		/// If the logs are older than 2 weeks then
		/// delete them
		/// </summary>
		private void CleanLogs()
		{
			// Matches every .log file in the directory, not only this listener's; a file last
			// written 15 days ago gives modified plus 14 days earlier than now, so CompareTo is
			// negative and the file is deleted.
			string[] names = Directory.GetFiles(Path.GetDirectoryName(mBaseName), "*.log");
			foreach (string name in names) {
				DateTime modifiedOn = System.IO.File.GetLastWriteTime(name);
				DateTime now = modifiedOn.Add(TimeSpan.FromDays(14));
				if (now.CompareTo(System.DateTime.Now) < 1) {
					try {
						System.IO.File.Delete(name);
						WriteLine(System.DateTime.Now.ToString() + " - Log file deleted: " + name);
					} catch {}
				}
			}
		}

		public static string CurrentLogFileName(string baseName, DateTime date)
		{
			StringBuilder builder = new StringBuilder();
			// Month and day are not zero-padded, so month 5 and day 3 give "-5-3.log", appended
			// after the whole base name, extension included.
			builder.AppendFormat("{0}-{1}-{2}-{3}.log", baseName, date.Year, date.Month, date.Day);
			return builder.ToString();
		}
	}
}
