/*
 * A WinForms user control that shows one share as a title row: a join or invite image, the share
 * name as an embossed label, and a count box on the right. The constructor asks the parent for a
 * message sink controller by the share's Guid and subscribes to its events; processing begin adds
 * a picture named "loading" to the right panel and processing finish removes it by that key.
 * Clicks on the label, the info image, the count box or a new-invite image all go through
 * PerformControlClick, which raises ShareTitleCtrl_ControlClicked with the summary, the join flags
 * and the parent's share list. Each timer tick shows the loading picture, stops the timer and
 * fetches a new summary on a separate thread, then returns to the UI thread to remove the picture
 * and restart the timer. Dispose removes the controller subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using Galvilix.Utility;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad;
using System.Threading;

namespace Gartelix.Client.Gallery
{
    public class ShareTitleCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.PictureBox btnJoinInvitation;
        private NumberPictureBox mShareCountCtrl;
        private System.Windows.Forms.PictureBox btnShareInfo;
        private Gartelix.Client.Gallery.EmbosedLabel embosedLabel1;
        private System.Windows.Forms.Timer mTimer;
        /// <summary>
        /// Holds the count box. While work runs it also holds a picture named "loading", which is
        /// added and removed by that name.
        /// </summary>
        private Panel mRightPanel;
        
        /// <summary>
        /// Stays null when the share Guid is empty; otherwise it is set once in the constructor
        /// from the parent's lookup.
        /// </summary>
        private IMessageSinkController mMessageSinkController = null;

        /// <summary>
        /// These delegates are kept in fields so Dispose can remove the same instances it added.
        /// The finish and notify-user handlers are removed with new delegate objects, which works
        /// because delegate removal matches on target and method.
        /// </summary>
        private ProcessingEventHandler mOnProcessingBeginDelegate;
        private ProcessingProgressEventHandler mOnProcessingProgressDelegate;
        private EngineControllerStatusChangedHandler mOnStatusChangedDelegate;
        private MessageSinkControllerNotifyDestinationStatusHandler mOnNotifyDestinationStatusDelegate;
        /// <summary>
        /// Set only when a controller exists. It points to DoNewFilesDownload.
        /// </summary>
        public DelegateNewFilesDownload mDelegateNewFilesDownload;
        public delegate void DelegateNewFilesDownload(string caption, string message, string downloadPath);

        /// <summary>
        /// Backing delegate for ShareTitleCtrl_ControlClicked. PerformControlClick invokes it
        /// directly.
        /// </summary>
        private ShareTitleCtrl_ClickEventHandler ie;

        #region Private members
        private ShareSummary mShareSummaryInfo = null;
        private System.Guid mShareGuid = System.Guid.Empty;
        private string mShareName = string.Empty;
        private string mOwnerName = string.Empty;
        /// <summary>
        /// Set when an invite is accepted. It is sent once in the click arguments and then cleared.
        /// </summary>
        private bool bJoinClicked = false;
        private Galvilix.Utility.AutoShareTask mTask;
        /// <summary>
        /// Provides the controller lookup and the share list sent with each click. IsParentControl
        /// also compares against it.
        /// </summary>
        private SharingCircleCtrl mParentCtrl = null;

        #endregion
        
        // Clean up any resources being used.
        protected override void Dispose(bool disposing) {
            // Removing the handlers stops the controller from calling into this control and from
            // keeping it reachable through its event lists.
            if (disposing) {
                if (mMessageSinkController != null) {
                    mMessageSinkController.OnProcessingBegin -= mOnProcessingBeginDelegate;
                    mMessageSinkController.OnProcessingProgress -= mOnProcessingProgressDelegate;
                    mMessageSinkController.OnStatusChanged -= mOnStatusChangedDelegate;
                    mMessageSinkController.OnNotifyDestinationStatus -= mOnNotifyDestinationStatusDelegate;
                    mMessageSinkController.OnProcessingFinish -= new ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
                    mMessageSinkController.OnNotifyUser -= new MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);
                }
                if ( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// UC DESIGNER INFO: Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareTitleCtrl));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.btnJoinInvitation = new System.Windows.Forms.PictureBox();
            this.mRightPanel = new System.Windows.Forms.Panel();
            this.mShareCountCtrl = new NumberPictureBox();
            this.btnShareInfo = new System.Windows.Forms.PictureBox();
            this.mTimer = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinInvitation)).BeginInit();
            this.mRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mShareCountCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.embosedLabel1);
            this.panelEx1.Controls.Add(this.btnJoinInvitation);
            this.panelEx1.Controls.Add(this.mRightPanel);
            this.panelEx1.Controls.Add(this.btnShareInfo);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(200, 40);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx1.Style.BorderWidth = 0;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // embosedLabel1
            //
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.White;
            this.embosedLabel1.LabelText = "Default Sample Text";
            this.embosedLabel1.Location = new System.Drawing.Point(55, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 6;
            this.embosedLabel1.ShadowTop = 7;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(110, 40);
            this.embosedLabel1.TabIndex = 9;
            this.embosedLabel1.TextLeft = 5;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 6;
            this.embosedLabel1.Click += new System.EventHandler(this.embosedLabel1_Click);
            // 
            // btnJoinInvitation
            // 
            this.btnJoinInvitation.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnJoinInvitation.Image = ((System.Drawing.Image)(resources.GetObject("btnJoinInvitation.Image")));
            this.btnJoinInvitation.Location = new System.Drawing.Point(32, 0);
            this.btnJoinInvitation.Name = "btnJoinInvitation";
            this.btnJoinInvitation.Size = new System.Drawing.Size(23, 40);
            this.btnJoinInvitation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnJoinInvitation.TabIndex = 6;
            this.btnJoinInvitation.TabStop = false;
            this.btnJoinInvitation.Click += new System.EventHandler(this.btnJoinInvitation_Click);
            // 
            // mRightPanel
            // 
            this.mRightPanel.Controls.Add(this.mShareCountCtrl);
            this.mRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mRightPanel.Location = new System.Drawing.Point(165, 0);
            this.mRightPanel.Name = "mRightPanel";
            this.mRightPanel.Size = new System.Drawing.Size(35, 40);
            this.mRightPanel.TabIndex = 10;
            // 
            // mShareCountCtrl
            // 
            this.mShareCountCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mShareCountCtrl.Image = ((System.Drawing.Image)(resources.GetObject("mShareCountCtrl.Image")));
            this.mShareCountCtrl.Location = new System.Drawing.Point(0, 0);
            this.mShareCountCtrl.Name = "mShareCountCtrl";
            this.mShareCountCtrl.Size = new System.Drawing.Size(35, 40);
            this.mShareCountCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mShareCountCtrl.TabIndex = 8;
            this.mShareCountCtrl.TabStop = false;
            this.mShareCountCtrl.Visible = false;
            this.mShareCountCtrl.Click += new System.EventHandler(this.mShareCountCtrl_Click);
            // 
            // btnShareInfo
            // 
            this.btnShareInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShareInfo.Location = new System.Drawing.Point(0, 0);
            this.btnShareInfo.Name = "btnShareInfo";
            this.btnShareInfo.Size = new System.Drawing.Size(32, 40);
            this.btnShareInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnShareInfo.TabIndex = 5;
            this.btnShareInfo.TabStop = false;
            this.btnShareInfo.Click += new System.EventHandler(this.btnShareInfo_Click);
            // 
            // mTimer
            // 
            this.mTimer.Interval = 600000;
            this.mTimer.Tick += new System.EventHandler(this.mTimer_Tick);
            // 
            // ShareTitleCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.Controls.Add(this.panelEx1);
            this.Name = "ShareTitleCtrl";
            this.Size = new System.Drawing.Size(200, 40);
            this.Leave += new System.EventHandler(this.ShareTitleCtrl_Leave);
            this.Enter += new System.EventHandler(this.ShareTitleCtrl_Enter);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinInvitation)).EndInit();
            this.mRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mShareCountCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareInfo)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Throws once the control is disposed. It returns null when the share has no Guid.
        /// </summary>
        public IMessageSinkController MessageSinkController {
            get {
                if (this.IsDisposed) {
                    throw new System.ObjectDisposedException("Object Disposed");
                }
                return mMessageSinkController;
            }
        }


        public event ShareTitleCtrl_ClickEventHandler ShareTitleCtrl_ControlClicked {

            // Synchronized on an instance accessor locks this control, so add and remove calls
            // from different threads run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { ie += value; }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { ie -= value; }

        }

        public AutoShareTask Task {
            get { return mTask; }
            set { mTask = value; }

        }

        public string ShareName {
            get { return mShareName; }
            set { mShareName = value; }
        }

        public System.Guid ShareGuid {
            get { return mShareGuid; }
            set { mShareGuid = value; }
        }

        public string OwnerName {
            get { return mOwnerName; }
            set { mOwnerName = value; }
        }

        public ShareSummary ShareSummaryInfo {
            get { return mShareSummaryInfo; }
            set { mShareSummaryInfo = value; }
        }
        
        /// <summary>
        /// InitializeComponent must run first because UpdateShareDetails writes to the designer
        /// controls. The controller must be looked up before LoadAndUpdateShareController, or no
        /// handlers get attached. An empty Guid gives no controller and a "newInvite" image. A null
        /// summary leaves OwnerName empty.
        /// </summary>
        public ShareTitleCtrl(
            SharingCircleCtrl parentCtrl, 
            string shareName,
            System.Guid shareGuid,
            ShareSummary summary, 
            AutoShareTask task) {
            InitializeComponent();                              
            if (shareGuid != System.Guid.Empty) {
                mMessageSinkController = parentCtrl.GetMessageSinkControllerById(shareGuid);
            }
            mParentCtrl = parentCtrl;
            mTask = task;
            this.ShareName = shareName;
            this.ShareGuid = shareGuid;
            this.ShareSummaryInfo = summary;
            if (summary != null) {
                this.OwnerName = summary.user_name;
            }            
            UpdateShareDetails();
            this.LoadAndUpdateShareController();                     
        }

        /// <summary>
        /// Each call made while a controller is set subscribes every handler again. The fields keep
        /// only the newest delegates, and those are the ones Dispose removes.
        /// </summary>
        public void LoadAndUpdateShareController() {
            try {
                if (this.mMessageSinkController != null) {
                    this.mOnProcessingBeginDelegate = new ProcessingEventHandler(mMessageSinkController_OnProcessingBegin);
                    this.mMessageSinkController.OnProcessingBegin += mOnProcessingBeginDelegate;
                    this.mOnProcessingProgressDelegate = new ProcessingProgressEventHandler(mMessageSinkController_OnProcessingProgress);
                    this.mMessageSinkController.OnProcessingProgress += mOnProcessingProgressDelegate;
                    this.mOnStatusChangedDelegate = new EngineControllerStatusChangedHandler(mMessageSinkController_OnStatusChanged);
                    this.mMessageSinkController.OnStatusChanged += mOnStatusChangedDelegate;
                    this.mOnNotifyDestinationStatusDelegate = new MessageSinkControllerNotifyDestinationStatusHandler(mMessageSinkController_OnNotifyDestinationStatus);
                    this.mMessageSinkController.OnNotifyDestinationStatus += this.mOnNotifyDestinationStatusDelegate;


                    this.mMessageSinkController.OnProcessingFinish += new ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
                    this.mMessageSinkController.OnNotifyUser += new MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);
                    this.mDelegateNewFilesDownload = new DelegateNewFilesDownload(this.DoNewFilesDownload);
                }
            } catch (System.Exception ex) {
                // Failures during subscription are logged and swallowed, so construction still
                // completes.
                DBG.ERROR(ex.ToString());
            }
        }


        /// <summary>
        /// The picture fills mRightPanel over the count box. Its name is the key that the finish
        /// handler and RestoreTimer remove. DoEvents lets it paint at once.
        /// </summary>
        void mMessageSinkController_OnProcessingBegin(object sender, ProcessingEventArgs args) {
            PictureBox loadingimg = new System.Windows.Forms.PictureBox();
            loadingimg.Name = "loading";
            loadingimg.Dock = System.Windows.Forms.DockStyle.Fill;
            loadingimg.Image = Resource.loading;
            loadingimg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mRightPanel.Controls.Add(loadingimg);
            Application.DoEvents();
        }

        void mMessageSinkController_OnProcessingProgress(object sender, ProcessingProgressEventArgs args) {            
        }
        
        void mMessageSinkController_OnStatusChanged(object sender, EngineControllerStatusChangedEventArgs args) {           
        }

        /// <summary>
        /// Notify Destination Status
        /// </summary>
        void mMessageSinkController_OnNotifyDestinationStatus(object sender, NotifyDestinationStatusEventArgs e) {            
        }

        /// <summary>
        /// RemoveByKey removes only the first control with that key and does nothing if none
        /// exists. If begin fired twice without a finish, one loading picture stays.
        /// </summary>
        void MessageSinkController_OnProcessingFinish(object sender, ProcessingEventArgs args) {
            this.mRightPanel.Controls.RemoveByKey("loading");
            Application.DoEvents();
        }

        /// <summary>
        /// Notify User Delegate
        /// </summary>
        private void MessageSinkController_OnNotifyUser(object sender, NotifyUserEventArgs args) {
        }


        public void DoNewFilesDownload(string caption, string message, string downloadPath) {
        }

        /// <summary>
        /// ShareSummaryInfo may be null here; it then gives no count. An owner name equal to the configured user gives
        /// the "own" tag. Otherwise an empty ShareGuid gives "newInvite" and any other value gives
        /// "joined". "own" uses the same image as "joined".
        /// </summary>
        public void UpdateShareDetails() {
            // Example: a summary whose user_name matches the configured user name gives the "own"
            // tag with the joined image. A null summary with an empty Guid gives "newInvite". A
            // null summary with any other Guid gives "joined".
            if (mShareSummaryInfo == null || mShareSummaryInfo.user_name != ConfigManager.Instance.UserName) {
                if (ShareGuid == System.Guid.Empty) {
                    this.btnJoinInvitation.Image = Resource.newInvite;
                    btnJoinInvitation.Tag = "newInvite";
                } else {
                    this.btnJoinInvitation.Image = Resource.joined;
                    btnJoinInvitation.Tag = "joined";
                }
            } else {
                this.btnJoinInvitation.Image = Resource.joined;
                btnJoinInvitation.Tag = "own";
            }
            this.embosedLabel1.LabelText = this.ShareName;
            // The count box gets the raw total_count string as its Tag, or null, and is then
            // repainted.
            mShareCountCtrl.Tag = this.ShareSummaryInfo != null ? this.ShareSummaryInfo.total_count : null;
            mShareCountCtrl.Invalidate();
        }

        private System.Drawing.Image GenerateCountImage() {
            System.Drawing.Image img = null;
            int count = 0;
            int.TryParse(this.ShareSummaryInfo.total_count, out count);
            return img;
        }


        /// <summary>
        /// Only the "joined" tag counts. "own" and "newInvite" both give false, so a share the user
        /// owns reports not joined.
        /// </summary>
        bool IsJoined() {
            bool bJoined = false;
            if (btnJoinInvitation.Tag != null)
                if((string)btnJoinInvitation.Tag == "joined")
                    bJoined = true;
            return bJoined;
        }
    
        #region UI_EVENTS

        /// <summary>
        /// The control takes focus even when no one is subscribed. bJoinClicked is reset only after
        /// the event is raised, so with no subscriber it stays true until a later raise. The share
        /// list is null when there is no parent.
        /// </summary>
        void PerformControlClick(object sender) {
            this.Focus();           
            if (ie != null) {
                ie(sender, new ShareTitleCtrlArgs(mShareSummaryInfo, bJoinClicked, IsJoined(), null), mParentCtrl != null ? mParentCtrl.GetShareListInfo() : null);
                if (bJoinClicked == true) {
                    bJoinClicked = false;
                }
            }
        }

        private void btnShareInfo_Click(object sender, System.EventArgs e) {
            PerformControlClick(sender);
        }

        private void btnJoinInvitation_Click(object sender, System.EventArgs e) {
            // Only a "newInvite" image reacts. The image and tag switch to "joined" before the
            // event is raised, so IsJoined in the arguments is true. A second click matches
            // nothing and does nothing.
            if (btnJoinInvitation.Image != null &&  (string)btnJoinInvitation.Tag == "newInvite") {
                btnJoinInvitation.Image = Resource.joined;
                btnJoinInvitation.Tag = "joined";
                this.bJoinClicked = true;
                PerformControlClick(sender);
            }
        }       

        public bool IsParentControl(SharingCircleCtrl ctrl) {
            return ctrl == mParentCtrl;
        }

        private void mShareCountCtrl_Click(object sender, System.EventArgs e) {
            PerformControlClick(sender);
        }
        #endregion


        #region UI_CONTROLS_EVENTS

        private void ShareTitleCtrl_Enter(object sender, System.EventArgs e) {

        }
        #endregion


        private void ShareTitleCtrl_Leave(object sender, EventArgs e) {

        }

        /// <summary>
        /// Deselecting clears the background image and restores the same 96,96,96 grey that the
        /// designer sets.
        /// </summary>
        public void ToggleSelection(bool bSelected) {
            if (bSelected) {
                this.panelEx1.Style.BackgroundImage = Resource.share_selected;
            } else {
                this.panelEx1.Style.BackgroundImage = null;
                this.panelEx1.Style.BackColor1.Color = Color.FromArgb(96, 96, 96);
                this.panelEx1.Style.BackColor2.Color = Color.FromArgb(96, 96, 96);
            }
        }

        private void embosedLabel1_Click(object sender, EventArgs e) {
            PerformControlClick(sender);
        }

        /// <summary>
        /// Runs on the thread started by mTimer_Tick. It asks the web client for the summary of
        /// OwnerName and ShareName, with 3 as the last argument, and keeps the first parsed entry.
        /// That entry's share_guid is overwritten with this control's Guid. UpdateShareDetails is
        /// not called, so the label and count box are not redrawn here.
        /// </summary>
        private void UpdateShareSummary() {
            try {
            using (WebClientManager wc = new WebClientManager()) {
                string xmlResult = wc.DoGetShareSummary(this.OwnerName, this.ShareName, 3);
                ResponseParser resp = new ResponseParser(xmlResult);
                if (resp!=null && resp.isValidStatus()) {
                    ShareSummary summary = resp.getShareInfo()[0];
                    if (summary != null) {
                        summary.share_guid = (this.ShareGuid).ToString();
                        this.ShareSummaryInfo = summary;                        
                    }
                }
            }
            } catch (System.Exception ex) {
                // Any failure, including one while reading the first entry, is logged here.
                // RestoreTimer still runs afterwards, so refreshing continues after an error.
                DBG.ERROR(ex.ToString());
            }
            Application.DoEvents();
            this.RestoreTimer();
        }

        /// <summary>
        /// When called from the worker thread, InvokeRequired is true. BeginInvoke then queues the
        /// picture removal and the timer restart on the UI thread without making the worker wait.
        /// </summary>
        private void RestoreTimer() {
            MethodInvoker MethodDelegate = null;
            if (this.InvokeRequired) {
                if (MethodDelegate == null) {
                    MethodDelegate = delegate()
                    {
                        this.mRightPanel.Controls.RemoveByKey("loading");
                        mTimer.Start();
                    };
                }
                this.BeginInvoke(MethodDelegate);
            } else {
                this.mRightPanel.Controls.RemoveByKey("loading");
                mTimer.Start();
            }
        }

        /// <summary>
        /// The interval is 600000 ms, which is 10 minutes. Stopping the timer before the fetch
        /// stops further ticks while it runs. RestoreTimer restarts it, so the next refresh comes
        /// 10 minutes after the previous one ends.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e) {
            PictureBox loadingimg = new System.Windows.Forms.PictureBox();
            loadingimg.Name = "loading";
            loadingimg.Dock = System.Windows.Forms.DockStyle.Fill;
            loadingimg.Image = Resource.loading;            
            loadingimg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;            
            this.mRightPanel.Controls.Add(loadingimg);
            Application.DoEvents();
            mTimer.Stop();
            ThreadStart delegateRefreshProc = new ThreadStart(this.UpdateShareSummary);
            // A new Thread is a foreground thread by default, so a fetch still in progress keeps
            // the process alive until it returns.
            Thread mRefreshThread = new Thread(delegateRefreshProc);
            mRefreshThread.Start();
        }
    }
}
