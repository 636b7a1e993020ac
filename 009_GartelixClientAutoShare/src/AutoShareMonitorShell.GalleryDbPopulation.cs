/*
 * Moves an automatic share's state into the local gallery database, usually in this order: read
 * the selected files from a SQLite manifest, add the owner's user row, then create the share's
 * sharing circle from its settings file. After that the circle's files and recipients are added,
 * and avatar cache images are built for every user in the database. DoUpdateGalleryDB drives the
 * share step. It fills a GallerySharingCircle whose ShareId and UserId are then stamped on every
 * file row. Server data (user info, file lists, comments, tags, ratings) is preferred, and local
 * file data is the fallback. Long loops report progress through SetStatusMessage and pump the UI
 * with Application.DoEvents.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.Interop;
using Galvilix.Utility;
using Gartelix.Client.Gallery;

namespace Gartelix.Client.AutoShare
{
    public partial class AutoShareMonitorShell : Form
    {
        #region Gallery - methods to populate the gallery DB

        /// <summary>
        /// Opens the manifest at the given path with the "sqlite" provider and asks it to build and
        /// fill its selected-files table. It returns the resulting list, or null when the manifest
        /// cannot be opened, so callers must handle null.
        /// </summary>
        private ArrayList DoCreateAndPopulateSelectedFilesTable(string manifestDBFilePath)
        {
            ArrayList selectedFilesList = null;
            IManifest manifest = null;
            try
            {
                // A failure to open is logged and swallowed rather than rethrown, which leaves
                // manifest null and skips the table step below.
                manifest = SqlManifestFactory.Instance.GetManifest(manifestDBFilePath, "sqlite", false);
                DBG.INFO("### AutoShareMonitorShell::DoCreateAndPopulateSelectedFilesTable() - Manifest created - " + manifestDBFilePath);
            }
            catch (Exception e)
            {
                DBG.ERROR("### AutoShareMonitorShell::DoCreateAndPopulateSelectedFilesTable() - Failed to create manifest database " + manifestDBFilePath + ": " + e.ToString());
            }

            if (manifest != null)
                selectedFilesList = manifest.CreateAndPopulateSelectedFilesTable();

            return selectedFilesList;
        }

        /// <summary>
        /// Builds the local user's own row from configuration plus the picture update date fetched
        /// from the server. It uses the fixed identity UserId 0 and Degree 1, which circles created
        /// by DoUpdateGalleryDB also use for non-subscribed shares.
        /// </summary>
        private void DoAddOwnerRowToUserTableInGalleryDB(IGalleryDB galleryDB)
        {
            GalleryUserInfo myself = new GalleryUserInfo();

            string userName = ConfigManager.Instance.UserName;
            string firstName = ConfigManager.Instance.FirstName;
            string lastName = ConfigManager.Instance.LastName;
            string[] emails = ConfigManager.Instance.ClientEmail.Split(',');
            // Three locations are derived from the user name: the profile image under
            // UserDataDir\Avatar, the cached avatar under UserDataDir\GalleryCache\Avatar, and the
            // server picture at Gallery_Base_Url/pic/<name>/200_sq.
            string profileImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, 
                string.Format("Avatar\\{0}.jpg", userName));
            string avatarImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                string.Format("GalleryCache\\Avatar\\{0}.jpg", userName));
            string avatarImageURL = string.Format(@"{0}/pic/{1}/200_sq",
                ConfigManager.Instance.Gallery_Base_Url, userName);
            string responseXml = string.Empty;
            long pictureUpdateDateFromServer = 0;
            WebClientManager webManager = new WebClientManager();
            try
            {
                //Set the timeout override to 120000 milliseconds
                webManager.IsTimoutIncreased = true;
                // The raised two-minute timeout applies only to this user-information request. The
                // finally block disposes the manager even when the request throws, but the
                // exception itself still propagates and no row is added.
                webManager.SetInitialTimeout(2 * 60 * 1000);

                //Get the latest information from the server
                responseXml = webManager.DoGetUserInformationFromServer(userName, (int)WebClientManager.SharingEnvironment.Auto);
            }
            finally
            {
                if (webManager != null)
                    webManager.Dispose();
            }
            // PicUpdateDate is set only when the server returned a valid status. Otherwise the row
            // is stored with whatever default GalleryUserInfo gives it.
            if (!String.IsNullOrEmpty(responseXml))
            {
                ResponseParser responseParser = new ResponseParser(responseXml);
                if ((responseParser != null) && (responseParser.isValidStatus()))
                {
                    pictureUpdateDateFromServer = responseParser.getPicUpdateDate();
                    myself.PicUpdateDate = Convert.ToInt32(pictureUpdateDateFromServer);
                }
            }
            
            myself.UserId = 0;
            myself.Degree = 1;
            myself.UserName = userName;
            myself.FirstName = firstName;
            myself.LastName = lastName;
            myself.Emails = emails;
            myself.ProfileImagePath = profileImagePath;
            myself.AvatarImagePath = avatarImagePath;
            myself.AvatarImageURL = avatarImageURL;

            galleryDB.AddGalleryUserInfo(myself);
        }

        /// <summary>
        /// Walks every user row in the gallery database and downloads and builds that user's avatar
        /// images, showing a progress message at the fixed 69 of 100 mark for each one.
        /// </summary>
        private void DoDownloadAndGenerateUserAvatarImages(IGalleryDB galleryDB)
        {
            string text = string.Empty;
            string pText = string.Empty;
            string userProtectedText = string.Empty;
            string avatarCacheFolder = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                string.Format("GalleryCache\\Avatar"));
            // The cache folder is created up front so the per-user steps can write their small and
            // member images into it.
            if (!Directory.Exists(avatarCacheFolder)) Directory.CreateDirectory(avatarCacheFolder);
            List<GalleryUserInfo> galleryUserInfoList = galleryDB.GetGalleryUserInfo();
            if ((galleryUserInfoList != null) && (galleryUserInfoList.Count > 0))
            {
                // iterate the list to generate the avatar cache images
                foreach (GalleryUserInfo userInfo in galleryUserInfoList)
                {
                    // The length test uses the trimmed name. The short message, however, prints
                    // the untrimmed UserName.
                    pText = userInfo.UserName.Trim();
                    if (pText.Length <= 10)
                    {
                        text = "Downloading avatars of " + userInfo.UserName;
                        SetStatusMessage(text, 69, 100);
                        // DoEvents lets the status text repaint while this loop runs on the UI
                        // thread.
                        Application.DoEvents();
                    }
                    else
                    {
                        // Names longer than 10 characters show only their last 9 characters after
                        // "..". For example, "sharing_member" (14 characters) gives boundary 5 and
                        // Substring(5, 9) = "ng_member", so the message reads "Downloading avatars
                        // of ..ng_member".
                        int substringBoundary = pText.Length - 9;
                        userProtectedText = pText.Substring(substringBoundary, 9).Trim();
                        text = "Downloading avatars of .." + userProtectedText;
                        SetStatusMessage(text, 69, 100);
                        Application.DoEvents();
                    }
                    
                    DoDownloadAndGenerateUserAvatarImages(userInfo);
                }
            }
        }

        /// <summary>
        /// Downloads one user's avatar, then builds the cache images. It takes the profile, avatar
        /// and URL locations from the stored row, and derives the _small and _member file names in
        /// GalleryCache\Avatar from the user name.
        /// </summary>
        private void DoDownloadAndGenerateUserAvatarImages(GalleryUserInfo userInfo)
        {
            string userName = userInfo.UserName;
            DownloadUserAvatarImage(userName);
            string avatarSmallImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                string.Format("GalleryCache\\Avatar\\{0}_small.jpg", userName));
            string memberAvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                string.Format("GalleryCache\\Avatar\\{0}_member.jpg", userName));

            DoGenerateAvatarCacheImage(userInfo.ProfileImagePath, userInfo.AvatarImageURL, userInfo.AvatarImagePath, avatarSmallImagePath, string.Empty, memberAvatarPath, true);
        }

        /// <summary>
        /// Does the same as the GalleryUserInfo overload for a bare user name, but rebuilds all
        /// paths and the URL from configuration with the same patterns used when rows are added.
        /// Null or empty names are ignored.
        /// </summary>
        private void DoDownloadAndGenerateUserAvatarImages(string userName)
        {
            if (!string.IsNullOrEmpty(userName))
            {
                DownloadUserAvatarImage(userName);
                string avatarSmallImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                    string.Format("GalleryCache\\Avatar\\{0}_small.jpg", userName));
                string memberAvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                    string.Format("GalleryCache\\Avatar\\{0}_member.jpg", userName));
                string profileImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                    string.Format("Avatar\\{0}.jpg", userName));
                string avatarImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                    string.Format("GalleryCache\\Avatar\\{0}.jpg", userName));
                string avatarImageURL = string.Format(@"{0}/pic/{1}/200_sq",
                    ConfigManager.Instance.Gallery_Base_Url, userName);

                DoGenerateAvatarCacheImage(profileImagePath, avatarImageURL, avatarImagePath,
                    avatarSmallImagePath, string.Empty, memberAvatarPath, true);
            }
        }

        /// <summary>
        /// Forwards the paths to GalleryCacheManager.GenerateAvatarFrameImageURL. An empty
        /// userAvatarPath is passed by both callers in this file.
        /// </summary>
        private void DoGenerateAvatarCacheImage(string profileImagePath, string avatarImageUrl, string avatarImagePath, 
            string avatarSmallImagePath, string userAvatarPath, string memberAvatarPath, bool bOverwrite)
        {
            GalleryCacheManager.Instance.GenerateAvatarFrameImageURL(profileImagePath, avatarImageUrl, 
                avatarImagePath, avatarSmallImagePath, userAvatarPath, memberAvatarPath);
        }

        /// <summary>
        /// Adds a user row for a share owner using only the name and the derived image paths and
        /// URL, with FirstName left empty. It returns the database record id, which
        /// DoUpdateGalleryDB stores as the circle's UserId.
        /// </summary>
        private long DoAddUserToGalleryDB(string userId, IGalleryDB galleryDB)
        {
            long dbRecordId = -1;
            string firstName = ConfigManager.Instance.FirstName;
            string profileImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                string.Format("Avatar\\{0}.jpg", userId));
            string avatarImagePath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                string.Format("GalleryCache\\Avatar\\{0}.jpg", userId));
            string avatarImageURL = string.Format(@"{0}/pic/{1}/200_sq",
                ConfigManager.Instance.Gallery_Base_Url, userId);

            GalleryUserInfo gui = new GalleryUserInfo();
            gui.UserName = userId;
            gui.FirstName = string.Empty;
            gui.ProfileImagePath = profileImagePath;
            gui.AvatarImagePath = avatarImagePath;
            gui.AvatarImageURL = avatarImageURL;

            // The no-duplicate insert means subscribing to several shares from the same owner
            // should not create extra user rows. The returned id is whatever the database layer
            // reports for this owner.
            dbRecordId = galleryDB.AddGalleryUserInfoWithoutDuplicate(gui);

            return dbRecordId;
        }

        /// <summary>
        /// Turns one share's settings file into a sharing circle in the gallery database, then
        /// fills that circle with files and recipients. The order matters: ShareId and UserId must
        /// be set on the circle before files are added, because every file row copies them.
        /// </summary>
        private void DoUpdateGalleryDB(string settingsFile, ArrayList selectedFiles, IGalleryDB galleryDB)
        {
            SetStatusMessage("Updating gallery database", 65, 100);
            Application.DoEvents();
            // All share properties come from the ProviderSettings section. Missing keys read as
            // empty strings, which then fall into the else branches below.
            Settings shareSettings = new Settings(string.Empty, settingsFile);

            //
            // From the settings file, read the share's unique identifier
            //
            string shareId = shareSettings.GetSettingStr("ProviderSettings", "InstanceID", string.Empty);
            string shareName = shareSettings.GetSettingStr("ProviderSettings", "ShareName", string.Empty);
            string owner = shareSettings.GetSettingStr("ProviderSettings", "ShareOwner", string.Empty);
            string downloadFolder = shareSettings.GetSettingStr("ProviderSettings", "DownloadFolder", string.Empty);
            string description = shareSettings.GetSettingStr("ProviderSettings", "ShareDescription", string.Empty);
            string shareTask = shareSettings.GetSettingStr("ProviderSettings", "AutoShareTask", string.Empty);
            string privateShare = shareSettings.GetSettingStr("ProviderSettings", "PrivateShare", string.Empty);
            string enableCommunityAccess = shareSettings.GetSettingStr("ProviderSettings", "EnableCommunityAccess", string.Empty);
            string postSubject = shareSettings.GetSettingStr("ProviderSettings", "InviteSubject", string.Empty);
            // The literal value "default", in any letter case, means no custom invite text, so it
            // is stored as empty.
            if (postSubject.ToLower() == "default") postSubject = string.Empty;
            string postMessage = shareSettings.GetSettingStr("ProviderSettings", "InviteMessage", string.Empty);
            if (postMessage.ToLower() == "default") postMessage = string.Empty;

            // Every folder that has a processing rule for this share's InstanceID is registered
            // under RuleFolders in the same settings file.
            ArrayList folderList = GetFolderListFromRulesFile(shareId);
            string folder = string.Empty;
            string rulesFolderStatus = string.Empty;
            for (int i = 0; i < folderList.Count; i++)
            {
                folder = (string)folderList[i];
                // A missing key reads as "False", so it is written as "True". An existing key with
                // any other value, such as "True", is left untouched. The comparison with "False"
                // is case-sensitive.
                rulesFolderStatus = shareSettings.GetSettingStr("RuleFolders", folder, false.ToString());
                if (rulesFolderStatus != null)
                {
                    if (rulesFolderStatus != false.ToString()) continue;
                }
                shareSettings.SaveSettingStr("RuleFolders", folder, true.ToString());
            }

            ShareSummary shareSummaryInfo = new ShareSummary(shareName, owner);
            shareSummaryInfo.share_guid = shareId.ToLower();
            shareSummaryInfo.share_name = shareName;
            shareSummaryInfo.description = description;
            // PrivateShare equal to "false" in any case makes the share public ("1"). Any other
            // value, including empty, stores "0".
            if (privateShare.ToLower() == (false.ToString()).ToLower())
            {
                shareSummaryInfo.is_public = "1";
            }
            else
            {
                shareSummaryInfo.is_public = "0";
            }
            // Only EnableCommunityAccess equal to "true" in any case grants permission level "3".
            // Everything else stores "0".
            if (enableCommunityAccess.ToLower() == true.ToString().ToLower())
            {
                shareSummaryInfo.share_perm = "3";
            }
            else
            {
                shareSummaryInfo.share_perm = "0";
            }
            string uniqueName = GetNextUniqueId();
            shareSummaryInfo.UniqueName = uniqueName;

            //
            // Add the share to the Sharing Circles table in the gallery db
            //
            GallerySharingCircle gallerySharingCircle = new GallerySharingCircle();
            gallerySharingCircle.UniqueName = GetNextUniqueId();
            gallerySharingCircle.ShareSummaryInfo = shareSummaryInfo;
            gallerySharingCircle.UserId = 0;
            gallerySharingCircle.DownloadFolder = downloadFolder;
            gallerySharingCircle.ShareTask = shareTask;
            // Subscribed shares belong to someone else, so the owner gets their own user row and
            // its id. Shares this user publishes keep UserId 0, the local user's row.
            if (shareTask.ToLower() == "subscribe")
                gallerySharingCircle.UserId = DoAddUserToGalleryDB(owner, galleryDB);
            else
                gallerySharingCircle.UserId = 0;
            // The id returned for the new circle is needed before the file step, because each file
            // row is stamped with it.
            gallerySharingCircle.ShareId = AddSharingCircleToDB(gallerySharingCircle, galleryDB);
            List<GalleryFileInfo> galleryFileListFromServer = new List<GalleryFileInfo>();
            // The server list is passed in empty and filled by the call. An empty list later makes
            // every file fall back to local data when UserId is 0.
            GetSharingCirclesFileListFromServer(gallerySharingCircle, galleryFileListFromServer);
            AddSelectedFilesToGalleryDB(gallerySharingCircle, selectedFiles, galleryFileListFromServer, galleryDB);

            // Finally read the share recipients and add to the gallery DB
            AddToGalleryDBWithShareRecipientsFromServer(gallerySharingCircle, galleryDB);
        }

        /// <summary>
        /// Returns the parent folder of each processing rule that matches the given provider id.
        /// The list is in rule order, and two rules in the same folder give the same folder twice.
        /// </summary>
        private ArrayList GetFolderListFromRulesFile(string instanceID)
        {
            ArrayList folderList = new ArrayList();
            string folder = string.Empty;

            // The filtered-rule cache is cleared first so the filter below reads the current rules
            // and not a result cached by an earlier call.
            ProcessingRulesHelper.ClearFilteredRuleCache();
            string literalPath;
            global::ProcessingRules rules = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, instanceID, true);
            foreach (global::ProcessingRules.ProcessingRuleRow row in rules.ProcessingRule)
            {
                literalPath = ProcessingRulesHelper.GetLiteralPathForRow(row);
                folder = Path.GetDirectoryName(literalPath);
                folderList.Add(folder);
            }

            return folderList;
        }

        /// <summary>
        /// Adds each selected local file to the circle. It first tries to match the file in the
        /// server's file list so the server's metadata, cache image, comments, tags and ratings are
        /// kept; otherwise it builds the row from the file itself. Any exception ends the loop, so
        /// files after a failing one are not added.
        /// </summary>
        private void AddSelectedFilesToGalleryDB(GallerySharingCircle gsc, ArrayList files, List<GalleryFileInfo> galleryFileListFromServer, IGalleryDB galleryDB)
        {
            string shareName = gsc.ShareSummaryInfo.share_name;
            string owner_name = gsc.ShareSummaryInfo.share_owner;
            string shareUniqueName = gsc.ShareSummaryInfo.share_guid;
            // Seconds since the Unix epoch in UTC. The milliseconds are converted to ulong and
            // then divided by 1000 with integer division, so fractions of a second are dropped.
            ulong date = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;
            long userId = gsc.UserId;
            long shareId = gsc.ShareId;
            string user_name = ConfigManager.Instance.UserName;
            string firstName = ConfigManager.Instance.FirstName;
            GalleryFileInfo selectedFileInfo = null;

            try
            {
                string fileName = string.Empty;
                string folderName = string.Empty;
                string progressMessage = string.Empty;
                string protectedText = string.Empty;
                foreach (string file in files)
                {
                    fileName = Path.GetFileName(file);
                    // The file's immediate parent folder name is tried first as the server-side
                    // author when matching.
                    folderName = GetLastChildFolderOfPath(file);

                    if (fileName.Length <= 10)
                    {
                        progressMessage = "Migrating file " + fileName;
                        SetStatusMessage(progressMessage, 67, 100);
                        Application.DoEvents();
                    }
                    else
                    {
                        // File names longer than 10 characters show only their last 9 characters.
                        // For example, "holiday_photo.jpg" (17 characters) gives boundary 8 and
                        // Substring(8, 9) = "photo.jpg", so the message reads "Migrating file
                        // ..photo.jpg".
                        int substringBoundary = fileName.Length - 9;
                        protectedText = fileName.Substring(substringBoundary, 9).Trim();
                        progressMessage = "Migrating file .." + protectedText;
                        SetStatusMessage(progressMessage, 67, 100);
                        Application.DoEvents();
                    }
                    
                    //Match the local file against the file list from the server
                    if ((galleryFileListFromServer != null) && (galleryFileListFromServer.Count > 0))
                    {
                        // A server entry is matched by exact file name plus author. The author is
                        // tried first as the parent folder name, then as the share owner, then as
                        // the local user, and the first match wins.
                        selectedFileInfo = galleryFileListFromServer.Find(delegate(GalleryFileInfo f) { return f.FileName == fileName && f.Author == folderName; });
                        if (selectedFileInfo == null) selectedFileInfo = galleryFileListFromServer.Find(delegate(GalleryFileInfo f) { return f.FileName == fileName && f.Author == owner_name; });
                        if (selectedFileInfo == null) selectedFileInfo = galleryFileListFromServer.Find(delegate (GalleryFileInfo f) { return f.FileName == fileName && f.Author == user_name; });

                        if (selectedFileInfo != null)
                        {
                            // The matched server record takes over the local path, so a file
                            // missing on disk is downloaded to the place the manifest lists.
                            selectedFileInfo.FileLocalPath = file;
                            if (!File.Exists(selectedFileInfo.FileLocalPath))
                                DownloadSharedFileFromServer(selectedFileInfo);

                            // The download result is not used directly. The file's existence is
                            // checked again, so a failed download leaves the server record out of
                            // the database.
                            if (File.Exists(selectedFileInfo.FileLocalPath))
                            {
                                selectedFileInfo.FileCachePath = DownloadCacheImageFromServer(selectedFileInfo.ShareOwnerName,
                                    selectedFileInfo.ShareName, selectedFileInfo.Author, file, selectedFileInfo.FilePathcode);
                                if (!File.Exists(selectedFileInfo.FileCachePath))
                                {
                                    // When no cache image came from the server, one is generated
                                    // locally for non-video files only. Extensions are compared as
                                    // "*" plus the lowercased extension, for example "*.mp4".
                                    ArrayList lines = GalleryCreateShareWizard.GetFileExtensions(FileType.VIDEO);
                                    string ext = System.IO.Path.GetExtension(selectedFileInfo.FileLocalPath).ToLower();
                                    if (!lines.Contains("*" + ext))
                                        selectedFileInfo.FileCachePath = CacheImageAndVideo(selectedFileInfo.ShareOwnerName, selectedFileInfo.ShareName, selectedFileInfo.Author, selectedFileInfo.FileLocalPath);
                                }
                                // This server-matched record still carries the server's own
                                // ShareId and UserId values. The database layer decides how the
                                // circle is linked.
                                AddSelectedFileToGalleryDB(gsc, selectedFileInfo, galleryDB);
                            }
                        }
                        else if (gsc.UserId == 0)
                        {
                            //This file does not exist on the server.Use local information to update the db
                            AddSelectedFileToGalleryDB(gsc, file, galleryDB);
                        }
                    }
                    else if (gsc.UserId == 0)
                    {
                        //No file list from the server. Use local information to update the db
                        AddSelectedFileToGalleryDB(gsc, file, galleryDB);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged with the share name and not rethrown, so DoUpdateGalleryDB
                // goes on to add recipients even if file migration stopped partway.
                DBG.ERROR("### AutoShareMonitorShell::AddSelectedFilesToGalleryDB() - Failed to update gallery db with selected files for sharing circle " + gsc.ShareSummaryInfo.share_name);
                DBG.ERROR("### AutoShareMonitorShell::AddSelectedFilesToGalleryDB() - Error: " + e.Message);
            }
        }

        /// <summary>
        /// Asks the server for this user's published shares and returns those whose share_name is
        /// not in availableShares. That list is compared with ArrayList.Contains, so names must
        /// match exactly, including case. An invalid response returns an empty list.
        /// </summary>
        private List<Galvilix.Utility.ShareSummary> GetDeletedPublishedSharingCirclesFromServer(ArrayList availableShares)
        {
            List<ShareSummary> deletedShares = new List<ShareSummary>();
            string responseXml = string.Empty;
            using (WebClientManager webManager = new WebClientManager())
            {
                responseXml = webManager.DoListMyShares(true, false, false, 0, (int)WebClientManager.SharingEnvironment.Auto);
            }
            Application.DoEvents();

            ResponseParser parser = new ResponseParser(responseXml);
            List<ShareSummary> myPublishedShares = null;
            if ((parser != null) && parser.isValidStatus())
            {
                Application.DoEvents();
                myPublishedShares = parser.getMyShares();
                foreach (ShareSummary share in myPublishedShares)
                {
                    Application.DoEvents();
                    if (!availableShares.Contains(share.share_name))
                        deletedShares.Add(share);
                }
            }

            return deletedShares;
        }

        /// <summary>
        /// Returns the name of the folder that directly contains a file. For example,
        /// "C:\Pictures\Trip\a.jpg" gives last separator 16, folder path "C:\Pictures\Trip", start
        /// 12 and length 4, so the result is "Trip".
        /// </summary>
        private string GetLastChildFolderOfPath(string filePath)
        {
            string folderName = string.Empty;

            try
            {
                // A path with no backslash gives -1 here, so Substring throws. The catch below
                // turns that into an empty result.
                int folderStartIndex = filePath.LastIndexOf('\\');
                string imageFolderPath = filePath.Substring(0, folderStartIndex);
                if (imageFolderPath.Length > 0)
                {
                    // For a file at a drive root, such as "C:\a.jpg", no separator is left, so the
                    // start is 0 and the result is the drive part "C:".
                    int lastChildFolderStartIndex = imageFolderPath.LastIndexOf('\\') + 1;
                    int lastChildFolderStrLen = folderStartIndex - lastChildFolderStartIndex;
                    if (lastChildFolderStrLen > 0)
                        folderName = imageFolderPath.Substring(lastChildFolderStartIndex, lastChildFolderStrLen);
                }
            }
            catch (Exception e)
            {
                folderName = string.Empty;
                DBG.ERROR("### AutoShareMonitorShell::GetLastChildFolderOfPath() - Failed to get last child folder of " + filePath);
                DBG.ERROR("### AutoShareMonitorShell::GetLastChileFolderOfPath() - Error: " + e.Message);
            }

            return folderName;
        }

        /// <summary>
        /// Downloads a server file to its FileLocalPath, identified by its unique file name, and
        /// reports progress through DoNotifyProgress. It returns false on a null record or any
        /// exception.
        /// </summary>
        private bool DownloadSharedFileFromServer(GalleryFileInfo selectedFileInfo)
        {
            bool ret = false;

            try
            {
                if (selectedFileInfo != null)
                {
                    string File_Url = selectedFileInfo.SourceUrl;
                    string localPath = selectedFileInfo.FileLocalPath;
                    using (WebClientManager webManager = new WebClientManager())
                    {
                        //Use the unique name of the file to download the correct file from the server
                        ret = webManager.DoDownloadFile(selectedFileInfo.UniqueFileName,
                        selectedFileInfo.ShareName, selectedFileInfo.Author, selectedFileInfo.Author, File_Url,
                        localPath, selectedFileInfo.FileName, 0, DoNotifyProgress, (int)WebClientManager.SharingEnvironment.Auto);
                    }
                }
            }
            catch (Exception e)
            {
                ret = false;
                DBG.ERROR("### AutoShareMonitorShell::DownloadSharedFileFromServer() - Failed to download file from server to " + selectedFileInfo.FileLocalPath);
                DBG.ERROR("### AutoShareMonitorShell::DownloadSharedFileFromServer() - Error: " + e.Message);
            }

            return ret;
        }

        /// <summary>
        /// Stores a server-matched file record and, when the insert gives an id of 0 or more,
        /// attaches its comments, tags and ratings under that id. A negative id skips them.
        /// </summary>
        private void AddSelectedFileToGalleryDB(GallerySharingCircle gsc, GalleryFileInfo selectedFileInfo, IGalleryDB galleryDB)
        {
            long dbId = 0;
            try
            {
                dbId = galleryDB.AddGalleryFileInfo(selectedFileInfo);
                if (dbId >= 0)
                {
                    // The comment, tag and rating collections are read through Count, so they must
                    // be non-null on records built from server data.
                    if (selectedFileInfo.GalleryCommentInfo.Count > 0)
                    {
                        foreach (GalleryCommentInfo gci in selectedFileInfo.GalleryCommentInfo)
                        {
                            galleryDB.AddComment(dbId, gci.ShareName, gci.ShareOwner, gci.UserName, gci.FullName, gci.AvatarPath, gci.Timestamp, gci.Commenttext);
                        }
                    }
                    if (selectedFileInfo.GalleryTagInfo.Count > 0)
                    {
                        foreach (GalleryTagInfo gti in selectedFileInfo.GalleryTagInfo)
                        {
                            galleryDB.AddTag(dbId, gti.ShareName, gti.ShareOwner, gti.UserName, gti.FullName, gti.AvatarPath, gti.Timestamp, gti.TagText);
                        }
                    }
                    if (selectedFileInfo.GalleryRatingInfo.Count > 0)
                    {
                        foreach (GalleryRatingInfo gri in selectedFileInfo.GalleryRatingInfo)
                        {
                            galleryDB.AddRating(dbId, gri.ShareName, gri.ShareOwner, gri.UserName, gri.FullName, gri.UserAvatar, gri.Timestamp, gri.RatingValue);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DBG.ERROR("### AutoShareMonitor::AddSelectedFileToGalleryDB() - Failed to update gallery db of file " + selectedFileInfo.FileName +
                    " Sharing circle: " + gsc.ShareSummaryInfo.share_name);
                DBG.ERROR("### AutoShareMonitor::AddSelectedFileToGalleryDB() - Error: " + e.Message);
            }
        }

        /// <summary>
        /// Builds a file record from the local file alone, for a file the server does not know.
        /// Metadata comes from configuration, the share summary and, for JPEG files, embedded tag
        /// information. Comments and keywords found in the image are stored as a comment and a tag
        /// owned by the share owner.
        /// </summary>
        private void AddSelectedFileToGalleryDB(GallerySharingCircle gsc, string selectedFile, IGalleryDB galleryDB)
        {
            string shareName = gsc.ShareSummaryInfo.share_name;
            string owner_name = gsc.ShareSummaryInfo.share_owner;
            string shareUniqueName = gsc.ShareSummaryInfo.share_guid;
            long userId = gsc.UserId;
            string user_name = gsc.ShareSummaryInfo.user_name;
            string firstName = ConfigManager.Instance.FirstName;

            try
            {
                string keywords = string.Empty;
                string comment = string.Empty;
                string extension = string.Empty;
                string userName = owner_name;

                ulong date = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;
                //eg. 1260052848

                long shareId = gsc.ShareId;

                string fileName = string.Empty;

                fileName = Path.GetFileName(selectedFile);

                GalleryFileInfo selectedFileInfo = new GalleryFileInfo();
                selectedFileInfo.FileLocalPath = selectedFile;
                // The unique file id is generated from the owner, the share name and the full
                // local path.
                selectedFileInfo.UniqueFileName = GenerateUniqueFileId(owner_name, shareName, selectedFile);
                selectedFileInfo.ShareName = shareName;
                selectedFileInfo.ShareOwnerName = owner_name;
                selectedFileInfo.FileName = fileName;
                // Files in shares the local user owns are marked as already uploaded. Other
                // records keep the default IsUploaded value.
                if (owner_name == ConfigManager.Instance.UserName)
                    selectedFileInfo.IsUploaded = 1;
                selectedFileInfo.FilePathcode = string.Empty;
                selectedFileInfo.FileExtension = Path.GetExtension(selectedFile);

                selectedFileInfo.FileType = FindFileType(selectedFile);
                extension = (System.IO.Path.GetExtension(selectedFile)).ToLower();

                selectedFileInfo.Title = string.Empty;
                // Only .jpg and .jpeg files, in any letter case, are read for embedded title,
                // keywords and comments. Other types keep an empty title and add no comment or
                // tag.
                if ((extension == ".jpg") || (extension == ".jpeg"))
                {
                    ImageTaggingInfo imageTags = new ImageTaggingInfo(selectedFile);
                    if (imageTags.HasTagInformation)
                    {
                        if ((imageTags.Keywords != null) && (!imageTags.Keywords.Equals(string.Empty)))
                            keywords = imageTags.Keywords;

                        if ((imageTags.Title != null) && (!imageTags.Title.Equals(string.Empty)))
                            selectedFileInfo.Title = imageTags.Title;

                        if ((imageTags.Comments != null) && (!imageTags.Comments.Equals(string.Empty)))
                            comment = imageTags.Comments;
                    }
                }

                selectedFileInfo.ShareId = gsc.ShareId;

                selectedFileInfo.Subject = string.Empty;
                selectedFileInfo.UserId = userId;
                // The author stored here comes from the share summary's user_name, not the owner.
                // The cache image is generated under that author.
                selectedFileInfo.Author = user_name;
                selectedFileInfo.FileCachePath = CacheImageAndVideo(selectedFileInfo.Author, shareName, selectedFile);
                selectedFileInfo.Timestamp = date.ToString();
                // The returned database id becomes the file id that the comment and tag rows below
                // are linked to.
                selectedFileInfo.FileId = galleryDB.AddGalleryFileInfo(selectedFileInfo);

                // A UserId of -1 can come from DoAddUserToGalleryDB through the circle. It is only
                // logged here, and the insert has already been attempted.
                if (selectedFileInfo.UserId == -1)
                {
                    // this shouldn't happen, but seems like it might help to track down rare SQLITE constraint exceptions
                    DBG.INFO("/////////////////////  CAUTION!!!  //////////////////////");
                    DBG.INFO("//UpdateCacheAndDB - AddGalleryFileInfo - User Id is -1//");
                    DBG.INFO("/////////////////////////////////////////////////////////");
                }
                if (selectedFileInfo.ShareId == -1)
                {
                    // this shouldn't happen, but seems like it might help to track down rare SQLITE constraint exceptions
                    DBG.INFO("/////////////////////  CAUTION!!!  ///////////////////////");
                    DBG.INFO("//UpdateCacheAndDB - AddGalleryFileInfo - Share Id is -1//");
                    DBG.INFO("//////////////////////////////////////////////////////////");
                }

                List<GalleryCommentInfo> galleryCommentList = new List<GalleryCommentInfo>();
                if (!string.IsNullOrEmpty(comment))
                {
                    GalleryCommentInfo gci = new GalleryCommentInfo();
                    // The comment is written straight to the database. The GalleryCommentInfo
                    // object is only used to build the owner's small avatar path.
                    gci.AvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                        string.Format("GalleryCache\\Avatar\\{0}_small.jpg", userName));
                    galleryDB.AddComment(selectedFileInfo.FileId, shareName, userName, userName, firstName, gci.AvatarPath, selectedFileInfo.Timestamp, comment);
                }

                List<GalleryTagInfo> galleryTagList = new List<GalleryTagInfo>();
                if (!string.IsNullOrEmpty(keywords))
                {
                    GalleryTagInfo gti = new GalleryTagInfo();
                    gti.Fileid = selectedFileInfo.FileId;
                    gti.FullName = firstName;
                    gti.AvatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir,
                        string.Format("GalleryCache\\Avatar\\{0}_small.jpg", userName));
                    gti.Timestamp = selectedFileInfo.Timestamp;
                    gti.TagText = keywords;
                    gti.ShareName = shareName;
                    gti.ShareOwner = userName;
                    // The image keywords are stored as one tag string, not split into separate
                    // tags, with the owner as both the share owner and the tagging user.
                    galleryDB.AddTag(selectedFileInfo.FileId, shareName, userName, userName, firstName, gti.AvatarPath, gti.Timestamp, gti.TagText);
                }
            }
            catch (Exception e)
            {
                // A failure here affects only this file. The exception is logged with the file
                // path and share name and not rethrown, so the caller's loop goes on to the next
                // file.
                DBG.ERROR("### AutoShareMonitorShell::AddSelectedFileToGalleryDB() - Failed to update gallery db of file " + selectedFile +
                    " Sharing circle: " + gsc.ShareSummaryInfo.share_name);
                DBG.ERROR("### AutoShareMonitorShell::AddSelectedFileToGalleryDB() - Error: " + e.Message);
            }
        }
        #endregion
    }
}
