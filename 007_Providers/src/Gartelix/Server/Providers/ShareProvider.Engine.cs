/*
 * Publishes local files to an online share and downloads the share's RSS feed items into a local
 * folder, as one backup provider. Config copies settings from mConfig into fields, builds the
 * filter table and, for upload plans, turns the share id into a full RSS URL. Uploads run through
 * BackupAFile, which can resize images to a temporary file before sending them via the
 * HttpFileStore that CreateFileStore builds. Downloads start in GetRSSPollMessages, which turns
 * feed items into DownloadFile messages with an Autoshare-scheme path. Backup routes by that
 * scheme, and DoDownloadFile checks that the target path stays inside mDownloadFolder, downloads
 * to a temporary file, embeds tags and moves the file into place. The counters and
 * mFilesPublishedList are shared by AddToTotalFiles, BackupAFile, Backup and
 * ClearProcessedFileInfo to track how many files are queued and how many are done.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Globalization;
using System.Collections;
using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.Utility;
using Galvilix.DataClad.Providers;
using System.Web;

namespace Gartelix.Server.Providers
{
    public partial class ShareProvider : BackupProviderBase
    {
        private string PROFILE_IMAGE = "profileImage.jpg";

        /// <summary>
        /// Base address for the HttpFileStore. It is read from AutoShareSettingsManager in Config
        /// and read again after the server configuration is refreshed in GetRSSPollMessages.
        /// </summary>
        private string mServerUrl;
        private string mUserId;
        private string mUserName;
        /// <summary>
        /// After Config, an upload plan holds a full http(s) RSS URL here. Other plans keep the
        /// configured value, and GetRSSPollMessages rebuilds a URL when that value has no slash.
        /// </summary>
        private string mShareId;
        private string mShareName;
        private string mShareOwner;
        /// <summary>
        /// Root folder for every download. IsPathInFolder checks each computed target path against
        /// it, so files that come from the feed can't be written elsewhere.
        /// </summary>
        private string mDownloadFolder;
        private string mDownloadUrl;
        /// <summary>
        /// Filter key/value strings from ConstructFilter, passed unchanged to every RSS poll.
        /// </summary>
        private Hashtable mFilter;

        /// <summary>
        /// Replaced by a new instance on every Config call. Config must therefore run before
        /// GetRSSPollMessages, or this is still null when the poll starts.
        /// </summary>
        private RSSFeedPoll mRSSFeedPoll;

        /// <summary>
        /// These invite fields are sent only in the share-creation request made by
        /// CreatePlanOnServer.
        /// </summary>
        private string mInviteEmailList;
        private string mInviteSubject;
        private string mInviteMessage;
        private Boolean mInviteSendACopy;
        private Boolean mPrivateShare;
        /// <summary>
        /// Read by GetCreatePlanOnServer. SetCreatePlanOnServer writes it back to the instance
        /// settings under the same key that Config reads.
        /// </summary>
        private Boolean mHadPlanCreatedOnServer;
        /// <summary>
        /// Chooses what each polled message points at: the full-size enclosure for the recent
        /// modes, or a thumbnail URL otherwise.
        /// </summary>
        private AutoDownloadFilterOptions mAutoDownloadOptions;

        /// <summary>
        /// In the shown code only the value "screen" has an effect, which is to shrink images
        /// before upload. It starts empty, and Config assigns only non-null values, so the Equals
        /// calls in BackupAFile never run on null.
        /// </summary>
        private string mPhotoUploadSize;
        private string mVideoUploadSize;
        private ImageResizer mImageResizer;

        /// <summary>
        /// Lowercase extensions with a leading dot, as the constructor normalizes them, so they can
        /// be compared directly with Path.GetExtension output.
        /// </summary>
        private string[] mImageExtensions;

        /// <summary>
        /// The processed counters rise only on success. The total counters rise as messages are
        /// queued in AddToTotalFiles. All four return to zero in ClearProcessedFileInfo.
        /// </summary>
        private int mProcessedUploadFiles;
        private int mProcessedDownloadFiles;
        private int mTotalUploadFiles;
        private int mTotalDownloadFiles;
        /// <summary>
        /// Maps a file path to a bool. A missing entry means the path was never queued, false means
        /// queued or in progress, and true means uploaded. AddToTotalFiles uses this to avoid
        /// counting one pending file twice.
        /// </summary>
        private Hashtable mFilesPublishedList;
        /// <summary>
        /// Set when a PubFile or MetadataChangePubFile message is counted. HasNewFiles returns it
        /// until ClearProcessedFileInfo resets it.
        /// </summary>
        private bool mNewFilesPublished;

        /// <summary>
        /// Successful downloads in Backup set an entry to true for the message path.
        /// </summary>
        private Hashtable mFilesSubscribedList;
        private bool mNewSubscribedFiles;

        /// <summary>
        /// Cached copy of the instance's LastUpdateTime setting. An empty value means it has not
        /// been loaded yet or has never been stored.
        /// </summary>
        private string mLastBackupTime;

        #region Metadata 
        private Hashtable mMetaDataChangedList;
        #endregion
        /// <summary>
        /// Every string field that later code compares with Equals starts out empty rather than
        /// null. The image extension list comes from a known-application lookup by a fixed type id.
        /// </summary>
        public ShareProvider(string Id)
            : base(Id)
        {
            // Stays the empty-GUID string until Config supplies an InstanceID.
            // SetCreatePlanOnServer uses this value to address the settings store.
            mUserId = Guid.Empty.ToString();
            mFilter = new Hashtable();
            mInviteEmailList = string.Empty;
            mInviteSubject = string.Empty;
            mInviteMessage = string.Empty;
            mPhotoUploadSize = string.Empty;
            mVideoUploadSize = string.Empty;
            mImageResizer = new ImageResizer();
            mLastBackupTime = string.Empty;

            //image types
            mImageExtensions = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));

            // The lookup returns wildcard patterns, which are rewritten here. For example, "*.JPG
            // " becomes ".jpg", the same form IsImageFile builds from Path.GetExtension.
            for (int i = 0; i < mImageExtensions.Length; i++)
            {
                mImageExtensions[i] = mImageExtensions[i].Replace("*", "").ToLower().Trim();
            }

            // The published list compares its keys with CultureComparer, while the other two
            // tables use the default key comparison.
            mFilesPublishedList = new Hashtable(new CultureComparer());
            mFilesSubscribedList = new Hashtable();
            mMetaDataChangedList = new Hashtable();
        }

        public override void Init(ProviderInfo info)
        {
            base.Init(info);
        }

        /// <summary>
        /// For each photo filter key found in settings, copies the value as a string from mConfig,
        /// not from settings. mConfig must therefore hold the same keys, as it does after
        /// base.Config. Hashtable.Add throws on a key that is already present, so the target table
        /// must not already hold these keys; Config clears it first. The parameter named mFilter
        /// hides the field of the same name.
        /// </summary>
        private void ConstructPhotoFilter(Hashtable settings, ref Hashtable mFilter)
        {
            if (settings.ContainsKey("PhotoTags"))
            {
                mFilter.Add("PhotoTags", (string)mConfig["PhotoTags"]);
            }

            if (settings.ContainsKey("PhotoTagsEnable"))
            {
                mFilter.Add("PhotoTagsEnable", (string)mConfig["PhotoTagsEnable"]);
            }

            if (settings.ContainsKey("PhotoStarRating"))
            {
                mFilter.Add("PhotoStarRating", (string)mConfig["PhotoStarRating"]);
            }

            if (settings.ContainsKey("PhotoStarRatingEnable"))
            {
                mFilter.Add("PhotoStarRatingEnable", (string)mConfig["PhotoStarRatingEnable"]);
            }

            if (settings.ContainsKey("PhotoCount"))
            {
                mFilter.Add("PhotoCount", (string)mConfig["PhotoCount"]);
            }

            if (settings.ContainsKey("PhotoCountEnable"))
            {
                mFilter.Add("PhotoCountEnable", (string)mConfig["PhotoCountEnable"]);
            }

            if (settings.ContainsKey("PhotoAge"))
            {
                mFilter.Add("PhotoAge", (string)mConfig["PhotoAge"]);
            }

            if (settings.ContainsKey("PhotoAgeEnable"))
            {
                mFilter.Add("PhotoAgeEnable", (string)mConfig["PhotoAgeEnable"]);
            }

            if (settings.ContainsKey("PhotoFileExtensionEnable"))
            {
                mFilter.Add("PhotoFileExtensionEnable", (string)mConfig["PhotoFileExtensionEnable"]);
            }

            if (settings.ContainsKey("PhotoFileExtension"))
            {
                mFilter.Add("PhotoFileExtension", (string)mConfig["PhotoFileExtension"]);
            }

            if (settings.ContainsKey("PhotoFilterLogicEnable"))
            {
                mFilter.Add("PhotoFilterLogicEnable", (string)mConfig["PhotoFilterLogicEnable"]);
            }

            if (settings.ContainsKey("PhotoFilterLogic"))
            {
                mFilter.Add("PhotoFilterLogic", (string)mConfig["PhotoFilterLogic"]);
            }
        }

        /// <summary>
        /// Works the same way as ConstructPhotoFilter for the video keys, and also copies the video
        /// file-size limit and its enable flag.
        /// </summary>
        private void ConstructVideoFilter(Hashtable settings, ref Hashtable mFilter)
        {
            if (settings.ContainsKey("VideoTags"))
            {
                mFilter.Add("VideoTags", (string)mConfig["VideoTags"]);
            }

            if (settings.ContainsKey("VideoTagsEnable"))
            {
                mFilter.Add("VideoTagsEnable", (string)mConfig["VideoTagsEnable"]);
            }

            if (settings.ContainsKey("VideoStarRating"))
            {
                mFilter.Add("VideoStarRating", (string)mConfig["VideoStarRating"]);
            }

            if (settings.ContainsKey("VideoStarRatingEnable"))
            {
                mFilter.Add("VideoStarRatingEnable", (string)mConfig["VideoStarRatingEnable"]);
            }

            if (settings.ContainsKey("VideoCount"))
            {
                mFilter.Add("VideoCount", (string)mConfig["VideoCount"]);
            }

            if (settings.ContainsKey("VideoCountEnable"))
            {
                mFilter.Add("VideoCountEnable", (string)mConfig["VideoCountEnable"]);
            }

            if (settings.ContainsKey("VideoAge"))
            {
                mFilter.Add("VideoAge", (string)mConfig["VideoAge"]);
            }

            if (settings.ContainsKey("VideoAgeEnable"))
            {
                mFilter.Add("VideoAgeEnable", (string)mConfig["VideoAgeEnable"]);
            }

            if (settings.ContainsKey("VideoFileSize"))
            {
                mFilter.Add("VideoFileSize", (string)mConfig["VideoFileSize"]);
            }

            if (settings.ContainsKey("VideoFileSizeEnable"))
            {
                mFilter.Add("VideoFileSizeEnable", (string)mConfig["VideoFileSizeEnable"]);
            }

            if (settings.ContainsKey("VideoFileExtensionEnable"))
            {
                mFilter.Add("VideoFileExtensionEnable", (string)mConfig["VideoFileExtensionEnable"]);
            }

            if (settings.ContainsKey("VideoFileExtension"))
            {
                mFilter.Add("VideoFileExtension", (string)mConfig["VideoFileExtension"]);
            }

            if (settings.ContainsKey("VideoFilterLogicEnable"))
            {
                mFilter.Add("VideoFilterLogicEnable", (string)mConfig["VideoFilterLogicEnable"]);
            }

            if (settings.ContainsKey("VideoFilterLogic"))
            {
                mFilter.Add("VideoFilterLogic", (string)mConfig["VideoFilterLogic"]);
            }
        }

        /// <summary>
        /// Photo keys come first, then video keys. Every key starts with either "Photo" or "Video",
        /// so the two passes can't add the same key twice.
        /// </summary>
        public void ConstructFilter(Hashtable settings, ref Hashtable mFilter)
        {
            ConstructPhotoFilter(settings, ref mFilter);
            ConstructVideoFilter(settings, ref mFilter);
        }

        /// <summary>
        /// Order matters here: base.Config runs first so that mConfig holds the new settings, then
        /// the filter is cleared and rebuilt, the server URLs are refreshed and a new poll object
        /// replaces the old one. Each remaining field changes only when its key is present, so a
        /// setting left out keeps its earlier value.
        /// </summary>
        public override void Config(Hashtable settings)
        {
            base.Config(settings);
            mFilter.Clear();
            ConstructFilter(settings, ref mFilter);
            mServerUrl = AutoShareSettingsManager.Instance.ServerUrl;
            mDownloadUrl = AutoShareSettingsManager.Instance.DownloadUrl;

            mRSSFeedPoll = new RSSFeedPoll();

            if (settings.ContainsKey("InstanceID"))
            {
                mUserId = (string)mConfig["InstanceID"];
            }

            if (settings.ContainsKey("ShareId"))
            {
                mShareId = (string)mConfig["ShareId"];
                // If AutoShareTask is missing, the cast yields null, the comparison fails and the
                // share id is left as it is.
                string preconfigtype = (string)mConfig["AutoShareTask"];
                if (preconfigtype == AutoShareTask.Upload.ToString())
                {
                    string checkhttp = mShareId.ToLower();
                    if (!checkhttp.StartsWith("http://") && !checkhttp.StartsWith("https://"))
                    {
                        if (mShareId.StartsWith("/"))
                            mShareId = mShareId.Substring(1);

                        if (!string.IsNullOrEmpty(ConfigManager.Instance.Gallery_Base_Url))
                        {
                            mShareId = string.Format("{0}/rss/{1}", ConfigManager.Instance.Gallery_Base_Url, mShareId);
                        }
                        else
                        {
                            string base_url = AutoShareSettingsManager.Instance.ServerUrl;
                            // Servers on one fixed public API host map to a fixed share host,
                            // instead of a base taken from the API URL.
                            if (base_url.Contains("api.gartelix.com"))
                            {
                                mShareId = string.Format("{0}/rss/{1}", "http://share.gartelix.com", mShareId);
                            }
                            else
                            {
                                string API_url = string.Empty;
                                if (base_url.EndsWith("/api"))
                                {
                                    API_url = base_url.Substring(0, base_url.Length - 4);
                                }
                                else
                                {
                                    API_url = base_url;
                                }
                                mShareId = string.Format("{0}/rss/{1}", API_url, mShareId);
                            }
                        }

                        // Writing the full URL back to mConfig means later readers of the
                        // configuration see the same value as mShareId.
                        mConfig["ShareId"] = (string)mShareId;
                    }
                }
            }

            if (settings.ContainsKey("ShareUserName"))
            {
                mUserName = (string)mConfig["ShareUserName"];
            }

            if (settings.ContainsKey("ShareName"))
            {
                mShareName = (string)mConfig["ShareName"];
            }

            if (settings.ContainsKey("ShareOwner"))
            {
                mShareOwner = (string)mConfig["ShareOwner"];
            }

            if (settings.ContainsKey("InviteEmailList"))
            {
                mInviteEmailList = (string)mConfig["InviteEmailList"];
            }

            if (settings.ContainsKey("InviteSubject"))
            {
                mInviteSubject = (string)mConfig["InviteSubject"];
            }

            if (settings.ContainsKey("InviteMessage"))
            {
                mInviteMessage = (string)mConfig["InviteMessage"];
            }

            if (settings.ContainsKey("InviteSendACopy"))
            {
                // Convert.ToBoolean accepts "True" or "False" in any case, returns false for null
                // and throws FormatException for any other text. The same holds for the two flags
                // below.
                mInviteSendACopy = Convert.ToBoolean((string)mConfig["InviteSendACopy"]);
            }

            if (settings.ContainsKey("PrivateShare"))
            {
                mPrivateShare = Convert.ToBoolean((string)mConfig["PrivateShare"]);
            }

            if (settings.ContainsKey("HasPlanCreateOnServer"))
            {
                mHadPlanCreatedOnServer = Convert.ToBoolean((string)mConfig["HasPlanCreateOnServer"]);
            }

            // Text that matches none of the three option names leaves mAutoDownloadOptions at its
            // previous value, which is the enum default on first use.
            if (settings.ContainsKey("ConfigAutoDownloadOption"))
            {
                string tmpFilteringOptions = (string)mConfig["ConfigAutoDownloadOption"];
                if (tmpFilteringOptions == AutoDownloadFilterOptions.PopularPhotos.ToString())
                {
                    mAutoDownloadOptions = AutoDownloadFilterOptions.PopularPhotos;
                }
                else if (tmpFilteringOptions == AutoDownloadFilterOptions.RecentPhotos.ToString())
                {
                    mAutoDownloadOptions = AutoDownloadFilterOptions.RecentPhotos;
                }
                else if (tmpFilteringOptions == AutoDownloadFilterOptions.PopularAndRecentPhotos.ToString())
                {
                    mAutoDownloadOptions = AutoDownloadFilterOptions.PopularAndRecentPhotos;
                }
            }

            // The extra null check keeps a key that is present but null from replacing the
            // empty-string default.
            if (settings.ContainsKey("PhotoResize") && mConfig["PhotoResize"] != null)
            {
                mPhotoUploadSize = (string)mConfig["PhotoResize"];
            }

            if (settings.ContainsKey("VideoResize") && mConfig["VideoResize"] != null)
            {
                mVideoUploadSize = (string)mConfig["VideoResize"];
            }

            if (settings.ContainsKey("DownloadFolder"))
            {
                mDownloadFolder = (string)mConfig["DownloadFolder"];
            }


        }

        protected override IFileStore2 CreateFileStore()
        {
            // The store is built from the share id and server URL held at call time, so Config
            // must run before the first connection.
            return new HttpFileStore(mServerUrl, mUserName, mShareId);
        }

        /// <summary>
        /// Compares the trimmed, lowercased extension with the normalized list. A name without an
        /// extension gives an empty string, which matches nothing.
        /// </summary>
        private bool IsImageFile(string fileName)
        {
            bool isImageFile = false;
            string extension = Path.GetExtension(fileName);
            foreach (string type in mImageExtensions)
            {
                if (extension.ToLower().Trim().Equals(type))
                {
                    isImageFile = true;
                    break;
                }
            }

            return isImageFile;
        }

        /// <summary>
        /// The base stop runs first, then any transfers in progress are stopped. If the store is
        /// not an HttpFileStore, the cast yields null and the call throws; that exception is logged
        /// here and not passed on.
        /// </summary>
        public override void Stop(int waitTime)
        {
            base.Stop(waitTime);
            try
            {
                if (mStore != null)
                {
                    HttpFileStore store = mStore as HttpFileStore;
                    store.StopTransfers(); //we need to set the WebClient thread to abort.

                }
            }
            catch (Exception ex)
            {
                DBG.VERBOSE("ShareProvider::Stop - Error stopping store: " + ex.ToString());
            }
        }

        /// <summary>
        /// Uploads one file to the community share and returns true on success. Transfer failures
        /// are rethrown as IOException so that callers see an error. Image files can be replaced by
        /// a screen-size copy held in a temporary file, which is removed in finally.
        /// </summary>
        protected override bool BackupAFile(string fileToBackup, FileInstance inst)
        {
            bool success = false;
            string resizeTempFile = string.Empty;
            bool foundResizedFile = false;

            // Connects lazily, so the first upload creates the store.
            if (mStore == null)
            {
                Connect();
            }

            HttpFileStore store = mStore as HttpFileStore;

            try
            {
                // Marked false (in progress) before the attempt. It turns true only after a
                // successful upload, so a failed file stays marked as pending.
                mFilesPublishedList[fileToBackup] = false;

                string fileName = fileToBackup;

                if (mPhotoUploadSize.Equals("screen") && IsImageFile(fileToBackup))
                {
                    // GetTempFileName creates an empty file at once. The resizer writes into it,
                    // and if resizing fails the original file is uploaded instead.
                    resizeTempFile = Path.GetTempFileName();
                    if (mImageResizer.ResizeImageToScreenSize(fileToBackup, resizeTempFile))
                    {
                        fileName = resizeTempFile;
                        foundResizedFile = true;
                    }
                    else
                    {
                        fileName = fileToBackup;
                    }
                }

                DBG.INFO("PublishProvider::BackupAFile - Publishing " + fileName
                    + " for " + fileToBackup);
                // The upload sends fileName, which may be the resized copy, but inst still
                // describes the original file.
                store.UploadFileToCommunityShare(inst, fileName, false, mShareOwner);
                success = true;

                // The count and the published flag change only after the upload call returns
                // without throwing.
                mProcessedUploadFiles++;
                mFilesPublishedList[fileToBackup] = true;
            }
            catch (ThreadAbortException)
            {
                DBG.INFO("PublishProvider::BackupAFile - Thread aborted; stopping any remaining uploads");
                store.StopTransfers(); //we need to set the WebClient thread to abort.
                success = false;
            }
            catch (System.Net.WebException we) //Fogbugz 10596. Service backup doesn't  show error when server down.
            {
                // The full WebException text is wrapped in an IOException after transfers stop, so
                // callers can treat a server outage like any other upload failure.
                DBG.ERROR("PublishProvider::BackupAFile: Error uploading: " + we.ToString());
                success = false;
                store.StopTransfers();
                throw new IOException(string.Format("Error uploading: {0}", we.ToString()));
            }
            catch (Exception ex)
            {
                // Any other failure is handled the same way: it is logged, transfers are stopped
                // and it is rethrown as IOException.
                DBG.ERROR("PublishProvider::BackupAFile: Error uploading: " + ex.ToString());
                success = false;
                store.StopTransfers();
                throw new IOException(string.Format("Error uploading: {0}", ex.ToString()));
            }
            finally
            {
                // Only a temporary file that received a resized image is deleted. A delete error
                // is only logged, so it can't replace the upload result or the pending exception.
                if (foundResizedFile)
                {
                    try
                    {
                        File.Delete(resizeTempFile);
                    }
                    catch (Exception)
                    {
                        DBG.ERROR("PublishProvicer::BackupAFile: Error deleting temp file: " + resizeTempFile);
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Same flow as the overload above, except that msg is passed on to the upload call along
        /// with the file.
        /// </summary>
        protected override bool BackupAFile(string fileToBackup, FileInstance inst, Message msg)
        {
            bool success = false;
            string resizeTempFile = string.Empty;
            bool foundResizedFile = false;

            if (mStore == null)
            {
                Connect();
            }

            HttpFileStore store = mStore as HttpFileStore;

            try
            {
                mFilesPublishedList[fileToBackup] = false;

                string fileName = fileToBackup;

                if (mPhotoUploadSize.Equals("screen") && IsImageFile(fileToBackup))
                {
                    resizeTempFile = Path.GetTempFileName();
                    if (mImageResizer.ResizeImageToScreenSize(fileToBackup, resizeTempFile))
                    {
                        fileName = resizeTempFile;
                        foundResizedFile = true;
                    }
                    else
                    {
                        fileName = fileToBackup;
                    }
                }

                DBG.INFO("PublishProvider::BackupAFile - Publishing " + fileName
                    + " for " + fileToBackup);
                store.UploadFileToCommunityShare(inst, fileName, false, mShareOwner, msg);
                success = true;

                mProcessedUploadFiles++;
                mFilesPublishedList[fileToBackup] = true;
            }
            catch (ThreadAbortException)
            {
                DBG.INFO("PublishProvider::BackupAFile - Thread aborted; stopping any remaining uploads");
                store.StopTransfers(); //we need to set the WebClient thread to abort.
                success = false;
            }
            catch (System.Net.WebException we) //Fogbugz 10596. Service backup doesn't  show error when server down.
            {
                DBG.ERROR("PublishProvider::BackupAFile: Error uploading: " + we.ToString());
                success = false;
                store.StopTransfers();
                throw new IOException(string.Format("Error uploading: {0}", we.ToString()));
            }
            catch (Exception ex)
            {
                DBG.ERROR("PublishProvider::BackupAFile: Error uploading: " + ex.ToString());
                success = false;
                store.StopTransfers();
                throw new IOException(string.Format("Error uploading: {0}", ex.ToString()));
            }
            finally
            {
                if (foundResizedFile)
                {
                    try
                    {
                        File.Delete(resizeTempFile);
                    }
                    catch (Exception)
                    {
                        DBG.ERROR("PublishProvicer::BackupAFile: Error deleting temp file: " + resizeTempFile);
                    }
                }
            }

            return success;
        }

        #region Metadata
        /// <summary>
        /// Writes every tag and the rating into the local JPEG file. A failed write sets the result
        /// to false but doesn't stop the remaining writes. An exception also gives false. A missing
        /// file returns true without writing anything.
        /// </summary>
        private bool UpdateMetaData(string fileLocalPath, RssItem rssItem)
        {
            bool ret = true;
            try
            {
                if (File.Exists(fileLocalPath))
                {
                    // ParseTags splits the feed item's tag text into separate keywords, and each
                    // one is written separately.
                    string[] tagsArray = TaggingHelper.ParseTags(rssItem.Tags);
                    foreach (string tag in tagsArray)
                    {
                        if (!TagEmbedder.WriteKeywordJPEG(fileLocalPath, tag))
                        {
                            ret = false;
                        }
                    }
                    if (!TagEmbedder.WriteRatingJPEG(fileLocalPath, rssItem.Ratings))
                    {
                        ret = false;
                    }
                }
            }
            catch (Exception)
            {
                ret = false;
            }
            return ret;
        }
        #endregion Metadata

        /// <summary>
        /// Returns false only when the local file exists, the feed's MediaUpdateTime is newer than
        /// the manifest's last metadata update, and writing the tags in place worked. In every
        /// other case it returns true and the file is downloaded. Example: a manifest time of 100
        /// and a MediaUpdateTime of "150" update the tags and skip the download; "90" returns true.
        /// </summary>
        private bool NeedToDownload(Message msg)
        {
            bool result = true;
            RssItem rssItem = null;
            string downloadFolder = mDownloadFolder;

            // Creates the download root as a side effect, so later path checks and writes have a
            // folder to resolve against.
            if (!System.IO.Directory.Exists(downloadFolder))
            {
                System.IO.Directory.CreateDirectory(downloadFolder);
            }
            // Message names arrive URL-encoded, so "a%20b.jpg" becomes "a b.jpg" on disk.
            string localFileFullPath = Path.Combine(downloadFolder, HttpUtility.UrlDecode(msg.Name));

            if (!string.IsNullOrEmpty(msg.MetaData))
            {
                rssItem = RssReader.getRssItem(msg.MetaData);
            }
            // Items that name an uploader go into a subfolder named after that uploader under the
            // download root.
            if (rssItem != null && rssItem.Uploader != null)
            {
                downloadFolder = Path.Combine(downloadFolder, rssItem.Uploader);
                localFileFullPath = Path.Combine(downloadFolder, HttpUtility.UrlDecode(msg.Name));
            }

            // A path that leaves the download root gets no metadata work and returns true.
            // DoDownloadFile has already rejected such paths before it calls this method.
            if (!IsPathInFolder(mDownloadFolder, downloadFolder) || !IsPathInFolder(mDownloadFolder, localFileFullPath))
            {
                return result;
            }

            if (File.Exists(localFileFullPath))
            {
                // Convert.ToInt64 and Convert.ToDateTime below are not inside a try, so a
                // non-numeric update time or a bad pubdate throws out of this method.
                long mtime = mManifest.GetLastMetadataUpdate(localFileFullPath);
                if (rssItem != null && rssItem.MediaUpdateTime != "0" && !string.IsNullOrEmpty(msg.MetaData) &&
                    mtime < Convert.ToInt64(rssItem.MediaUpdateTime))
                {
                    bool ok = UpdateMetaData(localFileFullPath, rssItem);
                    if (ok)
                    {
                        UpdateFileMetadata(localFileFullPath, Convert.ToInt64(rssItem.MediaUpdateTime), rssItem.Uploader);
                        result = false;

                        // If the manifest has no instance for the decoded title and pubdate yet,
                        // one is added with the message's time, so later polls see the file as
                        // known.
                        if (!mManifest.InstanceExists(HttpUtility.UrlDecode(rssItem.Title),
                            Convert.ToDateTime(rssItem.Pubdate)))
                        {
                            FileInstance curInst = GetNewFileInstance(localFileFullPath);
                            curInst.LastWriteTimeUtc = msg.LastUpdatedTime; //match with message
                            UpdateManifest(curInst);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, trims trailing separators and compares them
        /// ordinally, ignoring case. Example: folder C:\Dl accepts C:\Dl and C:\Dl\x\a.jpg. It
        /// rejects C:\Dl2\a.jpg, because the prefix must be "C:\Dl\". It also rejects
        /// C:\Dl\..\b.jpg, which resolves to C:\b.jpg.
        /// </summary>
        private static bool IsPathInFolder(string folder, string path)
        {
            string baseFull = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return string.Equals(full, baseFull, StringComparison.OrdinalIgnoreCase) ||
                full.StartsWith(baseFull + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Records an existing local file in the manifest with a fresh checksum, marks it as
        /// selected and then raises the restore notice. Any exception returns false without that
        /// notice.
        /// </summary>
        public override bool RestoreFileToManifest(IProvider provider, Message msg)
        {
            bool success = true;

            try
            {
                FileInstance fileInstance = GetNewFileInstance(msg.Path);
                string checksum = FileChecksum.Calculate(msg.Path);

                fileInstance.Checksum = checksum;

                UpdateManifest(fileInstance);
                AddSelectedFileToManifest(msg.Path);

                RestoreLocalFileEventArgs args = new RestoreLocalFileEventArgs(provider, msg);

                DoNotify(args);
            }
            catch (Exception e)
            {
                success = false;

                //if there is an error, don't DoNotify so the plan doesn't auto-close for this

                DBG.ERROR(e.ToString());
            }
            return success;
        }

        /// <summary>
        /// Downloads one feed item into the download folder and returns a ResultCode. A path that
        /// escapes the folder gives PROV_CANT_ACCESS_FILE. An item whose metadata NeedToDownload
        /// just refreshed in place gives PROV_DATA_NO_CHANGE. Once the start notice is sent, a
        /// completion notice follows with the final code.
        /// </summary>
        protected override ResultCode DoDownloadFile(Message msg)
        {
            ResultCode resultCode = ResultCode.PROV_SUCCESS;
            HttpFileStore store = mStore as HttpFileStore;
            RssItem rssItem = null;
            string metaDataTimeStamp = string.Empty;

            string downloadFolder = mDownloadFolder;

            if (!System.IO.Directory.Exists(downloadFolder))
            {
                System.IO.Directory.CreateDirectory(downloadFolder);
            }

            // Combining with an empty string returns the folder unchanged, so this is the root
            // folder joined with the decoded name.
            string localFileFullPath = Path.Combine(Path.Combine(downloadFolder, ""),
                HttpUtility.UrlDecode(msg.Name));

            if (!string.IsNullOrEmpty(msg.MetaData))
            {
                rssItem = RssReader.getRssItem(msg.MetaData);
            }

            if (rssItem != null && rssItem.Uploader != null)
            {
                downloadFolder = Path.Combine(downloadFolder, rssItem.Uploader);
                localFileFullPath = Path.Combine(downloadFolder,
                    HttpUtility.UrlDecode(msg.Name));
            }

            // Three cases are rejected: a subfolder outside the root (for example an uploader of
            // ".."), a file outside the root (a name such as "..\x.jpg"), and a path equal to the
            // root itself, as an empty name gives.
            if (!IsPathInFolder(mDownloadFolder, downloadFolder) ||
                !IsPathInFolder(mDownloadFolder, localFileFullPath) ||
                string.Equals(Path.GetFullPath(mDownloadFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    Path.GetFullPath(localFileFullPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar),
                    StringComparison.OrdinalIgnoreCase))
            {
                return ResultCode.PROV_CANT_ACCESS_FILE;
            }

            // The early returns above and here send no start or completion notice.
            if (!NeedToDownload(msg))
            {
                return ResultCode.PROV_DATA_NO_CHANGE;
            }

            // The URI built here, with scheme "Autoshare" and host "gartelix", is used only for
            // the start notification.
            UriBuilder uri = new UriBuilder();
            uri.Scheme = "Autoshare";
            uri.Host = "gartelix";
            uri.Path = string.Format("{0}", msg.Name);

            BackupStartedEventArgs args = new BackupStartedEventArgs(uri.ToString(), resultCode,
                "Download Started", msg);

            DoNotify(args);

            // The leading slash of the URI's local path is removed. For example, a path of
            // "/dir/a.jpg" becomes "dir/a.jpg", the form the store's DownloadFile receives.
            Uri sourceUri = new Uri(msg.Path);

            string localPathString = sourceUri.LocalPath.Substring(1);

            try
            {
                // The download goes to a temporary file first, so a partial transfer never
                // replaces the existing local copy.
                string tempFile = Path.GetTempFileName();

                bool success = store.DownloadFile(localPathString, tempFile, msg.Name, (long)msg.Size, msg);

                if (success)
                {
                    if (File.Exists(tempFile))
                    {
                        // Only the root folder was created earlier. An uploader subfolder may not
                        // exist yet, and File.Move needs it.
                        if (!System.IO.Directory.Exists(downloadFolder))
                        {
                            System.IO.Directory.CreateDirectory(downloadFolder);
                        }

                        // The size is read from the downloaded file before any tags are embedded.
                        // The Length check below uses it to spot an empty download.
                        FileInstance checkDownload = GetNewFileInstance(tempFile);
                        // Tags and rating are written into the temporary file before it is moved,
                        // so the final file appears with its metadata already in place.
                        if (rssItem != null && rssItem.MediaUpdateTime != "0" &&
                            !string.IsNullOrEmpty(msg.MetaData))
                        {
                            #region Metadata
                            //If temporary download file has tags, embed it to file header for JPG file
                            if (!string.IsNullOrEmpty(rssItem.Tags))
                            {
                                string[] tagsArray = TaggingHelper.ParseTags(rssItem.Tags);
                                foreach (string tag in tagsArray)
                                {
                                    success = TagEmbedder.WriteKeywordJPEG(tempFile, tag);
                                }
                            }

                            //If temporary download file has ratings, embed it to file header for JPG file
                            if (!string.IsNullOrEmpty(rssItem.Ratings))
                            {
                                success = TagEmbedder.WriteRatingJPEG(tempFile, rssItem.Ratings);
                            }
                            #endregion Metadata
                        }

                        // An empty download counts as an access failure. The temporary file is
                        // deleted and the existing local file is left as it was.
                        if (checkDownload.Length > 0)
                        {
                            // File.Move fails if the target exists. The delete of
                            // localFileFullPath just before makes the move possible.
                            if (File.Exists(localFileFullPath))
                            {
                                File.Delete(localFileFullPath);
                            }
                            File.Move(tempFile, localFileFullPath);
                            // The manifest entry gets the message's update time, not the file's
                            // own timestamp, so later comparisons match the feed's time.
                            FileInstance curInst = GetNewFileInstance(localFileFullPath);
                            curInst.LastWriteTimeUtc = msg.LastUpdatedTime; //match with message
                            UpdateManifest(curInst);
                            UpdateFileMetadata(localFileFullPath, Convert.ToInt64(rssItem.MediaUpdateTime), rssItem.Uploader);

                            ShareUtility.SetPubDate(localFileFullPath, msg.LastUpdatedTime);
                            metaDataTimeStamp = rssItem.MediaUpdateTime;
                        }
                        else
                        {
                            resultCode = ResultCode.PROV_CANT_ACCESS_FILE;
                            File.Delete(tempFile);
                        }

                        // When the media update time is missing or "0", the item's UTC pubdate is
                        // used instead as the timestamp reported in the completion notice.
                        if (metaDataTimeStamp == string.Empty || metaDataTimeStamp == "0")
                        {
                            metaDataTimeStamp = rssItem.PubdateUTC;
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Stops the store's transfers so they end along with this thread, and reports the
                // download as failed.
                DBG.INFO("SubscribeProvider::DoDownloadFile - Thread aborted; stopping any remaining downloads");
                store.StopTransfers(); //we need to set the WebClient thread to abort.
                resultCode = ResultCode.PROV_CANT_ACCESS_FILE;
            }
            catch (Exception)
            {
                store.StopTransfers();
                resultCode = ResultCode.PROV_CANT_ACCESS_FILE;
            }

            #region Metadata
            DownloadNotifyParam notifyParam = new DownloadNotifyParam(mShareName, mShareOwner,
                localFileFullPath, string.Empty, metaDataTimeStamp, msg);
            #endregion Metadata

            // The path in the notice uses the raw msg.Name, so it differs from localFileFullPath
            // when the name contains percent escapes.
            BackupCompletedEventArgs be = new BackupCompletedEventArgs(
                Path.Combine(downloadFolder, msg.Name),
                resultCode, "Download Completed", notifyParam);

            DoNotify(be);

            return resultCode;
        }

        public override bool GetCreatePlanOnServer()
        {
            DBG.VERBOSE("GetCreatePlanOnServer: " + mHadPlanCreatedOnServer);

            return mHadPlanCreatedOnServer;
        }

        /// <summary>
        /// Persists the flag under "ProviderSettings"/"HasPlanCreateOnServer", the same key that
        /// Config reads back into this field.
        /// </summary>
        public override void SetCreatePlanOnServer(bool create)
        {
            mHadPlanCreatedOnServer = create;
            DBG.VERBOSE("SetCreatePlanOnServer: " + mHadPlanCreatedOnServer);
            InstanceManager.Instance.SaveSettingStr(mUserId, "ProviderSettings", "HasPlanCreateOnServer",
                 create.ToString());
        }

        /// <summary>
        /// Sends a share-creation request with a 60-second initial timeout and returns true only
        /// when the response parser reports a valid status. A private share sends "0" for the
        /// visibility flag and a public share sends "1". The send-a-copy flag goes as 0 or 1. A 302
        /// response is handled like any other failure and returns false.
        /// </summary>
        public override bool CreatePlanOnServer()
        {
            bool retStatus = false;

            DBG.INFO(string.Format("Call CreateShare : {0} {1} {2} {3} {4} {5} {6}", ConfigManager.Instance.UserName,
                ConfigManager.Instance.ConsumerKey, mShareId, mInviteEmailList, mInviteSubject,
                mInviteMessage, Convert.ToInt16(mInviteSendACopy)));

            string response = string.Empty;
            using (WebClientManager wcm = new WebClientManager()) //Fogbugz 13021. Web Client Manager is used.
            {
                #region Change API URL
                //Fogbugz:13413 Use API URL during plan generation, instead of config URL
                wcm.IsTimoutIncreased = true;
                wcm.SetInitialTimeout(60000);
                response = wcm.DoCreateShare(ConfigManager.Instance.ClientEmail, mShareId, string.Empty,
                    mInviteEmailList, mInviteSubject, mInviteMessage, "1",
                    mPrivateShare ? "0" : "1",
                    (int)(Convert.ToInt16(mInviteSendACopy)), string.Empty, string.Empty,
                    string.Empty, true, false, 3);
                #endregion
            }
            ResponseParser parser = new ResponseParser(response);
            if (parser != null)
            {
                if (parser.isValidStatus() == false)
                {
                    //in case of 302
                    if (parser.getCode() == "302")
                    {
                        retStatus = false; //Not fixed to true, because of download issue. Fixed in backupcore, for checking existing plan's subscribe or upload problem. 
                    }
                }
                else
                {
                    if (parser.isValidStatus() == true)
                    {
                        retStatus = true;
                    }
                }
            }
            return retStatus;
        }


        /// <summary>
        /// Polls the share's RSS feed and turns each new item into a DownloadFile message. On a
        /// FormatException it reloads the server configuration and tries once more. It also loads
        /// or stores the instance's last-update time.
        /// </summary>
        public override ArrayList GetRSSPollMessages(string rss_url)
        {
            ArrayList msgs = new ArrayList();
            bool downloadFromSharePage = false;
            if (string.IsNullOrEmpty(rss_url))
            {
                rss_url = mShareId;
            }

            // An id with no slash is not a URL, so the feed address is rebuilt from the download
            // URL and the encoded owner and share name. For example, owner "owner name" and share
            // "Trip" give "<downloadUrl>/rss/owner+name/Trip".
            if (!rss_url.Contains("/"))
            {
                rss_url = string.Format("{0}/rss/{1}/{2}", mDownloadUrl,
                    HttpUtility.UrlEncode(mShareOwner),
                    HttpUtility.UrlEncode(mShareName));
                downloadFromSharePage = true;
            }


            //fix defect #6493 -- seem to not receive any notifications 
            if ((rss_url == null) || (rss_url == string.Empty))
                return msgs;

            try
            {
                // The poll holds the items it finds. They are taken out by the
                // HasItemsRemaining/GetNextRssItem loop further down.
                mRSSFeedPoll.GetNewRssItems(rss_url, mDownloadFolder, mManifest, mFilter, downloadFromSharePage);
            }
            catch (System.FormatException rse) //Fix for Bug#14185 - Manifest instance is created with current date. Printing this format exception here for traceback.
            {
                try
                {
                    // Retry path: fetch the server configuration, apply it, and if it is accepted,
                    // refresh both URLs and poll again once with the rebuilt share URL. Errors
                    // during the retry are swallowed.
                    HttpConnect client = new HttpConnect(AutoShareSettingsManager.Instance.ServerUrl);
                    string serverConfigurationResponse = string.Empty;
                    using (WebClientManager wcm = new WebClientManager()) //Fogbugz 13021. Web Client Manager is used.
                    {
                        wcm.SetInitialTimeout(60000);
                        wcm.IsTimoutIncreased = true;
                        //Gets server configuration from sync server, to break the dependency of server configuration with api.gartelix.com/config
                        serverConfigurationResponse = wcm.DoGetServerConfiguration(3);
                    }
                    if (!string.IsNullOrEmpty(serverConfigurationResponse))
                    {

                        bool isCorrectConfiguration = client.ConfigureServerConfiguration(serverConfigurationResponse);
                        if (isCorrectConfiguration)
                        {
                            mServerUrl = AutoShareSettingsManager.Instance.ServerUrl;
                            mDownloadUrl = AutoShareSettingsManager.Instance.DownloadUrl;
                            rss_url = string.Format("{0}/rss/{1}/{2}", mDownloadUrl,
                                HttpUtility.UrlEncode(mShareOwner),
                                HttpUtility.UrlEncode(mShareName));
                            mRSSFeedPoll.GetNewRssItems(rss_url, mDownloadFolder, mManifest, mFilter, downloadFromSharePage);
                        }
                    }
                    else
                    {
                        DBG.ERROR(rse.Message);
                    }
                }
                catch { }

            }
            catch (Exception ex)
            {
                // Other failures are only logged. The method goes on and returns whatever items
                // the poll still holds.
                DBG.ERROR(ex.ToString());
            }

            //Fogbugz 13084 - ShareProvider.LastUpdated not being set for ShareProvider
            if (!mNewSubscribedFiles && mLastBackupTime.Equals(string.Empty))
            {
                try
                {
                    mLastBackupTime = InstanceManager.Instance.GetSettingStr(mInstanceID, "Instance", "LastUpdateTime", string.Empty);
                }
                catch
                {
                    mLastBackupTime = string.Empty;
                }
                if (!mLastBackupTime.Equals(string.Empty))
                {
                    mNewSubscribedFiles = true;
                }
            }
            else
            {
                mNewSubscribedFiles = true;
            }

            // When the poll has nothing left, the feed already exists and no time was ever stored,
            // the current time is saved in the invariant general date/time format. The
            // LastUpdateTime setting is then never left empty after the first pass.
            if (!mRSSFeedPoll.HasItemsRemaining() && mRSSFeedPoll.AlreadyExists && mLastBackupTime.Equals(string.Empty))
            {
                //Fogbugz 13084 - ShareProvider.LastUpdated not being set for ShareProvider
                if (mLastBackupTime.Equals(string.Empty))
                {
                    try
                    {
                        mLastBackupTime = InstanceManager.Instance.GetSettingStr(mInstanceID, "Instance", "LastUpdateTime", string.Empty);
                    }
                    catch { mLastBackupTime = string.Empty; }
                    if (mLastBackupTime.Equals(string.Empty))
                    {
                        mLastBackupTime = DateTime.Now.ToString("G", CultureInfo.InvariantCulture);
                        InstanceManager.Instance.SaveSettingStr(mInstanceID, "Instance", "LastUpdateTime", mLastBackupTime);
                    }
                }
            }


            // Each message gets a new id, this provider's instance id and an empty rule. Its
            // Autoshare-scheme path is what makes IsDownloadFile and Backup treat it as a
            // download.
            while (mRSSFeedPoll.HasItemsRemaining())
            {
                RssItem rssItem = mRSSFeedPoll.GetNextRssItem();

                DBG.VERBOSE(string.Format("SubscribeProvider::GetRSSPollMessages - Creating Message for {0}", rssItem.Xml));

                Message message = new Message();
                message.Provider = new Guid(mInstanceID);
                message.Rule = Guid.Empty;

                UriBuilder uri = new UriBuilder();
                uri.Scheme = "Autoshare";
                uri.Host = "gartelix";

                // The recent modes point at the full enclosure. Other modes point at the
                // thumbnail, and a 100-pixel thumbnail path is raised to the 500 size, so
                // ".../thumb/100/a.jpg" becomes ".../thumb/500/a.jpg".
                if (mAutoDownloadOptions == AutoDownloadFilterOptions.RecentPhotos
                    || mAutoDownloadOptions == AutoDownloadFilterOptions.PopularAndRecentPhotos)
                {
                    uri.Path = string.Format("{0}", rssItem.Enclosure.Url);
                }
                else
                {
                    string tnUrl = rssItem.ThumbnailUrls;
                    if (tnUrl.Contains("/thumb/100/"))
                    {
                        tnUrl = tnUrl.Replace("/thumb/100/", "/thumb/500/");
                    }
                    uri.Path = tnUrl;
                }
                message.Path = uri.ToString();
                message.MessageID = Guid.NewGuid();
                message.Name = rssItem.Title;
                message.Size = (ulong)rssItem.Enclosure.Length;

                message.Type = Message.MessageTypes.DownloadFile;
                // Convert.ToDateTime parses with the current culture. A malformed pubdate throws
                // out of this method, since this loop is not inside a try.
                message.LastUpdatedTime = Convert.ToDateTime(rssItem.Pubdate);
                // The raw item XML travels with the message. NeedToDownload and DoDownloadFile
                // parse it back with RssReader.getRssItem.
                message.MetaData = rssItem.Xml;

                msgs.Add(message);
            }

            return msgs;
        }

        /// <summary>
        /// Uses the branding's large upload icon when there is one, otherwise the embedded folder
        /// image. GetManifestResourceStream returns null when the resource name is not found.
        /// </summary>
        public override Stream GetImageStream()
        {
            Branding brand = Branding.Instance;
            Stream iconStrem = brand.GetImageStream(Branding.ImageType.UpIconLarge); //48x48
            if (iconStrem == null)
            {
                Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
                iconStrem = thisExe.GetManifestResourceStream(@"Gartelix.Server.Providers.folder-48x48.png");
            }

            return iconStrem;
        }

        /// <summary>
        /// All four credentials must be non-empty before anything is transferred. The thrown
        /// message lists the empty ones, for example "...empty: AccessToken AccessTokenSecret ".
        /// </summary>
        public override Galvilix.DataClad.Providers.ResultCode Backup(Message msg)
        {

            ResultCode retVal = ResultCode.PROV_SUCCESS;

            if ((ConfigManager.Instance.ConsumerKey == string.Empty) ||
                (ConfigManager.Instance.ConsumerSecret == string.Empty) ||
                (ConfigManager.Instance.AccessToken == string.Empty) ||
                (ConfigManager.Instance.AccessTokenSecret == string.Empty))
            {
                string authenticationIssue = "Authentication is required. The following fields are empty: ";

                if (ConfigManager.Instance.ConsumerKey == string.Empty)
                    authenticationIssue += "ConsumerKey ";
                if (ConfigManager.Instance.ConsumerSecret == string.Empty)
                    authenticationIssue += "ConsumerSecret ";
                if (ConfigManager.Instance.AccessToken == string.Empty)
                    authenticationIssue += "AccessToken ";
                if (ConfigManager.Instance.AccessTokenSecret == string.Empty)
                    authenticationIssue += "AccessTokenSecret ";

                retVal = ResultCode.PROV_AUTHENTICATION_FAILED;
                throw new Exception(authenticationIssue);
            }
            //1. first check if it is from server, so it needs to downloaded from server
            if (IsDownloadFile(msg.Path))
            {
                // Download messages go through DownloadFile. Only PROV_SUCCESS raises the
                // processed count and marks the path as subscribed.
                DBG.VERBOSE(string.Format("SubscribeProvider::Backup - Downloading {0}", msg.Path));
                retVal = DownloadFile(msg);
                if (retVal == ResultCode.PROV_SUCCESS)
                {
                    mProcessedDownloadFiles++;

                    mFilesSubscribedList[msg.Path] = true;
                }
            }
            else
            {
                DBG.VERBOSE(string.Format("PublishProvider::Backup - Uploading {0}", msg.Path));
                try
                {
                    // Upload messages go through the base Backup(string, Message). Any result
                    // other than PROV_SUCCESS becomes an IOException, so on this branch the caller
                    // gets either success or an exception.
                    retVal = Backup(msg.Path, msg);
                }
                catch (Exception ex)
                {
                    DBG.ERROR(string.Format("PublishProvider::Backup - Upload {0} - Msg: {1}", msg.Path, ex.Message));
                    throw;
                }
                if (retVal == ResultCode.PROV_SUCCESS)
                {
                    DBG.INFO("Upload Success");
                }
                else
                {
                    DBG.ERROR("PublishProvider::Backup - Didn't receive successful response when uploading " + msg.Path);
                    throw new IOException(string.Format("Error uploading: {0}", msg.Path));
                }
            }

            return retVal;
        }

        /// <summary>
        /// These four getters return the counters that AddToTotalFiles, BackupAFile and Backup
        /// maintain.
        /// </summary>
        public override int GetProcessedUploadFiles()
        {
            return mProcessedUploadFiles;
        }

        public override int GetProcessedDownloadFiles()
        {
            return mProcessedDownloadFiles;
        }

        public override int GetTotalUploadFiles()
        {
            return mTotalUploadFiles;
        }

        public override int GetTotalDownloadFiles()
        {
            return mTotalDownloadFiles;
        }

        /// <summary>
        /// Starts a new batch of progress counting. The subscribed list and its flag are not reset
        /// here.
        /// </summary>
        public override void ClearProcessedFileInfo()
        {
            mTotalUploadFiles = 0;
            mTotalDownloadFiles = 0;
            mProcessedUploadFiles = 0;
            mProcessedDownloadFiles = 0;
            mFilesPublishedList.Clear();
            mNewFilesPublished = false;
        }

        /// <summary>
        /// Both methods forward to the base class implementation of the same name.
        /// </summary>
        public bool AddSelectedFileToManifest(string filePath)
        {
            return base.AddSelectedFileToManifest(filePath);
        }

        public ArrayList GetSelectedFilesFromManifest()
        {
            return base.GetSelectedFilesFromManifest();
        }

        /// <summary>
        /// Counts one queued message against the download or upload totals, chosen by
        /// IsDownloadFile. A path counts only if it is not already pending (its entry is missing or
        /// true). A DownloadFile message also has to be absent from the manifest. Counting marks
        /// the path as pending (false).
        /// </summary>
        public override void AddToTotalFiles(Message message)
        {
            if (IsDownloadFile(message.Path))
            {
                //account for two mongeys banging on cymbals at the same time,
                // where the total files are zeroed out, but there are still events in the queue (when the plan is Refreshed)
                if (mProcessedDownloadFiles > 0)
                {
                    DBG.VERBOSE("PublishProvider::AddToTotalFiles - Processed Files: " + mProcessedDownloadFiles + " Total Files: " + mTotalDownloadFiles);
                    // A new message after a finished batch resets everything first. Example:
                    // processed 3 of total 3; the next message clears all counters and the
                    // published list, then counts as 1 of 1.
                    if (mProcessedDownloadFiles >= mTotalDownloadFiles)
                    {
                        ClearProcessedFileInfo();
                    }
                }

                if (mFilesPublishedList[message.Path] == null || (bool)mFilesPublishedList[message.Path])
                {
                    if (message.Type == Message.MessageTypes.DownloadFile)
                    {
                        if (!IsFileInManifest(message.Path))
                        {
                            mFilesPublishedList[message.Path] = false;
                            mTotalDownloadFiles++;
                        }
                    }
                    else if (message.Type == Message.MessageTypes.PubFile)
                    {
                        mNewFilesPublished = true;
                        mFilesPublishedList[message.Path] = false;
                        mTotalDownloadFiles++;
                    }
                    else if (message.Type == Message.MessageTypes.MetadataChangePubFile)
                    {
                        mNewFilesPublished = true;
                        mFilesPublishedList[message.Path] = false;
                        mTotalDownloadFiles++;
                    }
                }
            }
            else
            {
                //account for two mongeys banging on cymbals at the same time,
                // where the total files are zeroed out, but there are still events in the queue (when the plan is Refreshed)
                if (mProcessedUploadFiles > 0)
                {
                    DBG.VERBOSE("PublishProvider::AddToTotalFiles - Processed Files: " + mProcessedUploadFiles + " Total Files: " + mTotalUploadFiles);
                    if (mProcessedUploadFiles >= mTotalUploadFiles)
                    {
                        ClearProcessedFileInfo();
                    }
                }

                if (mFilesPublishedList[message.Path] == null || (bool)mFilesPublishedList[message.Path])
                {
                    if (message.Type == Message.MessageTypes.DownloadFile)
                    {
                        if (!IsFileInManifest(message.Path))
                        {
                            mFilesPublishedList[message.Path] = false;
                            mTotalUploadFiles++;
                        }
                    }
                    else if (message.Type == Message.MessageTypes.PubFile)
                    {
                        mNewFilesPublished = true;
                        mFilesPublishedList[message.Path] = false;
                        mTotalUploadFiles++;
                    }
                    else if (message.Type == Message.MessageTypes.MetadataChangePubFile)
                    {
                        mNewFilesPublished = true;
                        mFilesPublishedList[message.Path] = false;
                        mTotalUploadFiles++;
                    }
                }
                else
                {
                    // On the upload side a path that is already pending is still counted again.
                    // The counter is chosen by path prefix rather than by the scheme test used
                    // above.
                    mFilesPublishedList[message.Path] = false;
                    IncrementUploadOrDownloadBasedOffPath(message.Path);
                    if (message.Type == Message.MessageTypes.PubFile)
                    {
                        mNewFilesPublished = true;
                    }
                }
            }
        }

        /// <summary>
        /// Array form of AddToTotalFiles. It acts only when the array is a Message[]. There is no
        /// batch-reset step. With checkMessages false, every message is marked pending and counted
        /// without any test.
        /// </summary>
        public override void AddToTotalFiles(System.Array messages, bool checkMessages)
        {
            if (messages is Message[])
            {
                foreach (Message message in messages)
                {
                    if (checkMessages)
                    {
                        if ((mFilesPublishedList[message.Path] == null || (bool)mFilesPublishedList[message.Path]))
                        {
                            if (message.Type == Message.MessageTypes.DownloadFile)
                            {
                                if (!IsFileInManifest(message.Path))
                                {
                                    mFilesPublishedList[message.Path] = false;
                                    IncrementUploadOrDownloadBasedOffPath(message.Path);
                                }
                            }
                            else
                            {
                                if ((message.Type == Message.MessageTypes.PubFile)
                                    && (mFilesPublishedList[message.Path] == null || (bool)mFilesPublishedList[message.Path]))
                                {
                                    mNewFilesPublished = true;
                                    mFilesPublishedList[message.Path] = false;
                                    IncrementUploadOrDownloadBasedOffPath(message.Path);
                                }
                                else if ((message.Type == Message.MessageTypes.MetadataChangePubFile)
                                    && (mFilesPublishedList[message.Path] == null || (bool)mFilesPublishedList[message.Path]))
                                {
                                    mNewFilesPublished = true;
                                    mFilesPublishedList[message.Path] = false;
                                    IncrementUploadOrDownloadBasedOffPath(message.Path);
                                }
                            }
                        }
                    }
                    else
                    {
                        mFilesPublishedList[message.Path] = false;
                        IncrementUploadOrDownloadBasedOffPath(message.Path);
                        if (message.Type == Message.MessageTypes.PubFile)
                        {
                            mNewFilesPublished = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Paths that start with the fixed lowercase download prefix raise the download total.
        /// Anything else, such as "C:\Photos\a.jpg", raises the upload total. The comparison is
        /// case-sensitive.
        /// </summary>
        private void IncrementUploadOrDownloadBasedOffPath(string path)
        {
            if (path.StartsWith("autoshare://gartelix/"))
            {
                mTotalDownloadFiles++;
            }
            else
            {
                mTotalUploadFiles++;
            }
        }

        public override bool HasNewFiles()
        {
            return mNewFilesPublished;
        }

        /// <summary>
        /// The scheme is compared with "Autoshare" ignoring case. A local path such as "C:\x.jpg"
        /// parses as a file URI and gives false. Text that is not a valid URI throws inside the try
        /// and also gives false.
        /// </summary>
        public override bool IsDownloadFile(string path)
        {
            bool isDownload = false;

            try
            {
                Uri pathUri = new Uri(path);

                if (String.Compare(pathUri.Scheme, "Autoshare", true, CultureInfo.InvariantCulture) == 0)
                {
                    isDownload = true;
                }
            }
            catch
            {
            }

            return isDownload;
        }

        public override ulong GetAvailableSpace()
        {
            ulong availableSpace = 1;

            try
            {
                // Connect runs only when no store exists yet, so this call can create the store.
                if (mStore == null)
                {
                    Connect();
                }

                availableSpace = mStore.GetAvailableSpace();
            }
            catch (Exception)
            {
                availableSpace = 1; //if an exception is reached, return a portion of space so that things move along
            }

            return availableSpace;

        }
    }
}
