/*
 * Runs a periodic server sync on the background worker's thread: every ten minutes it checks for
 * cancellation, skips rounds while no user name is configured, and otherwise calls SyncWithServer
 * until cancelled.
 */
namespace Gartelix.Client.AutoShare
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Gartelix.Client;
    using Gartelix.Client.Gallery;
    using Galvilix.Interop;
    using Galvilix.Utility;
    using DevComponents.DotNetBar;
    using System.Threading;
    using System.ServiceProcess;
    using System.Security.Permissions;
    using Microsoft.Win32;

    public partial class AutoShareMonitorShell : Form
    {
        private void mBackgroundServerSync_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the first run records its thread; later runs keep it.
            if (BackgroundServerSyncAlias == null)
            {
                BackgroundServerSyncAlias = Thread.CurrentThread;
            }
            while (true)
            {
                DBG.INFO("BackgroundWorker - Waiting");
                // 600000 ms is ten minutes, so a cancel request can wait that long before it is
                // seen.
                Thread.Sleep(600000);
                if (mBackgroundServerSync.CancellationPending)
                {
                    e.Cancel = true;
                    DBG.INFO("BackgroundWorker - Cancelled");
                    break;
                }

                if (string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                {
                    continue;
                }

                DBG.INFO("BackgroundWorker - Begin");
                BackgroundWorker worker = sender as BackgroundWorker;
                // e.Argument must be a boxed int or the cast throws; each round overwrites the
                // previous result.
                e.Result = SyncWithServer((int)e.Argument, worker, e);
                // SyncWithServer receives e and may set Cancel itself, which ends the loop.
                if (e.Cancel)
                {
                    break;
                }
            }
            DBG.INFO("BackgroundWorker - Terminating");
            DBG.INFO("BackgroundWorker - Exiting");
        }
    }
}
