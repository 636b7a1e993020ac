using System;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Collections;
using System.Web;
using System.Threading;
using System.ComponentModel;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using Galvilix.Utility;
using Galvilix.Interop;
using Galvilix.DataClad;
using Galvilix.DataClad.UI;
using Galvilix.DataClad.DataAccess;
using Galvilix.BMU;
using Galvilix.BMU.Configuration;

using Gartelix.Client.Gallery;
using Message = Galvilix.DataClad.MessageQueue.Message;

namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : System.Windows.Forms.Form
    {
        /// <summary>
        /// Removes at most one entry from mXmppShareFeedList: the first whose TimeStamp equals
        /// timeStamp, so later entries with the same stamp stay. Any exception is logged and
        /// swallowed.
        /// </summary>
        private void RemoveObjectFromTemporaryShareFeed(long timeStamp)
        {
            try
            {
                // The count test only skips the scan; an empty list would yield no match anyway.
                if (mXmppShareFeedList.Count > 0)
                {
                    ShareFeed item = null;
                    // The match is remembered and removed after the loop rather than inside it,
                    // since the standard .NET collections do not allow changes while foreach is
                    // enumerating them.
                    foreach (ShareFeed shareFeed in mXmppShareFeedList)
                    {
                        if (shareFeed.TimeStamp == timeStamp)
                        {
                            item = shareFeed;
                            break;
                        }
                    }
                    if (item != null)
                    {
                        mXmppShareFeedList.Remove(item);
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Subscribe to a share feed node given the share feed news topic.
        /// </summary>
        /// <param name="news_topic"></param>
        private void SubscribeShareFeed(string news_topic)
        {
            // Subscription is skipped when the topic is already in mXmppShareTopicsList; this
            // method does not add the topic to that list itself. With no XMPP client it does
            // nothing and logs nothing.
            if (!mXmppShareTopicsList.Contains(news_topic))
            {
                if (mXmppClient != null)
                {
                    this.mXmppClient.SubscribeShareFeedByShareTopic(news_topic);
                }
            }
            else
            {
                DBG.INFO(string.Format("Share feed news topic ({0}) already subcribed", news_topic));
            }
        }

        /// <summary>
        /// Registers a filter built from owner and share name with the XMPP client; does nothing
        /// when no client exists.
        /// </summary>
        public void SubscribeShareName(string shareOwner, string shareName)
        {
            if (mXmppClient != null)
            {
                ShareFeedFilter oFilter = new ShareFeedFilter(shareOwner, shareName);
                this.mXmppClient.AddToFilterList(oFilter);
            }
        }
        
        /// <summary>
        /// Mirror of SubscribeShareName: a newly built filter with the same owner and name is
        /// passed to RemoveFromFilterList.
        /// </summary>
        public void UnSubscribeShareName(string shareOwner, string shareName)
        {
            if (mXmppClient != null)
            {
                ShareFeedFilter oFilter = new ShareFeedFilter(shareOwner, shareName);

                this.mXmppClient.RemoveFromFilterList(oFilter);
            }
        }

        /// <summary>
        /// Unlike SubscribeShareFeed, this does not consult mXmppShareTopicsList before calling the
        /// client.
        /// </summary>
        public void UnSubscribeShareFeed(string news_topic)
        {
            if (mXmppClient != null)
            {
                this.mXmppClient.UnSubscribeShareFeedByShareTopic(news_topic);
            }
        }

        #region ElvaRoClient Threads

        /// <summary>
        /// Entry point of the status cycle. It stops any running status threads first so only one
        /// poller runs, then starts the offline poller. OnlineStatusThread posts this method to the
        /// UI thread with BeginInvoke when its loop ends.
        /// </summary>
        private void InitializeOfflineNotifyThread()
        {
            TerminateServerStatusThreads();
            mOfflineNotifyThread = new Thread(OfflineStatusThread);
            mOfflineNotifyThread.Name = "OfflineStatusThread";
            mOfflineNotifyThread.Start();
        }

        /// <summary>
        /// For each of the two thread fields, a thread that is alive or never started is aborted,
        /// and the field is cleared whatever its state, so a finished thread's reference is dropped
        /// too. Exceptions are only logged at verbose level.
        /// </summary>
        private void TerminateServerStatusThreads()
        {
            try
            {
                if (mOnlineNotifyThread != null)
                {
                    if (mOnlineNotifyThread.IsAlive || mOnlineNotifyThread.ThreadState == System.Threading.ThreadState.Unstarted)
                    {
                        mOnlineNotifyThread.Abort();
                        mOnlineNotifyThread = null;
                    }
                }
                // Clears the field when the thread had already finished and so was not aborted
                // above.
                if (mOnlineNotifyThread != null)
                {
                    mOnlineNotifyThread = null;
                }

                if (mOfflineNotifyThread != null)
                {
                    if (mOfflineNotifyThread.IsAlive || mOfflineNotifyThread.ThreadState == System.Threading.ThreadState.Unstarted)
                    {
                        mOfflineNotifyThread.Abort();
                        mOfflineNotifyThread = null;
                    }
                }
                if (mOfflineNotifyThread != null)
                {
                    mOfflineNotifyThread = null;
                }
            }
            catch(Exception ex)
            {
                DBG.VERBOSE(ex.ToString ());
            }
        }

        /// <summary>
        /// Worker loop that reads App_Server_Status every five seconds and mirrors it to the
        /// indicator until the text contains Online. Matching uses Contains and the Online test
        /// comes first, so a status string containing Online wins over every other state name.
        /// </summary>
        private void OfflineStatusThread()
        {
            DBG.VERBOSE("OfflineStatusThread - Enter");

            bool DoExitLoop = false;
            try
            {
                while (!DoExitLoop)
                {
                    DBG.VERBOSE("In OfflineStatusThread");

                    string serverStatus = ConfigManager.Instance.App_Server_Status;

                    // A null or empty status shows NotConnected on this pass.
                    if (!String.IsNullOrEmpty(serverStatus) && !DoExitLoop)
                    {
                        DBG.VERBOSE(serverStatus);

                        if (serverStatus.Contains(ConfigManager.ServerStatus.Online.ToString()))
                        {
                            // On Online the loop ends after this pass, the indicator switches to
                            // Online, and the online poller is started from this worker thread;
                            // this thread then logs its exit and ends.
                            DoExitLoop = true;
                            UpdateServerStatus(ConfigManager.ServerStatus.Online);
                            mOnlineNotifyThread = new Thread(OnlineStatusThread);
                            mOnlineNotifyThread.Name = "OnlineStatusThread";
                            mOnlineNotifyThread.Start();
                        }
                        else if (!DoExitLoop)
                        {
                            // A status that matches none of these names leaves the indicator
                            // unchanged for this pass.
                            if (serverStatus.Contains(ConfigManager.ServerStatus.Disconnected.ToString()))
                            {
                                UpdateServerStatus(ConfigManager.ServerStatus.Disconnected);
                                Application.DoEvents();

                            }
                            else if (serverStatus.Contains(ConfigManager.ServerStatus.Disconnecting.ToString()))
                            {
                                UpdateServerStatus(ConfigManager.ServerStatus.Disconnecting);
                                Application.DoEvents();

                            }
                            else if (serverStatus.Contains(ConfigManager.ServerStatus.Offline.ToString()))
                            {
                                UpdateServerStatus(ConfigManager.ServerStatus.Offline);
                                Application.DoEvents();

                            }
                            else if (serverStatus.Contains(ConfigManager.ServerStatus.Connecting.ToString()))
                            {
                                UpdateServerStatus(ConfigManager.ServerStatus.Connecting);
                                Application.DoEvents();
                            }
                        }
                    }
                    else
                    {
                        UpdateServerStatus(ConfigManager.ServerStatus.NotConnected);
                        Application.DoEvents();
                    }
                    if (!DoExitLoop)
                    {
                        // Five-second poll interval, skipped on the pass that ends the loop so the
                        // handoff to the online poller is not delayed.
                        System.Threading.Thread.Sleep(5000);
                    }
                }

            }
            catch (ThreadAbortException ex)
            {
                // ResetAbort lets an abort from TerminateServerStatusThreads end the loop quietly:
                // the exception stops propagating and the thread falls through to the exit log.
                System.Threading.Thread.ResetAbort();
                DBG.VERBOSE(ex.ToString());
            }
            catch (Exception ex)
            {
                DBG.VERBOSE(ex.ToString());
            }

            DBG.VERBOSE("OfflineStatusThread - Exit");
        }

        /// <summary>
        /// Worker loop that calls WebClientManager.DoIsOnline every five seconds. The result is
        /// stored in isOffline, so a true return ends the loop and runs the shutdown sequence
        /// below, while a false return keeps polling and re-mirrors the configured status.
        /// </summary>
        private void OnlineStatusThread()
        {
            DBG.VERBOSE("OnlineStatusThread - Enter");
            bool DoExitLoop = false;
            try
            {
                while (!DoExitLoop)
                {
                    DBG.VERBOSE("In OnlineStatusThread");

                    bool isOffline = true;
                    // A new web client is created and disposed on each pass.
                    using (WebClientManager webClient = new WebClientManager ())
                    {
                        isOffline = webClient.DoIsOnline();
                    }

                    if (isOffline)
                    {
                        DoExitLoop = true;
                        // Both the stored configuration status and the indicator are walked
                        // through Offline, Disconnecting and NotConnected, with about half a
                        // second between steps.
                        ConfigManager.Instance.SetAppServerStatus(ConfigManager.ServerStatus.Offline);
                        UpdateServerStatus(ConfigManager.ServerStatus.Offline);

                        // Pause briefly to seem more realistic
                        int nLoopCount = 0;
                        // nLoopCount goes 1 to 5 with a 100 ms sleep each time and breaks when it
                        // reaches 6, so this pause lasts about 500 ms.
                        while (true)
                        {
                            nLoopCount += 1;
                            if (nLoopCount > 5)
                                break;

                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }


                        ConfigManager.Instance.SetAppServerStatus(ConfigManager.ServerStatus.Disconnecting);
                        UpdateServerStatus(ConfigManager.ServerStatus.Disconnecting);

                        // Pause briefly to seem more realistic
                        nLoopCount = 0;
                        while (true)
                        {
                            nLoopCount += 1;
                            if (nLoopCount > 5)
                                break;

                            System.Threading.Thread.Sleep(100);
                            Application.DoEvents();
                        }

                        ConfigManager.Instance.SetAppServerStatus(ConfigManager.ServerStatus.NotConnected);
                        UpdateServerStatus(ConfigManager.ServerStatus.NotConnected);
                        Application.DoEvents();

                        // Reloads the server utilities, springboard and client URLs and the XMPP
                        // client, then calls DoVerifySyncJobs, all on this worker thread before
                        // the loop is left.
                        LoadGartelixServerUtilities();
                        LoadSpringboardURL();
                        LoadClientURL();
                        LoadXmppClient();
                        DoVerifySyncJobs();
                        // Leaves the loop at once; DoExitLoop is already true, so the five-second
                        // sleep would have been skipped anyway.
                        break;

                    }
                    else if (!DoExitLoop)
                    {
                        // Same Contains-based mirroring as OfflineStatusThread, except that a
                        // status matching none of the listed states is treated as Online and
                        // written back to the configuration.
                        if (ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.Disconnected.ToString()))
                        {
                            UpdateServerStatus(ConfigManager.ServerStatus.Disconnected);
                            Application.DoEvents();

                        }
                        else if (ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.Disconnecting.ToString()))
                        {
                            UpdateServerStatus(ConfigManager.ServerStatus.Disconnecting);
                            Application.DoEvents();

                        }
                        else if (ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.Offline.ToString()))
                        {
                            UpdateServerStatus(ConfigManager.ServerStatus.Offline);
                            Application.DoEvents();

                        }
                        else if (ConfigManager.Instance.App_Server_Status.Contains(ConfigManager.ServerStatus.Connecting.ToString()))
                        {
                            UpdateServerStatus(ConfigManager.ServerStatus.Connecting);
                            Application.DoEvents();
                        }
                        else
                        {
                            ConfigManager.Instance.SetAppServerStatus(ConfigManager.ServerStatus.Online);
                            UpdateServerStatus(ConfigManager.ServerStatus.Online);
                            Application.DoEvents();
                        }
                    }

                    if (!DoExitLoop)
                    {
                        System.Threading.Thread.Sleep(5000);
                    }
                }
                // Reached only when the loop ends normally; posting to the UI thread restarts the
                // cycle with a fresh offline poller. An abort or other exception skips this,
                // leaving no status thread running.
                this.BeginInvoke(new System.Windows.Forms.MethodInvoker(InitializeOfflineNotifyThread));
            }
            catch (ThreadAbortException ex)
            {
                System.Threading.Thread.ResetAbort();
                DBG.VERBOSE(ex.ToString());
            }
            catch (Exception ex)
            {
                DBG.VERBOSE(ex.ToString());
            }

            DBG.VERBOSE("OnlineStatusThread - Exit");
        }

        // Uses Invoker to avoid cross thread exceptions 
        private void UpdateServerStatus(ConfigManager.ServerStatus status)
        {
            // Called from the worker threads. Off the UI thread, the update is queued with
            // BeginInvoke and this call returns without waiting, so mGartelixMain is checked for
            // null only when the queued delegate runs.
            MethodInvoker callback = null;
            if (this.InvokeRequired)
            {
                if (callback == null)
                {
                    callback = delegate
                    {
                        if (mGartelixMain != null)
                        {
                            mGartelixMain.UpdateServerStatusIndicator(status);
                        }
                    };
                }
                this.BeginInvoke(callback);
            }
            else
            {
                // Already on the UI thread, so the indicator is updated directly.
                if (mGartelixMain != null)
                {
                    mGartelixMain.UpdateServerStatusIndicator(status);
                }
            }
        }

        #endregion ElvaRoClient Threads

        #region Drag and Drop

        /// <summary>
        /// Returns a collection of strings for a set of dragged folders.
        /// </summary>
        /// <returns></returns>
        private string[] GetExtensionsForDraggedFolders()
        {
            // Builds the extension filter for dragged-folder rules by concatenating two lists from
            // KnownApplicationsHelper, imageTypes first and videoTypes after. With 3 image and 2
            // video entries the result has 5 items, with the video entries at indexes 3 and 4.
            string[] imageTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("4510D4AF-2510-402C-80B5-BAE99A74DDEE"));
            string[] videoTypes = KnownApplicationsHelper.Instance.GetFileTypes(new Guid("951B8A15-B83B-4AD3-B0D6-0F0D594F6B12"));

            string[] extensions = new string[imageTypes.Length + videoTypes.Length];
            imageTypes.CopyTo(extensions, 0);
            videoTypes.CopyTo(extensions, imageTypes.Length);

            return extensions;
        }

        /// <summary>
        /// Records each file of a drop in the gallery database and in GalleryCacheManager under the
        /// given share. For every file it fills the GalleryFileInfo fields, resolves a sharing
        /// circle id, copies the file into the cache and inserts the file row, then stores any JPEG
        /// comment and keywords as a comment row and a tag row. One exception ends the whole batch:
        /// files after the failing one are not processed, and only the message is logged.
        /// </summary>
        private void UpdateCacheAndDB(string share_name, string owner_name, List<GalleryFileInfo> fileInfos, string share_guid)
        {
            try
            {
                string keyWords = string.Empty;
                string comments = string.Empty;
                string extension = string.Empty;
                string dispNm = ConfigManager.Instance.FirstName;
                string share_owner = owner_name;
                // Seconds since the Unix epoch, computed once so every file of the batch shares
                // one timestamp. Convert.ToUInt64 rounds the milliseconds to the nearest integer
                // and the division then truncates: 12,345,999.6 ms becomes 12,346,000 and then
                // 12,346 s.
                ulong timestamp = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;
                
                GalleryCacheManager.Instance.GetSharingCircleId(share_name, share_owner);
                string localPath = string.Empty;
                foreach (GalleryFileInfo item in fileInfos)
                {
                    // Tag-derived values are reset for each file, so one JPEG's keywords or
                    // comments never carry over to the next file.
                    keyWords = string.Empty;
                    comments = string.Empty;
                    localPath = item.FileLocalPath;
                    item.UniqueFileName = GenerateUniqueFileId(share_owner, share_name, localPath);
                    item.ShareName = share_name;
                    item.FileName = Path.GetFileName(localPath);
                    item.FilePathcode = string.Empty;
                    item.FileExtension = Path.GetExtension(localPath);
                    item.FileType = FindFileType(localPath);
                    // Lower-cased copy used only for the JPEG test, so .JPG and .Jpeg also
                    // qualify; FileExtension keeps the original case.
                    extension = Path.GetExtension(localPath).ToLower();
                    item.Title = string.Empty;
                    // Title, keywords and comments come only from JPEG tag data, and only
                    // non-empty tag values replace the empty defaults.
                    if (extension == ".jpg" || extension == ".jpeg")
                    {
                        ImageTaggingInfo imageTag = new ImageTaggingInfo(localPath);
                        if (imageTag.HasTagInformation)
                        {
                            if (imageTag.Keywords != null && !imageTag.Keywords.Equals(string.Empty))
                            {
                                keyWords = imageTag.Keywords;
                            }
                            if (imageTag.Title != null && !imageTag.Title.Equals(string.Empty))
                            {
                                item.Title = imageTag.Title;
                            }
                            if (imageTag.Comments != null && !imageTag.Comments.Equals(string.Empty))
                            {
                                comments = imageTag.Comments;
                            }
                        }
                    }

                    // A new GallerySharingCircle with a fresh unique name is built for every file,
                    // describing the share, its download folder and the owning user.
                    GallerySharingCircle SaveSharingCircle = new GallerySharingCircle();
                    SaveSharingCircle.UniqueName = GetNextUniqueId();
                    ShareSummary summary = new ShareSummary();
                    summary.UniqueName = SaveSharingCircle.UniqueName;
                    summary.share_name = share_name;
                    summary.share_owner = share_owner;
                    summary.user_name = share_owner;
                    summary.share_guid = share_guid;
                    SaveSharingCircle.ShareSummaryInfo = summary;
                    SaveSharingCircle.DownloadFolder = GetFullMediaPath(share_owner, share_name);
                    // Case-insensitive owner check: shares owned by the logged-in user are marked
                    // Upload, others Both.
                    if (share_owner.ToLower() == ConfigManager.Instance.UserName.ToLower())
                    {
                        SaveSharingCircle.ShareTask = AutoShareTask.Upload.ToString();
                    }
                    else
                    {
                        SaveSharingCircle.ShareTask = AutoShareTask.Both.ToString();
                    }
                    SaveSharingCircle.UserId = GalleryCacheManager.Instance.GetGalleryUserId(share_owner);
                    // A share guid whose text equals Guid.Empty's string inserts a new sharing
                    // circle row; any other guid takes the existing id from the cache.
                    // OnDragAndDrop passes Guid.ToString(), the same format Guid.Empty.ToString()
                    // produces, so the comparison lines up.
                    if (share_guid == Guid.Empty.ToString())
                    {
                        SaveSharingCircle.ShareId = mGalleryDB.AddSharingCircle(SaveSharingCircle, true);
                    }
                    else
                    {
                        SaveSharingCircle.ShareId = GalleryCacheManager.Instance.GetSharingCircleId(share_name, share_owner);
                    }
                    item.ShareId = SaveSharingCircle.ShareId;
                    
                    item.Subject = string.Empty;
                    item.UserId = 0;
                    item.Author = ConfigManager.Instance.UserName;
                    // Author is set just before this call because its value is passed to
                    // CacheImageAndVideo.
                    item.FileCachePath = CacheImageAndVideo(share_owner, share_name, item.Author, localPath);

                    item.Timestamp = timestamp.ToString();
                    // The file id returned by the insert is needed by the comment and tag rows
                    // below.
                    item.FileId = mGalleryDB.AddGalleryFileInfo(item);

                    if (item.UserId == -1)
                    {
                        DBG.INFO("/////////////////////  CAUTION!!!  //////////////////////");
                        DBG.INFO("//UpdateCacheAndDB - AddGalleryFileInfo - User Id is -1//");
                        DBG.INFO("/////////////////////////////////////////////////////////");
                    }
                    if (item.ShareId == -1)
                    {
                        DBG.INFO("/////////////////////  CAUTION!!!  ///////////////////////");
                        DBG.INFO("//UpdateCacheAndDB - AddGalleryFileInfo - Share Id is -1//");
                        DBG.INFO("//////////////////////////////////////////////////////////");
                    }

                    List<GalleryCommentInfo> listOfComments = new List<GalleryCommentInfo>();
                    // A non-empty JPEG comment becomes one comment row attributed to the share
                    // owner, with the user's first name as display name and the owner's small
                    // avatar path; the returned id is copied into the cached comment.
                    if (!string.IsNullOrEmpty(comments))
                    {
                        GalleryCommentInfo commentInfo = new GalleryCommentInfo();
                        commentInfo.AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", share_owner));
                        commentInfo.FullName = dispNm;
                        int commentId = mGalleryDB.AddComment(item.FileId, share_name, share_owner, share_owner,
                                                                commentInfo.FullName, commentInfo.AvatarPath, item.Timestamp,
                                                                comments);
                        commentInfo.Fileid = item.FileId;
                        commentInfo.Commentid = Convert.ToInt32(commentId);
                        commentInfo.ShareName = share_name;
                        commentInfo.UserName = share_owner;
                        commentInfo.Timestamp = item.Timestamp;
                        commentInfo.Commenttext = comments;
                        listOfComments.Add(commentInfo);
                        GalleryCacheManager.Instance.AddFileCommentInfo(item.FileId, commentInfo);
                    }
                    // The comment, tag and rating lists are assigned even when empty, so each
                    // entry added here carries non-null lists.
                    item.GalleryCommentInfo = listOfComments;

                    List<GalleryTagInfo> listOfTags = new List<GalleryTagInfo>();
                    // Keywords from the JPEG become a single tag row in the same way, with the
                    // returned id copied into the cached tag.
                    if (!string.IsNullOrEmpty(keyWords))
                    {
                        GalleryTagInfo tagInfo = new GalleryTagInfo();
                        tagInfo.Fileid = item.FileId;
                        tagInfo.FullName = dispNm;
                        tagInfo.AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", share_owner));
                        tagInfo.Timestamp = item.Timestamp;
                        tagInfo.TagText = keyWords;
                        tagInfo.ShareName = share_name;
                        tagInfo.ShareOwner = share_owner;
                        int tagId = mGalleryDB.AddTag(item.FileId, share_name,
                                                        share_owner, share_owner,
                                                        tagInfo.FullName, tagInfo.AvatarPath,
                                                        tagInfo.Timestamp, tagInfo.TagText);
                        tagInfo.TagId = Convert.ToInt32(tagId);
                        listOfTags.Add(tagInfo);
                        GalleryCacheManager.Instance.AddFileTagInfo(item.FileId, tagInfo);
                    }
                    item.GalleryTagInfo = listOfTags;

                    List<GalleryRatingInfo> listOfRatings = new List<GalleryRatingInfo>();
                    item.GalleryRatingInfo = listOfRatings;

                    // The cache entry is added last, once the database ids and lists are in place.
                    GalleryCacheManager.Instance.AddShareFileInfo(item);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("### AutoShareMonitorShell::UpdateCacheAndDB() - Failed to update gallery database and cache for Sharing Circle " + share_name);
                DBG.ERROR("### AutoShareMonitorShell::UpdateCacheAndDB() - Error: " + ex.Message);
            }
        }
        #endregion

        #region Gallery code entry point for drag and drop
        /// <summary>
        /// Gives a chance for hooking into draganddrop experience of AutoShare from gallery.
        /// </summary>
        /// <param name="shareGuid"></param>
        /// <param name="listOfFileInfos"></param>
        /// <param name="listOfFolders"></param>
        public void OnDragAndDrop(Guid shareGuid, List<GalleryFileInfo> listOfFileInfos, ArrayList listOfFolders)
        {
            // Nothing happens when no message sink controller matches shareGuid.
            IMessageSinkController control = AutoShareShell.Instance.Facade.GetEngineController().GetMessageSinkControllerById(shareGuid);

            if (control != null)
            {
                Guid sinkGuid = control.GetMessageSinkId();
                IEngineController engineController = AutoShareShell.Instance.Facade.GetEngineController();

                string controlSettings = control.PathToSettings();
                // The provider id and download folder come from the sink's settings file, while
                // the share name and owner come from the provider config.
                Settings instanceSettings = new Settings(string.Empty, controlSettings);
                string providerId = instanceSettings.GetSettingStr("Instance", "ID", string.Empty);
                string downloadFolder = instanceSettings.GetSettingStr("ProviderSettings", "DownloadFolder", string.Empty);
                // An as cast yields null when the config value is missing or not a string, and
                // that null is passed on to UpdateCacheAndDB.
                string linkName = control.GetProvider().GetConfig()["ShareName"] as string;
                string linkOwnerName = control.GetProvider().GetConfig()["ShareOwner"] as string;

                //Adding selected files to the queue and manifest file
                
                if (listOfFileInfos != null && listOfFileInfos.Count > 0)
                {
                    DBG.INFO("DragAndDrop : Adding Files to the Queue - Begin");
                    // Files are collected into one batch, handed to the engine together after the
                    // loop, and then written to the gallery database and cache.
                    ArrayList msgs = new ArrayList();
                    string localFilePath = string.Empty;
                    foreach (GalleryFileInfo item in listOfFileInfos)
                    {
                        localFilePath = item.FileLocalPath;
                        DBG.INFO(localFilePath);
                        
                        //Adding it to manifest file
                        control.GetProvider().AddSelectedFileToManifest(localFilePath);
                        Message msg = new Message();
                        // FileInfo.Length throws when the path does not exist. Nothing here
                        // catches it, so one missing file stops the drop before any message
                        // reaches the engine, after earlier files were already added to the
                        // manifest, and the exception goes to the caller.
                        FileInfo newFileInfo = new System.IO.FileInfo(localFilePath);
                        // Each message gets a new MessageID and a new Rule guid, and Provider ties
                        // it to this sink.
                        msg.MessageID = Guid.NewGuid();
                        msg.Rule = System.Guid.NewGuid();
                        msg.Size = (UInt64)newFileInfo.Length;
                        msg.Path = localFilePath;
                        msg.Name = newFileInfo.Name;
                        msg.LastUpdatedTime = System.DateTime.Now;
                        msg.Type = Message.MessageTypes.IntegrateFile;
                        msg.Provider = sinkGuid;

                        msgs.Add(msg);
                        string displayName = newFileInfo.Name;
                        // A shortcut to the dragged file is also placed under the download folder.
                        CreateDraggedPathShortcut(downloadFolder, displayName, localFilePath);
                    }
                    DBG.INFO("DragAndDrop : Adding Files to the Queue - End");
                    // The cache and database update below runs only after this call returns.
                    engineController.DragAndDrop(sinkGuid, msgs);

                    //Update the Gallery Cache and DB.
                    UpdateCacheAndDB(linkName, linkOwnerName, listOfFileInfos, shareGuid.ToString());
                }

                //Adding dragged folders as shortcut,adding as a rule and updating for update.
                if (listOfFolders != null && listOfFolders.Count > 0)
                {
                    // Folder rules are built in a working copy filtered to this provider; the
                    // global rule set changes only after the loop, and only if at least one rule
                    // was added.
                    ProcessingRules workingRules = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, providerId, true);
                    bool dragRuleAdded = false;
                    DBG.INFO("DragAndDrop : Adding Folders to the Queue - Begin");
                    string ignoredFolders = string.Empty;
                    
                    foreach (string path in listOfFolders)
                    {
                        DBG.INFO(path);
                        
                        // A folder for which PathInRuleIgnoreTagRating returns true gets no rule
                        // and no shortcut.
                        if (!ProcessingRulesHelper.PathInRuleIgnoreTagRating(workingRules, path))
                        {
                            FolderRule dragFolderRule = new FolderRule();
                            dragFolderRule.Path = path;
                            // The image and video extension list is rebuilt for every folder, and
                            // each rule filters its folder with that list and with the new rule's
                            // default Exceptions.
                            string[] extensions = GetExtensionsForDraggedFolders();
                            string[] exceptions = (string[])dragFolderRule.Exceptions.ToArray(typeof(string));

                            PathSpec pathSpec = new PathSpec(dragFolderRule.Path, true, string.Empty, extensions, exceptions);
                            // Each rule gets a new id, the rule type from the RuleType app
                            // setting, the Sync action and this sink as its target.
                            ProcessingRulesHelper.AddRuleWithFilters(workingRules, Guid.NewGuid(), true, false
                                                                                    , ConfigurationManager.AppSettings["RuleType"]
                                                                                    , dragFolderRule.Path
                                                                                    , ProcessingRulesAction.Sync.ToString(), sinkGuid
                                                                                            , pathSpec
                                                                                            );
                            
                            dragRuleAdded = true;
                            DirectoryInfo newFolderInfo = new DirectoryInfo(path);
                            string displayName = newFolderInfo.Name;
                            CreateDraggedPathShortcut(downloadFolder, displayName, path);
                        }
                        else
                        {
                            if (!ignoredFolders.Equals(string.Empty))
                            {
                                ignoredFolders += "\n";
                            }
                            ignoredFolders += path;
                        }
                    }
                    DBG.INFO("DragAndDrop : Adding Files to the Queue - End");
                    if (dragRuleAdded)
                    {
                        // The working rules are committed and merged into ProcessingRulesManager's
                        // set, the set is saved to BackupRules.xml in the app data path, and
                        // ConfigMessageSink is then called for the provider. providerId must be a
                        // valid guid string here, or the Guid constructor throws.
                        workingRules.AcceptChanges();
                        ProcessingRulesHelper.AddRules(ProcessingRulesManager.Instance.Rules, workingRules);

                        //saving the backup file.
                        ProcessingRulesManager.Instance.SafeSave(ConfigManager.Instance.AppDataPath("BackupRules.xml"));
                        engineController.ConfigMessageSink(new Guid(providerId));
                    }
                }
            }
        }
        /// <summary>
        /// Handles plain path strings the same way OnDragAndDrop handles files: each file goes into
        /// the manifest, a message and a shortcut, and the batch goes to the engine. Unlike
        /// OnDragAndDrop, it neither updates the gallery database and cache nor handles folders.
        /// </summary>
        public void DoUploadSelectedFiles(Guid shareGuid, ArrayList listOfFiles)
        {
            IMessageSinkController control = AutoShareShell.Instance.Facade.GetEngineController().GetMessageSinkControllerById(shareGuid);

            if (control != null)
            {
                Guid sinkGuid = control.GetMessageSinkId();
                IEngineController engineController = AutoShareShell.Instance.Facade.GetEngineController();

                string controlSettings = control.PathToSettings();
                Settings instanceSettings = new Settings(string.Empty, controlSettings);
                string providerId = instanceSettings.GetSettingStr("Instance", "ID", string.Empty);
                string downloadFolder = instanceSettings.GetSettingStr("ProviderSettings", "DownloadFolder", string.Empty);
                string linkName = control.GetProvider().GetConfig()["ShareName"] as string;
                string linkOwnerName = control.GetProvider().GetConfig()["ShareOwner"] as string;

                //Adding selected files to the queue and manifest file
                
                if (listOfFiles != null && listOfFiles.Count > 0)
                {
                    DBG.INFO("DoUploadSelectedFiles : Adding Files to the Queue - Begin");
                    ArrayList msgs = new ArrayList();
                    
                    foreach (string item in listOfFiles)
                    {
                        DBG.INFO(item);

                        //Adding it to manifest file
                        control.GetProvider().AddSelectedFileToManifest(item);
                        Message msg = new Message();
                        // As in OnDragAndDrop, a missing file makes FileInfo.Length throw before
                        // the batch is sent.
                        FileInfo newFileInfo = new System.IO.FileInfo(item);
                        msg.MessageID = Guid.NewGuid();
                        msg.Rule = System.Guid.NewGuid();
                        msg.Size = (UInt64)newFileInfo.Length;
                        msg.Path = item;
                        msg.Name = newFileInfo.Name;
                        msg.LastUpdatedTime = System.DateTime.Now;
                        msg.Type = Message.MessageTypes.IntegrateFile;
                        msg.Provider = sinkGuid;

                        msgs.Add(msg);
                        string displayName = newFileInfo.Name;
                        CreateDraggedPathShortcut(downloadFolder, displayName, item);
                    }
                    DBG.INFO("DoUploadSelectedFiles : Adding Files to the Queue - End");
                    engineController.DragAndDrop(sinkGuid, msgs);
                }
            }
        }

        #region
        /// <summary>
        /// Places a shortcut named linkName in a per-user subfolder of downloadFolder, creating
        /// that folder when needed. An existing link with the same name is left as is, so a second
        /// dragged item with the same display name gets no shortcut. Errors are logged and
        /// swallowed, so a failed shortcut does not stop the drop.
        /// </summary>
        private void CreateDraggedPathShortcut(string downloadFolder, string linkName, string shortcutPath)
        {
            try
            {
                // The subfolder is named after the configured user name.
                string linkParent = Path.Combine(downloadFolder, ConfigManager.Instance.UserName);
                if (!Directory.Exists(linkParent))
                {
                    Directory.CreateDirectory(linkParent);
                }
                if (Directory.Exists(linkParent))
                {
                    if (!Link.Exists(linkParent, linkName))
                    {
                        Link.Update(linkParent, shortcutPath, string.Empty, linkName, true);
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("CreateDraggedPathShortcut - Error: " + ex.ToString());
            }
        }

        #endregion
        #endregion

        #region Background Avatar downloader used to refresh the cached avatar image periodically.
        private void mBackgroundAvatarDownloader_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int percentDone = e.ProgressPercentage;
        }

        /// <summary>
        /// Error is checked before Cancelled, so a worker that failed is logged with its exception
        /// rather than as cancelled.
        /// </summary>
        private void mBackgroundAvatarDownloader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                DBG.INFO(e.Error.ToString());
                return;
            }
            if (e.Cancelled)
            {
                DBG.INFO("BackgroundAvatarDownloader - Cancelled");
                return;
            }
            DBG.INFO("BackgroundAvatarDownloader - Completed");
        }

        /// <summary>
        /// Loops until cancelled: each pass sleeps five minutes first, then either stops or
        /// refreshes avatars. Because CancellationPending is read only after the 300000 ms sleep, a
        /// cancel request can take up to five minutes to end the worker, and the first refresh
        /// happens five minutes after start.
        /// </summary>
        private void mBackgroundAvatarDownloader_DoWork(object sender, DoWorkEventArgs e)
        {
            //Every 5 minutes ping avatar urls and update the path in app data so that gallery possibly updates its cache
            while (true)//Infinite loop until cancelled.
            {
                DBG.INFO("BackgroundAvatarDownloader - Waiting");
                Thread.Sleep(300000);
                if (mBackgroundAvatarDownloader.CancellationPending == true)
                {
                    e.Cancel = true;
                    DBG.INFO("BackgroundAvatarDownloader - Cancelled");
                    break;
                }
                else if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
                {
                    // Refresh is skipped while no user name is configured, and the loop keeps
                    // waiting.
                    DBG.INFO("BackgroundAvatarDownloader - Start");
                    ArrayList listOfUserNames = GalleryCacheManager.Instance.GetUserNameList();
                    if (listOfUserNames != null && listOfUserNames.Count > 0)
                    {
                        foreach (string fromUserName in listOfUserNames)
                        {
                            if (!string.IsNullOrEmpty(fromUserName))
                            {
                                string imagePath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("Avatar\\{0}.jpg", fromUserName));
                                string thumbnailUrl = string.Format("{0}/pic/{1}/200_sq", ConfigManager.Instance.Gallery_Base_Url, fromUserName);
                                string trueDiskAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}.jpg", fromUserName));
                                string smallDiskAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", fromUserName));
                                string listDiskAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_member.jpg", fromUserName));

                                GenerateAvatarCacheImage(imagePath, thumbnailUrl, trueDiskAvatar, smallDiskAvatar, string.Empty, listDiskAvatar, true);
                            }
                            Application.DoEvents();
                        }
                    }

                    if (listOfUserNames != null)
                    {
                        listOfUserNames.Clear();
                    }

                    // Share recipients are refreshed with exactly the same paths and call as the
                    // gallery user names above.
                    ArrayList listOfRecipientNames = GalleryCacheManager.Instance.GetShareRecipientNameList();
                    if (listOfRecipientNames != null && listOfRecipientNames.Count > 0)
                    {
                        foreach (string fromUserName in listOfRecipientNames)
                        {
                            if (!string.IsNullOrEmpty(fromUserName))
                            {
                                string imagePath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("Avatar\\{0}.jpg", fromUserName));
                                string thumbnailUrl = string.Format("{0}/pic/{1}/200_sq", ConfigManager.Instance.Gallery_Base_Url, fromUserName);
                                string trueDiskAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}.jpg", fromUserName));
                                string smallDiskAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", fromUserName));
                                string listDiskAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_member.jpg", fromUserName));

                                GenerateAvatarCacheImage(imagePath, thumbnailUrl, trueDiskAvatar, smallDiskAvatar, string.Empty, listDiskAvatar, true);
                            }
                            Application.DoEvents();
                        }
                    }

                    if (listOfRecipientNames != null)
                    {
                        listOfRecipientNames.Clear();
                    }
                }
                // Logged after every pass, including passes skipped for lack of a user name.
                DBG.INFO("BackgroundAvatarDownloader - Stop");
                Application.DoEvents();
            }
        }
        #endregion
    }
}
