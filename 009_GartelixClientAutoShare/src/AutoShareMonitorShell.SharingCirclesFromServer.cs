/*
 * Pulls the signed-in user's sharing circles from the gallery server and mirrors them into the
 * local gallery database (mGalleryDB) and the GalleryCacheManager singleton.
 * LoadPublishedSharingCirclesFromServer handles circles the user owns. It records the user, each
 * circle and its recipients, then asks for a file digest per circle. Each listed file that exists
 * on disk is stored with its comments, tags and ratings; for a missing one it may ask for a server
 * thumbnail instead. LoadInvitedSharingCirclesFromServer handles circles owned by others and
 * records the owner, the circle and its recipients, but no files. Both report progress to
 * mGartelixMain through Invoke on the form's thread, pump messages with Application.DoEvents
 * between items, and write a database row before the cache entry that carries its id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;

using Gartelix.Client.Gallery;
using Galvilix.DataClad;
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare {

    public partial class AutoShareMonitorShell : Form {

        #region Gallery Methods

        /// <summary>
        /// Runs its network calls one after another and blocks on each: user info, the share list,
        /// then one digest per owned circle. The order is: avatar folder, own user record, share
        /// list, then for each owned circle the database row, recipients, cache entry, progress
        /// message, reattach queue and files. Last, a reattach thread starts if anything was
        /// queued. Nothing here catches exceptions, so a throw from a request, the parser, a
        /// database call or a conversion ends the whole load at that point.
        /// </summary>
        public void LoadPublishedSharingCirclesFromServer()
        {
            DBG.INFO("LoadPublishedSharingCirclesFromServer - Begin");

            // Created up front; the avatar paths built further down for comments, tags and ratings
            // all point into this same GalleryCache\Avatar folder under UserDataDir.
            string avtarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, "GalleryCache\\Avatar");
            if(!Directory.Exists(avtarPath))
            {
                Directory.CreateDirectory(avtarPath);
            }
            
            string username = ConfigManager.Instance.UserName;
            string firstName = ConfigManager.Instance.FirstName;
            string lastName = ConfigManager.Instance.LastName;
            // Split on commas with no trimming. "p,q" gives two entries and "p, q" keeps the
            // leading space on the second. An empty setting gives an array holding one empty
            // string, not an empty array.
            string[] emails = ConfigManager.Instance.ClientEmailAll.Split(',');

            // Stays 0 when the user-info request returns nothing or its status is not valid. The
            // method then goes on with 0 rather than stopping.
            long picUpdateDate = 0;

            // The signed-in user's avatar is requested before any circle is read, so it is handled
            // even when the share list turns out empty.
            DoDownloadAndGenerateUserAvatarImages(username);

            string result = string.Empty;
            
            // Each WebClientManager is disposed as soon as its single call returns. The user-info
            // and digest requests here use an initial timeout of 120000, twice the 60000 used for
            // the share-list requests.
            using (WebClientManager mws = new WebClientManager())
            {
                mws.IsTimoutIncreased = true;
                mws.SetInitialTimeout(120000);
                result = mws.DoGetUserInformationFromServer(username , 3);
            }

            // An empty response, or a status that is not valid, falls through silently and leaves
            // picUpdateDate at 0.
            if (!string.IsNullOrEmpty(result))
            {
                ResponseParser prm = new ResponseParser(result);
                if (prm != null)
                {
                    if (prm.isValidStatus())
                    {                        
                        picUpdateDate = prm.getPicUpdateDate();
                    }
                }
            }

            // The final argument is 0 for the signed-in user, while the records built for other
            // users below pass -1. Names and emails come from ConfigManager, not from the server
            // response.
            GalleryUserInfo currentUserInfo = BuildGalleryUserInfo(username, firstName, lastName, emails, 0);
            // Convert.ToInt32 on a long throws OverflowException for any value outside the int
            // range, such as 3000000000. Such a value would end the load before any circle is
            // read.
            currentUserInfo.PicUpdateDate = Convert.ToInt32(picUpdateDate);

            // The user goes into the database first and then into the cache. Both happen before
            // any file is processed, so the GetGalleryUserId lookup per file further down can find
            // this user.
            mGalleryDB.AddGalleryUserInfo(currentUserInfo);
            GalleryCacheManager.Instance.AddOwnerInfo(currentUserInfo);
            DBG.INFO("LoadPublishedSharingCirclesFromServer - Getting Share List from Server");    

            // Replaced by the parsed list on a valid response. Otherwise it stays empty, the
            // per-share loop is skipped, and the reattach check at the end still runs.
            List<ShareSummary> mySharesList = new List<ShareSummary>();
            string response = string.Empty;
            using (WebClientManager mws = new WebClientManager())
            {
                mws.SetInitialTimeout(60000);
                mws.IsTimoutIncreased = true;
                // The flag pattern (true, false, false) here differs from (false, true, true) in
                // LoadInvitedSharingCirclesFromServer; both responses go through the same
                // getMyShares parsing.
                response = mws.DoListMyShares(true, false, false, 1, 3);
                Application.DoEvents();
            }
            DBG.INFO("LoadPublishedSharingCirclesFromServer - Share List received from Server");

            if (!string.IsNullOrEmpty(response))
            {
                ResponseParser rp = new ResponseParser(response);
                if (rp != null)
                {
                    if (rp.isValidStatus())
                    {
                        mySharesList = rp.getMyShares();

                        if (mySharesList.Count > 0)
                        {
                            // Counts every listed share, while the progress counter only advances
                            // for owned ones. With 5 listed and 3 owned, the messages read 1/5,
                            // 2/5 and 3/5.
                            int totalSharesCount = mySharesList.Count;
                            // Declared outside the loop, so every progress delegate created below
                            // captures and advances this one shared variable.
                            int currentSharePosition = 1;

                            // Sorting before the loop makes the unique ids from GetNextUniqueId
                            // and the progress numbering follow the comparer's order.
                            mySharesList.Sort(new ByUserNameAscendingShareNameAscendingComparer());

                            foreach (ShareSummary summary in mySharesList)
                            {
                                // An empty share_owner is filled from user_name. That value then
                                // drives the ownership test below and is copied onto recipients
                                // and files.
                                if (string.IsNullOrEmpty(summary.share_owner))
                                {
                                    summary.share_owner = summary.user_name;
                                }

                                // Only circles whose owner is the signed-in user get stored. Every
                                // other entry only reaches the DoEvents call at the end of the
                                // loop body.
                                if (summary.share_owner == ConfigManager.Instance.UserName)
                                {
                                    GallerySharingCircle gShare = new GallerySharingCircle();
                                    // The same unique name is put on both the circle and its
                                    // summary, so either object can be matched to the other later.
                                    gShare.UniqueName = GetNextUniqueId();

                                    summary.UniqueName = gShare.UniqueName;

                                    gShare.ShareSummaryInfo = summary;
                                    // Owned circles carry UserId 0, while invited circles carry
                                    // the owner's id returned by AddGalleryUserInfo.
                                    gShare.UserId = 0;
                                    gShare.DownloadFolder = GetFullMediaPath(summary.user_name, summary.share_name);
                                    // Stored as the enum member's name string: UnManaged for owned
                                    // circles, Managed for invited ones.
                                    gShare.ShareTask = AutoShareTask.UnManaged.ToString();
                                    // The guid comes from mSharingCirclesJobList, keyed by user
                                    // name and share name, and is stored as a string.
                                    // gShare.ShareSummaryInfo is the same summary object assigned
                                    // just above, so the summary carries it too.
                                    gShare.ShareSummaryInfo.share_guid = mSharingCirclesJobList.GetJobGuid(summary.user_name, summary.share_name).ToString();

                                    // The circle row is inserted before the recipients, because
                                    // each recipient row is stamped with the returned ShareId.
                                    gShare.ShareId = mGalleryDB.AddSharingCircle(gShare, false);

                                    if (summary.recipients.Count > 0)
                                    {
                                        // Walks summary.recipients through gShare, the same list.
                                        // For each recipient it fetches the avatar, copies in the
                                        // circle's id, name and owner, inserts the row and keeps
                                        // the returned id in rId.
                                        foreach (ShareRecipient receipient in gShare.ShareSummaryInfo.recipients)
                                        {
                                            DoDownloadAndGenerateUserAvatarImages(receipient.user_name);

                                            receipient.shareId = gShare.ShareId;
                                            receipient.share_name = gShare.ShareSummaryInfo.share_name;
                                            receipient.share_owner = gShare.ShareSummaryInfo.share_owner;

                                            receipient.rId = mGalleryDB.AddShareRecipientInfo(receipient);

                                            // Tests the share id copied onto the recipient, so the
                                            // warning fires when AddSharingCircle returned -1. The
                                            // recipient row has still been written with that
                                            // value.
                                            if (receipient.shareId == -1)
                                            {                                                
                                                DBG.INFO("//////////////////////////////////  CAUTION!!!  //////////////////////////////////");
                                                DBG.INFO("//LoadPublishedSharingCirclesFromServer - AddShareRecipientInfo - Share Id is -1//");
                                                DBG.INFO("//////////////////////////////////////////////////////////////////////////////////");
                                            }
                                        }
                                    }
                                    
                                    summary.share_guid = gShare.ShareSummaryInfo.share_guid;
                                                                        
                                    // Registered in the cache before the files are read, and so
                                    // before GetSharingCircleId further down looks the circle up
                                    // by share name and user name.
                                    GalleryCacheManager.Instance.AddOwnerSharingCircle(gShare, summary);
                                    // Control.Invoke runs this on the form's owning thread and
                                    // waits for it to finish, so the counter goes up before the
                                    // next share starts. If mGartelixMain is null, nothing is
                                    // shown and the counter does not move.
                                    MethodInvoker mi = delegate()
                                    {                                        
                                        if (mGartelixMain != null)
                                        {                                            
                                            mGartelixMain.SetStatusToRegisterWindow(string.Format("Loading ({0}/{1}) of your Sharing Circle\n{2}",
                                                currentSharePosition,
                                                totalSharesCount,
                                                summary.share_name), currentSharePosition, totalSharesCount);

                                            currentSharePosition++;
                                        }
                                    };
                                    this.Invoke(mi);

                                    // Each owned circle is queued here. The queue is only appended
                                    // to in this file, and a non-empty queue starts the reattach
                                    // thread at the end of the method.
                                    this.mReattachableShareList.Add(summary);

                                    #region "Load & Cache Files"

                                    // One digest request per owned circle. An empty or invalid
                                    // reply skips the file section, leaving that circle stored
                                    // with no files.
                                    string result2 = string.Empty;

                                    using (WebClientManager mws = new WebClientManager())
                                    {
                                        mws.IsTimoutIncreased = true; 
                                        mws.SetInitialTimeout(120000);
                                        result2 = mws.DoGetShareDigest(summary.user_name, summary.share_name, 0, 3);
                                    }

                                    if (!string.IsNullOrEmpty(result2))
                                    {
                                        ResponseParser rp2 = new ResponseParser(result2);
                                        if (rp2 != null)
                                        {
                                            if (rp2.isValidStatus())
                                            {
                                                // A null list or an empty list skips the file loop
                                                // entirely.
                                                List<FileDigest> fileDigestList = rp2.getFileDigest(true);
                                                string caption = string.Empty;

                                                if (fileDigestList != null)
                                                {
                                                    if (fileDigestList.Count > 0)
                                                    {
                                                        // Whole seconds since 1970-01-01 UTC: the
                                                        // milliseconds are rounded to an integer and then
                                                        // divided with integer division, so 12345 ms gives
                                                        // 12. It is computed once per circle, so every file
                                                        // of the circle gets the same Timestamp.
                                                        ulong Timestamp = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;

                                                        // The three tables are reused for every file and
                                                        // cleared when each existing file starts. Keys are
                                                        // the ints 0..n-1 and each value is a string[4]: [0]
                                                        // name, [1] timestamp, [2] text, tag or points, [3]
                                                        // user name.
                                                        Hashtable hashComments = new Hashtable();
                                                        Hashtable hashTags = new Hashtable();
                                                        Hashtable hashRating = new Hashtable();

                                                        foreach (FileDigest fileDigest in fileDigestList)
                                                        {
                                                            // file_name is treated as a local path. An existing
                                                            // file gets a full record with its metadata; a
                                                            // missing one goes to the thumbnail branch at the
                                                            // end.
                                                            if (System.IO.File.Exists(fileDigest.file_name))
                                                            {
                                                                caption = string.Empty;

                                                                hashComments.Clear();
                                                                hashTags.Clear();
                                                                hashRating.Clear();

                                                                GalleryFileInfo info = new GalleryFileInfo();

                                                                // The id is built from the circle's user name, the
                                                                // share name and the local path of the file.
                                                                info.UniqueFileName = this.GenerateUniqueFileId(summary.user_name, summary.share_name,
                                                                fileDigest.file_name);

                                                                #region Set Caption

                                                                // The single caption string becomes both Subject and
                                                                // Title further down.
                                                                caption = fileDigest.caption;

                                                                #endregion Caption END

                                                                #region Set Comments

                                                                // Each slot takes the short field when it is
                                                                // non-empty and the long one otherwise: pn or
                                                                // person_name, ts or timestamp, c or text, un or
                                                                // user_name. Comments with no text are dropped, and
                                                                // the counter only advances for kept ones, so three
                                                                // comments with an empty middle one land under keys
                                                                // 0 and 1. A null list makes the foreach throw.
                                                                List<FileComment> comments = fileDigest.comments;
                                                                int counter = 0;

                                                                foreach (FileComment comment in comments)
                                                                {
                                                                    string[] commentInfoNew = new string[4];
                                                                    if (!string.IsNullOrEmpty(comment.pn))
                                                                    {
                                                                        commentInfoNew[0] = comment.pn;
                                                                    }
                                                                    else
                                                                    {
                                                                        commentInfoNew[0] = comment.person_name;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(comment.ts))
                                                                    {
                                                                        commentInfoNew[1] = comment.ts;
                                                                    }
                                                                    else
                                                                    {
                                                                        commentInfoNew[1] = comment.timestamp;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(comment.c))
                                                                    {
                                                                        commentInfoNew[2] = comment.c;
                                                                    }
                                                                    else
                                                                    {
                                                                        commentInfoNew[2] = comment.text;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(comment.un))
                                                                    {
                                                                        commentInfoNew[3] = comment.un;
                                                                    }
                                                                    else
                                                                    {
                                                                        commentInfoNew[3] = comment.user_name;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(commentInfoNew[2]))
                                                                    {
                                                                        hashComments[counter++] = commentInfoNew;
                                                                    }
                                                                }

                                                                #endregion Comments END

                                                                #region Set Tag

                                                                // Same layout as the comments, with slot 2 taken
                                                                // from t or tag. Entries with an empty tag are
                                                                // dropped, and the counter restarts at 0 for this
                                                                // table.
                                                                List<FileTag> tagInfo = fileDigest.tags;
                                                                counter = 0;

                                                                foreach (FileTag tagInfoCollection in tagInfo)
                                                                {
                                                                    string[] tagInfoNew = new string[4];

                                                                    if (!string.IsNullOrEmpty(tagInfoCollection.pn))
                                                                    {
                                                                        tagInfoNew[0] = tagInfoCollection.pn;
                                                                    }
                                                                    else
                                                                    {
                                                                        tagInfoNew[0] = tagInfoCollection.person_name;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(tagInfoCollection.ts))
                                                                    {
                                                                        tagInfoNew[1] = tagInfoCollection.ts;
                                                                    }
                                                                    else
                                                                    {
                                                                        tagInfoNew[1] = tagInfoCollection.timestamp;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(tagInfoCollection.t))
                                                                    {
                                                                        tagInfoNew[2] = tagInfoCollection.t;
                                                                    }
                                                                    else
                                                                    {
                                                                        tagInfoNew[2] = tagInfoCollection.tag;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(tagInfoCollection.un))
                                                                    {
                                                                        tagInfoNew[3] = tagInfoCollection.un;
                                                                    }
                                                                    else
                                                                    {
                                                                        tagInfoNew[3] = tagInfoCollection.user_name;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(tagInfoNew[2]))
                                                                    {
                                                                        hashTags[counter++] = tagInfoNew;
                                                                    }
                                                                }

                                                                #endregion Tag END

                                                                #region Set Rating

                                                                // Same layout again, with slot 2 taken from p or
                                                                // point. It is kept as a string here and converted
                                                                // to a number only when the rating is stored.
                                                                List<FileRating> ratingInfo = fileDigest.ratings;
                                                                counter = 0;

                                                                foreach (FileRating ratingInfoCollection in ratingInfo)
                                                                {
                                                                    string[] ratingInfoNew = new string[4];

                                                                    if (!string.IsNullOrEmpty(ratingInfoCollection.pn))
                                                                    {
                                                                        ratingInfoNew[0] = ratingInfoCollection.pn;
                                                                    }
                                                                    else
                                                                    {
                                                                        ratingInfoNew[0] = ratingInfoCollection.person_name;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(ratingInfoCollection.ts))
                                                                    {
                                                                        ratingInfoNew[1] = ratingInfoCollection.ts;
                                                                    }
                                                                    else
                                                                    {
                                                                        ratingInfoNew[1] = ratingInfoCollection.timestamp;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(ratingInfoCollection.p))
                                                                    {
                                                                        ratingInfoNew[2] = ratingInfoCollection.p;
                                                                    }
                                                                    else
                                                                    {
                                                                        ratingInfoNew[2] = ratingInfoCollection.point;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(ratingInfoCollection.un))
                                                                    {
                                                                        ratingInfoNew[3] = ratingInfoCollection.un;
                                                                    }
                                                                    else
                                                                    {
                                                                        ratingInfoNew[3] = ratingInfoCollection.user_name;
                                                                    }

                                                                    if (!string.IsNullOrEmpty(ratingInfoNew[2]))
                                                                    {
                                                                        hashRating[counter++] = ratingInfoNew;
                                                                    }
                                                                }

                                                                #endregion Set Rating

                                                                #region Final

                                                                // Derived from the local path: for D:\Pics\a.jpg,
                                                                // FileName is "a.jpg" and FileExtension is ".jpg",
                                                                // since Path.GetExtension keeps the dot.
                                                                info.FileLocalPath = fileDigest.file_name;
                                                                info.FileName = System.IO.Path.GetFileName(fileDigest.file_name);
                                                                info.FilePathcode = fileDigest.pathcode;
                                                                info.FileExtension = System.IO.Path.GetExtension(fileDigest.file_name);
                                                                info.FileType = this.FindFileType(info.FileName);
                                                                // Looked up from the cache by share name and user
                                                                // name rather than taken from gShare.ShareId. A
                                                                // result of -1 is only logged further down.
                                                                info.ShareId = GalleryCacheManager.Instance.GetSharingCircleId(summary.share_name, summary.user_name);
                                                                info.ShareName = summary.share_name;
                                                                info.ShareOwnerName = summary.share_owner;
                                                                info.Subject = caption;
                                                                info.Title = caption;
                                                                // With base B and pathcode P, ThumbUrl becomes
                                                                // "B/pre_thumb/P" and SourceUrl becomes
                                                                // "B/getfile/P/a.jpg".
                                                                info.ThumbUrl = string.Format("{0}/pre_thumb/{1}", ConfigManager.Instance.Gallery_Base_Url, fileDigest.pathcode);
                                                                info.SourceUrl = string.Format("{0}/getfile/{1}/{2}", ConfigManager.Instance.Gallery_Base_Url, fileDigest.pathcode, info.FileName);
                                                                info.IsThumbnail = 0;
                                                                info.IsUploaded = 1;
                                                                // Every file in an owned circle is attributed to the
                                                                // signed-in user, whatever the digest says about who
                                                                // uploaded it.
                                                                info.UserId = GalleryCacheManager.Instance.GetGalleryUserId(ConfigManager.Instance.UserName);
                                                                info.Author = ConfigManager.Instance.UserName;
                                                                // The cache path returned by CacheImageAndVideo is
                                                                // stored as it comes back, with no check here.
                                                                info.FileCachePath = CacheImageAndVideo(summary.user_name, summary.share_name,
                                                                    fileDigest.file_name);
                                                                info.Timestamp = Timestamp.ToString();

                                                                // First recovery step: when the cache has no id for
                                                                // the user, a new record is inserted and its
                                                                // returned id is used for this file.
                                                                if (info.UserId == -1)
                                                                {
                                                                    GalleryUserInfo thisUserInfo = BuildGalleryUserInfo(ConfigManager.Instance.UserName,
                                                                        string.Empty, string.Empty, null, -1);

                                                                    thisUserInfo.InvitedUser = 0;
                                                                    info.UserId = mGalleryDB.AddGalleryUserInfo(thisUserInfo);

                                                                    if (info.UserId == -1)
                                                                    {
                                                                        
                                                                        DBG.INFO("////////////////////////  CAUTION!!!  ////////////////////////////////////////");
                                                                        DBG.INFO("//LoadPublishedSharingCirclesFromServer - AddGalleryUserInfo - User Id is -1//");
                                                                        DBG.INFO("//////////////////////////////////////////////////////////////////////////////");
                                                                    }
                                                                }

                                                                // Only logged: the file row is still inserted, with
                                                                // ShareId -1.
                                                                if (info.ShareId == -1)
                                                                {                                                                    
                                                                    DBG.INFO("////////////////////////////  CAUTION!!!  /////////////////////////////////////");
                                                                    DBG.INFO("//LoadPublishedSharingCirclesFromServer - AddGalleryUserInfo - Share Id is -1//");
                                                                    DBG.INFO("///////////////////////////////////////////////////////////////////////////////");
                                                                }

                                                                // The file row has to exist first, because its
                                                                // returned FileId keys every comment, tag and rating
                                                                // row written below.
                                                                info.FileId = mGalleryDB.AddGalleryFileInfo(info);

                                                                // Second recovery step, run only if the first insert
                                                                // also returned -1. When the cache has no record for
                                                                // the user, it inserts one with Degree 1 and caches
                                                                // it. The new id lands on thisUserInfo and in the
                                                                // cache, not on info, whose row has already been
                                                                // written.
                                                                if (info.UserId == -1)
                                                                {
                                                                    GalleryUserInfo thisUserInfo = GalleryCacheManager.Instance.GetGalleryUserInfo(ConfigManager.Instance.UserName);

                                                                    if (thisUserInfo == null)
                                                                    {
                                                                        thisUserInfo = BuildGalleryUserInfo(ConfigManager.Instance.UserName,
                                                                            string.Empty, string.Empty, null, -1);

                                                                        thisUserInfo.InvitedUser = 0;
                                                                        thisUserInfo.Degree = 1;

                                                                        thisUserInfo.UserId = mGalleryDB.AddGalleryUserInfo(thisUserInfo);

                                                                        GalleryCacheManager.Instance.AddUserInfo(thisUserInfo);
                                                                    }
                                                                }

                                                                #region Comments Caching

                                                                List<GalleryCommentInfo> commentInfoList = new List<GalleryCommentInfo>();

                                                                // Each kept comment is inserted with the file id,
                                                                // share name, circle user name, commenter user name,
                                                                // full name, avatar path, timestamp and text. It is
                                                                // then cached under the same FileId.
                                                                if (hashComments != null && hashComments.Count > 0)
                                                                {
                                                                    foreach (DictionaryEntry de in hashComments)
                                                                    {
                                                                        string[] commentInfo = de.Value as string[];
                                                                        GalleryCommentInfo cInfo = new GalleryCommentInfo();
                                                                        cInfo.AvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                                                                            string.Format("GalleryCache\\Avatar\\{0}_small.jpg",
                                                                            commentInfo[3]));

                                                                        cInfo.Commentid = mGalleryDB.AddComment(info.FileId, summary.share_name,
                                                                            summary.user_name, commentInfo[3], commentInfo[0],
                                                                            cInfo.AvatarPath, commentInfo[1], commentInfo[2]);

                                                                        cInfo.Fileid = info.FileId;
                                                                        cInfo.FullName = commentInfo[0];
                                                                        cInfo.ShareName = summary.share_name;
                                                                        cInfo.ShareOwner = summary.user_name;
                                                                        cInfo.Timestamp = commentInfo[1];
                                                                        cInfo.UserName = commentInfo[3];
                                                                        cInfo.Commenttext = commentInfo[2];

                                                                        commentInfoList.Add(cInfo);

                                                                        // Checked after the list add, so a comment whose
                                                                        // insert returned -1 is still kept on info and
                                                                        // cached with that id.
                                                                        if (cInfo.Commentid == -1)
                                                                        {                                                                            
                                                                            DBG.INFO("////////////////////////////  CAUTION!!!  ///////////////////////////////");
                                                                            DBG.INFO("//LoadPublishedSharingCirclesFromServer - AddComment - Comment Id is -1//");
                                                                            DBG.INFO("/////////////////////////////////////////////////////////////////////////");
                                                                        }

                                                                        GalleryCacheManager.Instance.AddFileCommentInfo(info.FileId, cInfo);
                                                                    }
                                                                }

                                                                // The list is set even when it is empty, so info
                                                                // never carries a null comment list from this path.
                                                                info.GalleryCommentInfo = commentInfoList;

                                                                #endregion Comments Caching END

                                                                #region Tag Caching

                                                                List<GalleryTagInfo> tagInfoList = new List<GalleryTagInfo>();

                                                                if (hashTags != null && hashTags.Count > 0)
                                                                {
                                                                    foreach (DictionaryEntry de in hashTags)
                                                                    {
                                                                        string[] tagInfoCollection = de.Value as string[];
                                                                        
                                                                        GalleryTagInfo tInfo = new GalleryTagInfo();
                                                                        tInfo.AvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                                                                            string.Format("GalleryCache\\Avatar\\{0}_small.jpg",
                                                                            tagInfoCollection[3]));

                                                                        // Uses the same argument order as AddComment; the
                                                                        // returned TagId is stored without a -1 check.
                                                                        tInfo.TagId = mGalleryDB.AddTag(info.FileId, summary.share_name, 
                                                                            summary.user_name, tagInfoCollection[3], tagInfoCollection[0], 
                                                                            tInfo.AvatarPath, tagInfoCollection[1], tagInfoCollection[2]);

                                                                        tInfo.Fileid = info.FileId;
                                                                        tInfo.FullName = tagInfoCollection[0];
                                                                        tInfo.Timestamp = tagInfoCollection[1];
                                                                        tInfo.TagText = tagInfoCollection[2];
                                                                        tInfo.UserName = tagInfoCollection[3];
                                                                        tInfo.ShareName = summary.share_name;
                                                                        // ShareOwner is the share owner's user name, as for
                                                                        // comments; the tag author is in UserName.
                                                                        tInfo.ShareOwner = summary.user_name;

                                                                        tagInfoList.Add(tInfo);

                                                                        GalleryCacheManager.Instance.AddFileTagInfo(info.FileId, tInfo);
                                                                    }
                                                                }

                                                                info.GalleryTagInfo = tagInfoList;

                                                                #endregion Tag Caching END

                                                                #region Rating Caching

                                                                // Ratings follow the same insert-then-cache order as
                                                                // comments and tags.
                                                                List<GalleryRatingInfo> ratingInfoList = new List<GalleryRatingInfo>();

                                                                if (hashRating != null && hashRating.Count > 0)
                                                                {
                                                                    foreach (DictionaryEntry de in hashRating)
                                                                    {
                                                                        string[] ratingInfoCollection = de.Value as string[];
                                                                        GalleryRatingInfo rInfo = new GalleryRatingInfo();
                                                                        rInfo.UserAvatar = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                                                                            string.Format("GalleryCache\\Avatar\\{0}_small.jpg",
                                                                            ratingInfoCollection[3]));

                                                                        rInfo.RatingId = mGalleryDB.AddRating(info.FileId, summary.share_name,
                                                                            summary.user_name, ratingInfoCollection[3], ratingInfoCollection[0],
                                                                            rInfo.UserAvatar, ratingInfoCollection[1], Convert.ToDouble(ratingInfoCollection[2]));

                                                                        rInfo.Fileid = info.FileId;
                                                                        rInfo.FullName = ratingInfoCollection[0];
                                                                        rInfo.Timestamp = ratingInfoCollection[1];
                                                                        rInfo.UserName = ratingInfoCollection[3];
                                                                        rInfo.RatingValue = Convert.ToDouble(ratingInfoCollection[2]);

                                                                        ratingInfoList.Add(rInfo);

                                                                        GalleryCacheManager.Instance.AddFileRatingInfo(info.FileId, rInfo);
                                                                    }
                                                                }

                                                                info.GalleryRatingInfo = ratingInfoList;

                                                                #endregion Rating Caching END

                                                                // The file goes into the cache only after all three
                                                                // lists are attached, so the cached record is
                                                                // complete when it is added.
                                                                GalleryCacheManager.Instance.AddShareFileInfo(info);

                                                                // Pumps pending window messages after each stored
                                                                // file, so the form keeps responding through a long
                                                                // digest.
                                                                Application.DoEvents();

                                                                #endregion FINAL END                                                                    
                                                            }
                                                            else
                                                            {
                                                                // A file missing on disk gets a cache image only
                                                                // when it has a pathcode and its uploader is null or
                                                                // the signed-in user. Otherwise it is skipped
                                                                // without any record.
                                                                if (!string.IsNullOrEmpty(fileDigest.pathcode))
                                                                {
                                                                    if (fileDigest.uploader == null || fileDigest.uploader == ConfigManager.Instance.UserName)
                                                                    {
                                                                        DoGenerateGalleryCacheImage(summary, fileDigest);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    #endregion "Load & Cache Files"
                                }

                                // Runs for every listed share, owned or not, once the share's own
                                // processing is done.
                                Application.DoEvents();
                            }
                        }
                    }
                }
            }

            if (this.mReattachableShareList.Count > 0)
            {
                // PerformReattachProcess runs on a new thread and this method returns without
                // waiting. A new Thread is a foreground thread by default, so it keeps the process
                // alive until it finishes.
                ThreadStart ts = new ThreadStart(this.PerformReattachProcess);
                Thread t = new Thread(ts);
                t.Name = "PerformReattachProcessThread";
                t.Start();
            }
            DBG.INFO("LoadPublishedSharingCirclesFromServer - End");
        }

        
        private void DoGenerateGalleryCacheImage(ShareSummary summary, FileDigest fileDigest)
        {
            string url = string.Format("{0}/thumb/500/{1}", ConfigManager.Instance.Gallery_Base_Url, fileDigest.pathcode);
            string url2 = string.Format("{0}/getfile/{1}/{2}", ConfigManager.Instance.Gallery_Base_Url, fileDigest.pathcode,
                Path.GetFileName(fileDigest.file_name));

            string sharingCirclesCache = Path.Combine(ConfigManager.Instance.UserDataDir, "GalleryCache\\SharingCircles");

            string fileNameToBeUsed = Path.GetFileName(fileDigest.file_name);
            // The leading backslash lets plain concatenation join this to a folder without a
            // trailing separator. Path.Combine would instead return just the second part, since it
            // treats a rooted second argument that way.
            string imagePathToBeUsed = string.Format(@"\{0}\{1}\{2}\{3}", summary.share_owner, summary.share_name,
                     ConfigManager.Instance.UserName, fileNameToBeUsed);
            imagePathToBeUsed = sharingCirclesCache + imagePathToBeUsed;
            // Share names, owner names and file names come from the server. A share name such as
            // "..\..\x" resolves outside the cache folder, and in that case the request is logged
            // and dropped.
            if (!IsPathInsideFolder(imagePathToBeUsed, sharingCirclesCache))
            {
                DBG.INFO("DoGenerateGalleryCacheImage - Cache path lies outside of the sharing circles cache folder");
                return;
            }
            GalleryCacheManager.Instance.GenerateGalleryCacheImageFromURL(url, imagePathToBeUsed);
        }

        /// <summary>
        /// Reports whether path, once fully resolved, lies under folder. Both are normalised with
        /// Path.GetFullPath, so "." and ".." segments are resolved before the prefix test.
        /// </summary>
        private static bool IsPathInsideFolder(string path, string folder)
        {
            try
            {
                // A trailing separator is trimmed and exactly one added back, so "C:\c\SC" and
                // "C:\c\SC\" both give root "C:\c\SC\". A sibling such as "C:\c\SC2\f.jpg" then
                // fails the prefix test. The comparison ignores case, as Windows paths do.
                string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception e)
            {
                // Path.GetFullPath throws on things such as illegal path characters. The exception
                // is logged and treated as outside, so the caller skips the image.
                DBG.ERROR(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Mirrors circles owned by other users into the database and cache: owner record, avatar,
        /// circle row and recipients. No file digests are requested here. An empty response is
        /// logged, an invalid status ends the method silently, and any other exception goes
        /// straight to the caller.
        /// </summary>
        public void LoadInvitedSharingCirclesFromServer()
        {
            DBG.INFO("LoadInvitedSharingCirclesFromServer - Begin");
            DBG.INFO("LoadInvitedSharingCirclesFromServer - Getting Share List from Server");
            
            List<ShareSummary> mySharesList = new List<ShareSummary>();
            string response = string.Empty;
            using (WebClientManager mws = new WebClientManager())
            {
                mws.SetInitialTimeout(60000);
                mws.IsTimoutIncreased = true;
                response = mws.DoListMyShares(false, true, true, 1, 3);
                Application.DoEvents();
            }
            DBG.INFO("LoadInvitedSharingCirclesFromServer - Share List received from Server");
            

            if (!string.IsNullOrEmpty(response))
            {
                ResponseParser rp = new ResponseParser(response);
                if (rp != null)
                {
                    if (rp.isValidStatus())
                    {
                        mySharesList = rp.getMyShares();

                        if (mySharesList.Count > 0)
                        {
                            mySharesList.Sort(new ByUserNameAscendingShareNameAscendingComparer());
                            // Entries whose user_name is the signed-in user are dropped. The count
                            // is taken after this filter, so with 4 invited circles the messages
                            // run 1/4 to 4/4 while mGartelixMain is set.
                            List<ShareSummary> mySharesListInvited = mySharesList.FindAll(delegate(ShareSummary sm)
                            { return sm.user_name != ConfigManager.Instance.UserName; });

                            int totalSharesCount = mySharesListInvited.Count;
                            int currentSharePosition = 1;



                            foreach (ShareSummary summary in mySharesListInvited)
                            {
                                if (string.IsNullOrEmpty(summary.share_owner))
                                {
                                    summary.share_owner = summary.user_name;
                                }

                                // share_owner may still equal the signed-in user after the filter,
                                // since only user_name was checked there. Such entries are skipped
                                // here.
                                if (summary.share_owner != ConfigManager.Instance.UserName)
                                {
                                    // An owner record is built and inserted once per circle, so an
                                    // owner with three circles is passed to AddGalleryUserInfo
                                    // three times. What a repeat insert does is decided inside
                                    // AddGalleryUserInfo.
                                    GalleryUserInfo userInfo = BuildGalleryUserInfo(summary.user_name, string.Empty, string.Empty, null, -1);

                                    userInfo.Degree = 1;
                                    userInfo.UserId = mGalleryDB.AddGalleryUserInfo(userInfo);
                                    GalleryCacheManager.Instance.AddUserInfo(userInfo);
                                    DoDownloadAndGenerateUserAvatarImages(userInfo.UserName);
                                    
                                    GallerySharingCircle gShare = new GallerySharingCircle();
                                    gShare.UniqueName = GetNextUniqueId();

                                    summary.UniqueName = gShare.UniqueName;

                                    gShare.ShareSummaryInfo = summary;
                                    // Links the circle to the owner's id just returned by the
                                    // insert; the invited branch has no -1 check on it.
                                    gShare.UserId = userInfo.UserId;
                                                                        
                                    
                                    gShare.ShareSummaryInfo.share_guid = mSharingCirclesJobList.GetJobGuid(summary.user_name, summary.share_name).ToString();                                                                            
                                    
                                    gShare.DownloadFolder = GetFullMediaPath(summary.user_name, summary.share_name);
                                    gShare.ShareTask = AutoShareTask.Managed.ToString();
                                    // As with owned circles, the circle row is inserted before its
                                    // recipients so they can carry its ShareId.
                                    gShare.ShareId = mGalleryDB.AddSharingCircle(gShare, false);

                                    if (summary.recipients.Count > 0)
                                    {
                                        foreach (ShareRecipient receipient in gShare.ShareSummaryInfo.recipients)
                                        {
                                            DoDownloadAndGenerateUserAvatarImages(receipient.user_name);

                                            receipient.shareId = gShare.ShareId;
                                            receipient.share_name = gShare.ShareSummaryInfo.share_name;
                                            receipient.share_owner = gShare.ShareSummaryInfo.share_owner;

                                            receipient.rId = mGalleryDB.AddShareRecipientInfo(receipient);

                                            if (receipient.shareId == -1)
                                            {    
                                                DBG.INFO("//////////////////////////////////  CAUTION!!!  ////////////////////////////////");
                                                DBG.INFO("//LoadInvitedSharingCirclesFromServer - AddShareRecipientInfo - Share Id is -1//");
                                                DBG.INFO("////////////////////////////////////////////////////////////////////////////////");
                                            }
                                        }
                                    }

                                    summary.share_guid = gShare.ShareSummaryInfo.share_guid;                                    

                                    // Invited circles go through AddUserSharingCircle, while owned
                                    // ones use AddOwnerSharingCircle.
                                    GalleryCacheManager.Instance.AddUserSharingCircle(gShare, summary);
                                    
                                    MethodInvoker mi = delegate()
                                    {
                                        if (mGartelixMain != null)
                                        {
                                            // The placeholders are out of order on purpose: {0} is
                                            // the owner's user name, {1} the position, {2} the
                                            // total and {3} the share name, which gives "Loading
                                            // (2/4) of Sharing Circle from u\nTrip".
                                            mGartelixMain.SetStatusToRegisterWindow(string.Format("Loading ({1}/{2}) of Sharing Circle from {0}\n{3}",
                                                    summary.user_name,
                                                    currentSharePosition,
                                                    totalSharesCount,
                                                    summary.share_name), currentSharePosition, totalSharesCount);

                                            currentSharePosition++;
                                        }
                                    };
                                    this.Invoke(mi);
                                }

                                Application.DoEvents();
                            }
                        }
                    }
                }   
            }
            else
            {
                // Only an empty response is logged; a response with an invalid status ends the
                // method without a message.
                DBG.INFO("Server Response is empty");
            }
            DBG.INFO("LoadInvitedSharingCirclesFromServer - End");            
        }

        /// <summary>
        /// Fetches one user's profile from the server and parses the names, emails, picture URL and
        /// picture date into locals. Any exception from the request or the parser is logged and
        /// swallowed, so the caller never sees a failure.
        /// </summary>
        private void UpdateUserInfoIntoDB(string username)
        {
            try
            {
                string response1 = string.Empty;

                using (WebClientManager mws = new WebClientManager())
                {
                    response1 = mws.DoGetUserInformationFromServer(username, 3);
                }

                if (!string.IsNullOrEmpty(response1))
                {
                    ResponseParser rp = new ResponseParser(response1);
                    if (rp != null)
                    {
                        if (rp.isValidStatus())
                        {
                            string firstName = string.Empty;
                            string lastName = string.Empty;
                            string[] emails = null;
                            string picUrl = string.Empty;
                            long picUpdateDate = 0;

                            firstName = rp.getUserFirstName();
                            lastName = rp.getUserLastName();

                            string email = string.Empty;
                            emails = rp.getEmails();
                            if (emails != null)
                            {
                                // Joins with a comma, the same separator ClientEmailAll is split
                                // on at the start of LoadPublishedSharingCirclesFromServer. When
                                // getEmails returns null, email stays empty.
                                email = string.Join(",", emails);
                            }

                            picUrl = rp.getPicURL();
                            picUpdateDate = rp.getPicUpdateDate();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DBG.ERROR(e.ToString());
            }
        }

        #region Download Full Imge

        /// <summary>
        /// Returns at once: DownloadFullImage runs on a new named thread and receives info as its
        /// object argument. No handle to the thread is kept, and it is a foreground thread, so it
        /// keeps the process alive until it ends.
        /// </summary>
        public void DoDownloadFullImage(GalleryFileInfo info)
        {
            ParameterizedThreadStart ts = new ParameterizedThreadStart(DownloadFullImage);
            Thread t = new Thread(ts);
            t.Name = "DownloadFullImage";
            t.Start(info);
        }

        #endregion Download Full Image END

        #endregion Gallery Methods END

    }
}
