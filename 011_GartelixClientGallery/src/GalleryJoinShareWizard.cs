/*
 * Hosts a JoinSharingCircleCtrl in the middle panel of a borderless dialog. The control's
 * "enable"/"disable" notifications switch the Join button on and off. Clicking Join copies the
 * control's chosen share and download folder into public fields and closes the dialog with OK,
 * while Cancel closes it with Cancel. OnSetStatusMessage runs progress updates on the UI thread to
 * drive the progress bar and status label. Left-button presses on the header and status label drag
 * the window.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    public partial class GalleryJoinShareWizard : DevComponents.DotNetBar.Office2007Form
    {
        public JoinSharingCircleCtrl mJoinSharingCircleCtrl;

        /// <summary>
        /// Backing delegate for the OnNotifyStatus event declared in the designer half of this
        /// class.
        /// </summary>
        private NotifyStatusHandler statusNotifierCallback;

        /// <summary>
        /// Set true on a "SUCCESS" message and false on "FAIL" in OnSetStatusMessage.
        /// </summary>
        private bool mIsCreated = false;

        public enum StatusMessageIconType
        {
            IconLoading,
            IconInfo,
            IconError
        };

        /// <summary>
        /// Filled only by the Join click, just before the dialog closes with OK, so callers should
        /// read it after ShowDialog returns OK.
        /// </summary>
        public ShareSummary SelectedShareSummary; 

        public string DownloadFolder = string.Empty;

        public GalleryJoinShareWizard(Hashtable joinedShareDetails)
        {
            InitializeComponent();

            this.mJoinSharingCircleCtrl = new JoinSharingCircleCtrl(joinedShareDetails);
            // Subscribed here so the control's notifications can enable or disable the Join
            // button.
            this.mJoinSharingCircleCtrl.OnNotifyStatus += new NotifyStatusHandler(mJoinSharingCircleCtrl_OnNotifyStatus);
            this.mJoinSharingCircleCtrl.Dock = DockStyle.Fill;
            mMiddlePanel.Controls.Add(mJoinSharingCircleCtrl);
        }

        private void mJoinSharingCircleCtrl_OnNotifyStatus(string message, object paramList, int current, int total)
        {
            // Only the exact strings "enable" and "disable" have an effect; any other message is
            // ignored.
            switch (message)
            {
                case "enable":
                    {
                        btnBackOrNext.Enabled = true;
                        break;
                    }
                case "disable":
                    {
                        btnBackOrNext.Enabled = false;
                        break;
                    }
            }
        }

       
        private void HighlightFinishButton()
        {
        }

        private void HighlightNextButton()
        {
        }

        public void ShowStatus(string text, bool bShow, StatusMessageIconType iconType)
        {
            switch (iconType)
            {
                case StatusMessageIconType.IconLoading:
                    {
                        this.mLoadingImage.Image = Resource.green_glow;
                        break;
                    }
                case StatusMessageIconType.IconInfo:
                    {
                        this.mLoadingImage.Image = Resource.infoIcon;
                        break;
                    }
                // No image is assigned for errors, so the icon shown last stays in place.
                case StatusMessageIconType.IconError:
                    {
                        break;
                    }
            }

            this.mLoadingImage.Visible = bShow;
            this.mStatusCtrl.LabelText = text;
            // Pumps pending messages so the new label and icon repaint even while the UI thread is
            // busy with other work.
            Application.DoEvents();
        }

        private void UpdateButtonText()
        {
            
        }

        /// <summary>
        /// Can be called from a worker thread. Invoke runs the delegate synchronously on the UI
        /// thread, and any exception is logged rather than passed to the caller.
        /// </summary>
        public void OnSetStatusMessage(string message, object paramList, int current, int total)
        {
            MethodInvoker invoker = null;
            try
            {
                if (invoker == null)
                {
                    invoker = delegate
                       {
                           if (message == "SUCCESS")
                           {
                               mIsCreated = true;
                           }
                           else if (message == "FAIL")
                           {
                               this.mIsCreated = false;
                           }
                           else
                           {
                               // Maximum is updated before Value is checked against it. With total
                               // 10 and current 4, Maximum becomes 10 and Value 4. With current
                               // 12, Value is left unchanged, because a value above Maximum would
                               // make ProgressBar throw.
                               if (this.mStatusProgress.Maximum != total)
                               {
                                   this.mStatusProgress.Maximum = total;
                               }
                               if (current <= this.mStatusProgress.Maximum)
                               {
                                   this.mStatusProgress.Value = current;
                               }

                               ShowStatus(message, true, StatusMessageIconType.IconLoading);

                           }
                       };
                }
                this.Invoke(invoker);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        private void btnBackOrNext_Click(object sender, EventArgs e)
        {
            this.SelectedShareSummary = mJoinSharingCircleCtrl.SelectedShareSummary;
            this.DownloadFolder = mJoinSharingCircleCtrl.DownloadFolder;
            // DialogResult is set before Close so that ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancelOrNext_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }


        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            // Releasing mouse capture and then sending WM_NCLBUTTONDOWN with HT_CAPTION makes
            // Windows treat the press as a title-bar drag, which lets this borderless form be
            // moved.
            Win32Util.SendMessage(this.Handle, Win32Util.WM_NCLBUTTONDOWN, Win32Util.HT_CAPTION, 0);
        }

        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            { this.MoveWindow(); }
        }
    }
}
