using System;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// The receiver of the window messages that the launcher (001 BMULauncher) sends to this window
    /// and that RegisterQuitMessage registers: Open shows the manager, Share joins the share of the
    /// invitation the launcher recorded, Quit exits as the tray's Exit does.
    /// </summary>
    public partial class AutoShareMonitorShell : Form
    {
        protected override void WndProc(ref Message m)
        {
            // The ids stay 0 until Load has registered them.
            uint msg = (uint)m.Msg;
            if (msg != 0 && msg == sOpenGartelixMessage)
            {
                ShowSyncMonitor();
            }
            else if (msg != 0 && msg == sShareGartelixMessage)
            {
                DoAutoSubscriptionPlan();
            }
            else if (msg != 0 && msg == sQuitGartelixMessage)
            {
                DoExit();
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Joins the share of the invitation (.gartelix file) that the launcher recorded as
        /// "rss/{owner}/{share}", if there is one, and clears the record so it is joined once.
        /// </summary>
        private void DoAutoSubscriptionPlan()
        {
            string plan = ConfigManager.Instance.AutoSubscriptionPlan;
            if (!string.IsNullOrEmpty(plan))
            {
                // The share's name and owner are taken from the plan's path.
                AutoSubscribePlan(plan, string.Empty, string.Empty, true);
                ConfigManager.Instance.AutoSubscriptionPlan = string.Empty;
            }
        }
    }
}
