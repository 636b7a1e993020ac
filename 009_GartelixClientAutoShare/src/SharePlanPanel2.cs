/*
 * Shows one share plan in a panel bound to a message sink controller. The header carries the share
 * name and friend and view counts, the body shows transfer progress and running totals, and a drop
 * zone turns dropped files into queue messages and dropped folders into processing rules. The
 * constructor builds the controls and hooks the refresh timer. Initialize must then run: it stores
 * the controller, reads the provider config, picks upload or download mode, subscribes to the
 * controller's events and starts the timer. The event handlers record the current file and its
 * progress in fields, and every 500 ms tick reads those fields, the queue stats and the cached
 * share summary to redraw.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using System.Globalization;
using System.ComponentModel;
using System.Resources;
using System.Configuration;
using System.Collections;
using System.Web;
using Gartelix.Client.AutoShare;
using Galvilix.Interop;
using Galvilix.Utility;
using Galvilix.BMU.Configuration;
using Galvilix.DataClad;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.UI;
using DevComponents.DotNetBar;
using StatusCode = Galvilix.DataClad.Utility.StatusCode;
using QueueStats = Galvilix.DataClad.Utility.QueueStats;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Summary description for SharePlanPanel2.
	/// </summary>
	public partial class SharePlanPanel2 : System.Windows.Forms.UserControl
	{
        #region member variables

        //added for Internationalization
		System.Resources.ResourceManager resourcesFormStrings = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings",Assembly.GetExecutingAssembly());
		/// <summary>
		/// Parsed from the "CurrentUICulture" app setting when the control is constructed, so that
		/// setting must name a valid culture or construction fails.
		/// </summary>
		CultureInfo ci = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

        /// <summary>
        /// Main form that receives profile-picture news items from UpdateShareStatus; it is checked
        /// for null before each use.
        /// </summary>
        private MainForm2 mGartelixMain = null;		//Added to make call to RSS feed in MainForm2....
        /// <summary>
        /// Set by Initialize; most members dereference it without a check, so they can only run
        /// after Initialize.
        /// </summary>
        private IMessageSinkController mMessageSinkController = null;
        /// <summary>
        /// Holds the handler instance that Initialize subscribes to the controller's
        /// OnProcessingBegin event; the next three fields do the same for progress, status and
        /// destination-status events.
        /// </summary>
        private ProcessingEventHandler mOnProcessingBeginDelegate = null;
        private ProcessingProgressEventHandler mOnProcessingProgressDelegate = null;
        private EngineControllerStatusChangedHandler mOnStatusChangedDelegate = null;
        private MessageSinkControllerNotifyDestinationStatusHandler mOnNotifyDestinationStatusDelegate = null;

        /// <summary>
        /// Set to true when the controller reports downloaded files, and back to false when
        /// processing begins or reports progress.
        /// </summary>
        private bool bCompleteFlag = false;
        /// <summary>
        /// Stays UpDown unless the provider config's "AutoShareTask" value equals "DownOnly". It
        /// decides the header colour, whether dropping is allowed, how GalleryUrl is built and
        /// which branch UpdateStatusMessage takes.
        /// </summary>
        private AutoShareTask mTask = AutoShareTask.UpDown; // default to a upload task. 

        /// <summary>
        /// The next four fields are caches filled lazily by the ShareId, ServerUrl, DownloadUrl and
        /// ShareName properties; null means not read yet.
        /// </summary>
        private string mShareId = null;
        private string mServerUrl = null;
        private string mDownloadUrl = null;
        private string mShareName = null;
        private string mShareOwner = null;
        /// <summary>
        /// Provider taken from the controller; Initialize assigns it before anything reads the
        /// share config.
        /// </summary>
        private IProvider mShareProvider = null;
        private JobInfo mJobInfo = new JobInfo();

        /// <summary>
        /// Last processed and total counts read from the provider, refreshed only while the
        /// controller status is processing.
        /// </summary>
        private int mProcessedUploadFiles = 0;
        private int mTotalUploadFiles = 0;
        private int mProcessedDownloadFiles = 0;
        private int mTotalDownloadFiles = 0;

        /// <summary>
        /// {0} is the number of drop actions and {1} the plural suffix ("s" or empty); the drop
        /// handler later parses the first word of this text back into the count.
        /// </summary>
        private string mDragAndDropStatusTextFormat = "{0} request{1} to share. Upload will finish shortly.";
        /// <summary>
        /// Text that UpdateDragLabelInfo puts back when the controller starts an upload, replacing
        /// the red pending-request text.
        /// </summary>
        private string mDragAndDropNormalText = "Drag photos here to share";


        private long mTotalSharedFiles = 0;

        /// <summary>
        /// Server timestamp of the profile picture last shown; 0 means unknown, and while it is 0
        /// UpdateShareStatus never treats a server timestamp as a change.
        /// </summary>
        private long mLastUpdatedTimeOfProfilePic = 0;

        /// <summary>
        /// Thumbnail of the first downloaded jpg, first set to the "console_left" resource in
        /// Initialize and kept when a later load fails.
        /// </summary>
        private System.Drawing.Image mSourceImage = null;
        /// <summary>
        /// Profile picture shown for a subscription, or the default subscribe resource when none
        /// can be loaded.
        /// </summary>
        private System.Drawing.Image mRSSImage = null;

        /// <summary>
        /// The next three fields are written by the controller event handlers and read by the
        /// timer's UpdateView; mCurrentFile may carry an "UpDown" or "DownOnly" prefix that tells
        /// the two transfer directions apart.
        /// </summary>
        private bool mCurrentInProcess = false;
        private string mCurrentFile = null;
        private int mCurrentFileProgress = 0;
        /// <summary>
        /// Starts as an empty summary, so code that reads it before Initialize fetches the real one
        /// sees default fields instead of null.
        /// </summary>
        private ShareSummary mShareStatus = new ShareSummary();
        /// <summary>
        /// Designer text "Friends: {0} Views: {1}", captured in the constructor so the label can be
        /// formatted again on every refresh.
        /// </summary>
        private String mStatsLabelOriginalText = String.Empty;
        private bool mIsDownload = false;
        private System.DateTime mLastProcessTime = DateTime.Now;

        private string mReadWriteEnabled = Convert.ToInt16(SharePermission.Write_and_Share).ToString();
        /// <summary>
        /// Set while the status is processing; the first idle tick after that uses it to show the
        /// completion text exactly once.
        /// </summary>
        private bool mbWasRunning = false;

        /// <summary>
        /// Lets MessageSinkController_OnNotifyUser hand DoNewFilesDownload to the UI thread through
        /// BeginInvoke.
        /// </summary>
        public DelegateNewFilesDownload mDelegateNewFilesDownload;

        /// <summary>
        /// Privacy and community-access flags that select the sharing-circle image through
        /// SetSharingCircleImage.
        /// </summary>
        private bool mbPrivateShare;
        private bool mbCommunityAccessShare = true;
        
        /// <summary>
        /// Folder from the provider config key "DownloadFolder", replaced by the path a download
        /// notification carries; used for shortcuts, the thumbnail, tooltips and opening the
        /// folder.
        /// </summary>
        private string mDownloadFolder = String.Empty;
		#endregion
		#region Windows Designer
		private System.ComponentModel.IContainer components;
        private GradientPanel gradientPanel1;
        private LinkLabel mFileErrorLinkLabel;
        private System.Windows.Forms.Timer mUpdateTimer;
        private System.Windows.Forms.ToolTip mToolTip;
        private Panel mBasePanel;
        private PictureBox mDestinationPic;
        private LinkLabel mNewFilesLinkLabel;
        private Label mStatusLabel;
        private ProgressBar mTransferProgressBar;
        private PictureBox mSourcePic;
        private Label mCompleteLabel;
        private Label mDestinationNameLabel;
        private Label mFileCounter;
        private Label mViewersLabel;
        private Label mFilesSharedLabel;
        private Label mDragNDropLabel;
        private PictureBox mThumbnailImage;
        private Label mShareNotFoundStatus;
        private Label mViewersCountLabel;
        private PictureBox mShareTypePictureBox;
        private SuperTooltip mSuperTooltip;
        private Label mStatsLabel;
        private LinkLabel mViewGalleryLinkLabel;

		#endregion
		#region Public Properties
        /// <summary>
        /// Throws ObjectDisposedException once the control is disposed, so callers get a clear
        /// error rather than a stale controller.
        /// </summary>
        public IMessageSinkController MessageSinkController
        {
            get
            {
                if ( this.IsDisposed )
                    throw new ObjectDisposedException( "Object Disposed" );
                return mMessageSinkController;
            }
        } 

        public AutoShareTask Task
        {
            get { return mTask; }
        }

        public JobInfo JobInfo
        {
            get 
            {
                return mJobInfo;
            }
        }

        /// <summary>
        /// Joins the gallery base URL and the share id with a single slash.
        /// </summary>
        private string URLFeed
        {
            get
            {
                string sURLFeed = ConfigManager.Instance.Gallery_Base_Url;
                return string.Format("{0}/{1}", sURLFeed, ShareId);
            }
        }

        public string GalleryUrl
        {
            get
            {
                if (mShareStatus != null && mShareStatus.gallery_url != null && mShareStatus.gallery_url.Length > 0)
                {
                    return mShareStatus.gallery_url;
                }
                else if (mTask == AutoShareTask.DownOnly) // Subscribe
                {
                    string ret = this.ShareId;
                    if (ret.Contains(@"/rss/"))
                    {
                        ret = ret.Replace(@"/rss/", @"/");
                    }
                    return ret;
                }
                else
                {
                    return string.Format("{0}/{1}/{2}", this.DownloadUrl, ConfigManager.Instance.UserName, this.ShareId);
                }
            }
        }

        /// <summary>
        /// Read once from the client config's AutoShareSettings section with a built-in default,
        /// then cached for the life of the control.
        /// </summary>
        private string ServerUrl
        {
            get
            {
                if (mServerUrl == null)
                {
                    mServerUrl = ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.Client, "AutoShareSettings", "ServerUrl", "http://share.example");
                }
                return mServerUrl;
            }
        }

        /// <summary>
        /// Gallery base URL from ConfigManager, cached after the first read.
        /// </summary>
        private string DownloadUrl
        {
            get
            {
                if (mDownloadUrl == null)
                {
                   mDownloadUrl = ConfigManager.Instance.Gallery_Base_Url;
                }
                return mDownloadUrl;
            }
        }


        /// <summary>
        /// Reads "ShareId" from the provider config on first use, fetching the provider from the
        /// controller if needed. When the key is missing the cache stays null and the config is
        /// asked again on every access; a value that is not a string also yields null through the
        /// "as" cast.
        /// </summary>
        private string ShareId
        {
            get
            {
                if (mShareId == null)
                {
                    if (mShareProvider == null)
                    {
                        mShareProvider = mMessageSinkController.GetProvider();
                    }

                    if (mShareProvider.GetConfig().ContainsKey("ShareId"))
                    {
                        mShareId = mShareProvider.GetConfig()["ShareId"] as string;
                    }
                }

                return mShareId;
            }
        }

        /// <summary>
        /// Same lazy lookup as ShareId, for the "ShareName" config key.
        /// </summary>
        private string ShareName
        {
            get
            {
                if (mShareName == null)
                {
                    if (mShareProvider == null)
                    {
                        mShareProvider = mMessageSinkController.GetProvider();
                    }

                    if (mShareProvider.GetConfig().ContainsKey("ShareName"))
                    {
                        mShareName = mShareProvider.GetConfig()["ShareName"] as string;
                    }
                }

                return mShareName;
            }
        }

        /// <summary>
        /// Same lazy lookup as ShareId, for the "ShareOwner" config key; Initialize passes it with
        /// the share id to ShareMan.
        /// </summary>
        private string ShareOwner
        {
            get
            {
                if (mShareOwner == null)
                {
                    if (mShareProvider == null)
                    {
                        mShareProvider = mMessageSinkController.GetProvider();
                    }

                    if (mShareProvider.GetConfig().ContainsKey("ShareOwner"))
                    {
                        mShareOwner = mShareProvider.GetConfig()["ShareOwner"] as string;
                    }
                }

                return mShareOwner;
            }
        }

        public string GetShareOwner()
        {
            return this.ShareOwner;
        }

        public string GetShareName()
        {
            return this.ShareName;
        }

		#endregion


        public SharePlanPanel2( MainForm2 mainForm )
		{
			// The UI culture is set before InitializeComponent so the designer's resource lookups
			// resolve for the configured culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // "0" matches none of the four tags SetSharingCircleImage uses, so its first call
            // always assigns an image.
            mShareTypePictureBox.Tag = "0";
            // Must run after InitializeComponent, which sets the label's format text.
            mStatsLabelOriginalText = mStatsLabel.Text;
            // Clears the designer's "{0} of {1}" placeholder so no raw format text shows before
            // the first progress update.
            mFileCounter.Text = String.Empty; //Fix: Bug - 726 SharePlanSummary Status panel showing wrong files count value
       
			// The tick is wired here, but the timer only starts at the end of Initialize, so
			// UpdateView never runs without a controller.
			this.mUpdateTimer.Tick += new System.EventHandler(this.mUpdateTimer_Tick);
			
			//added for Internationalization
			resourcesFormStrings = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings",Assembly.GetExecutingAssembly());

			//Added to make call to RSS feed in MainForm2....
			mGartelixMain = mainForm;
		}


        /// <summary>
        /// Everything after the disposal check runs in one try block that logs and swallows errors,
        /// so a failure partway leaves the panel half set up, for example with no event
        /// subscriptions or a stopped timer.
        /// </summary>
        public void Initialize( IMessageSinkController controller )
        {
            if ( this.IsDisposed )
                throw new ObjectDisposedException( "Object Disposed" );
            try
            {
                mMessageSinkController = controller;
                // The job id also keys the registry entry for the profile-picture time and the
                // folder of the profile image file.
                mJobInfo.Id = mMessageSinkController.GetMessageSinkId();
                mJobInfo.Name = mMessageSinkController.GetName();
                mSourceImage = (Image)this.resourcesFormStrings.GetObject("console_left");
                mRSSImage = (Image)this.resourcesFormStrings.GetObject("SubscribeDefault.Image");

                mShareProvider = mMessageSinkController.GetProvider();
                // The provider must be assigned first, because ShareId and ShareOwner read their
                // values from its config.
                mShareStatus = ShareMan.SingleInstance.GetShareStatus(this.ShareId, this.ShareOwner);
                // Only the exact string "1" counts as public; any other value, including null,
                // marks the share private.
                if (mShareStatus.is_public == "1")
                {
                    mbPrivateShare = false;
                }
                else
                {
                    mbPrivateShare = true;
                }

                // Only a share_perm of "3" grants community access; any other value also hides the
                // drop hint.
                if (mShareStatus.share_perm == "3")
                {
                    mbCommunityAccessShare = true;
                }
                else
                {
                    mbCommunityAccessShare = false;
                    mDragNDropLabel.Visible = false;
                }

                // In offline mode an upload share cannot get fresh values from the server, so the
                // flags come from the provider config instead; a missing key converts to false.
                if ( Task == AutoShareTask.UpDown && ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.OfflineMode.ToString()))
                {
                    Hashtable config = this.MessageSinkController.GetProvider().GetConfig();
                    mbPrivateShare = Convert.ToBoolean(config["PrivateShare"]);
                    mbCommunityAccessShare = Convert.ToBoolean(config["EnableCommunityAccess"]);
                }
                
                if (mShareProvider == null)
                {
                    DBG.ERROR("SharePlanPanel2::Initialize() - Failed to load provider from controller");
                }
                else
                {
                    // Any value other than the text "DownOnly", including a missing key, puts the
                    // panel in upload mode with dropping enabled.
                    string task = (string) mShareProvider.GetConfig()["AutoShareTask"];
                    if (task == AutoShareTask.DownOnly.ToString())
                    {
                        mIsDownload = true;
                        mTask = AutoShareTask.DownOnly;
                        mBasePanel.AllowDrop = false;
                        mDragNDropLabel.Visible = false;
                    }
                    else
                    {
                        mIsDownload = false;
                        mTask = AutoShareTask.UpDown;
                        mBasePanel.AllowDrop = true;
                        mDragNDropLabel.Visible = true;
                    }
                }

                // Download (subscription) mode: green header, drop status taken from the share
                // summary, and a profile picture in place of the sharing-circle image.
                if (mTask == AutoShareTask.DownOnly)
                {
                    this.Update_DragAndDrop_Status();

                    this.gradientPanel1.BackColor = Color.FromArgb(138, 212, 38);
                    this.gradientPanel1.BackgroundImage = FormStrings.greenbar;
                    string url = this.ShareId;
                    if (url.StartsWith("http://"))
                    {
                        url = url.Substring(7);
                    }

                    string[] elements = url.Split('/');
                    if (elements.Length == 4)
                    {
                        mDestinationNameLabel.Text = string.Format("{0} from {1}", this.mMessageSinkController.GetName(), elements[2]);
                    }

                    // A stored time of 0 means none was saved, and the field then keeps 0.
                    long ltime = SharePlanRegistryInfo.Instance.GetProfilePicTime(this.mJobInfo.Id.ToString());
                    if (ltime != 0)
                    {
                        this.mLastUpdatedTimeOfProfilePic = ltime;
                    }
                    
                    this.LoadProfileImageSubscribe();
                    mShareTypePictureBox.Visible = false;
                }
                else
                {
                    // Upload mode: blue header, and the share id as the header text.
                    this.gradientPanel1.BackColor = Color.FromArgb(67, 167, 212);
                    this.gradientPanel1.BackgroundImage = FormStrings.bluebar;
                    this.mDestinationPic.Image = (Image)this.resourcesFormStrings.GetObject("Publish.Image");                                    
                    this.mDestinationNameLabel.Text = string.Format("{0}", ShareId);

                    string instanceId = (string) mShareProvider.GetConfig()["InstanceID"];
                    string privateShareStr = InstanceManager.Instance.GetSettingStr(instanceId, "ProviderSettings", "PrivateShare", bool.FalseString);
                    // In upload mode the sharing-circle picture, placed at nearly the same spot,
                    // is shown instead of the destination picture.
                    mDestinationPic.Visible = false;
                }
                // Handlers are attached before the timer starts, so the first tick already sees
                // what these events record.
                mOnProcessingBeginDelegate = new Galvilix.DataClad.ProcessingEventHandler(this.mMessageSinkController_OnProcessingBegin);
                mMessageSinkController.OnProcessingBegin += mOnProcessingBeginDelegate;

                mOnProcessingProgressDelegate = new Galvilix.DataClad.ProcessingProgressEventHandler(this.mMessageSinkController_OnProcessingProgress);
                mMessageSinkController.OnProcessingProgress += mOnProcessingProgressDelegate;
                
                mOnStatusChangedDelegate = new Galvilix.DataClad.EngineControllerStatusChangedHandler(this.mMessageSinkController_OnStatusChanged);
                mMessageSinkController.OnStatusChanged += mOnStatusChangedDelegate;

                mOnNotifyDestinationStatusDelegate = new MessageSinkControllerNotifyDestinationStatusHandler(this.mMessageSinkController_OnNotifyDestinationStatus);
                mMessageSinkController.OnNotifyDestinationStatus += mOnNotifyDestinationStatusDelegate;

                // These two handlers are not stored in fields, unlike the four above.
                mMessageSinkController.OnProcessingFinish += new ProcessingEventHandler(this.MessageSinkController_OnProcessingFinish);
                mMessageSinkController.OnNotifyUser += new Galvilix.DataClad.MessageSinkControllerNotifyUserHandler(this.MessageSinkController_OnNotifyUser);
                mDelegateNewFilesDownload = new DelegateNewFilesDownload(this.DoNewFilesDownload);


                // From here on UpdateView runs every 500 ms on the UI thread.
                mUpdateTimer.Start();
                if (mShareProvider.GetConfig().ContainsKey("DownloadFolder"))
                {
                    mDownloadFolder = (string)mShareProvider.GetConfig()["DownloadFolder"];
                }
				
                // Progress controls and the completion label start hidden; UpdateStatusMessage
                // then decides whether to show the completion state.
                EnableControlsDuringUploadInProcess(false);
                EnableControlsWhenComplete(false);
                // UpdateStatusMessage fetches the share summary again, so the server is queried a
                // second time during Initialize.
                UpdateStatusMessage();

                UpdateSharedFileCount();
                SetSharingCircleImage(mbPrivateShare, mbCommunityAccessShare);

                // Names longer than 37 characters are cut to 37 plus "...", so a 50-character name
                // shows as 40 characters.
                if (mDestinationNameLabel.Text.Length > 37)
                {
                    mDestinationNameLabel.Text = mDestinationNameLabel.Text.Remove(37) + "...";
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("SharePlanPanel2::Initialize() - " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds InstanceDir + job id + "\profileImage.jpg"; no separator is inserted after
        /// InstanceDir, so the path is right only when InstanceDir already ends with one.
        /// </summary>
        private string ProfileImageFile()
        {
            string resumeServerUrl = string.Empty;
            resumeServerUrl = string.Format("{0}{1}\\profileImage.jpg", ConfigManager.Instance.InstanceDir, this.mJobInfo.Id.ToString()); 
            
            return resumeServerUrl;
        }

        /// <summary>
        /// The picture box's Tag records which of four images is shown ("1" public and no community
        /// access, "2" private only, "3" private with community access, "4" public with community
        /// access), so repeated calls with the same flags do not reassign the image.
        /// </summary>
        public void SetSharingCircleImage(bool bPrivate, bool bCommunity)
        {
            string currentImage = (string)mShareTypePictureBox.Tag;
            if (currentImage == null)
            {
                currentImage = string.Empty;
            }

            if (bPrivate == false && bCommunity == false)
            {
                if (currentImage != "1")
                {
                    mShareTypePictureBox.Tag = "1";
                    mShareTypePictureBox.Image = FormStrings.cs_anyone_only_you64x64;
                }
            }
            else if (bPrivate == true && bCommunity == false)
            {
                if (currentImage != "2")
                {
                    mShareTypePictureBox.Tag = "2";
                    mShareTypePictureBox.Image = FormStrings.cs_only_onlyyou64x64;
                }
            }
            else if (bPrivate == true && bCommunity == true)
            {
                if (currentImage != "3")
                {
                    mShareTypePictureBox.Tag = "3";
                    mShareTypePictureBox.Image = FormStrings.cs_onlyyou_anymember64x64;
                }
            }
            else
            {
                if (currentImage != "4")
                {
                    mShareTypePictureBox.Tag = "4";
                    mShareTypePictureBox.Image = FormStrings.cs_anyone_anyone64x64;
                }
            }
        }

        public void LoadAndUpdateProfileImage(ShareUserNews userNews)
        {
            // Calls from another thread are posted to the UI thread with BeginInvoke; on either
            // path the news timestamp is stored before the picture is reloaded.
            if (this.InvokeRequired)
            {
                MethodInvoker invokerDelegate = delegate()
                {
                    mLastUpdatedTimeOfProfilePic = Convert.ToInt64(userNews.TimeStamp);
                    LoadProfileImageSubscribe();
                };
                this.BeginInvoke(invokerDelegate);
            }
            else
            {
                mLastUpdatedTimeOfProfilePic = Convert.ToInt64(userNews.TimeStamp);
                LoadProfileImageSubscribe();
            }
        }

        /// <summary>
        /// Does nothing in upload mode. The saved profile image is scaled to fit 48x48, the default
        /// subscribe resource is used when the file is missing or cannot be loaded, and the picture
        /// box is only reassigned when the image differs.
        /// </summary>
        private void LoadProfileImageSubscribe()
        {
            if (mTask == AutoShareTask.DownOnly)
            {
                string downloadedProfilePic = ProfileImageFile();
                if (File.Exists(downloadedProfilePic))
                {
                    System.Drawing.Image tempDestImage = LoadImage(downloadedProfilePic, 48, 48);
                    if (tempDestImage != null)
                    {
                        this.mRSSImage = tempDestImage;
                    }
                    else
                    {
                        this.mRSSImage = (Image)this.resourcesFormStrings.GetObject("SubscribeDefault.Image");
                    }
                }
                else
                {
                    this.mRSSImage = (Image)this.resourcesFormStrings.GetObject("SubscribeDefault.Image");
                }

                if (mDestinationPic.Image != this.mRSSImage)
                {
                    mDestinationPic.Image = this.mRSSImage;
                }
            }
        }

        /// <summary>
        /// Thumbnails the first jpg found in the download folder, scaled to fit 36x36. A missing
        /// folder or no jpg returns early and leaves the thumbnail as it was; a failed load keeps
        /// the previous mSourceImage.
        /// </summary>
        private void LoadDownloadedImageSubscribe()
        {
            string firstFilename = string.Empty;
            if (Directory.Exists(mDownloadFolder))
            {
                firstFilename = GetFirstFileIn(mDownloadFolder);
                if (string.IsNullOrEmpty(firstFilename))
                {
                    return;
                }
                
                System.Drawing.Image tempSourceImage = LoadImage(firstFilename, 36, 36);
                if (tempSourceImage != null)
                {
                    mSourceImage = tempSourceImage;
                }

                if (mThumbnailImage.Image != mSourceImage)
                {
                    mThumbnailImage.Image = mSourceImage;
                    
                    // The picture box takes the scaled image's size, so a 36x27 thumbnail shrinks
                    // the box to 36x27.
                    if (mThumbnailImage.Width != mSourceImage.Width)
                    {
                        mThumbnailImage.Width = mSourceImage.Width;
                    }

                    if (mThumbnailImage.Height != mSourceImage.Height)
                    {
                        mThumbnailImage.Height = mSourceImage.Height;
                    }
                }

                if (firstFilename != string.Empty)
                {
                    mThumbnailImage.Visible = true;
                }
                else
                {
                    mThumbnailImage.Visible = false;
                }
            }
        }

        /// <summary>
        /// Searches only the top level of the folder and matches only the extension "jpg", in any
        /// letter case ("jpeg" does not match). It returns the first match in the order
        /// Directory.GetFiles gives, which is not guaranteed to be sorted, or an empty string when
        /// there is none.
        /// </summary>
        private string GetFirstFileIn(string directory)
        {
            string returnString = string.Empty;
            string[] files = Directory.GetFiles(directory);

            bool bfound = false;
            foreach (string fle in files)
            {
                bfound = false;
                string extn = System.IO.Path.GetExtension(fle);
                extn = extn.TrimStart('.');
                if (extn != string.Empty || extn != null)
                {
                    switch (extn.ToLower())
                    {
                        case "jpg":
                            returnString = fle;
                            bfound = true;
                            break;
                    }
                }

                if (bfound)
                {
                    break;
                }
            }
            return returnString;
        }

        /// <summary>
        /// This will resize the image, calculate the size of the picture,
        /// and place them into a collection.  Once in a collection, it can be
        /// moved around to suit the application (imaging apps usually build
        /// their own "decks" out of the contact picture size.
        /// </summary>
        private System.Drawing.Image LoadImage(string imageFilename, int width, int height)
        {
            // Returns a new bitmap scaled to fit inside width x height with the aspect ratio kept,
            // or null on any failure. A file that is not an image is drawn as its shell icon
            // instead; small images are enlarged as well as large ones shrunk.
            System.Drawing.Image retImage = null;
            try
            {
                System.Drawing.Icon IcAux = null;
                System.Drawing.Image ImgSource = null;
                try
                {
                    // A file that Image.FromFile cannot read is not an error here; it sends the
                    // method down the icon branch below.
                    ImgSource = System.Drawing.Image.FromFile(imageFilename);
                }
                catch
                {
                    ImgSource = null;
                }

                if (ImgSource != null)
                {
                    int w = ImgSource.Width, 
                        h = ImgSource.Height,
                        nw = width,    // new width
                        nh = height;     // new height

                    // Both ratios are taken and the smaller one used, so the longer side fills the
                    // box: an 800x600 photo into 48x48 gives 0.06 and 0.08, uses 0.06, and yields
                    // 48x36.
                    double nPercentW = ((double)nw/(double)w);
                    double nPercentH = ((double)nh/(double)h);
                    double nPercent = nPercentW <= nPercentH ? nPercentW : nPercentH;

                    // The int cast truncates, so a 1x2000 image scaled into 48x48 gets width 0;
                    // the Bitmap constructor then throws, and the outer catch returns null.
                    w = (int)(w*nPercent);
                    h = (int)(h*nPercent);

                    retImage = new System.Drawing.Bitmap(w, h);
                    System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(retImage);
                    gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gfx.DrawImage(ImgSource, 0, 0, w, h);		
                    gfx.Dispose();

                    // Image.FromFile keeps the file locked until the image is disposed, so the
                    // source is released once it has been drawn.
                    ImgSource.Dispose();
                }
                else
                {
                    // Falls back to the large shell icon for the file and scales it with the same
                    // minimum-ratio rule.
                    IcAux = ExtractIcon.GetFileIcon(imageFilename, ExtractIcon.IconSize.Large, false);
                    ImgSource = IcAux.ToBitmap();
                    int w = IcAux.Width, 
                        h = IcAux.Height,
                        nw = width,    // new width
                        nh = height;     // new height

                    double nPercentW = ((double)nw/(double)w);
                    double nPercentH = ((double)nh/(double)h);
                    double nPercent = nPercentW <= nPercentH ? nPercentW : nPercentH;

                    w = (int)(w*nPercent);
                    h = (int)(h*nPercent);

                    retImage = new System.Drawing.Bitmap(w, h);
                    System.Drawing.Graphics gfx = System.Drawing.Graphics.FromImage(retImage);
                    gfx.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    gfx.DrawImage(ImgSource, 0, 0, w, h);		
                    gfx.Dispose();

                    IcAux.Dispose();
                }
            }
            catch (System.Exception)
            {
                retImage = null;
            }
            return retImage;
        }

        private void mUpdateTimer_Tick( object sender, EventArgs e )
        {
            try 
            {
                // The timer is stopped while UpdateView runs, so a slow refresh cannot overlap the
                // next tick. After any exception other than disposal the catch below starts the
                // timer again.
                mUpdateTimer.Stop();
                UpdateView();
                mUpdateTimer.Start();
            }
            catch ( Exception ex )
            {
                // A disposal error leaves the timer stopped for good, which ends the refresh loop
                // once the control is gone.
                if ( ex is ObjectDisposedException )
                    DBG.WARNING( "SharePlanPanel2::mUpdateTimer_Tick() - object disposed." );
                else
                {
                    DBG.WARNING( "SharePlanPanel2::mUpdateTimer_Tick() - " + ex.ToString() );
                    mUpdateTimer.Start();
                }
            }
        }

        public void UpdateShareStatus()
        {
            // Fetches the server summary for this share and owner, passing the previous summary
            // along; the result replaces the cached one that the counts, gallery URL and drop
            // permission all read.
            mShareStatus = ShareMan.SingleInstance.GetShareStatus(ShareId, ShareOwner, mShareStatus);

            
            // A profile-picture change is reported only in download mode.
            if (mTask == AutoShareTask.DownOnly && mShareStatus.pic_update_date != null)
            {
                long longPicDate = 0;
                long.TryParse(mShareStatus.pic_update_date, out longPicDate);

                // All three conditions are needed: with a stored time of 100 and a server value of
                // "150", the stored time becomes 150, a news item goes to the main form's list and
                // the picture reloads. A stored 0 or an unparsable server value never triggers
                // this.
                if (mLastUpdatedTimeOfProfilePic != 0 && longPicDate != 0 && mLastUpdatedTimeOfProfilePic < longPicDate)
                {
                    mLastUpdatedTimeOfProfilePic = longPicDate;
                    
                    ShareUserNews userNews = new ShareUserNews();
                    userNews.UserName = mShareStatus.user_name;
                    userNews.TimeStamp = longPicDate;

                    string tempNewsitem = String.Format("{0} has changed profile picture", mShareStatus.user_name);
                    ShareFeed tempItem = new ShareFeed();
                    tempItem.NewsText = tempNewsitem;
                    tempItem.TimeStamp = longPicDate;
                    tempItem.ShareOwner = mShareStatus.user_name;
                    tempItem.EventCode = 403; //ProfilePictureChange

                    if (mGartelixMain != null)
                    {
                        mGartelixMain.AddToShareListBox(tempItem, true);
                    }

                    LoadProfileImageSubscribe();
                }
            }

            // Fills the captured format with the subscriber count and then the viewer count, for
            // example "Friends: 3 Views: 40".
            mStatsLabel.Text = string.Format( mStatsLabelOriginalText, 
                mShareStatus.subscriber_count.ToString(), 
                mShareStatus.viewer_count.ToString() );
        }

        /// <summary>
        /// Runs on every timer tick. It reads the pending queue size and the controller status,
        /// then redraws by state: paused, finished, idle running, or processing a file.
        /// </summary>
        private void UpdateView()
        {
            if ( this.IsDisposed )
                throw new ObjectDisposedException( "Object Disposed" );
            QueueStats qs = mMessageSinkController.GetPendingQueueStats();
            Int64 queueCount = qs.count;
            ulong currentProgress = mMessageSinkController.GetCurrentProgress();
            StatusCode controllerStatus = mMessageSinkController.GetStatus();

            // Only the bits inside STATUS_MASK are compared, so flag bits outside the mask do not
            // change which case runs.
            StatusCode status = (controllerStatus & StatusCode.STATUS_MASK);
            switch ( status )
            {
                case StatusCode.STATUS_PAUSED:
                case StatusCode.STATUS_PAUSING:
                    SetPauseText(true);
                    break;
                // A complete or stopped controller clears the running flag without showing
                // completion text.
                case StatusCode.STATUS_COMPLETE: // done
                case StatusCode.STATUS_STOPPED:
                    mbWasRunning = false;
                    break;
                case StatusCode.STATUS_RUNNING:
                    // An empty queue while running means idle. The status message, and with it the
                    // server summary, is refreshed on each such tick, roughly twice a second.
                    if (queueCount == 0) // the queue is empty...
                    {
                        this.UpdateStatusMessage();
                        UpdateSharedFileCount();

                        // Fires once, on the first idle tick after processing, to show the
                        // completion text and forget the finished file.
                        if (mbWasRunning)
                        {
                            mbWasRunning = false;
                            EnableControlsWhenComplete(true);
                            mCurrentFile = string.Empty;
                        }

                        // this case can still happen if the queue hasn't been updated but
                        // it was still finishing the last file that was sent.
                        EnableControlsDuringUploadInProcess(false);
                    }
                    else
                    {
                        EnableControlsDuringUploadInProcess(false);
                    }
                    break;
                case StatusCode.STATUS_PROCESSING:
                    {
                        // While a file transfers, the completion label gives way to the progress
                        // bar and file counter.
                        mCompleteLabel.Visible = false;
                        string task = null;
                        EnableControlsDuringUploadInProcess(true);
                        if (mCurrentFile != null)
                        {
                            // The direction comes from the prefix of the current file string; when
                            // it has neither prefix, only the progress bar and the running flag
                            // are updated.
                            if (mCurrentFile.StartsWith(AutoShareTask.UpDown.ToString()))                            {
                                task = AutoShareTask.UpDown.ToString();
                            }
                            else if (mCurrentFile.StartsWith(AutoShareTask.DownOnly.ToString()))
                            {
                                task = AutoShareTask.DownOnly.ToString();
                            }


                            // The bar keeps its default maximum of 100, so progress outside 0..100
                            // makes this setter throw; the tick handler logs that and restarts the
                            // timer.
                            this.mTransferProgressBar.Value = mCurrentFileProgress;
                            // The file name is URL-decoded for display, and names over 40
                            // characters are cut to 30 plus "...", so a 45-character name shows as
                            // 33 characters.
                            string fileName = Path.GetFileName(mCurrentFile);
                            fileName = HttpUtility.UrlDecode(fileName);

                            if (!String.IsNullOrEmpty(fileName) && fileName.Length > 40)
                            {
                                fileName = fileName.Remove(30) + "...";
                            }

                            if (task != null && task == AutoShareTask.UpDown.ToString())
                            {
                                mStatusLabel.Text = string.Format("Upload: {0} {1}% Complete", fileName, mCurrentFileProgress);                                
                                int processed = mShareProvider.GetProcessedUploadFiles();
                                int total = mShareProvider.GetTotalUploadFiles();
   
                                if (mProcessedUploadFiles != processed || mTotalUploadFiles != total)
                                {
                                    mProcessedUploadFiles = processed;
                                    mTotalUploadFiles = total;
                                }

                                // Shows the number of the file in progress, one past the processed
                                // count and capped at the total: processed 2 of 5 shows "Sharing 3
                                // of 5 files...", and processed 5 of 5 stays "5 of 5".
                                int processedFiles = mProcessedUploadFiles;
                                if (processedFiles < total)
                                {
                                    processedFiles = processedFiles + 1;
                                }

                                string ffp = "Sharing {0} of {1} files...";
                                if (mShareProvider.HasNewFiles())
                                {
                                    ffp = "Sharing {0} of {1} new files...";
                                }
                                string formatString = string.Format(ffp, processedFiles, mTotalUploadFiles);
                                
                                mFileCounter.Text = formatString;

                                UpdateSharedFileCount();
                            }

                            else if (task != null && task == AutoShareTask.DownOnly.ToString())
                            {
                                mStatusLabel.Text = string.Format("Download: {0} {1}% Complete", fileName, mCurrentFileProgress);

                                int processed = mShareProvider.GetProcessedDownloadFiles();
                                int total = mShareProvider.GetTotalDownloadFiles();
   
                                if (mProcessedDownloadFiles != processed || mTotalDownloadFiles != total)
                                {
                                    mProcessedDownloadFiles = processed;
                                    mTotalDownloadFiles = total;
                                }

                                // Same counting as the upload branch, using the provider's
                                // download counts.
                                int processedFiles = mProcessedDownloadFiles;
                                if (processedFiles < total)
                                {
                                    processedFiles = processedFiles + 1;
                                }

                                string ffp = "Receiving {0} of {1} files...";
                                if (mShareProvider.HasNewFiles())
                                {
                                    ffp = "Receiving {0} of {1} new files...";
                                }

                                
                                string formatString = string.Format(ffp, processedFiles, mTotalDownloadFiles);
                                mFileCounter.Text = formatString;
                            }
                        }
                        // Remembers that a transfer was seen, so the next idle tick shows
                        // completion.
                        mbWasRunning = true;
                        mStatusLabel.Visible = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// The label's Tag holds the highest total shown so far, and a server total only replaces
        /// it when larger. Uploads that finish locally bump the Tag, so with a Tag of 10 and a
        /// server total of 8 the label keeps "Total: 10" until the server reports more, for example
        /// 12.
        /// </summary>
        private void UpdateSharedFileCount()
        {
            if (mFilesSharedLabel.Tag != null)
            {
                int tagVal = 0;
                int.TryParse(mFilesSharedLabel.Tag.ToString(), out tagVal);

                int curVal = Convert.ToInt32(mShareStatus.total_count);
                if (curVal > tagVal)
                {
                    mFilesSharedLabel.Tag = curVal;
                    string value = string.Format("Total: {0}", curVal);
                    mFilesSharedLabel.Text = value;
                }
                else
                {
                    string totales = string.Format("Total: {0}", tagVal);
                    if (totales != mFilesSharedLabel.Text)
                    {
                        mFilesSharedLabel.Text = totales;
                    }
                }
            }
            else
            {
                int curVal = Convert.ToInt32(mShareStatus.total_count);
                string value = string.Format("Total: {0}", curVal);
                mFilesSharedLabel.Text = value;
                mFilesSharedLabel.Tag = curVal;
            }
        }

        /// <summary>
        /// Shows or hides the progress bar and file counter together, assigning only on a change so
        /// that repeated ticks do not touch the controls.
        /// </summary>
        private void EnableControlsDuringUploadInProcess(bool enable)
        {
            if (mTransferProgressBar.Visible != enable)
            {
                mTransferProgressBar.Visible = enable;
            }

            if (mFileCounter.Visible != enable)
            {
                mFileCounter.Visible = enable;
            }
        }

        /// <summary>
        /// Always clears the file counter, then picks one completion text; later checks overwrite
        /// earlier ones, so "Sharing Circle Not Found" replaces "Retrying...". When none applies
        /// the text is empty. The grey, blue and green colours mark offline, upload and download.
        /// </summary>
        private void EnableControlsWhenComplete(bool enable)
        {
            mFileCounter.Text = string.Empty;
            if (mCompleteLabel.Visible != enable)
            {
                mCompleteLabel.Visible = enable;
            }
            string completeText = string.Empty;
            if (ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.OfflineMode.ToString()))
            {
                mCompleteLabel.ForeColor = Color.FromArgb(198, 198, 198);
                completeText = "Pending Connection";
            }
            else
            {
                if (mTask == AutoShareTask.UpDown)
                {
                    if (MessageSinkController.GetFileWarningCount() > 0)
                    {
                        completeText = "Retrying...";
                    }
                    // A share the server reports as not found also loses its drop hint and stops
                    // accepting drops.
                    if ( mShareStatus != null &&
                        mShareStatus.display_text.ToLower().Contains("sharing circle not found"))
                    {
                        completeText = "Sharing Circle Not Found";

                        this.mDragNDropLabel.Visible = false;
                        this.mBasePanel.AllowDrop = false;
                        
                    }
                    mCompleteLabel.ForeColor = Color.FromArgb(67, 167, 212);
                }
                else
                {
                    if (MessageSinkController.GetFileWarningCount() > 0)
                    {
                        completeText = "Retrying...";
                    }
                    mCompleteLabel.ForeColor = Color.FromArgb(138, 212, 38);

                    if ( mShareStatus != null )
                    {
                        if ( mShareStatus.display_text.ToLower().Contains("sharing circle not found") )
                        {
                            completeText = "Sharing Circle Not Found";
                            this.mDragNDropLabel.Visible = false;
                            this.mBasePanel.AllowDrop = false;

                        }
                        else if (mShareStatus.display_text.ToLower().Contains("permission denied"))
                        {
                            completeText = "Sorry, no longer available";
                            this.mDragNDropLabel.Visible = false;
                            this.mBasePanel.AllowDrop = false;

                        }
                    }
                }
            }
            // The text is written only when it changes, since this runs from timer-driven
            // refreshes.
            if (mCompleteLabel.Text != completeText)
            {
                mCompleteLabel.Text = completeText;
            }
        }


        /// <summary>
        /// Compares can_upload without regard to case: "false" blocks dropping, "true" allows it
        /// unless the completion label already says the circle was not found, and any other value,
        /// or null, changes nothing.
        /// </summary>
        private void Update_DragAndDrop_Status()
        {
            if (mShareStatus != null)
            {
                if (mShareStatus.can_upload != null)
                {
                    if (mShareStatus.can_upload.ToLower() == "false")
                    {
                        mDragNDropLabel.Visible = false;
                        mBasePanel.AllowDrop = false;
                    }                    
                    else if (mShareStatus.can_upload.ToLower() == "true")
                    {
                        if (this.mCompleteLabel.Text != "Sharing Circle Not Found")
                        {
                            mDragNDropLabel.Visible = true;
                            mBasePanel.AllowDrop = true;
                        }
                    }                    
                }
            }
        }

        /// <summary>
        /// Returns the drop hint's visibility, which the methods above and Initialize keep in step
        /// with whether dropping is allowed.
        /// </summary>
        public bool GetCanUploadStatus()
        {
            return this.mDragNDropLabel.Visible;
        }

        /// <summary>
        /// An empty or missing LastUpdateTime instance setting means the plan has not run yet, so
        /// completion and status stay hidden; otherwise the completion state is shown and the time
        /// parsed. If parsing fails, the catch uses the current time, with the completion state
        /// already shown.
        /// </summary>
        private void UpdateStatusMessage()
        {
            string instanceId = (string) mShareProvider.GetConfig()["InstanceID"];

            string lastTimeStamp;
            try
            {
                lastTimeStamp = InstanceManager.Instance.GetSettingStr(instanceId, "Instance", 
                    "LastUpdateTime", string.Empty);
                if (lastTimeStamp == string.Empty || lastTimeStamp == null)
                {
                    EnableControlsWhenComplete(false);
                    mStatusLabel.Visible = false;
                    mLastProcessTime = DateTime.Now;
                }      
                else
                {
                    EnableControlsWhenComplete(true);
                    mStatusLabel.Visible = true;
                    mLastProcessTime = Convert.ToDateTime(lastTimeStamp);
                }
            }
            catch
            {
                mLastProcessTime = DateTime.Now;
            }
            
            // Last Process Time is no longer used since this gets updated all the time now!
            // UPDATE: changed gui to display number of subscribers

            this.UpdateShareStatus();

            string status = string.Empty;

            // Upload mode fills the friend and view labels, which the designer creates hidden.
            // Download mode instead re-reads the privacy flag and the drop permission; both
            // branches ignore their own errors.
            if (mTask == AutoShareTask.UpDown)
            {
                try
                {
                    mViewersLabel.ForeColor = Color.FromArgb(67, 167, 212);
                    mViewersCountLabel.ForeColor = Color.FromArgb(67, 167, 212);
                    if (mShareStatus != null)
                    {
                        mViewersLabel.Text = String.Format("{0} friends have joined your Sharing Circle",
                                    mShareStatus.subscriber_count.ToString());

                        mViewersCountLabel.Text = String.Format("This Sharing Circle has been viewed {0} times",
                                    mShareStatus.viewer_count.ToString());
                    }
                }
                catch
                {
                }
            }
            else
            {
                try
                {
                    if (mShareStatus != null)
                    {
                        if ( mShareStatus.is_public == "1")
                        {
                            mbPrivateShare = false;
                        }
                        else
                        {
                            mbPrivateShare = true;
                        }

                        Update_DragAndDrop_Status();
                    }
                }
                catch
                {
                }
            }

            // status is never filled above, so every call clears mStatusLabel's text.
            if (!this.mStatusLabel.Text.Equals(status))
            {
                mStatusLabel.Text = status;
            }

        }

        public bool IsPrivateShare()
        {
            return mbPrivateShare;
        }

        public bool IsCommunityAccessShare()
        {
            return mbCommunityAccessShare;
        }

        private void mMessageSinkController_OnProcessingBegin(object sender, ProcessingEventArgs args)
        {
            bCompleteFlag = false;
            if (IsAutoShareDownload(args.File))
            {
                Uri uri = new Uri(args.File);
                mCurrentFile = Path.GetFileName(uri.LocalPath.Substring(1));
                DBG.VERBOSE( String.Format("Current File: {0}", mCurrentFile ));
            }
            else
            {
                mCurrentFile = args.File;
                DBG.VERBOSE( String.Format("Current File: {0}", mCurrentFile ));
            }

            // Starting an upload resets the red pending-request text that drops leave on the drop
            // hint.
            if (args.ActionType == ProcessingEventArgs.ActionTypes.Upload)
            {
                this.UpdateDragLabelInfo();
            }
        }

        private void UpdateDragLabelInfo()
        {
            // Marshals to the UI thread with BeginInvoke when called off-thread; both paths set
            // the same text and colour.
            if (this.InvokeRequired)
            {
                MethodInvoker invokerDelegate = delegate()
                {
                    mDragNDropLabel.Text = mDragAndDropNormalText;
                    mDragNDropLabel.ForeColor = SystemColors.MenuHighlight;
                };
                this.BeginInvoke(invokerDelegate);
            }
            else
            {
                mDragNDropLabel.Text = mDragAndDropNormalText;
                mDragNDropLabel.ForeColor = SystemColors.MenuHighlight;
            }
        }

        /// <summary>
        /// True only when the path parses as an absolute URI whose scheme is "Autoshare" in any
        /// letter case; a relative path fails to parse and returns false, and a Windows path parses
        /// with the "file" scheme.
        /// </summary>
        private bool IsAutoShareDownload(string path)
        {
            bool retBool = false;
            try
            {
                Uri uri = new Uri(path);
                if (String.Compare(uri.Scheme, "Autoshare", true, CultureInfo.InvariantCulture ) == 0)
                {
                    retBool = true;
                }
            }
            catch
            {

            }

            return retBool;
        }

        private void mMessageSinkController_OnProcessingProgress( object sender, ProcessingProgressEventArgs args )
        {
            // Only records state for the next timer tick. Application.DoEvents then handles the
            // calling thread's pending messages, which can run other handlers, timer ticks
            // included, re-entrantly.
            bCompleteFlag = false;
            mCurrentFile = args.File;
            mCurrentFileProgress = args.Progress;
            mCurrentInProcess = true;
            Application.DoEvents();
        }

        private void mMessageSinkController_OnStatusChanged( object sender, EngineControllerStatusChangedEventArgs args )
        {
        }

        private void mMessageSinkController_OnNotifyDestinationStatus( object sender, NotifyDestinationStatusEventArgs e )
        {
        }

        private void MessageSinkController_OnNotifyUser(object sender, NotifyUserEventArgs args)
        {
            // Only the DownloadFiles flag is handled. Caption, message and URL are posted in that
            // order to DoNewFilesDownload, whose third parameter is the download path; BeginInvoke
            // needs the control's window handle to exist.
            if (args.Flag == NotifyUserEventArgs.NotifyUserFlag.DownloadFiles)
            {
                bCompleteFlag = true;
                object[] passDownloadArgs = { args.Caption, args.Message, args.Url };
                this.BeginInvoke(mDelegateNewFilesDownload, passDownloadArgs);
            }
        }

        /// <summary>
        /// Shows the "New!" link and replaces the download folder with the notified path; throws if
        /// the control is already disposed.
        /// </summary>
        public void DoNewFilesDownload(string caption, string message, string downloadPath)
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException("Object Disposed");

            mNewFilesLinkLabel.Text = String.Format("New! Click to view");
            mNewFilesLinkLabel.Visible = true;
            mDownloadFolder = downloadPath;
        }

        private void mNewFilesLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DisplayDownloadFolder();
        }

        /// <summary>
        /// Creates the folder if it is missing and opens it through the shell's "open" verb. While
        /// the link is visible it also resets the stored downloaded-file count to 0 and changes the
        /// link text. An empty folder path makes CreateDirectory throw, which is only logged.
        /// </summary>
        private void DisplayDownloadFolder()
        {
            try
            {
                if (!Directory.Exists(mDownloadFolder))
                {
                    Directory.CreateDirectory(mDownloadFolder);
                }

                Shell32.ShellExecuteA(0, "open", mDownloadFolder, null, null, 1);
                if (mNewFilesLinkLabel.Visible)
                {
                    string instanceId = (string) mShareProvider.GetConfig()["InstanceID"];
                    SharePlanRegistryInfo.Instance.SetFilesDownloaded(0, instanceId);
                    mNewFilesLinkLabel.Text = "View local gallery";
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("DisplayDownloadFolder - " + ex.Message);
            }
        }

        private void MessageSinkController_OnProcessingFinish(object sender, ProcessingEventArgs args)
        {
            // On either thread this marks the transfer finished and, for upload files, raises the
            // local total kept in the label's Tag by one; a Tag of 10 becomes 11, and
            // UpdateSharedFileCount shows "Total: 11" on its next run.
            if (this.InvokeRequired)
            {
                MethodInvoker invokerDelegate = delegate()
                {
                    mCurrentInProcess = false;
                    if (mFilesSharedLabel.Tag != null)
                    {
                        if (mCurrentFile != null && mCurrentFile.StartsWith(AutoShareTask.UpDown.ToString()))
                        {
                            int tag = 0;
                            int.TryParse(mFilesSharedLabel.Tag.ToString(), out tag);
                            tag++;
                            mFilesSharedLabel.Tag = tag;
                        }
                    }
                };
                this.BeginInvoke(invokerDelegate);
            }
            else
            {
                mCurrentInProcess = false;
                if (mFilesSharedLabel.Tag != null)
                {
                    if (mCurrentFile != null && mCurrentFile.StartsWith(AutoShareTask.UpDown.ToString()))
                    {
                        int tag = 0;
                        int.TryParse(mFilesSharedLabel.Tag.ToString(), out tag);
                        tag++;
                        mFilesSharedLabel.Tag = tag;
                    }
                }
            }
        }

        /// <summary>
        /// Only the controller's name changes here; the header label is not updated by this call.
        /// </summary>
        public void UpdateDestinationName(string providerInstanceName, string shareName)
        {
            mMessageSinkController.SetName( providerInstanceName);
        }

        #region Controller Tasks
        #endregion
        #region Windows Form Barebones
        private void mSourcePic_Click(object sender, System.EventArgs e)
        {
            DisplayDownloadFolder();
        }

		private void mDestinationPic_Click(object sender, System.EventArgs e)
		{
			try
			{
				// In offline mode the click does nothing; otherwise the encoded gallery URL opens
				// in the browser and any error is logged.
				if ( !ConfigManager.Instance.App_Server_Status.Contains( ConfigManager.ServerStatus.OfflineMode.ToString() ) )
				{
					string url = HttpConnect.UrlEncoding(this.GalleryUrl);
					InternetBrowser.LaunchBrowser(url);
				}
			}
			catch (Exception ex)
			{
				DBG.ERROR("mDestinationPic_Click: " + ex.ToString());
			}
		}

        private void mSourcePic_MouseHover(object sender, System.EventArgs e)
        {
            mToolTip.SetToolTip(mSourcePic, mDownloadFolder);
        }

        private void mDestinationPic_MouseHover(object sender, System.EventArgs e)
        {
            // Offline, the tooltip says the connection is pending instead of showing a URL that
            // cannot be reached.
            if ( ConfigManager.Instance.App_Server_Status.Contains( ConfigManager.ServerStatus.OfflineMode.ToString() ) )
            {
                mToolTip.SetToolTip(mDestinationPic, "Pending Connection");
            }
            else
            {
                mToolTip.SetToolTip(mDestinationPic, this.GalleryUrl);
            }
        }

        /// <summary>
        /// Does nothing for false. A file name longer than 40 characters is cut to 37 plus "...",
        /// so 50 characters show as 40; with no current file, a large "Paused" appears in the
        /// completion label instead.
        /// </summary>
        public void SetPauseText(bool setToPause)
        {
            if (setToPause)
            {
                string fileName = Path.GetFileName(mCurrentFile);
                fileName = HttpUtility.UrlDecode(fileName);
                if (!String.IsNullOrEmpty(fileName))
                {
                    if (fileName.Length > 40)
                    {
                        fileName = fileName.Remove(37) + "...";
                    }
                    mStatusLabel.Text = String.Format("Paused: {0}", fileName);
                }
                else
                {
                    mCompleteLabel.Text = "Paused";
                    mCompleteLabel.Visible = true;
                }
                mStatusLabel.Visible = true;
            }
        }

        /// <summary>
        /// Toggles between pausing and resuming. Resuming also asks the engine to reconfigure this
        /// sink, so the provider's InstanceID must be a GUID string, or the Guid constructor throws
        /// to the caller.
        /// </summary>
        public void PauseOrResumeSharePlan()
        {
            if (!mMessageSinkController.IsPaused())
            {
                mMessageSinkController.Pause();
                mStatusLabel.Visible = true;
            }
            else
            {
                mMessageSinkController.Resume();
                IEngineController eng = AutoShareShell.Instance.Facade.GetEngineController();
                string instanceId = (string) mShareProvider.GetConfig()["InstanceID"];
                eng.ConfigMessageSink( new Guid( instanceId ) );
            }
        }

        /// <summary>
        /// The control's height follows the header panel, which sizes itself to its contents, plus
        /// the base panel.
        /// </summary>
        private void gradientPanel1_Resize(object sender, EventArgs e)
        {
            this.Height = gradientPanel1.Height + mBasePanel.Height;
        }

        /// <summary>
        /// Joins the file types the helper returns for two application ids. FilterValidFiles looks
        /// up "*" plus the lower-cased extension, so only entries in that form match.
        /// </summary>
        private ArrayList GetFileExtensions()
        {
            string[] images = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] movies = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));

            ArrayList extns = new ArrayList();
            extns.AddRange(images);
            extns.AddRange(movies);

            return extns;
        }

        /// <summary>
        /// Same two lists as GetFileExtensions, copied into one array for the folder rules'
        /// extension filter.
        /// </summary>
        private string[] GetExtensionsForDraggedFolders()
        {
            string[] images = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] movies = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));

            string[] ret = new string[images.Length + movies.Length];

            images.CopyTo(ret, 0);
            movies.CopyTo(ret, images.Length);

            return ret;
        }

        /// <summary>
        /// Returns the dropped files whose extension, lower-cased and written as "*.ext", is in the
        /// known list; "C:\p\IMG.JPG" is looked up as "*.jpg". Directories never end up in the
        /// returned list.
        /// </summary>
        private ArrayList FilterValidFiles(string[] filesList)
        {
            ArrayList valid = new ArrayList();
            ArrayList dirs = new ArrayList();
            ArrayList extns = GetFileExtensions();
             
            foreach (string path in filesList)
            {
                if (Directory.Exists(path))
                {
                    dirs.Add(path);
                }
                else
                {
                    string ext = "*" + Path.GetExtension(path).ToLower();
                    if (extns.IndexOf(ext) != -1)
                    {
                        valid.Add(path);
                    }
                }
            }
            return valid;
        }
        /// <summary>
        /// Keeps only the dropped paths that are existing directories.
        /// </summary>
        private ArrayList FilterFolders(string[] folders)
        {
            ArrayList retFolders = new ArrayList();

            foreach (string path in folders)
            {
                if (Directory.Exists(path))
                {
                    retFolders.Add(path);
                }
            }

            return retFolders;
        }

        /// <summary>
        /// Only a download share whose summary says can_upload "false" is refused, and that also
        /// hides the drop hint and turns off dropping; upload shares always return true.
        /// </summary>
        public bool CanUserShareFiles()
        {
            bool canShare = true;
            if (mTask == AutoShareTask.DownOnly && mShareStatus != null )
            {
                if (mShareStatus.can_upload != null && mShareStatus.can_upload.ToLower() == "false")
                {
                    this.mDragNDropLabel.Visible = false;
                    this.mBasePanel.AllowDrop = false;
                    canShare = false;
                    
                }
            }

            return canShare;
        }

        private void mBasePanel_DragDrop(object sender, DragEventArgs e)
		{

			try
			{

                // Files and folders follow separate paths: files become queue messages sent in one
                // batch, folders become include rules, and a single drop may do both.
                if ( CanUserShareFiles() )
                {
                    string[] filesList = (string[])e.Data.GetData(DataFormats.FileDrop);
                    ArrayList validFilePaths = FilterValidFiles(filesList);
                    ArrayList folders = FilterFolders(filesList);

                    // A drop with nothing usable shows a dialog and returns before the drop hint's
                    // count changes.
                    if (validFilePaths.Count == 0 && folders.Count == 0)
                    {                       
                        DuplicateShareDlg duplicatedlg = new DuplicateShareDlg("Please select image/movie files to upload.");
                        duplicatedlg.ShowDialog();
                        return;
                    }
    
                    if (validFilePaths.Count > 0)
                    {
                        DBG.INFO("DragAndDrop : Adding Files to the Queue - Begin");
                        ArrayList msgList = new ArrayList();
                        foreach (string fpath in validFilePaths)
                        {
                            DBG.INFO( fpath );
                            // Each file becomes a message with fresh message and rule ids, its
                            // current size and name, the undecided type, and this sink as
                            // provider; a shortcut to the file is also made in the user's download
                            // subfolder.
                            Galvilix.DataClad.MessageQueue.Message msg = new Galvilix.DataClad.MessageQueue.Message();
                            FileInfo fInfo = new FileInfo(fpath);
                            msg.MessageID = Guid.NewGuid();
                            msg.Rule = Guid.NewGuid();
                            msg.Size = (ulong)fInfo.Length;
                            msg.Path = fpath;
                            msg.Name = fInfo.Name;
                            msg.LastUpdatedTime = DateTime.Now;
                            msg.Type = Galvilix.DataClad.MessageQueue.Message.MessageTypes.Tbd;
                            msg.Provider = this.MessageSinkController.GetMessageSinkId();

                            msgList.Add(msg);
                            
                            string name = fInfo.Name;
                            CreateDraggedPathShortcut(name, fpath);
                        }
                        DBG.INFO("DragAndDrop : Adding Files to the Queue - End");

                        // All file messages go to the engine in one call after the loop.
                        IEngineController engine = AutoShareShell.Instance.Facade.GetEngineController();
                        engine.DragAndDrop(this.MessageSinkController.GetMessageSinkId(), msgList);
                    }

                    if ( folders.Count > 0 )
                    {
                        IEngineController engine = AutoShareShell.Instance.Facade.GetEngineController();

                        // The instance id read from the sink's settings file selects this sink's
                        // rules; the provider's InstanceID is kept to reconfigure the engine
                        // afterwards.
                        string instanceSettings = this.MessageSinkController.PathToSettings();
                        Settings tsettings = new Settings( string.Empty, instanceSettings );
                        string instanceID = tsettings.GetSettingStr("Instance", "ID", null);
                        string providerInstanceID = (string) mShareProvider.GetConfig()["InstanceID"];

                        ProcessingRules tempRules = ProcessingRulesHelper.FilterByProviderID(
                            ProcessingRulesManager.Instance.Rules, instanceID, true );
                        bool configEngine = false;

                        DBG.INFO("DragAndDrop : Adding Folders to the Queue - Begin");
                        string conflictingFolders = string.Empty;
                        foreach (string folder in folders)
                        {
                            DBG.INFO( folder );
                            // A folder already covered by one of this sink's rules is only listed
                            // as a conflict; any other folder gets a new include rule filtered to
                            // the image and movie extensions, plus a shortcut.
                            if (!ProcessingRulesHelper.PathInRuleIgnoreTagRating(tempRules, folder))
                            {
                                FolderRule rule = new FolderRule();
                                rule.Path = folder;
                                string[] extns = GetExtensionsForDraggedFolders(); 
                                PathSpec pspac = new PathSpec( rule.Path, true, string.Empty, extns, (string[])rule.Exceptions.ToArray( typeof( string ) ) );
                                ProcessingRulesHelper.AddRuleWithFilters( tempRules, Guid.NewGuid(), true, false, ConfigurationManager.AppSettings["RuleType"], rule.Path, ProcessingRulesAction.Include.ToString(), this.MessageSinkController.GetMessageSinkId(), pspac );
                                configEngine = true;

                                DirectoryInfo dir = new DirectoryInfo( folder );
                                string name = dir.Name;
                                CreateDraggedPathShortcut(name, folder);
                            }
                            else
                            {
                                if (!conflictingFolders.Equals(string.Empty))
                                    conflictingFolders += "\n";

                                conflictingFolders += folder;
                            }
                        }
                        DBG.INFO("DragAndDrop : Adding Files to the Queue - End");

                        // Only when at least one rule was added are the changes accepted, merged
                        // into the global rules, saved to the backup rules file, and the engine
                        // told to reconfigure this sink.
                        if (configEngine)
                        {
                            tempRules.AcceptChanges();
                            ProcessingRulesHelper.AddRules(ProcessingRulesManager.Instance.Rules, tempRules);
                            ProcessingRulesManager.Instance.SafeSave(ConfigManager.Instance.AppDataPath("BackupRules.xml"));
                            engine.ConfigMessageSink( new Guid( providerInstanceID ) );
                        }
                        // Conflicting folders are shown together in one alert, one per line.
                        if (!conflictingFolders.Equals(string.Empty))
                        {
                            MessageBox.Show(this, string.Format("The following folders are already part of the Sharing Circle:\n{0}", conflictingFolders), "Alert", MessageBoxButtons.OK);
                        }
                    }

                    // Counts drop actions, not files: the first drop replaces the normal text with
                    // "1 request to share..." in red, and each later drop parses the first word
                    // and adds one, so "1 request..." becomes "2 requests...". A first word that
                    // is not a number counts as 0, giving "1 requests...".
                    if (mDragNDropLabel.Text.StartsWith("Drag photos here to share"))
                    {
                        mDragNDropLabel.Text = string.Format(mDragAndDropStatusTextFormat, 1, string.Empty);
                        mDragNDropLabel.ForeColor = Color.Red;
                    }
                    else
                    {
                        string labelText = mDragNDropLabel.Text;
                        if (!string.IsNullOrEmpty(labelText))
                        {
                            string[] words = labelText.Split(' ');
                            int requestCount = 0;
                            int.TryParse(words[0], out requestCount);
                            requestCount++;
                            mDragNDropLabel.Text = string.Format(mDragAndDropStatusTextFormat, requestCount, "s");
                            mDragNDropLabel.ForeColor = Color.Red;
                        }
                    }
                }
			}
			catch ( Exception ex )
			{
				DBG.ERROR( "DragDrop Error: " + ex.ToString() );
			}
		}

        /// <summary>
        /// Puts a shortcut named after the dropped item in the download folder's subfolder for the
        /// current user, creating that folder first and skipping a name that already exists; errors
        /// are only logged. With an empty download folder, Path.Combine returns just the user name,
        /// a path relative to the current directory.
        /// </summary>
        private void CreateDraggedPathShortcut(string linkName, string shortcutPath)
        {
            try
            {
                string dest = Path.Combine(mDownloadFolder, ConfigManager.Instance.UserName);
                if (!Directory.Exists(dest))
                {
                    Directory.CreateDirectory(dest);
                }
                if (Directory.Exists(dest) && !Galvilix.Utility.Link.Exists(dest, linkName))
                {
                    Galvilix.Utility.Link.Update(dest, shortcutPath, string.Empty, linkName, true);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("CreateDraggedPathShortcut - Error: " + ex.ToString());
            }
        }

        private void mBasePanel_DragEnter(object sender, DragEventArgs e)
        {
            // While dropping is allowed, only file drops get a drop effect, and the panel is
            // tinted while the drag is over it.
            if (CanUserShareFiles())
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    e.Effect = DragDropEffects.All;
                else
                    e.Effect = DragDropEffects.None;

                this.BackColor = Color.FromArgb(230, 255, 255);
            }
        }

        private void mBasePanel_DragLeave(object sender, EventArgs e)
        {
            // Restores the white background that DragEnter tinted.
            if (CanUserShareFiles())
            {
                this.BackColor = Color.White;
            }
        }

        private void mBasePanel_MouseLeave(object sender, EventArgs e)
        {
            // Also clears the tint when the pointer leaves without a drop.
            if (CanUserShareFiles() && this.BackColor != Color.White)
            {
                this.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Raises the shown total to the server total plus sharedFiles when that is larger: with
        /// "Total: 10", a server total of 8 and sharedFiles 4, the label becomes "Total: 12". The
        /// Tag is not updated, so UpdateSharedFileCount can put the Tag's value back.
        /// </summary>
        private void SetTotalSharedFiles(long sharedFiles)
        {
            string tempString = mFilesSharedLabel.Text.Trim();
            if (!string.IsNullOrEmpty(tempString))
            {
                tempString = tempString.Replace("Total: ", "");
                int myVal = 0;
                int.TryParse(tempString, out myVal);

                int uploadCount = Convert.ToInt32(Convert.ToInt64(mShareStatus.total_count) + sharedFiles);
                if (myVal < uploadCount)
                {
                    mFilesSharedLabel.Text = string.Format("Total: {0}",  uploadCount.ToString() );
                }
            }
        }

        private void mThumbnailImage_Click(object sender, EventArgs e)
        {
            // Opens the same download folder as the folder picture and the new-files link.
            DisplayDownloadFolder();
        }

        private void mThumbnailImage_MouseHover(object sender, EventArgs e)
        {
            mToolTip.SetToolTip(mThumbnailImage, mDownloadFolder);
        }

        private void mShareTypePictureBox_Click(object sender, EventArgs e)
        {
            try
            {
                // Same offline check and browser launch as a click on the destination picture.
                if (!ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.OfflineMode.ToString()))
                {
                    string url = HttpConnect.UrlEncoding(GalleryUrl);
                    InternetBrowser.LaunchBrowser(url);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("mShareTypePictureBox_Click: " + ex.ToString());
            }
        }

        private void mShareTypePictureBox_MouseHover(object sender, EventArgs e)
        {
            // Unlike the destination picture's tooltip, this one shows the gallery URL even when
            // offline.
            mToolTip.SetToolTip(mShareTypePictureBox, this.GalleryUrl);
        }

        private void mBasePanel_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds a two-line tooltip body from the cached subscriber and viewer counts under the
        /// job name, with a fixed 250x75 size.
        /// </summary>
        private void ShowSuperTipTool()
        {
            StringBuilder statBuilder = new StringBuilder();
            statBuilder.AppendFormat("- {0} friends have joined your Sharing Circle\r\n", mShareStatus.subscriber_count.ToString());
            statBuilder.AppendFormat("- This Sharing Circle has been viewed {0} times\r\n", mShareStatus.viewer_count.ToString());

            mSuperTooltip.SetSuperTooltip(mBasePanel, new SuperTooltipInfo(mJobInfo.Name, "", statBuilder.ToString(),
                                                    null, null, eTooltipColor.Office2003, true, false, new Size(250, 75)));
        }

        private void mViewGalleryLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Same offline check and browser launch as the picture clicks; the logged error
                // message reuses the destination picture's prefix.
                if (!ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.OfflineMode.ToString()))
                {
                    string url = HttpConnect.UrlEncoding(GalleryUrl);
                    InternetBrowser.LaunchBrowser(url);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("mDestinationPic_Click: " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the cached summary without asking the server again.
        /// </summary>
        public ShareSummary GetShareStatus()
        {
            return mShareStatus;
        }

		/// <summary>
		/// Disposing the designer container also disposes the refresh timer and tooltip, which
		/// stops the ticks.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


#endregion

#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout: a 24-pixel header panel docked at the top over a base panel that fills
		/// the rest, with the refresh timer's interval of 500 ms. The drag events are wired here,
		/// while Initialize decides whether the base panel accepts drops at all.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharePlanPanel2));
            this.mUpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mBasePanel = new System.Windows.Forms.Panel();
            this.mViewGalleryLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mDragNDropLabel = new System.Windows.Forms.Label();
            this.mViewersCountLabel = new System.Windows.Forms.Label();
            this.mFilesSharedLabel = new System.Windows.Forms.Label();
            this.mShareNotFoundStatus = new System.Windows.Forms.Label();
            this.mThumbnailImage = new System.Windows.Forms.PictureBox();
            this.mTransferProgressBar = new System.Windows.Forms.ProgressBar();
            this.mNewFilesLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mViewersLabel = new System.Windows.Forms.Label();
            this.mFileCounter = new System.Windows.Forms.Label();
            this.mDestinationPic = new System.Windows.Forms.PictureBox();
            this.mStatusLabel = new System.Windows.Forms.Label();
            this.mSourcePic = new System.Windows.Forms.PictureBox();
            this.mCompleteLabel = new System.Windows.Forms.Label();
            this.mShareTypePictureBox = new System.Windows.Forms.PictureBox();
            this.gradientPanel1 = new Galvilix.DataClad.UI.GradientPanel();
            this.mStatsLabel = new System.Windows.Forms.Label();
            this.mDestinationNameLabel = new System.Windows.Forms.Label();
            this.mFileErrorLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mSuperTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.mBasePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mThumbnailImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDestinationPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSourcePic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mShareTypePictureBox)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateTimer
            // 
            this.mUpdateTimer.Interval = 500;
            // 
            // mBasePanel
            // 
            this.mBasePanel.Controls.Add(this.mViewGalleryLinkLabel);
            this.mBasePanel.Controls.Add(this.mDragNDropLabel);
            this.mBasePanel.Controls.Add(this.mViewersCountLabel);
            this.mBasePanel.Controls.Add(this.mFilesSharedLabel);
            this.mBasePanel.Controls.Add(this.mShareNotFoundStatus);
            this.mBasePanel.Controls.Add(this.mThumbnailImage);
            this.mBasePanel.Controls.Add(this.mTransferProgressBar);
            this.mBasePanel.Controls.Add(this.mNewFilesLinkLabel);
            this.mBasePanel.Controls.Add(this.mViewersLabel);
            this.mBasePanel.Controls.Add(this.mFileCounter);
            this.mBasePanel.Controls.Add(this.mDestinationPic);
            this.mBasePanel.Controls.Add(this.mStatusLabel);
            this.mBasePanel.Controls.Add(this.mSourcePic);
            this.mBasePanel.Controls.Add(this.mCompleteLabel);
            this.mBasePanel.Controls.Add(this.mShareTypePictureBox);
            this.mBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBasePanel.Location = new System.Drawing.Point(0, 24);
            this.mBasePanel.Name = "mBasePanel";
            this.mBasePanel.Size = new System.Drawing.Size(528, 85);
            this.mBasePanel.TabIndex = 27;
            this.mBasePanel.MouseLeave += new System.EventHandler(this.mBasePanel_MouseLeave);
            this.mBasePanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mBasePanel_DragDrop);
            this.mBasePanel.DragLeave += new System.EventHandler(this.mBasePanel_DragLeave);
            this.mBasePanel.MouseHover += new System.EventHandler(this.mBasePanel_MouseHover);
            this.mBasePanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mBasePanel_DragEnter);
            // 
            // mViewGalleryLinkLabel
            // 
            this.mViewGalleryLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mViewGalleryLinkLabel.AutoSize = true;
            this.mViewGalleryLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mViewGalleryLinkLabel.Location = new System.Drawing.Point(439, 66);
            this.mViewGalleryLinkLabel.Name = "mViewGalleryLinkLabel";
            this.mViewGalleryLinkLabel.Size = new System.Drawing.Size(86, 13);
            this.mViewGalleryLinkLabel.TabIndex = 50;
            this.mViewGalleryLinkLabel.TabStop = true;
            this.mViewGalleryLinkLabel.Text = "View web gallery";
            this.mViewGalleryLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mViewGalleryLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mViewGalleryLinkLabel_LinkClicked);
            // 
            // mDragNDropLabel
            // 
            this.mDragNDropLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mDragNDropLabel.AutoSize = true;
            this.mDragNDropLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDragNDropLabel.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.mDragNDropLabel.Location = new System.Drawing.Point(156, 65);
            this.mDragNDropLabel.Name = "mDragNDropLabel";
            this.mDragNDropLabel.Size = new System.Drawing.Size(130, 13);
            this.mDragNDropLabel.TabIndex = 45;
            this.mDragNDropLabel.Text = "Drag photos here to share";
            this.mDragNDropLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mViewersCountLabel
            // 
            this.mViewersCountLabel.AutoEllipsis = true;
            this.mViewersCountLabel.AutoSize = true;
            this.mViewersCountLabel.Location = new System.Drawing.Point(91, 149);
            this.mViewersCountLabel.Name = "mViewersCountLabel";
            this.mViewersCountLabel.Size = new System.Drawing.Size(223, 13);
            this.mViewersCountLabel.TabIndex = 48;
            this.mViewersCountLabel.Text = "This Sharing Circle has been viewed {0} times";
            this.mViewersCountLabel.Visible = false;
            // 
            // mFilesSharedLabel
            // 
            this.mFilesSharedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mFilesSharedLabel.Location = new System.Drawing.Point(354, 49);
            this.mFilesSharedLabel.Name = "mFilesSharedLabel";
            this.mFilesSharedLabel.Size = new System.Drawing.Size(92, 15);
            this.mFilesSharedLabel.TabIndex = 44;
            this.mFilesSharedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mShareNotFoundStatus
            // 
            this.mShareNotFoundStatus.AutoSize = true;
            this.mShareNotFoundStatus.Location = new System.Drawing.Point(104, 67);
            this.mShareNotFoundStatus.Name = "mShareNotFoundStatus";
            this.mShareNotFoundStatus.Size = new System.Drawing.Size(125, 13);
            this.mShareNotFoundStatus.TabIndex = 47;
            this.mShareNotFoundStatus.Text = "Sharing Circle Not Found";
            this.mShareNotFoundStatus.Visible = false;
            // 
            // mThumbnailImage
            // 
            this.mThumbnailImage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mThumbnailImage.Image = ((System.Drawing.Image)(resources.GetObject("mThumbnailImage.Image")));
            this.mThumbnailImage.Location = new System.Drawing.Point(24, 15);
            this.mThumbnailImage.Name = "mThumbnailImage";
            this.mThumbnailImage.Size = new System.Drawing.Size(48, 48);
            this.mThumbnailImage.TabIndex = 46;
            this.mThumbnailImage.TabStop = false;
            this.mThumbnailImage.Visible = false;
            this.mThumbnailImage.Click += new System.EventHandler(this.mThumbnailImage_Click);
            this.mThumbnailImage.MouseHover += new System.EventHandler(this.mThumbnailImage_MouseHover);
            // 
            // mTransferProgressBar
            // 
            this.mTransferProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mTransferProgressBar.Location = new System.Drawing.Point(103, 31);
            this.mTransferProgressBar.Name = "mTransferProgressBar";
            this.mTransferProgressBar.Size = new System.Drawing.Size(253, 15);
            this.mTransferProgressBar.Step = 1;
            this.mTransferProgressBar.TabIndex = 37;
            this.mTransferProgressBar.Visible = false;
            // 
            // mNewFilesLinkLabel
            // 
            this.mNewFilesLinkLabel.AutoSize = true;
            this.mNewFilesLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mNewFilesLinkLabel.Location = new System.Drawing.Point(11, 66);
            this.mNewFilesLinkLabel.Name = "mNewFilesLinkLabel";
            this.mNewFilesLinkLabel.Size = new System.Drawing.Size(95, 13);
            this.mNewFilesLinkLabel.TabIndex = 40;
            this.mNewFilesLinkLabel.TabStop = true;
            this.mNewFilesLinkLabel.Text = "View local gallery";
            this.mNewFilesLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mNewFilesLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mNewFilesLinkLabel_LinkClicked);
            // 
            // mViewersLabel
            // 
            this.mViewersLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mViewersLabel.Location = new System.Drawing.Point(91, 137);
            this.mViewersLabel.Name = "mViewersLabel";
            this.mViewersLabel.Size = new System.Drawing.Size(330, 17);
            this.mViewersLabel.TabIndex = 44;
            this.mViewersLabel.Text = "{0} friends have joined your Sharing Circle";
            this.mViewersLabel.Visible = false;
            // 
            // mFileCounter
            // 
            this.mFileCounter.AutoSize = true;
            this.mFileCounter.Font = new System.Drawing.Font("Arial", 9F);
            this.mFileCounter.Location = new System.Drawing.Point(103, 9);
            this.mFileCounter.Name = "mFileCounter";
            this.mFileCounter.Size = new System.Drawing.Size(134, 15);
            this.mFileCounter.TabIndex = 43;
            this.mFileCounter.Text = "Sharing {0} of {1} files...";
            this.mFileCounter.Visible = false;
            // 
            // mDestinationPic
            // 
            this.mDestinationPic.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDestinationPic.BackColor = System.Drawing.Color.Transparent;
            this.mDestinationPic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mDestinationPic.ErrorImage = null;
            this.mDestinationPic.Image = ((System.Drawing.Image)(resources.GetObject("mDestinationPic.Image")));
            this.mDestinationPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mDestinationPic.InitialImage = null;
            this.mDestinationPic.Location = new System.Drawing.Point(460, 6);
            this.mDestinationPic.Name = "mDestinationPic";
            this.mDestinationPic.Size = new System.Drawing.Size(51, 54);
            this.mDestinationPic.TabIndex = 42;
            this.mDestinationPic.TabStop = false;
            this.mDestinationPic.Click += new System.EventHandler(this.mDestinationPic_Click);
            this.mDestinationPic.MouseHover += new System.EventHandler(this.mDestinationPic_MouseHover);
            // 
            // mStatusLabel
            // 
            this.mStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mStatusLabel.Location = new System.Drawing.Point(102, 49);
            this.mStatusLabel.Name = "mStatusLabel";
            this.mStatusLabel.Size = new System.Drawing.Size(254, 17);
            this.mStatusLabel.TabIndex = 39;
            this.mStatusLabel.Visible = false;
            // 
            // mSourcePic
            // 
            this.mSourcePic.BackColor = System.Drawing.Color.Transparent;
            this.mSourcePic.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mSourcePic.ErrorImage = null;
            this.mSourcePic.Image = FormStrings.folder_icon;
            this.mSourcePic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mSourcePic.InitialImage = null;
            this.mSourcePic.Location = new System.Drawing.Point(13, 7);
            this.mSourcePic.Name = "mSourcePic";
            this.mSourcePic.Size = new System.Drawing.Size(65, 55);
            this.mSourcePic.TabIndex = 36;
            this.mSourcePic.TabStop = false;
            this.mSourcePic.Click += new System.EventHandler(this.mSourcePic_Click);
            this.mSourcePic.MouseHover += new System.EventHandler(this.mSourcePic_MouseHover);
            // 
            // mCompleteLabel
            // 
            this.mCompleteLabel.AutoSize = true;
            this.mCompleteLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mCompleteLabel.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.mCompleteLabel.Location = new System.Drawing.Point(103, 14);
            this.mCompleteLabel.Name = "mCompleteLabel";
            this.mCompleteLabel.Size = new System.Drawing.Size(147, 25);
            this.mCompleteLabel.TabIndex = 41;
            this.mCompleteLabel.Text = "{0} Complete";
            this.mCompleteLabel.Visible = false;
            // 
            // mShareTypePictureBox
            // 
            this.mShareTypePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mShareTypePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mShareTypePictureBox.Image = global::Gartelix.Client.AutoShare.FormStrings.cs_anyone_anyone64x64;
            this.mShareTypePictureBox.Location = new System.Drawing.Point(451, 6);
            this.mShareTypePictureBox.Name = "mShareTypePictureBox";
            this.mShareTypePictureBox.Size = new System.Drawing.Size(64, 64);
            this.mShareTypePictureBox.TabIndex = 49;
            this.mShareTypePictureBox.TabStop = false;
            this.mShareTypePictureBox.Click += new System.EventHandler(this.mShareTypePictureBox_Click);
            this.mShareTypePictureBox.MouseHover += new System.EventHandler(this.mShareTypePictureBox_MouseHover);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AutoSize = true;
            this.gradientPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gradientPanel1.BackgroundImage = global::Gartelix.Client.AutoShare.FormStrings.bluebar;
            this.gradientPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gradientPanel1.Color1 = System.Drawing.Color.Transparent;
            this.gradientPanel1.Color2 = System.Drawing.Color.Transparent;
            this.gradientPanel1.Controls.Add(this.mStatsLabel);
            this.gradientPanel1.Controls.Add(this.mDestinationNameLabel);
            this.gradientPanel1.Controls.Add(this.mFileErrorLinkLabel);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(528, 24);
            this.gradientPanel1.TabIndex = 26;
            this.gradientPanel1.Resize += new System.EventHandler(this.gradientPanel1_Resize);
            // 
            // mStatsLabel
            // 
            this.mStatsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mStatsLabel.BackColor = System.Drawing.Color.Transparent;
            this.mStatsLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mStatsLabel.ForeColor = System.Drawing.Color.Black;
            this.mStatsLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mStatsLabel.Location = new System.Drawing.Point(331, 3);
            this.mStatsLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.mStatsLabel.MaximumSize = new System.Drawing.Size(528, 0);
            this.mStatsLabel.Name = "mStatsLabel";
            this.mStatsLabel.Size = new System.Drawing.Size(194, 16);
            this.mStatsLabel.TabIndex = 38;
            this.mStatsLabel.Text = "Friends: {0} Views: {1}";
            this.mStatsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mDestinationNameLabel
            // 
            this.mDestinationNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.mDestinationNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDestinationNameLabel.ForeColor = System.Drawing.Color.Black;
            this.mDestinationNameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mDestinationNameLabel.Location = new System.Drawing.Point(10, 3);
            this.mDestinationNameLabel.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.mDestinationNameLabel.MaximumSize = new System.Drawing.Size(528, 0);
            this.mDestinationNameLabel.Name = "mDestinationNameLabel";
            this.mDestinationNameLabel.Size = new System.Drawing.Size(315, 16);
            this.mDestinationNameLabel.TabIndex = 37;
            this.mDestinationNameLabel.Text = "<none>";
            this.mDestinationNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mFileErrorLinkLabel
            // 
            this.mFileErrorLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mFileErrorLinkLabel.BackColor = System.Drawing.Color.Transparent;
            this.mFileErrorLinkLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mFileErrorLinkLabel.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mFileErrorLinkLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mFileErrorLinkLabel.Location = new System.Drawing.Point(334, 0);
            this.mFileErrorLinkLabel.Name = "mFileErrorLinkLabel";
            this.mFileErrorLinkLabel.Size = new System.Drawing.Size(186, 24);
            this.mFileErrorLinkLabel.TabIndex = 19;
            this.mFileErrorLinkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.mFileErrorLinkLabel.Visible = false;
            this.mFileErrorLinkLabel.VisitedLinkColor = System.Drawing.Color.Black;
            // 
            // mSuperTooltip
            // 
            this.mSuperTooltip.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // SharePlanPanel2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mBasePanel);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "SharePlanPanel2";
            this.Size = new System.Drawing.Size(528, 109);
            this.mBasePanel.ResumeLayout(false);
            this.mBasePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mThumbnailImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDestinationPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSourcePic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mShareTypePictureBox)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Barebones

        #region delegates
        /// <summary>
        /// Delegate to notify the user that new files have been downloaded
        /// </summary>
        public delegate void DelegateNewFilesDownload(string caption, string message, string downloadPath);
        #endregion delegates
    }
}
