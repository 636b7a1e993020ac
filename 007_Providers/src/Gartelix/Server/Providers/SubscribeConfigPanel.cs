/*
 * Provides a WinForms panel where the user picks a shared collection to subscribe to, a local
 * download folder and photo and video filters, and turns those choices into settings for its host.
 * The host calls Initialize first, which stores the shared rule-config hashtable, the settings and
 * the creating flag, and builds the delegate that worker threads post back through. The Load
 * handler then fills the tree, either directly from preset names or from a worker thread that
 * fetches share summaries; worker threads reach controls only through BeginInvoke. Node clicks
 * record the chosen owner and share in mSelectedShares and mRuleConfig, and the filter dialogs
 * replace the photo and video filter hashtables. SerializeSettings ends the flow: without initial
 * settings it writes share list, download path and filters into mRuleConfig and posts the
 * subscription to the server; with settings it writes filters and folder into a copy of the
 * settings file.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Galvilix.BMU.Configuration;
using Galvilix.DataClad;
using Galvilix.DataClad.Providers;
using Galvilix.DataClad.Utility;
using Galvilix.Utility;

#endregion

namespace Gartelix.Server.Providers
{
    /// <summary>
    /// Implements IProviderConfigPanel; several interface members return fixed answers, and the
    /// real work sits in Initialize, the Load handler, the tree handlers and SerializeSettings.
    /// </summary>
    public class SubscribeConfigPanel : UserControl, IProviderConfigPanel
    {
        #region TreeNode Image
        /// <summary>
        /// Image indexes into mShareTreeImageList; the order matches the keys set in
        /// InitializeComponent (group, user and share images at 0, 1 and 2). Share nodes use Share
        /// by name, while the root node passes index 0 directly.
        /// </summary>
        public enum TreeViewIcon
        {
            User_Group = 0,
            User = 1,
            Share = 2
        }
        #endregion
        #region Head32 File Methods

        /// <summary>
        /// Sends a tree-view message straight to the native control for
        /// TreeNode_SetStateImageIndex, because TreeNode offers no property for the state image
        /// bits.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, UInt32 Msg, IntPtr wParam, IntPtr lParam);
        public const int TV_FIRST = 0x1100;
        /// <summary>
        /// Mask flag telling the control that only the state and stateMask fields of the item are
        /// valid.
        /// </summary>
        public const int TVIF_STATE = 0x8;
        /// <summary>
        /// The state image index lives in bits 12 to 15 of the item state, which this mask selects.
        /// </summary>
        public const int TVIS_STATEIMAGEMASK = 0xF000;
        /// <summary>
        /// 0x1100 + 63 = 0x113F, the wide-character form of the tree-view set-item message.
        /// </summary>
        public const int TVM_SETITEM = TV_FIRST + 63;
        /// <summary>
        /// Managed layout of the native tree-view item structure; field order and types must stay
        /// as they are, because Marshal.StructureToPtr copies them in declaration order into the
        /// buffer the control reads.
        /// </summary>
        public struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }
        #endregion
        #region Variables
        private bool mbFirstTime = true;
        private IContainer components;
        private TreeView mShareTreeView;
        private Label mNoSharesLabel;
        private ImageList mShareTreeImageList;
        private Button mBrowseButton;
        private GroupBox groupBox1;
        private Label mDownloadFolderLabel;
        private Label label2;
        private Label mDownloadFolderPathLabel;
        private Button mAddUser;
        private Label mRetrievingShareCircles;
        private ButtonX mOwnerFilter;
        private Button mFilterButton;
        private TextBox mDisplayTextBox;
        private TextBox mDownloadFolderTextBox;
        private LinkLabel mDownloadLinkLabel;
        private Label label1;
        private CheckBox mVideosCheckBox;
        private CheckBox mPhotosCheckBox;
        private LinkLabel mFilteringControl;
        private Label mVideoCountLabel;
        private Label mPhotoCountLabel;
        /// <summary>
        /// Settings passed to Initialize; null selects the create path in SerializeSettings, which
        /// writes into mRuleConfig instead of a settings copy.
        /// </summary>
        private Settings mInitialSettings = null;
        /// <summary>
        /// Owner name mapped to a Hashtable of node label to bool; only labels set to true become
        /// share paths. NodeMouseClick clears it on every click, so a click leaves at most one
        /// owner with one share.
        /// </summary>
        private Hashtable mSelectedShares;
        private Hashtable mSelectedFilter;
        /// <summary>
        /// Filter key (PhotoTags, PhotoStarRating, PhotoAge, PhotoCount, PhotoFileExtension,
        /// PhotoFilterLogic) mapped to its filter object. Empty means no saved or chosen filter,
        /// which makes SetPhotoFilter write defaults and the checkbox handler show totals instead
        /// of filter stats. The photo filter dialog replaces the whole object on OK.
        /// </summary>
        private Hashtable mSelectedPhotoFilter;
        /// <summary>
        /// Same shape as mSelectedPhotoFilter for videos, with an extra VideoFileSize entry.
        /// </summary>
        private Hashtable mSelectedVideoFilter;
        private ToolTip mToolTip;
        /// <summary>
        /// Hashtable owned by the host and shared by reference: the panel reads preset names,
        /// created circles and the share-list delegate from it and writes the subscription keys
        /// back into it.
        /// </summary>
        private Hashtable mRuleConfig;
        private Label label3;
        private Label mPhotoSizeLabel;
        private Label mVideoSizeLabel;
        /// <summary>
        /// Owner mapped to the UsersShareNodeInformation listing that owner's shares. Nothing in
        /// this class clears it, so it remembers every owner seen while the panel is open and feeds
        /// the owner filter menu.
        /// </summary>
        private Hashtable mShareTreeNodesHT;
        private LinkLabel mDownloadVideosLinkLabel = null;
        private LinkLabel mDownloadPhotosLinkLabel;
        public delegate void SetNoShareLabelDelegate();
        public delegate void SetRetrievingSharePlanLabelDelegate(bool scanning);
        private CheckBox mDownloadVideosCheckbox;
        private CheckBox mDownloadPhotosCheckbox;
        /// <summary>
        /// Circles that already exist, taken from the rule config; AddToShareList skips matching
        /// owner and share pairs.
        /// </summary>
        private List<ProviderConfigShareInfo> mListCreatedShareNames;
        /// <summary>
        /// Share summaries known to the panel; replaced by PopulateShareList, extended by
        /// AddUserToShareList and searched by GetNodeSummary. It is written on worker threads and
        /// read on the UI thread.
        /// </summary>
        private List<ShareSummary> mShareSummaryList = new List<ShareSummary>();
        /// <summary>
        /// Server totals for the current share: counts, and sizes in bytes. They supply the "of N"
        /// part of the count labels and the default download values in SetPhotoFilter and
        /// SetVideoFilter.
        /// </summary>
        private long mVideoCount;
        private long mVideoSize;
        private long mPhotoSize;
        private long mPhotoCount;
        /// <summary>
        /// Counts and sizes that the current filter selects. They come from the saved settings or
        /// from the filter dialogs and are shown by UpdatePhotoStat and UpdateVideoStat without any
        /// unit conversion, unlike the byte totals above.
        /// </summary>
        private long mFilterPhotoCount;
        private long mFilterVideoCount;
        private long mFilterPhotoSize;
        private long mFilterVideoSize;
        private LinkLabel mLinkAddEmailAddress;
        /// <summary>
        /// True when the panel creates a new subscription; worker paths pass it on to
        /// AddToShareList.
        /// </summary>
        private bool mCreating;
        /// <summary>
        /// Whether the selected share is public; set from the summary's permission value and handed
        /// to the filter dialogs.
        /// </summary>
        private bool mbPublicShare;
        /// <summary>
        /// Owner and share chosen in the tree, kept so the preview path can be rebuilt when the
        /// folder text changes; a null share name means an owner-level path only.
        /// </summary>
        private string mDownloadFolderDisplayShareName;
        private string mDownloadFolderDisplayShareOwner;
        /// <summary>
        /// Created in Initialize; worker threads BeginInvoke it, so Initialize must run before any
        /// share list is fetched.
        /// </summary>
        private AddToShareListDelegate mAddToShareListDelegate;
        private Label label4;

        #endregion

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because it creates every control the other members
        /// use; the hashtables are created here so selection and filter lookups never meet null.
        /// </summary>
        public SubscribeConfigPanel()
        {
            InitializeComponent();
            mSelectedShares = new Hashtable();
            mSelectedFilter = new Hashtable();
            mSelectedPhotoFilter = new Hashtable();
            mSelectedVideoFilter = new Hashtable();
            mShareTreeNodesHT = new Hashtable();
        }
        #endregion

        /// <summary>
        /// Disposing the designer container also disposes the image list and tool tip, which
        /// InitializeComponent registers with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region IProvider Members
        /// <summary>
        /// This overload does nothing; the Hashtable overload further down performs the real setup.
        /// </summary>
        public void Initialize(Settings settings, bool creating, string task)
        {

            // not valid for this provider
        }
        /// <summary>
        /// Progress reports are ignored by this panel.
        /// </summary>
        public void DoNotifyProgress(string file, int progress)
        {

            // not valid for this provider
        }

        #region share

        /// <summary>
        /// Fetches the share list off the UI thread so the work in PopulateShareList does not
        /// freeze the form; the thread keeps the default foreground setting.
        /// </summary>
        private void StartPopulateShareListThread()
        {
            Thread shareThread = new Thread(new ThreadStart(PopulateShareList));
            shareThread.Name = "PopulateShareListThread";
            shareThread.Start();
        }

        private void StartAddToShareListThread()
        {
            Thread shareThread = new Thread(new ThreadStart(PopulateShareList));
            shareThread.Name = "AddToShareListThread";
            shareThread.Start();
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. It shows or hides the retrieving label and
        /// sets the panel's own cursor, which stays as a wait cursor until a call with false.
        /// </summary>
        private void SetRetrievingSharePlanLabel(bool scanning)
        {
            mRetrievingShareCircles.Visible = scanning;

            
            if (scanning)
            {
                Cursor = Cursors.WaitCursor;
            }
            else
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Worker-thread body. It takes share paths from ListShareNames in the rule config or, when
        /// that key is absent, invokes the delegate stored under GetShareNamesListDelegate and
        /// keeps each summary's URL-decoded rss_url. Every control update is posted with
        /// BeginInvoke; the posts run in the order made, so the last SetNoSharesLabel sees the tree
        /// after AddToShareList has filled it.
        /// </summary>
        private void PopulateShareList()
        {

            Cursor.Current = Cursors.WaitCursor;

            SetNoShareLabelDelegate setShareDelegate = new SetNoShareLabelDelegate(SetNoSharesLabel);
            SetRetrievingSharePlanLabelDelegate setRetrieveShareDelegate = new SetRetrievingSharePlanLabelDelegate(SetRetrievingSharePlanLabel);
            // IsDisposed guards each BeginInvoke, and the empty catch absorbs the exception
            // BeginInvoke throws when the window handle is already gone, for example when the
            // panel closes while the worker runs.
            if (!IsDisposed)
            {
                try
                {
                    BeginInvoke(setShareDelegate);
                    BeginInvoke(setRetrieveShareDelegate, new object[] { true });
                }
                catch
                {

                }
            }

            // A preset list in the rule config wins; the delegate is only called when the key is
            // missing.
            string[] sharePlans = (string[])mRuleConfig["ListShareNames"];
            if (sharePlans == null)
            {
                // The returned list replaces mShareSummaryList, so GetNodeSummary later finds
                // these summaries locally instead of asking the server once per share.
                mShareSummaryList = ((DelegateDownloadShareList)(mRuleConfig["GetShareNamesListDelegate"])).Invoke();
                ArrayList arrr = new ArrayList();
                if (mShareSummaryList != null && mShareSummaryList.Count > 0)
                {
                    foreach (ShareSummary info in mShareSummaryList)
                    {
                        if (info is ShareSummary)
                        {
                            // Summaries without an rss_url are dropped. The rest are URL-decoded,
                            // so %20 becomes a space, before AddToShareList parses them.
                            if (!string.IsNullOrEmpty(info.rss_url))
                            {
                                arrr.Add(HttpUtility.UrlDecode(info.rss_url));
                            }
                        }
                    }
                    // When the delegate returns null or an empty list, sharePlans stays null and
                    // nothing is added to the tree.
                    sharePlans = (string[])arrr.ToArray(typeof(string));
                }
            }

            if (sharePlans != null && sharePlans.Length > 0)
            {
                if (!IsDisposed)
                {
                    try
                    {
                        // Arguments follow AddToShareList(sharePlans, creating, initialized, url);
                        // url is true because these entries are full rss paths rather than
                        // "owner/share" pairs.
                        object[] objs = new object[] { sharePlans, mCreating, false, true };
                        BeginInvoke(mAddToShareListDelegate, objs);
                    }
                    catch
                    {

                    }
                }
            }

            // Posted after the AddToShareList call, so the no-shares label reflects the filled
            // tree and the retrieving indicator turns off last.
            if (!IsDisposed)
            {

                try
                {
                    BeginInvoke(setShareDelegate);
                    BeginInvoke(setRetrieveShareDelegate, new object[] { false });
                }
                catch
                {

                }
            }


            Cursor.Current = Cursors.Default;

        }
        /// <summary>
        /// AddToShareList adds the root node whenever it gets at least one entry, so this label
        /// shows only while the tree has never been filled.
        /// </summary>
        private void SetNoSharesLabel()
        {
            if (mShareTreeView.Nodes.Count == 0)
            {
                mNoSharesLabel.Visible = true;
            }
            else
            {
                mNoSharesLabel.Visible = false;
            }
        }

        #endregion share

        /// <summary>
        /// Must run before the panel loads. It stores the shared rule config, the settings and the
        /// creating flag, builds the delegate that worker threads post to, and fills the download
        /// folder text. A null settings object gives the default folder; otherwise the saved folder
        /// is used. When not creating, the tree and selection controls are hidden, the photo and
        /// video controls move into the freed space, and the saved filters are loaded.
        /// </summary>
        public void Initialize(Settings settings, bool creating, Hashtable ruleConfig)
        {
            mInitialSettings = settings;
            mRuleConfig = ruleConfig;
            mCreating = creating;
            mAddToShareListDelegate = new AddToShareListDelegate(AddToShareList);

            if (ruleConfig.Contains("ListCreatedShareNames"))
            {
                mListCreatedShareNames = (List<ProviderConfigShareInfo>)ruleConfig["ListCreatedShareNames"];
            }

            // The default folder is shown relative to the user folder: Substring(length + 1) skips
            // the user folder and its separator, so a user folder C:\U and a share path C:\U\S
            // give S. SetBaseDownloadPath turns this short form back into the full path.
            if (settings == null)
            {
                string folder = SpecialPaths.GetSpecialPath("[GartelixShare]");
                mDownloadFolderPathLabel.Text =
                    mDownloadLinkLabel.Text =
                    mDownloadFolderTextBox.Text = folder.Substring(SpecialPaths.GetSpecialPath("[CurrentUserFolder]").Length + 1);

            }
            else
            {

                string gartelixOutFolder = SpecialPaths.GetSpecialPath("[GartelixShare]");
                // The text box keeps the full saved path while the labels may show a shortened
                // form, so SerializeSettings saves the full path in edit mode.
                string memeDownloadFolder = mDownloadFolderTextBox.Text = settings.GetSettingStr("ProviderSettings", "DownloadFolder", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                // The display is shortened only when the saved folder starts with the
                // [GartelixShare] path; the cut still uses the user-folder length, as in the
                // default case.
                if (memeDownloadFolder.StartsWith(gartelixOutFolder))
                {
                    memeDownloadFolder = memeDownloadFolder.Substring(SpecialPaths.GetSpecialPath("[CurrentUserFolder]").Length + 1);
                }

                mDownloadLinkLabel.Text = mDownloadFolderPathLabel.Text = memeDownloadFolder;
            }

            // Edit mode keeps its existing share, so the tree, the email link and the user search
            // are hidden, and the photo and video controls are moved to fixed positions in the
            // freed space.
            if (!creating)
            {
                mLinkAddEmailAddress.Visible = false;
                mShareTreeView.Visible = false;

                groupBox1.Scale(0.95F);
                mDownloadFolderLabel.Location = new Point(24, 60);
                mDownloadFolderPathLabel.Location = new Point(24, 75);
                mBrowseButton.Location = new Point(330, 60);

                mPhotosCheckBox.Location = new Point(24, 110);
                mDownloadPhotosLinkLabel.Location = new Point(24, 130);
                mVideosCheckBox.Location = new Point(24, 160);
                mDownloadVideosLinkLabel.Location = new Point(24, 180);
                mPhotoCountLabel.Location = new Point(300, 110);
                mVideoCountLabel.Location = new Point(300, 160);
                mPhotoSizeLabel.Location = new Point(300, 130);
                mVideoSizeLabel.Location = new Point(300, 180);

                label2.Visible = false;
                label1.Visible = false;

                mDisplayTextBox.Visible = false;
                mAddUser.Visible = false;
                // The designer starts these controls disabled, and in create mode they are enabled
                // only after a share node is clicked; edit mode has no tree to click, so they are
                // enabled here.
                SetPropertyEnable(true);
                SetPropertyVisible(true);
                mOwnerFilter.Visible = false;


                // Loading the saved filters can change the checkboxes, which raises their
                // CheckedChanged handlers and may show the warning message box.
                GetSavedPhotoFilter(settings); //get saved photo filter
                GetSavedVideoFilter(settings); //get saved video filter
            }
        }
        /// <summary>
        /// Accepts every input; nothing in this panel is validated at this stage.
        /// </summary>
        public bool ValidateSettings(string instanceID, string instanceName, Hashtable ruleConfig)
        {

            return true;
        }

        /// <summary>
        /// Reports status OK with ulong.MaxValue for both space values, so a space check does not
        /// block a subscription.
        /// </summary>
        public SpaceInfo ValidateConfiguration(Settings config)
        {
            return new SpaceInfo(ProviderDestinationStatus.OK, false, ulong.MaxValue, ulong.MaxValue, 0);
        }
        /// <summary>
        /// Nothing to commit here; the chosen values reach the host through SerializeSettings and
        /// mRuleConfig.
        /// </summary>
        public bool CommitConfiguration(Settings settings, RuleTask task, bool bCopyOneClick)
        {
            return true;
        }

        /// <summary>
        /// Returns true without work, for the same reason as the Settings overload.
        /// </summary>
        public bool CommitConfiguration(Hashtable ruleConfig)
        {
            bool committed = true;
            return committed;
        }
        /// <summary>
        /// Returns an empty name; a subscription job carries no name from this panel.
        /// </summary>
        public string GetJobName()
        {
            return string.Empty;
        }
        public void SetJobName(string name)
        {

            // not valid for this provider
        }
        /// <summary>
        /// Every password is accepted; this panel has no password of its own.
        /// </summary>
        public bool IsPasswordValid(string password)
        {
            return true;
        }
        public bool IsV1Job()
        {
            return false;
        }
        /// <summary>
        /// Unchecked status with zero sizes: space is not measured for this provider.
        /// </summary>
        public SpaceInfo GetSpaceInformation(Settings config)
        {
            return new SpaceInfo(ProviderDestinationStatus.Unchecked, false, 0, 0, 0);
        }
        public void HideOptionsPanel()
        {
        }
        /// <summary>
        /// Returns the settings for the host. In create mode, with no initial settings, it returns
        /// an empty Settings object and instead writes the share list, base download path and both
        /// filters into mRuleConfig; SetShareList also posts the subscription to the server. In
        /// edit mode it works on a temporary copy of the settings file, so the file behind
        /// mInitialSettings is not written by this method.
        /// </summary>
        public Settings SerializeSettings()
        {
            // create a copy of the initial settings so that we can make changes to it without effecting the original
            Settings tempSettings = null;
            if ((object)mInitialSettings == null)
            {
                tempSettings = new Settings(string.Empty);
                // SetShareList runs first; it builds the share paths from mSelectedShares and
                // sends the subscription before the folder and filter keys are written.
                SetShareList();
                SetBaseDownloadPath();
                SetPhotoFilter();
                SetVideoFilter();
            }
            else
            {
                // GetTempFileName creates an empty file with a unique name, and File.Copy with
                // overwrite set to true then replaces it with the current settings XML.
                string temporaryXMLFile = Path.GetTempFileName();
                if ((object)mInitialSettings == null)
                {
                    File.Delete(temporaryXMLFile);
                }
                else
                {
                    File.Copy(mInitialSettings.XMLFileName, temporaryXMLFile, true);
                }
                tempSettings = new Settings(string.Empty, temporaryXMLFile);

                // Filters are written only when an examined entry is enabled.
                // IsPhotoFilterModified also sets FileType to Photo when the checkbox is on, and
                // UpdatePhotoFilter then saves that value.
                if (IsPhotoFilterModified())
                    UpdatePhotoFilter(tempSettings);
                if (IsVideoFilterModified())
                    UpdateVideoFilter(tempSettings);

                // Saves the text box value, which holds the full path in edit mode.
                tempSettings.SaveSettingStr("ProviderSettings", "DownloadFolder", mDownloadFolderTextBox.Text);
            }

            return tempSettings;
        }

        /// <summary>
        /// Reverses the shortening done in Initialize: when the text box still holds the short
        /// default name, the full [GartelixShare] path is stored; any other text, such as a browsed
        /// folder, is stored as it is.
        /// </summary>
        private void SetBaseDownloadPath()
        {
            string installPath = mDownloadFolderTextBox.Text;
            string memoOut = SpecialPaths.GetSpecialPath("[GartelixShare]");
            if (installPath.Equals(memoOut.Substring(SpecialPaths.GetSpecialPath("[CurrentUserFolder]").Length + 1)))
            {
                installPath = memoOut;
            }

            mRuleConfig["subscribe_base_download_path"] = installPath;
        }

        /// <summary>
        /// Returns the text before the first '(' of the trimmed input, cutting the " (Creator: …)"
        /// suffix that AddToShareList adds to node labels; null or empty input gives an empty
        /// string, and any exception is logged and also gives an empty string.
        /// </summary>
        private string ParseShareName(string sharename)
        {
            string shareName = string.Empty;
            string[] arrShareName = null;

            try
            {
                if (!string.IsNullOrEmpty(sharename))
                {
                    arrShareName = sharename.Trim().Split(new char[] { '(' });
                    if (!string.IsNullOrEmpty(arrShareName[0]))
                    {
                        shareName = arrShareName[0];
                    }
                }
            }
            catch (Exception e)
            {
                DBG.ERROR("SubscribeProviderConfigPanel::ParseShareName()" + e.ToString());
            }

            return shareName;
        }
        /// <summary>
        /// Rebuilds mSelectedPhotoFilter from the PhotoFilter section of the saved settings: one
        /// object per filter with its enable flag, a value read only when that flag is set, plus
        /// the saved download count and size. The hash is cleared first and filled only at the end,
        /// so an exception from any read or conversion leaves it empty and the empty catch hides
        /// the error; later code then treats the photos as having no filter.
        /// </summary>
        private void GetSavedPhotoFilter(Settings s)
        {
            try
            {
                mSelectedPhotoFilter.Clear();

                #region Initialize variables

                string count = string.Empty;
                string tag = string.Empty;
                string rating = string.Empty;
                string age = string.Empty;
                string logic = string.Empty;
                string extension = string.Empty;

                #endregion

                #region Add Selected Photo Tags

                Galvilix.BMU.Configuration.SelectedPhotoTags tmpSelectedPhotoTag = new SelectedPhotoTags();

                // Each flag is stored as text and parsed with Convert.ToBoolean, which accepts
                // True or False in any letter case.
                bool photoTagEnabled = Convert.ToBoolean(s.GetSettingStr("PhotoFilter", "PhotoTagsEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedPhotoTag.PhotoTagEnabled = photoTagEnabled;

                #endregion

                #region Add PhotoCount

                Galvilix.BMU.Configuration.SelectedPhotoCount tmpSelectedPhotoCount = new SelectedPhotoCount();
                bool photoCountEnabled = Convert.ToBoolean(s.GetSettingStr("PhotoFilter", "PhotoCountEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedPhotoCount.PhotoCountEnabled = photoCountEnabled;

                #endregion

                #region Add Photo Age

                Galvilix.BMU.Configuration.SelectedPhotoAge tmpSelectedPhotoAge = new SelectedPhotoAge();
                bool photoAgeEnabled = Convert.ToBoolean(s.GetSettingStr("PhotoFilter", "PhotoAgeEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedPhotoAge.PhotoAgeEnabled = photoAgeEnabled;

                #endregion

                #region Add Selected Photor Rating

                SelectedPhotoRating tmpSelectedPhotoRating = new SelectedPhotoRating();
                bool photoRatingEnabled = Convert.ToBoolean(s.GetSettingStr("PhotoFilter", "PhotoStarRatingEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedPhotoRating.PhotoRatingEnabled = photoRatingEnabled;

                #endregion

                #region Add Selected Photo Type

                SelectedPhotoType tmpSelectedPhotoType = new SelectedPhotoType();
                bool photoTypeEnabled = Convert.ToBoolean(s.GetSettingStr("PhotoFilter", "PhotoFileExtensionEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedPhotoType.FileTypeEnabled = photoTypeEnabled;

                #endregion

                #region Add Selected Photo Logic

                SelectedPhotoLogic tmpSelectedPhotoLogic = new SelectedPhotoLogic();
                bool photoLogicEnabled = Convert.ToBoolean(s.GetSettingStr("PhotoFilter", "PhotoFilterLogicEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedPhotoLogic.LogicEnabled = photoLogicEnabled;

                #endregion

                #region Get Selected Photo Download Count and Download Size

                // The number and size of photos the saved filter selects, shown later by
                // UpdatePhotoStat against the share total.
                mFilterPhotoCount = Convert.ToInt64(s.GetSettingStr("PhotoFilter", "PhotoDownloadCount", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                mFilterPhotoSize = Convert.ToInt64(s.GetSettingStr("PhotoFilter", "PhotoDownloadSize", SpecialPaths.GetSpecialPath("[GartelixShare]")));

                #endregion

                if (photoTagEnabled)
                {
                    tag = s.GetSettingStr("PhotoFilter", "PhotoTags", SpecialPaths.GetSpecialPath("[GartelixShare]"));

                    if (!string.IsNullOrEmpty(tag))
                    {
                        // Tags are stored comma-separated, so "a,b" adds a and b; nothing is
                        // trimmed around the commas.
                        string[] photoTags = tag.Split(',');
                        foreach (string photoTag in photoTags)
                        {
                            tmpSelectedPhotoTag.AddTag(photoTag);
                        }
                    }
                }

                if (photoRatingEnabled)
                {
                    rating = s.GetSettingStr("PhotoFilter", "PhotoStarRating", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    // Parsed with the current culture, as Rating.ToString uses the same culture
                    // when the value is saved.
                    tmpSelectedPhotoRating.Rating = Convert.ToDouble(rating);
                }

                if (photoAgeEnabled)
                {
                    age = s.GetSettingStr("PhotoFilter", "PhotoAge", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedPhotoAge.PhotoAge = Convert.ToInt32(age);
                }

                if (photoCountEnabled)
                {
                    count = s.GetSettingStr("PhotoFilter", "PhotoCount", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedPhotoCount.PhotoCount = Convert.ToInt32(count);
                }

                if (photoTypeEnabled)
                {
                    extension = s.GetSettingStr("PhotoFilter", "PhotoFileExtension", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedPhotoType.FileType = extension;
                    // The checkbox reflects the saved extension filter: checked only when that
                    // filter is enabled and its value is Photo. Changing Checked raises
                    // mPhotosCheckBox_CheckedChanged.
                    if (tmpSelectedPhotoType.FileType.Equals("Photo"))
                        mPhotosCheckBox.Checked = true;
                    else
                        mPhotosCheckBox.Checked = false;
                }
                else
                {
                    //True bit is not set for Photo
                    mPhotosCheckBox.Checked = false;
                }

                if (photoLogicEnabled)
                {
                    logic = s.GetSettingStr("PhotoFilter", "PhotoFilterLogic", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedPhotoLogic.LogicType = logic;

                }

                #region Add to Selected Photo Filter Hash

                // Hashtable.Add throws on a duplicate key; the Clear at the top keeps the keys
                // unique on repeated loads.
                mSelectedPhotoFilter.Add("PhotoTags", tmpSelectedPhotoTag);
                mSelectedPhotoFilter.Add("PhotoStarRating", tmpSelectedPhotoRating);
                mSelectedPhotoFilter.Add("PhotoAge", tmpSelectedPhotoAge);
                mSelectedPhotoFilter.Add("PhotoCount", tmpSelectedPhotoCount);
                mSelectedPhotoFilter.Add("PhotoFileExtension", tmpSelectedPhotoType);
                mSelectedPhotoFilter.Add("PhotoFilterLogic", tmpSelectedPhotoLogic);

                #endregion
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same all-or-nothing load as GetSavedPhotoFilter, for the VideoFilter section, with an
        /// extra file size filter; any exception leaves mSelectedVideoFilter empty.
        /// </summary>
        private void GetSavedVideoFilter(Settings s)
        {
            try
            {
                mSelectedVideoFilter.Clear();

                #region Initialize variables

                string count = string.Empty;
                string tag = string.Empty;
                string rating = string.Empty;
                string age = string.Empty;
                string logic = string.Empty;
                string extension = string.Empty;
                string fileSize = string.Empty;

                #endregion

                #region Add Selected Video Tags

                Galvilix.BMU.Configuration.SelectedVideoTags tmpSelectedVideoTag = new SelectedVideoTags();

                bool videoTagEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoTagsEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoTag.VideoTagsEnabled = videoTagEnabled;

                #endregion

                #region Add Video Count

                Galvilix.BMU.Configuration.SelectedVideoCount tmpSelectedVideoCount = new SelectedVideoCount();
                bool videoCountEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoCountEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoCount.VideoCountEnabled = videoCountEnabled;

                #endregion

                #region Add Video Age

                Galvilix.BMU.Configuration.SelectedVideoAge tmpSelectedVideoAge = new SelectedVideoAge();
                bool videoAgeEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoAgeEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoAge.VideoAgeEnabled = videoAgeEnabled;

                #endregion

                #region Add Selected Video Rating

                Galvilix.BMU.Configuration.SelectedVideoRating tmpSelectedVideoRating = new SelectedVideoRating();
                bool videoRatingEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoStarRatingEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoRating.VideoRatingEnabled = videoRatingEnabled;

                #endregion

                #region Add Selected Video Size
                Galvilix.BMU.Configuration.SelectedVideoSize tmpSelectedVideoSize = new SelectedVideoSize();
                bool videoSizeEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoFileSizeEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoSize.SizeEnabled = videoSizeEnabled;

                #endregion

                #region Add Selected Video Type

                SelectedVideoType tmpSelectedVideoType = new SelectedVideoType();
                bool videoTypeEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoFileExtensionEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoType.FileTypeEnabled = videoTypeEnabled;

                #endregion

                #region Add Selected Video Logic

                SelectedVideoLogic tmpSelectedVideoLogic = new SelectedVideoLogic();
                bool videoLogicEnabled = Convert.ToBoolean(s.GetSettingStr("VideoFilter", "VideoFilterLogicEnable", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                tmpSelectedVideoLogic.LogicEnabled = videoLogicEnabled;

                #endregion

                #region Get Selected Video Download Count and Download Size

                // The number and size of videos the saved filter selects, shown later by
                // UpdateVideoStat.
                mFilterVideoCount = Convert.ToInt64(s.GetSettingStr("VideoFilter", "VideoDownloadCount", SpecialPaths.GetSpecialPath("[GartelixShare]")));
                mFilterVideoSize = Convert.ToInt64(s.GetSettingStr("VideoFilter", "VideoDownloadSize", SpecialPaths.GetSpecialPath("[GartelixShare]")));

                #endregion

                if (videoTagEnabled)
                {
                    tag = s.GetSettingStr("VideoFilter", "VideoTags", SpecialPaths.GetSpecialPath("[GartelixShare]"));

                    if (!string.IsNullOrEmpty(tag))
                    {
                        // Same comma-separated tag format as the photo filter.
                        string[] videoTags = tag.Split(',');
                        foreach (string videoTag in videoTags)
                        {
                            tmpSelectedVideoTag.AddTag(videoTag);
                        }
                    }
                }

                if (videoRatingEnabled)
                {
                    rating = s.GetSettingStr("VideoFilter", "VideoStarRating", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedVideoRating.Rating = Convert.ToDouble(rating);
                }

                if (videoAgeEnabled)
                {
                    age = s.GetSettingStr("VideoFilter", "VideoAge", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedVideoAge.VideoAge = Convert.ToInt32(age);
                }

                if (videoCountEnabled)
                {
                    count = s.GetSettingStr("VideoFilter", "VideoCount", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedVideoCount.VideoCount = Convert.ToInt32(count);
                }

                if (videoSizeEnabled)
                {
                    fileSize = s.GetSettingStr("VideoFilter", "VideoFileSize", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedVideoSize.Size = Convert.ToInt32(fileSize);
                }

                if (videoTypeEnabled)
                {
                    extension = s.GetSettingStr("VideoFilter", "VideoFileExtension", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedVideoType.FileType = extension;
                    // The checkbox is checked only when the extension filter is enabled and its
                    // value is Video; the change raises mVideosCheckBox_CheckedChanged.
                    if (tmpSelectedVideoType.FileType.Equals("Video"))
                        mVideosCheckBox.Checked = true;
                    else
                        mVideosCheckBox.Checked = false;
                }
                else
                {
                    //true bit is not set for Video
                    mVideosCheckBox.Checked = false;
                }

                if (videoLogicEnabled)
                {
                    logic = s.GetSettingStr("VideoFilter", "VideoFilterLogic", SpecialPaths.GetSpecialPath("[GartelixShare]"));
                    tmpSelectedVideoLogic.LogicType = logic;
                }

                #region Add to Selected Video Filter Hash

                // Entries are added only after every read succeeded, so the hash holds either all
                // seven filters or none.
                mSelectedVideoFilter.Add("VideoTags", tmpSelectedVideoTag);
                mSelectedVideoFilter.Add("VideoStarRating", tmpSelectedVideoRating);
                mSelectedVideoFilter.Add("VideoAge", tmpSelectedVideoAge);
                mSelectedVideoFilter.Add("VideoCount", tmpSelectedVideoCount);
                mSelectedVideoFilter.Add("VideoFileExtension", tmpSelectedVideoType);
                mSelectedVideoFilter.Add("VideoFilterLogic", tmpSelectedVideoLogic);
                mSelectedVideoFilter.Add("VideoFileSize", tmpSelectedVideoSize);

                #endregion
            }
            catch
            {

            }
        }
        /// <summary>
        /// Create-mode counterpart of UpdatePhotoFilter, writing the photo filter into mRuleConfig
        /// as strings. With no filter chosen it writes a default set: OR logic enabled, the
        /// extension filter enabled when the checkbox is on, all other filters off, and the
        /// download count and size equal to the share totals. For example, 12 photos of 5,242,880
        /// bytes give PhotoDownloadCount 12 and PhotoDownloadSize 5.
        /// </summary>
        private void SetPhotoFilter()
        {
            try
            {
                #region Reset Entire List to default

                if ((mSelectedPhotoFilter != null) && (mSelectedPhotoFilter.Count == 0))
                {
                    mRuleConfig["PhotoFilterLogic"] = "OR";
                    mRuleConfig["PhotoFilterLogicEnable"] = "true";

                    if (mPhotosCheckBox.Checked)
                        mRuleConfig["PhotoFileExtensionEnable"] = "true";
                    else
                        mRuleConfig["PhotoFileExtensionEnable"] = "false";

                    mRuleConfig["PhotoFileExtension"] = "Photo";
                    mRuleConfig["PhotoTagsEnable"] = "false";
                    mRuleConfig["PhotoTags"] = string.Empty;
                    mRuleConfig["PhotoStarRatingEnable"] = "false";
                    mRuleConfig["PhotoStarRating"] = "0.0";
                    mRuleConfig["PhotoAgeEnable"] = "false";
                    mRuleConfig["PhotoAge"] = "0";
                    mRuleConfig["PhotoCountEnable"] = "false";
                    mRuleConfig["PhotoCount"] = "0";
                    mRuleConfig["PhotoDownloadCount"] = mPhotoCount.ToString();
                    mRuleConfig["PhotoDownloadSize"] = GetSizeInMB(mPhotoSize).ToString();
                }

                #endregion

                #region Save each filter in Settings
                else
                {
                    // Each known key writes its value and its Enable flag. Flags here come from
                    // bool.ToString and read True or False, unlike the lowercase defaults in the
                    // branch above.
                    foreach (string filter in mSelectedPhotoFilter.Keys)
                    {
                        if (mSelectedPhotoFilter[filter] != null)
                        {
                            switch (filter)
                            {
                                case "PhotoTags":
                                    #region Photo Tags
                                    {
                                        ArrayList photoTagArray = ((SelectedPhotoTags)mSelectedPhotoFilter[filter]).SelectedPhotoTag;

                                        if (photoTagArray.Count > 0)
                                        {
                                            string photoTags = string.Empty;
                                            string[] photoTagSArray = (string[])photoTagArray.ToArray(typeof(string));
                                            string sep = ",";
                                            if (photoTagArray != null)
                                            {
                                                photoTags = string.Join(sep, photoTagSArray);
                                                // Trimming commas removes empty tags at the ends, so
                                                // ",a,b," becomes "a,b"; an empty tag in the middle
                                                // remains.
                                                photoTags = (photoTags.Trim()).Trim(new char[] { ',' });
                                            }
                                            mRuleConfig["PhotoTags"] = photoTags;
                                        }
                                        else
                                        {
                                            mRuleConfig["PhotoTags"] = string.Empty;
                                        }
                                        mRuleConfig["PhotoTagsEnable"] = ((SelectedPhotoTags)mSelectedPhotoFilter[filter]).PhotoTagEnabled.ToString();
                                    }
                                    #endregion
                                    break;
                                case "PhotoStarRating":
                                    #region Photo Star Ratings
                                    mRuleConfig["PhotoStarRating"] = ((SelectedPhotoRating)mSelectedPhotoFilter[filter]).Rating.ToString();
                                    mRuleConfig["PhotoStarRatingEnable"] = ((SelectedPhotoRating)mSelectedPhotoFilter[filter]).PhotoRatingEnabled.ToString();
                                    #endregion
                                    break;
                                case "PhotoCount":
                                    #region Photo Count
                                    mRuleConfig["PhotoCount"] = ((SelectedPhotoCount)mSelectedPhotoFilter[filter]).PhotoCount.ToString();
                                    mRuleConfig["PhotoCountEnable"] = ((SelectedPhotoCount)mSelectedPhotoFilter[filter]).PhotoCountEnabled.ToString();
                                    #endregion
                                    break;
                                case "PhotoAge":
                                    #region Photo Age
                                    mRuleConfig["PhotoAge"] = ((SelectedPhotoAge)mSelectedPhotoFilter[filter]).PhotoAge.ToString();
                                    mRuleConfig["PhotoAgeEnable"] = ((SelectedPhotoAge)mSelectedPhotoFilter[filter]).PhotoAgeEnabled.ToString();
                                    #endregion
                                    break;
                                case "PhotoFileExtension":
                                    #region File Extension
                                    mRuleConfig["PhotoFileExtension"] = ((SelectedPhotoType)mSelectedPhotoFilter[filter]).FileType.ToString();
                                    mRuleConfig["PhotoFileExtensionEnable"] = ((SelectedPhotoType)mSelectedPhotoFilter[filter]).FileTypeEnabled.ToString();
                                    #endregion
                                    break;
                                case "PhotoFilterLogic":
                                    #region Filter Logic
                                    mRuleConfig["PhotoFilterLogic"] = ((SelectedPhotoLogic)mSelectedPhotoFilter[filter]).LogicType.ToString();
                                    mRuleConfig["PhotoFilterLogicEnable"] = ((SelectedPhotoLogic)mSelectedPhotoFilter[filter]).LogicEnabled.ToString();
                                    #endregion
                                    break;
                                // Only a hash returned by the filter dialog can contain this key;
                                // GetSavedPhotoFilter does not add it.
                                case "PhotoDownload":
                                    #region Selected Download Count and Download Size
                                    mRuleConfig["PhotoDownloadCount"] = ((SelectedPhotoDownload)mSelectedPhotoFilter[filter]).SelectedDownloadCount.ToString();
                                    mRuleConfig["PhotoDownloadSize"] = ((SelectedPhotoDownload)mSelectedPhotoFilter[filter]).SelectedDownloadSize.ToString();
                                    #endregion
                                    break;
                            }
                        }
                    }
                }

                #endregion
            }
            catch
            {

            }
        }
        /// <summary>
        /// Video counterpart of SetPhotoFilter. With no filter chosen it writes OR logic, the
        /// extension filter set by the checkbox, every other filter off, and the share totals as
        /// download count and size in whole MB, so 3 videos of 10,485,760 bytes give
        /// VideoDownloadCount 3 and VideoDownloadSize 10.
        /// </summary>
        private void SetVideoFilter()
        {
            try
            {
                #region Reset Entire List to default

                if ((mSelectedVideoFilter != null) && (mSelectedVideoFilter.Count == 0))
                {
                    mRuleConfig["VideoFilterLogic"] = "OR";
                    mRuleConfig["VideoFilterLogicEnable"] = "true";

                    if (mVideosCheckBox.Checked)
                        mRuleConfig["VideoFileExtensionEnable"] = "true";
                    else
                        mRuleConfig["VideoFileExtensionEnable"] = "false";

                    mRuleConfig["VideoFileExtension"] = "Video";
                    mRuleConfig["VideoTagsEnable"] = "false";
                    mRuleConfig["VideoTags"] = string.Empty;
                    mRuleConfig["VideoStarRatingEnable"] = "false";
                    mRuleConfig["VideoStarRating"] = "0.0";
                    mRuleConfig["VideoFileSizeEnable"] = "false";
                    mRuleConfig["VideoFileSize"] = "0";
                    mRuleConfig["VideoCountEnable"] = "false";
                    mRuleConfig["VideoCount"] = "0";
                    mRuleConfig["VideoAgeEnable"] = "false";
                    mRuleConfig["VideoAge"] = "0";
                    mRuleConfig["VideoDownloadCount"] = mVideoCount.ToString();
                    mRuleConfig["VideoDownloadSize"] = GetSizeInMB(mVideoSize).ToString(); ;

                }
                #endregion

                #region Save each filter in Settings
                else
                {
                    // Writes the value and bool.ToString flag for each known key; other keys are
                    // ignored.
                    foreach (string filter in mSelectedVideoFilter.Keys)
                    {
                        if (mSelectedVideoFilter[filter] != null)
                        {
                            switch (filter)
                            {
                                case "VideoTags":
                                    #region Video Tags

                                    {
                                        ArrayList videoTagArray = ((SelectedVideoTags)mSelectedVideoFilter[filter]).SelectedVideoTag;

                                        if (videoTagArray.Count > 0)
                                        {
                                            string videoTags = string.Empty;
                                            string[] videoTagSArray = (string[])videoTagArray.ToArray(typeof(string));
                                            string sep = ",";
                                            if (videoTagArray != null)
                                            {
                                                videoTags = string.Join(sep, videoTagSArray);
                                                // Commas at both ends are removed, as in the photo
                                                // branch.
                                                videoTags = (videoTags.Trim()).Trim(new char[] { ',' });
                                            }
                                            mRuleConfig["VideoTags"] = videoTags;
                                        }
                                        else
                                        {
                                            mRuleConfig["VideoTags"] = string.Empty;
                                        }
                                        mRuleConfig["VideoTagsEnable"] = ((SelectedVideoTags)mSelectedVideoFilter[filter]).VideoTagsEnabled.ToString();
                                    }
                                    #endregion
                                    break;
                                case "VideoStarRating":
                                    #region Video Star Ratings
                                    mRuleConfig["VideoStarRating"] = ((SelectedVideoRating)mSelectedVideoFilter[filter]).Rating.ToString();
                                    mRuleConfig["VideoStarRatingEnable"] = ((SelectedVideoRating)mSelectedVideoFilter[filter]).VideoRatingEnabled.ToString();
                                    #endregion
                                    break;
                                case "VideoFileExtension":
                                    #region File Extension
                                    mRuleConfig["VideoFileExtension"] = ((SelectedVideoType)mSelectedVideoFilter[filter]).FileType.ToString();
                                    mRuleConfig["VideoFileExtensionEnable"] = ((SelectedVideoType)mSelectedVideoFilter[filter]).FileTypeEnabled.ToString();
                                    #endregion
                                    break;
                                case "VideoFileSize":
                                    #region Video File Size
                                    mRuleConfig["VideoFileSize"] = ((SelectedVideoSize)mSelectedVideoFilter[filter]).Size.ToString();
                                    mRuleConfig["VideoFileSizeEnable"] = ((SelectedVideoSize)mSelectedVideoFilter[filter]).SizeEnabled.ToString();
                                    #endregion
                                    break;
                                case "VideoCount":
                                    #region Video Count
                                    mRuleConfig["VideoCount"] = ((SelectedVideoCount)mSelectedVideoFilter[filter]).VideoCount.ToString();
                                    mRuleConfig["VideoCountEnable"] = ((SelectedVideoCount)mSelectedVideoFilter[filter]).VideoCountEnabled.ToString();
                                    #endregion
                                    break;
                                case "VideoAge":
                                    #region Video Age
                                    mRuleConfig["VideoAge"] = ((SelectedVideoAge)mSelectedVideoFilter[filter]).VideoAge.ToString();
                                    mRuleConfig["VideoAgeEnable"] = ((SelectedVideoAge)mSelectedVideoFilter[filter]).VideoAgeEnabled.ToString();
                                    #endregion
                                    break;
                                case "VideoFilterLogic":
                                    #region Filter Logic
                                    mRuleConfig["VideoFilterLogic"] = ((SelectedVideoLogic)mSelectedVideoFilter[filter]).LogicType.ToString();
                                    mRuleConfig["VideoFilterLogicEnable"] = ((SelectedVideoLogic)mSelectedVideoFilter[filter]).LogicEnabled.ToString();
                                    #endregion
                                    break;
                                // Only a hash returned by the video filter dialog can contain this
                                // key.
                                case "VideoDownload":
                                    #region Selected Download Count and Download Size
                                    mRuleConfig["VideoDownloadCount"] = ((SelectedVideoDownload)mSelectedVideoFilter[filter]).SelectedDownloadCount.ToString();
                                    mRuleConfig["VideoDownloadSize"] = ((SelectedVideoDownload)mSelectedVideoFilter[filter]).SelectedDownloadSize.ToString();
                                    #endregion
                                    break;
                            }
                        }
                    }
                }

                #endregion
            }
            catch
            {

            }
        }
        /// <summary>
        /// Edit-mode writer: saves each photo filter entry into the PhotoFilter section of the
        /// settings copy passed in. Tags are saved only when at least one tag exists, so an empty
        /// tag list leaves the stored tags and their flag unchanged. The extension flag follows the
        /// checkbox rather than the entry's own FileTypeEnabled.
        /// </summary>
        private void UpdatePhotoFilter(Settings s)
        {
            foreach (string filter in mSelectedPhotoFilter.Keys)
            {
                if (mSelectedPhotoFilter[filter] != null)
                {

                    switch (filter)
                    {
                        case "PhotoTags":
                            #region Photo Tags
                            {
                                ArrayList photoTagArray = ((SelectedPhotoTags)mSelectedPhotoFilter[filter]).SelectedPhotoTag;

                                if (photoTagArray.Count > 0)
                                {
                                    string photoTags = string.Empty;
                                    string[] photoTagSArray = (string[])photoTagArray.ToArray(typeof(string));
                                    string sep = ",";
                                    if (photoTagArray != null)
                                    {
                                        photoTags = string.Join(sep, photoTagSArray);
                                        photoTags = (photoTags.Trim()).Trim(new char[] { ',' });
                                    }
                                    s.SaveSettingStr("PhotoFilter", "PhotoTags", photoTags);
                                    // The flag is saved together with the tags, so both change in
                                    // the same update.
                                    s.SaveSettingStr("PhotoFilter", "PhotoTagsEnable", ((SelectedPhotoTags)mSelectedPhotoFilter["PhotoTags"]).PhotoTagEnabled.ToString());
                                }
                            }
                            #endregion
                            break;
                        case "PhotoCount":
                            #region Photo Count
                            s.SaveSettingStr("PhotoFilter", "PhotoCount", ((SelectedPhotoCount)mSelectedPhotoFilter[filter]).PhotoCount.ToString());
                            s.SaveSettingStr("PhotoFilter", "PhotoCountEnable", ((SelectedPhotoCount)mSelectedPhotoFilter[filter]).PhotoCountEnabled.ToString());
                            #endregion
                            break;
                        case "PhotoAge":
                            #region Photo Age
                            s.SaveSettingStr("PhotoFilter", "PhotoAge", ((SelectedPhotoAge)mSelectedPhotoFilter[filter]).PhotoAge.ToString());
                            s.SaveSettingStr("PhotoFilter", "PhotoAgeEnable", ((SelectedPhotoAge)mSelectedPhotoFilter[filter]).PhotoAgeEnabled.ToString());
                            #endregion
                            break;
                        case "PhotoStarRating":
                            #region Photo Star Ratings
                            s.SaveSettingStr("PhotoFilter", "PhotoStarRating", ((SelectedPhotoRating)mSelectedPhotoFilter[filter]).Rating.ToString());
                            s.SaveSettingStr("PhotoFilter", "PhotoStarRatingEnable", ((SelectedPhotoRating)mSelectedPhotoFilter[filter]).PhotoRatingEnabled.ToString());
                            #endregion
                            break;
                        case "PhotoFileExtension":
                            #region File Extension
                            s.SaveSettingStr("PhotoFilter", "PhotoFileExtension", ((SelectedPhotoType)mSelectedPhotoFilter[filter]).FileType.ToString());
                            // The checkbox decides the enable flag, so unchecking Photos turns the
                            // extension filter off even when the filter object has it enabled.
                            if (mPhotosCheckBox.Checked)
                                s.SaveSettingStr("PhotoFilter", "PhotoFileExtensionEnable", bool.TrueString);
                            else
                                s.SaveSettingStr("PhotoFilter", "PhotoFileExtensionEnable", bool.FalseString);
                            #endregion
                            break;
                        case "PhotoFilterLogic":
                            #region Filter Logic
                            s.SaveSettingStr("PhotoFilter", "PhotoFilterLogic", ((SelectedPhotoLogic)mSelectedPhotoFilter[filter]).LogicType.ToString());
                            s.SaveSettingStr("PhotoFilter", "PhotoFilterLogicEnable", ((SelectedPhotoLogic)mSelectedPhotoFilter[filter]).LogicEnabled.ToString());
                            #endregion
                            break;
                        case "PhotoDownload":
                            #region Selected Download Count and Download Size
                            s.SaveSettingStr("PhotoFilter", "PhotoDownloadCount", ((SelectedPhotoDownload)mSelectedPhotoFilter[filter]).SelectedDownloadCount.ToString());
                            s.SaveSettingStr("PhotoFilter", "PhotoDownloadSize", ((SelectedPhotoDownload)mSelectedPhotoFilter[filter]).SelectedDownloadSize.ToString());
                            #endregion
                            break;
                    }
                }
            }

        }
        /// <summary>
        /// Video counterpart of UpdatePhotoFilter, writing to the VideoFilter section; the same
        /// rules apply to tags and to the checkbox-driven extension flag.
        /// </summary>
        private void UpdateVideoFilter(Settings s)
        {
            foreach (string filter in mSelectedVideoFilter.Keys)
            {
                if (mSelectedVideoFilter[filter] != null)
                {
                    switch (filter)
                    {
                        case "VideoTags":
                            #region Video Tags
                            {
                                ArrayList videoTagArray = ((SelectedVideoTags)mSelectedVideoFilter[filter]).SelectedVideoTag;

                                if (videoTagArray.Count > 0)
                                {
                                    string videoTags = string.Empty;
                                    string[] videoTagSArray = (string[])videoTagArray.ToArray(typeof(string));
                                    string sep = ",";
                                    if (videoTagArray != null)
                                    {
                                        videoTags = string.Join(sep, videoTagSArray);
                                        videoTags = (videoTags.Trim()).Trim(new char[] { ',' });
                                    }
                                    s.SaveSettingStr("VideoFilter", "VideoTags", videoTags);
                                    s.SaveSettingStr("VideoFilter", "VideoTagsEnable", ((SelectedVideoTags)mSelectedVideoFilter["VideoTags"]).VideoTagsEnabled.ToString());
                                }
                            }
                            #endregion
                            break;
                        case "VideoCount":
                            #region Video Count
                            s.SaveSettingStr("VideoFilter", "VideoCount", ((SelectedVideoCount)mSelectedVideoFilter[filter]).VideoCount.ToString());
                            s.SaveSettingStr("VideoFilter", "VideoCountEnable", ((SelectedVideoCount)mSelectedVideoFilter[filter]).VideoCountEnabled.ToString());
                            #endregion
                            break;
                        case "VideoAge":
                            #region Video Age
                            s.SaveSettingStr("VideoFilter", "VideoAge", ((SelectedVideoAge)mSelectedVideoFilter[filter]).VideoAge.ToString());
                            s.SaveSettingStr("VideoFilter", "VideoAgeEnable", ((SelectedVideoAge)mSelectedVideoFilter[filter]).VideoAgeEnabled.ToString());
                            #endregion
                            break;
                        case "VideoFileSize":
                            #region Video File Size
                            s.SaveSettingStr("VideoFilter", "VideoFileSize", ((SelectedVideoSize)mSelectedVideoFilter[filter]).Size.ToString());
                            s.SaveSettingStr("VideoFilter", "VideoFileSizeEnable", ((SelectedVideoSize)mSelectedVideoFilter[filter]).SizeEnabled.ToString());
                            #endregion
                            break;
                        case "VideoStarRating":
                            #region Video Star Ratings
                            s.SaveSettingStr("VideoFilter", "VideoStarRating", ((SelectedVideoRating)mSelectedVideoFilter[filter]).Rating.ToString());
                            s.SaveSettingStr("VideoFilter", "VideoStarRatingEnable", ((SelectedVideoRating)mSelectedVideoFilter[filter]).VideoRatingEnabled.ToString());
                            #endregion
                            break;
                        case "VideoFileExtension":
                            #region File Extension
                            s.SaveSettingStr("VideoFilter", "VideoFileExtension", ((SelectedVideoType)mSelectedVideoFilter[filter]).FileType.ToString());
                            // The Videos checkbox decides the saved enable flag.
                            if (mVideosCheckBox.Checked)
                                s.SaveSettingStr("VideoFilter", "VideoFileExtensionEnable", bool.TrueString);
                            else
                                s.SaveSettingStr("VideoFilter", "VideoFileExtensionEnable", bool.FalseString);
                            #endregion
                            break;
                        case "VideoFilterLogic":
                            #region Filter Logic
                            s.SaveSettingStr("VideoFilter", "VideoFilterLogic", ((SelectedVideoLogic)mSelectedVideoFilter[filter]).LogicType.ToString());
                            s.SaveSettingStr("VideoFilter", "VideoFilterLogicEnable", ((SelectedVideoLogic)mSelectedVideoFilter[filter]).LogicEnabled.ToString());
                            #endregion
                            break;
                        case "VideoDownload":
                            #region Selected Download Count and Download Size
                            s.SaveSettingStr("VideoFilter", "VideoDownloadCount", ((SelectedVideoDownload)mSelectedVideoFilter[filter]).SelectedDownloadCount.ToString());
                            s.SaveSettingStr("VideoFilter", "VideoDownloadSize", ((SelectedVideoDownload)mSelectedVideoFilter[filter]).SelectedDownloadSize.ToString());
                            #endregion
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Returns true when one of the examined entries is enabled; only keys named in the cases
        /// are examined. When the extension entry is enabled and the checkbox is checked, its
        /// FileType is set to Photo, which UpdatePhotoFilter then saves.
        /// </summary>
        private bool IsPhotoFilterModified()
        {
            bool mSet = false;
            foreach (string filter in mSelectedPhotoFilter.Keys)
            {
                switch (filter)
                {
                    case "PhotoTags":
                        #region Check if Photo Tags Enables
                        if (((SelectedPhotoTags)mSelectedPhotoFilter[filter]).PhotoTagEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "PhotoStarRating":
                        #region Check if Photo Star Ratings Enable
                        if (((SelectedPhotoRating)mSelectedPhotoFilter[filter]).PhotoRatingEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "PhotoCountEnable":
                        #region Check if Photo Count Enable
                        if (((SelectedPhotoCount)mSelectedPhotoFilter[filter]).PhotoCountEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "PhotoAgeEnable":
                        #region Check if Photo Age Enable
                        if (((SelectedPhotoAge)mSelectedPhotoFilter[filter]).PhotoAgeEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "PhotoFilterLogic":
                        #region Check if Photo Filter Logic Enable
                        if (((SelectedPhotoLogic)mSelectedPhotoFilter[filter]).LogicEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "PhotoFileExtension":
                        #region Check if File Type Enable
                        if (((SelectedPhotoType)mSelectedPhotoFilter[filter]).FileTypeEnabled)
                        {
                            if (mPhotosCheckBox.Checked)
                            {
                                ((SelectedPhotoType)mSelectedPhotoFilter[filter]).FileType = "Photo";
                            }
                            mSet = true;

                        }
                        #endregion
                        break;
                }
            }
            return mSet;
        }
        /// <summary>
        /// Video counterpart of IsPhotoFilterModified; when the extension entry is enabled and the
        /// checkbox is checked, its FileType is set to Video.
        /// </summary>
        private bool IsVideoFilterModified()
        {
            bool mSet = false;
            foreach (string filter in mSelectedVideoFilter.Keys)
            {
                switch (filter)
                {
                    case "VideoTags":
                        #region Check if Video Tags Enable
                        if (((SelectedVideoTags)mSelectedVideoFilter[filter]).VideoTagsEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "VideoStarRating":
                        #region Check if Video Star Ratings Enable
                        if (((SelectedVideoRating)mSelectedVideoFilter[filter]).VideoRatingEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "VideoCountEnable":
                        #region Check if Video Count Enable
                        if (((SelectedVideoCount)mSelectedVideoFilter[filter]).VideoCountEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "VideoFileSize":
                        #region Check if Video Size Enable
                        if (((SelectedVideoSize)mSelectedVideoFilter[filter]).SizeEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "VideoAgeEnable":
                        #region Check if Video Age Enable
                        if (((SelectedVideoAge)mSelectedVideoFilter[filter]).VideoAgeEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "VideoFilterLogic":
                        #region Check if Video Filter Logic Enable
                        if (((SelectedVideoLogic)mSelectedVideoFilter[filter]).LogicEnabled)
                            mSet = true;
                        #endregion
                        break;
                    case "VideoFileExtension":
                        #region Check if File Type Enable
                        if (((SelectedVideoType)mSelectedVideoFilter[filter]).FileTypeEnabled)
                        {
                            if (mVideosCheckBox.Checked)
                            {
                                ((SelectedVideoType)mSelectedVideoFilter[filter]).FileType = "Video";
                            }
                            mSet = true;

                        }
                        #endregion
                        break;
                }
            }
            return mSet;
        }
        /// <summary>
        /// Converts bytes to whole megabytes. 1048576 is 1024 × 1024, and the division happens
        /// between integers before the result becomes a double, so the fraction is dropped:
        /// 5,500,000 bytes give 5, and any value below 1,048,576 gives 0.
        /// </summary>
        private double GetSizeInMB(Int64 lengthinbytes)
        {

            double nMB = 0.0;
            int counter = 1048576;

            try
            {
                double converted = lengthinbytes / counter;

                nMB = converted;
            }
            catch (Exception)
            {

            }
            return nMB;
        }
        /// <summary>
        /// Shows a filtered count against the total in mPhotoCount, using the format kept in the
        /// label's Tag, "({0} of {1})". The size is printed as given, so callers pass it already in
        /// MB; count 4 with a total of 12 shows "(4 of 12)".
        /// </summary>
        private void UpdatePhotoStat(long count, long size)
        {
            mPhotoCountLabel.Text = string.Format(mPhotoCountLabel.Tag.ToString(), count, mPhotoCount);
            mPhotoSizeLabel.Text = string.Format(mPhotoSizeLabel.Tag.ToString(), size);
        }
        /// <summary>
        /// Video counterpart of UpdatePhotoStat, against the total in mVideoCount.
        /// </summary>
        private void UpdateVideoStat(long count, long size)
        {
            mVideoCountLabel.Text = string.Format(mVideoCountLabel.Tag.ToString(), count, mVideoCount);
            mVideoSizeLabel.Text = string.Format(mVideoSizeLabel.Tag.ToString(), size);
        }
        /// <summary>
        /// Stores new photo totals and shows them as "all of all", converting the size to MB:
        /// SetPhotoStat(12, 5242880) stores 12 and 5242880 and shows "(12 of 12)" and "(5 MB)".
        /// </summary>
        private void SetPhotoStat(long count, long size)
        {
            mPhotoCount = count;
            mPhotoSize = size;
            mPhotoCountLabel.Text = string.Format(mPhotoCountLabel.Tag.ToString(), count, count);
            mPhotoSizeLabel.Text = string.Format(mPhotoSizeLabel.Tag.ToString(), GetSizeInMB(size));
        }
        /// <summary>
        /// Video counterpart of SetPhotoStat; sizes are stored in bytes and shown in MB.
        /// </summary>
        private void SetVideoStat(long count, long size)
        {
            mVideoCount = count;
            mVideoSize = size;
            mVideoCountLabel.Text = string.Format(mVideoCountLabel.Tag.ToString(), count, count);
            mVideoSizeLabel.Text = string.Format(mVideoSizeLabel.Tag.ToString(), GetSizeInMB(size));
        }
        /// <summary>
        /// Create-mode step of SerializeSettings. It turns mSelectedShares into one Subscription
        /// per owner plus "rss/owner/share" paths, sends the subscriptions to the server, and
        /// stores the paths in mRuleConfig under subscribe_share_list. The server result is only
        /// logged, so the rule config is written whether the request succeeds, fails or throws.
        /// </summary>
        private void SetShareList()
        {
            List<Subscription> listOfShares = new List<Subscription>();
            ArrayList souceList = new ArrayList();
            Subscription subscribeContacts;
            foreach (string key in mSelectedShares.Keys)
            {
                if (mSelectedShares[key] != null)
                {
                    subscribeContacts = new Subscription();
                    subscribeContacts.owner_name = key;
                    
                    foreach (string skey in ((Hashtable)(mSelectedShares[key])).Keys)
                    {
                        // Only labels set to true are subscribed; the stored bool is cast
                        // directly, so each value must be a bool.
                        if ((bool)(((Hashtable)(mSelectedShares[key]))[skey]))
                        {
                            // The key is the node label; ShareUtility.ParseShareName turns it into
                            // the name used both in the path and in the subscription.
                            string shname = ShareUtility.ParseShareName(skey);
                            souceList.Add(string.Format("rss/{0}/{1}", key, shname));
                            subscribeContacts.share_names.Add(shname);
                        }
                    }
                    if (subscribeContacts.share_names != null)
                    {
                        listOfShares.Add(subscribeContacts);
                    }
                }
            }

            #region SetSubscriptionToServers
            try
            {
                ResponseParser parser = new ResponseParser();
                string request = string.Empty;
                if (parser != null)
                {
                    request = parser.getSubscriptionObject(listOfShares);
                }
                // Joins the account email with the extra email list and tidies commas: ClientEmail
                // "a" with an empty list gives "a," and then "a"; an empty ClientEmail with list
                // "b,c" gives ",b,c" and then "b,c".
                string emails = ConfigManager.Instance.ClientEmail + "," + ConfigManager.Instance.EmailList;
                emails = emails.Trim(new char[] { ',' }).Replace(",,", ",");
                string isValid = string.Empty;
                using (WebClientManager wm = new WebClientManager())
                {
                    // The WebClientManager is disposed as soon as the reply text is returned.
                    isValid = wm.DoUpdateSubscription("POST", ConfigManager.Instance.UserName, emails, request, 3);
                }
                ResponseParser responseParser = new ResponseParser(isValid);
                if ((responseParser != null) && responseParser.isValidStatus())
                {
                    DBG.INFO("Update Subscription passed");
                }
                else
                {
                    DBG.ERROR("Update Subscription failed");
                }
            }
            catch (Exception)
            {
                DBG.ERROR("Update Subscription was unsuccesful");
            }
            #endregion

            // Written after the server call, whatever its outcome.
            mRuleConfig["subscribe_share_list"] = (string[])souceList.ToArray(typeof(string));
        }
        /// <summary>
        /// Subscriptions use the copy task.
        /// </summary>
        public string GetTask()
        {
            return AutoShareTask.COPY.ToString();
        }
        /// <summary>
        /// Starts the folder dialog at the current folder when it exists, at the [GartelixShare]
        /// path when the typed folder is missing, and at the user's documents folder when the text
        /// is empty. A chosen folder updates the text box and both labels; the text box change
        /// raises TextChanged, which refreshes the preview path.
        /// </summary>
        private void mBrowseButton_Click(object sender, EventArgs e)
        {
            string browsePath = null;
            if (mDownloadFolderTextBox.Text.Length > 0)
            {
                browsePath = mDownloadFolderTextBox.Text;
                if (!Directory.Exists(browsePath))
                {
                    browsePath = SpecialPaths.GetSpecialPath("[GartelixShare]");
                }
            }
            else
            {
                browsePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = browsePath;
            DialogResult res = fbd.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                mDownloadFolderTextBox.Text = fbd.SelectedPath;
                mDownloadLinkLabel.Text = fbd.SelectedPath;
                mDownloadFolderPathLabel.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Runs after Initialize. With no preset ListShareNames the list is fetched on a worker
        /// thread; otherwise the preset entries, in "owner/share" or "rss/owner/share" form, are
        /// added at once in plain, non-creating mode, which also preselects each share.
        /// </summary>
        private void SubscribeProviderConfigPanel_Load(object sender, EventArgs e)
        {
            if (mRuleConfig["ListShareNames"] == null)
                StartPopulateShareListThread();
            else
            {
                string[] sharePlans = (string[])mRuleConfig["ListShareNames"];
                AddToShareList(sharePlans, false, false, false);
            }
        }
        /// <summary>
        /// Sets a node's state image by sending the set-item message with only the state field
        /// marked valid. The index goes into bits 12 to 15, so index 2 gives state 0x2000, inside
        /// the 0xF000 mask. The struct is copied into unmanaged memory for the call and freed after
        /// it; SendMessage returns only after the control has handled the message, so the buffer is
        /// no longer needed.
        /// </summary>
        public void TreeNode_SetStateImageIndex(TreeView tree, TreeNode node, int index)
        {
            TVITEM tvitem = new TVITEM();
            tvitem.hItem = node.Handle;
            tvitem.mask = TVIF_STATE;
            tvitem.stateMask = TVIS_STATEIMAGEMASK;
            tvitem.state = index << 12;

            IntPtr lparam = Marshal.AllocHGlobal(Marshal.SizeOf(tvitem));
            Marshal.StructureToPtr(tvitem, lparam, false);
            SendMessage(tree.Handle, TVM_SETITEM, IntPtr.Zero, lparam);
            Marshal.FreeHGlobal(lparam);
        }

        /// <summary>
        /// Builds the preview path under the download folder for the selected node: a non-root node
        /// with children gives folder\node text, a non-root leaf gives folder\parent text\node
        /// text, and a top-level node clears the preview and the remembered owner and share.
        /// </summary>
        private void mShareTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode selNode = e.Node;

            if (!mShareTreeView.Nodes.Contains(selNode) && selNode.Nodes.Count > 0)
            {
                mDownloadFolderDisplayShareOwner = selNode.Text;
                mDownloadFolderDisplayShareName = null;
                mDisplayTextBox.Text = Path.Combine(mDownloadFolderTextBox.Text, mDownloadFolderDisplayShareOwner);
            }
            else if (!mShareTreeView.Nodes.Contains(selNode))
            {
                mDownloadFolderDisplayShareName = selNode.Text;
                mDownloadFolderDisplayShareOwner = selNode.Parent.Text;
                mDisplayTextBox.Text = Path.Combine(Path.Combine(mDownloadFolderTextBox.Text, mDownloadFolderDisplayShareOwner), mDownloadFolderDisplayShareName);
            }
            else
            {
                mDownloadFolderDisplayShareName = null;
                mDownloadFolderDisplayShareOwner = null;
                mDisplayTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Keeps the preview path in step with edits to the download folder, using the owner and
        /// share kept by the last selection; with no owner kept, the preview is left alone.
        /// </summary>
        private void mDownloadFolderTextBox_TextChanged(object sender, EventArgs e)
        {
            if (null != mDownloadFolderDisplayShareOwner)
            {
                if (null != mDownloadFolderDisplayShareName)
                {
                    mDisplayTextBox.Text = Path.Combine(Path.Combine(mDownloadFolderTextBox.Text, mDownloadFolderDisplayShareOwner), mDownloadFolderDisplayShareName);
                }
                else
                {
                    mDisplayTextBox.Text = Path.Combine(mDownloadFolderTextBox.Text, mDownloadFolderDisplayShareOwner);
                }
            }
        }

        /// <summary>
        /// Works like the Browse button, but an empty text box also starts at the [GartelixShare]
        /// path, and a missing start folder is created first so the dialog can open on it; a failed
        /// creation is only logged.
        /// </summary>
        private void mDownloadLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string browsePath = null;

            if (mDownloadFolderTextBox.Text.Length > 0)
            {
                browsePath = mDownloadFolderTextBox.Text;
                if (!Directory.Exists(browsePath))
                {
                    browsePath = SpecialPaths.GetSpecialPath("[GartelixShare]");
                }
            }
            else
            {
                browsePath = SpecialPaths.GetSpecialPath("[GartelixShare]");
            }

            if (!Directory.Exists(browsePath))
            {
                try
                {
                    Directory.CreateDirectory(browsePath);
                }
                catch (Exception de)
                {
                    DBG.ERROR("mDownloadLinkLabel_LinkClicked::CreateDirectory - " + de.ToString());
                }
            }

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.SelectedPath = browsePath;
            DialogResult res = fbd.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                // The chained assignments leave both labels and the text box holding the chosen
                // path.
                mDownloadLinkLabel.Text = mDownloadFolderTextBox.Text = fbd.SelectedPath;
                mDownloadFolderPathLabel.Text = mDownloadFolderTextBox.Text = fbd.SelectedPath;
            }
        }

        /// <summary>
        /// Asks for a user name and fetches that user's shares on a thread-pool thread, so the
        /// network call starts only after the modal dialog has closed.
        /// </summary>
        private void mAddUser_Click(object sender, EventArgs e)
        {
            Galvilix.DataClad.UI.AddUserToShareListDlg dlg = new Galvilix.DataClad.UI.AddUserToShareListDlg();
            DialogResult res = dlg.ShowDialog();
            if (DialogResult.OK == res)
            {
                string userToAdd = dlg.UserToAddToList;
                ThreadPool.QueueUserWorkItem(new WaitCallback(AddUserToShareList), userToAdd);
            }
        }
        /// <summary>
        /// Thread-pool body for Find Users. It requests the user's share summaries with a longer
        /// timeout; on a valid reply it appends the summaries to mShareSummaryList, so
        /// GetNodeSummary can answer locally, and URL-decodes the share paths. A reply with code
        /// 202 shows the server's message. Found paths are posted to AddToShareList in URL mode,
        /// which clears the tree and shows only this user's shares; the status labels are reset
        /// afterwards in every case.
        /// </summary>
        private void AddUserToShareList(Object userName)
        {
            Cursor.Current = Cursors.WaitCursor;

            List<ShareSummary> lstShareSummary = new List<ShareSummary>();
            String[] sharePlans = new string[0];

            SetNoShareLabelDelegate setShareDelegate = new SetNoShareLabelDelegate(SetNoSharesLabel);
            SetRetrievingSharePlanLabelDelegate setRetrieveShareDelegate = new SetRetrievingSharePlanLabelDelegate(SetRetrievingSharePlanLabel);
            if (!IsDisposed)
            {
                try
                {
                    BeginInvoke(setShareDelegate);
                    BeginInvoke(setRetrieveShareDelegate, new object[] { true });
                }
                catch
                {

                }
            }

            string response = string.Empty;
            response = string.Empty;

            using (WebClientManager wm = new WebClientManager())
            {
                wm.IsTimoutIncreased = true;
                response = wm.DoSummarizeShares((string)userName, true, 3);
            }

            ResponseParser parser = new ResponseParser(response);
            if ((parser != null) && parser.isValidStatus())
            {
                string[] shareList = parser.getShareList();

                #region Save Share Summary
                lstShareSummary = parser.getShareSummary();
                if ((lstShareSummary != null) && (lstShareSummary.Count > 0))
                {
                    if (mShareSummaryList == null)
                    {
                        mShareSummaryList = new List<ShareSummary>();
                    }
                    // Appended rather than replaced, so summaries from earlier lookups stay
                    // available to GetNodeSummary.
                    foreach (ShareSummary info in lstShareSummary)
                    {
                        mShareSummaryList.Add(info);
                    }

                }
                #endregion
                #region SamplePrint
                if (shareList != null && shareList.Length > 0)
                {
                    ArrayList sharelist = new ArrayList();
                    foreach (string sharepath in shareList)
                    {
                        string res = HttpUtility.UrlDecode(sharepath);
                        sharelist.Add(res);
                        // Logs each decoded share path after the configured server URL.
                        DBG.INFO(string.Format("SharePlan: {0}/{1} ", AutoShareSettingsManager.Instance.ServerUrl, res));
                    }
                    sharePlans = (string[])sharelist.ToArray(typeof(string));
                }
                #endregion
            }
            else if ((parser != null) && parser.getCode() == "202")
            {
                MessageBox.Show(parser.getMessage());
            }

            object[] objs;
            // An invalid reply or an empty share list leaves sharePlans at length zero, so only
            // the label updates are posted.
            if (sharePlans.Length > 0)
            {
                objs = new object[] { sharePlans, mCreating, false, true };
                if (!IsDisposed)
                {
                    try
                    {
                        BeginInvoke(mAddToShareListDelegate, objs);
                    }
                    catch
                    {

                    }
                }
            }
            else
            {
                if (!IsDisposed)
                {
                    try
                    {
                        BeginInvoke(setShareDelegate);
                        BeginInvoke(setRetrieveShareDelegate, new object[] { false });
                    }
                    catch
                    {

                    }
                }
            }

            // Posted after the AddToShareList call above, so the labels reflect the rebuilt tree.
            if (!IsDisposed)
            {
                try
                {
                    BeginInvoke(setShareDelegate);
                    BeginInvoke(setRetrieveShareDelegate, new object[] { false });
                }
                catch
                {

                }
            }


            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Builds the NodeSummary stored as a node's Tag. With cached summaries it searches for an
        /// exact owner and share-name match and copies description, counts, sizes, permission and
        /// news topic; without a match only the owner is filled in. With no cache it asks the
        /// server about that one share, uses the first result and sets mbPublicShare from a
        /// permission of "1". A placeholder description is replaced by an empty string in both
        /// paths. Exceptions, such as an empty result list, leave a partly or wholly blank summary
        /// and are logged.
        /// </summary>
        private NodeSummary GetNodeSummary(string owner, string sharename)
        {
            NodeSummary nodesummary = new NodeSummary();
            try
            {
                if (mShareSummaryList != null && mShareSummaryList.Count>0)
                {
                    foreach (ShareSummary summary in mShareSummaryList)
                    {
                        if (summary.share_name.Equals(sharename) && summary.user_name.Equals(owner))
                        {
                            nodesummary.Owner = summary.user_name;
                            string descr = summary.description;
                            if (!string.IsNullOrEmpty(descr) &&
                                descr.Equals("Description (200 characters maximum)"))
                            {
                                descr = string.Empty;
                            }
                            nodesummary.ShareDescription = descr;
                            nodesummary.ImageCount = summary.image_count;
                            nodesummary.ImageSize = summary.image_size;
                            nodesummary.VideoCount = summary.video_count;
                            nodesummary.VideoSize = summary.video_size;
                            nodesummary.Permission = summary.is_public;
                            nodesummary.ShareNewsTopic = summary.news_topic;
                            break;
                        }
                    }
                    // Keeps the owner filled in even when no cached summary matched, so selection
                    // code that keys on Owner still has a value.
                    if (string.IsNullOrEmpty(nodesummary.Owner) && (!string.IsNullOrEmpty(owner)))
                    {
                        nodesummary.Owner = owner;
                    }
                }
                else
                {
                    string response = string.Empty;

                    using (WebClientManager wm = new WebClientManager())
                    {
                        response = wm.DoGetShareSummary(owner, sharename, 3);
                    }
                    ResponseParser parser = new ResponseParser(response);
                    if ((parser != null) && parser.isValidStatus())
                    {
                        List<ShareSummary> lsshareinfo = parser.getShareInfo();
                        nodesummary.Owner = lsshareinfo[0].user_name;
                        string descr = lsshareinfo[0].description;
                        if (!string.IsNullOrEmpty(descr) &&
                            descr.Equals("Description (200 characters maximum)"))
                        {
                            descr = string.Empty;
                        }
                        nodesummary.ShareDescription = descr;
                        nodesummary.ImageCount = lsshareinfo[0].image_count;
                        nodesummary.ImageSize = lsshareinfo[0].image_size;
                        nodesummary.VideoCount = lsshareinfo[0].video_count;
                        nodesummary.VideoSize = lsshareinfo[0].video_size;
                        nodesummary.Permission = lsshareinfo[0].is_public;
                        nodesummary.ShareNewsTopic = lsshareinfo[0].news_topic;
                        if (nodesummary.Permission.Equals("1"))
                        {
                            mbPublicShare = true;
                        }
                        else
                        {
                            mbPublicShare = false;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                DBG.INFO("SubscribePanelConfig::GetNodeSummary() " + e.ToString());
            }
            return nodesummary;
        }

        /// <summary>
        /// Rebuilds the tree from share entries on the UI thread. The tree is cleared and a root
        /// "Sharing Circles" node added; each entry is parsed into owner and share, skipped when
        /// that circle already exists, and added under the root with its NodeSummary as Tag. Owners
        /// not seen before get a button in the owner filter menu. When creating and url are both
        /// false, each share is also preselected and its totals fill the stat labels.
        /// </summary>
        private void AddToShareList(string[] sharePlans, bool creating, bool initialized, bool url)
        {
            try
            {

                if (sharePlans.Length > 0)
                {
                    string concat = string.Empty;
                    string owner = String.Empty;
                    string sharename = String.Empty;
                    mShareTreeView.BeginUpdate();
                    #region TreeView Lab
                    mShareTreeView.Nodes.Clear();

                    // Always true right after Clear, so each call with entries starts from a
                    // single root node.
                    if (mShareTreeView.Nodes.Count == 0)
                    {
                        mNoSharesLabel.Visible = false;
                        TreeNode tn1 = new TreeNode("Sharing Circles", 0, 0);
                        mShareTreeView.Nodes.Add(tn1);
                        tn1.Expand();
                    }
                    #endregion

                    foreach (string s in sharePlans)
                    {
                        int index = -1;
                        if (string.IsNullOrEmpty(s))
                            continue;

                        string strs = s;
                        // URL entries: everything before "/rss/" is removed and slashes at both
                        // ends trimmed, so "x/rss/ownerA/trip" becomes "rss/ownerA/trip" and
                        // splits into rss, ownerA and trip, giving owner element 1 and share
                        // element 2. An entry without "/rss/" is split as it stands.
                        if (url)
                        {
                            string raw = strs;
                            int ndx = raw.IndexOf("/rss/");
                            if (ndx >= 0)
                            {
                                raw = raw.Remove(0, ndx).Trim(new char[] { '/' });
                            }
                            string[] sarr = raw.Split(new char[] { '/' });
                            owner = sarr[1];
                            sharename = sarr[2];
                        }
                        else 
                        {
                            // Plain entries are "owner/share"; the "rss/" prefix is removed only
                            // when not creating, so "rss/ownerA/trip" gives ownerA and trip. An
                            // entry with no '/' throws an index error, which the outer catch logs,
                            // and the remaining entries are not added.
                            string raw = strs;
                            if (true != creating)
                            {
                                if (raw.StartsWith("rss/")) { raw = raw.Remove(0, 4); }
                            }
                            string[] sarr = raw.Split(new char[] { '/' });
                            owner = sarr[0];
                            sharename = sarr[1];
                        }

                        // Circles listed in ListCreatedShareNames are not offered again.
                        if (IsSharingCircleCreated(owner, sharename))
                        {
                            DBG.INFO("Sharing Circle already created: " + s);
                            continue;
                        }

                        UsersShareNodeInformation uShareNode = null;

                        TreeNode node = new TreeNode(sharename, (int)TreeViewIcon.Share, (int)TreeViewIcon.Share);
                        // Labels take the form "share (Creator: owner)"; ParseShareName cuts the
                        // part from '(' on when paths are built back from labels.
                        node.Text = sharename + " (Creator: " + owner + ")";
                        NodeSummary summary = GetNodeSummary(owner, sharename);
                        node.Tag = summary;
                        // Position among the root's children, kept in a new owner's
                        // UsersShareNodeInformation.
                        index = mShareTreeView.Nodes[0].Nodes.Add(node);

                        // An owner seen before, in this or an earlier call, gets no second menu
                        // button, because mShareTreeNodesHT keeps every owner.
                        if (!mShareTreeNodesHT.Contains(owner))
                        {
                            ButtonItem itemSingleUser = new ButtonItem();
                            itemSingleUser.Text = owner;
                            itemSingleUser.Click += new EventHandler(btx_Click);
                            mOwnerFilter.SubItems.Add(itemSingleUser);
                            mOwnerFilter.RecalcLayout();
                            uShareNode = new UsersShareNodeInformation(index);
                        }
                        else
                        {
                            uShareNode = (UsersShareNodeInformation)mShareTreeNodesHT[owner];
                        }

                        // A repeated owner and share pair is recorded only once in that owner's
                        // list.
                        if (!uShareNode.ShareExists(sharename))
                        {
                            uShareNode.AddShareToList(sharename);
                            mShareTreeNodesHT[owner] = uShareNode;
                        }

                        // Preselect mode replaces the whole entry for the owner on each share, so
                        // after several shares of one owner only the last stays selected, and the
                        // totals come from the last share processed.
                        if (!creating && !url)
                        {
                            Hashtable ht_set = new Hashtable();
                            ht_set[node.Text] = true;

                            if (((NodeSummary)node.Tag).Owner != null)
                                mSelectedShares[((NodeSummary)node.Tag).Owner] = ht_set;
                            if ((((NodeSummary)node.Tag).ImageCount != null) && (((NodeSummary)node.Tag).VideoCount != null) && (((NodeSummary)node.Tag).ImageSize != null) && (((NodeSummary)node.Tag).VideoSize != null))
                            {
                                mPhotoCount = Convert.ToInt64(((NodeSummary)node.Tag).ImageCount);
                                mPhotoSize = Convert.ToInt64(((NodeSummary)node.Tag).ImageSize);
                                mVideoCount = Convert.ToInt64(((NodeSummary)node.Tag).VideoCount);
                                mVideoSize = Convert.ToInt64(((NodeSummary)node.Tag).VideoSize);

                                // Shows the saved filter's counts against the new totals.
                                UpdatePhotoStat(mFilterPhotoCount, mFilterPhotoSize);
                                UpdateVideoStat(mFilterVideoCount, mFilterVideoSize);
                            }
                        }
                    }
                    mShareTreeView.EndUpdate();
                }
                // Sort and ExpandAll also run when the entry list was empty, leaving the tree as
                // it was.
                mShareTreeView.Sort();
                mShareTreeView.ExpandAll();
            }
            catch (Exception e)
            {
                DBG.ERROR("SubscribeProviderConfigPanel::AddToShareList() " + e.ToString());
            }
        }
        /// <summary>
        /// Handles the "All" button: rebuilds the tree from every owner and share pair remembered
        /// in mShareTreeNodesHT, in preselect mode. The filter controls are disabled first and stay
        /// so until a share node is clicked.
        /// </summary>
        private void mOwnerFilter_Click(object sender, EventArgs e)
        {
            string[] sharePlans = null;
            ArrayList SelectItem = new ArrayList();

            ArrayList tmpShareArray = new ArrayList();
            try
            {
                SetPropertyEnable(false);
                SetPropertyVisible(false);

                foreach (string key in mShareTreeNodesHT.Keys)
                {

                    UsersShareNodeInformation nshare = null;
                    nshare = (UsersShareNodeInformation)mShareTreeNodesHT[key];
                    tmpShareArray = nshare.ShareList;
                    foreach (string shname in tmpShareArray)
                    {
                        string shpath = key + "/" + shname;
                        SelectItem.Add(shpath);
                    }
                }
                sharePlans = (string[])SelectItem.ToArray(typeof(string));
            }
            catch (Exception f)
            {
                DBG.ERROR("SubscribeProviderConfigPanel::mOwnerFilter_Click " + f.ToString());
            }

            // Called outside the try; if building the list threw, sharePlans is null and the
            // failure lands in AddToShareList's own catch.
            AddToShareList(sharePlans, false, false, false);

        }

        /// <summary>
        /// Handles an owner menu item: rebuilds the tree with only that owner's shares, written as
        /// "owner/share" so AddToShareList parses them in plain mode. Errors, such as an owner
        /// missing from mShareTreeNodesHT, are logged.
        /// </summary>
        private void btx_Click(object sender, EventArgs e)
        {
            try {
                SetPropertyEnable(false);
            SetPropertyVisible(false);

            ArrayList tmparr = new ArrayList();
            string ownr;
            ownr = ((DevComponents.DotNetBar.ButtonItem)sender).Text;

            UsersShareNodeInformation uShareNod = null;
            //Get Shares adn creator
            uShareNod = (UsersShareNodeInformation)mShareTreeNodesHT[ownr];
            tmparr = uShareNod.ShareList;
            string[] sharePlans = null;
            sharePlans = (string[])tmparr.ToArray(typeof(string));
            for (int i = 0; i < sharePlans.Length; i++)
            {
                sharePlans[i] = ownr + "/" + sharePlans[i];
            }
            AddToShareList(sharePlans, false, false, false);
            }
            catch (Exception f) { DBG.ERROR("SubscribeProviderConfigPanel::btx_Click() " + f.ToString()); }
        }
        /// <summary>
        /// Enables or disables the filter controls as one group; it is called with true when a
        /// share node is clicked or in edit mode.
        /// </summary>
        private void SetPropertyEnable(bool set)
        {
            mFilterButton.Enabled = set;
            mFilteringControl.Enabled = set;
            mPhotosCheckBox.Enabled = set;
            mVideosCheckBox.Enabled = set;
            mDownloadPhotosLinkLabel.Enabled = set;
            mDownloadVideosLinkLabel.Enabled = set;
        }

        /// <summary>
        /// Shows or hides the four stat labels, paired with SetPropertyEnable.
        /// </summary>
        private void SetPropertyVisible(bool set)
        {
            mPhotoCountLabel.Visible = set;
            mPhotoSizeLabel.Visible = set;
            mVideoCountLabel.Visible = set;
            mVideoSizeLabel.Visible = set;
        }

        /// <summary>
        /// Every click clears the previous selection and public flag, so at most one share stays
        /// selected. Clicking the root disables the filter controls. Clicking a share enables them,
        /// resets the stats to zero, then fills them from the node's summary and records the owner
        /// and news topic in mRuleConfig. A permission of "0" marks the share private; any other
        /// non-null value marks it public.
        /// </summary>
        private void mShareTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                mSelectedFilter.Clear();
                mSelectedShares.Clear();
                mbPublicShare = false;

                TreeNode node = e.Node;
                // Setting SelectedNode makes IsSelected true for the check below and raises
                // AfterSelect, which updates the preview path.
                mShareTreeView.SelectedNode = node;

                mVideoCountLabel.Text = string.Empty;
                mPhotoCountLabel.Text = string.Empty;

                if (node.Parent == null)
                {
                    SetPropertyEnable(false);
                    SetPropertyVisible(false);
                }
                else
                {
                    SetPropertyEnable(true);
                    SetPropertyVisible(true);
                    SetPhotoStat(0, 0);
                    SetVideoStat(0, 0);
                }


                // Top-level nodes are excluded because only they are in mShareTreeView.Nodes; only
                // share nodes below the root go on.
                if (node.IsSelected && !mShareTreeView.Nodes.Contains(node))
                {
                    Hashtable ht_set = new Hashtable();
                    ht_set[node.Text] = true;
                    if ((NodeSummary)node.Tag != null && ((NodeSummary)node.Tag).Permission != null)
                    {
                        if (((NodeSummary)node.Tag).Permission == "0")
                        {
                            mbPublicShare = false;
                        }
                        else
                        {
                            mbPublicShare = true;
                        }
                    }
                    if ((NodeSummary)node.Tag != null && ((NodeSummary)node.Tag).ImageCount != null && ((NodeSummary)node.Tag).VideoCount != null && (((NodeSummary)node.Tag).VideoSize != null) && (((NodeSummary)node.Tag).ImageSize != null))
                    {
                        SetPhotoStat(Convert.ToInt64(((NodeSummary)node.Tag).ImageCount), Convert.ToInt64(((NodeSummary)node.Tag).ImageSize));
                        SetVideoStat(Convert.ToInt64(((NodeSummary)node.Tag).VideoCount), Convert.ToInt64(((NodeSummary)node.Tag).VideoSize));
                    }

                    if (((NodeSummary)node.Tag).Owner != null)
                    {
                        mSelectedShares[((NodeSummary)node.Tag).Owner] = ht_set;
                        mRuleConfig["ShareOwner"] = ((NodeSummary)node.Tag).Owner;
                    }

                    if ((NodeSummary)node.Tag != null)
                    {
                        mRuleConfig["ShareNewsTopic"] = ((NodeSummary)node.Tag).ShareNewsTopic;
                    }

                }

                mbFirstTime = false;
            }

            catch (Exception f)
            {
                DBG.ERROR("SubscribeProviderConfigPanel::mShareTreeView_NodeMouseClick " + f.ToString());
            }
        }
        /// <summary>
        /// Turns mSelectedShares into "rss/owner/share" paths, cutting the " (Creator: …)" suffix
        /// from node labels; an exception returns the paths built so far.
        /// </summary>
        private ArrayList GetSelectedShares()
        {
            ArrayList retValue = new ArrayList();
            try
            {
                foreach (string nodeowner in mSelectedShares.Keys)
                {
                    if (mSelectedShares[nodeowner] != null)
                    {
                        foreach (string sharename in ((Hashtable)(mSelectedShares[nodeowner])).Keys)
                        {
                            if ((bool)(((Hashtable)(mSelectedShares[nodeowner]))[sharename]))
                            {
                                retValue.Add(string.Format("rss/{0}/{1}", nodeowner, ParseShareName(sharename)));
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return retValue;
        }

        private void mFilterButton_Click(object sender, EventArgs e)
        {
        }

        private void mFilteringControl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// Sets the share description as the tree's tooltip; a node without a description keeps the
        /// last tooltip that was set.
        /// </summary>
        private void mShareTreeView_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            try
            {
                TreeNode node = e.Node;
                if ((NodeSummary)node.Tag != null && (!String.IsNullOrEmpty(((NodeSummary)node.Tag).ShareDescription)))
                {
                    mToolTip.SetToolTip(mShareTreeView, ((NodeSummary)node.Tag).ShareDescription);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Warns when neither media type is selected. Unchecking disables the video filter link and
        /// zeroes the shown count; checking enables it and shows filter stats when a video filter
        /// exists and share totals otherwise.
        /// </summary>
        private void mVideosCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!mVideosCheckBox.Checked && !mPhotosCheckBox.Checked)
            {
                MessageBox.Show("Attention: You have not selected Photos or Videos to download.", "Photos and Videos option", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            if (!mVideosCheckBox.Checked)
            {
                mDownloadVideosLinkLabel.Enabled = false;
                UpdateVideoStat(0, 0);
            }
            else
            {
                mDownloadVideosLinkLabel.Enabled = true;
                //First Check if the filter obj has been created
                //if='true', Get the filter count and Size else get default count and Size
                if ((mSelectedVideoFilter != null) && (mSelectedVideoFilter.Count > 0))
                    UpdateVideoStat(mFilterVideoCount, mFilterVideoSize);
                else
                    SetVideoStat(mVideoCount, mVideoSize);
            }
        }

        /// <summary>
        /// Photo counterpart of the video handler: warns when both boxes are off, then either
        /// disables the link and zeroes the count or shows filter stats or share totals.
        /// </summary>
        private void mPhotosCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!mVideosCheckBox.Checked && !mPhotosCheckBox.Checked)
            {
                MessageBox.Show("Attention: You have not selected Photos or Videos to download.", "Photos and Videos option", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (!mPhotosCheckBox.Checked)
            {
                mDownloadPhotosLinkLabel.Enabled = false;
                UpdatePhotoStat(0, 0);
            }
            else
            {
                mDownloadPhotosLinkLabel.Enabled = true;
                //First Check if the filter obj has been created
                //if='true', Get the filter count and Size else get default count and Size
                if ((mSelectedPhotoFilter != null) && (mSelectedPhotoFilter.Count > 0))
                    UpdatePhotoStat(mFilterPhotoCount, mFilterPhotoSize);
                else
                    SetPhotoStat(mPhotoCount, mPhotoSize);
            }
        }

        /// <summary>
        /// Opens the photo filter dialog for the first selected share, passing the public flag and
        /// the current filter. On OK the dialog's count, size and filter hash replace the panel's,
        /// so SerializeSettings later writes the dialog's choices. With nothing selected the array
        /// is empty, [0] throws, and the empty catch makes the click do nothing.
        /// </summary>
        private void mDownloadPhotosLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string[] selectedSharePlans = null;
                selectedSharePlans = (string[])GetSelectedShares().ToArray(typeof(string));

                if ((selectedSharePlans != null) && (selectedSharePlans[0] != null))
                {
                    DownladPhotoFilterDlg filterPhotoDlg = new DownladPhotoFilterDlg(selectedSharePlans[0], mbPublicShare, mSelectedPhotoFilter);

                    filterPhotoDlg.ShowDialog();
                    if (filterPhotoDlg.DialogResult == DialogResult.OK)
                    {
                        mFilterPhotoCount = filterPhotoDlg.mSelectedPhotos;
                        mFilterPhotoSize = filterPhotoDlg.mSelectedPhotosSize;

                        UpdatePhotoStat(mFilterPhotoCount, mFilterPhotoSize);
                        mSelectedPhotoFilter = filterPhotoDlg.mSelectedPhotoFilter;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Video counterpart of the photo link: on OK the dialog's video count, size and filter
        /// hash replace the panel's; with nothing selected the empty catch makes the click do
        /// nothing.
        /// </summary>
        private void mDownloadVideosLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string[] selectedSharePlans = null;
                selectedSharePlans = (string[])GetSelectedShares().ToArray(typeof(string));

                if ((selectedSharePlans != null) && (selectedSharePlans[0] != null))
                {
                    DownladVideoFilterDlg filterVideoDlg = new DownladVideoFilterDlg(selectedSharePlans[0], mbPublicShare, mSelectedVideoFilter);

                    filterVideoDlg.ShowDialog();
                    if (filterVideoDlg.DialogResult == DialogResult.OK)
                    {
                        mFilterVideoCount = filterVideoDlg.mSelectedVideo;
                        mFilterVideoSize = filterVideoDlg.mSelectedVideoSize;

                        UpdateVideoStat(mFilterVideoCount, mFilterVideoSize);
                        mSelectedVideoFilter = filterVideoDlg.mSelectedVideoFilter;
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// The email dialog opens only when a user name is configured.
        /// </summary>
        private void mLinkAddEmailAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
            {
                UpdateEmailAddress updateEmailDlg = new UpdateEmailAddress(true);
                updateEmailDlg.ShowDialog();
            }
        }

        /// <summary>
        /// True when ListCreatedShareNames holds an entry with the same owner and share name,
        /// compared with case-sensitive string equality; false when the list is absent.
        /// </summary>
        private bool IsSharingCircleCreated(string owner, string shareName)
        {
            bool result = false;
            if (mListCreatedShareNames != null)
            {
                if (mListCreatedShareNames.Find(delegate(ProviderConfigShareInfo info)
                {
                    return info.UserName == owner && info.ShareName == shareName;
                }) != null)
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Builds the controls and wires their events. The stat labels' Tag values hold the format
        /// strings used by the stat methods, and the image list keys are set in TreeViewIcon order.
        /// Controls start in the create-mode layout, and Initialize moves them for edit mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscribeConfigPanel));
            this.mShareTreeView = new System.Windows.Forms.TreeView();
            this.mShareTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.mNoSharesLabel = new System.Windows.Forms.Label();
            this.mBrowseButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mDownloadVideosLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mDownloadPhotosLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mVideoSizeLabel = new System.Windows.Forms.Label();
            this.mPhotoSizeLabel = new System.Windows.Forms.Label();
            this.mVideoCountLabel = new System.Windows.Forms.Label();
            this.mPhotoCountLabel = new System.Windows.Forms.Label();
            this.mFilteringControl = new System.Windows.Forms.LinkLabel();
            this.mVideosCheckBox = new System.Windows.Forms.CheckBox();
            this.mPhotosCheckBox = new System.Windows.Forms.CheckBox();
            this.mOwnerFilter = new DevComponents.DotNetBar.ButtonX();
            this.mRetrievingShareCircles = new System.Windows.Forms.Label();
            this.mAddUser = new System.Windows.Forms.Button();
            this.mDownloadFolderPathLabel = new System.Windows.Forms.Label();
            this.mDownloadFolderLabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mDownloadVideosCheckbox = new System.Windows.Forms.CheckBox();
            this.mDownloadPhotosCheckbox = new System.Windows.Forms.CheckBox();
            this.mFilterButton = new System.Windows.Forms.Button();
            this.mDisplayTextBox = new System.Windows.Forms.TextBox();
            this.mDownloadFolderTextBox = new System.Windows.Forms.TextBox();
            this.mDownloadLinkLabel = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.mLinkAddEmailAddress = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mShareTreeView
            // 
            this.mShareTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mShareTreeView.Font = new System.Drawing.Font("Arial", 9F);
            this.mShareTreeView.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mShareTreeView.FullRowSelect = true;
            this.mShareTreeView.HideSelection = false;
            this.mShareTreeView.ImageIndex = 0;
            this.mShareTreeView.ImageList = this.mShareTreeImageList;
            this.mShareTreeView.Location = new System.Drawing.Point(76, 80);
            this.mShareTreeView.Name = "mShareTreeView";
            this.mShareTreeView.SelectedImageIndex = 0;
            this.mShareTreeView.Size = new System.Drawing.Size(383, 151);
            this.mShareTreeView.TabIndex = 6;
            this.mShareTreeView.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.mShareTreeView_NodeMouseHover);
            this.mShareTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.mShareTreeView_AfterSelect);
            this.mShareTreeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.mShareTreeView_NodeMouseClick);
            // 
            // mShareTreeImageList
            // 
            this.mShareTreeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mShareTreeImageList.ImageStream")));
            this.mShareTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mShareTreeImageList.Images.SetKeyName(0, "user_group.png");
            this.mShareTreeImageList.Images.SetKeyName(1, "user.png");
            this.mShareTreeImageList.Images.SetKeyName(2, "image.png");
            // 
            // mNoSharesLabel
            // 
            this.mNoSharesLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.mNoSharesLabel.Location = new System.Drawing.Point(90, 90);
            this.mNoSharesLabel.Name = "mNoSharesLabel";
            this.mNoSharesLabel.Size = new System.Drawing.Size(354, 131);
            this.mNoSharesLabel.TabIndex = 26;
            this.mNoSharesLabel.Text = "Cannot find available Sharing Circles.";
            this.mNoSharesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.mNoSharesLabel.Visible = false;
            // 
            // mBrowseButton
            // 
            this.mBrowseButton.BackColor = System.Drawing.Color.White;
            this.mBrowseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mBrowseButton.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mBrowseButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mBrowseButton.Location = new System.Drawing.Point(330, 195);
            this.mBrowseButton.Name = "mBrowseButton";
            this.mBrowseButton.Size = new System.Drawing.Size(78, 27);
            this.mBrowseButton.TabIndex = 22;
            this.mBrowseButton.Text = "Browse...";
            this.mBrowseButton.UseVisualStyleBackColor = true;
            this.mBrowseButton.Click += new System.EventHandler(this.mBrowseButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mDownloadVideosLinkLabel);
            this.groupBox1.Controls.Add(this.mDownloadPhotosLinkLabel);
            this.groupBox1.Controls.Add(this.mVideoSizeLabel);
            this.groupBox1.Controls.Add(this.mPhotoSizeLabel);
            this.groupBox1.Controls.Add(this.mVideoCountLabel);
            this.groupBox1.Controls.Add(this.mPhotoCountLabel);
            this.groupBox1.Controls.Add(this.mFilteringControl);
            this.groupBox1.Controls.Add(this.mVideosCheckBox);
            this.groupBox1.Controls.Add(this.mPhotosCheckBox);
            this.groupBox1.Controls.Add(this.mOwnerFilter);
            this.groupBox1.Controls.Add(this.mRetrievingShareCircles);
            this.groupBox1.Controls.Add(this.mAddUser);
            this.groupBox1.Controls.Add(this.mDownloadFolderPathLabel);
            this.groupBox1.Controls.Add(this.mBrowseButton);
            this.groupBox1.Controls.Add(this.mDownloadFolderLabel);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(51, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(430, 313);
            this.groupBox1.TabIndex = 28;
            this.groupBox1.TabStop = false;
            // 
            // mDownloadVideosLinkLabel
            // 
            this.mDownloadVideosLinkLabel.AutoSize = true;
            this.mDownloadVideosLinkLabel.Enabled = false;
            this.mDownloadVideosLinkLabel.Location = new System.Drawing.Point(22, 287);
            this.mDownloadVideosLinkLabel.Name = "mDownloadVideosLinkLabel";
            this.mDownloadVideosLinkLabel.Size = new System.Drawing.Size(227, 13);
            this.mDownloadVideosLinkLabel.TabIndex = 46;
            this.mDownloadVideosLinkLabel.TabStop = true;
            this.mDownloadVideosLinkLabel.Text = "Click here to decide which videos to download";
            this.mDownloadVideosLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mDownloadVideosLinkLabel_LinkClicked);
            // 
            // mDownloadPhotosLinkLabel
            // 
            this.mDownloadPhotosLinkLabel.AutoSize = true;
            this.mDownloadPhotosLinkLabel.Enabled = false;
            this.mDownloadPhotosLinkLabel.Location = new System.Drawing.Point(22, 254);
            this.mDownloadPhotosLinkLabel.Name = "mDownloadPhotosLinkLabel";
            this.mDownloadPhotosLinkLabel.Size = new System.Drawing.Size(228, 13);
            this.mDownloadPhotosLinkLabel.TabIndex = 45;
            this.mDownloadPhotosLinkLabel.TabStop = true;
            this.mDownloadPhotosLinkLabel.Text = "Click here to decide which photos to download";
            this.mDownloadPhotosLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mDownloadPhotosLinkLabel_LinkClicked);
            // 
            // mVideoSizeLabel
            // 
            this.mVideoSizeLabel.AutoSize = true;
            this.mVideoSizeLabel.Location = new System.Drawing.Point(366, 274);
            this.mVideoSizeLabel.Name = "mVideoSizeLabel";
            this.mVideoSizeLabel.Size = new System.Drawing.Size(32, 13);
            this.mVideoSizeLabel.TabIndex = 42;
            this.mVideoSizeLabel.Tag = "({0} MB)";
            this.mVideoSizeLabel.Text = "0 MB";
            this.mVideoSizeLabel.Visible = false;
            // 
            // mPhotoSizeLabel
            // 
            this.mPhotoSizeLabel.AutoSize = true;
            this.mPhotoSizeLabel.Location = new System.Drawing.Point(365, 247);
            this.mPhotoSizeLabel.Name = "mPhotoSizeLabel";
            this.mPhotoSizeLabel.Size = new System.Drawing.Size(32, 13);
            this.mPhotoSizeLabel.TabIndex = 41;
            this.mPhotoSizeLabel.Tag = "({0} MB)";
            this.mPhotoSizeLabel.Text = "0 MB";
            this.mPhotoSizeLabel.Visible = false;
            // 
            // mVideoCountLabel
            // 
            this.mVideoCountLabel.AutoSize = true;
            this.mVideoCountLabel.Location = new System.Drawing.Point(301, 274);
            this.mVideoCountLabel.Name = "mVideoCountLabel";
            this.mVideoCountLabel.Size = new System.Drawing.Size(13, 13);
            this.mVideoCountLabel.TabIndex = 40;
            this.mVideoCountLabel.Tag = "({0} of {1})";
            this.mVideoCountLabel.Text = "0";
            this.mVideoCountLabel.Visible = false;
            // 
            // mPhotoCountLabel
            // 
            this.mPhotoCountLabel.AutoSize = true;
            this.mPhotoCountLabel.Location = new System.Drawing.Point(301, 247);
            this.mPhotoCountLabel.Name = "mPhotoCountLabel";
            this.mPhotoCountLabel.Size = new System.Drawing.Size(13, 13);
            this.mPhotoCountLabel.TabIndex = 39;
            this.mPhotoCountLabel.Tag = "({0} of {1})";
            this.mPhotoCountLabel.Text = "0";
            this.mPhotoCountLabel.Visible = false;
            // 
            // mFilteringControl
            // 
            this.mFilteringControl.AutoSize = true;
            this.mFilteringControl.Enabled = false;
            this.mFilteringControl.Location = new System.Drawing.Point(22, 352);
            this.mFilteringControl.Name = "mFilteringControl";
            this.mFilteringControl.Size = new System.Drawing.Size(106, 13);
            this.mFilteringControl.TabIndex = 38;
            this.mFilteringControl.TabStop = true;
            this.mFilteringControl.Text = "More Filtering Control";
            this.mFilteringControl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mFilteringControl_LinkClicked);
            // 
            // mVideosCheckBox
            // 
            this.mVideosCheckBox.AutoSize = true;
            this.mVideosCheckBox.Checked = true;
            this.mVideosCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mVideosCheckBox.Enabled = false;
            this.mVideosCheckBox.Location = new System.Drawing.Point(24, 270);
            this.mVideosCheckBox.Name = "mVideosCheckBox";
            this.mVideosCheckBox.Size = new System.Drawing.Size(222, 17);
            this.mVideosCheckBox.TabIndex = 37;
            this.mVideosCheckBox.Text = "Videos ( MOV, AVI, WMV, MPEG, M4W )";
            this.mVideosCheckBox.UseVisualStyleBackColor = true;
            this.mVideosCheckBox.CheckedChanged += new System.EventHandler(this.mVideosCheckBox_CheckedChanged);
            // 
            // mPhotosCheckBox
            // 
            this.mPhotosCheckBox.AutoSize = true;
            this.mPhotosCheckBox.Checked = true;
            this.mPhotosCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mPhotosCheckBox.Enabled = false;
            this.mPhotosCheckBox.Location = new System.Drawing.Point(24, 237);
            this.mPhotosCheckBox.Name = "mPhotosCheckBox";
            this.mPhotosCheckBox.Size = new System.Drawing.Size(239, 17);
            this.mPhotosCheckBox.TabIndex = 36;
            this.mPhotosCheckBox.Text = "Photos (JPEG, BMP, GIF, PNG, RAW, TIFF )";
            this.mPhotosCheckBox.UseVisualStyleBackColor = true;
            this.mPhotosCheckBox.CheckedChanged += new System.EventHandler(this.mPhotosCheckBox_CheckedChanged);
            // 
            // mOwnerFilter
            // 
            this.mOwnerFilter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mOwnerFilter.Location = new System.Drawing.Point(341, 12);
            this.mOwnerFilter.Name = "mOwnerFilter";
            this.mOwnerFilter.Size = new System.Drawing.Size(68, 25);
            this.mOwnerFilter.TabIndex = 33;
            this.mOwnerFilter.Text = "All";
            this.mOwnerFilter.Click += new System.EventHandler(this.mOwnerFilter_Click);
            // 
            // mRetrievingShareCircles
            // 
            this.mRetrievingShareCircles.Font = new System.Drawing.Font("Arial", 8F);
            this.mRetrievingShareCircles.Location = new System.Drawing.Point(237, 225);
            this.mRetrievingShareCircles.Name = "mRetrievingShareCircles";
            this.mRetrievingShareCircles.Size = new System.Drawing.Size(172, 16);
            this.mRetrievingShareCircles.TabIndex = 35;
            this.mRetrievingShareCircles.Text = "Retrieving Sharing Circles";
            this.mRetrievingShareCircles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.mRetrievingShareCircles.Visible = false;
            // 
            // mAddUser
            // 
            this.mAddUser.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mAddUser.Location = new System.Drawing.Point(263, 11);
            this.mAddUser.Name = "mAddUser";
            this.mAddUser.Size = new System.Drawing.Size(72, 27);
            this.mAddUser.TabIndex = 34;
            this.mAddUser.Text = "Find Users";
            this.mAddUser.UseVisualStyleBackColor = true;
            this.mAddUser.Click += new System.EventHandler(this.mAddUser_Click);
            // 
            // mDownloadFolderPathLabel
            // 
            this.mDownloadFolderPathLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.mDownloadFolderPathLabel.Location = new System.Drawing.Point(22, 210);
            this.mDownloadFolderPathLabel.Name = "mDownloadFolderPathLabel";
            this.mDownloadFolderPathLabel.Size = new System.Drawing.Size(308, 35);
            this.mDownloadFolderPathLabel.TabIndex = 33;
            this.mDownloadFolderPathLabel.Text = "Default";
            // 
            // mDownloadFolderLabel
            // 
            this.mDownloadFolderLabel.AutoSize = true;
            this.mDownloadFolderLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.mDownloadFolderLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mDownloadFolderLabel.Location = new System.Drawing.Point(22, 195);
            this.mDownloadFolderLabel.Name = "mDownloadFolderLabel";
            this.mDownloadFolderLabel.Size = new System.Drawing.Size(170, 15);
            this.mDownloadFolderLabel.TabIndex = 20;
            this.mDownloadFolderLabel.Text = "Location of Download Folder:";
            this.mDownloadFolderLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(22, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 15);
            this.label2.TabIndex = 31;
            this.label2.Text = "Select Sharing Circle™ to Join";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // mDownloadVideosCheckbox
            // 
            this.mDownloadVideosCheckbox.AutoSize = true;
            this.mDownloadVideosCheckbox.Location = new System.Drawing.Point(58, 375);
            this.mDownloadVideosCheckbox.Name = "mDownloadVideosCheckbox";
            this.mDownloadVideosCheckbox.Size = new System.Drawing.Size(121, 17);
            this.mDownloadVideosCheckbox.TabIndex = 44;
            this.mDownloadVideosCheckbox.Text = "Download all videos";
            this.mDownloadVideosCheckbox.UseVisualStyleBackColor = true;
            // 
            // mDownloadPhotosCheckbox
            // 
            this.mDownloadPhotosCheckbox.AutoSize = true;
            this.mDownloadPhotosCheckbox.Location = new System.Drawing.Point(395, 373);
            this.mDownloadPhotosCheckbox.Name = "mDownloadPhotosCheckbox";
            this.mDownloadPhotosCheckbox.Size = new System.Drawing.Size(122, 17);
            this.mDownloadPhotosCheckbox.TabIndex = 43;
            this.mDownloadPhotosCheckbox.Text = "Download all photos";
            this.mDownloadPhotosCheckbox.UseVisualStyleBackColor = true;
            // 
            // mFilterButton
            // 
            this.mFilterButton.BackColor = System.Drawing.Color.White;
            this.mFilterButton.Enabled = false;
            this.mFilterButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.mFilterButton.Font = new System.Drawing.Font("Arial", 8.25F);
            this.mFilterButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mFilterButton.Location = new System.Drawing.Point(237, 384);
            this.mFilterButton.Name = "mFilterButton";
            this.mFilterButton.Size = new System.Drawing.Size(78, 27);
            this.mFilterButton.TabIndex = 33;
            this.mFilterButton.Text = "Filter...";
            this.mFilterButton.UseVisualStyleBackColor = true;
            this.mFilterButton.Visible = false;
            this.mFilterButton.Click += new System.EventHandler(this.mFilterButton_Click);
            // 
            // mDisplayTextBox
            // 
            this.mDisplayTextBox.BackColor = System.Drawing.Color.White;
            this.mDisplayTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mDisplayTextBox.Enabled = false;
            this.mDisplayTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDisplayTextBox.Location = new System.Drawing.Point(52, 384);
            this.mDisplayTextBox.Multiline = true;
            this.mDisplayTextBox.Name = "mDisplayTextBox";
            this.mDisplayTextBox.Size = new System.Drawing.Size(383, 39);
            this.mDisplayTextBox.TabIndex = 32;
            this.mDisplayTextBox.Visible = false;
            // 
            // mDownloadFolderTextBox
            // 
            this.mDownloadFolderTextBox.Font = new System.Drawing.Font("Arial", 9F);
            this.mDownloadFolderTextBox.Location = new System.Drawing.Point(41, 395);
            this.mDownloadFolderTextBox.MaxLength = 50;
            this.mDownloadFolderTextBox.Name = "mDownloadFolderTextBox";
            this.mDownloadFolderTextBox.Size = new System.Drawing.Size(291, 21);
            this.mDownloadFolderTextBox.TabIndex = 21;
            this.mDownloadFolderTextBox.Visible = false;
            this.mDownloadFolderTextBox.TextChanged += new System.EventHandler(this.mDownloadFolderTextBox_TextChanged);
            // 
            // mDownloadLinkLabel
            // 
            this.mDownloadLinkLabel.AutoSize = true;
            this.mDownloadLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mDownloadLinkLabel.Location = new System.Drawing.Point(311, 401);
            this.mDownloadLinkLabel.MaximumSize = new System.Drawing.Size(144, 0);
            this.mDownloadLinkLabel.Name = "mDownloadLinkLabel";
            this.mDownloadLinkLabel.Size = new System.Drawing.Size(49, 15);
            this.mDownloadLinkLabel.TabIndex = 8;
            this.mDownloadLinkLabel.TabStop = true;
            this.mDownloadLinkLabel.Text = "Default ";
            this.mDownloadLinkLabel.Visible = false;
            this.mDownloadLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mDownloadLinkLabel_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(392, 375);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 15);
            this.label1.TabIndex = 30;
            this.label1.Text = "Selected share download folder:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.label1.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(50, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(405, 37);
            this.label3.TabIndex = 34;
            this.label3.Text = "Can\'t find the Sharing Circle you are looking for? Check your invitation and log i" +
    "n at share.gartelix.example to add other E-mail addresses (in the Settings menu).";
            this.label3.Visible = false;
            // 
            // mLinkAddEmailAddress
            // 
            this.mLinkAddEmailAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLinkAddEmailAddress.LinkArea = new System.Windows.Forms.LinkArea(112, 32);
            this.mLinkAddEmailAddress.Location = new System.Drawing.Point(48, 7);
            this.mLinkAddEmailAddress.Name = "mLinkAddEmailAddress";
            this.mLinkAddEmailAddress.Size = new System.Drawing.Size(433, 35);
            this.mLinkAddEmailAddress.TabIndex = 45;
            this.mLinkAddEmailAddress.TabStop = true;
            this.mLinkAddEmailAddress.Text = "Can\'t find the Sharing Circle you are looking for? Your invitation may have gone " +
    "to a different E-mail address: Link other E-mail addresses here.";
            this.mLinkAddEmailAddress.UseCompatibleTextRendering = true;
            this.mLinkAddEmailAddress.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mLinkAddEmailAddress_LinkClicked);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(49, 351);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(343, 20);
            this.label4.TabIndex = 46;
            this.label4.Text = "Temporary layout... New design in BETA...";
            // 
            // SubscribeConfigPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.Controls.Add(this.label4);
            this.Controls.Add(this.mLinkAddEmailAddress);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.mDownloadFolderTextBox);
            this.Controls.Add(this.mDownloadPhotosCheckbox);
            this.Controls.Add(this.mDownloadVideosCheckbox);
            this.Controls.Add(this.mNoSharesLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mShareTreeView);
            this.Controls.Add(this.mFilterButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mDownloadLinkLabel);
            this.Controls.Add(this.mDisplayTextBox);
            this.Name = "SubscribeConfigPanel";
            this.Size = new System.Drawing.Size(538, 403);
            this.Load += new System.EventHandler(this.SubscribeProviderConfigPanel_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
