/*
 * Builds and refreshes the local gallery state of the auto-share monitor and starts its background
 * work. Server calls fetch a share's file digest or recipient list, and the response is turned
 * into gallery objects or recipient rows in the gallery database. LoadAndUpdateGalleryDB opens or
 * creates the SQLite gallery database, replays its stored users, comments, tags, ratings, files
 * and circles into GalleryCacheManager, and stamps each engine message sink's GUID onto its share.
 * The replay order matters: per-file comments, tags and ratings must be in the cache before files
 * read them, and files must be cached before circles ask for their file lists. Other members start
 * worker threads, read the run-at-startup registry flag, and seed the backup rules file on first
 * run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Permissions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using System.Web.Security;
using System.Runtime.InteropServices;

using DevComponents.DotNetBar;

using Microsoft.Win32;

using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.Providers;
using Galvilix.Interop;
using Galvilix.Utility;

using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : Form
    {
        #region Private Methods

        /// <summary>
        /// Downloads the digest of one shared circle and appends one GalleryFileInfo per digest
        /// entry to galleryFileList. If the response is empty or its status is not valid, the list
        /// is left untouched. Network or parse exceptions are not caught here and reach the caller.
        /// </summary>
        private void GetSharingCirclesFileListFromServer(GallerySharingCircle gsc, List<GalleryFileInfo> galleryFileList)
        {
            // The owner and share name identify the share on the server; the owner, name and
            // ShareId are also copied onto every built item.
            string share_owner = gsc.ShareSummaryInfo.share_owner;
            string share_name = gsc.ShareSummaryInfo.share_name;
            long userid = gsc.UserId;
            long shareid = gsc.ShareId;
            string responseStr = string.Empty;

            // The client is disposed before parsing, so the connection is released even when
            // parsing the response is slow.
            using (WebClientManager wcm = new WebClientManager())
            {
                wcm.IsTimoutIncreased = true;
                // Allows up to 120000 ms, two minutes, for the digest request.
                wcm.SetInitialTimeout(120000);
                responseStr = wcm.DoGetShareDigest(share_owner, share_name, 0, 3);
            }

            if (!string.IsNullOrEmpty(responseStr))
            {
                ResponseParser responseParserObj = new ResponseParser(responseStr);
                if (responseParserObj != null)
                {
                    if (responseParserObj.isValidStatus())
                    {
                        // Only a non-empty digest list produces items; a list that is null or has
                        // zero entries adds nothing.
                        List<FileDigest> fileDigestList = responseParserObj.getFileDigest(true);
                        string commentMessage = string.Empty;

                        if (fileDigestList != null && fileDigestList.Count > 0)
                        {
                            // Seconds since the Unix epoch: whole milliseconds divided by 1000
                            // with integer division, so 1,700 ms gives 1. It is taken once, and
                            // every file from this call gets the same value, the fetch time.
                            UInt64 timestamp = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;

                            // The three tables are allocated once and cleared for every file, so
                            // each file only ever sees its own comments, tags and ratings.
                            Hashtable commentTable = new Hashtable();
                            Hashtable tagTable = new Hashtable();
                            Hashtable ratingTable = new Hashtable();

                            foreach (FileDigest digestObj in fileDigestList)
                            {
                                List<GalleryCommentInfo> galleryCommentList = new List<GalleryCommentInfo>();
                                List<GalleryTagInfo> galleryTagList = new List<GalleryTagInfo>();
                                List<GalleryRatingInfo> galleryRatingList = new List<GalleryRatingInfo>();

                                commentMessage = string.Empty;
                                commentTable.Clear();
                                tagTable.Clear();
                                ratingTable.Clear();

                                GalleryFileInfo galleryItem = new GalleryFileInfo();
                                // The unique name is built from owner, share and server file name,
                                // in the same way LoadOrUpdateSharingCirclesListFromCache rebuilds
                                // it for files loaded from the database.
                                galleryItem.UniqueFileName = GenerateUniqueFileId(share_owner, share_name, digestObj.file_name);

                                // The caption becomes both Subject and Title further down.
                                commentMessage = digestObj.caption;

                                //--------------------------------------

                                List<FileComment> commentList = digestObj.comments;
                                // Table keys start at 0 and advance only for entries that are
                                // kept, so they run 0 to n-1 with no gaps.
                                int ix = 0;
                                foreach (FileComment commentObj in commentList)
                                {
                                    // Slot layout shared with tags and ratings: [0] person name,
                                    // [1] timestamp, [2] comment text, [3] user name. For each
                                    // slot the short-named field wins and the long-named one is
                                    // used only when the short one is null or empty.
                                    string[] commentArr = new string[4];
                                    if (!string.IsNullOrEmpty(commentObj.pn))
                                    {
                                        commentArr[0] = commentObj.pn;
                                    }
                                    else
                                    {
                                        commentArr[0] = commentObj.person_name;
                                    }
                                    if (!string.IsNullOrEmpty(commentObj.ts))
                                    {
                                        commentArr[1] = commentObj.ts;
                                    }
                                    else
                                    {
                                        commentArr[1] = commentObj.timestamp;
                                    }
                                    if (!string.IsNullOrEmpty(commentObj.c))
                                    {
                                        commentArr[2] = commentObj.c;
                                    }
                                    else
                                    {
                                        commentArr[2] = commentObj.text;
                                    }
                                    if (!string.IsNullOrEmpty(commentObj.un))
                                    {
                                        commentArr[3] = commentObj.un;
                                    }
                                    else
                                    {
                                        commentArr[3] = commentObj.user_name;
                                    }
                                    // A comment with no text in either field is dropped. For three
                                    // comments whose second has empty text, the table gets keys 0
                                    // and 1 only.
                                    if (!string.IsNullOrEmpty(commentArr[2]))
                                    {
                                        commentTable[ix++] = commentArr;
                                    }
                                }

                                //--------------------------------------

                                List<FileTag> tagList = digestObj.tags;
                                // The counter is reset so tag keys also start from 0.
                                ix = 0;
                                foreach (FileTag tagObj in tagList)
                                {
                                    // Same four-slot layout as comments, with slot [2] holding the
                                    // tag text taken from t or tag.
                                    string[] tagArr = new string[4];
                                    if (!string.IsNullOrEmpty(tagObj.pn))
                                    {
                                        tagArr[0] = tagObj.pn;
                                    }
                                    else
                                    {
                                        tagArr[0] = tagObj.person_name;
                                    }
                                    if (!string.IsNullOrEmpty(tagObj.ts))
                                    {
                                        tagArr[1] = tagObj.ts;
                                    }
                                    else
                                    {
                                        tagArr[1] = tagObj.timestamp;
                                    }
                                    if (!string.IsNullOrEmpty(tagObj.t))
                                    {
                                        tagArr[2] = tagObj.t;
                                    }
                                    else
                                    {
                                        tagArr[2] = tagObj.tag;
                                    }
                                    if (!string.IsNullOrEmpty(tagObj.un))
                                    {
                                        tagArr[3] = tagObj.un;
                                    }
                                    else
                                    {
                                        tagArr[3] = tagObj.user_name;
                                    }
                                    // Tags with no text are skipped, as with comments.
                                    if (!string.IsNullOrEmpty(tagArr[2]))
                                    {
                                        tagTable[ix++] = tagArr;
                                    }
                                }

                                //--------------------------------------

                                List<FileRating> ratingList = digestObj.ratings;
                                // The counter is reset so rating keys also start from 0.
                                ix = 0;
                                foreach (FileRating ratingObj in ratingList)
                                {
                                    // Slot [2] holds the rating points as a string, from p or
                                    // point; it is converted to a double when the rating object is
                                    // built.
                                    string[] ratingArr = new string[4];
                                    if (!string.IsNullOrEmpty(ratingObj.pn))
                                    {
                                        ratingArr[0] = ratingObj.pn;
                                    }
                                    else
                                    {
                                        ratingArr[0] = ratingObj.person_name;
                                    }
                                    if (!string.IsNullOrEmpty(ratingObj.ts))
                                    {
                                        ratingArr[1] = ratingObj.ts;
                                    }
                                    else
                                    {
                                        ratingArr[1] = ratingObj.timestamp;
                                    }
                                    if (!string.IsNullOrEmpty(ratingObj.p))
                                    {
                                        ratingArr[2] = ratingObj.p;
                                    }
                                    else
                                    {
                                        ratingArr[2] = ratingObj.point;
                                    }
                                    if (!string.IsNullOrEmpty(ratingObj.un))
                                    {
                                        ratingArr[3] = ratingObj.un;
                                    }
                                    else
                                    {
                                        ratingArr[3] = ratingObj.user_name;
                                    }
                                    if (!string.IsNullOrEmpty(ratingArr[2]))
                                    {
                                        ratingTable[ix++] = ratingArr;
                                    }
                                }

                                //--------------------------------------

                                galleryItem.FileLocalPath = digestObj.file_name;
                                // The server file name may carry a path. For
                                // "albums\trip\photo.jpg", FileName is "photo.jpg", FileExtension
                                // is ".jpg" and FileLocalPath keeps the full string.
                                galleryItem.FileName = Path.GetFileName(digestObj.file_name);
                                galleryItem.FilePathcode = digestObj.pathcode;
                                galleryItem.FileExtension = Path.GetExtension(digestObj.file_name);
                                galleryItem.FileType = FindFileType(galleryItem.FileName);
                                galleryItem.ShareId = shareid;
                                galleryItem.ShareName = share_name;
                                galleryItem.ShareOwnerName = share_owner;
                                galleryItem.Subject = commentMessage;
                                galleryItem.Title = commentMessage;
                                // The thumbnail and full file URLs are built from the configured
                                // gallery base URL plus the digest pathcode. The full URL also
                                // appends the bare file name, giving
                                // base/getfile/{pathcode}/photo.jpg.
                                galleryItem.ThumbUrl = string.Format("{0}/pre_thumb/{1}", ConfigManager.Instance.Gallery_Base_Url, digestObj.pathcode);
                                galleryItem.SourceUrl = string.Format("{0}/getfile/{1}/{2}", ConfigManager.Instance.Gallery_Base_Url, digestObj.pathcode, galleryItem.FileName);
                                // New items start as not thumbnail-downloaded and already
                                // uploaded; LoadOrUpdateSharingCirclesListFromCache later
                                // downloads full images only for items whose IsThumbnail is 1.
                                galleryItem.IsThumbnail = 0;
                                galleryItem.IsUploaded = 1;
                                if (userid != 0L)
                                {
                                    galleryItem.UserId = userid;
                                }
                                else
                                {
                                    galleryItem.UserId = 0L;
                                }
                                galleryItem.Author = digestObj.uploader;
                                galleryItem.Timestamp = timestamp.ToString();
                                // The comment list is attached before it is filled; it is the same
                                // list object that is filled below and assigned again.
                                galleryItem.GalleryCommentInfo = galleryCommentList;

                                //----Fileinfo related enrichment -------------
                                if (commentTable != null && commentTable.Count > 0)
                                {
                                    foreach (DictionaryEntry entry in commentTable)
                                    {
                                        string[] commentArr = entry.Value as string[];

                                        GalleryCommentInfo galleryCommentInfo = new GalleryCommentInfo();
                                        // The avatar path follows the {user}_small.jpg naming
                                        // under GalleryCache\Avatar, the same file
                                        // LoadOrUpdateSharingCirclesListFromCache asks
                                        // GenerateAvatarCacheImage to produce for each known user.
                                        galleryCommentInfo.AvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, string.Format(@"GalleryCache\Avatar\{0}_small.jpg", commentArr[3]));
                                        galleryCommentInfo.FullName = commentArr[0];
                                        galleryCommentInfo.ShareName = share_name;
                                        galleryCommentInfo.ShareOwner = share_owner;
                                        galleryCommentInfo.Timestamp = commentArr[1];
                                        galleryCommentInfo.UserName = commentArr[3];
                                        galleryCommentInfo.Commenttext = commentArr[2];
                                        galleryCommentList.Add(galleryCommentInfo);
                                    }
                                }

                                galleryItem.GalleryCommentInfo = galleryCommentList;

                                //-----------------------------------
                                if (tagTable != null && tagTable.Count > 0)
                                {
                                    foreach (DictionaryEntry entry in tagTable)
                                    {
                                        string[] tagArr = entry.Value as string[];

                                        GalleryTagInfo tagObj = new GalleryTagInfo();
                                        // Tag avatars point at the same per-user small avatar file
                                        // as comments.
                                        tagObj.AvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, string.Format(@"GalleryCache\Avatar\{0}_small.jpg", tagArr[3]));
                                        tagObj.FullName = tagArr[0];
                                        tagObj.Timestamp = tagArr[1];
                                        tagObj.TagText = tagArr[2];
                                        tagObj.UserName = tagArr[3];
                                        tagObj.ShareName = share_name;
                                        tagObj.ShareOwner = share_owner;
                                        galleryTagList.Add(tagObj);
                                    }
                                }

                                galleryItem.GalleryTagInfo = galleryTagList;

                                //-----------------------------------

                                if (ratingTable != null && ratingTable.Count > 0)
                                {
                                    foreach (DictionaryEntry entry in ratingTable)
                                    {
                                        string[] ratingArr = entry.Value as string[];

                                        GalleryRatingInfo ratingObj = new GalleryRatingInfo();
                                        // Rating avatars use the same per-user small avatar file.
                                        ratingObj.UserAvatar = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, string.Format(@"GalleryCache\Avatar\{0}_small.jpg", ratingArr[3]));
                                        ratingObj.ShareName = share_name;
                                        ratingObj.ShareOwner = share_owner;
                                        ratingObj.FullName = ratingArr[0];
                                        ratingObj.Timestamp = ratingArr[1];
                                        ratingObj.UserName = ratingArr[3];
                                        // The point string is parsed with the current culture;
                                        // text that is not numeric throws FormatException, which
                                        // leaves this method and stops the remaining files.
                                        ratingObj.RatingValue = Convert.ToDouble(ratingArr[2]);
                                        galleryRatingList.Add(ratingObj);
                                    }
                                }
                                galleryItem.GalleryRatingInfo = galleryRatingList;
                                // An item is added even when it has no comments, tags or ratings;
                                // its three lists are then empty rather than null.
                                galleryFileList.Add(galleryItem);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fetches the invitation recipients of one circle and stores each recipient in the gallery
        /// database through the call that does not update the cache. Any exception is logged with
        /// the share name and swallowed, so one failing share does not stop a caller looping over
        /// several.
        /// </summary>
        private void AddToGalleryDBWithShareRecipientsFromServer(GallerySharingCircle gsc, IGalleryDB galleryDB)
        {
            List<ShareRecipient> shareReceipientList = null;
            string share_name = gsc.ShareSummaryInfo.share_name;
            string share_owner = gsc.ShareSummaryInfo.share_owner;
            long shareid = gsc.ShareId;

            string tmpShareName = string.Empty;
            string responseStr = string.Empty;
            try
            {
                // Keeps the status text short. A name of up to 10 characters is shown whole; a
                // longer one shows only its last 9 characters after "..". "SummerHolidayPics" (17
                // characters) gives start index 8 and "lidayPics".
                if (share_name.Length <= 10)
                {
                    tmpShareName = "Migrating members of " + share_name;
                    SetStatusMessage(tmpShareName, 69, 100);
                    // Pumps pending window messages so the status text is painted while this runs
                    // on the UI thread.
                    Application.DoEvents();
                }
                else
                {
                    int ix = share_name.Length - 9;
                    string trucShareName = share_name.Substring(ix, 9).Trim();
                    tmpShareName = "Migrating members of .." + trucShareName;
                    SetStatusMessage(tmpShareName, 69, 100);
                    Application.DoEvents();
                }

                using (WebClientManager wcm = new WebClientManager())
                {
                    wcm.IsTimoutIncreased = true;
                    // Recipient lookups get a 30000 ms, thirty-second, initial timeout, shorter
                    // than the digest fetch.
                    wcm.SetInitialTimeout(30000);
                    responseStr = wcm.DoGetShareInvitationInfo(share_owner, share_name, 3);
                }

                if (!string.IsNullOrEmpty(responseStr))
                {
                    ResponseParser responseParserObj = new ResponseParser(responseStr);
                    if (responseParserObj != null)
                    {
                        if (responseParserObj.isValidStatus())
                        {
                            shareReceipientList = responseParserObj.getShareRecipients();
                            if (shareReceipientList != null && shareReceipientList.Count > 0)
                            {
                                // Each recipient is stamped with the local share id, name and
                                // owner before it is stored, so rows can later be matched to
                                // circles by shareId, as LoadOrUpdateSharingCirclesListFromCache
                                // does.
                                foreach (ShareRecipient shareRecipient in shareReceipientList)
                                {
                                    shareRecipient.shareId = shareid;
                                    shareRecipient.share_name = share_name;
                                    shareRecipient.share_owner = share_owner;

                                    galleryDB.AddShareRecipientInfoWithoutUpdatingCache(shareRecipient);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                DBG.ERROR("### AutoShareMonitorShell::AddToGalleryDBWithShareRecipientsFromServer() - Failed to migrate recipients for share " + share_name);
                DBG.ERROR("### AutoShareMonitorShell::AddToGalleryDBWithShareRecipientsFromServer() - Error: " + err.Message);
            }
        }

        /// <summary>
        /// Reads the RunAtStartup value under the configured per-user registry key and mirrors it
        /// to the tray menu check and, when present, to the main window.
        /// </summary>
        private void UpdateRunAtStartupCheckmarks()
        {
            try
            {
                // Defaults to false when the key does not exist.
                bool run_state = false;
                using (RegistryKey runkey = Registry.CurrentUser.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]))
                {
                    if (runkey != null)
                    {
                        // A missing value reads as "False". A value stored as a non-string
                        // registry type fails the cast and is only logged, and the menu item is
                        // then left unchanged.
                        string value = (string)runkey.GetValue("RunAtStartup", false.ToString());
                        if (value != null && value != string.Empty)
                        {
                            // Convert.ToBoolean accepts "True" or "False" in any case; other text
                            // throws and is logged by the catch below.
                            run_state = Convert.ToBoolean(value);
                            DBG.INFO("RunAtStartup = " + run_state.ToString());
                        }
                        runkey.Close();
                    }
                }

                mRunStartupMenuItem.Checked = run_state;
                // The main window is optional here, so the check is only forwarded once it exists.
                if (mGartelixMain != null)
                {
                    mGartelixMain.UpdateRunAtStartupCheck(run_state);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.Message + " " + e.StackTrace);
            }
        }

        #endregion // Private Methods

        #region Public Methods

        /// <summary>
        /// Start-up sequence for sharing: subscription plan for the configured user, then the XMPP
        /// client, then the auto-join and share-feed threads, in that order.
        /// </summary>
        public void InitializeShareActivities()
        {
            DBG.INFO("Get Subscription Plan Info");
            GetSubscriptionPlanInfo(ConfigManager.Instance.UserName);

            DBG.INFO("Load Xmpp Client");
            LoadXmppClient();

            InitializeAutoJoinShareThread();
            InitializeShareFeedRssThreads();

            Application.DoEvents();
        }

        /// <summary>
        /// Starts the server-sync and avatar-download workers, each with argument 1.
        /// BackgroundWorker throws InvalidOperationException if either is still running, so this
        /// must not be called again before they finish.
        /// </summary>
        public void InitializeBackgroundSyncThread()
        {
            mBackgroundServerSync.RunWorkerAsync(1);
            mBackgroundAvatarDownloader.RunWorkerAsync(1);
            Application.DoEvents();
        }

        public void ShowTutorialVideos(IWin32Window parent)
        {
            // The user setting defaults to "True", so the tutorial shows until the setting is
            // stored as false. A value that is not a boolean string throws here, and this method
            // does not catch it.
            bool showTutorialScreen = Convert.ToBoolean(ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.ConfigUser, "Setting", "ShowTutorialScreen", bool.TrueString));
            if (showTutorialScreen)
            {
                TutorialDlg.RunTutorial(parent);
            }
        }

        /// <summary>
        /// Seeds BackupRules.xml only on first run; when the file already exists nothing is read or
        /// written.
        /// </summary>
        public void InitializeRulesFile()
        {
            try
            {
                if (!File.Exists(ConfigManager.Instance.AppDataPath("BackupRules.xml")))
                {
                    // The provider is looked up by a fixed GUID in the providers config; its Name
                    // selects the provider-specific default rules file.
                    RegisteredProvider provider = RegisteredProvider.GetRegisteredProvider(ConfigManager.Instance.PathToConfig("providers"), new Guid("65A93041-ECCC-4AF3-B252-0DA99AF6F11A"));
                    ProcessingRules rules = new ProcessingRules();

                    string providerRulesFileName = string.Format("config\\{0}.DefaultRules.xml", provider.Name);
                    string providerRulesFilePath = ConfigManager.Instance.PathToConfig(providerRulesFileName);

                    // Provider-specific defaults, config\{Name}.DefaultRules.xml, win over the
                    // generic config\DefaultRules.xml.
                    if (File.Exists(providerRulesFilePath))
                    {
                        rules.ReadXml(providerRulesFilePath);
                    }
                    else
                    {
                        rules.ReadXml(ConfigManager.Instance.PathToConfig("config\\DefaultRules.xml"));
                    }

                    rules.AcceptChanges();

                    // The defaults are merged into the manager's live rule set, and the merged set
                    // is what gets saved.
                    ProcessingRulesHelper.AddRules(ProcessingRulesManager.Instance.Rules, rules);

                    // The rules file is written only as the last step, so any failure before it
                    // leaves the file absent and a later call tries again.
                    ProcessingRulesManager.Instance.SafeSave(ConfigManager.Instance.AppDataPath("BackupRules.xml"));
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        /// <summary>
        /// True once LoadAndUpdateGalleryDB has assigned a database, false if opening or creating
        /// it failed.
        /// </summary>
        public bool IsGalleryDbLoaded
        {
            get
            {
                return (mGalleryDB != null);
            }
        }
        /// <summary>
        /// Opens Gallery.db3 from the app data folder, or creates it when missing, then records
        /// every engine message sink's GUID against its owner and share, both in the database and
        /// in the cache.
        /// </summary>
        public void LoadAndUpdateGalleryDB()
        {
            mGalleryDBPath = ConfigManager.Instance.AppDataPath("Gallery.db3");
            if (File.Exists(mGalleryDBPath))
            {
                try
                {
                    // The false flag opens an existing file. Only this branch replays the database
                    // into the cache, because a newly created database holds nothing to load.
                    mGalleryDB = GallerySqlFactory.Instance.GetGalleryDB(mGalleryDBPath, "sqlite", false);
                    LoadOrUpdateSharingCirclesListFromCache();
                }
                catch (Exception e)
                {
                    DBG.WARNING("Trying to open " + mGalleryDBPath + ": " + e.ToString());
                }
            }
            else
            {
                try
                {
                    // The true flag creates the database file.
                    mGalleryDB = GallerySqlFactory.Instance.GetGalleryDB(mGalleryDBPath, "sqlite", true);
                }
                catch (Exception e)
                {
                    DBG.WARNING("Trying to create " + mGalleryDBPath + ": " + e.ToString());
                }
            }

            try
            {
                IMessageSinkController[] msinkControllerArr = AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers();
                // The job list is emptied here and not refilled; CheckAndLoadJobInfo rebuilds it
                // from the same controllers.
                this.mSharingCirclesJobList.Clear();
                foreach (IMessageSinkController controller in msinkControllerArr)
                {
                    Guid id = controller.GetMessageSinkId();
                    string ownerName = controller.GetProvider().GetOwnerName();
                    string shareName = controller.GetProvider().GetShareName();

                    // If neither open nor create succeeded, mGalleryDB is null, this call throws,
                    // and the error is logged by the catch below.
                    mGalleryDB.UpdateShareGuid(id, ownerName, shareName);
                    GalleryCacheManager.Instance.UpdateShareGuid(id, ownerName, shareName);
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        /// <summary>
        /// Writes straight through to the gallery database, so it needs LoadAndUpdateGalleryDB to
        /// have succeeded first.
        /// </summary>
        public void UpdateShareSummary(Guid shareGuid, string shareOwner, string shareName, ShareSummary summary)
        {
            this.mGalleryDB.UpdateShareSummary(shareGuid, shareOwner, shareName, summary);
        }

        /// <summary>
        /// Returns the live list, not a copy; later calls to CheckAndLoadJobInfo clear and refill
        /// the same instance the caller holds.
        /// </summary>
        public ShareJobInfoList GetExistingSharingCirclesJobList()
        {
            return this.mSharingCirclesJobList;
        }

        /// <summary>
        /// Rebuilds the job list with one entry per engine message sink, keyed by owner and share
        /// name.
        /// </summary>
        public void CheckAndLoadJobInfo()
        {
            IMessageSinkController[] msinkControllerArr = AutoShareShell.Instance.Facade.GetEngineController().EnumMessageSinkControllers();
            this.mSharingCirclesJobList.Clear();
            foreach (IMessageSinkController controller in msinkControllerArr)
            {
                Guid id = controller.GetMessageSinkId();
                string ownerName = controller.GetProvider().GetOwnerName();
                string shareName = controller.GetProvider().GetShareName();

                // An entry is added only when the list does not already map this owner and share
                // to the same id, so a second controller with the same pair and id is skipped.
                if (id != this.mSharingCirclesJobList.GetJobGuid(ownerName, shareName))
                {
                    ShareJobInfo jobInfoObj = new ShareJobInfo(shareName, ownerName, id);
                    this.mSharingCirclesJobList.Add(jobInfoObj);
                }
            }
        }

        public string GetShareJobGuid(string shareOwner, string shareName)
        {
            // Falls back to the text of Guid.Empty when the lookup throws; the error is only
            // logged.
            string guid = Guid.Empty.ToString();
            try
            {
                guid = mSharingCirclesJobList.GetJobGuid(shareOwner, shareName).ToString();
            }
            catch (Exception e)
            {
                DBG.ERROR(e.Message);
            }
            return guid;
        }

        /// <summary>
        /// Builds a cached thumbnail synchronously on the calling thread, and only when the cache
        /// file is not already on disk.
        /// </summary>
        public void GenerateThumbnailCacheImage(string fileGalleryPath, string fileCachePath)
        {
            if ((!File.Exists(fileCachePath)))
            {
                GalleryCacheManager.Instance.GenerateGalleryCacheImage(fileGalleryPath, fileCachePath);
            }
        }

        /// <summary>
        /// Starts one new thread per call to build the avatar images, unless the main avatar file
        /// exists and bOverwrite is false. The thread is not marked as background, so a running
        /// download keeps the process alive until it ends.
        /// </summary>
        public void GenerateAvatarCacheImage(string profileImagePath, string avatarImageUrl, string avatarImagePath, string avatarSmallImagePath, string userAvatarPath, string memberAvatarPath, bool bOverwrite)
        {
            if ((!File.Exists(avatarImagePath)) || bOverwrite)
            {
                // The six paths are packed in the exact order StartAvatarCacheImageDownloadThread
                // unpacks them by index.
                object[] avatarParam = { profileImagePath, avatarImageUrl, avatarImagePath, avatarSmallImagePath, userAvatarPath, memberAvatarPath };

                ParameterizedThreadStart AvatarCacheImageDownloadThreadStart = new ParameterizedThreadStart(StartAvatarCacheImageDownloadThread);
                Thread AvatarCacheImageDownloadThread = new Thread(AvatarCacheImageDownloadThreadStart);
                AvatarCacheImageDownloadThread.Start(avatarParam);
            }
        }

        /// <summary>
        /// Thread entry point: unpacks the six avatar paths and asks the cache manager to build the
        /// avatar images. Exceptions are caught and logged at INFO level, because an unhandled
        /// exception on this thread would end the process.
        /// </summary>
        private void StartAvatarCacheImageDownloadThread(object param)
        {
            try
            {
                if (param != null)
                {
                    object[] avatarParam = (object[])param;
                    GalleryCacheManager.Instance.GenerateAvatarFrameImageURL((string)avatarParam[0], (string)avatarParam[1], (string)avatarParam[2], (string)avatarParam[3], (string)avatarParam[4], (string)avatarParam[5]);
                }
            }
            catch (Exception exc)
            {
                DBG.INFO(exc.ToString());
            }
        }

        /// <summary>
        /// Replays the whole gallery database into GalleryCacheManager, then starts full-image
        /// downloads for circles that ask for them. Any exception stops the replay where it
        /// happened and is logged.
        /// </summary>
        private void LoadOrUpdateSharingCirclesListFromCache()
        {
            try
            {
                List<GalleryUserInfo> galleryUserInfoList = mGalleryDB.GetGalleryUserInfo();
                List<GallerySharingCircle> sharingCirclesList = mGalleryDB.GetGallerySharingCircle();
                List<ShareRecipient> shareRecipientList = mGalleryDB.GetShareRecipientList();
                List<GalleryCommentInfo> commentList = mGalleryDB.GetGalleryCommentList();
                List<GalleryTagInfo> tagList = mGalleryDB.GetGalleryTagList();
                List<GalleryRatingInfo> ratingList = mGalleryDB.GetGalleryRatingList();
                // Circles the user deleted are kept in mSharingCircleDeleted for the rest of the
                // shell to use.
                mSharingCircleDeleted = mGalleryDB.GetUserDeletedSharingCircles();

                if (shareRecipientList != null && shareRecipientList.Count > 0)
                {
                    // The cache's recipient list is replaced only when the database holds at least
                    // one recipient.
                    GalleryCacheManager.Instance.ShareRecipientList = shareRecipientList;
                }

                if (galleryUserInfoList != null && galleryUserInfoList.Count > 0)
                {
                    foreach (GalleryUserInfo userInfo in galleryUserInfoList)
                    {
                        // Each user gets a fresh unique id on every load, so these ids are not
                        // stable between runs.
                        userInfo.UniqueName = GetNextUniqueId();
                        // UserId 0 marks the owner's own record; every other user is added as a
                        // member.
                        if (userInfo.UserId == 0)
                        {
                            GalleryCacheManager.Instance.AddOwnerInfo(userInfo);
                        }
                        else
                        {
                            GalleryCacheManager.Instance.AddUserInfo(userInfo);
                        }
                        string profileImagePath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format(@"Avatar\{0}.jpg", userInfo.UserName));
                        string userImageSmallPath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format(@"GalleryCache\Avatar\{0}_small.jpg", userInfo.UserName));
                        string userImageMemberPath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format(@"GalleryCache\Avatar\{0}_member.jpg", userInfo.UserName));
                        // bOverwrite is true, so every user's avatar images are rebuilt on each
                        // load, one thread per user. An empty string is passed for the user avatar
                        // path.
                        this.GenerateAvatarCacheImage(profileImagePath, userInfo.AvatarImageURL, userInfo.AvatarImagePath, userImageSmallPath, string.Empty, userImageMemberPath, true);
                    }
                }

                if (commentList != null && commentList.Count > 0)
                {
                    foreach (GalleryCommentInfo commentInfo in commentList)
                    {
                        // Comments are cached by file id first, because the file loop below reads
                        // the per-file comment lists from the cache.
                        GalleryCacheManager.Instance.AddFileCommentInfo(commentInfo.Fileid, commentInfo);
                        Application.DoEvents();
                    }
                }
                //-----------------------------------

                if (tagList != null && tagList.Count > 0)
                {
                    foreach (GalleryTagInfo tagInfo in tagList)
                    {
                        // Tags are cached by file id for the same reason as comments.
                        GalleryCacheManager.Instance.AddFileTagInfo(tagInfo.Fileid, tagInfo);
                        Application.DoEvents();
                    }
                }
                //-----------------------------------

                if (ratingList != null && ratingList.Count > 0)
                {
                    foreach (GalleryRatingInfo ratingInfo in ratingList)
                    {
                        // Ratings are cached by file id before any file reads them.
                        GalleryCacheManager.Instance.AddFileRatingInfo(ratingInfo.Fileid, ratingInfo);
                        Application.DoEvents();
                    }
                }
                //-----------------------------------

                List<GalleryFileInfo> galleryFileInfoList = mGalleryDB.GetGalleryFileInfoList();
                if (galleryFileInfoList != null && galleryFileInfoList.Count > 0)
                {
                    foreach (GalleryFileInfo galleryFileInfoObj in galleryFileInfoList)
                    {
                        galleryFileInfoObj.UniqueFileName = GenerateUniqueFileId(galleryFileInfoObj.ShareOwnerName, galleryFileInfoObj.ShareName, galleryFileInfoObj.FileLocalPath);
                        // Each file's comment, tag and rating lists are looked up by FileId in the
                        // cache filled above. A file with no entries gets whatever the lookup
                        // returns for a missing key.
                        galleryFileInfoObj.GalleryCommentInfo = (List<GalleryCommentInfo>)(GalleryCacheManager.Instance.GetFileCommentList()[galleryFileInfoObj.FileId]);
                        galleryFileInfoObj.GalleryTagInfo = (List<GalleryTagInfo>)(GalleryCacheManager.Instance.GetFileTagList()[galleryFileInfoObj.FileId]);
                        galleryFileInfoObj.GalleryRatingInfo = (List<GalleryRatingInfo>)(GalleryCacheManager.Instance.GetFileRatingList()[galleryFileInfoObj.FileId]);

                        // Files must be in the cache before the circle loop, which reads each
                        // circle's files back through GetShareFilesList.
                        GalleryCacheManager.Instance.AddShareFileInfo(galleryFileInfoObj);
                        Application.DoEvents();
                    }
                }
                //-----------------------------------

                if (sharingCirclesList != null && sharingCirclesList.Count > 0)
                {
                    // The filter options are turned into their integer value as text, because the
                    // circle's filter_type is stored as a string and compared against that text.
                    string downloadFilter = Convert.ToInt32(AutoDownloadFilterOptions.DownloadThumbnailImage).ToString();
                    string downloadFilterFull = Convert.ToInt32(AutoDownloadFilterOptions.DownloadFullImage).ToString();

                    foreach (GallerySharingCircle gsc in sharingCirclesList)
                    {
                        // Circle and summary share the same fresh unique id.
                        gsc.UniqueName = GetNextUniqueId();
                        ShareSummary summaryObj = gsc.ShareSummaryInfo;
                        summaryObj.UniqueName = gsc.UniqueName;

                        // Recipients are matched to a circle by shareId, the id
                        // AddToGalleryDBWithShareRecipientsFromServer stamps onto each recipient
                        // before storing it.
                        summaryObj.recipients = shareRecipientList.FindAll(delegate(ShareRecipient recip)
                        {
                            return (recip.shareId == gsc.ShareId);
                        });

                        // As with users, UserId 0 marks a circle the user owns, and any other
                        // value a circle the user belongs to.
                        if (gsc.UserId == 0)
                        {
                            GalleryCacheManager.Instance.AddOwnerSharingCircle(gsc, summaryObj);
                        }
                        else
                        {
                            GalleryCacheManager.Instance.AddUserSharingCircle(gsc, summaryObj);
                        }

                        // Circles whose filter is DownloadFullImage fetch the full image for
                        // each file already flagged IsThumbnail == 1.
                        if (gsc.ShareSummaryInfo.filter_type == downloadFilterFull)
                        {
                            // Nothing is downloaded when the database held no files, even if the
                            // circle asks for full images.
                            if (galleryFileInfoList != null && galleryFileInfoList.Count > 0)
                            {
                                List<GalleryFileInfo> shareFilesList = GalleryCacheManager.Instance.GetShareFilesList(gsc.ShareId);

                                if (shareFilesList != null && shareFilesList.Count > 0)
                                {
                                    foreach (GalleryFileInfo galleryFileInfoObj in shareFilesList)
                                    {
                                        if (galleryFileInfoObj.IsThumbnail == 1)
                                        {
                                            DoDownloadFullImage(galleryFileInfoObj);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DBG.ERROR("LoadOrUpdateSharingCirclesListFromCache" + e.ToString());
            }
        }
        #endregion // Public Methods
    }
}
