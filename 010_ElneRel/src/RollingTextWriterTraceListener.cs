/*
 * Trace listener that writes each day's entries to a dated log file next to the given base name.
 * The constructor calls RotateLog once, which first deletes stale .log files, then opens the dated
 * file for appending and marks it as a system file.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ElneRel
{
    /// <summary>
    /// Summary description for RollingTextWriterTraceListener.
    /// </summary>
    public class RollingTextWriterTraceListener : TextWriterTraceListener
    {
        private String mBaseName;
        private DateTime mCurrentDate;
        private String mCurrentName;

        public RollingTextWriterTraceListener(String filename) : base(filename)
        {
            mBaseName = filename;
            RotateLog();
        }

        private void RotateLog()
        {
            CleanLogs();
            this.Close();

            mCurrentDate = DateTime.Today;
            mCurrentName = CurrentLogFileName(mBaseName, mCurrentDate);

            try
            {
                this.Writer = new StreamWriter(mCurrentName, true);
                FileInfo fi = new FileInfo(mCurrentName);
                fi.Attributes |= FileAttributes.System;
            }
            catch (Exception)
            {}
        }

        private void CleanLogs()
        {
			string[] fileArray = Directory.GetFiles( Path.GetDirectoryName(mBaseName), "*.log" );

			foreach (string fileName in fileArray)
			{
				DateTime lastUpdateTime = System.IO.File.GetLastWriteTime( fileName );
				DateTime relevanceDate = lastUpdateTime.Add(TimeSpan.FromDays(14));
				// CompareTo returns -1 or 0 once fourteen days have passed since the last write,
				// so a file last written exactly fourteen days ago is also deleted; the scan
				// covers every .log file in that folder, not only this listener's.
				if (relevanceDate.CompareTo(DateTime.Now) < 1) 
				{
					try 
					{
						System.IO.File.Delete(fileName);
						this.WriteLine(DateTime.Now.ToString() + " - Log file deleted: "+ fileName);
					}
					catch { }
				}
			}
        }

        public static String CurrentLogFileName(String baseName, DateTime date)
        {
            StringBuilder sb = new StringBuilder();
            // Month and day are not zero-padded, so the seventh day of a month gives a name ending
            // in -7.log.
            sb.AppendFormat("{0}-{1}-{2}-{3}.log", baseName, date.Year, date.Month, date.Day);
            return sb.ToString();
        }
    }
}
