/*
 * When a file download finishes, this code records the file in the local gallery the first time
 * its share delivers it. It fetches the file's digest (caption, comments, tags and ratings) from
 * the server and builds a gallery file record. The record and each of its comments, tags and
 * ratings are written to the gallery database (mGalleryDB) and mirrored into the shared
 * GalleryCacheManager.Instance cache. The main window is then asked to show the file. The public
 * helpers are thin wrappers over the database add calls. BuildGalleryUserInfo assembles a user
 * record for an unknown uploader and starts fetching that uploader's avatar images as a side
 * effect.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Printing;
using System.IO;
using System.Net.Sockets;
using System.Security.Permissions;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using Gartelix;
using Gartelix.Client.AutoShare;
using Gartelix.Client.Gallery;
using Microsoft.Win32;
using Galvilix.BMU;
using Galvilix.DataClad;
using Galvilix.DataClad.MessageQueue;
using Galvilix.DataClad.Utility;
using Galvilix.Interop;
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
	public partial class AutoShareMonitorShell : Form
	{
        /// <summary>
        /// Thread body that takes a DownloadNotifyParam passed as object. It returns without doing
        /// anything when the message has no metadata, the parsed RSS item has no path code, or a
        /// file with that path code is already in the share's cached list. Every failure except a
        /// thread interrupt is logged and ends the thread quietly, so no exception leaves this
        /// method.
        /// </summary>
        private void LoadOrUpdateFileDigestFromServerThread(object dnp)
        {
            try
            {
                DownloadNotifyParam downloadNotify = (DownloadNotifyParam)dnp;
                Gartelix.Client.Gallery.GalleryFileInfo galleryFileInfo = new Gartelix.Client.Gallery.GalleryFileInfo();
                // The unique name is derived from the share owner, share name and local path, so
                // the same download in another share gets a different name.
                galleryFileInfo.UniqueFileName = GenerateUniqueFileId(downloadNotify.ShareOwner, downloadNotify.ShareName, downloadNotify.FileLocalPath);

                // If Msg is not a queue Message, this yields null and the metadata check below
                // throws; the outer catch logs that.
                Galvilix.DataClad.MessageQueue.Message downloadMsg = downloadNotify.Msg as Galvilix.DataClad.MessageQueue.Message;
                RssItem rssItem = null;
                // Each of the three tables maps a running integer index (0, 1, 2, …) to a
                // four-string array holding person name, timestamp, value and user name, in that
                // order; the load regions below read them by those positions.
                Hashtable htValues = new Hashtable();
                Hashtable htTags = new Hashtable();
                Hashtable htRatings = new Hashtable();
                string fileCaption = string.Empty;

                if (string.IsNullOrEmpty(downloadMsg.MetaData) == false)
                {
                    // Parses the RSS metadata carried with the download; its PathCode identifies
                    // the file on the server and is the match key against cached files.
                    rssItem = RssReader.getRssItem(downloadMsg.MetaData);
                }

                if (rssItem != null && string.IsNullOrEmpty(rssItem.PathCode) == false)
                {
                    // A result of -1 means the share is not in the cache; the else branch at the
                    // end only logs in that case.
                    long shareId = GalleryCacheManager.Instance.GetSharingCircleId(downloadNotify.ShareName, downloadNotify.ShareOwner);

                    if (shareId != -1)
                    {
                        Gartelix.Client.Gallery.GalleryFileInfo fileInfo = null;
                        List<Gartelix.Client.Gallery.GalleryFileInfo> shareFileList = GalleryCacheManager.Instance.GetShareFilesList(shareId);
                        if (shareFileList != null && shareFileList.Count > 0)
                        {
                            // Find returns the first cached file whose path code equals the RSS
                            // path code, or null when there is none.
                            fileInfo = shareFileList.Find(delegate(Gartelix.Client.Gallery.GalleryFileInfo matchfile)
                            {
                                return matchfile.FilePathcode == rssItem.PathCode;
                            }
                            );
                        }

                        // Only a file that is not yet cached is loaded; an existing cache entry is
                        // left as it is.
                        if (fileInfo == null)
                        {
                            string fileDigestInfo = string.Empty;
                            // The using block disposes the web client as soon as the digest text
                            // is returned, before any parsing.
                            using (WebClientManager wService = new WebClientManager())
                            {
                                fileDigestInfo = wService.DoGetFileDigest(rssItem.PathCode, 3);
                            }

                            ResponseParser resp = new ResponseParser(fileDigestInfo);
                            List<Galvilix.Utility.FileDigest> fileDigest = null;
                            // With an invalid status, fileDigest stays null and all three tables
                            // stay empty. The file is still recorded, using the RSS path code and
                            // an empty caption.
                            if (resp != null && resp.isValidStatus())
                            {
                                fileDigest = resp.getFileDigest(false);

                                // The index restarts at 0 for each digest. If several digests come
                                // back, a later one overwrites earlier entries at the same
                                // indexes, and the caption of the last digest wins.
                                foreach (Galvilix.Utility.FileDigest image in fileDigest)
                                {
                                    fileCaption = image.caption;
                                    List<Galvilix.Utility.FileComment> fileCommentItems = image.comments;
                                    int index = 0;
                                    foreach (Galvilix.Utility.FileComment comment in fileCommentItems)
                                    {
                                        // Slot [2] holds the comment text here, the tag text for
                                        // tags and the rating point for ratings. Slot [3] is the
                                        // user name, which is used to build avatar paths.
                                        string[] valuesArray = new string[4]{comment.person_name, comment.timestamp, comment.text, comment.user_name};
                                        htValues[index++] = valuesArray;
                                    }

                                    List<Galvilix.Utility.FileTag> fileTagItems = image.tags;
                                    index = 0;
                                    foreach (Galvilix.Utility.FileTag tag in fileTagItems)
                                    {
                                        string[] valuesArray = new string[4] { tag.person_name, tag.timestamp, tag.tag, tag.user_name };
                                        htTags[index++] = valuesArray;
                                    }
                                    List<Galvilix.Utility.FileRating> fileRatingItems = image.ratings;
                                    index = 0;
                                    foreach (Galvilix.Utility.FileRating rating in fileRatingItems)
                                    {   
                                        // The rating point is kept as a string and turned into a
                                        // number only when it is stored; see the rating region.
                                        string[] valuesArray = new string[4] { rating.person_name, rating.timestamp, rating.point, rating.user_name };
                                        htRatings[index++] = valuesArray;
                                    }
                                }
                            }

                            galleryFileInfo.FileLocalPath = downloadNotify.FileLocalPath;
                            galleryFileInfo.FileName = Path.GetFileName(downloadNotify.FileLocalPath);
                            // The first digest's path code is preferred; for example, with no
                            // valid digest the RSS path code is used unchanged.
                            galleryFileInfo.FilePathcode = (fileDigest != null && fileDigest.Count > 0) ? fileDigest[0].pathcode : rssItem.PathCode;
                            galleryFileInfo.FileExtension = Path.GetExtension(downloadNotify.FileLocalPath);
                            galleryFileInfo.FileType = FindFileType(galleryFileInfo.FileName);
                            galleryFileInfo.ShareId = shareId;
                            galleryFileInfo.ShareName = downloadNotify.ShareName;
                            galleryFileInfo.ShareOwnerName = downloadNotify.ShareOwner;
                            galleryFileInfo.Subject = fileCaption;
                            galleryFileInfo.Title = fileCaption;
                            // Only files whose share is owned by the signed-in user are marked as
                            // uploaded; for other files the flag keeps its default.
                            if (downloadNotify.ShareOwner == ConfigManager.Instance.UserName)
                            {
                                galleryFileInfo.IsUploaded = 1;
                            }

                            galleryFileInfo.ThumbUrl = rssItem.PreThumb;
                            galleryFileInfo.SourceUrl = rssItem.MediaContent;

                            // A download whose message path contains "/thumb/" (for example
                            // ".../thumb/photo.jpg") is marked as a thumbnail; any other path is
                            // marked as a full file.
                            if (((Galvilix.DataClad.MessageQueue.Message)downloadNotify.Msg).Path.IndexOf("/thumb/") != -1)
                            {
                                galleryFileInfo.IsThumbnail = 1;
                            }
                            else
                            {
                                galleryFileInfo.IsThumbnail = 0;
                            }

                            // -1 means the uploader is not a known gallery user.
                            galleryFileInfo.UserId = Gartelix.Client.Gallery.GalleryCacheManager.Instance.GetGalleryUserId(rssItem.Uploader);
                            galleryFileInfo.Author = rssItem.Uploader;

                            galleryFileInfo.FileCachePath = downloadNotify.FileCachePath;
                            galleryFileInfo.Timestamp = downloadNotify.Timestamp;

                            if (galleryFileInfo.UserId == -1)
                            {
                                // The new user is stored with user id -1 passed to the builder and
                                // InvitedUser 0. The database returns the id that replaces -1 on
                                // the file record.
                                Gartelix.Client.Gallery.GalleryUserInfo userInfo = BuildGalleryUserInfo(rssItem.Uploader, string.Empty, string.Empty, null, -1);
                                userInfo.InvitedUser = 0;
                                galleryFileInfo.UserId = mGalleryDB.AddGalleryUserInfo(userInfo);
                                if (galleryFileInfo.UserId == -1)
                                {
                                    DBG.INFO("//////////////////////////////  CAUTION!!!  ///////////////////////////////////");
                                    DBG.INFO("//LoadOrUpdateFileDigestFromServerThread - AddGalleryUserInfo - User Id is -1//");
                                    DBG.INFO("///////////////////////////////////////////////////////////////////////////////");
                                }
                            }

                            if (galleryFileInfo.ShareId == -1)
                            {
                                DBG.INFO("//////////////////////////////////  CAUTION!!!  ////////////////////////////////");
                                DBG.INFO("//LoadOrUpdateFileDigestFromServerThread - AddGalleryUserInfo - Share Id is -1//");
                                DBG.INFO("////////////////////////////////////////////////////////////////////////////////");
                            }

                            // The file must be stored first, because its returned FileId keys
                            // every comment, tag and rating written below, both in the database
                            // and in the cache.
                            galleryFileInfo.FileId = mGalleryDB.AddGalleryFileInfo(galleryFileInfo);

                            // Reached only if adding the uploader failed above. It then adds the
                            // uploader to the cache, with Degree 1, when the cache has no such
                            // user; the file record's UserId is not changed here.
                            if (galleryFileInfo.UserId == -1)
                            {
                                Gartelix.Client.Gallery.GalleryUserInfo userInfo = Gartelix.Client.Gallery.GalleryCacheManager.Instance.GetGalleryUserInfo(rssItem.Uploader);
                                if (userInfo == null)
                                {
                                    userInfo = BuildGalleryUserInfo(rssItem.Uploader, string.Empty, string.Empty, null, -1);
                                    userInfo.InvitedUser = 0;
                                    userInfo.Degree = 1;
                                    userInfo.UserId = mGalleryDB.AddGalleryUserInfo(userInfo);
                                    Gartelix.Client.Gallery.GalleryCacheManager.Instance.AddUserInfo(userInfo);
                                }
                            }

                            #region Load Comment Information

                            List<Gartelix.Client.Gallery.GalleryCommentInfo> galleryCommentInfoList = new List<Gartelix.Client.Gallery.GalleryCommentInfo>();

                            if(htValues != null && htValues.Count > 0)
                            {
                                // Each comment is written to the database, attached to the file's
                                // list, and added to the cache under the file id, in that order.
                                foreach(DictionaryEntry de in htValues)
                                {
                                    string[] value = de.Value as string[];

                                    Gartelix.Client.Gallery.GalleryCommentInfo galleryCommentInfo = new Gartelix.Client.Gallery.GalleryCommentInfo();
                                    galleryCommentInfo.AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("GalleryCache\\Avatar\\{0}_small.jpg", value[3])); // value[3] is user_Name
                                    
                                    galleryCommentInfo.Commentid = mGalleryDB.AddComment(galleryFileInfo.FileId, downloadNotify.ShareName, downloadNotify.ShareOwner, value[3], value[0], galleryCommentInfo.AvatarPath, value[1], value[2]);
                                    galleryCommentInfo.Fileid = galleryFileInfo.FileId;
                                    galleryCommentInfo.FullName = value[0];
                                    galleryCommentInfo.ShareName = downloadNotify.ShareName;
                                    galleryCommentInfo.ShareOwner = downloadNotify.ShareOwner;
                                    galleryCommentInfo.Timestamp = value[1];
                                    galleryCommentInfo.UserName = value[3];
                                    galleryCommentInfo.Commenttext = value[2];
                                    galleryCommentInfoList.Add(galleryCommentInfo);
                                    // A failed insert is logged, but the comment is still kept in
                                    // the list and the cache with id -1.
                                    if (galleryCommentInfo.Commentid == -1)
                                    {
                                        DBG.INFO("//////////////////////////////////  CAUTION!!!  //////////////////////////");
                                        DBG.INFO("//LoadOrUpdateFileDigestFromServerThread - AddComment - Comment Id is -1//");
                                        DBG.INFO("//////////////////////////////////////////////////////////////////////////");
                                    }
                                    Gartelix.Client.Gallery.GalleryCacheManager.Instance.AddFileCommentInfo(galleryFileInfo.FileId, galleryCommentInfo);
                                }                                
                            }
                            // The list is attached even when empty, so the record never carries a
                            // null comment list from this path.
                            galleryFileInfo.GalleryCommentInfo = galleryCommentInfoList;

                            #endregion

                            #region Load Tag Information

                            List<Gartelix.Client.Gallery.GalleryTagInfo> galleryTagInfoList = new List<Gartelix.Client.Gallery.GalleryTagInfo>();

                            if (htTags != null && htTags.Count > 0)
                            {
                                // Tags follow the same steps as comments, but a -1 tag id is not
                                // logged.
                                foreach (DictionaryEntry de in htTags)
                                {
                                    string[] value = de.Value as string[];

                                    Gartelix.Client.Gallery.GalleryTagInfo galleryTagInfo = new Gartelix.Client.Gallery.GalleryTagInfo();
                                    galleryTagInfo.AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("GalleryCache\\Avatar\\{0}_small.jpg", value[3]));
                                    galleryTagInfo.TagId = mGalleryDB.AddTag(galleryFileInfo.FileId, downloadNotify.ShareName, downloadNotify.ShareOwner, value[3], value[0], galleryTagInfo.AvatarPath, value[1], value[2]);
                                    galleryTagInfo.Fileid = galleryFileInfo.FileId;
                                    galleryTagInfo.FullName = value[0];
                                    galleryTagInfo.Timestamp = value[1];
                                    galleryTagInfo.TagText = value[2];
                                    galleryTagInfo.UserName = value[3];
                                    galleryTagInfo.ShareName = downloadNotify.ShareName;
                                    galleryTagInfo.ShareOwner = downloadNotify.ShareOwner;
                                    galleryTagInfoList.Add(galleryTagInfo);
                                    Gartelix.Client.Gallery.GalleryCacheManager.Instance.AddFileTagInfo(galleryFileInfo.FileId, galleryTagInfo);
                                }
                            }
                            galleryFileInfo.GalleryTagInfo = galleryTagInfoList;

                            #endregion

                            #region Load Rating Information

                            List<Gartelix.Client.Gallery.GalleryRatingInfo> galleryRatingInfoList = new List<Gartelix.Client.Gallery.GalleryRatingInfo>();

                            if (htRatings != null && htRatings.Count > 0)
                            {
                                // Ratings are stored like tags. Here the avatar path goes in
                                // UserAvatar and the point string is converted to a double.
                                foreach (DictionaryEntry de in htRatings)
                                {
                                    string[] value = de.Value as string[];

                                    Gartelix.Client.Gallery.GalleryRatingInfo galleryRatingInfo = new Gartelix.Client.Gallery.GalleryRatingInfo();
                                    galleryRatingInfo.UserAvatar = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("GalleryCache\\Avatar\\{0}_small.jpg", value[3]));
                                    galleryRatingInfo.RatingId = mGalleryDB.AddRating(galleryFileInfo.FileId, downloadNotify.ShareName, downloadNotify.ShareOwner, value[3], value[0], galleryRatingInfo.UserAvatar, value[1], Convert.ToDouble(value[2]));
                                    galleryRatingInfo.Fileid = galleryFileInfo.FileId;
                                    galleryRatingInfo.FullName = value[0];
                                    galleryRatingInfo.Timestamp = value[1];
                                    galleryRatingInfo.UserName = value[3];
                                    galleryRatingInfo.RatingValue = Convert.ToDouble(value[2]);
                                    galleryRatingInfoList.Add(galleryRatingInfo);
                                    Gartelix.Client.Gallery.GalleryCacheManager.Instance.AddFileRatingInfo(galleryFileInfo.FileId, galleryRatingInfo);
                                }
                            }
                            galleryFileInfo.GalleryRatingInfo = galleryRatingInfoList;

                            #endregion

                            // The file is added to the share cache only after all three lists are
                            // attached, so the cache holds the complete record.
                            Gartelix.Client.Gallery.GalleryCacheManager.Instance.AddShareFileInfo(galleryFileInfo);

                            // The main window may not exist; without it the file is cached but not
                            // displayed.
                            if (mGartelixMain != null)
                            {
                                mGartelixMain.DisplayCachedImage(downloadNotify.ShareOwner, downloadNotify.ShareName, galleryFileInfo);
                            }
                        }
                    }
                    else
                    {
                        DBG.INFO("//////////////////////////////////  CAUTION!!!  ////////////////////////////////");
                        DBG.INFO("//LoadOrUpdateFileDigestFromServerThread - GetSharingCircleId - Share Id is -1//");
                        DBG.INFO("////////////////////////////////////////////////////////////////////////////////");
                    }
                }
            }
            catch (ThreadAbortException tae)
            {
                DBG.ERROR(tae.ToString());
                // ResetAbort cancels the pending abort, so after logging the thread ends normally
                // instead of the abort being raised again at the end of the catch.
                Thread.ResetAbort();
            }
            catch(ThreadInterruptedException)
            {
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Passes the values straight to the gallery database and returns the id it assigns; this
        /// path adds nothing to the cache.
        /// </summary>
        public int AddCommentInfoToDB(long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string commentText)
        {
            int commentId = mGalleryDB.AddComment(fileId, shareName, shareOwner, userName, fullName, userAvatar, timeStamp, commentText);

            return commentId;
        }

        /// <summary>
        /// Tag counterpart of the comment helper: it stores the tag and returns the database id
        /// unchanged.
        /// </summary>
        public int AddTagInfoToDB(long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, string tagText)
        {
            int tagId = mGalleryDB.AddTag(fileId, shareName, shareOwner, userName, fullName, userAvatar, timeStamp, tagText);

            return tagId;
        }

        /// <summary>
        /// Rating counterpart: it takes a whole-number rating and returns the database id without
        /// touching the cache.
        /// </summary>
        public int AddRatingInfoToDB(long fileId, string shareName, string shareOwner, string userName, string fullName, string userAvatar, string timeStamp, int rating)
        {
            int ratingId = mGalleryDB.AddRating(fileId, shareName, shareOwner, userName, fullName, userAvatar, timeStamp, rating);

            return ratingId;
        }

        /// <summary>
        /// Builds an unsaved user record; callers store it and set the real id. It also starts a
        /// background avatar download for the user and generates the cached avatar image variants,
        /// so calling it has side effects beyond building the object.
        /// </summary>
        public Gartelix.Client.Gallery.GalleryUserInfo BuildGalleryUserInfo(string userName, string firstName, string lastName, string[] emails, long userId)
        {
            Gartelix.Client.Gallery.GalleryUserInfo userInfo = new Gartelix.Client.Gallery.GalleryUserInfo();
            // Each call takes a fresh unique id, so building the same user twice yields two
            // distinct unique names.
            userInfo.UniqueName = GetNextUniqueId();
            userInfo.UserName = userName;
            StartDownloadUserAvatarImageThread(userName);
            userInfo.ProfileImagePath = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("Avatar\\{0}.jpg", userName));
            userInfo.AvatarImageURL = String.Format("{0}/pic/{1}/200_sq", ConfigManager.Instance.Gallery_Base_Url, userName);
            userInfo.AvatarImagePath = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("GalleryCache\\Avatar\\{0}.jpg", userName));
            string avatarSmallImagePath = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("GalleryCache\\Avatar\\{0}_small.jpg", userName));
            string avatarMemberImagePath = Path.Combine(ConfigManager.Instance.UserDataDir, String.Format("GalleryCache\\Avatar\\{0}_member.jpg", userName));
            // Passes the profile path, avatar URL, full-size, small and member cache paths to the
            // avatar cache routine; the fifth path is passed empty.
            GenerateAvatarCacheImage(userInfo.ProfileImagePath, userInfo.AvatarImageURL, userInfo.AvatarImagePath, avatarSmallImagePath, string.Empty, avatarMemberImagePath, true);
            userInfo.FirstName = firstName;
            userInfo.LastName = lastName;
            userInfo.UserId = userId;
            // When emails is null, the record keeps its default Emails value.
            if(emails != null)
            {
                userInfo.Emails = emails;
            }
            return userInfo;
        }
	}
}
