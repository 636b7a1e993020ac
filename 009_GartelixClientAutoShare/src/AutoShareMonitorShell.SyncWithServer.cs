/*
 * Brings the locally cached gallery data into line with the server in three passes, run in order
 * inside one try block: the signed-in user's own profile, the circles that user publishes, and the
 * circles other users share with them. Each pass fetches a text reply through a short-lived
 * WebClientManager and checks it with ResponseParser. It then adds missing records, or copies
 * changed fields, into both mGalleryDB and the GalleryCacheManager singleton, so the two stores
 * move together. Circles listed in mSharingCircleDeleted are skipped in both circle passes. The
 * flag modified and the list highlightList carry results forward to the final navigation refresh,
 * and any exception ends the run with a log entry and a return of 0.
 */
using Gartelix.Client.Gallery;
using System;
using System.IO;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Galvilix.Utility;
using Galvilix.DataClad;
using System.Windows;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevComponents.DotNetBar;
using System.ComponentModel;
using DevComponents.DotNetBar.Rendering;

using System.Security.Permissions;
using System.ServiceProcess;

using Microsoft.Win32;

namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : Form
    {
        /// <summary>
        /// Synchronize the Downloaded
        /// Sharing Circles with Shares on the Server.
        /// </summary>
        private long SyncWithServer(int n, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Everything from the profile check to the final navigation refresh sits in this one
            // try block. A failure in any step, such as an invalid GUID string or an exception
            // from a database call, skips every later step, including the closing sort and
            // recipient refresh. The method still logs completion and returns 0 afterwards.
            try
            {
                // Turns true only when a user name is actually added to the left navigation,
                // either in the owner block or in the invited-user refresh. At the end it decides
                // whether SortUserNames runs. Adding shares to the navigation never sets it.
                bool modified = false;
                // Gathers each distinct user name seen among invited circles that are not marked
                // deleted. ArrayList.Contains blocks duplicates, so a user with three such circles
                // appears once. It is read only by the navigation refresh after the invited pass.
                ArrayList highlightList = new ArrayList();

                // The log labels name the published-circle pass, and the owner profile check that
                // follows is logged as part of it.
                DBG.INFO("LoadPublishedSharingCirclesFromServer - Begin");

                /// load the owner information (Me)
                GalleryUserInfo owner = GalleryCacheManager.Instance.GetGalleryUserInfo(ConfigManager.Instance.UserName);
                // A null result means the signed-in user has no cached profile yet, so one is
                // built from local configuration with no server call. Otherwise the existing
                // profile is refreshed from the server in the else branch.
                if (owner == null)
                {
                    // Path.Combine joins the user data directory with the relative
                    // GalleryCache\Avatar folder. Directory.CreateDirectory would also create any
                    // missing parent folders, and the Exists check skips the call when the folder
                    // is already present.
                    string avatarCacheDir = Path.Combine(ConfigManager.Instance.UserDataDir, "GalleryCache\\Avatar");
                    if (!Directory.Exists(avatarCacheDir))
                    {
                        Directory.CreateDirectory(avatarCacheDir);
                    }

                    // The last argument is 0 here, while invited users are built with -1 further
                    // down. ClientEmailAll is split on commas with no trimming: "A,B" gives "A"
                    // and "B", "A, B" gives "A" and " B" with a leading space, and an empty
                    // setting gives one empty string.
                    GalleryUserInfo ownerInfo =
                        BuildGalleryUserInfo(ConfigManager.Instance.UserName, ConfigManager.Instance.FirstName, ConfigManager.Instance.LastName, ConfigManager.Instance.ClientEmailAll.Split(','), 0);
                    // The profile is written to the database first and then registered with the
                    // cache through AddOwnerInfo, rather than the AddUserInfo call that the
                    // invited-user path uses.
                    mGalleryDB.AddGalleryUserInfo(ownerInfo);
                    GalleryCacheManager.Instance.AddOwnerInfo(ownerInfo);

                    /// add to LFM
                    if (mGartelixMain != null)
                    {
                        // IsUserAdded keeps a second navigation entry from being created for the
                        // same name. Only an actual addition sets modified, which later triggers
                        // SortUserNames.
                        if (!mGartelixMain.IsUserAdded(ConfigManager.Instance.UserName))
                        {
                            modified = true;
                            mGartelixMain.AddUserToLeftNavigation(ConfigManager.Instance.UserName);
                        }
                    }
                }
                else
                {
                    // Starts empty, so if the request returns nothing, the IsNullOrEmpty check
                    // below skips the refresh and the cached profile stays as it was.
                    string sReponseOwnerInfo = string.Empty;

                    // Each request gets its own WebClientManager, disposed in the finally block
                    // even when the call throws. A thrown exception still reaches the outer catch
                    // and ends the whole sync.
                    WebClientManager webClientManager = new WebClientManager();

                    try
                    {
                        // The flag is set before the request so that it applies to this call. The
                        // numeric argument passed with the user name is handed to WebClientManager
                        // unchanged.
                        webClientManager.IsTimoutIncreased = true;
                        sReponseOwnerInfo = webClientManager.DoGetUserInformationFromServer(ConfigManager.Instance.UserName, 3);
                    }
                    finally
                    {
                        if (webClientManager != null)
                        {
                            ((IDisposable)webClientManager).Dispose();
                        }
                    }

                    // An empty or null reply, and a reply whose status ResponseParser rejects, are
                    // both treated as no news. The cached owner is left untouched and the sync
                    // moves on to the share list.
                    if (!string.IsNullOrEmpty(sReponseOwnerInfo))
                    {
                        ResponseParser parserOwner = new ResponseParser(sReponseOwnerInfo);
                        if (parserOwner != null && parserOwner.isValidStatus())
                        {
                            string sOwnerFirstName = parserOwner.getUserFirstName();
                            string sOwnerLastName = parserOwner.getUserLastName();
                            string sOwnerEmail = string.Empty;
                            string[] ownerEmails = parserOwner.getEmails();
                            if (ownerEmails != null)
                            {
                                sOwnerEmail = string.Join(",", ownerEmails);
                            }
                            string sOwnerPicURL = parserOwner.getPicURL();
                            // The update date arrives as a long and is narrowed to int in two
                            // different ways. For the comparison copy it uses a cast, which in the
                            // default unchecked context wraps silently, so 2147483648 becomes
                            // -2147483648. For the stored owner it uses Convert.ToInt32, which
                            // throws OverflowException above int.MaxValue; the outer catch then
                            // ends the sync.
                            long picUpdateDate = parserOwner.getPicUpdateDate();

                            // A throw-away profile holding the server's values, built only so
                            // IsUserModified can compare it with the cached owner; it is never
                            // stored. Its AvatarImageURL is the raw picture URL, without the
                            // suffix that is added when the owner is updated.
                            GalleryUserInfo info = new GalleryUserInfo();
                            info.UserName = ConfigManager.Instance.UserName;
                            info.FirstName = sOwnerFirstName;
                            info.LastName = sOwnerLastName;
                            info.Emails = ownerEmails;
                            info.AvatarImageURL = sOwnerPicURL;
                            info.PicUpdateDate = (int)picUpdateDate;

                            // The cached object's fields are overwritten, and pushed to both
                            // stores, only when IsUserModified reports a difference. An unchanged
                            // profile costs no writes.
                            if (IsUserModified(owner, info))
                            {
                                owner.FirstName = sOwnerFirstName;
                                owner.LastName = sOwnerLastName;
                                owner.Emails = ownerEmails;
                                // The stored avatar URL is the server URL with /200_sq appended,
                                // so P becomes P/200_sq. string.Format renders a null argument as
                                // empty, so a missing picture URL gives just /200_sq.
                                owner.AvatarImageURL = string.Format("{0}/200_sq", sOwnerPicURL);
                                owner.PicUpdateDate = System.Convert.ToInt32(picUpdateDate);

                                // The same changed owner object goes to the database and then to
                                // the cache; running both calls keeps the two stores matching.
                                mGalleryDB.UpdateGalleryUserInfo(owner);
                                GalleryCacheManager.Instance.UpdateGalleryUserInfo(owner);
                            }
                        }
                    }
                }

                DBG.INFO("LoadPublishedSharingCirclesFromServer - Getting Share List from Server");

                // Starts as an empty list and is replaced by the parser's list when the reply is
                // valid. If the reply is empty or rejected, no published circle is examined.
                List<ShareSummary> serverShareSummaryList = new List<ShareSummary>();
                string serverPublishedShareListResponse = string.Empty;

                WebClientManager webClientManagerShareList = new WebClientManager();

                try
                {
                    // 60000 is passed as the initial timeout for this share-list request, together
                    // with IsTimoutIncreased. The user-information requests set only the flag.
                    webClientManagerShareList.SetInitialTimeout(60000);
                    webClientManagerShareList.IsTimoutIncreased = true;
                    // The boolean arguments choose what the listing returns: this call passes
                    // true, false, false, and the invited pass passes false, true, true. Both
                    // passes then filter the results by user name themselves.
                    serverPublishedShareListResponse = webClientManagerShareList.DoListMyShares(true, false, false, 1, 3);
                    // Application.DoEvents processes the window messages queued for the calling
                    // thread before the reply is handled. The same call recurs after each circle
                    // below.
                    Application.DoEvents();
                }
                finally
                {
                    if (webClientManagerShareList != null)
                    {
                        ((IDisposable)webClientManagerShareList).Dispose();
                    }
                }

                DBG.INFO("LoadPublishedSharingCirclesFromServer - Share List received from Server");

                // Nothing below runs unless the reply is non-empty and ResponseParser accepts its
                // status. Unlike the invited pass, an empty reply here writes no log entry.
                if (!string.IsNullOrEmpty(serverPublishedShareListResponse))
                {
                    ResponseParser parserShares = new ResponseParser(serverPublishedShareListResponse);
                    if (parserShares != null && parserShares.isValidStatus())
                    {
                        // getMyShares supplies the ShareSummary objects that are then edited in
                        // place. They are stamped with ids and GUIDs and, for new circles, stored
                        // directly as the circle's ShareSummaryInfo.
                        serverShareSummaryList = parserShares.getMyShares();

                        if (serverShareSummaryList.Count > 0)
                        {
                            // Sorting is skipped for a single entry. With two or more, the
                            // comparer fixes the loop order, and with it the order in which new
                            // circles receive GetNextUniqueId values.
                            if (serverShareSummaryList.Count > 1)
                            {
                                serverShareSummaryList.Sort(new ByUserNameAscendingShareNameAscendingComparer());
                            }

                            // FindAll returns a new list, possibly empty, in the sorted order,
                            // holding only circles whose user_name equals the configured user
                            // name. String == is an ordinal, case-sensitive comparison.
                            List<ShareSummary> ownerShareSummaryList = serverShareSummaryList.FindAll(
                                delegate(ShareSummary sm)
                                {
                                    return (sm.user_name == ConfigManager.Instance.UserName);
                                }
                            );

                            if (ownerShareSummaryList != null && ownerShareSummaryList.Count > 0)
                            {
                                foreach (ShareSummary summary in ownerShareSummaryList)
                                {
                                    // A circle is skipped when mSharingCircleDeleted has an entry
                                    // whose ShareName matches the share name and whose ShareOwner
                                    // matches the summary's user_name, not its share_owner. A
                                    // skipped circle is neither added nor refreshed.
                                    List<SharingCircleDeleted> sharingCirclesDeleted = mSharingCircleDeleted;
                                    SharingCircleDeleted scDeleted = sharingCirclesDeleted.Find(
                                        delegate(SharingCircleDeleted s)
                                        {
                                            return ((s.ShareName == summary.share_name) && (s.ShareOwner == summary.user_name));
                                        }
                                    );

                                    if (scDeleted == null)
                                    {
                                        // When share_owner is null or empty it takes user_name
                                        // before any lookup or storage, so the recipients stamped
                                        // below carry that user name as their owner.
                                        if (string.IsNullOrEmpty(summary.share_owner))
                                        {
                                            summary.share_owner = summary.user_name;
                                        }

                                        // The cache is looked up by user_name and share_name. A
                                        // miss creates a new circle; a hit compares the cached
                                        // copy with the server's and refreshes it.
                                        GallerySharingCircle info = GalleryCacheManager.Instance.GetGallerySharingCircle(summary.user_name, summary.share_name);
                                        if (info == null)
                                        {
                                            DBG.INFO(string.Format("New Owner Sharing Cirlce [{0}] found", summary.share_name));

                                            // The summary object itself becomes ShareSummaryInfo,
                                            // so a write through either reference changes the same
                                            // object. UniqueName and share_guid therefore end up
                                            // on the summary that is later handed to the cache.
                                            GallerySharingCircle gallerySharingCircle = new GallerySharingCircle();
                                            // Copying the new id onto the summary straight away
                                            // keeps the circle's and the summary's UniqueName
                                            // equal.
                                            gallerySharingCircle.UniqueName = GetNextUniqueId();
                                            summary.UniqueName = gallerySharingCircle.UniqueName;
                                            gallerySharingCircle.ShareSummaryInfo = summary;
                                            gallerySharingCircle.UserId = 0; //owner = 0;  downloaded user sharing circles are >0
                                            gallerySharingCircle.DownloadFolder = GetFullMediaPath(summary.user_name, summary.share_name);
                                            gallerySharingCircle.ShareTask = AutoShareTask.AUTOSHARE_OWNER_TASK.ToString();
                                            // The GUID comes from mSharingCirclesJobList for this
                                            // user and share name pair. It is set before
                                            // AddSharingCircle runs, so the circle already carries
                                            // it when it is handed to the database.
                                            gallerySharingCircle.ShareSummaryInfo.share_guid = mSharingCirclesJobList.GetJobGuid(summary.user_name, summary.share_name).ToString();
                                            // This insert runs before the recipient loop because
                                            // the ShareId it returns is stamped on every
                                            // recipient. A returned -1 is only reported by the
                                            // caution lines.
                                            gallerySharingCircle.ShareId = mGalleryDB.AddSharingCircle(gallerySharingCircle, false);

                                            // Each recipient is linked to the new ShareId, share
                                            // name and owner, then inserted, and it keeps the rId
                                            // the database returns.
                                            if ((summary.recipients.Count > 0))
                                            {
                                                foreach (ShareRecipient recipient in gallerySharingCircle.ShareSummaryInfo.recipients)
                                                {
                                                    recipient.shareId = gallerySharingCircle.ShareId;
                                                    recipient.share_name = summary.share_name;
                                                    recipient.share_owner = summary.share_owner;
                                                    recipient.rId = mGalleryDB.AddShareRecipientInfo(recipient);
                                                    // A ShareId of -1 is only logged. The recipient has
                                                    // already been inserted with it, and the loop
                                                    // carries on.
                                                    if (recipient.shareId == -1) { DBG.INFO("//////////////////////  CAUTION!!!  ///////////////////////"); DBG.INFO("//SyncWithServer - AddShareRecipientInfo - Share Id is -1//"); DBG.INFO("///////////////////////////////////////////////////////////"); }
                                                }
                                            }
                                            summary.share_guid = gallerySharingCircle.ShareSummaryInfo.share_guid;
                                            // AddOwnerSharingCircle receives both the circle and
                                            // the summary, which is the same object as its
                                            // ShareSummaryInfo, after every id and GUID has been
                                            // set.
                                            GalleryCacheManager.Instance.AddOwnerSharingCircle(gallerySharingCircle, summary);
                                        }
                                        else
                                        {
                                            // Records whether the summary fields or any recipient
                                            // changed. The cache is updated once, after both
                                            // checks, and only when it is true.
                                            bool bModified = false;
                                            /// check to see if the shared sharingcircle has been modified ..
                                            if (IsShareModified(info.ShareSummaryInfo, summary))
                                            {
                                                // IsShareModified decides whether any copying
                                                // happens. Each of the 24 fields is then compared
                                                // and copied on its own, so only differing fields
                                                // are written onto the cached object. Fields outside
                                                // this list, such as share_name, user_name,
                                                // share_owner, share_guid and UniqueName, keep their
                                                // cached values.
                                                if (info.ShareSummaryInfo.viewer_count != summary.viewer_count)
                                                {
                                                    info.ShareSummaryInfo.viewer_count = summary.viewer_count;
                                                }
                                                if (info.ShareSummaryInfo.auto_join != summary.auto_join)
                                                {
                                                    info.ShareSummaryInfo.auto_join = summary.auto_join;
                                                }
                                                if (info.ShareSummaryInfo.can_upload != summary.can_upload)
                                                {
                                                    info.ShareSummaryInfo.can_upload = summary.can_upload;
                                                }
                                                if (info.ShareSummaryInfo.creator_email != summary.creator_email)
                                                {
                                                    info.ShareSummaryInfo.creator_email = summary.creator_email;
                                                }
                                                if (info.ShareSummaryInfo.gallery_url != summary.gallery_url)
                                                {
                                                    info.ShareSummaryInfo.gallery_url = summary.gallery_url;
                                                }
                                                if (info.ShareSummaryInfo.has_joined != summary.has_joined)
                                                {
                                                    info.ShareSummaryInfo.has_joined = summary.has_joined;
                                                }
                                                if (info.ShareSummaryInfo.icon_url != summary.icon_url)
                                                {
                                                    info.ShareSummaryInfo.icon_url = summary.icon_url;
                                                }
                                                if (info.ShareSummaryInfo.image_count != summary.image_count)
                                                {
                                                    info.ShareSummaryInfo.image_count = summary.image_count;
                                                }
                                                if (info.ShareSummaryInfo.image_size != summary.image_size)
                                                {
                                                    info.ShareSummaryInfo.image_size = summary.image_size;
                                                }
                                                if (info.ShareSummaryInfo.is_public != summary.is_public)
                                                {
                                                    info.ShareSummaryInfo.is_public = summary.is_public;
                                                }
                                                if (info.ShareSummaryInfo.news_topic != summary.news_topic)
                                                {
                                                    info.ShareSummaryInfo.news_topic = summary.news_topic;
                                                }
                                                if (info.ShareSummaryInfo.news_url != summary.news_url)
                                                {
                                                    info.ShareSummaryInfo.news_url = summary.news_url;
                                                }
                                                if (info.ShareSummaryInfo.pic_update_date != summary.pic_update_date)
                                                {
                                                    info.ShareSummaryInfo.pic_update_date = summary.pic_update_date;
                                                }
                                                if (info.ShareSummaryInfo.pic_url != summary.pic_url)
                                                {
                                                    info.ShareSummaryInfo.pic_url = summary.pic_url;
                                                }
                                                if (info.ShareSummaryInfo.preview_thumb_urls != summary.preview_thumb_urls)
                                                {
                                                    info.ShareSummaryInfo.preview_thumb_urls = summary.preview_thumb_urls;
                                                }
                                                if (info.ShareSummaryInfo.rss_url != summary.rss_url)
                                                {
                                                    info.ShareSummaryInfo.rss_url = summary.rss_url;
                                                }
                                                if (info.ShareSummaryInfo.share_perm != summary.share_perm)
                                                {
                                                    info.ShareSummaryInfo.share_perm = summary.share_perm;
                                                }
                                                if (info.ShareSummaryInfo.subject != summary.subject)
                                                {
                                                    info.ShareSummaryInfo.subject = summary.subject;
                                                }
                                                if (info.ShareSummaryInfo.subscriber_count != summary.subscriber_count)
                                                {
                                                    info.ShareSummaryInfo.subscriber_count = summary.subscriber_count;
                                                }
                                                if (info.ShareSummaryInfo.timestamp != summary.timestamp)
                                                {
                                                    info.ShareSummaryInfo.timestamp = summary.timestamp;
                                                }
                                                if (info.ShareSummaryInfo.total_count != summary.total_count)
                                                {
                                                    info.ShareSummaryInfo.total_count = summary.total_count;
                                                }
                                                if (info.ShareSummaryInfo.total_size != summary.total_size)
                                                {
                                                    info.ShareSummaryInfo.total_size = summary.total_size;
                                                }
                                                if (info.ShareSummaryInfo.video_count != summary.video_count)
                                                {
                                                    info.ShareSummaryInfo.video_count = summary.video_count;
                                                }
                                                if (info.ShareSummaryInfo.video_size != summary.video_size)
                                                {
                                                    info.ShareSummaryInfo.video_size = summary.video_size;
                                                }
                                                // The database row is found by the cached share_guid
                                                // parsed with new Guid. That constructor throws
                                                // FormatException for a string that is not a GUID,
                                                // and ArgumentNullException for null, either of
                                                // which ends the whole sync through the outer catch.
                                                mGalleryDB.UpdateShareSummary(new Guid(info.ShareSummaryInfo.share_guid), info.ShareSummaryInfo.user_name, info.ShareSummaryInfo.share_name, info.ShareSummaryInfo);
                                                bModified = true;
                                            }

                                            // Every recipient in the server list is checked even
                                            // when the summary itself is unchanged, so a change to
                                            // recipients alone still marks the circle modified.
                                            if ((summary.recipients.Count > 0))
                                            {
                                                foreach (ShareRecipient recip in summary.recipients)
                                                {
                                                    // Server recipients are stamped first with the
                                                    // cached circle's ShareId, share name and owner,
                                                    // because the cache search below matches on those
                                                    // same share_name and share_owner values.
                                                    recip.shareId = info.ShareId;
                                                    recip.share_name = info.ShareSummaryInfo.share_name;
                                                    recip.share_owner = info.ShareSummaryInfo.share_owner;
                                                    ShareRecipient foundRecip = null;
                                                    // If ShareRecipientList is null, no match is
                                                    // possible and every server recipient is inserted as
                                                    // new.
                                                    if (GalleryCacheManager.Instance.ShareRecipientList != null)
                                                    {
                                                        List<ShareRecipient> recipientList = GalleryCacheManager.Instance.ShareRecipientList;
                                                        foundRecip = recipientList.Find(
                                                            delegate(ShareRecipient sr)
                                                            {
                                                                // A cached recipient matches only when share name,
                                                                // owner and email are all equal. The email test is
                                                                // exact and case-sensitive, so a change of letter
                                                                // case counts as a different recipient.
                                                                return ((sr.share_name == recip.share_name) && (sr.share_owner == recip.share_owner) && (sr.email == recip.email));
                                                            }
                                                        );
                                                    }

                                                    if (foundRecip != null)
                                                    {
                                                        // An update passes the cached rId to
                                                        // UpdateShareRecipientInfo, so the existing row's id
                                                        // is used rather than a new one. Unchanged
                                                        // recipients cause no write.
                                                        if (IsRecipientModified(recip, foundRecip))
                                                        {
                                                            recip.rId = foundRecip.rId;
                                                            mGalleryDB.UpdateShareRecipientInfo(recip);
                                                            bModified = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A recipient missing from the cache is inserted and
                                                        // receives the new rId. The insertion alone marks
                                                        // the circle modified.
                                                        recip.rId = mGalleryDB.AddShareRecipientInfo(recip);
                                                        if (recip.shareId == -1) { DBG.INFO("//////////////////////  CAUTION!!!  ///////////////////////"); DBG.INFO("//SyncWithServer - AddShareRecipientInfo - Share Id is -1//"); DBG.INFO("///////////////////////////////////////////////////////////"); }
                                                        bModified = true;
                                                    }
                                                }
                                            }

                                            if (bModified)
                                            {
                                                // The cache refresh uses the same parsed GUID, user
                                                // name and share name as the database update, and
                                                // receives the cached summary object holding the
                                                // copied fields.
                                                GalleryCacheManager.Instance.UpdateShareSummary(new Guid(info.ShareSummaryInfo.share_guid), info.ShareSummaryInfo.user_name, info.ShareSummaryInfo.share_name, info.ShareSummaryInfo);
                                            }
                                        }
                                        // Runs once for each non-deleted owner circle, after that
                                        // circle's database and cache work is finished.
                                        Application.DoEvents();
                                    }
                                }
                            }
                        }
                    }
                }

                DBG.INFO("LoadPublishedSharingCirclesFromServer - End");
                DBG.INFO("LoadInvitedSharingCirclesFromServer - Begin");

                DBG.INFO("LoadInvitedSharingCirclesFromServer - Getting Share List from Server");

                // The invited pass follows the published pass, with three differences. It keeps
                // circles whose user_name differs from the configured user, creates or refreshes
                // profiles for their owners, and collects owner names for the navigation refresh.
                List<ShareSummary> serverInviteeShareList = new List<ShareSummary>();
                string serverSharedShareListResponse = string.Empty;

                WebClientManager webClientManagerSharedShareList = new WebClientManager();

                try
                {
                    webClientManagerSharedShareList.SetInitialTimeout(60000);
                    webClientManagerSharedShareList.IsTimoutIncreased = true;
                    // The request is built like the published one except for the three flags,
                    // which are false, true, true here. The reply is filtered by user name below.
                    serverSharedShareListResponse = webClientManagerSharedShareList.DoListMyShares(false, true, true, 1, 3);
                    Application.DoEvents();
                }
                finally
                {
                    if (webClientManagerSharedShareList != null)
                    {
                        ((IDisposable)webClientManagerSharedShareList).Dispose();
                    }
                }

                DBG.INFO("LoadInvitedSharingCirclesFromServer - Share List received from Server");

                if (!string.IsNullOrEmpty(serverSharedShareListResponse))
                {
                    ResponseParser parserInvitedShares = new ResponseParser(serverSharedShareListResponse);
                    if (parserInvitedShares != null && parserInvitedShares.isValidStatus())
                    {
                        serverInviteeShareList = parserInvitedShares.getMyShares();

                        if (serverInviteeShareList.Count > 0)
                        {
                            if (serverInviteeShareList.Count > 1)
                            {
                                serverInviteeShareList.Sort(new ByUserNameAscendingShareNameAscendingComparer());
                            }

                            // Keeps only circles owned by other users. Circles of the signed-in
                            // user in this reply are dropped, and the result keeps the sorted
                            // order.
                            List<ShareSummary> userShareSummaryList = serverInviteeShareList.FindAll(
                                delegate(ShareSummary sm)
                                {
                                    return (sm.user_name != ConfigManager.Instance.UserName);
                                }
                            );

                            if (userShareSummaryList != null && userShareSummaryList.Count > 0)
                            {
                                foreach (ShareSummary summary in userShareSummaryList)
                                {
                                    List<SharingCircleDeleted> sharingCirclesDeleted = mSharingCircleDeleted;
                                    SharingCircleDeleted scDeleted = sharingCirclesDeleted.Find(
                                        delegate(SharingCircleDeleted s)
                                        {
                                            return ((s.ShareName == summary.share_name) && (s.ShareOwner == summary.user_name));
                                        }
                                    );

                                    if (scDeleted == null)
                                    {
                                        if (string.IsNullOrEmpty(summary.share_owner))
                                        {
                                            summary.share_owner = summary.user_name;
                                        }

                                        // Only non-deleted circles add names, so a user whose
                                        // circles are all in mSharingCircleDeleted gets no
                                        // navigation entry or share additions from this pass.
                                        if (!highlightList.Contains(summary.user_name))
                                        {
                                            highlightList.Add(summary.user_name);
                                        }

                                        GalleryUserInfo userInfo = GalleryCacheManager.Instance.GetGalleryUserInfo(summary.user_name);

                                        /// create a share owner profile if not created.
                                        if (userInfo == null)
                                        {
                                            DBG.INFO(string.Format("New User found [{0}] found", summary.user_name));

                                            // The placeholder profile is built from the user name
                                            // alone: empty first and last names, null emails, and
                                            // -1 as the last argument. Its Degree is then set to
                                            // 1.
                                            userInfo = BuildGalleryUserInfo(summary.user_name, string.Empty, string.Empty, null, -1);
                                            userInfo.Degree = 1;

                                            // The id returned by the insert is what this user's
                                            // new circles copy into their UserId below. The
                                            // profile is then registered with the cache through
                                            // AddUserInfo.
                                            userInfo.UserId = mGalleryDB.AddGalleryUserInfo(userInfo);
                                            GalleryCacheManager.Instance.AddUserInfo(userInfo);
                                        }
                                        else
                                        {
                                            string sReponseUserInfo = string.Empty;

                                            // A known user's profile is refreshed from the server
                                            // once per circle, not once per user. A user with
                                            // three circles in the reply triggers three
                                            // user-information requests in one run.
                                            WebClientManager webClientManagerUserInfo = new WebClientManager();

                                            try
                                            {
                                                webClientManagerUserInfo.IsTimoutIncreased = true;
                                                sReponseUserInfo = webClientManagerUserInfo.DoGetUserInformationFromServer(summary.user_name, 3);
                                            }
                                            finally
                                            {
                                                if (webClientManagerUserInfo != null)
                                                {
                                                    ((IDisposable)webClientManagerUserInfo).Dispose();
                                                }
                                            }

                                            // As for the owner, an empty or rejected reply leaves
                                            // the cached profile unchanged.
                                            if (!string.IsNullOrEmpty(sReponseUserInfo))
                                            {
                                                ResponseParser parserUser = new ResponseParser(sReponseUserInfo);
                                                if (parserUser != null && parserUser.isValidStatus())
                                                {
                                                    string sUserFirstName = parserUser.getUserFirstName();
                                                    string sUserLastName = parserUser.getUserLastName();
                                                    string sOwnerEmail = string.Empty;
                                                    string[] userEmails = parserUser.getEmails();
                                                    if (userEmails != null)
                                                    {
                                                        sOwnerEmail = string.Join(",", userEmails);
                                                    }
                                                    string sUserPicURL = parserUser.getPicURL();
                                                    long picUpdateDate = parserUser.getPicUpdateDate();

                                                    GalleryUserInfo info = new GalleryUserInfo();
                                                    info.UserName = summary.user_name;
                                                    info.FirstName = sUserFirstName;
                                                    info.LastName = sUserLastName;
                                                    info.Emails = userEmails;
                                                    info.AvatarImageURL = sUserPicURL;
                                                    // The date is narrowed as in the owner path: this
                                                    // cast wraps values above int.MaxValue, while
                                                    // Convert.ToInt32 in the update throws and ends the
                                                    // sync.
                                                    info.PicUpdateDate = (int)picUpdateDate;

                                                    if (IsUserModified(userInfo, info))
                                                    {
                                                        userInfo.FirstName = sUserFirstName;
                                                        userInfo.LastName = sUserLastName;
                                                        userInfo.Emails = userEmails;
                                                        // As for the owner, the stored avatar URL is the
                                                        // server's picture URL with /200_sq appended.
                                                        userInfo.AvatarImageURL = string.Format("{0}/200_sq", sUserPicURL);
                                                        userInfo.PicUpdateDate = System.Convert.ToInt32(picUpdateDate);

                                                        mGalleryDB.UpdateGalleryUserInfo(userInfo);
                                                        GalleryCacheManager.Instance.UpdateGalleryUserInfo(userInfo);
                                                    }
                                                }
                                            }
                                        }

                                        // Looked up by the circle owner's user_name and
                                        // share_name. A miss creates the circle; a hit runs the
                                        // same field and recipient refresh as the published pass.
                                        GallerySharingCircle info2 = GalleryCacheManager.Instance.GetGallerySharingCircle(summary.user_name, summary.share_name);

                                        if (info2 == null)
                                        {
                                            DBG.INFO(string.Format("New User Sharing Cirlce [{0}] found", summary.share_name));

                                            GallerySharingCircle gallerySharingCircle = new GallerySharingCircle();
                                            gallerySharingCircle.UniqueName = GetNextUniqueId();
                                            summary.UniqueName = gallerySharingCircle.UniqueName;
                                            gallerySharingCircle.ShareSummaryInfo = summary;
                                            // Owner circles use UserId 0, but invited circles take
                                            // the owning user's database id from the profile found
                                            // or created above.
                                            gallerySharingCircle.UserId = userInfo.UserId;
                                            // share_guid is taken from the job list before
                                            // AddSharingCircle runs, and the task name marks the
                                            // circle as a user task rather than an owner task.
                                            gallerySharingCircle.ShareSummaryInfo.share_guid = mSharingCirclesJobList.GetJobGuid(summary.user_name, summary.share_name).ToString();
                                            gallerySharingCircle.DownloadFolder = GetFullMediaPath(summary.user_name, summary.share_name);
                                            gallerySharingCircle.ShareTask = AutoShareTask.AUTOSHARE_USER_TASK.ToString();
                                            gallerySharingCircle.ShareId = mGalleryDB.AddSharingCircle(gallerySharingCircle, false);

                                            // Recipients are linked to the new ShareId only after
                                            // AddSharingCircle returns, and a null recipient list
                                            // is skipped.
                                            if ((summary.recipients != null && summary.recipients.Count > 0))
                                            {
                                                foreach (ShareRecipient recipient in gallerySharingCircle.ShareSummaryInfo.recipients)
                                                {
                                                    recipient.shareId = gallerySharingCircle.ShareId;
                                                    recipient.share_name = summary.share_name;
                                                    recipient.share_owner = summary.share_owner;
                                                    recipient.rId = mGalleryDB.AddShareRecipientInfo(recipient);
                                                    if (recipient.shareId == -1) { DBG.INFO("//////////////////////  CAUTION!!!  ///////////////////////"); DBG.INFO("//SyncWithServer - AddShareRecipientInfo - Share Id is -1//"); DBG.INFO("///////////////////////////////////////////////////////////"); }
                                                }
                                            }

                                            summary.share_guid = gallerySharingCircle.ShareSummaryInfo.share_guid;
                                            // AddUserSharingCircle receives the circle and its
                                            // summary, which are the same object, with UniqueName
                                            // and share_guid already set.
                                            GalleryCacheManager.Instance.AddUserSharingCircle(gallerySharingCircle, summary);
                                        }
                                        else
                                        {
                                            // The refresh runs in three steps. First, the 24
                                            // fields that differ are copied when IsShareModified
                                            // reports a change. Then recipients are added or
                                            // updated. Finally, the cache is updated once if
                                            // anything changed.
                                            bool bModified = false;
                                            /// check to see if the shared sharingcircle has been modified ..
                                            if (IsShareModified(info2.ShareSummaryInfo, summary))
                                            {
                                                if (info2.ShareSummaryInfo.viewer_count != summary.viewer_count)
                                                {
                                                    info2.ShareSummaryInfo.viewer_count = summary.viewer_count;
                                                }
                                                if (info2.ShareSummaryInfo.auto_join != summary.auto_join)
                                                {
                                                    info2.ShareSummaryInfo.auto_join = summary.auto_join;
                                                }
                                                if (info2.ShareSummaryInfo.can_upload != summary.can_upload)
                                                {
                                                    info2.ShareSummaryInfo.can_upload = summary.can_upload;
                                                }
                                                if (info2.ShareSummaryInfo.creator_email != summary.creator_email)
                                                {
                                                    info2.ShareSummaryInfo.creator_email = summary.creator_email;
                                                }
                                                if (info2.ShareSummaryInfo.gallery_url != summary.gallery_url)
                                                {
                                                    info2.ShareSummaryInfo.gallery_url = summary.gallery_url;
                                                }
                                                if (info2.ShareSummaryInfo.has_joined != summary.has_joined)
                                                {
                                                    info2.ShareSummaryInfo.has_joined = summary.has_joined;
                                                }
                                                if (info2.ShareSummaryInfo.icon_url != summary.icon_url)
                                                {
                                                    info2.ShareSummaryInfo.icon_url = summary.icon_url;
                                                }
                                                if (info2.ShareSummaryInfo.image_count != summary.image_count)
                                                {
                                                    info2.ShareSummaryInfo.image_count = summary.image_count;
                                                }
                                                if (info2.ShareSummaryInfo.image_size != summary.image_size)
                                                {
                                                    info2.ShareSummaryInfo.image_size = summary.image_size;
                                                }
                                                if (info2.ShareSummaryInfo.is_public != summary.is_public)
                                                {
                                                    info2.ShareSummaryInfo.is_public = summary.is_public;
                                                }
                                                if (info2.ShareSummaryInfo.news_topic != summary.news_topic)
                                                {
                                                    info2.ShareSummaryInfo.news_topic = summary.news_topic;
                                                }
                                                if (info2.ShareSummaryInfo.news_url != summary.news_url)
                                                {
                                                    info2.ShareSummaryInfo.news_url = summary.news_url;
                                                }
                                                if (info2.ShareSummaryInfo.pic_update_date != summary.pic_update_date)
                                                {
                                                    info2.ShareSummaryInfo.pic_update_date = summary.pic_update_date;
                                                }
                                                if (info2.ShareSummaryInfo.pic_url != summary.pic_url)
                                                {
                                                    info2.ShareSummaryInfo.pic_url = summary.pic_url;
                                                }
                                                if (info2.ShareSummaryInfo.preview_thumb_urls != summary.preview_thumb_urls)
                                                {
                                                    info2.ShareSummaryInfo.preview_thumb_urls = summary.preview_thumb_urls;
                                                }
                                                if (info2.ShareSummaryInfo.rss_url != summary.rss_url)
                                                {
                                                    info2.ShareSummaryInfo.rss_url = summary.rss_url;
                                                }
                                                if (info2.ShareSummaryInfo.share_perm != summary.share_perm)
                                                {
                                                    info2.ShareSummaryInfo.share_perm = summary.share_perm;
                                                }
                                                if (info2.ShareSummaryInfo.subject != summary.subject)
                                                {
                                                    info2.ShareSummaryInfo.subject = summary.subject;
                                                }
                                                if (info2.ShareSummaryInfo.subscriber_count != summary.subscriber_count)
                                                {
                                                    info2.ShareSummaryInfo.subscriber_count = summary.subscriber_count;
                                                }
                                                if (info2.ShareSummaryInfo.timestamp != summary.timestamp)
                                                {
                                                    info2.ShareSummaryInfo.timestamp = summary.timestamp;
                                                }
                                                if (info2.ShareSummaryInfo.total_count != summary.total_count)
                                                {
                                                    info2.ShareSummaryInfo.total_count = summary.total_count;
                                                }
                                                if (info2.ShareSummaryInfo.total_size != summary.total_size)
                                                {
                                                    info2.ShareSummaryInfo.total_size = summary.total_size;
                                                }
                                                if (info2.ShareSummaryInfo.video_count != summary.video_count)
                                                {
                                                    info2.ShareSummaryInfo.video_count = summary.video_count;
                                                }
                                                if (info2.ShareSummaryInfo.video_size != summary.video_size)
                                                {
                                                    info2.ShareSummaryInfo.video_size = summary.video_size;
                                                }
                                                // As in the published pass, a share_guid that new
                                                // Guid cannot parse throws and ends the sync.
                                                mGalleryDB.UpdateShareSummary(new Guid(info2.ShareSummaryInfo.share_guid), info2.ShareSummaryInfo.user_name, info2.ShareSummaryInfo.share_name, info2.ShareSummaryInfo);
                                                bModified = true;
                                            }

                                            // Recipient matching again compares share name, owner
                                            // and email against the cache's ShareRecipientList.
                                            if ((summary.recipients != null && summary.recipients.Count > 0))
                                            {
                                                foreach (ShareRecipient recip in summary.recipients)
                                                {
                                                    recip.shareId = info2.ShareId;
                                                    recip.share_name = info2.ShareSummaryInfo.share_name;
                                                    recip.share_owner = info2.ShareSummaryInfo.share_owner;
                                                    ShareRecipient foundRecip = null;
                                                    if (GalleryCacheManager.Instance.ShareRecipientList != null)
                                                    {
                                                        List<ShareRecipient> recipientList = GalleryCacheManager.Instance.ShareRecipientList;
                                                        foundRecip = recipientList.Find(
                                                            delegate(ShareRecipient sr)
                                                            {
                                                                return ((sr.share_name == recip.share_name) && (sr.share_owner == recip.share_owner) && (sr.email == recip.email));
                                                            }
                                                        );
                                                    }

                                                    if (foundRecip != null)
                                                    {
                                                        if (IsRecipientModified(recip, foundRecip))
                                                        {
                                                            recip.rId = foundRecip.rId;
                                                            mGalleryDB.UpdateShareRecipientInfo(recip);
                                                            bModified = true;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // A new recipient is inserted and counts as a change
                                                        // even when the circle's fields were not touched.
                                                        recip.rId = mGalleryDB.AddShareRecipientInfo(recip);
                                                        if (recip.shareId == -1) { DBG.INFO("//////////////////////  CAUTION!!!  ///////////////////////"); DBG.INFO("//SyncWithServer - AddShareRecipientInfo - Share Id is -1//"); DBG.INFO("///////////////////////////////////////////////////////////"); }
                                                        bModified = true;
                                                    }
                                                }
                                            }

                                            if (bModified)
                                            {
                                                // Runs only when a field or recipient changed, so
                                                // the cache is written only for circles whose server
                                                // data differed.
                                                GalleryCacheManager.Instance.UpdateShareSummary(new Guid(info2.ShareSummaryInfo.share_guid), info2.ShareSummaryInfo.user_name, info2.ShareSummaryInfo.share_name, info2.ShareSummaryInfo);
                                            }
                                        }

                                        // Called once for each non-deleted invited circle.
                                        Application.DoEvents();
                                    }
                                }

                                /// refresh the Invited right-side LeftFolderManager.
                                if (mGartelixMain != null)
                                {
                                    // Fetched once, after the loop over invited circles, and
                                    // indexed by user name below.
                                    Hashtable userList = GalleryCacheManager.Instance.GetUserShareList();

                                    // Only names in highlightList are refreshed here, and this
                                    // block runs only when the filtered invited list was
                                    // non-empty. A name not yet in the navigation is added and
                                    // sets modified.
                                    foreach (string shareUserName in highlightList)
                                    {
                                        if (!mGartelixMain.IsUserAdded(shareUserName))
                                        {
                                            modified = true;
                                            mGartelixMain.AddUserToLeftNavigation(shareUserName);
                                        }

                                        /// if LFM already contains the UserShareContainerNode for 
                                        /// "shareUserName", then just add any missing SavedSearchSubNode
                                        /// and FavoriteSubNode beneath the appropriate
                                        /// UserShareContainerNode
                                        GalleryUserInfo userInfo = (GalleryUserInfo)userList[shareUserName];
                                        // The Hashtable indexer returns null for a missing key, so
                                        // a name absent from the cache's user list skips the share
                                        // additions. A stored value of another type would make the
                                        // cast throw InvalidCastException.
                                        if (userInfo != null)
                                        {
                                            if (userInfo.GalleryShareInfo != null)
                                            {
                                                // Each share in the user's cached ShareSummaryList
                                                // is checked with IsShareAdded by user and share
                                                // name, and added to the navigation only when it is
                                                // not there yet. These additions do not set
                                                // modified.
                                                List<ShareSummary> sharingCircles = userInfo.GalleryShareInfo.ShareSummaryList;
                                                if (sharingCircles != null && sharingCircles.Count > 0)
                                                {
                                                    foreach (ShareSummary summary in sharingCircles)
                                                    {
                                                        if (!mGartelixMain.IsShareAdded(summary.user_name, summary.share_name))
                                                        {
                                                            mGartelixMain.AddShareToLeftNavigation(summary);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Only an empty invited-list reply is logged here. A rejected status or an
                    // empty filtered list passes without a log entry.
                    DBG.INFO("Server Response is empty");
                }

                DBG.INFO("LoadInvitedSharingCirclesFromServer - End");

                DBG.INFO("Launch UpdateRecipientsList thread to update the displayed recipient information of current sharing circle");

                // The final refresh runs only when a main window object exists and no earlier step
                // threw. Names are re-sorted only if a user was added to the navigation in this
                // run, while displayed recipients are refreshed every time.
                if (mGartelixMain != null)
                {
                    if (modified)
                    {
                        mGartelixMain.SortUserNames();
                    }
                    mGartelixMain.UpdateDisplayedShareRecipients();
                }
            }
            catch (Exception e1)
            {
                // The exception is logged in full through ToString and is not rethrown. The return
                // value below is 0 in either case.
                DBG.ERROR(e1.ToString());
            }

            // Logged after a successful run and after a caught failure alike.
            DBG.INFO("BackgroundWorker - Completed");
            return 0;
        }
    }
}
