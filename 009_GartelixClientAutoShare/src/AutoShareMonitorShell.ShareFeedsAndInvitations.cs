/*
 * Turns incoming share news and share feeds into local state and user actions for sharing circles.
 * DoProcessUserNews drops news that was already processed. It subscribes at once to shares whose
 * name contains a fixed text, passes other new invitations to ShowBalloonInvitationRequest, and
 * applies avatar changes, then hands the news as a feed to AddToShareList. AddToShareList stores
 * each new feed, records comment, tag and rating events against the matching gallery file, and
 * forwards the feed to the main window. Accepting an invitation runs ProcessInvitationRequest on
 * its own thread, which either subscribes to the whole share or builds filtered download rules;
 * declining marks the news processed and tells the server. PerformSharingCircleCleanup pauses
 * background sync while it records a circle as deleted and removes it everywhere, and
 * AddToShareList honours that deleted record.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.ServiceProcess;
using System.Reflection;
using System.Security.Principal;
using System.Security.Permissions;
using DataCladProvider = Galvilix.DataClad.Providers;
using System.Runtime.InteropServices;

using Gartelix.Client.Gallery;

using Galvilix.BMU;
using Galvilix.BMU.Configuration;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.Providers;
using Galvilix.Interop;
using Galvilix.Utility;

using DevComponents.DotNetBar;


namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : Form
    {
        /// <summary>
        /// Applies one piece of share news. Events other than invitation and avatar change skip the
        /// switch entirely and go straight to feed creation at the end of the method.
        /// </summary>
        private void DoProcessUserNews(ShareUserNews userNews)
        {
            // Set when an identical news item has already been processed; once set, nothing else
            // in this method runs.
            bool exist = false;

            // Check if this request is already processed and process only these requests.
            if (mXmppShareUserNewsList.Count > 0)
            {
                foreach (ShareUserNews noti in mXmppShareUserNewsList)
                {
                    // A match needs the same event code, share name, owner and time stamp, and the
                    // stored entry must be marked processed (IsProcessed == 1). An identical entry
                    // that is not yet marked processed does not block, so the same news can be
                    // handled again until its flag is set.
                    if ((noti.EventCode == userNews.EventCode) && (noti.ShareName == userNews.ShareName) &&
                        (noti.ShareOwner == userNews.ShareOwner) && (noti.TimeStamp == userNews.TimeStamp) && (noti.IsProcessed == 1))
                    {
                        DBG.INFO(string.Format("User News {0} already processed.", userNews.NewsText));
                        exist = true;
                        break;
                    }
                }
            }

            // Both guards must pass: with empty NewsText or no main window nothing happens at all,
            // not even the avatar update or the feed entry.
            if ((!exist) && (!string.IsNullOrEmpty(userNews.NewsText)) &&
                (mGartelixMain != null))
            {
                // Cleared only by the automatic-subscription branch, so that a share joined
                // automatically gets no feed entry.
                bool addtofeed = true;
                int eventcode = Convert.ToInt32(userNews.EventCode);
                switch (eventcode)
                {
                    #region "Invitation Case"
                    case (int)ShareEventType.INVITED:
                        {
                            // Check if share already exist..
                            JobInfo[] jobInfoArray = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.InboundShare);

                            // The duplicate check compares only the job name with the share name.
                            // An inbound share with the same name from a different owner therefore
                            // also counts as already created, and no invitation is raised.
                            bool exist2 = false;

                            foreach (JobInfo ji in jobInfoArray)
                            {
                                if (ji.Name == userNews.ShareName)
                                {
                                    exist2 = true;
                                    break;
                                }
                            }

                            if (!exist2)
                            {
                                if (userNews.ShareName.Contains("Made Up Memories"))
                                // share name contains "Made Up Memories"; due to automatic invitation, don't ask user to join
                                {
                                    
                                    // The plan path is built as "rss/{owner}/{share}"; for
                                    // example, owner "bob" and share "Made Up Memories 1" give
                                    // "rss/bob/Made Up Memories 1". The news is not marked
                                    // processed on this path.
                                    AutoSubscribePlan("rss/" + userNews.ShareOwner + "/" + userNews.ShareName, userNews.ShareName,
                                        userNews.ShareOwner, false);
                                    addtofeed = false;
                                }
                                else
                                {
                                    // All other new invitations are handed on here; this branch
                                    // itself neither marks the news processed nor stores it.
                                    ShowBalloonInvitationRequest(userNews);
                                }
                            }
                            else
                            {
                                DBG.INFO(string.Format("Share [{0}] Already Created!", userNews.ShareName));
                            }
                        }
                        break;
                    #endregion
                    #region "Avatar Case"
                    case (int)ShareEventType.AVATAR_CHANGED:
                        {
                            long curTimeStamp = userNews.TimeStamp;

                            // Only a positive time stamp newer than the last applied avatar change
                            // is used. For example, with a stored value of 1000, news stamped 1200
                            // updates the profile image and becomes the new mark, while 900 or 0
                            // is ignored. In both cases the news still reaches the feed step
                            // below.
                            if ((curTimeStamp > 0) && (mLastProcessedAccountActivities.AvatarChangedTimeStamp < curTimeStamp))
                            {
                                // The mark is stored before the UI update, so an older or repeated
                                // avatar event that arrives later fails the check above.
                                mLastProcessedAccountActivities.AvatarChangedTimeStamp = curTimeStamp;
                                if (mGartelixMain != null)
                                {
                                    mGartelixMain.UpdateUserProfileImage(userNews);
                                }
                                // The processed flag is persisted only when the avatar change was
                                // actually applied.
                                userNews.IsProcessed = 1;
                                mGalleryDB.UpdateShareUserNews(userNews);
                            }

                        }
                        break;
                    #endregion
                }

                // The name test excludes every share containing that text, whatever the event, so
                // such shares never produce a feed from news here.
                if (addtofeed && !userNews.ShareName.Contains("Made Up Memories"))
                {
                    // News fields map one-to-one onto the feed. EventData and Target are not set
                    // here, so the comment, tag and rating handling in AddToShareList has no event
                    // data for feeds built from news.
                    ShareFeed shareFeed = new ShareFeed();
                    shareFeed.ShareOwner = userNews.ShareOwner;
                    shareFeed.EventCode = eventcode;
                    shareFeed.NewsText = userNews.NewsText;
                    shareFeed.ShareName = userNews.ShareName;
                    shareFeed.TimeStamp = userNews.TimeStamp;
                    shareFeed.FeedUser = userNews.UserName;
                    // Goes through the same deleted-circle and duplicate filters as server-pushed
                    // feeds; the bool result is ignored.
                    AddToShareList(shareFeed);
                }
            }
        }

        private void ShowBalloonInvitationRequest(ShareUserNews userNews)
        {
        }

        /// <summary>
        /// BeginInvoke queues the work on the form's UI thread and returns at once. Accepting
        /// starts the threaded invitation flow. Declining marks the news processed, cleans up the
        /// circle, removes the temporary feed entry for the news time stamp, and then declines
        /// first on the server and then locally.
        /// </summary>
        private void m_AlertOnLoad_OnNotifyLinkClicked(ShareUserNews userNews, bool IsDeclined)
        {
            this.BeginInvoke((MethodInvoker)delegate()
            {
                if (!IsDeclined)
                    DoProcessInvitationRequest(userNews);
                else
                {
                    userNews.IsProcessed = 1;
                    mGalleryDB.UpdateShareUserNews(userNews);

                    // With Guid.Empty the cleanup removes no job and skips the unjoin and
                    // unsubscribe branch. Only the deleted-circle record, the cache, the database
                    // and, for the user's own share, the server plan are touched. The empty unique
                    // name also skips the main window update.
                    PerformSharingCircleCleanup(System.Guid.Empty, userNews.ShareOwner, userNews.ShareName, string.Empty);
                    RemoveObjectFromTemporaryShareFeed(userNews.TimeStamp);
                    DoDeclineInvitationOnServer(userNews.ShareName, userNews.ShareOwner);
                    DoDeclineInvitation(userNews.ShareName, userNews.ShareOwner);
                }
            });
        }

        /// <summary>
        /// Does nothing when BackgroundServerSyncAlias is null. PerformSharingCircleCleanup pairs
        /// it with ResumeBackgroundSyncThread.
        /// </summary>
        public void PauseBackgroundSyncThread()
        {
            if (BackgroundServerSyncAlias != null)
            {
                BackgroundServerSyncAlias.Suspend();
            }
        }

        public void ResumeBackgroundSyncThread()
        {
            if (BackgroundServerSyncAlias != null)
            {
                BackgroundServerSyncAlias.Resume();
            }
        }

        /// <summary>
        /// Any exception from the database is logged and swallowed, so callers get no failure
        /// signal.
        /// </summary>
        public void RemoveShareUser(string shareOwner)
        {
            try
            {
                mGalleryDB.RemoveShareOwner(shareOwner);
            }
            catch (System.Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }

        /// <summary>
        /// Background sync stays paused for the whole cleanup, and the circle is recorded as
        /// deleted before anything is removed, so a sync pass cannot add it back part way through.
        /// </summary>
        public void PerformSharingCircleCleanup(System.Guid shareGuid, string shareOwner, string shareName, string uniqueName)
        {
            // Tracks whether the pause call returned, so the finally block resumes only when
            // pausing succeeded. If pausing throws, no resume is attempted.
            bool paused = false;
            try
            {
                this.PauseBackgroundSyncThread();
                paused = true;
                // We need to track the deleted guys so that we don't accidentally add
                // them just when background thread starts..
                mGalleryDB.AddDeletedSharingCircle(shareName, shareOwner);

                // The cache, the database and the main window are cleared in that order. An
                // exception at any step skips every later step, including the server calls and job
                // removal, but the deleted-circle record written just before stays in place.
                GalleryCacheManager.Instance.RemoveSharingCircle(shareOwner, shareName);

                mGalleryDB.RemoveSharingCircle(shareOwner, shareName);

                // The main window is told only when a unique name is supplied.
                if (mGartelixMain != null && !string.IsNullOrEmpty(uniqueName))
                    mGartelixMain.RemoveSharingCircle(shareOwner, shareName, uniqueName);

                // For the signed-in user's own share the plan is removed on the server. For
                // someone else's share the user unjoins and unsubscribes, but only when a job guid
                // is given.
                if (shareOwner == ConfigManager.Instance.UserName)
                {
                    DoRemoveSharePlanOnServer(shareName);
                }
                else if (shareGuid != System.Guid.Empty)
                {
                    DoUnjoinPlanOnServer(shareName, shareOwner);
                    UnSubscribeShareName(shareOwner, shareName);
                }

                // A non-empty guid also removes the local job, for own and joined shares alike.
                if (shareGuid != System.Guid.Empty)
                {
                    AutoShareShell.Instance.Facade.RemoveJob(shareGuid);
                }

            }
            catch (System.Exception ex)
            {
                DBG.ERROR("PerformSharingCircleCleanup()  " + ex.ToString());
            }
            finally
            {
                if (paused)
                    this.ResumeBackgroundSyncThread();
            }
        }

        /// <summary>
        /// Server-pushed feeds take the same path and filters as feeds built from news; the bool
        /// result is discarded.
        /// </summary>
        void mXmppClient_ShareFeedNotifier(ShareFeed shareFeed)
        {
            AddToShareList(shareFeed);
        }

        // Add a feed to the share list unless its sharing circle was deleted or the feed
        // (same share name, owner and time stamp) is already in the list.
        private bool AddToShareList(ShareFeed shareFeed)
        {
            // Becomes true only when the feed was new and was stored. Null feeds, feeds of deleted
            // circles and duplicates all return false.
            bool retVal = false;
            if (shareFeed != null)
            {
                // The whole check-and-add runs under the list's SyncRoot, so two callers cannot
                // both miss a duplicate and add it twice.
                lock(mXmppShareFeedList.SyncRoot)
                {
                    ShareFeed bindingFeed = null;
                    // Feeds for circles that PerformSharingCircleCleanup recorded as deleted are
                    // dropped, so a late feed cannot bring a removed circle back.
                    SharingCircleDeleted foundSC = this.mSharingCircleDeleted.Find(delegate(SharingCircleDeleted s)
                    {
                        return (s.ShareName == shareFeed.ShareName && s.ShareOwner == shareFeed.ShareOwner);
                    });

                    if (foundSC == null)
                    {
                        if (mXmppShareFeedList.Count > 0)
                        {
                            // Event code and text are not compared. Two feeds for the same share
                            // and owner with the same time stamp count as one, and the second one
                            // is dropped.
                            bindingFeed = mXmppShareFeedList.Find(delegate(ShareFeed f)
                            {
                                return (f.ShareName == shareFeed.ShareName &&
                                        f.ShareOwner == shareFeed.ShareOwner &&
                                        f.TimeStamp == shareFeed.TimeStamp);
                            });
                        }

                        if (bindingFeed == null)
                        {
                            // The feed is stored in the database first so it carries its database
                            // id before it enters the in-memory list.
                            shareFeed.FeedId = mGalleryDB.AddShareFeed(shareFeed);
                            mXmppShareFeedList.Add(shareFeed);

                            //Save comment
                            if (shareFeed.EventCode == 341)
                            {
                                // For a comment event the feed's EventData becomes the comment
                                // text, and the feed user serves as user name, full name and
                                // author.
                                try
                                {
                                    GalleryCommentInfo comment = new GalleryCommentInfo();
                                    comment.Commenttext = shareFeed.EventData;
                                    comment.FullName = shareFeed.FeedUser;
                                    comment.ShareName = shareFeed.ShareName;
                                    comment.UserName = shareFeed.FeedUser;
                                    comment.Timestamp = shareFeed.TimeStamp.ToString();
                                    comment.ShareOwner = shareFeed.ShareOwner;
                                    // For example, with FeedUser "ann" the path is UserDataDir
                                    // combined with GalleryCache\Avatar\ann_small.jpg. The file is
                                    // only referenced here, never created.
                                    string AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, (string.Format("GalleryCache\\Avatar\\{0}_small.jpg", shareFeed.FeedUser)));
                                    comment.AvatarPath = AvatarPath;
                                    // The whole gallery file list is loaded for each comment feed
                                    // and searched in memory. A feed whose Target matches no file
                                    // of that share and owner is kept as a feed only, with no
                                    // comment saved.
                                    List<GalleryFileInfo> FileInfoList = mGalleryDB.GetGalleryFileInfo();
                                    if (FileInfoList != null)
                                    {

                                        // the file name alone isn't really a key; match share name and owner too
                                        GalleryFileInfo FileInfo = FileInfoList.Find(delegate(GalleryFileInfo i)
                                        {
                                            return (i.ShareName == shareFeed.ShareName && i.Author == shareFeed.ShareOwner && i.FileName == shareFeed.Target);
                                        });
                                        if (FileInfo != null)
                                        {
                                            comment.Fileid = FileInfo.FileId;
                                            // AddComment returning -1 counts as failure: the cache
                                            // and the main window stay unchanged and only a
                                            // warning is logged.
                                            comment.Commentid = mGalleryDB.AddComment(FileInfo.FileId, shareFeed.ShareName, shareFeed.ShareOwner,
                                                shareFeed.FeedUser, shareFeed.FeedUser, AvatarPath, shareFeed.TimeStamp.ToString(), comment.Commenttext);

                                            if (comment.Commentid != -1)
                                            {
                                                // The cache gets the comment when the file has no
                                                // list yet, when its list is null or empty, or when
                                                // the list lacks this comment id. A comment id
                                                // already present is neither added again nor sent to
                                                // the main window again.
                                                if (!GalleryCacheManager.Instance.GetFileCommentList().ContainsKey(comment.Fileid))
                                                {
                                                    GalleryCacheManager.Instance.AddFileCommentInfo(comment.Fileid, comment);

                                                    if (mGartelixMain != null)
                                                        mGartelixMain.UpdateComment(comment);
                                                }
                                                else
                                                {
                                                    List<GalleryCommentInfo> commentInfoList = (List<GalleryCommentInfo>)GalleryCacheManager.Instance.GetFileCommentList()[comment.Fileid];

                                                    if (commentInfoList != null && commentInfoList.Count > 0)
                                                    {
                                                        GalleryCommentInfo foundInfo = commentInfoList.Find(delegate(GalleryCommentInfo a)
                                                        {
                                                            return (a.Commentid == comment.Commentid);
                                                        });

                                                        if (foundInfo == null)
                                                        {
                                                            GalleryCacheManager.Instance.AddFileCommentInfo(comment.Fileid, comment);

                                                            if (mGartelixMain != null)
                                                                mGartelixMain.UpdateComment(comment);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        GalleryCacheManager.Instance.AddFileCommentInfo(comment.Fileid, comment);

                                                        if (mGartelixMain != null)
                                                            mGartelixMain.UpdateComment(comment);
                                                    }
                                                }


                                            }
                                            else
                                            {
                                                DBG.INFO("/////////////////  CAUTION!!!  ///////////////////");
                                                DBG.INFO("//AddToShareList - AddComment - Comment Id is -1//");
                                                DBG.INFO("//////////////////////////////////////////////////");
                                            }

                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure here drops only the comment. The feed is already
                                    // stored and still reaches the main window below.
                                    DBG.ERROR("### AutoShareMonitorShell::AddToShareList() - Failed to add comment to share " + shareFeed.ShareName);
                                    DBG.ERROR("### AutoShareMonitorShell::AddToShareList() - Error: " + ex.ToString());
                                }
                            }
                            // Save tag
                            else if (shareFeed.EventCode == 342)
                            {
                                // Tag feeds follow the comment path step for step. EventData is
                                // the tag text, the file is found by share name, owner and Target,
                                // and a tag id of -1 means nothing is cached.
                                try
                                {
                                    GalleryTagInfo Tag = new GalleryTagInfo();
                                    Tag.TagText = shareFeed.EventData;
                                    Tag.FullName = shareFeed.FeedUser;
                                    Tag.ShareName = shareFeed.ShareName;
                                    Tag.ShareOwner = shareFeed.ShareOwner;
                                    Tag.UserName = shareFeed.FeedUser;
                                    Tag.Timestamp = shareFeed.TimeStamp.ToString();
                                    string AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, (string.Format("GalleryCache\\Avatar\\{0}_small.jpg", shareFeed.FeedUser)));
                                    Tag.AvatarPath = AvatarPath;
                                    List<GalleryFileInfo> FileInfoList = mGalleryDB.GetGalleryFileInfo();
                                    if (FileInfoList != null)
                                    {
                                        // the search needs to include share name and owner to get a good match
                                        GalleryFileInfo fileInfo = FileInfoList.Find(delegate(GalleryFileInfo i)
                                        {
                                            return (i.ShareName == shareFeed.ShareName && i.Author == shareFeed.ShareOwner && i.FileName == shareFeed.Target);
                                        });
                                        if (fileInfo != null)
                                        {
                                            Tag.Fileid = fileInfo.FileId;
                                            Tag.TagId = mGalleryDB.AddTag(fileInfo.FileId, shareFeed.ShareName, shareFeed.ShareOwner,
                                                shareFeed.FeedUser, shareFeed.FeedUser, AvatarPath, shareFeed.TimeStamp.ToString(), Tag.TagText);

                                            if (Tag.TagId != -1)
                                            {
                                                // Same three-way cache rule as for comments, keyed
                                                // by tag id.
                                                if (!GalleryCacheManager.Instance.GetFileTagList().ContainsKey(Tag.Fileid))
                                                {
                                                    GalleryCacheManager.Instance.AddFileTagInfo(Tag.Fileid, Tag);

                                                    if (mGartelixMain != null)
                                                        mGartelixMain.UpdateTag(Tag);
                                                }
                                                else
                                                {
                                                    List<GalleryTagInfo> TagInfoList = (List<GalleryTagInfo>)GalleryCacheManager.Instance.GetFileTagList()[Tag.Fileid];

                                                    if (TagInfoList != null && TagInfoList.Count > 0)
                                                    {
                                                        GalleryTagInfo foundInfo = TagInfoList.Find(delegate(GalleryTagInfo a)
                                                        {
                                                            return (a.TagId == Tag.TagId);
                                                        });

                                                        if (foundInfo == null)
                                                        {
                                                            GalleryCacheManager.Instance.AddFileTagInfo(Tag.Fileid, Tag);

                                                            if (mGartelixMain != null)
                                                                mGartelixMain.UpdateTag(Tag);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        GalleryCacheManager.Instance.AddFileTagInfo(Tag.Fileid, Tag);

                                                        if (mGartelixMain != null)
                                                            mGartelixMain.UpdateTag(Tag);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                DBG.INFO("///////////////  CAUTION!!!  /////////////");
                                                DBG.INFO("//AddToShareList - AddTag - Tag Id is -1//");
                                                DBG.INFO("//////////////////////////////////////////");
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    DBG.ERROR("### AutoShareMonitorShell::AddToShareList() - Failed to add tag to share " + shareFeed.ShareName);
                                    DBG.ERROR("### AutoShareMonitorShell::AddToShareList() - Error: " + ex.ToString());
                                }
                            }
                            else if (shareFeed.EventCode == 343)
                            {
                                // Save rating
                                try
                                {
                                    GalleryRatingInfo newRating = new GalleryRatingInfo();

                                    if (!string.IsNullOrEmpty(shareFeed.EventData))
                                        newRating.RatingValue = Convert.ToDouble(shareFeed.EventData);
                                    else
                                        newRating.RatingValue = 0;

                                    newRating.FullName = shareFeed.FeedUser;
                                    newRating.ShareName = shareFeed.ShareName;
                                    newRating.ShareOwner = shareFeed.ShareOwner;
                                    newRating.UserName = shareFeed.FeedUser;
                                    newRating.Timestamp = shareFeed.TimeStamp.ToString();
                                    string userAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, (string.Format("GalleryCache\\Avatar\\{0}_small.jpg", shareFeed.FeedUser)));
                                    newRating.UserAvatar = userAvatar;

                                    // File lookup works as for comments and tags, so a rating for
                                    // a file not in the gallery list is skipped.
                                    List<GalleryFileInfo> fileInfoList = mGalleryDB.GetGalleryFileInfo();
                                    if (fileInfoList != null)
                                    {
                                        // the search needs to include share name and owner to get a good match
                                        GalleryFileInfo fileInfo = fileInfoList.Find(delegate(GalleryFileInfo i)
                                        {
                                            return (i.ShareName == shareFeed.ShareName && i.Author == shareFeed.ShareOwner && i.FileName == shareFeed.Target);
                                        });
                                        if (fileInfo != null)
                                        {
                                            newRating.Fileid = fileInfo.FileId;
                                            newRating.RatingId = mGalleryDB.AddRating(fileInfo.FileId, shareFeed.ShareName, shareFeed.ShareOwner,
                                                shareFeed.FeedUser, shareFeed.FeedUser, userAvatar, shareFeed.TimeStamp.ToString(), newRating.RatingValue);
                                            if (newRating.RatingId != -1)
                                            {
                                                // Unlike comments and tags, ratings go into the
                                                // cache without a check for an existing entry with
                                                // the same id.
                                                GalleryCacheManager.Instance.AddFileRatingInfo(newRating.Fileid, newRating);

                                                if (mGartelixMain != null)
                                                    mGartelixMain.UpdateRating(newRating);
                                            }
                                            else
                                            {
                                                DBG.INFO("///////////////  CAUTION!!!  ///////////////////");
                                                DBG.INFO("//AddToShareList - AddRating - Rating Id is -1//");
                                                DBG.INFO("////////////////////////////////////////////////");
                                            }
                                        }
                                    }

                                }
                                catch (Exception ex)
                                {
                                    DBG.ERROR("### AutoShareMonitorShell::AddToShareList() - Failed to add tag to share " + shareFeed.ShareName);
                                    DBG.ERROR("### AutoShareMonitorShell::AddToShareList() - Error: " + ex.ToString());
                                }
                            }

                            // Every newly stored feed reaches the main window, whatever happened
                            // to its comment, tag or rating.
                            if (mGartelixMain != null)
                            {
                                mGartelixMain.AddToShareFeedList(shareFeed);
                            }

                            retVal = true;
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Replays every feed held in memory to the main window. Nothing is sent when the list is
        /// null or empty or when there is no main window.
        /// </summary>
        public void UpdateShareFeedsToMainWindow()
        {
            if (mXmppShareFeedList != null)
            {
                if (mXmppShareFeedList.Count > 0)
                {
                    // Loop through all the Xmpp Share Feeds
                    foreach (ShareFeed feed in mXmppShareFeedList)
                    {
                        if (mGartelixMain != null)
                            mGartelixMain.AddToShareFeedList(feed);
                    }
                }
            }
        }

        /// <summary>
        /// Each call starts a new thread that runs ProcessInvitationRequest with the news as its
        /// argument; null news starts nothing. The thread is not marked as background, so it keeps
        /// the process alive until its dialogs close.
        /// </summary>
        public void DoProcessInvitationRequest(ShareUserNews userNews)
        {
            if (userNews != null)
            {
                ParameterizedThreadStart summaryThreadStart = new ParameterizedThreadStart(ProcessInvitationRequest);
                Thread mThreadProcessInvitation = new Thread(summaryThreadStart);
                mThreadProcessInvitation.Start(userNews);
            }
        }

        /// <summary>
        /// Completes the rule table from the filtering dialog with a download rule for the
        /// subscribe provider, then creates the subscribe plan. The table is changed in place, so
        /// the caller's hashtable sees every entry added here.
        /// </summary>
        public void ConstructRuleForInvitationFlow(ref Hashtable ruleConfig, ref ShareSummary s)
        {
            try
            {
                // Create the provider rules object
                global::ProcessingRules rules = new global::ProcessingRules();

                // Add standard download rule to rules
                ruleConfig["task"] = DataCladProvider.RuleTask.Download;
                // The download rule writes to a directory path, namely the folder created further
                // down.
                ruleConfig["destinationType"] = Galvilix.BMU.Configuration.DestinationType.DirectoryPath;

                // Get the subscribe provider in preparation for adding the rules
                RegisteredProvider subProv = null;
                string providerName = string.Empty;

                // The provider is looked up by a fixed id in the providers configuration. If the
                // lookup yields null, reading its Name throws, the catch logs the error, and no
                // plan is created.
                subProv = RegisteredProvider.GetRegisteredProvider(ConfigManager.Instance.PathToConfig("providers"),
                    new System.Guid("65A93041-ECCC-4AF3-B252-0DA99AF6F11A"));

                providerName = "Gartelix.SubscribeProvider";

                ruleConfig["provider_name"] = subProv.Name;
                ruleConfig["provider_type"] = subProv.Id;
                ruleConfig["ListShareNames"] = null;
                ruleConfig["GetShareNamesListDelegate"] = mDelegateDownloadShareList;

                // For example, user "bob" and share "Trip" give "rss/bob/Trip", which becomes the
                // single entry in the subscribe list.
                string share = "rss/" + s.user_name + "/" + s.share_name;

                string[] rssListArray = { share };

                ruleConfig["subscribe_share_list"] = rssListArray;

                string key = string.Empty;

                ruleConfig["rules"] = rules;

                // The same rules object is stored under both "rules" and
                // "Gartelix.SubscribeProvider_rules".
                key = string.Format("{0}_rules", providerName);
                ruleConfig[key] = ruleConfig["rules"];

                // The download folder comes from a special-path token and is created if it does
                // not exist before the plan is made.
                string userDefaultDlPath = SpecialPaths.GetSpecialPath("[ElvaRo]");
                if (!Directory.Exists(userDefaultDlPath))
                    Directory.CreateDirectory(userDefaultDlPath);

                // The confirmation message appears only when CreateSubscribePlan reports success;
                // a failure is only logged.
                bool returnMsg = CreateSubscribePlan(ruleConfig, userDefaultDlPath);

                if (returnMsg)
                {
                    ShowDownloadConfirmationMessage();
                    DBG.INFO("AutoShareMonitorShell::ConstructRuleForInvitationFlow() : SubscribeProviderCreated: Passed");
                }
                else
                {
                    DBG.INFO("AutoShareMonitorShell::ConstructRuleForInvitationFlow() : SubscribeProviderCreated: Failed");
                }


            }
            catch (Exception e)
            {
                DBG.ERROR("AutoShareMonitorShell::ConstructRuleForInvitationFlow()" + e.ToString());
            }
        }

        /// <summary>
        /// Copies the first summary into s. For a null or empty list the exception is logged and s
        /// keeps the value the caller passed. In ProcessInvitationRequest that value is a fresh
        /// ShareSummary, so the filter dialog still opens with it.
        /// </summary>
        public void ShareStatus(ref ShareSummary s, ref List<ShareSummary> ss)
        {
            try
            {
                s = ss[0];
            }
            catch (System.Exception e)
            {
                DBG.ERROR("AutoShareMonitorShell::ShareStatus()" + e.ToString());
            }
        }

        /// <summary>
        /// Runs on the thread started by DoProcessInvitationRequest and shows its dialogs from
        /// there. The invitation dialog result picks the path: OK joins, Abort declines at once,
        /// Ignore declines only after a confirmation dialog, and any other result does nothing.
        /// </summary>
        public void ProcessInvitationRequest(object objParam)
        {
            try
            {
                Hashtable ruleConfig = new Hashtable();

                if (objParam is ShareUserNews)
                {
                    ShareUserNews userNews = (ShareUserNews)objParam;
                    // Set before the first dialog opens and stays true while any dialog of this
                    // flow is open.
                    InvitationNotificationDlgVisible = true;
                    InvitationNotificationDlg dlg = new InvitationNotificationDlg(userNews);
                    DialogResult result = dlg.ShowDialog();

                    switch (result)
                    {
                        case DialogResult.OK:
                            // Both settings default to false when absent. Download-all takes
                            // precedence: if both are true the whole share is subscribed, and if
                            // both are false the advanced options dialog asks instead.
                            bool downloadAll = Convert.ToBoolean(ConfigManager.Instance.GetSettingStr(Galvilix.Utility.ConfigManager.ConfigFile.User, "Behavior", "InvitationPopUpDownloadAll", bool.FalseString));
                            bool filterInvitation = Convert.ToBoolean(ConfigManager.Instance.GetSettingStr(Galvilix.Utility.ConfigManager.ConfigFile.User, "Behavior", "InvitationPopUpFilterDownload", bool.FalseString));
                            if (downloadAll)
                            {
                                // Only the download-all paths and the decline paths mark the news
                                // processed; the filtered paths leave the flag unchanged.
                                userNews.IsProcessed = 1;
                                mGalleryDB.UpdateShareUserNews(userNews);
                                AutoSubscribePlan("rss/" + userNews.ShareOwner + "/" + userNews.ShareName, userNews.ShareName, 
                                    userNews.ShareOwner, false);
                            }
                            else if (filterInvitation)
                            {
                                string response = string.Empty;

                                using (WebClientManager webClient = new WebClientManager())
                                {
                                    // The summary is fetched from the server with the third
                                    // argument passed through as written, then parsed. On an
                                    // invalid status s stays null, and the break below leaves the
                                    // switch without showing the filter dialog.
                                    response = webClient.DoGetShareSummary(userNews.ShareOwner, userNews.ShareName, 3);
                                }

                                ResponseParser parser = new ResponseParser(response);
                                List<ShareSummary> SummaryInfo = null;
                                ShareSummary s = null;

                                if (parser.isValidStatus())
                                {
                                    SummaryInfo = parser.getShareInfo();
                                    s = new ShareSummary();
                                    ShareStatus(ref s, ref SummaryInfo);
                                }
                                else
                                {
                                    DBG.ERROR("AutoShareMonitorShell::ProcessInvitationRequest() : Server Response - " + response);
                                }

                                if (s == null)
                                    break;

                                FilteringOptionsDlg dlgFilter = new FilteringOptionsDlg(s);
                                DialogResult resultFilter = dlgFilter.ShowDialog();
                                switch (resultFilter)
                                {
                                    case DialogResult.OK:
                                        // The dialog's rule table replaces the local one and is
                                        // completed in ConstructRuleForInvitationFlow. Cancel or
                                        // any other result leaves the invitation unanswered.
                                        ruleConfig = dlgFilter.mRuleConfig;
                                        ConstructRuleForInvitationFlow(ref ruleConfig, ref s);
                                        break;
                                    case DialogResult.Cancel:
                                        break;
                                    default:
                                        break;
                                }

                            }
                            else
                            {
                                // Built from the summary held by the invitation dialog rather than
                                // from a new server request.
                                AdvancedFilteringOptionsDlg advanceFilterDlg =
                                    new AdvancedFilteringOptionsDlg(dlg.ShareSummaryInfo);
                                DialogResult advFilterDlgResult = advanceFilterDlg.ShowDialog();
                                switch (advFilterDlgResult)
                                {
                                    case DialogResult.OK:
                                        // Option 0 subscribes to the whole share like the
                                        // download-all setting. Option 1 repeats the
                                        // server-summary and filter-dialog steps of the filter
                                        // setting, and any other option does nothing.
                                        if (advanceFilterDlg.SelectedOption == 0)// DOWNLOAD ALL FILES  
                                        {
                                            userNews.IsProcessed = 1;
                                            mGalleryDB.UpdateShareUserNews(userNews);
                                            AutoSubscribePlan("rss/" + userNews.ShareOwner + "/" + userNews.ShareName, userNews.ShareName, 
                                                userNews.ShareOwner, false);
                                        }
                                        else if (advanceFilterDlg.SelectedOption == 1) // using wizard to pick contents
                                        {
                                            string response = string.Empty;

                                            using (WebClientManager webClient = new WebClientManager())
                                            {
                                                response = webClient.DoGetShareSummary(userNews.ShareOwner, userNews.ShareName, 3);
                                            }

                                            ResponseParser parser = new ResponseParser(response);
                                            List<ShareSummary> SummaryInfo = null;
                                            ShareSummary s = null;

                                            if (parser.isValidStatus())
                                            {
                                                SummaryInfo = parser.getShareInfo();
                                                s = new ShareSummary();
                                                ShareStatus(ref s, ref SummaryInfo);
                                            }
                                            else
                                            {
                                                DBG.ERROR("AutoShareMonitorShell::ProcessInvitationRequest() : Server Response - " + response);
                                            }

                                            // This break leaves only the switch on the advanced
                                            // dialog result; the outer case then ends at its own
                                            // break.
                                            if (s == null)
                                                break;

                                            FilteringOptionsDlg dlgFilter = new FilteringOptionsDlg(s);
                                            DialogResult resultFilter = dlgFilter.ShowDialog();
                                            switch (resultFilter)
                                            {
                                                case DialogResult.OK:
                                                    ruleConfig = dlgFilter.mRuleConfig;
                                                    ConstructRuleForInvitationFlow(ref ruleConfig, ref s);
                                                    break;
                                                case DialogResult.Cancel:
                                                    break;
                                                default:
                                                    break;
                                            }

                                        }
                                        break;
                                    case DialogResult.Cancel:
                                        break;
                                    default:
                                        break;
                                }
                            }
                            break;
                        case DialogResult.Abort:
                            // Declining marks the news processed and stores it, removes its
                            // temporary feed entry by time stamp, and tells the server before
                            // declining locally. Unlike the link-click decline, no circle cleanup
                            // runs here.
                            userNews.IsProcessed = 1;
                            mGalleryDB.UpdateShareUserNews(userNews);
                            RemoveObjectFromTemporaryShareFeed(userNews.TimeStamp);
                            DoDeclineInvitationOnServer(userNews.ShareName, userNews.ShareOwner);
                            DoDeclineInvitation(userNews.ShareName, userNews.ShareOwner);
                            break;
                        case DialogResult.Ignore:
                            // Only OK on the confirmation declines; closing it any other way
                            // leaves the invitation unanswered and the news unprocessed.
                            DontJoinDlg dialog = new DontJoinDlg(userNews);
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                userNews.IsProcessed = 1;
                                mGalleryDB.UpdateShareUserNews(userNews);
                                RemoveObjectFromTemporaryShareFeed(userNews.TimeStamp);
                                DoDeclineInvitationOnServer(userNews.ShareName, userNews.ShareOwner);
                                DoDeclineInvitation(userNews.ShareName, userNews.ShareOwner);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception e)
            {
                DBG.ERROR("AutoShareMonitorShell::ProcessInvitationRequest() " + e.ToString());
            }

            // Reached after the catch as well, so the flag is cleared even when a dialog, a server
            // call or plan creation threw.
            InvitationNotificationDlgVisible = false;
        }
    }
}
