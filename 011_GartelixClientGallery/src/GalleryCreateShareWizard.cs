/*
 * Runs a borderless two-step dialog that creates a sharing circle. The first step collects a name,
 * media and add permission and checks the name against the server. The second collects invitations
 * and asks the OnNotifyStatus subscriber to create the circle. Both button handlers switch on
 * mCurrentStep, copy values from the visible step control into the shared
 * GalleryCreateSharingCircle, then call ProcessCurrentStep and ControlTextDisplay to swap the
 * control and labels. Progress comes back through OnSetStatusMessage, whose "SUCCESS" and "FAIL"
 * messages set mIsCreated, and the Finish handler reads that flag. Pressing the left button on the
 * title label, the logo or the bottom panel drags the window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.Utility;
using DevComponents.DotNetBar;

namespace Gartelix.Client.Gallery
{
    public class GalleryCreateShareWizard : Office2007Form
    {
        #region Variables
        /// <summary>
        /// The non-client left-button-down message and the caption hit-test code. MoveWindow sends
        /// them so this captionless form can still be dragged.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        /// <summary>
        /// Every step-dependent method and both click handlers switch on this value. After changing
        /// it, call ProcessCurrentStep and ControlTextDisplay, or the visible control, buttons and
        /// title will not match.
        /// </summary>
        public CreateShareWizardSteps mCurrentStep = CreateShareWizardSteps.AddShareNameAndMedia;
        /// <summary>
        /// Both step controls live in mMiddlePanel for the whole dialog. ProcessCurrentStep only
        /// toggles which one is visible.
        /// </summary>
        public CreateSharingCircleCtrl mCreateSharingCircleCtrl = new CreateSharingCircleCtrl();
        public InviteFriendsCtrl mInviteFriendsCtrl = new InviteFriendsCtrl();
        /// <summary>
        /// Every value the wizard collects is written into this object, and GetReferenceObject
        /// returns it. The constructor's ref parameter only matters during the call. Afterwards
        /// this field refers to whatever object the caller's variable held at construction.
        /// </summary>
        private GalleryCreateSharingCircle mGalleryCreateSharingCircle;
        /// <summary>
        /// Written only inside OnSetStatusMessage. It stays false unless a "SUCCESS" message
        /// arrives, so a creation that never reports back is treated as failed.
        /// </summary>
        private bool mIsCreated;
        /// The following List contains all of the folders that the user has indicated should have AutoPublishing enabled (Publish image
        /// Files as they are created or deleted)
        /// </summary>
        private List<AutoPublishFolder> _mAutoPublishFolderList = new List<AutoPublishFolder>();

        /// <summary>
        /// On Next this is pointed at the first step control's own list, not a copy. Flag changes
        /// made through it are therefore seen by that control too.
        /// </summary>
        public List<AutoPublishFolder> AutoPublishFolderList
        {
            get
            {
                return _mAutoPublishFolderList;
            }
            set
            {
                _mAutoPublishFolderList = value;
            }
        }

        public event NotifyStatusHandler OnNotifyStatus; 
        #endregion

        #region Constructor and Destructor
        /// <summary>
        /// InitializeComponent must run first because it creates mMiddlePanel. Both step controls
        /// are hidden, docked to fill and added, then ProcessCurrentStep shows the first step.
        /// </summary>
        public GalleryCreateShareWizard(ref GalleryCreateSharingCircle gsc)
        {
            InitializeComponent();
            this.mGalleryCreateSharingCircle = gsc;

            ShowControls(false);
            mCreateSharingCircleCtrl.Dock = DockStyle.Fill;
            this.mMiddlePanel.Controls.Add(mCreateSharingCircleCtrl);
            mInviteFriendsCtrl.Dock = DockStyle.Fill;
            this.mMiddlePanel.Controls.Add(mInviteFriendsCtrl);
            ProcessCurrentStep();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created parts, including both SpecialButtons, so
            // disposing it releases them with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Releases the mouse capture taken by the pressed label or panel, then sends the caption
        /// press to this window's handle. The system then runs a normal title-bar drag.
        /// </summary>
        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }

        public GalleryCreateSharingCircle GetReferenceObject()
        {
            return mGalleryCreateSharingCircle;
        }

        /// <summary>
        /// Calls Function based on current step
        /// </summary>
        private void ProcessCurrentStep()
        {
            // Hides both step controls first so only the current one shows, then updates the
            // button labels. The window title is not set here; btnBackOrNext_Click calls
            // ControlTextDisplay after a step change.
            switch(this.mCurrentStep)
            {
                case CreateShareWizardSteps.AddShareNameAndMedia:
                    ShowControls(false);
                    this.mCreateSharingCircleCtrl.Visible = true;
                    HighlightNextButton();
                    break;
                case CreateShareWizardSteps.InviteFriends:
                    ShowControls(false);
                    this.mInviteFriendsCtrl.Visible = true;
                    HighlightFinishButton();
                    break;
            }
            UpdateButtonText();
        }

        private void HighlightFinishButton()
        {
        }

        private void HighlightNextButton()
        {
        }

        public enum StatusMessageIconType { IconLoading, IconInfo, IconError };
        /// <summary>
        /// IconError leaves whatever image was shown last. Application.DoEvents lets the new text
        /// paint before a blocking call that follows on the UI thread, such as the server check in
        /// CheckDuplicateShareName.
        /// </summary>
        public void ShowStatus(string text, bool bShow, StatusMessageIconType iconType)
        {
            switch (iconType)
            {
                case StatusMessageIconType.IconLoading:
                    this.mLoadingImage.Image = Gartelix.Client.Gallery.Resource.green_glow;
                    break;
                case StatusMessageIconType.IconInfo:
                    this.mLoadingImage.Image = Gartelix.Client.Gallery.Resource.infoIcon;
                    break;
                case StatusMessageIconType.IconError:
                    break;
            }

            this.mLoadingImage.Visible = bShow;
            this.mStatusCtrl.LabelText = text;
            Application.DoEvents();
        }
        #endregion

        /// <summary>
        /// Set the text on the Back and Cancel or Next and Finish button depending on current step
        /// </summary>
        private void UpdateButtonText()
        {
            // The click handlers decide what to do from mCurrentStep, not from these labels, so
            // the two must stay in step. Any other step value leaves the labels unchanged.
            switch (mCurrentStep)
            {
                case CreateShareWizardSteps.AddShareNameAndMedia:
                    this.btnBackOrNext.LabelText = "Next";
                    this.btnCancelOrFinish.LabelText = "Cancel";
                    break;
                case CreateShareWizardSteps.InviteFriends:
                    this.btnBackOrNext.LabelText = "Back";
                    this.btnCancelOrFinish.LabelText = "Finish";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Set visibility of all controls
        /// </summary>
        /// <param name="bShow"></param>
        private void ShowControls(bool bShow)
        {
            this.mCreateSharingCircleCtrl.Visible = bShow;
            this.mInviteFriendsCtrl.Visible = bShow;
        }

        /// <summary>
        /// Set title based on dialog step
        /// </summary>
        /// <param name="step"></param>
        private void ControlTextDisplay(CreateShareWizardSteps step)
        {
            // The form has no border, so embosedLabel1 is the visible title. Text is set as well
            // so both stay the same.
            switch (step)
            {
                case CreateShareWizardSteps.AddShareNameAndMedia:
                    this.Text = "Create your Sharing Circle";
                    this.embosedLabel1.LabelText = "Create your Sharing Circle";
                    break;
                case CreateShareWizardSteps.InviteFriends:
                    this.Text = "Invite Friends and Family to your Sharing Circle";
                    this.embosedLabel1.LabelText = "Invite Friends and Family to your Sharing Circle";
                    break;
                default:
                    break;
            }
        }
        #region public methods
        /// <summary>
        /// Marshals onto the UI thread with Invoke. "SUCCESS" and "FAIL" only set mIsCreated. Any
        /// other message is shown as progress text. Exceptions from Invoke or from the delegate are
        /// caught here and logged.
        /// </summary>
        public void OnSetStatusMessage(string message, object paramList, int current, int total)
        {
            try
            {
                Invoke(new MethodInvoker(delegate
                {
                    if (message == "SUCCESS")
                    {
                        mIsCreated = true;
                    }
                    else if (message == "FAIL")
                    {
                        mIsCreated = false;
                    }
                    else
                    {
                        // Maximum follows total. Value is only set when it fits: total 10 with
                        // current 3 shows 3 of 10, while current 12 with total 10 leaves the bar
                        // unchanged.
                        if (mStatusProgress.Maximum != total)
                        {
                            mStatusProgress.Maximum = total;
                        }

                        if (current <= mStatusProgress.Maximum)
                        {
                            mStatusProgress.Value = current;
                        }
                        ShowStatus(message, true, StatusMessageIconType.IconLoading);
                    }
                }));
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        } 
        #endregion


        #region Event Handlers
        /// <summary>
        /// Handles the Click.
        /// </summary>
        private void btnBackOrNext_Click(object sender, EventArgs e)
        {
            // On the first step, Next records auto-publish choices, copies name, permission and
            // file path into the shared object, and moves on only if the name passes
            // CheckDuplicateShareName. On the second step, Back saves the view permission and
            // returns.
            switch (mCurrentStep)
            {
                case CreateShareWizardSteps.AddShareNameAndMedia:
                    // check to see if any AutoPublish was selected
                    // if it was ask the user if they would really like to turn on AutoPublish, if they choose to deselect all of the Auto Publish Flags then
                    // the list of AutoPublish Folders will be cleared before we leave
                    bool bEnableAutoPublish = false;
                    // The dialog height grows with its text. It starts at 140, adds 40 per
                    // auto-published folder, 40 for the closing blank line and 80 more when any
                    // folder is listed. Two folders give 140 + 80 + 40 + 80 = 340, so the box is
                    // 600 by 340. With no folders no dialog is shown and AutoPublishFolderList
                    // keeps its current contents.
                    StringBuilder sb = new StringBuilder("\r\n\r\n");
                    int messageBoxLineCount = 140;
                    int autoPublishPathCount = 0;
                    foreach (AutoPublishFolder publishFolder in mCreateSharingCircleCtrl.AutoPublishFolderList)
                    {
                        if (publishFolder.AutoPublish)
                        {
                            bEnableAutoPublish = true;
                            sb.Append(publishFolder.FolderName);
                            autoPublishPathCount++;
                            sb.Append("\r\n");
                            messageBoxLineCount += 40;
                        }
                    }
                    sb.Append("\r\n");
                    messageBoxLineCount += 40;
                    if (bEnableAutoPublish)
                    {
                        messageBoxLineCount += 80;
                        // Either answer points AutoPublishFolderList at the control's list. Clear
                        // runs on the list held before reassignment. On No, every flag is reset
                        // through the shared reference, so the control's folders lose AutoPublish
                        // too.
                        if (MessageBoxEx.ShowDialog(this, string.Empty,
                            string.Format("Would you like to turn on Auto Publish?"),
                            string.Format("Gartelix Share can monitor folders for new photos and videos and can\r\n"
                            + "publish them to this Sharing Circle automatically. Any new photos or\r\n"
                            + "videos you place in the folder(s) named below will be displayed in your\r\n"
                            + "gallery and shared with the other memebers of your Sharing Circle.\r\n"
                            + "Would you like to enable this feature for this Sharing Circle?{0}", sb.ToString()),
                            MessageBoxDefaultButton.Button1, MessageBoxButtons.YesNo, MessageBoxIcon.Question, new Size(600, messageBoxLineCount)) == DialogResult.No)
                        {
                            AutoPublishFolderList.Clear();
                            AutoPublishFolderList = mCreateSharingCircleCtrl.AutoPublishFolderList;
                            foreach (AutoPublishFolder autoPublishFolder in AutoPublishFolderList)
                            {
                                autoPublishFolder.AutoPublish = false;
                            }
                        }
                        else
                        {
                            AutoPublishFolderList.Clear();
                            AutoPublishFolderList = mCreateSharingCircleCtrl.AutoPublishFolderList;
                        }
                    }
                    // These copies must come before CheckDuplicateShareName, which reads
                    // SharingCircleName from the shared object rather than from the control.
                    mGalleryCreateSharingCircle.SharingCircleName = mCreateSharingCircleCtrl.GetShareName();
                    mGalleryCreateSharingCircle.AddPermission = mCreateSharingCircleCtrl.GetAddPermission();
                    mInviteFriendsCtrl.SetFilesPath(mCreateSharingCircleCtrl.GetSelectedFilesPath());
                  
                    GalleryCreateSharingCircle gsc = GetReferenceObject();
                          
                    // The invite text comes from the shared object, so values kept from an earlier
                    // Finish attempt or set by the caller reappear on the second step.
                    mInviteFriendsCtrl.SetSubjectAndMessage(gsc.InvitationSubject,gsc.InvitationDescription);
                    // When the check fails, the step stays put and its status message stays
                    // visible. The status line is cleared only on success.
                    bool bValid = CheckDuplicateShareName(); 
                    if (bValid == true)
                    {
                        this.ShowStatus(string.Empty,false, StatusMessageIconType.IconLoading);
                        this.mCurrentStep = CreateShareWizardSteps.InviteFriends;
                        this.ProcessCurrentStep();
                    }
                    else
                    {
                        this.mCreateSharingCircleCtrl.ShowFocus();
                    }
                    break;
                // Saving the view permission here lets it survive going back. Subject, description
                // and addresses are read again from the control on Finish.
                case CreateShareWizardSteps.InviteFriends:
                    this.mCurrentStep = CreateShareWizardSteps.AddShareNameAndMedia;
                    this.mGalleryCreateSharingCircle.ViewPermission = mInviteFriendsCtrl.GetViewPermission();
                    this.ProcessCurrentStep();
                    break;
            }
            // Runs after both branches, including a failed name check, where it rewrites the same
            // title.
            this.ControlTextDisplay(this.mCurrentStep);
          }

        /// <summary>
        /// Runs synchronously on the UI thread under a wait cursor. It returns true only when the
        /// name is non-empty and the server response does not parse as a valid status. A valid
        /// status is read as an existing share of that name, so an invalid or failed response lets
        /// the name through.
        /// </summary>
        private bool CheckDuplicateShareName()
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            bool valid = false;
            string shareName = mGalleryCreateSharingCircle.SharingCircleName;
            this.ShowStatus("Verifying Sharing Circle name \" " + shareName + " \"", true, StatusMessageIconType.IconLoading);
            Application.DoEvents();
            if (string.IsNullOrEmpty(shareName))
            {
                // report error
                string sMessage = string.Format("Please provide a name for your Sharing Circle.");
                this.ShowStatus(sMessage, true, StatusMessageIconType.IconInfo);
                valid = false;
            }
            else
            {
                string fullResponse = string.Empty;
                // The manager is disposed as soon as the response string is read; only
                // fullResponse is used afterwards.
                using (WebClientManager wcManager = new WebClientManager())
                {
                    fullResponse = wcManager.DoGetShareSummary(ConfigManager.Instance.UserName, shareName, 3);
                }
                ResponseParser parser = new ResponseParser(fullResponse);
                if (parser != null && parser.isValidStatus())
                {
                    // duplicate
                    string sMessage = string.Format("\"{0}\" Already Exists, Please choose another name.", shareName);
                    this.ShowStatus(sMessage, true, StatusMessageIconType.IconInfo);
                    valid = false;
                }
                else
                {
                    valid = true;
                }
            } 
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            return valid;
        }

        /// <summary>
        /// Returns true as soon as any address fails. On return, list holds the addresses produced
        /// by ParseEmailFormatAndValidate, skipping empty results, or stays null for null or empty
        /// input. With three entries where the second is bad, it returns true and list holds only
        /// the first. The original list is untouched because localList keeps it and list is
        /// reassigned.
        /// </summary>
        private bool ValidateEmailList(ref System.Collections.ArrayList list)
        {
            bool bInvalid = false;
            System.Collections.ArrayList localList = list; // list of email addresses
            list = null;
            string email = string.Empty; // return valid email address            
            // validate email addresses
            if (localList != null && localList.Count > 0)
            {
                foreach (string emailaddress in localList)
                {
                    if (!ValidateEmail.ParseEmailFormatAndValidate(emailaddress, ref email))
                    {
                        bInvalid = true;
                        break;
                    }
                    if (list == null)
                    {
                        list = new System.Collections.ArrayList();
                    }
                    if (!string.IsNullOrEmpty(email))
                    {
                        list.Add(email);
                    }
                }
            } 
            return bInvalid;
        }

        /// <summary>
        /// Handles the Click event of the btnCancelOrFinish control.
        /// </summary>
        private void btnCancelOrNext_Click(object sender, EventArgs e)
        {
            // On the first step this cancels and closes. On the second it validates the
            // invitations, asks the OnNotifyStatus subscriber to create the circle, and closes
            // with OK only if mIsCreated was set.
            switch (this.mCurrentStep)
            {
                case CreateShareWizardSteps.AddShareNameAndMedia:
                    this.DialogResult = DialogResult.Cancel;
                    try
                    {
                        // Stops the first step's media thread so it does not run on after the
                        // dialog closes. A ThreadAbortException from this call is swallowed so
                        // Close still runs.
                        if (mCreateSharingCircleCtrl.AddMediaThread != null)
                        {
                            mCreateSharingCircleCtrl.AddMediaThread.Abort();
                        }
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                    }
                    this.Close();
                    break;
                case CreateShareWizardSteps.InviteFriends:
                    try
                    {
                        // Both buttons are disabled so the DoEvents polling below cannot start a
                        // second Finish or Back. Every path re-enables them at the end of the
                        // method.
                        btnBackOrNext.Enabled = false;
                        btnCancelOrFinish.Enabled = false;
                        this.mGalleryCreateSharingCircle.ViewPermission = mInviteFriendsCtrl.GetViewPermission();
                        mGalleryCreateSharingCircle.InvitationDescription = mInviteFriendsCtrl.GetInviteDescription();
                        mGalleryCreateSharingCircle.InvitationSubject = mInviteFriendsCtrl.GetInviteSubject();                                              
                        mGalleryCreateSharingCircle.InvitationList = mInviteFriendsCtrl.GetInvitationEmailList();
                        // A null list skips validation, so a circle can be created with no
                        // invitees. A non-null list is replaced only when every address is valid
                        // and at least one remains; otherwise the handler stops with a status
                        // message.
                        if (mGalleryCreateSharingCircle.InvitationList != null)
                        {
                            System.Collections.ArrayList idlocalList = mGalleryCreateSharingCircle.InvitationList;
                            bool bInvalid = ValidateEmailList(ref idlocalList);
                            if (!bInvalid && idlocalList != null && idlocalList.Count > 0)
                            {
                                mGalleryCreateSharingCircle.InvitationList = idlocalList;
                            }
                            else
                            {
                                ShowStatus("Please make sure email addresses are valid",true,StatusMessageIconType.IconInfo);
                                break;
                            }
                        }

                        // Empty subject or description is replaced with "default" so the creation
                        // request always carries a value.
                        if (string.IsNullOrEmpty(mGalleryCreateSharingCircle.InvitationDescription))
                        {
                            mGalleryCreateSharingCircle.InvitationDescription = "default";
                        }

                        if (string.IsNullOrEmpty(mGalleryCreateSharingCircle.InvitationSubject))
                        {
                            mGalleryCreateSharingCircle.InvitationSubject = "default";
                        }
                        // create share
                        if (OnNotifyStatus != null)
                        {
                            ShowStatus("Creating Sharing Circle...", true, StatusMessageIconType.IconLoading);
                            // BeginInvoke runs the handler on a thread pool thread and needs
                            // exactly one subscriber; with more it throws, and the catch below
                            // logs it. Polling once a second with DoEvents keeps the form painting
                            // and lets OnSetStatusMessage's Invoke calls run. Without the pump
                            // they would block until the loop ended.
                            IAsyncResult result = OnNotifyStatus.BeginInvoke("createshare", null, 0, 0, null, null);
                            do
                            {
                                System.Threading.Thread.Sleep(1000);
                                System.Windows.Forms.Application.DoEvents();
                            } while (!result.IsCompleted);

                            // EndInvoke rethrows any exception from the handler, which the catch
                            // logs. With no subscriber, mIsCreated keeps its prior value and the
                            // failure message shows.
                            OnNotifyStatus.EndInvoke(result);
                        }
                        // Both controls' images are cleared whether or not creation succeeded.
                        this.mCreateSharingCircleCtrl.ClearImages();
                        this.mInviteFriendsCtrl.ClearImages();
                        if (mIsCreated)
                        {
                            // close the dialog
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            ShowStatus("Creating Sharing Circle Failed. Please try again later.",true,StatusMessageIconType.IconInfo);
                        }
                        btnBackOrNext.Enabled = true;
                        btnCancelOrFinish.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        DBG.ERROR(ex.ToString());
                    }                    
                    break;
            }
            // Covers the paths that leave the switch early, the validation break and a caught
            // exception, so the buttons are never left disabled.
            btnBackOrNext.Enabled = true;
            btnCancelOrFinish.Enabled = true;
        }

        /// <summary>
        /// Returns the known file types for specified filter type
        /// </summary>
        /// <param name="type">FileType</param>
        /// <returns>ArrayList Object</returns>
        public static System.Collections.ArrayList GetFileExtensions(FileType type)
        {
            // Both lists are fetched even though only one is returned. FileType.IMAGE returns the
            // list held in imageTypes, and any other value returns the one held in videoTypes.
            string[] imageTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] videoTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));
            System.Collections.ArrayList knownExtensions = new System.Collections.ArrayList();
            if (type == FileType.IMAGE)
            {
                knownExtensions.AddRange(imageTypes);
            }
            else
            {
                knownExtensions.AddRange(videoTypes);
            }
            return knownExtensions;
        }

        public static System.Collections.ArrayList GetFileExtensions()
        {
            // Returns both lists in one ArrayList, imageTypes entries first.
            string[] imageTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] videoTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));
            System.Collections.ArrayList knownExtensions = new System.Collections.ArrayList();
            knownExtensions.AddRange(imageTypes);
            knownExtensions.AddRange(videoTypes);
            return knownExtensions;
        }
        #endregion

        /// <summary>
        /// Only the left button starts a drag, as on a title bar. The same handler pattern is wired
        /// to the bottom panel and the logo.
        /// </summary>
        private void embosedLabel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        /// <summary>
        /// The bottom panel also holds the status line and buttons, so any part of it not covered
        /// by a child control drags the window.
        /// </summary>
        private void mBottomPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        /// <summary>
        /// The logo sits over the title label, so it needs its own handler to keep the whole header
        /// draggable.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Holds the designer-created components. Dispose releases this container, and both
        /// SpecialButtons are created with it so they go with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel mTopPanel;
        private System.Windows.Forms.Panel mBottomPanel;
        private System.Windows.Forms.Panel mMiddlePanel;
        private System.Windows.Forms.Panel panelLeftBorder;
        private System.Windows.Forms.Panel panelRighttBorder;
        private EmbosedLabel embosedLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox mLoadingImage;
        private EmbosedLabel mStatusCtrl;
        private System.Windows.Forms.ProgressBar mStatusProgress;
        private SpecialButton btnCancelOrFinish;
        private SpecialButton btnBackOrNext;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalleryCreateShareWizard));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.btnCancelOrFinish = new SpecialButton(this.components);
            this.btnBackOrNext = new SpecialButton(this.components);
            this.mStatusProgress = new System.Windows.Forms.ProgressBar();
            this.mLoadingImage = new System.Windows.Forms.PictureBox();
            this.mStatusCtrl = new EmbosedLabel();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new EmbosedLabel();
            this.mBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).BeginInit();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            this.panelLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.panelLeftBorder.Name = "panelLeftBorder";
            this.panelLeftBorder.Size = new System.Drawing.Size(1, 594);
            this.panelLeftBorder.TabIndex = 0;
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            this.panelRighttBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttBorder.Location = new System.Drawing.Point(799, 0);
            this.panelRighttBorder.Name = "panelRighttBorder";
            this.panelRighttBorder.Size = new System.Drawing.Size(1, 594);
            this.panelRighttBorder.TabIndex = 0;
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(1, 80);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(798, 445);
            this.mMiddlePanel.TabIndex = 2;
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackgroundImage = Gartelix.Client.Gallery.Resource.login_bottom;
            this.mBottomPanel.Controls.Add(this.btnCancelOrFinish);
            this.mBottomPanel.Controls.Add(this.btnBackOrNext);
            this.mBottomPanel.Controls.Add(this.mStatusProgress);
            this.mBottomPanel.Controls.Add(this.mLoadingImage);
            this.mBottomPanel.Controls.Add(this.mStatusCtrl);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 525);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(798, 69);
            this.mBottomPanel.TabIndex = 1;
            this.mBottomPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mBottomPanel_MouseDown);
            // 
            // btnCancelOrFinish
            // 
            this.btnCancelOrFinish.ActiveControl = null;
            this.btnCancelOrFinish.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelOrFinish.ButtonState = SpecialButtonState.Normal;
            this.btnCancelOrFinish.CheckState = false;
            this.btnCancelOrFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelOrFinish.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancelOrFinish.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelOrFinish.ForeColor = System.Drawing.Color.White;
            this.btnCancelOrFinish.LabelText = "Cancel";
            this.btnCancelOrFinish.Location = new System.Drawing.Point(687, 19);
            this.btnCancelOrFinish.Name = "btnCancelOrFinish";
            this.btnCancelOrFinish.Size = new System.Drawing.Size(100, 35);
            this.btnCancelOrFinish.TabIndex = 11;
            this.btnCancelOrFinish.Click += new System.EventHandler(this.btnCancelOrNext_Click);
            // 
            // btnBackOrNext
            // 
            this.btnBackOrNext.ActiveControl = null;
            this.btnBackOrNext.BackColor = System.Drawing.Color.Transparent;
            this.btnBackOrNext.ButtonState = SpecialButtonState.Normal;
            this.btnBackOrNext.CheckState = false;
            this.btnBackOrNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackOrNext.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnBackOrNext.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackOrNext.ForeColor = System.Drawing.Color.White;
            this.btnBackOrNext.LabelText = "Next";
            this.btnBackOrNext.Location = new System.Drawing.Point(581, 19);
            this.btnBackOrNext.Name = "btnBackOrNext";
            this.btnBackOrNext.Size = new System.Drawing.Size(100, 35);
            this.btnBackOrNext.TabIndex = 10;
            this.btnBackOrNext.Click += new System.EventHandler(this.btnBackOrNext_Click);
            // 
            // mStatusProgress
            // 
            this.mStatusProgress.Location = new System.Drawing.Point(1, 2);
            this.mStatusProgress.Name = "mStatusProgress";
            this.mStatusProgress.Size = new System.Drawing.Size(798, 4);
            this.mStatusProgress.TabIndex = 5;
            // 
            // mLoadingImage
            // 
            this.mLoadingImage.BackColor = System.Drawing.Color.Transparent;
            this.mLoadingImage.Image = Gartelix.Client.Gallery.Resource.green_glow;
            this.mLoadingImage.Location = new System.Drawing.Point(10, 30);
            this.mLoadingImage.Name = "mLoadingImage";
            this.mLoadingImage.Size = new System.Drawing.Size(23, 21);
            this.mLoadingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mLoadingImage.TabIndex = 4;
            this.mLoadingImage.TabStop = false;
            this.mLoadingImage.Visible = false;
            // 
            // mStatusCtrl
            // 
            this.mStatusCtrl.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mStatusCtrl.AlignmentMode = TextAlignMode.Rectangle;
            this.mStatusCtrl.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mStatusCtrl.AutoHeight = 0;
            this.mStatusCtrl.AutoScrollParent = false;
            this.mStatusCtrl.AutoWidth = false;
            this.mStatusCtrl.BackColor = System.Drawing.Color.Transparent;
            this.mStatusCtrl.EnableHyphen = false;
            this.mStatusCtrl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mStatusCtrl.ForeColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.mStatusCtrl.FormatText = "";
            this.mStatusCtrl.IsField = false;
            this.mStatusCtrl.LabelText = "";
            this.mStatusCtrl.LineColor1 = System.Drawing.Color.White;
            this.mStatusCtrl.LineColor2 = System.Drawing.Color.Black;
            this.mStatusCtrl.LinePosition = new System.Drawing.Point(0, 0);
            this.mStatusCtrl.LineThickness = 1;
            this.mStatusCtrl.Location = new System.Drawing.Point(33, 20);
            this.mStatusCtrl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mStatusCtrl.Name = "mStatusCtrl";
            this.mStatusCtrl.ShadowColor = System.Drawing.Color.White;
            this.mStatusCtrl.ShadowLeft = 1;
            this.mStatusCtrl.ShadowTop = 1;
            this.mStatusCtrl.ShowLine = false;
            this.mStatusCtrl.ShowShadow = true;
            this.mStatusCtrl.Size = new System.Drawing.Size(538, 39);
            this.mStatusCtrl.TabIndex = 3;
            this.mStatusCtrl.Tag = "off";
            this.mStatusCtrl.TextLeft = 0;
            this.mStatusCtrl.TextLeftOnRectangle = 1;
            this.mStatusCtrl.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mStatusCtrl.TextTop = 0;
            this.mStatusCtrl.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = Gartelix.Client.Gallery.Resource.login_top;
            this.mTopPanel.Controls.Add(this.pictureBox1);
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(798, 80);
            this.mTopPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Gartelix.Client.Gallery.Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(657, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 24;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Create your Sharing Circle";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.White;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(798, 80);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.embosedLabel1_MouseDown);
            // 
            // GalleryCreateShareWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(800, 594);
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GalleryCreateShareWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Create your Sharing Circle";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.mBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).EndInit();
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
