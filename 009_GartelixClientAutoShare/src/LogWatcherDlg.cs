using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// Shows the client's log and follows it: the text is read again every two seconds.
    /// </summary>
    public class LogWatcherDlg : Form
    {
        private string mLogFile;
        private TextBox mLogTextBox;
        private Timer mRefreshTimer;
        private long mLength = -1;

        public LogWatcherDlg(string logFile)
        {
            mLogFile = logFile;
            mLogTextBox = new TextBox();
            mRefreshTimer = new Timer();
            SuspendLayout();
            mLogTextBox.Dock = DockStyle.Fill;
            mLogTextBox.Multiline = true;
            mLogTextBox.ReadOnly = true;
            mLogTextBox.ScrollBars = ScrollBars.Both;
            mLogTextBox.WordWrap = false;
            mLogTextBox.Font = new Font(FontFamily.GenericMonospace, 8.25F);
            ClientSize = new Size(760, 480);
            Controls.Add(mLogTextBox);
            StartPosition = FormStartPosition.CenterScreen;
            Text = Path.GetFileName(logFile);
            ResumeLayout(false);
            mRefreshTimer.Interval = 2000;
            mRefreshTimer.Tick += new EventHandler(mRefreshTimer_Tick);
            mRefreshTimer.Start();
            LoadLog();
        }

        /// <summary>The log text shown.</summary>
        public string LogText
        {
            get { return mLogTextBox.Text; }
        }

        private void LoadLog()
        {
            try
            {
                FileInfo info = new FileInfo(mLogFile);
                if (!info.Exists || info.Length == mLength)
                {
                    return;
                }
                mLength = info.Length;
                using (FileStream stream = new FileStream(mLogFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader reader = new StreamReader(stream))
                {
                    mLogTextBox.Text = reader.ReadToEnd();
                }
                mLogTextBox.SelectionStart = mLogTextBox.TextLength;
                mLogTextBox.ScrollToCaret();
            }
            catch (IOException)
            {
                // the log is being written; the next tick reads it
            }
        }

        private void mRefreshTimer_Tick(object sender, EventArgs e)
        {
            LoadLog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mRefreshTimer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
