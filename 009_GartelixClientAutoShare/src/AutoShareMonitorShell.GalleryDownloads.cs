/*
 * Runs the form's gallery and account work: full-size image and avatar downloads, share filter
 * updates, subscription and storage queries against the server, and start-up checks such as
 * whether to show the UI. Download methods report progress to the main gallery window
 * (mGartelixMain) by marshalling onto the form's UI thread with Invoke, because they may run on
 * worker threads. Gallery state is kept in three places at once, the gallery database
 * (mGalleryDB), the GalleryCacheManager singleton and each share's instance XML, and the filter
 * update writes to all three in that order. Account results are stored on the ConfigManager
 * singleton.
 */
using System;
using System.Threading;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using Microsoft.Win32;

using System.Runtime.Serialization; // for DataContract
using System.Configuration;

using Gartelix.Client;
using Gartelix.Client.Gallery;

using Galvilix.DataClad;
using Galvilix.Utility;
using Galvilix.Interop;
using System.Xml;
using System.Web;
using System.ServiceProcess;


namespace Gartelix.Client.AutoShare
{
	public partial class AutoShareMonitorShell : System.Windows.Forms.Form
	{
        #region Notify Icon and MainGartelixForm Members

        #region Gallery
        /// <summary>
        /// Downloads the full-size file behind a gallery entry and swaps its thumbnail record for
        /// the real file. The object parameter matches the ParameterizedThreadStart signature.
        /// Anything other than a GalleryFileInfo, or an entry with no FilePathcode, is ignored. The
        /// progress bar is shown before the download and hidden after it under the same key. Every
        /// exception, thread aborts and interrupts included, is logged and not rethrown.
        /// </summary>
        public void DownloadFullImage(object info)
        {
            try
            {
                if (info != null && info is GalleryFileInfo)
                {
                    // The type test above guarantees this cast succeeds.
                    GalleryFileInfo fileinfo = (GalleryFileInfo)info;
                    if (!string.IsNullOrEmpty(fileinfo.FilePathcode))
                    {
                        string downloadUrl = fileinfo.SourceUrl;
                        string saveToPath = fileinfo.FileLocalPath;
                        
                        //use CalculateUniqueName to calculate hash
                        string unique_name = fileinfo.ShareOwnerName + fileinfo.ShareName + System.Web.HttpUtility.UrlDecode(Path.GetFileName(saveToPath)).ToLower();
                        // The progress key is a lower-cased hash of owner name + share name + the
                        // URL-decoded, lower-cased file name of the local path. For example, owner
                        // "ann", share "trip" and local file "My%20Pic.JPG" hash the string
                        // "anntripmy pic.jpg". Because the show and hide calls below compute
                        // nothing new and reuse this value, they always address the same progress
                        // entry.
                        string unique_share_name = Galvilix.Utility.Encryptor.HashFromString(unique_name).ToLower();

                        // UI controls may only be touched on the thread that created them. Invoke
                        // runs the delegate there and blocks until it finishes, so the bar is
                        // visible before the download starts.
                        if (this.InvokeRequired)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                if (mGartelixMain != null)
                                {                                    
                                    mGartelixMain.ShowProgressBar(unique_share_name, true);
                                }
                            });
                        }
                        else
                        {
                            if (mGartelixMain != null)
                            {                                
                                mGartelixMain.ShowProgressBar(unique_share_name, true);
                            }
                        }

                        // Stays false if DoDownloadFile throws, so a failed download skips the
                        // database and cache updates but still reaches the hide step below.
                        bool bSuccess = false;

                        try
                        {
                            using (WebClientManager webService = new WebClientManager())
                            {
                                // DoNotifyProgress is passed as the progress callback, so each
                                // progress report from the download is forwarded to the main
                                // window.
                                bSuccess = webService.DoDownloadFile(
                                    fileinfo.FilePathcode,
                                    fileinfo.ShareName,
                                    fileinfo.Author,
                                    fileinfo.Author,
                                    downloadUrl,
                                    saveToPath,
                                    fileinfo.FileName,
                                    0,
                                    this.DoNotifyProgress,
                                    3);
                            }
                        }
                        catch (Exception ex)
                        {
                            DBG.ERROR(ex.ToString());
                        }
                        // Only after a successful download: the entry is marked as non-thumbnail
                        // in the database, the cache's file information is refreshed, and a cache
                        // image is generated from the downloaded file at FileCachePath.
                        if (bSuccess)
                        {
                            //update thumbnail status to be non-thumbnail
                            fileinfo.IsThumbnail = 0;
                            mGalleryDB.UpdateGalleryThumbnailInfo(fileinfo);
                            //update file hashes
                            GalleryCacheManager.Instance.UpdateFileDownloadInfo(fileinfo);
                            //generate image for the cache
                            GalleryCacheManager.Instance.GenerateGalleryCacheImage(fileinfo.FileLocalPath, fileinfo.FileCachePath);
                        }

                        // Mirrors the show step and runs whether the download succeeded or not, so
                        // the progress entry is removed from the main window's map.
                        if (this.InvokeRequired)
                        {
                            this.Invoke((MethodInvoker)delegate
                            {
                                if (mGartelixMain !=null)
                                {
                                    //remove progress from the map
                                    mGartelixMain.ShowProgressBar(unique_share_name, false);
                                }
                            });
                        }
                        else
                        {
                            if (mGartelixMain != null)
                            {
                                //remove progress from the map
                                mGartelixMain.ShowProgressBar(unique_share_name, false);
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException abortException)
            {
                DBG.ERROR(abortException.ToString());
            }
            catch (ThreadInterruptedException interruptException)
            {
                DBG.ERROR(interruptException.ToString());
            }
            catch (Exception configEx)
            {
                DBG.ERROR(configEx.ToString());
            }

        }
        
        /// <summary>
        /// Forwards the entry's new-file status straight to the gallery database.
        /// </summary>
        public void OnSetGalleryFileStatus(GalleryFileInfo info)
        {
            mGalleryDB.UpdateGalleryNewFileStatus(info);
        }

        /// <summary>
        /// Passes a download progress report to the main window on the UI thread. TotalFiles and
        /// ProcessedFiles are both forced to 1, so every report is shown as one file of one,
        /// whatever the caller filled in. Reports are dropped while mGartelixMain is null.
        /// </summary>
        public void DoNotifyProgress(DownloadProgressInfo processInfo)
        {

            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)delegate
                {
                    if (mGartelixMain != null)
                    {
                        processInfo.TotalFiles = 1;
                        processInfo.ProcessedFiles = 1;
                        mGartelixMain.SetDownloadProgressStatus(processInfo);
                    }
                });
            }
            else
            {
                if (mGartelixMain != null)
                {
                    processInfo.TotalFiles = 1;
                    processInfo.ProcessedFiles = 1;
                    mGartelixMain.SetDownloadProgressStatus(processInfo);
                }
            }
        }

        /// <summary>
        /// Applies an auto-download filter to a share and then queues full downloads of its
        /// thumbnails. filterType is an integer form of AutoDownloadFilterOptions. filterText is an
        /// XML fragment that is read only for FilterBy. Nothing happens if the share is not in the
        /// cache or its ShareId is -1. Malformed filterText XML or an unknown size option makes
        /// LoadXml or Enum.Parse throw, and with no catch here the exception reaches the caller
        /// after the database and cache have already been updated.
        /// </summary>
        public void UpdateShareFilter(string userName, string shareName, int filterType, string filterText)
        {
            // update db, cache and Share xml
            GallerySharingCircle galleryCircle = GalleryCacheManager.Instance.GetGallerySharingCircle(userName, shareName);
            if (galleryCircle != null && galleryCircle.ShareId != -1)
            {
                // update db
                mGalleryDB.UpdateShareFilterInfo(Convert.ToInt32(galleryCircle.ShareId), filterType, filterText);
                // update cache
                GalleryCacheManager.Instance.UpdateShareFilter(userName, shareName, filterType, filterText);

                // update Share xml
                string share_guid = galleryCircle.ShareSummaryInfo.share_guid;
                // The instance XML step runs only when share_guid differs from the string form of
                // Guid.Empty.
                if (share_guid != System.Guid.Empty.ToString())
                {
                    string shareDir = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, "instances");
                    // The GUID names both the folder and the file inside it. For a GUID g the path
                    // is UserDataDir\instances\g\g.xml. If that file does not exist, the settings
                    // write and the engine call are skipped.
                    shareDir = System.IO.Path.Combine(shareDir, string.Format("{0}\\{0}.xml", share_guid));
                    if (File.Exists(shareDir))
                    {
                        AutoDownloadFileFilterInfo afCache = new AutoDownloadFileFilterInfo();
                        // Photo and video always get the same filter option. Every value parsed
                        // below is copied from Photo to Video.
                        AutoDownloadFilterOptions options = (AutoDownloadFilterOptions)filterType;
                        afCache.Photo.FilterOption = options;
                        afCache.Video.FilterOption = options;
                        if (options == AutoDownloadFilterOptions.FilterBy && !string.IsNullOrEmpty(filterText))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.LoadXml(filterText);
                            // Reads each child element of any "f" element. The element name picks
                            // the field: te/t for tags, re/r for rating, fe/fs/fst for size. Names
                            // it does not know are ignored, so fields with no matching element
                            // keep the defaults of a new AutoDownloadFileFilterInfo.
                            XmlNodeList nodeList = doc.SelectNodes("//f/*");
                            foreach (XmlNode node in nodeList)
                            {
                                if (!string.IsNullOrEmpty(node.Name))
                                {
                                    if (node.Name == "te")
                                    {
                                        // Convert.ToBoolean accepts only "True"/"False" (any case)
                                        // and throws on other text.
                                        afCache.Photo.TagsEnabled = Convert.ToBoolean(node.InnerText);
                                        afCache.Video.TagsEnabled = afCache.Photo.TagsEnabled;
                                    }
                                    if (node.Name == "t")
                                    {
                                        afCache.Photo.Tags = node.InnerText;
                                        afCache.Video.Tags = afCache.Photo.Tags;
                                    }
                                    if (node.Name == "re")
                                    {
                                        afCache.Photo.RatingEnabled = Convert.ToBoolean(node.InnerText);
                                        afCache.Video.RatingEnabled = afCache.Photo.RatingEnabled;
                                    }
                                    else if (node.Name == "r")
                                    {
                                        afCache.Photo.Rating = node.InnerText;
                                        afCache.Video.Rating = afCache.Photo.Rating;
                                    }
                                    if (node.Name == "fe")
                                    {
                                        afCache.Photo.SizeEnabled = Convert.ToBoolean(node.InnerText);
                                        afCache.Video.SizeEnabled = afCache.Photo.SizeEnabled;
                                    }
                                    else if (node.Name == "fs")
                                    {
                                        afCache.Photo.Filesize = node.InnerText;
                                        afCache.Video.Filesize = afCache.Photo.Filesize;
                                    }
                                    else if (node.Name == "fst")
                                    {
                                        // Matches the element text to an
                                        // AutoDownloadFilterBySizeOptions name without regard to
                                        // case. Text that matches no name throws.
                                        afCache.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)System.Enum.Parse(typeof(AutoDownloadFilterBySizeOptions), node.InnerText, true);
                                        afCache.Video.FileSizeOptions = afCache.Photo.FileSizeOptions;
                                    }
                                }
                            }
                        }

                        // Writes the option and then the photo and video filter sections into the
                        // share's instance settings. Logic enable, the "OR" logic and the
                        // extension entries are fixed values and do not come from filterText.
                        InstanceManager.Instance.SaveSettingStr(share_guid, "Filter", "ConfigAutoDownloadOption", options.ToString());

                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoFilterLogicEnable", true.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoFilterLogic", "OR");
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoTagsEnable", afCache.Photo.TagsEnabled.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoTags", afCache.Photo.Tags);
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoStarRatingEnable", afCache.Photo.RatingEnabled.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoStarRating", afCache.Photo.Rating);
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoFileSizeEnable", afCache.Photo.SizeEnabled.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoDownloadSize", afCache.Photo.Filesize);
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoFileSizeType", afCache.Photo.FileSizeOptions.ToString());           
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoFileExtensionEnable", true.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "PhotoFilter", "PhotoFileExtension", "Photo");

                        // The video section is filled from the Photo fields. This gives the same
                        // result as the Video fields only because the parsing above copies each
                        // value from Photo to Video.
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoFilterLogicEnable", true.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoFilterLogic", "OR");
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoTagsEnable", afCache.Photo.TagsEnabled.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoTags", afCache.Photo.Tags);
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoStarRatingEnable", afCache.Photo.RatingEnabled.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoStarRating", afCache.Photo.Rating);
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoFileSizeEnable", afCache.Photo.SizeEnabled.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoDownloadSize", afCache.Photo.Filesize);
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoFileSizeType", afCache.Photo.FileSizeOptions.ToString());           
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoFileExtensionEnable", true.ToString());
                        InstanceManager.Instance.SaveSettingStr(share_guid, "VideoFilter", "VideoFileExtension", "Video");

                        // After the settings are written, the engine controller is passed the
                        // share's GUID through ConfigMessageSink.
                        IEngineController eController = AutoShareShell.Instance.Facade.GetEngineController();
                        eController.ConfigMessageSink(new System.Guid(share_guid));
                    }
                }

                // download all the thumbnail files under this share
                if (filterType == Convert.ToInt32(AutoDownloadFilterOptions.FilterAll) || filterType == Convert.ToInt32(AutoDownloadFilterOptions.FilterBy))
                {
                    // With FilterAll or FilterBy, every cached file of the share that is still a
                    // thumbnail and has a FilePathcode is passed to DoDownloadFullImage. Other
                    // filter types skip this step.
                    List<GalleryFileInfo> allFiles = GalleryCacheManager.Instance.GetShareFilesList(galleryCircle.ShareId);
                    if (allFiles != null && allFiles.Count > 0)
                    {
                        foreach (GalleryFileInfo fileInfo in allFiles)
                        {
                            if (fileInfo.IsThumbnail == 1 && !string.IsNullOrEmpty(fileInfo.FilePathcode))
                            {
                                DoDownloadFullImage(fileInfo);
                            }
                        }
                    }
                }
			}
		}

        // theses functions are used to download the user's avatar
        private void StartDownloadUserAvatarImageThread(string shareOwner)
        {
            // Runs the avatar download on its own named thread, so the caller returns at once. The
            // owner name is the thread's start argument.
            ParameterizedThreadStart tsDownLoad = new ParameterizedThreadStart(DownloadUserAvatarImage);
            Thread downloadThread = new Thread(tsDownLoad);
            downloadThread.Name = "DownloadUserAvatarImage";
            downloadThread.Start(shareOwner);
        }

        /// <summary>
        /// Downloads a user's avatar into UserDataDir\Avatar\&lt;owner&gt;.jpg, creating the folder
        /// first if needed. An avatar that already exists is kept and not downloaded again. Errors
        /// are logged and swallowed, because this runs on a thread where nobody can catch them.
        /// </summary>
        private void DownloadUserAvatarImage(object shareOwnerObject)
        {
            try
            {
                if (shareOwnerObject != null)
                {
                    string shareOwner = shareOwnerObject as string;
                    string userDataDir = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, "Avatar");
                    if (!Directory.Exists(userDataDir))
                    {
                        Directory.CreateDirectory(userDataDir);
                    }

                    string fileName = string.Format("{0}.jpg", shareOwner);
                    string savePath = string.Format("{0}\\{1}", userDataDir, fileName);
                    
                    if (!File.Exists(savePath))
                    {
                        DBG.VERBOSE(string.Format("Download Avatar Image for user [{0}] from server", shareOwner));

                        // The download goes to a temp file first and is copied to the avatar path
                        // only on success, so a failed transfer leaves no partial .jpg that the
                        // existence check would take as a finished avatar.
                        string tempPath = System.IO.Path.GetTempFileName();
                        // The URL is the configured DownloadUrl followed by /pic/ and the owner
                        // name.
                        string dowbloadUrl = string.Format("{0}/pic/{1}", AutoShareSettingsManager.Instance.DownloadUrl, shareOwner);

                        try
                        {
                            bool success = true;
                            using (WebClientManager webService = new WebClientManager())
                            {
                                success = webService.DoDownloadFile(dowbloadUrl, tempPath, fileName, 0, null, 3);
                            }
                            if (success)
                            {
                                // The earlier existence check may be stale by now, and File.Copy
                                // without overwrite throws when the target exists, so any file
                                // already there is deleted first.
                                if (File.Exists(savePath))
                                {
                                    File.Delete(savePath);
                                }
                                File.Copy(tempPath, savePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            DBG.ERROR("AutoShareMonitorShell::DownloadUserAvatarImage - Error Msg: " + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("AutoShareMonitorShell::DownloadUserAvatarImage - Error Msg: " + ex.Message);
            }
        }

		/// <summary>
		/// Starts the avatar download in the background and then adds the user to the gallery
		/// database, returning the database's result. The insert does not wait for the avatar.
		/// </summary>
		public int AddUserToGalleryDB(GalleryUserInfo gui)
		{
            StartDownloadUserAvatarImageThread(gui.UserName);
            return mGalleryDB.AddGalleryUserInfo(gui);
		}

		/// <summary>
		/// Adds the circle to the form's own gallery database, passing false for the flag.
		/// </summary>
		public int AddSharingCircleToDB(GallerySharingCircle gsc)
		{
            return mGalleryDB.AddSharingCircle(gsc, false);
		}

        /// <summary>
        /// Same as the overload above but writes to the database passed in, not mGalleryDB.
        /// </summary>
        public int AddSharingCircleToDB(GallerySharingCircle gsc, IGalleryDB galleryDB)
        {
            return galleryDB.AddSharingCircle(gsc, false);
        }

        #endregion

        /// <summary>
        /// Builds &lt;special path&gt;\&lt;userName&gt;\&lt;shareName&gt; from the "[ElvaRo]"
        /// special path. For example, a special path of C:\Media with "ann" and "trip" gives
        /// C:\Media\ann\trip. A null special path is returned as null. Any exception is swallowed,
        /// and the value reached so far (empty, or a partly combined path) is returned.
        /// </summary>
        private string GetFullMediaPath(string userName, string shareName)
        {
            string _initPath = string.Empty; 
            try
            {
                _initPath = SpecialPaths.GetSpecialPath("[ElvaRo]");

                if (_initPath != null)
                {
                    //userName
                    _initPath = System.IO.Path.Combine(_initPath, userName);
                    //shareName
                    _initPath = System.IO.Path.Combine(_initPath, shareName);
                }
            }
            catch { }
            finally
            {}

            return _initPath;
        }

        /// <summary>
        /// Reads PartOfABInstaller under the registry key named by the Gartelix.RegistryBase app
        /// setting. A missing value counts as "False". Any failure, such as an unparseable string
        /// or a value that is not a string and fails the cast, yields false.
        /// </summary>
        private bool IsPartOfABInstaller()
        {
            bool partOfABInstaller = false;
            try
            {
                using (RegistryKey baseKey = Registry.LocalMachine.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"]))
                {
                    if (baseKey != null)
                    {
                        string partOfAB = (string)baseKey.GetValue("PartOfABInstaller", bool.FalseString);
                        if (!string.IsNullOrEmpty(partOfAB))
                        {
                            partOfABInstaller = Convert.ToBoolean(partOfAB);
                        }
                        baseKey.Close();
                    }
                }
            }
            catch (Exception)
            {
                // in in case of error
                partOfABInstaller = false;
            }

            return partOfABInstaller;
        }

        /// <summary>
        /// Decides whether to show the UI. The result is true unless all three hold: the installer
        /// flag is set, the AutoBackup InstallDir from the registry is a folder that exists, and
        /// the AutoBackup instances folder under the roaming application data holds no .xml files,
        /// in any subfolder. Errors leave the result true. For example, a missing instances folder
        /// makes GetFiles throw, and the outer catch keeps true.
        /// </summary>
        private bool DisplayUIOrNot()
        {
            DBG.INFO("Determine to display the UI or not...");
            bool result = true;

            try
            {
                if (IsPartOfABInstaller())
                {
                    string installDirectory = string.Empty;
                    string appName = "AutoBackup";
                    string subKeyName = "Software\\Gartelix\\" + appName + "\\CurrentVersion";

                    try
                    {
                        DBG.INFO("Open registry: " + subKeyName);
                        using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(subKeyName))
                        {
                            if (subKey != null)
                            {
                                installDirectory = (string)subKey.GetValue("InstallDir");
                                DBG.INFO("Get Installed Dir for AB: " + (string.IsNullOrEmpty(installDirectory) ? "<empty>": installDirectory));
                                subKey.Close();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        installDirectory = string.Empty;
                    }

                    // No install directory, whether unset or unreadable, means the UI is shown.
                    if (string.IsNullOrEmpty(installDirectory))
                    {
                        result = true;
                    }
                    else if (Directory.Exists(installDirectory))
                    {
                        string instanceDir = string.Format("{0}\\Gartelix\\{1}\\instances", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName);
                        DBG.INFO("AB instances path: " + instanceDir);
                        string[] files = System.IO.Directory.GetFiles(instanceDir, "*.xml", SearchOption.AllDirectories);
                        DBG.INFO("Number of AB Plans: " + files.Length.ToString());

                        if (files.Length > 0)
                        {
                            result = true;
                        }
                        else
                        {
                            //hide the UI
                            result = false;
                        }
                    }
                    else
                    {
                        DBG.INFO("Directory does not exist: " + installDirectory);
                        //AB must be uninstalled
                        result = true;
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("DisplayUIOrNot: " + ex.ToString());
            }

            DBG.INFO("Display UI: " + result.ToString());
            return result;
        }

        #region Update Metric cmd related

        /// <summary>
        /// Runs the metric update on a new thread stored in mUpdateMetricThread, so the caller is
        /// not blocked.
        /// </summary>
        private void UpdateMetric()
        {
            mUpdateMetricThread = new Thread(DoUpdateMetric);
            mUpdateMetricThread.Name = "UpdateMetricThread";
            mUpdateMetricThread.Start();
        }

        private void DoUpdateMetric()
        {
            UpdateMetricManager updateMetricManager = new UpdateMetricManager();
            updateMetricManager.Update();
        }

        /// <summary>
        /// Asks the server to create a subscription plan for userName and license. Returns true
        /// only when the response has a valid status. The request is sent only while ConfigManager
        /// has a signed-in user name, even though the userName argument is what gets sent. Code
        /// "202" is logged as user not found and every other error as default. The raw response is
        /// always logged.
        /// </summary>
        public bool CreateSubscriptionPlanInfo(String userName, String license)
        {
            bool success = false;

            if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
            {
                string resp = string.Empty;
                using (WebClientManager webService = new WebClientManager())
                {
                    resp = webService.DoCreateSubscriptionPlan(
                        userName,
                        license,
                        3);
                }
                
                ResponseParser rsp = new ResponseParser(resp);
                if (rsp != null)
                {
                    if (rsp.isValidStatus())
                    {
                        success = true;
                    }
                    else
                    {
                        switch (rsp.getCode())
                        {
                            case "202":
                                DBG.ERROR("CreateSubscriptionPlanInfo: CODE_USER_NOT_FOUND - " + rsp.getMessage());
                                break;
                            default:
                                DBG.ERROR("CreateSubscriptionPlanInfo: default" + rsp.getMessage());
                                break;
                        }
                    }
                }
                DBG.INFO("CreateSubscriptionPlanInfo: " + resp);
            }
            return success;
        }

        /// <summary>
        /// Same request pattern as the create call, but changes a plan from oldLicense to
        /// newLicense. Failures are only logged, and nothing is returned.
        /// </summary>
        public void ModifySubscriptionPlan(String userName, String oldLicense, String newLicense)
        {
            if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
            {
                string resp = string.Empty;
                using (WebClientManager webService = new WebClientManager())
                {
                    resp = webService.DoModifySubscriptionPlan(
                        userName,
                        oldLicense,
                        newLicense,
                        3);
                }
                ResponseParser rsp = new ResponseParser(resp);
                if (rsp != null)
                {
                    if (!rsp.isValidStatus())
                    {
                        switch (rsp.getCode())
                        {
                            case "202":
                                DBG.ERROR("ModifySubscriptionPlan: CODE_USER_NOT_FOUND - " + rsp.getMessage());
                                break;
                            default:
                                DBG.ERROR("ModifySubscriptionPlan: default" + rsp.getMessage());
                                break;
                        }
                    }
                }
                DBG.INFO("ModifySubscriptionPlan: " + resp);
            }
        }

        /// <summary>
        /// Deletes a plan. On success it calls GetSubscriptionPlanInfo, a second server call, so
        /// the stored account and storage values reflect the change.
        /// </summary>
        public void DeleteSubscriptionPlanInfo(String userName, String license)
        {
            if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
            {
                string resp = string.Empty;
                using (WebClientManager webService = new WebClientManager())
                {
                    resp = webService.DoDeleteSubscriptionPlan(
                        userName,
                        license,
                        3);
                }
                ResponseParser rsp = new ResponseParser(resp);
                if (rsp != null)
                {
                    if (rsp.isValidStatus())
                    {
                        GetSubscriptionPlanInfo(userName);
                    }
                    else
                    {
                        switch (rsp.getCode())
                        {
                            case "202":
                                DBG.ERROR("DeleteSubscriptionPlanInfo: CODE_USER_NOT_FOUND - " + rsp.getMessage());
                                break;
                            default:
                                DBG.ERROR("DeleteSubscriptionPlanInfo: default" + rsp.getMessage());
                                break;
                        }
                    }
                }
                DBG.INFO("DeleteSubscriptionPlanInfo: " + resp);
            }
        }

        //This is used for server usage limk, activation limit and storage related
        public void GetSubscriptionPlanInfo(String userName)
        {
            if (!string.IsNullOrEmpty(userName))
            {
                string resp = string.Empty;

                using (WebClientManager webService = new WebClientManager())
                {
                    resp = webService.DoGetAccountInfo(userName, 3);
                }
                ResponseParser rsp = new ResponseParser(resp);
                if (rsp != null)
                {
                    if (rsp.isValidStatus())
                    {
                        {
                            string productKey = rsp.getSerialNumber();
                            ConfigManager.Instance.Account_Create_Date = rsp.getAccountCreateDate();
                            ConfigManager.Instance.Account_Status = rsp.getAccountStatus();
                            // The server's serial number is adopted only when no product key is
                            // stored locally. A key that differs (compared without regard to case)
                            // is logged and the local key is kept.
                            if (!string.IsNullOrEmpty(productKey))
                            {
                                if (string.IsNullOrEmpty(ConfigManager.Instance.ProductKey))
                                {
                                    ConfigManager.Instance.ProductKey = productKey;
                                }
                                else
                                {
                                    if (string.Compare(ConfigManager.Instance.ProductKey, productKey, true) != 0)
                                    {
                                        DBG.VERBOSE("Mismatching Product Key between client and server.");
                                    }
                                }
                            }
                            else
                            {
                                DBG.INFO("GetSubscriptionPlanInfo: Serial Number is empty");
                            }

                            string maxStorage = rsp.getMaxStorage();
                            string avaliableStorage = rsp.getAvaliableStorage();

                            // "Unlimit" in either field turns on unlimited space. The other branch
                            // does not touch UnlimitSpace, so an earlier true value remains.
                            if (maxStorage == "Unlimit" || avaliableStorage == "Unlimit")
                            {
                                ConfigManager.Instance.UnlimitSpace = true;
                            }
                            else
                            {
                                DBG.INFO(String.Format("Raw Storage Info - Avaliable: {0} Max: {1}", avaliableStorage, maxStorage));
                                int maxSMB = Convert.ToInt32(maxStorage);
                                // The maximum is taken as a count of 1024×1024-byte units, while
                                // the available figure is already in bytes. For example, "5"
                                // becomes 5,242,880 bytes. The multiply is done in double, so it
                                // cannot overflow int.
                                ulong maxBytes = (ulong)(maxSMB * Math.Pow(1024, 2));
                                ulong availableStore = Convert.ToUInt64(avaliableStorage);
                                ConfigManager.Instance.MaxStorage = maxBytes;
                                // MaxStorage is always stored, but AvailableStorage is updated
                                // only when the value does not exceed the maximum. A larger value
                                // is logged as an error and the old value is kept.
                                if (availableStore <= maxBytes)
                                {
                                    DBG.INFO(String.Format("Storage Info - Available:{0} bytes Max:{1} bytes ", availableStore, maxBytes));
                                    DBG.INFO(String.Format("Storage Info - Available:{0} Max: {1} ", Galvilix.Utility.Formatter.Instance.BytesToKBMBGB(availableStore), Galvilix.Utility.Formatter.Instance.BytesToKBMBGB(maxBytes)));
                                    ConfigManager.Instance.AvailableStorage = availableStore;
                                }
                                else
                                {
                                    DBG.ERROR(String.Format("Storage Info - Available:{0} >  Max:{1} bytes ", availableStore, maxBytes));
                                }
                            }
                        }
                    }
                    else
                    {
                        switch (rsp.getCode())
                        {
                            case "202":
                                DBG.ERROR("GetSubscriptionPlanInfo: CODE_USER_NOT_FOUND - " + rsp.getMessage());
                                break;
                            case "903":
                                DBG.ERROR("GetSubscriptionPlanInfo: CODE_STORAGE_LIMIT_EXCEEDED - " + rsp.getMessage());
                                break;
                            case "904":
                                DBG.ERROR("GetSubscriptionPlanInfo: CODE_SUBSCRIPTION_ACCOUNT_NOT_FOUND - " + rsp.getMessage());
                                break;
                            // For error codes not listed above, unlimited space is set from
                            // whether a product key is stored locally.
                            default:
                                if (!string.IsNullOrEmpty(ConfigManager.Instance.ProductKey))
                                {
                                    ConfigManager.Instance.UnlimitSpace = true;
                                }
                                else
                                {
                                    ConfigManager.Instance.UnlimitSpace = false;
                                }
                                DBG.ERROR("GetSubscriptionPlanInfo: default" + rsp.getMessage());
                                break;
                        }
                    }
                }
                DBG.INFO("GetSubscriptionPlanInfo: " + resp);
            }
        }

        #endregion Update Metric cmd related

        /// <summary>
        /// Reads the back-off wait in seconds from the BackOff section of the local config, using
        /// 10 when it is unset, and then loads the processing rules.
        /// </summary>
        private void LoadSettings()
        {
			// Back-off Mechanism
			mBackOffInterval = ConfigManager.Instance.GetSettingInt(
				ConfigManager.ConfigFile.Local,
				"BackOff",
				"WaitIntervalSeconds",
				10);
			LoadProcessingRulesManager();
        }

        private void LoadProcessingRulesManager()
        {
            // The static rules path is assigned before LoadRules runs on the singleton, so the
            // load comes after BackupRules.xml under the app data path is set.
            ProcessingRulesManager.PathToRules = ConfigManager.Instance.AppDataPath("BackupRules.xml");
            ProcessingRulesManager.Instance.LoadRules();
        }

        /// <summary>
        /// Downloads the server configuration with a raised initial timeout (60000) that may
        /// increase, and passes it to an HttpConnect built for ServerUrl. An empty response returns
        /// false without configuring anything.
        /// </summary>
        public bool LoadGartelixServerUtilities()
        {
            bool success = false;
            HttpConnect httpService = new HttpConnect(AutoShareSettingsManager.Instance.ServerUrl);
            string utils = string.Empty;
            
            using (WebClientManager webService = new WebClientManager())
            {
                webService.SetInitialTimeout(60000);
                webService.IsTimoutIncreased = true;
                utils = webService.DoGetServerConfiguration(3);
            }
            
            if (!string.IsNullOrEmpty(utils))
            {
                success = httpService.ConfigureServerConfiguration(utils);
            }
            return success;
        }

        public void ConfigureIfNecessary()
        {
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Routes status messages to the matching load: "loadcache", "ownshares" or
        /// "invitedshares". Any other message is ignored.
        /// </summary>
        private void regGalleryUser_OnNotifyStatus(string message)
        {
            if (message == "loadcache")
            {
                LoadAndUpdateGalleryDB();
            }
            else if (message == "ownshares")
            {
                LoadPublishedSharingCirclesFromServer();
            }
            else if (message == "invitedshares")
            {
                LoadInvitedSharingCirclesFromServer();
            }
        }

        #endregion Event Handlers

        /// <summary>
        /// Returns true as soon as any FSStore job's instance settings name the PublishShare task
        /// (compared without regard to case). Enumeration or read errors are logged and give false.
        /// </summary>
        private bool CheckForPublishPlan()
        {
            bool result = false;
            try
            {
                JobInfo[] jobList = AutoShareShell.Instance.Facade.EnumJobs(ProviderType.FSStore);
                foreach (JobInfo job in jobList)
                {
                    string backupTaskType = GetJobTaskType(job.Id.ToString());
                    if (string.Compare(backupTaskType, Galvilix.Utility.AutoShareTask.PublishShare.ToString(), true) == 0)
                    {
                        result = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Reads the AutoShareTask value from ProviderSettings in a job's instance XML. The path is
        /// joined by string concatenation, so InstanceDir must end with a separator. For example,
        /// "C:\d\instances\" with id "ab12" gives C:\d\instances\AB12\AB12.xml. A missing folder or
        /// file, or an unset value, gives an empty string.
        /// </summary>
        private string GetJobTaskType(string jobId)
        {
            string configValue;
            string instanceDir = ConfigManager.Instance.InstanceDir + jobId.ToUpper();
            if(!Directory.Exists(instanceDir))
            {
                return string.Empty;
            }
            string jobFile = instanceDir + @"\" + jobId.ToUpper() + ".xml";
            if (!File.Exists(jobFile))
            {
                return string.Empty;
            }

            Settings settings = new Settings(string.Empty, jobFile);
            configValue = settings.GetSettingStr("ProviderSettings", "AutoShareTask", string.Empty);
            return configValue;
        }

        /// <summary>
        /// Registers the FSStore sync proxy at run time only. A SocketException is logged and shown
        /// as a 30000 warning balloon with the product name. Other exceptions are not caught here.
        /// </summary>
        private void InitializeRemoting()
        {
            // I can't get the Designer to get by this spot without setting this flag
            if (!DesignMode)
            {
                try
                {
                    mFSStoreSyncProxyRegistrar = new FSStoreSyncProxyRegistrar();
                }
                catch (System.Net.Sockets.SocketException sex)
                {
                    DBG.ERROR("### AutoShareMonitorShell::InitializeRemoting() - Unable to register FSStore Proxy (port in use): " + sex.ToString());
                    NotifyIcon.ShowBalloon(
                        string.Format(resourcesFormStrings.GetString("BalloonCaptionGartelixProblem.Text"), mProductName),
                        string.Format(resourcesFormStrings.GetString("BalloonMsgGartelixProblem.Text"), mProductName),
                        NotifyIconEx.NotifyInfoFlags.Warning,
                        30000,
                        Guid.Empty,
                        null);
                }

            }
        }

        /// <summary>
        /// Builds the tray icon while it is hidden, attaches the double-click and balloon-click
        /// handlers and the shared context menu, and shows it last. BuildSysTrayIconList must run
        /// before slot 0 is read, or the icon would be taken from a null array.
        /// </summary>
        private void InitializeSysTrayIcon()
        {
            mNotifyIcon = new NotifyIconEx();
            mNotifyIcon.Text = "";
            mNotifyIcon.Visible = false;
            mNotifyIcon.DoubleClick += new EventHandler(mNotifyIcon_DoubleClick);
            mNotifyIcon.BalloonClick += new NotifyUserHandler(mNotifyIcon_BalloonClick);

            mNotifyIcon.ContextMenu = mMenu;
            
            BuildSysTrayIconList();
            mNotifyIcon.Icon = mSysTrayIcons[0];

            mNotifyIcon.Visible = true;
        }

        /// <summary>
        /// Fills a six-slot icon table from the form resources. Slots 1 and 2 hold the same
        /// resource. Indexes outside 0 to 5 throw.
        /// </summary>
        private void BuildSysTrayIconList()
        {
            // We are using a resource now
            mSysTrayIcons = new Icon[6];

            mSysTrayIcons[0] = (Icon)resourcesFormStrings.GetObject("system_tray_white");
            mSysTrayIcons[1] = (Icon)resourcesFormStrings.GetObject("system_tray_green");
            mSysTrayIcons[2] = (Icon)resourcesFormStrings.GetObject("system_tray_green");
            mSysTrayIcons[3] = (Icon)resourcesFormStrings.GetObject("system_tray_red");
            mSysTrayIcons[4] = (Icon)resourcesFormStrings.GetObject("system_tray_orange");
            mSysTrayIcons[5] = (Icon)resourcesFormStrings.GetObject("system_tray_yellow");
        }

        /// <summary>
        /// Syncs the main window's menu checks: show alerts is cleared and auto-delete mirrors
        /// mAutoDeleteMenuItem. Nothing happens while mGartelixMain is null.
        /// </summary>
        public void SetMainMenuDesktopAlerts()
        {            
            //call from double/single click etc, not from the context menu

            //menu is shared
            if (mGartelixMain != null)
            {
                mGartelixMain.UpdateShowAlertsCheck(false);
                mGartelixMain.UpdateAutoDeleteCheck(mAutoDeleteMenuItem.Checked);
            }
        }
    }
}
