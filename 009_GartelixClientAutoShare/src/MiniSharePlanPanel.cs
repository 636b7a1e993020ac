/*
 * Shows one sharing plan as a small tile: a coloured title bar naming the share above a body with
 * either a share-type picture or a subscription profile image, and turns files and folders dropped
 * onto it into upload work. Initialize must run before anything else, because it stores the
 * message sink controller that the share getters and handlers read. It hooks the controller's
 * events, reads share settings from the provider config and the share summary from ShareMan, and
 * from these picks Publish or Subscribe mode, drop permission, colours and images. Engine events
 * then update per-file progress fields, and a subscription-complete notice is posted to the
 * control's thread to show the new-files link. Dropped files are queued as messages, dropped
 * folders become include rules, and Dispose detaches the event handlers.
 */
using System;
using System.Collections;
using System.IO;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;

using Galvilix.Interop;
using Galvilix.DataClad;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.UI;
using Galvilix.DataClad.MessageQueue;
using DevComponents.DotNetBar;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// Not usable until Initialize has stored a controller, since the ShareId, ShareName and
    /// ShareOwner getters and the drop handler all dereference it.
    /// </summary>
    public class MiniSharePlanPanel : System.Windows.Forms.UserControl
    {
        #region Members
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Looks up FormStrings resources by name, such as the default subscription image; the
        /// constructor assigns it again with the same base name and assembly.
        /// </summary>
        private System.Resources.ResourceManager resourcesFormStrings
            = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings",
            Assembly.GetExecutingAssembly());
        /// <summary>
        /// Field initializers run before the constructor body, so a missing CurrentUICulture
        /// setting makes the CultureInfo constructor throw ArgumentNullException and construction
        /// fails.
        /// </summary>
        private System.Globalization.CultureInfo ci
            = new System.Globalization.CultureInfo(
            System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);
        private Galvilix.DataClad.UI.GradientPanel gradientPanel1;
        private Label mDestinationNameLabel;
        private PictureBox mShareTypePictureBox;
        private System.Windows.Forms.PictureBox mPrivateSharePic;
        private System.Windows.Forms.PictureBox mDestinationPic;

        //
        // Context
        //
        private Galvilix.DataClad.IMessageSinkController mMessageSinkController;
        /// <summary>
        /// The handler delegates are kept in fields so that Dispose removes the very instances
        /// Initialize added.
        /// </summary>
        private ProcessingEventHandler mOnProcessingBeginDelegate;
        private ProcessingProgressEventHandler mOnProcessingProgressDelegate;
        private EngineControllerStatusChangedHandler mOnStatusChangedDelegate;
        private MessageSinkControllerNotifyDestinationStatusHandler mOnNotifyDestinationStatusDelegate;
        /// <summary>
        /// Id and Name are copied from the controller in Initialize; the Id also names the folder
        /// that holds the subscription profile image.
        /// </summary>
        private JobInfo mJobInfo = new JobInfo();
        /// <summary>
        /// Set when a subscription-complete notice arrives, and cleared whenever the engine begins
        /// a file or reports progress.
        /// </summary>
        private bool bCompleteFlag = false;
        /// <summary>
        /// Publish unless the provider's AutoShareTask setting equals the Subscribe name; it
        /// decides colours, labels, drop handling and the form of GalleryUrl.
        /// </summary>
        private Galvilix.Utility.AutoShareTask mTask = Galvilix.Utility.AutoShareTask.Publish;
        /// <summary>
        /// Replaced in Initialize; its is_public and share_perm strings drive the privacy and
        /// community flags and the read-write drop test, and each drag handler checks it for null
        /// first.
        /// </summary>
        private Galvilix.Utility.ShareSummary mShareStatus = new Galvilix.Utility.ShareSummary();
        /// <summary>
        /// Lazily filled caches behind the properties of the same names; null means not found yet,
        /// so a missing key is looked up again on the next read.
        /// </summary>
        private string mShareId = null;
        private string mServerUrl = null;
        private string mDownloadUrl = null;
        private string mShareName = null;
        private string mShareOwner = null;
        private int mProcessedUploadFiles = 0;
        private int mTotalUploadFiles = 0;
        private int mProcessedDownloadFiles = 0;
        private int mTotalDownloadFiles = 0;
        private long mTotalSharedFiles = 0;
        private System.Drawing.Image mSourceImage = null;
        private System.Drawing.Image mRSSImage = null;
        private DateTime mLastProcessTime = DateTime.Now;
        private bool mCurrentInProcess = false;
        /// <summary>
        /// Progress fields written by the engine event handlers: the current file is a bare file
        /// name for Autoshare downloads and the raw path otherwise.
        /// </summary>
        private string mCurrentFile = string.Empty;
        private int mCurrentFileProgress = 0;
        private bool mIsDownload = false;
        private bool mbWasRunning = false;
        /// <summary>
        /// Its parameter order matches the array built in MessageSinkController_OnNotifyUser:
        /// caption, message, then the URL that becomes the download folder.
        /// </summary>
        public delegate void DelegateNewFilesDownload(string caption, string message, string downloadPath);
        public DelegateNewFilesDownload mDelegateNewFilesDownload;
        /// <summary>
        /// The ReadWrite permission as the decimal text of its Int16 value, so it can be compared
        /// directly with the share_perm text in the server summary.
        /// </summary>
        private string mReadWriteEnabled = Convert.ToInt16(Galvilix.Utility.SharePermission.ReadWrite).ToString();
        /// <summary>
        /// Recomputed in Initialize from the share summary together with the community flag; both
        /// feed SetSharingCircleImage.
        /// </summary>
        private bool mbPrivateShare = true;
        /// <summary>
        /// Starts as the provider's DownloadFolder setting and is overwritten by the path carried
        /// in a subscription-complete notice.
        /// </summary>
        private string mDownloadFolder = string.Empty;
        private System.Windows.Forms.LinkLabel mFileErrorLinkLabel;
        private System.Windows.Forms.Panel mBasePanel;
        private System.Windows.Forms.LinkLabel mNewFilesLinkLabel;
        private bool mbCommunityAccessShare = true;
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Handlers are detached only on an explicit dispose; otherwise the controller's events
            // keep references to this panel and keep invoking its handlers.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (this.mMessageSinkController != null)
                {
                    this.mMessageSinkController.OnProcessingBegin -= this.mOnProcessingBeginDelegate;
                    this.mMessageSinkController.OnProcessingProgress -= this.mOnProcessingProgressDelegate;
                    this.mMessageSinkController.OnStatusChanged -= this.mOnStatusChangedDelegate;
                    this.mMessageSinkController.OnNotifyDestinationStatus -= this.mOnNotifyDestinationStatusDelegate;
                    // Removing with new delegate instances works because delegate equality
                    // compares target and method, so these match the ones Initialize added.
                    this.mMessageSinkController.OnProcessingFinish -= new ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
                    this.mMessageSinkController.OnNotifyUser -= new MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiniSharePlanPanel));
            this.gradientPanel1 = new Galvilix.DataClad.UI.GradientPanel();
            this.mDestinationNameLabel = new System.Windows.Forms.Label();
            this.mPrivateSharePic = new System.Windows.Forms.PictureBox();
            this.mFileErrorLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mBasePanel = new System.Windows.Forms.Panel();
            this.mNewFilesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mDestinationPic = new System.Windows.Forms.PictureBox();
            this.mShareTypePictureBox = new System.Windows.Forms.PictureBox();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPrivateSharePic)).BeginInit();
            this.mBasePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDestinationPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mShareTypePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AutoSize = true;
            this.gradientPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gradientPanel1.BackgroundImage = global::Gartelix.Client.AutoShare.FormStrings.bluebar;
            this.gradientPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gradientPanel1.Color1 = System.Drawing.Color.Transparent;
            this.gradientPanel1.Color2 = System.Drawing.Color.Transparent;
            this.gradientPanel1.Controls.Add(this.mDestinationNameLabel);
            this.gradientPanel1.Controls.Add(this.mPrivateSharePic);
            this.gradientPanel1.Controls.Add(this.mFileErrorLinkLabel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(90, 24);
            this.gradientPanel1.TabIndex = 27;
            // 
            // mDestinationNameLabel
            // 
            this.mDestinationNameLabel.AutoSize = true;
            this.mDestinationNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDestinationNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDestinationNameLabel.ForeColor = System.Drawing.Color.White;
            this.mDestinationNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mDestinationNameLabel.Location = new System.Drawing.Point(10, 3);
            this.mDestinationNameLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.mDestinationNameLabel.MaximumSize = new System.Drawing.Size(528, 0);
            this.mDestinationNameLabel.Name = "mDestinationNameLabel";
            this.mDestinationNameLabel.Size = new System.Drawing.Size(58, 16);
            this.mDestinationNameLabel.TabIndex = 37;
            this.mDestinationNameLabel.Text = "<none>";
            // 
            // mPrivateSharePic
            // 
            this.mPrivateSharePic.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mPrivateSharePic.BackColor = System.Drawing.Color.Transparent;
            this.mPrivateSharePic.Cursor = System.Windows.Forms.Cursors.Default;
            this.mPrivateSharePic.ErrorImage = null;
            this.mPrivateSharePic.Image = global::Gartelix.Client.AutoShare.FormStrings.key;
            this.mPrivateSharePic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mPrivateSharePic.InitialImage = null;
            this.mPrivateSharePic.Location = new System.Drawing.Point(69, 3);
            this.mPrivateSharePic.Name = "mPrivateSharePic";
            this.mPrivateSharePic.Size = new System.Drawing.Size(16, 18);
            this.mPrivateSharePic.TabIndex = 36;
            this.mPrivateSharePic.TabStop = false;
            this.mPrivateSharePic.Visible = false;
            // 
            // mFileErrorLinkLabel
            // 
            this.mFileErrorLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mFileErrorLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.mFileErrorLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mFileErrorLinkLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mFileErrorLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mFileErrorLinkLabel.Location = new System.Drawing.Point(318, 0);
            this.mFileErrorLinkLabel.Name = "mFileErrorLinkLabel";
            this.mFileErrorLinkLabel.Size = new System.Drawing.Size(0, 24);
            this.mFileErrorLinkLabel.TabIndex = 19;
            this.mFileErrorLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mFileErrorLinkLabel.Visible = false;
            this.mFileErrorLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            // 
            // mBasePanel
            // 
            this.mBasePanel.AllowDrop = true;
            this.mBasePanel.Controls.Add(this.mNewFilesLinkLabel);
            this.mBasePanel.Controls.Add(this.mDestinationPic);
            this.mBasePanel.Controls.Add(this.mShareTypePictureBox);
            this.mBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBasePanel.Location = new System.Drawing.Point(0, 24);
            this.mBasePanel.Name = "mBasePanel";
            this.mBasePanel.Size = new System.Drawing.Size(90, 91);
            this.mBasePanel.TabIndex = 28;
            this.mBasePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mBasePanel_DragDrop);
            this.mBasePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mBasePanel_DragEnter);
            this.mBasePanel.DragLeave += new System.EventHandler(this.mBasePanel_DragLeave);
            this.mBasePanel.MouseLeave += new System.EventHandler(this.mBasePanel_MouseLeave);
            // 
            // mNewFilesLinkLabel
            // 
            this.mNewFilesLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNewFilesLinkLabel.Location = new System.Drawing.Point(3, 73);
            this.mNewFilesLinkLabel.Name = "mNewFilesLinkLabel";
            this.mNewFilesLinkLabel.Size = new System.Drawing.Size(96, 17);
            this.mNewFilesLinkLabel.TabIndex = 52;
            this.mNewFilesLinkLabel.TabStop = true;
            this.mNewFilesLinkLabel.Text = "{0} New Files!";
            this.mNewFilesLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mNewFilesLinkLabel.Visible = false;
            // 
            // mDestinationPic
            // 
            this.mDestinationPic.BackColor = System.Drawing.Color.Transparent;
            this.mDestinationPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mDestinationPic.ErrorImage = null;
            this.mDestinationPic.Image = ((System.Drawing.Image)(resources.GetObject("mDestinationPic.Image")));
            this.mDestinationPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mDestinationPic.InitialImage = null;
            this.mDestinationPic.Location = new System.Drawing.Point(17, 7);
            this.mDestinationPic.Name = "mDestinationPic";
            this.mDestinationPic.Size = new System.Drawing.Size(60, 55);
            this.mDestinationPic.TabIndex = 51;
            this.mDestinationPic.TabStop = false;
            // 
            // mShareTypePictureBox
            // 
            this.mShareTypePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mShareTypePictureBox.Image = global::Gartelix.Client.AutoShare.FormStrings.cs_anyone_anyone64x64;
            this.mShareTypePictureBox.Location = new System.Drawing.Point(14, 4);
            this.mShareTypePictureBox.Name = "mShareTypePictureBox";
            this.mShareTypePictureBox.Size = new System.Drawing.Size(64, 64);
            this.mShareTypePictureBox.TabIndex = 50;
            this.mShareTypePictureBox.TabStop = false;
            // 
            // MiniSharePlanPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mBasePanel);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "MiniSharePlanPanel";
            this.Size = new System.Drawing.Size(90, 115);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPrivateSharePic)).EndInit();
            this.mBasePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mDestinationPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mShareTypePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Members
        /// <summary>
        /// Null until Initialize runs; after the control is disposed, reading it throws instead of
        /// returning the controller.
        /// </summary>
        public IMessageSinkController MessageSinkController
        {
            get
            {
                if (this.IsDisposed)
                {
                    throw new ObjectDisposedException("Object Disposed");
                }
                return this.mMessageSinkController;
            }
        }

        public Galvilix.Utility.AutoShareTask Task
        {
            get
            {
                return this.mTask;
            }
        }

        public JobInfo JobInfo
        {
            get
            {
                return this.mJobInfo;
            }
        }
        /// <summary>
        /// Joins the gallery base URL and ShareId with a slash; a null ShareId formats as empty,
        /// leaving a result that ends in a slash.
        /// </summary>
        private string URLFeed
        {
            get
            {
                string urlBaseDomain = Galvilix.Utility.ConfigManager.Instance.Gallery_Base_Url;
                return string.Format("{0}/{1}", urlBaseDomain, this.ShareId);
            }
        }

        /// <summary>
        /// Subscriptions keep a feed URL in ShareId, and every /rss/ segment is collapsed to a
        /// single slash, so a/rss/b becomes a/b. Publish plans join DownloadUrl, the configured
        /// user name and ShareId, so x, u and s give x/u/s.
        /// </summary>
        public string GalleryUrl
        {
            get
            {
                if (mTask == Galvilix.Utility.AutoShareTask.Subscribe)
                {
                    string url = ShareId;
                    if (url.Contains("/rss/"))
                    {
                        url = url.Replace("/rss/", "/");
                    }
                    return url;
                }
                else
                {
                    return string.Format("{0}/{1}/{2}", this.DownloadUrl,
                        Galvilix.Utility.ConfigManager.Instance.UserName, this.ShareId);
                }
            }
        }
        /// <summary>
        /// Read once from the AutoShareSettings section of the private config file, with a fixed
        /// default when the setting is absent, then cached for the life of the panel.
        /// </summary>
        private string ServerUrl
        {
            get
            {
                if (mServerUrl == null)
                {
                    mServerUrl = Galvilix.Utility.ConfigManager.Instance.GetSettingStr(
                        Galvilix.Utility.ConfigManager.ConfigFile.Private,
                        "AutoShareSettings", "ServerUrl", "http://share-server.example");
                }
                return mServerUrl;
            }
        }
        /// <summary>
        /// The gallery base URL captured on first read; later changes to that setting are not
        /// picked up by this panel.
        /// </summary>
        private string DownloadUrl
        {
            get
            {
                if (mDownloadUrl == null)
                {
                    mDownloadUrl = Galvilix.Utility.ConfigManager.Instance.Gallery_Base_Url;
                }
                return mDownloadUrl;
            }
        }
        /// <summary>
        /// Read from the provider config on first use, which needs the controller stored by
        /// Initialize. A missing key, or a value that is not a string under the as cast, leaves the
        /// cache null, so the lookup repeats on the next read.
        /// </summary>
        private string ShareId
        {
            get
            {
                if (mShareId == null)
                {
                    IProvider provider = this.mMessageSinkController.GetProvider();
                    if (provider.GetConfig().ContainsKey("ShareId"))
                    {
                        mShareId = provider.GetConfig()["ShareId"] as string;
                    }
                }
                return mShareId;
            }
        }
        /// <summary>
        /// Same lazy lookup as ShareId, for the ShareName key.
        /// </summary>
        private string ShareName
        {
            get
            {
                if (mShareName == null)
                {
                    IProvider provider = this.mMessageSinkController.GetProvider();
                    if (provider.GetConfig().ContainsKey("ShareName"))
                    {
                        mShareName = provider.GetConfig()["ShareName"] as string;
                    }
                }
                return mShareName;
            }
        }
        /// <summary>
        /// Same lazy lookup as ShareId, for the ShareOwner key; Initialize passes it to ShareMan
        /// along with ShareId.
        /// </summary>
        private string ShareOwner
        {
            get
            {
                if (mShareOwner == null)
                {
                    IProvider provider = this.mMessageSinkController.GetProvider();
                    if (provider.GetConfig().ContainsKey("ShareOwner"))
                    {
                        mShareOwner = provider.GetConfig()["ShareOwner"] as string;
                    }
                }
                return mShareOwner;
            }
        }

        /// <summary>
        /// Exposes the lazily read owner, which stays null when the provider config has no
        /// ShareOwner entry.
        /// </summary>
        public string GetShareOwner()
        {
            return ShareOwner;
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// The thread's UI culture is set before InitializeComponent so that the
        /// ComponentResourceManager created there loads resources for the configured culture.
        /// </summary>
        public MiniSharePlanPanel(MiniMainForm miniMainForm)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(
                System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);
            InitializeComponent();
            resourcesFormStrings = new System.Resources.ResourceManager(
                "Gartelix.Client.AutoShare.FormStrings", Assembly.GetExecutingAssembly());
        }
        /// <summary>
        /// The controller is stored and hooked first because every later step, including the
        /// ShareId and ShareOwner getters, reads from it.
        /// </summary>
        public void Initialize(IMessageSinkController controller)
        {

            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("Object Disposed");
            }

            try
            {
                this.mMessageSinkController = controller;

                // register for events
                this.mOnProcessingBeginDelegate = new ProcessingEventHandler(this.mMessageSinkController_OnProcessingBegin);
                this.mMessageSinkController.OnProcessingBegin += this.mOnProcessingBeginDelegate;
                this.mOnProcessingProgressDelegate = new ProcessingProgressEventHandler(this.mMessageSinkController_OnProcessingProgress);
                this.mMessageSinkController.OnProcessingProgress += this.mOnProcessingProgressDelegate;
                this.mOnStatusChangedDelegate = new EngineControllerStatusChangedHandler(this.mMessageSinkController_OnStatusChanged);
                this.mMessageSinkController.OnStatusChanged += this.mOnStatusChangedDelegate;
                this.mOnNotifyDestinationStatusDelegate = new MessageSinkControllerNotifyDestinationStatusHandler(this.mMessageSinkController_OnNotifyDestinationStatus);
                this.mMessageSinkController.OnNotifyDestinationStatus += this.mOnNotifyDestinationStatusDelegate;
                this.mMessageSinkController.OnProcessingFinish += new ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
                this.mMessageSinkController.OnNotifyUser += new MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);
                // Created here so that MessageSinkController_OnNotifyUser can hand it to
                // BeginInvoke.
                this.mDelegateNewFilesDownload = new DelegateNewFilesDownload(DoNewFilesDownload);

                // Identity of the sink, used later for the profile image path and as the JobInfo
                // exposed to callers.
                this.mJobInfo.Id = this.mMessageSinkController.GetMessageSinkId();
                this.mJobInfo.Name = this.mMessageSinkController.GetName();

                // The server's summary of the share. When the server cannot be asked it is an
                // empty summary, which counts as a private share without community access and
                // without read-write permission for the drop rules below.
                this.mShareStatus = ShareMan.SingleInstance.GetShareStatus(this.ShareId, this.ShareOwner);
                // Only an is_public of "1" makes the share public; a null summary or any other
                // value keeps it private.
                if ((this.mShareStatus != null)
                    && (this.mShareStatus.is_public == "1"))
                {
                    this.mbPrivateShare = false;
                }
                else
                {
                    this.mbPrivateShare = true;
                }

                // A share_perm of "3" sets the community flag; any other value, or no summary,
                // clears it.
                if ((this.mShareStatus != null)
                    && (this.mShareStatus.share_perm == "3"))
                {
                    this.mbCommunityAccessShare = true;
                }
                else
                {
                    this.mbCommunityAccessShare = false;
                }

                IProvider provider = this.mMessageSinkController.GetProvider();
                if (provider == null)
                {
                    Galvilix.Utility.DBG.ERROR("SharePlanPanel2::Initialize() - Failed to load provider from controller");
                }
                else
                {
                    // Compared as text with the enum name, so any value other than the exact
                    // Subscribe name selects Publish.
                    string task = ((string)(this.mMessageSinkController.GetProvider().GetConfig()[@"AutoShareTask"]));
                    if (task == Galvilix.Utility.AutoShareTask.Subscribe.ToString())
                    {
                        this.mTask = Galvilix.Utility.AutoShareTask.Subscribe;
                        this.mBasePanel.AllowDrop = false;
                    }
                    else
                    {
                        this.mTask = Galvilix.Utility.AutoShareTask.Publish;
                        this.mBasePanel.AllowDrop = true;
                    }

                    // Read-write permission on the share turns dropping back on even for a
                    // subscription.
                    if ((this.mShareStatus != null)
                        && (this.mShareStatus.share_perm == mReadWriteEnabled))
                    {
                        this.mBasePanel.AllowDrop = true;
                    }
                }

                // Green bar for subscriptions, blue bar for publish plans.
                if (this.mTask == Galvilix.Utility.AutoShareTask.Subscribe)
                {
                    this.gradientPanel1.BackColor = Color.FromArgb(138, 212, 38);
                    this.gradientPanel1.BackgroundImage = FormStrings.greenbar;
                    string url = this.ShareId;
                    if (url.StartsWith("http://"))
                    {
                        url = url.Substring(7);
                    }
                    string[] urlSplitParts = url.Split('/');
                    // The owner label needs exactly four slash-separated parts; with h/p/o/s the
                    // third part, o, follows "from". Any other count keeps the designer's
                    // placeholder text.
                    if (urlSplitParts.Length == 4)
                    {
                        this.mDestinationNameLabel.Text = string.Format("{0} from {1}",
                            mMessageSinkController.GetName(), urlSplitParts[2]);
                    }
                    // Subscriptions show the profile image in place of the share-type picture,
                    // which is hidden here.
                    LoadProfileImageSubscribe();
                    this.mShareTypePictureBox.Visible = false;
                }
                else
                {
                    this.gradientPanel1.BackColor = Color.FromArgb(67, 167, 212);
                    this.gradientPanel1.BackgroundImage = FormStrings.bluebar;
                    this.mDestinationNameLabel.Text = string.Format("{0}", this.ShareId);
                    // InstanceID names the provider instance whose PrivateShare setting, stored as
                    // bool.TrueString or bool.FalseString text, turns on the key icon in the title
                    // bar.
                    string systemType = (string)(this.mMessageSinkController.GetProvider().GetConfig()[@"InstanceID"]);
                    string privateShare = Galvilix.Utility.InstanceManager.Instance.GetSettingStr(systemType, "ProviderSettings", "PrivateShare", bool.FalseString);
                    if (privateShare == bool.TrueString)
                    {
                        this.mPrivateSharePic.Visible = true;
                    }
                    this.mDestinationPic.Visible = false;
                }

                // Gives DisplayDownloadFolder a folder before any subscription-complete notice
                // supplies one.
                if (provider.GetConfig().ContainsKey("DownloadFolder"))
                    mDownloadFolder = (string)provider.GetConfig()["DownloadFolder"];

                // Runs last so that the picture reflects both flags computed above.
                SetSharingCircleImage(mbPrivateShare, mbCommunityAccessShare);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// For Autoshare URIs the leading slash of the local path is dropped before the file name
        /// is taken, so a path /d/pic.jpg gives pic.jpg; other paths are kept whole.
        /// </summary>
        private void mMessageSinkController_OnProcessingBegin(object sender,
            ProcessingEventArgs args)
        {
            bCompleteFlag = false;
            if (IsAutoShareDownload(args.File))
            {
                Uri fileUrl = new Uri(args.File);
                mCurrentFile = Path.GetFileName(fileUrl.LocalPath.Substring(1));
                Galvilix.Utility.DBG.VERBOSE(string.Format("Current File: {0}", mCurrentFile));
            }
            else
            {
                mCurrentFile = args.File;
                Galvilix.Utility.DBG.VERBOSE(string.Format("Current File: {0}", mCurrentFile));
            }
        }

        /// <summary>
        /// The Uri constructor throws for relative or malformed text, which lands in the catch and
        /// gives false; absolute Windows paths parse as file URIs and also give false. The scheme
        /// test ignores case.
        /// </summary>
        private bool IsAutoShareDownload(string path)
        {
            bool isDownload = false;
            try
            {
                Uri fileUrl = new Uri(path);
                if (string.Compare(fileUrl.Scheme, "Autoshare", true, CultureInfo.InvariantCulture) == 0)
                {
                    isDownload = true;
                }

            }
            catch
            {
            }
            return isDownload;
        }

        /// <summary>
        /// Records which file is being processed and how far it has got, and marks the panel as
        /// busy until OnProcessingFinish clears the flag.
        /// </summary>
        private void mMessageSinkController_OnProcessingProgress(object sender,
            ProcessingProgressEventArgs args)
        {
            bCompleteFlag = false;
            mCurrentFile = args.File;
            mCurrentFileProgress = args.Progress;
            mCurrentInProcess = true;
        }

        private void mMessageSinkController_OnStatusChanged(
            object sender, EngineControllerStatusChangedEventArgs args)
        {
        }

        private void mMessageSinkController_OnNotifyDestinationStatus(object sender,
            NotifyDestinationStatusEventArgs e)
        {
        }

        /// <summary>
        /// Only the subscription-complete notice is handled. BeginInvoke queues DoNewFilesDownload
        /// onto the thread that owns the control and returns at once, and it needs the control's
        /// window handle to exist.
        /// </summary>
        private void MessageSinkController_OnNotifyUser(object sender,
            NotifyUserEventArgs args)
        {
            if (args.Flag == NotifyUserEventArgs.NotifyUserFlag.ReceiveSubscriptionComplete)
            {
                bCompleteFlag = true;
                object[] objs = { args.Caption, args.Message, args.Url };
                this.BeginInvoke(mDelegateNewFilesDownload, objs);
            }
        }

        /// <summary>
        /// Swaps the designer's placeholder text for a fixed label and stores downloadPath as the
        /// folder that DisplayDownloadFolder opens.
        /// </summary>
        public void DoNewFilesDownload(string caption, string message, string downloadPath)
        {
            if (this.IsDisposed)
            {
                throw new ObjectDisposedException("Object Disposed");
            }

            this.mNewFilesLinkLabel.Text = string.Format("View local gallery");
            this.mNewFilesLinkLabel.Visible = true;
            this.mDownloadFolder = downloadPath;


        }
        private void mNewFilesLinkLabel_LinkClicked(object sender,
            LinkLabelLinkClickedEventArgs e)
        {
        }
        /// <summary>
        /// The folder is created first so that the shell open never targets a missing path, then
        /// opened with show command 1. The downloaded-files count for this instance is reset to 0
        /// only while the link is visible, so a second call leaves it untouched. Any failure,
        /// including an empty folder path, is logged and not rethrown.
        /// </summary>
        private void DisplayDownloadFolder()
        {
            try
            {
                if (!Directory.Exists(this.mDownloadFolder))
                    Directory.CreateDirectory(this.mDownloadFolder);
                Shell32.ShellExecuteA(0, "open", mDownloadFolder, null, null, 1);
                if (this.mNewFilesLinkLabel.Visible)
                {
                    this.mNewFilesLinkLabel.Visible = false;
                    string id = (string)(this.mMessageSinkController.GetProvider().GetConfig()[@"InstanceID"]);
                    Galvilix.Utility.SharePlanRegistryInfo.Instance.SetFilesDownloaded(0, id);
                }
            }
            catch (Exception ex)
            {
                Galvilix.Utility.DBG.ERROR("DisplayDownloadFolder - " + ex.Message);
            }
        }

        /// <summary>
        /// Clears the busy flag set by the progress handler.
        /// </summary>
        private void MessageSinkController_OnProcessingFinish(object sender, ProcessingEventArgs args)
        {
            this.mCurrentInProcess = false;
        }

        /// <summary>
        /// Picks one of four pictures from the two flags: public without community, private without
        /// community, private with community, and public with community, the last being the
        /// designer's default image.
        /// </summary>
        private void SetSharingCircleImage(bool bPrivate, bool bCommunity)
        {
            if (!bPrivate && !bCommunity)
            {
                this.mShareTypePictureBox.Image = FormStrings.cs_anyone_only_you64x64;
            }
            else if (bPrivate && !bCommunity)
            {
                this.mShareTypePictureBox.Image = FormStrings.cs_only_onlyyou64x64;
            }
            else if (bPrivate && bCommunity)
            {
                this.mShareTypePictureBox.Image = FormStrings.cs_onlyyou_anymember64x64;
            }
            else
            {
                this.mShareTypePictureBox.Image = FormStrings.cs_anyone_anyone64x64;
            }
        }

        /// <summary>
        /// Does nothing for publish plans. The profile image is scaled to the destination picture
        /// box, and a missing file, or one LoadImage cannot turn into an image, falls back to the
        /// SubscribeDefault.Image resource.
        /// </summary>
        private void LoadProfileImageSubscribe()
        {
            if (this.mTask == Galvilix.Utility.AutoShareTask.Subscribe)
            {
                string profile = ProfileImageFile();
                if (File.Exists(profile))
                {
                    System.Drawing.Image img = LoadImage(profile, this.mDestinationPic.Size.Width, this.mDestinationPic.Size.Height);
                    if (img != null)
                    {
                        mRSSImage = img;
                    }
                    else
                    {
                        mRSSImage = (System.Drawing.Image)resourcesFormStrings.GetObject("SubscribeDefault.Image");
                    }
                }
                else
                {
                    mRSSImage = (System.Drawing.Image)resourcesFormStrings.GetObject("SubscribeDefault.Image");
                }

                // Reference comparison, so the picture box is reassigned only when a different
                // image object was produced.
                if (mDestinationPic.Image != mRSSImage)
                {
                    mDestinationPic.Image = mRSSImage;
                }
            }
        }

        /// <summary>
        /// No separator is inserted between InstanceDir and the job id, so InstanceDir must end
        /// with one; with D\ and id 7 the path is D\7\profileImage.jpg.
        /// </summary>
        private string ProfileImageFile()
        {
            string profile = string.Empty;
            profile = string.Format("{0}{1}\\profileImage.jpg", Galvilix.Utility.ConfigManager.Instance.InstanceDir, this.mJobInfo.Id.ToString());
            return profile;
        }

        /// <summary>
        /// Returns the first file, in the order Directory.GetFiles gives, whose extension is jpg in
        /// any letter case, or an empty string if there is none; subfolders are not searched.
        /// </summary>
        private string GetFirstFileIn(string directory)
        {
            string firstFilename = string.Empty;
            string[] files = Directory.GetFiles(directory);
            foreach (string file in files)
            {
                bool found = false;
                    string extension = System.IO.Path.GetExtension(file) ;
                    extension = extension.TrimStart('.');
                    if ((string.Empty != extension) || (null != extension))
                    {
                        string ex = extension.ToLower();
                        switch (ex)
                       {
                           case "jpg":
                               firstFilename = file;
                               found = true;
                               break;
                       }
                    }

                if(found)
                    break;
            }
            return firstFilename;
        }


        /// <summary>
        /// Returns a new bitmap scaled to fit inside width by height with the aspect ratio kept, or
        /// null on any failure.
        /// </summary>
        private Image LoadImage(string imageFilename , int width, int height)
        {
            Image returnImage = null;
            try
            {
                Icon icon = null;
                Image image = null;
                
                try
                {
                    image = Image.FromFile(imageFilename);
                }
                catch
                {
                    image = null;
                }


                if (image != null) // got an image
                {
                    int orgWidth = image.Width;
                    int orgHeight = image.Height;
                    int newMaxWidth = width;
                    int newMaxHeight = height;

                    double wRatio = (double)newMaxWidth / (double)orgWidth;
                    double hRatio = (double)newMaxHeight / (double)orgHeight;
                    // The smaller ratio wins so that both sides fit, and ratios above 1 enlarge
                    // small images. For 120x90 into 60x55 the ratios are 0.5 and about 0.61, so
                    // the scale is 0.5 and the result is 60x45.
                    double scale = wRatio < hRatio ? wRatio : hRatio;

                    orgWidth = (int)((((double)orgWidth) * scale));
                    orgHeight = (int)((((double)orgHeight) * scale));

                    // Sides are truncated to whole pixels, so a very thin source can reach zero:
                    // 1000x1 into 60x55 gives a scale of 0.06 and a height of 0, Bitmap throws,
                    // and the outer catch returns null.
                    returnImage = new Bitmap(orgWidth, orgHeight);

                    Graphics g = Graphics.FromImage(returnImage);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, orgWidth, orgHeight);
                    g.Dispose();
                    image.Dispose();
                }
                else // found no image, try to extract icon
                {
                    // When the file cannot be opened as an image, the file's large shell icon is
                    // scaled the same way instead.
                    icon = ExtractIcon.GetFileIcon(imageFilename,
                            ExtractIcon.IconSize.Large, false);

                    image = icon.ToBitmap();

                    int orgWidth = icon.Width;
                    int orgHeight = icon.Height;
                    int newMaxWidth = width;
                    int newMaxHeight = height;

                    double wRatio = (double)newMaxWidth / (double)orgWidth;
                    double hRatio = (double)newMaxHeight / (double)orgHeight;
                    double scale = wRatio < hRatio ? wRatio : hRatio;

                    orgWidth = (int)((((double)orgWidth) * scale));
                    orgHeight = (int)((((double)orgHeight) * scale));

                    returnImage = new Bitmap(orgWidth, orgHeight);

                    Graphics g = Graphics.FromImage(returnImage);
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, orgWidth, orgHeight);
                    g.Dispose();
                    icon.Dispose();
                }
            }
            catch (Exception ex)
            {
                // Null tells LoadProfileImageSubscribe to use its default image.
                returnImage = null;
            }

            return returnImage;
        }
        
        /// <summary>
        /// Concatenates the file-type lists of two known applications identified by fixed GUIDs;
        /// FilterValidFiles matches its entries against the lowercase *.ext form it builds.
        /// </summary>
        private ArrayList GetFileExtensions()
        {
            string[] fileTypes1 = Galvilix.DataClad.DataAccess.KnownApplicationsHelper.Instance.GetFileTypes
                (new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] fileTypes2 = Galvilix.DataClad.DataAccess.KnownApplicationsHelper.Instance.GetFileTypes
                (new Guid("951b8a15-b83b-4ad3-b0d6-0f0d594f6b12"));
            ArrayList allFileTypes = new ArrayList();
            allFileTypes.AddRange(fileTypes1);
            allFileTypes.AddRange(fileTypes2);
            return allFileTypes;
        }
        /// <summary>
        /// The same two lists as GetFileExtensions, copied into one array because PathSpec takes a
        /// string array.
        /// </summary>
        private string[] GetExtensionsForDraggedFolders()
        {
            string[] fileTypes1 = Galvilix.DataClad.DataAccess.KnownApplicationsHelper.Instance.GetFileTypes
                (new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] fileTypes2 = Galvilix.DataClad.DataAccess.KnownApplicationsHelper.Instance.GetFileTypes
                (new Guid("951b8a15-b83b-4ad3-b0d6-0f0d594f6b12"));
            string[] allFileTypes = new string[fileTypes1.Length + fileTypes2.Length];
            fileTypes1.CopyTo(allFileTypes, 0);
            fileTypes2.CopyTo(allFileTypes, fileTypes1.Length);
            return allFileTypes;
        }
        /// <summary>
        /// Keeps paths that are not existing folders and whose extension is listed: Photo.JPG
        /// becomes *.jpg before the lookup. ArrayList.IndexOf is an exact, case-sensitive string
        /// match, a path without an extension becomes just *, and files are not checked for
        /// existence.
        /// </summary>
        private ArrayList FilterValidFiles(string[] filesList)
        {
            ArrayList validPaths = new ArrayList();
            ArrayList nonValidPaths = new ArrayList();
            ArrayList allFileTypes = GetFileExtensions();

            foreach (string filePath in filesList)
            {
                if(Directory.Exists(filePath))
                {
                    nonValidPaths.Add(filePath);
                    continue;
                }
                else
                {
                    string fileExtension = "*" + Path.GetExtension(filePath).ToLower();
                    if (allFileTypes.IndexOf(fileExtension) != -1)
                        validPaths.Add(filePath);
                    else
                        continue;
                }
            }
            return validPaths;
        }
        /// <summary>
        /// Keeps only paths that are existing directories, in drop order.
        /// </summary>
        private ArrayList FilterFolders(string[] folders)
        {
            ArrayList validFolders = new ArrayList();
            foreach (string filePath in folders)
            {
                if(Directory.Exists(filePath))
                {
                    validFolders.Add(filePath);
                    continue;
                }
                else
                    continue;
            }
            return validFolders;
        }
        /// <summary>
        /// Acts only for publish plans or read-write shares, the same test used by the other drag
        /// handlers.
        /// </summary>
        private void mBasePanel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((mTask == Galvilix.Utility.AutoShareTask.Publish)
                    || ((this.mShareStatus != null)
                    && (this.mShareStatus.share_perm == mReadWriteEnabled)))
            {
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                ArrayList paths = FilterValidFiles(files);
                ArrayList folders = FilterFolders(files);

                // A drop with neither a supported file nor a folder only shows a message; nothing
                // is queued and no rule is changed.
                if (paths.Count == 0 && folders.Count == 0)
                {
                    Galvilix.Utility.DuplicateShareDlg da = new Galvilix.Utility.DuplicateShareDlg("Please select image/movie files to upload.");
                    da.ShowDialog();
                    return;
                }

                // Each file becomes one queue message with fresh message and rule GUIDs and its
                // current size and time, and all of them go to the engine in a single DragAndDrop
                // call tagged with this sink's id.
                if (paths.Count > 0)
                {
                    Galvilix.Utility.DBG.INFO("DragAndDrop : Adding Files to the Queue - Begin");
                    ArrayList messages = new ArrayList();
                    foreach (String path in paths)
                    {
                        Galvilix.Utility.DBG.INFO(path);
                        Galvilix.DataClad.MessageQueue.Message m = new Galvilix.DataClad.MessageQueue.Message();
                        FileInfo fi = new FileInfo(path);
                        m.MessageID = Guid.NewGuid();
                        m.Rule = Guid.NewGuid();
                        m.Size = (ulong)fi.Length;
                        m.Path = path;
                        m.Name = fi.Name;
                        m.LastUpdatedTime = System.DateTime.Now;
                        m.Type = Galvilix.DataClad.MessageQueue.Message.MessageTypes.File;
                        m.Provider = MessageSinkController.GetMessageSinkId();
                        messages.Add(m);
                    }
                    Galvilix.Utility.DBG.INFO("DragAndDrop : Adding Files to the Queue - End");
                    Galvilix.DataClad.IEngineController controller = AutoShareShell.Instance.Facade.GetEngineController();
                    controller.DragAndDrop(MessageSinkController.GetMessageSinkId(), messages);
                }

                // Folders become include rules instead of queued messages. The provider ID from
                // this sink's settings file selects its existing rules, and each folder that no
                // rule already covers gets a new include rule restricted to the known media
                // extensions.
                if (folders.Count > 0)
                {
                    Galvilix.DataClad.IEngineController controller = AutoShareShell.Instance.Facade.GetEngineController();
                    string configPath = MessageSinkController.PathToSettings();
                    Galvilix.Utility.Settings oneSettings = new Galvilix.Utility.Settings(string.Empty,
                        configPath);
                    string providerID = oneSettings.GetSettingStr(@"Instance", @"ID", null);
                    string systemType = (string)(this.mMessageSinkController.GetProvider().GetConfig()[@"InstanceID"]);
                    string path = Galvilix.Utility.ConfigManager.Instance.AppDataPath("BackupRules.xml");
                    global::ProcessingRules rules = Galvilix.DataClad.ProcessingRulesHelper.FilterByProviderID(Galvilix.DataClad.ProcessingRulesManager.Instance.Rules, providerID, true);
                    bool bModified = false;
                    Galvilix.Utility.DBG.INFO("DragAndDrop : Adding Folders to the Queue - Begin");
                    string foldersInRule = string.Empty;
                    foreach (string folder in folders)
                    {
                        Galvilix.Utility.DBG.INFO(folder);
                        if (Galvilix.DataClad.ProcessingRulesHelper.PathInRuleIgnoreTagRating(rules, folder) == false)
                        {
                            Galvilix.BMU.Configuration.FolderRule oneRule = new Galvilix.BMU.Configuration.FolderRule();
                            oneRule.Path = folder;
                            string[] extensions = GetExtensionsForDraggedFolders();
                            Galvilix.Utility.PathSpec ps = new Galvilix.Utility.PathSpec(oneRule.Path, true, string.Empty, extensions, (string[])oneRule.Exceptions.ToArray(typeof(string)));
                            Galvilix.DataClad.ProcessingRulesHelper.AddRuleWithFilters(rules, Guid.NewGuid(), true,
                                    false, System.Configuration.ConfigurationManager.AppSettings["RuleType"],
                                    oneRule.Path, Galvilix.DataClad.UI.ProcessingRulesAction.Include.ToString(),
                                    MessageSinkController.GetMessageSinkId(), ps);
                            bModified = true;
                        }
                        else
                        {
                            // Folders already covered by a rule are gathered into a
                            // newline-separated list for the alert shown below.
                            if (!foldersInRule.Equals(string.Empty))
                                foldersInRule += "\n";
                            foldersInRule += folder;
                        }
                    }
                    Galvilix.Utility.DBG.INFO("DragAndDrop : Adding Files to the Queue - End");

                    // Changes are accepted, merged into the global rule set, saved to
                    // BackupRules.xml and the sink is reconfigured only when at least one rule was
                    // added.
                    if (bModified)
                    {
                        rules.AcceptChanges();
                        Galvilix.DataClad.ProcessingRulesHelper.AddRules(Galvilix.DataClad.ProcessingRulesManager.Instance.Rules, rules);
                        Galvilix.DataClad.ProcessingRulesManager.Instance.SafeSave(path);
                        controller.ConfigMessageSink(new Guid(systemType));
                    }

                    // The alert appears even when other folders in the same drop were added.
                    if (!foldersInRule.Equals(string.Empty))
                    {
                        MessageBox.Show(this, string.Format("The following folders are already part of the Sharing Circle:\n{0}", foldersInRule), "Alert", MessageBoxButtons.OK);
                    }
                }
            }
        }

        /// <summary>
        /// Offers every drop effect only when file-drop data is present, and tints the panel light
        /// cyan as feedback; for plans that fail the permission test the effect is left as passed
        /// in.
        /// </summary>
        private void mBasePanel_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if ((this.mTask == Galvilix.Utility.AutoShareTask.Publish)
                || ((this.mShareStatus != null)
                && (this.mShareStatus.share_perm == mReadWriteEnabled)))
            {

                if (e.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
                    e.Effect = System.Windows.Forms.DragDropEffects.All;
                else
                    e.Effect = System.Windows.Forms.DragDropEffects.None;
                this.BackColor = Color.FromArgb(230, 255, 255);
            }
        }

        /// <summary>
        /// Restores plain white rather than the designer's WhiteSmoke once a drag leaves the panel.
        /// </summary>
        private void mBasePanel_DragLeave(object sender, System.EventArgs e)
        {
            if ((this.mTask == Galvilix.Utility.AutoShareTask.Publish)
                 || ((this.mShareStatus != null)
                 && (this.mShareStatus.share_perm == mReadWriteEnabled)))
            {
                this.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Repeats the white reset when the pointer leaves, skipping the assignment when the panel
        /// is already white.
        /// </summary>
        private void mBasePanel_MouseLeave(object sender, System.EventArgs e)
        {
            if ((this.mTask == Galvilix.Utility.AutoShareTask.Publish)
                 || ((this.mShareStatus != null)
                 && (this.mShareStatus.share_perm == mReadWriteEnabled)))
            {
                if (this.BackColor != Color.White)
                {
                    this.BackColor = Color.White;
                }
            }
        }
        #endregion
    }
}
