/*
 * Shows one share as a title row in a sharing-circle list: a status icon, the share name and a
 * count picture, with a right-click menu of gallery actions. The constructor fills the row from
 * the share summary and task. It then gets the share's message sink controller from the parent and
 * subscribes to its processing events; the begin and finish handlers show and hide a small
 * animation. The string that UpdateShareDetails stores in btnJoinInvitation.Tag is the shared
 * state read by those handlers and by IsJoined. Clicks, right mouse presses, arrow keys and menu
 * choices are not acted on here. They are passed on to subscribers through
 * ShareTitleCtrl_ControlClicked, KeyEventRaised and GalleryOptionsClicked.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Microsoft.Win32;


using Galvilix.DataClad;
using Galvilix.DataClad.Providers;
using Galvilix.Utility;

using Galvilix.DataClad.DataAccess;

namespace Gartelix.Client.Gallery
{
    public partial class ShareTitleCtrlEx : UserControl
    {
        /// <summary>
        /// Controller for this share, got from the parent by share guid in the constructor or set
        /// through SetMessageSinkController. It stays null for a share whose guid is empty, and
        /// then no processing events are subscribed.
        /// </summary>
        private IMessageSinkController mMessageSinkController = null;
        private Guid mShareGuid = Guid.Empty;
        private string mShareName = string.Empty;
        private string mOwnerName = string.Empty;

        /// <summary>
        /// These four handler delegates are kept in fields so that Dispose in the designer part can
        /// remove the same instances it added. They stay null until AttachControllerEvents runs
        /// with a controller present.
        /// </summary>
        private ProcessingEventHandler mOnProcessingBeginDelegate = null;
        private ProcessingProgressEventHandler mOnProcessingProgressDelegate = null;
        private EngineControllerStatusChangedHandler mOnStatusChangedDelegate = null;
        private MessageSinkControllerNotifyDestinationStatusHandler mOnNotifyDestinationStatusDelegate = null;
        /// <summary>
        /// Matches the signature of DoNewFilesDownload; mDelegateNewFilesDownload is pointed at
        /// that method only when AttachControllerEvents finds a controller.
        /// </summary>
        public delegate void DelegateNewFilesDownload(string caption, string message, string downloadPath);
        public DelegateNewFilesDownload mDelegateNewFilesDownload;

        public IMessageSinkController MessageSinkController
        {
            get
            {
                // Reading the controller after Dispose throws ObjectDisposedException instead of
                // returning a controller whose events this control has already detached from.
                if (this.IsDisposed)
                    throw new ObjectDisposedException("Object Disposed");
                return mMessageSinkController;
            }
        }

        /// <summary>
        /// Raised with the clicked sender, a ShareTitleCtrlArgs built from the summary and the join
        /// state, and the share list info from the parent layout, which may be null.
        /// </summary>
        public event ShareTitleCtrl_ClickEventHandler ShareTitleCtrl_ControlClicked;
        public event GalleryActionHandler GalleryOptionsClicked;
        public event KeyEventsHandler KeyEventRaised;

        private ShareSummary mShareSummaryInfo;
        /// <summary>
        /// Passed into ShareTitleCtrlArgs on each click. In the MySharedPhotos path it is cleared
        /// after being passed, so a true value is reported for one click only.
        /// </summary>
        private bool bJoinClicked;
        /// <summary>
        /// Set when a ShareWithOthers row with an empty share guid is clicked; nothing in this
        /// class clears it.
        /// </summary>
        private bool bReAttachClicked;

        private AutoShareTask mTask;
        public AutoShareTask Task
        {
            get { return mTask; }
            set { mTask = value; }
        }

        public string ShareName
        {
            get { return mShareName; }
            set { mShareName = value; }
        }
        public Guid ShareGuid
        {
            get { return mShareGuid; }
            set { mShareGuid = value; }
        }
        public string OwnerName 
        {
            get { return mOwnerName; }
            set { mOwnerName = value; }
        }

        public Galvilix.Utility.ShareSummary ShareSummaryInfo
        {
            get { return mShareSummaryInfo; }
            set { mShareSummaryInfo = value; }
        }

        /// <summary>
        /// The public field and the RecipientList property expose the same list, so a caller can
        /// replace it through either one.
        /// </summary>
        public List<ShareRecipient> mRecipientList;
        public List<ShareRecipient> RecipientList
        {
            get { return mRecipientList; }
            set { mRecipientList = value; }
        }
        SharingCircleCtrlEx mParentCtrl;

        /// <summary>
        /// Order matters here. InitializeComponent must run first because UpdateShareDetails writes
        /// to designer controls, and the controller is fetched before LoadAndUpdateShareController
        /// so that subscribing has a controller to attach to.
        /// </summary>
        public ShareTitleCtrlEx(SharingCircleCtrlEx parentCtrl, string shareName, Guid shareGuid, ShareSummary summary, AutoShareTask task)
        {
            InitializeComponent();
            // A share with no guid has no controller to get, so mMessageSinkController stays null
            // and the later attach step does nothing.
            if (shareGuid != Guid.Empty)
            {
                mMessageSinkController = parentCtrl.GetMessageSinkControllerById(shareGuid);
            }
            mParentCtrl = parentCtrl;
            mTask = task;

            ShareName = shareName;
            ShareGuid = shareGuid;
            this.ShareSummaryInfo = summary;
            // OwnerName keeps its empty default when no summary is given.
            if (summary != null)
            {
                OwnerName = summary.user_name;
            }

            UpdateShareDetails();

            LoadAndUpdateShareController();
        }

        /// <summary>
        /// Any exception thrown while subscribing is logged through DBG.ERROR and then swallowed,
        /// so a failing controller does not stop the row from being built.
        /// </summary>
        public void LoadAndUpdateShareController()
        {
            try
            {
                InitializeMessageSink();
            }
            catch (Exception err)
            {
                DBG.ERROR(err.ToString());
            }

        }

        private void InitializeMessageSink()
        {
            AttachControllerEvents();
        }

        /// <summary>
        /// Shows the busy animation when the controller starts processing, but only for rows tagged
        /// own or joined. Rows tagged newInvite and rows with no tag are left as they are.
        /// </summary>
        private void mMessageSinkController_OnProcessingBegin(object sender,
                                                         ProcessingEventArgs args)
        {
            // Controller events can arrive on a thread other than the UI thread. Invoke runs the
            // same switch on the UI thread and blocks the caller until it finishes, and the return
            // stops the direct path below from running a second time.
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (btnJoinInvitation.Tag != null)
                    {
                        string tag = (string)btnJoinInvitation.Tag;
                        switch (tag)
                        {
                            case "own":
                                animateCtrl1.Visible = true;
                                // DoEvents pumps pending messages, so the change in the
                                // animation's visibility is shown at once rather than after the
                                // handler returns.
                                Application.DoEvents();
                                break;
                            case "newInvite":
                                break;
                            case "joined":
                                animateCtrl1.Visible = true;
                                Application.DoEvents();
                                break;
                            default:
                                break;
                        }
                    }
                });
                return;
            }
            if (btnJoinInvitation.Tag != null)
            {
                string tag = (string)btnJoinInvitation.Tag;
                switch (tag)
                {
                    case "own":
                        animateCtrl1.Visible = true;
                        Application.DoEvents();
                        break;
                    case "newInvite":
                        break;
                    case "joined":
                        animateCtrl1.Visible = true;
                        Application.DoEvents();
                        break;
                    default:
                        break;
                }
            }
        }

        private void mMessageSinkController_OnProcessingProgress(object sender,
            ProcessingProgressEventArgs args)
        {

        }

        private void mMessageSinkController_OnStatusChanged(object sender,
            EngineControllerStatusChangedEventArgs args)
        {

        }

        private void mMessageSinkController_OnNotifyDestinationStatus(object sender,
            NotifyDestinationStatusEventArgs e)
        {

        }

        /// <summary>
        /// Counterpart of the begin handler: hides the animation for own and joined rows, with the
        /// same marshalling to the UI thread.
        /// </summary>
        private void MessageSinkController_OnProcessingFinish(object sender,
            ProcessingEventArgs args)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (btnJoinInvitation.Tag != null)
                    {
                        string tag = (string)btnJoinInvitation.Tag;
                        switch (tag)
                        {
                            case "own":
                                animateCtrl1.Visible = false;
                                Application.DoEvents();
                                break;
                            case "newInvite":
                                break;
                            case "joined":
                                animateCtrl1.Visible = false;
                                Application.DoEvents();
                                break;
                            default:
                                break;
                        }
                    }
                });
                return;
            }
            if (btnJoinInvitation.Tag != null)
            {
                string tag = (string)btnJoinInvitation.Tag;
                switch (tag)
                {
                    case "own":
                        animateCtrl1.Visible = false;
                        Application.DoEvents();
                        break;
                    case "newInvite":
                        break;
                    case "joined":
                        animateCtrl1.Visible = false;
                        Application.DoEvents();
                        break;
                    default:
                        break;
                }
            }
        }

        private void MessageSinkController_OnNotifyUser(object sender,
            NotifyUserEventArgs args)
        {
        }

        public void DoNewFilesDownload(string caption, string message, string downloadPath)
        {
        }


        /// <summary>
        /// Sets the icon and the Tag string from Task and ShareGuid. MySharedPhotos with an empty
        /// guid gives newInvite, MySharedPhotos with a guid gives joined, and ShareWithOthers gives
        /// own. Any other Task leaves the previous icon and Tag unchanged. The processing handlers
        /// and IsJoined read this Tag string.
        /// </summary>
        public void UpdateShareDetails()
        {
            if (this.Task == AutoShareTask.MySharedPhotos)
            {
                if (this.ShareGuid == Guid.Empty)
                {
                    btnJoinInvitation.Image = Resource.newInvite;
                    btnJoinInvitation.Tag = "newInvite";
                }
                else
                {
                    btnJoinInvitation.Image = Resource.green_glow;
                    btnJoinInvitation.Tag = "joined";
                }
            }
            else
                if (this.Task == AutoShareTask.ShareWithOthers)
                {
                    // Rows for your own shares also get the default cursor over the icon.
                    btnJoinInvitation.Image = Resource.green_glow;
                    btnJoinInvitation.Tag = "own";
                    btnJoinInvitation.Cursor = Cursors.Default;
                }
            
            embosedLabel1.LabelText = ShareName;

            // The count control's Tag becomes the summary's total_count string. With no summary
            // the previous Tag is kept, and Invalidate makes the count control repaint with
            // whatever Tag it holds.
            if (this.ShareSummaryInfo != null)
                mShareCountCtrl.Tag = this.ShareSummaryInfo.total_count;
            mShareCountCtrl.Invalidate();
        }

        public void SetControlWidth(int newWidth)
        {
            this.Width = newWidth;
        }
        public void SetControlHeight(int newHeight)
        {
            this.Height = newHeight;
        }

        /// <summary>
        /// Parses total_count with int.TryParse, so a non-numeric or null count gives 0 instead of
        /// throwing. ShareSummaryInfo must not be null when this runs.
        /// </summary>
        private Image GenerateCountImage()
        {
            Image newImage = null;
            int count = 0;
            int.TryParse(this.ShareSummaryInfo.total_count, out count);

            return newImage;
        }

        /// <summary>
        /// True only when the icon Tag is exactly joined, which UpdateShareDetails sets for
        /// MySharedPhotos rows that have a guid.
        /// </summary>
        private bool IsJoined()
        {
            bool bJoin = false;
            if (btnJoinInvitation.Tag != null)
            {
                if ((string)btnJoinInvitation.Tag == "joined")
                {
                    bJoin = true;
                }
            }
            return bJoin;
        }
        /// <summary>
        /// Common path for every click source: the label, the info picture, the count picture, a
        /// right mouse press and EmulateClickEvent.
        /// </summary>
        public void PerformControlClick(object sender)
        {
            this.Focus();

            if (this.Task == AutoShareTask.ShareWithOthers)
            {
                if (ShareGuid == Guid.Empty)
                {
                    bReAttachClicked = true;
                }
                // Nothing is raised, not even KeyEventRaised, unless ShareTitleCtrl_ControlClicked
                // has a subscriber. When both events have subscribers, the Enter key event with
                // the label text is sent before the click event.
                if (ShareTitleCtrl_ControlClicked != null)
                {
                    if (KeyEventRaised != null)
                        KeyEventRaised((object)this, Keys.Enter, embosedLabel1.LabelText);

                    ShareListInfo shareListAttribs = null;
                    // Share list info comes from the first control of the parent
                    // TableLayoutPanelEx when that control is a SharingCircleCtrlEx; otherwise
                    // null is passed. Controls[0] always exists because the parent holds at least
                    // this row.
                    if (this.Parent is TableLayoutPanelEx)
                    {
                        TableLayoutPanelEx shareTableLayout = (TableLayoutPanelEx)this.Parent;
                        if (shareTableLayout.Controls[0] is SharingCircleCtrlEx)
                        {
                            SharingCircleCtrlEx shParent = (SharingCircleCtrlEx)shareTableLayout.Controls[0];
                            shareListAttribs = shParent.GetShareListInfo();
                        }
                    }
                    ShareTitleCtrl_ControlClicked((object)sender,
                                                    new ShareTitleCtrlArgs(ShareSummaryInfo, bJoinClicked, IsJoined(), this), shareListAttribs);
                }
            }
            else
                if (this.Task == AutoShareTask.MySharedPhotos)
                {
                    // Same sequence as the ShareWithOthers branch, without the reattach flag but
                    // with the join flag reset afterwards. Any other Task raises nothing.
                    if (ShareTitleCtrl_ControlClicked != null)
                    {
                        if (KeyEventRaised != null)
                            KeyEventRaised((object)this, Keys.Enter, embosedLabel1.LabelText);

                        ShareListInfo shareListAttribs = null;
                        if (this.Parent is TableLayoutPanelEx)
                        {
                            TableLayoutPanelEx shareTableLayout = (TableLayoutPanelEx)this.Parent;
                            if (shareTableLayout.Controls[0] is SharingCircleCtrlEx)
                            {
                                SharingCircleCtrlEx shParent = (SharingCircleCtrlEx)shareTableLayout.Controls[0];
                                shareListAttribs = shParent.GetShareListInfo();
                            }
                        }
                        ShareTitleCtrl_ControlClicked((object)sender,
                                                        new ShareTitleCtrlArgs(ShareSummaryInfo, bJoinClicked, IsJoined(), this), shareListAttribs);

                        if (bJoinClicked)
                            bJoinClicked = false;
                    }
                }
        }

        private void btnShareInfo_Click(object sender, EventArgs e)
        {
            PerformControlClick(sender);
        }
        private void btnJoinInvitation_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Returns true for any argument, null included.
        /// </summary>
        public bool IsParentControl(SharingCircleCtrl ctrl)
        {
            return true;
        }
        private void mShareCountCtrl_Click(object sender, EventArgs e)
        {
            PerformControlClick(sender);
        }

        private void ShareTitleCtrl_Enter(object sender, EventArgs e)
        {

        }
        private void ShareTitleCtrl_Leave(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A selected row gets the share_selected background with black text and a white shadow.
        /// Deselecting clears the image and restores the 0x42 gray, which is the same 66,66,66 the
        /// designer sets, with white text and a black shadow.
        /// </summary>
        public void ToggleSelection(bool bSelected)
        {
            if (bSelected)
            {
                panelEx1.Style.BackgroundImage = Resource.share_selected;
                embosedLabel1.ForeColor = Color.Black;
                embosedLabel1.ShadowColor = Color.White;
            }
            else
            {
                panelEx1.Style.BackgroundImage = null;
                panelEx1.Style.BackColor1.Color = Color.FromArgb(0x42, 0x42, 0x42);
                panelEx1.Style.BackColor2.Color = Color.FromArgb(0x42, 0x42, 0x42);
                embosedLabel1.ForeColor = Color.White;
                embosedLabel1.ShadowColor = Color.Black;
            }
        }

        private void embosedLabel1_Click(object sender, EventArgs e)
        {
            PerformControlClick(sender);
        }

        /// <summary>
        /// Lets code select this row as if it were clicked; the row itself is passed as the sender.
        /// </summary>
        public void EmulateClickEvent()
        {
            PerformControlClick((object)this);
        }

        /// <summary>
        /// Uses the same parent lookup as PerformControlClick. Returns null when the row is not
        /// inside a TableLayoutPanelEx or when that panel's first control is not a
        /// SharingCircleCtrlEx.
        /// </summary>
        public ShareListInfo GetShareListInfo()
        {
            ShareListInfo shareListAttribs = null;
            if (this.Parent is TableLayoutPanelEx)
            {
                TableLayoutPanelEx shareTableLayout = (TableLayoutPanelEx)this.Parent;
                if (shareTableLayout.Controls[0] is SharingCircleCtrlEx)
                {
                    SharingCircleCtrlEx shParent = (SharingCircleCtrlEx)shareTableLayout.Controls[0];
                    shareListAttribs = shParent.GetShareListInfo();
                }
            }
            return shareListAttribs;
        }

        /// <summary>
        /// Sets menu text, images and enabled states from Task and the summary before the menu can
        /// open. A Task other than the two handled here leaves the menu unchanged.
        /// </summary>
        private void UpdateContextMenu()
        {
            switch (Task)
            {
                case AutoShareTask.ShareWithOthers:
                    mnuSharePermission.Text = "Change Permissions";
                    mnuSharePermission.Enabled = true;
                    mnuEditMembers.Text = "Edit Members";
                    mnuEditMembers.Image = Resource.person;
                    // With an empty guid this branch does not disable Add Photos, so the item
                    // keeps whatever Enabled state it last had.
                    if (ShareGuid != Guid.Empty)
                    {
                        mnuAddPhotos.Enabled = true;
                    }
                    mnuRemoveShare.Enabled = true;
                    mnuEditMembers.Enabled = true;
                    break;
                case AutoShareTask.MySharedPhotos:
                    mnuEditMembers.Text = "View Members";
                    mnuEditMembers.Image = Resource.person3;

                    // A summary whose share_guid text equals Guid.Empty.ToString() allows only
                    // Remove. The break skips the permission and upload checks below.
                    if (mShareSummaryInfo != null && mShareSummaryInfo.share_guid == Guid.Empty.ToString())
                    {
                        mnuAddPhotos.Enabled = false;
                        mnuSharePermission.Enabled = false;
                        mnuEditMembers.Enabled = false;
                        mnuRemoveShare.Enabled = true;

                        break;
                    }
                    mnuSharePermission.Text = "View Permissions";
                    mnuSharePermission.Enabled = true;

                    //If the user cannot upload then disable Add photos and edit members
                    if (mShareSummaryInfo != null && mShareSummaryInfo.can_upload.ToLower() == "true")
                    {
                        // can_upload is lowercased before the comparison, so True and true both
                        // enable these items. Any other value, or a null summary, disables both.
                        mnuAddPhotos.Enabled = true;
                        mnuEditMembers.Enabled = true;
                    }
                    else
                    {
                        mnuAddPhotos.Enabled = false;
                        mnuEditMembers.Enabled = false;
                    }
                    mnuRemoveShare.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Wired to the row and to each of its child controls, so a right press anywhere on the row
        /// refreshes the menu and then selects the row through PerformControlClick. Other mouse
        /// buttons are ignored here.
        /// </summary>
        private void ShareTitleCtrlEx_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                UpdateContextMenu();

                this.PerformControlClick(this);
            }
        }

        /// <summary>
        /// Returning true marks a key as handled. Every command key that reaches here is passed to
        /// base processing, except the four arrows on a key-down message, which return false and
        /// continue through normal processing.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool bItemNavigated = true;

            // 0x100 is WM_KEYDOWN, so key-up and all other messages skip the arrow check.
            if (msg.Msg == 0x100)
            {
                switch (keyData)
                {
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:

                        // The arrow is reported together with this row's label text before normal
                        // processing is cut off.
                        if (KeyEventRaised != null)
                            KeyEventRaised((object)this, keyData, embosedLabel1.LabelText);
                        bItemNavigated = false;

                        break;
                }

            }
            // Because && short-circuits, base.ProcessCmdKey is never called for an arrow key-down.
            return bItemNavigated && base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnJoinInvitation_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Each menu handler passes its GalleryActionOptions value to GalleryOptionsClicked and
        /// does nothing when there is no subscriber. The control itself carries out none of these
        /// actions.
        /// </summary>
        private void mnuAddPhotos_Click(object sender, EventArgs e)
        {
            if (GalleryOptionsClicked != null)
            {
                GalleryOptionsClicked(GalleryActionOptions.AddFiles);
            }
        }

        /// <summary>
        /// Bound in the designer to the permissions item, whose text UpdateContextMenu may switch
        /// to View Permissions.
        /// </summary>
        private void btnChangePermissions_Click(object sender, EventArgs e)
        {
            if (GalleryOptionsClicked != null)
            {
                GalleryOptionsClicked(GalleryActionOptions.SharePermission);
            }
        }

        private void mnuEditMembers_Click(object sender, EventArgs e)
        {
            if (GalleryOptionsClicked != null)
            {
                GalleryOptionsClicked(GalleryActionOptions.EditMembers);
            }
        }

        private void mnuRemoveShare_Click(object sender, EventArgs e)
        {
            if (GalleryOptionsClicked != null)
            {
                GalleryOptionsClicked(GalleryActionOptions.RemoveShare);
            }
        }

        private void AddShareComment(GalleryCommentInfo info)
        {
        }

        /// <summary>
        /// Subscribes all six controller events. Calling it a second time adds each handler again
        /// and overwrites the four stored delegates, and Dispose removes only one subscription per
        /// event.
        /// </summary>
        public void AttachControllerEvents()
        {
            if (mMessageSinkController != null)
            {
                mOnProcessingBeginDelegate = new ProcessingEventHandler(mMessageSinkController_OnProcessingBegin);
                mMessageSinkController.OnProcessingBegin += mOnProcessingBeginDelegate;

                mOnProcessingProgressDelegate = new ProcessingProgressEventHandler(mMessageSinkController_OnProcessingProgress);
                mMessageSinkController.OnProcessingProgress += mOnProcessingProgressDelegate;
                
                mOnStatusChangedDelegate = new EngineControllerStatusChangedHandler(mMessageSinkController_OnStatusChanged);
                mMessageSinkController.OnStatusChanged += mOnStatusChangedDelegate;

                mOnNotifyDestinationStatusDelegate = new MessageSinkControllerNotifyDestinationStatusHandler(mMessageSinkController_OnNotifyDestinationStatus);
                mMessageSinkController.OnNotifyDestinationStatus += mOnNotifyDestinationStatusDelegate;

                // These two handlers are added as new delegates that are not stored. Dispose can
                // still remove them by creating new delegates, because delegate equality compares
                // the target and the method.
                mMessageSinkController.OnProcessingFinish += new ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
                
                mMessageSinkController.OnNotifyUser += new MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);

                mDelegateNewFilesDownload = DoNewFilesDownload;
            }
        }

        /// <summary>
        /// Only replaces the field and attaches no events, so call LoadAndUpdateShareController or
        /// AttachControllerEvents afterwards. Dispose detaches from whichever controller the field
        /// holds at the time it runs.
        /// </summary>
        public void SetMessageSinkController(IMessageSinkController controller)
        {
            mMessageSinkController = controller;
        }
    }
}
