/*
 * Shows the server connection state as an icon beside an embossed text label, plus a tooltip when
 * the mouse hovers over the label. SetServerStatus stores the new status in mCurrentStatus, then
 * calls a Set…Status helper. If the caller is not on the UI thread, the helper queues the matching
 * update method with BeginInvoke; otherwise it runs the update directly. Each update method writes
 * an enum name into the label, picks a FormStrings image and pumps messages. Because the field is
 * written on the calling thread before a queued update runs, a hover can see the new status before
 * the label repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
    public partial class OnlineStatusCtrl : UserControl
    {
        /// <summary>
        /// Starts as CONNECTED to match the designer's initial "Connected" text and ServerOK image.
        /// Only the hover handler reads it, to choose the tooltip.
        /// </summary>
        private ServerStatus mCurrentStatus = ServerStatus.CONNECTED;

        #region constructor

        public OnlineStatusCtrl()
        {
            InitializeComponent();
        }
        #endregion

        #region server status methods

        /// <summary>
        /// May be called from any thread. The field is assigned here, on the caller's thread, while
        /// the visible change may happen later on the UI thread.
        /// </summary>
        public void SetServerStatus(ServerStatus status)
        {
            switch (status)
            {
                case ServerStatus.CONNECTED:
                    mCurrentStatus = ServerStatus.CONNECTED;
                    SetOnlineStatus();
                    break;
                case ServerStatus.DISCONNECTED:
                    mCurrentStatus = ServerStatus.DISCONNECTED;
                    SetOfflineStatus();
                    break;
                case ServerStatus.BUSY:
                    mCurrentStatus = ServerStatus.BUSY;
                    SetBusyStatus();
                    break;
                case ServerStatus.CONNECT_RESUME:
                    mCurrentStatus = ServerStatus.CONNECT_RESUME;
                    SetResumeStatus();
                    break;
                case ServerStatus.CONNECT_WAIT:
                    mCurrentStatus = ServerStatus.CONNECT_WAIT;
                    SetConnectingStatus();
                    break;
                case ServerStatus.MAINTENANCE:
                    mCurrentStatus = ServerStatus.MAINTENANCE;
                    SetMaintenanceStatus();
                    break;
                // An enum value with no case leaves both the stored status and the display
                // unchanged.
                default:
                    break;
            }
        }

        /// <summary>
        /// BeginInvoke returns without waiting, so from a worker thread this method finishes before
        /// the label changes. The other Set…Status helpers follow the same pattern.
        /// </summary>
        private void SetOfflineStatus()
        {
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(OfflineStatus));
            }
            else
            {
                OfflineStatus();
            }
        }

        private void OfflineStatus()
        {
            // The label shows the enum member's name, e.g. "DISCONNECTED", in upper case,
            // replacing the designer's mixed-case "Connected".
            embosedLabel1.LabelText = ServerStatus.DISCONNECTED.ToString();
            pictureBox1.Image = FormStrings.ServerDown;
            // DoEvents processes pending window messages, so the new text and image can paint
            // before control returns to the caller.
            Application.DoEvents();
        }

        

        private void SetOnlineStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(OnlineStatus));
            }
            else
            {
                OnlineStatus();
            }
        }

        private void OnlineStatus()
        {
            embosedLabel1.LabelText = ServerStatus.CONNECTED.ToString();
            pictureBox1.Image = FormStrings.ServerOK;
            Application.DoEvents();
        }

        private void SetBusyStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(BusyStatus));
            }
            else
            {
                BusyStatus();
            }
        }

        private void BusyStatus()
        {
            embosedLabel1.LabelText = ServerStatus.BUSY.ToString();
            // BUSY, CONNECT_RESUME and CONNECT_WAIT all use the ServerTimeout image and differ
            // only in their label text.
            pictureBox1.Image = FormStrings.ServerTimeout;
            Application.DoEvents();
        }

        private void SetResumeStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ResumeStatus));
            }
            else
            {
                ResumeStatus();
            }
        }

        private void ResumeStatus()
        {
            embosedLabel1.LabelText = ServerStatus.CONNECT_RESUME.ToString();
            pictureBox1.Image = FormStrings.ServerTimeout;
            Application.DoEvents();
        }

        private void SetConnectingStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ConnctingStatus));
            }
            else
            {
                ConnctingStatus();
            }
        }

        private void ConnctingStatus()
        {
            embosedLabel1.LabelText = ServerStatus.CONNECT_WAIT.ToString();
            pictureBox1.Image = FormStrings.ServerTimeout;
            Application.DoEvents();
        }

        private void SetMaintenanceStatus()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(MaintenanceStatus));
            }
            else
            {
                MaintenanceStatus();
            }
        }

        private void MaintenanceStatus()
        {
            embosedLabel1.LabelText = ServerStatus.DISCONNECTED.ToString();
            // Uses the same ServerDown image as the disconnected state.
            pictureBox1.Image = FormStrings.ServerDown;
            Application.DoEvents();
        }

        /// <summary>
        /// The tooltip is chosen from mCurrentStatus, not from the label text. The icon is set
        /// before Show so the tooltip header reflects the severity: Info, Warning or Error.
        /// </summary>
        private void embosedLabel1_MouseHover(object sender, EventArgs e)
        {
            switch (mCurrentStatus)
            {
                case ServerStatus.CONNECTED:
                    toolTip2.ToolTipIcon = ToolTipIcon.Info;
                    // The point is taken relative to embosedLabel1, so its Location (23, 0) within
                    // this control places the tooltip 23 px right of the label's own left edge.
                    // The tooltip disappears after 2000 ms.
                    toolTip2.Show("Connection to ElvaRo server is good.", embosedLabel1, this.embosedLabel1.Location, 2000);
                    break;
                case ServerStatus.DISCONNECTED:
                    toolTip2.ToolTipIcon = ToolTipIcon.Error;
                    toolTip2.Show("Unable to reach ElvaRo server.\nPlease check your Internet connection.", embosedLabel1, this.embosedLabel1.Location, 2000);
                    break;
                case ServerStatus.BUSY:
                    toolTip2.ToolTipIcon = ToolTipIcon.Warning;
                    toolTip2.Show("Connection to ElvaRo server is currently busy.\nSome activities may be delayed.", embosedLabel1, this.embosedLabel1.Location, 2000);
                    break;
                case ServerStatus.CONNECT_RESUME:
                    toolTip2.ToolTipIcon = ToolTipIcon.Info;
                    toolTip2.Show("Resuming connection to ElvaRo server.", embosedLabel1, this.embosedLabel1.Location, 2000);
                    break;
                case ServerStatus.CONNECT_WAIT:
                    toolTip2.ToolTipIcon = ToolTipIcon.Info;
                    toolTip2.Show("Initializing connection to ElvaRo server.", embosedLabel1, this.embosedLabel1.Location, 2000);
                    break;
                case ServerStatus.MAINTENANCE:
                    toolTip2.ToolTipIcon = ToolTipIcon.Warning;
                    toolTip2.Show("ElvaRo server is currently undergoing maintenance.\nPlease check again later.", embosedLabel1, this.embosedLabel1.Location, 2000);
                    break;
                // With an unhandled status, no tooltip is shown.
                default:
                    break;
            }

        }

        
        #endregion
    }
}
