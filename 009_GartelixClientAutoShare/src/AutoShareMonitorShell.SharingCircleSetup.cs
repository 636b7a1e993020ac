/*
 * Builds the local records and engine settings for a sharing circle, and rebuilds publish plans
 * for circles that already exist on the server. UpdateRuleConfigFromGSC turns a create-circle
 * request into a rule configuration Hashtable: settings, a new uppercase instance GUID, and folder
 * rules tagged with that GUID. CreateFolderShortcuts later reads the "configured_rules" and
 * "provider_instance_settings" entries of that table. UpdateCacheAndDB and AddNewFilesToCacheAndDB
 * write sharing-circle, file, comment and tag rows to the gallery database, then mirror them into
 * GalleryCacheManager. The two reattach methods fetch share details from the server and pass them
 * to AutoPublishPlan under a fresh GUID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Gartelix.Client.Gallery;
using Galvilix.BMU;
using Galvilix.BMU.Configuration;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.DataClad.Providers;
using Galvilix.Interop;
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
	public partial class AutoShareMonitorShell : System.Windows.Forms.Form
	{
		/// <summary>
		/// Creates a new owner sharing circle from the request, then records each of its files.
		/// Every database insert comes before the matching cache insert, because the database
		/// returns the id that the cache entry and later rows must carry. Any exception is logged
		/// and swallowed, so a failure partway through leaves the rows already added in place, and
		/// the caller gets no signal.
		/// </summary>
		private void UpdateCacheAndDB(GalleryCreateSharingCircle gsc, Hashtable ruleConfig)
		{
			try
			{
				// The signed-in user name serves as owner, user and author for the circle, its
				// recipients and every file, comment and tag below.
				string uploaderName = ConfigManager.Instance.UserName;
				string author = ConfigManager.Instance.FirstName + " " + ConfigManager.Instance.LastName;
				{
					// Convert Time to unix time
					ulong timeStamp = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;
					string sharingCircleName = gsc.SharingCircleName;
					GallerySharingCircle sc = new GallerySharingCircle();
					// The same new id goes into both the circle and its summary, so the two
					// objects can be matched by UniqueName.
					sc.UniqueName = GetNextUniqueId();
					ShareSummary share = new ShareSummary();
					share.UniqueName = sc.UniqueName;
					share.share_name = sharingCircleName;
					share.share_owner = uploaderName;
					share.user_name = uploaderName;
					// These three keys are present only when ruleConfig was filled beforehand, for
					// example by UpdateRuleConfigFromGSC, where InstanceID is the new uppercase
					// instance GUID. A missing key leaves the summary field unset.
					if (ruleConfig.ContainsKey("InstanceID"))
					{
						share.share_guid = ruleConfig["InstanceID"].ToString();
					}
					if (ruleConfig.ContainsKey("InviteMessage"))
					{
						share.message = ruleConfig["InviteMessage"].ToString();
					}
					if (ruleConfig.ContainsKey("InviteSubject"))
					{
						share.subject = ruleConfig["InviteSubject"].ToString();
					}
					// "0" means private (seen by the people I invite) and "1" means public. The reattach code reads
					// "0" back as private, so these codes must stay in step with it.
					share.is_public = (gsc.ViewPermission == ViewPermission.PeopleIInvite ? "0" : "1");
					// "3" marks community add access (the people I invite may add) and "1" marks anything else. The
					// reattach code treats only "3" as community access.
					share.share_perm = (gsc.AddPermission == AddPermission.PeopleIInvite ? "3" : "1");
					// Recipients are built only for a non-empty invitation list, and one recipient
					// is added per entry, so duplicate entries give duplicate recipients.
					if (gsc.InvitationList != null && gsc.InvitationList.Count > 0)
					{
						if (share.recipients == null)
						{
							share.recipients = new List<ShareRecipient>();
						}
						foreach (string invite in gsc.InvitationList)
						{
							ShareRecipient recipient = new ShareRecipient();
							recipient.email = invite;
							// The user name is the text before the first '@'. An entry with no '@'
							// is used whole as both user name and person name.
							recipient.user_name = (invite.Contains("@") ? invite.Remove(invite.IndexOf('@')) : invite);
							// timeStamp is whole seconds since 1970 UTC: the millisecond total is
							// rounded to an integer, then divided by 1000 with truncation. For
							// example, 2500.6 ms becomes 2501, which becomes 2 seconds.
							recipient.invite_time = (long)timeStamp;
							recipient.share_name = gsc.SharingCircleName;
							recipient.share_owner = ConfigManager.Instance.UserName;
							recipient.person_name = recipient.user_name;
							share.recipients.Add(recipient);
						}
					}
					sc.ShareSummaryInfo = share;
					
					// Local media folder for this owner and circle name, stored on the circle
					// record.
					sc.DownloadFolder = GetFullMediaPath(uploaderName, sharingCircleName);
					
					sc.ShareTask = AutoShareTask.REGULAR.ToString();
					
					// If the user is not found, the id is -1; this is logged for each file below
					// but does not stop the inserts.
					sc.UserId = GalleryCacheManager.Instance.GetGalleryUserId(uploaderName);
					
					// The returned ShareId is written into every file row below, so this insert
					// must happen before the loop.
					sc.ShareId = mGalleryDB.AddSharingCircle(sc, true);
					GalleryCacheManager.Instance.AddOwnerSharingCircle(sc, share);
					// One file row per metadata entry, each with at most one comment and at most
					// one tag. Ratings always start empty.
					foreach (GalleryFileMetadata gmd in gsc.SharingCircleMetadata)
					{
						GalleryFileInfo gfi = new GalleryFileInfo();
						
						// The unique file id is derived from owner, circle name and the full local
						// path, not just the file name.
						gfi.UniqueFileName = GenerateUniqueFileId(uploaderName, sharingCircleName, gmd.FileName);
						gfi.ShareName = sharingCircleName;
						gfi.ShareOwnerName = uploaderName;
						gfi.FileLocalPath = gmd.FileName;
						gfi.FileName = Path.GetFileName(gmd.FileName);
						gfi.FilePathcode = string.Empty;
						gfi.FileExtension = Path.GetExtension(gmd.FileName);
						gfi.FileType = FindFileType(gmd.FileName);
						gfi.ShareId = sc.ShareId;
						gfi.Subject = string.Empty;
						gfi.Title = gmd.Title;
						gfi.UserId = GalleryCacheManager.Instance.GetGalleryUserId(uploaderName);
						gfi.Author = uploaderName;
						// Copies or caches the media and returns the cached location that is
						// stored on the file record.
						gfi.FileCachePath = CacheImageAndVideo(uploaderName, sharingCircleName, gmd.FileName);
						gfi.Timestamp = timeStamp.ToString();
						// FileId comes from the database insert and is needed next as the key for
						// the comment and tag rows.
						gfi.FileId = mGalleryDB.AddGalleryFileInfo(gfi);
						
						// These checks only log. The row has already been inserted with the -1
						// value, and processing continues.
						if (gfi.UserId == -1)
						{
							DBG.INFO("///////////////////  CAUTION!!!  ////////////////////////");
							DBG.INFO("//UpdateCacheAndDB - AddGalleryFileInfo - User Id is -1//");
							DBG.INFO("/////////////////////////////////////////////////////////");
						}
						if (gfi.ShareId == -1)
						{
							DBG.INFO("///////////////////  CAUTION!!!  ////////////////////////");
							DBG.INFO("//UpdateCacheAndDB - AddGalleryFileInfo - Share Id is -1//");
							DBG.INFO("/////////////////////////////////////////////////////////");
						}
						
						// Construct the comment list
						List<GalleryCommentInfo> gcmlist = new List<GalleryCommentInfo>();
						// A non-empty description becomes the file's single comment. It is
						// inserted into the database first so that the returned id can be put on
						// the cached comment.
						if (!string.IsNullOrEmpty(gmd.Description))
						{
							GalleryCommentInfo gcm = new GalleryCommentInfo();
							// The avatar path follows the pattern
							// UserDataDir\GalleryCache\Avatar\{user}_small.jpg, which is also used
							// for tags.
							gcm.AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", uploaderName));
							int commentId = mGalleryDB.AddComment(gfi.FileId, sharingCircleName, uploaderName, uploaderName, author, gcm.AvatarPath, timeStamp.ToString(), gmd.Description);
							gcm.Fileid = gfi.FileId;
							gcm.Commentid = Convert.ToInt32(commentId);
							gcm.ShareOwner = uploaderName;
							gcm.FullName = author;
							gcm.ShareName = sharingCircleName;
							gcm.UserName = uploaderName;
							gcm.Timestamp = timeStamp.ToString();
							gcm.Commenttext = gmd.Description;
							gcmlist.Add(gcm);
							GalleryCacheManager.Instance.AddFileCommentInfo(gfi.FileId, gcm);
						}
						
						gfi.GalleryCommentInfo = gcmlist;
						
						// Construct the tag list
						List<GalleryTagInfo> gtglist = new List<GalleryTagInfo>();
						
						// The whole Tags string is stored as one tag entry; it is not split into
						// separate tags.
						if (!string.IsNullOrEmpty(gmd.Tags))
						{
							string gtgavatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", uploaderName));
							int gtgcommentId = mGalleryDB.AddTag(gfi.FileId, sharingCircleName, uploaderName, uploaderName, author, gtgavatar, timeStamp.ToString(), gmd.Tags);
							GalleryTagInfo gtg = new GalleryTagInfo();
							gtg.AvatarPath = gtgavatar;
							gtg.Fileid = gfi.FileId;
							gtg.TagId = Convert.ToInt32(gtgcommentId);
							gtg.ShareOwner = uploaderName;
							gtg.FullName = author;
							gtg.Timestamp = timeStamp.ToString();
							gtg.TagText = gmd.Tags;
							gtg.ShareName = sharingCircleName;
							gtg.UserName = uploaderName;
							gtglist.Add(gtg);
							GalleryCacheManager.Instance.AddFileTagInfo(gfi.FileId, gtg);
						}
						
						gfi.GalleryTagInfo = gtglist;
						
						List<GalleryRatingInfo> grglist = new List<GalleryRatingInfo>();
						
						gfi.GalleryRatingInfo = grglist;
						
						// The file is added to the cache only after its comment, tag and rating
						// lists are attached.
						GalleryCacheManager.Instance.AddShareFileInfo(gfi);
					}
				}
			}
			catch (Exception ex)
			{
				// Errors end up here after being logged, and nothing is rethrown.
				DBG.ERROR(ex.ToString());
			}
		}
		
		/// <summary>
		/// Handle upload/download events from the monitor
		/// </summary>
		/// <param name="shareGuid"></param>
		public void DoStartUploadOrDownloadProgress(Guid shareGuid)
		{
			// Let the monitor know it is ok to sync engine is ready
			AutoShareShell.Instance.Facade.GetEngineController().ConfigMessageSink(shareGuid);
		}
		
		/// <summary>
		/// Adds files to an existing circle, found by circle name and user name, using the same
		/// per-file steps as UpdateCacheAndDB. The owner name goes on the file and avatar, while
		/// userName and fullName mark who added the comment or tag. If no circle id greater than 0
		/// is found, nothing is written.
		/// </summary>
		public void AddNewFilesToCacheAndDB(string shareOwner, string shareName, string userName, string fullName, List<GalleryFileMetadata> gmList)
		{
			try
			{
				long shareId = GalleryCacheManager.Instance.GetSharingCircleId(shareName, userName);
				// The lookup must return a positive id; zero or a negative result skips the whole
				// list without any log entry.
				if (shareId>0)
				{
					// Convert Time to unix time
					ulong timeStamp = Convert.ToUInt64((DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds) / 1000;
					
					foreach (GalleryFileMetadata gmd in gmList)
					{
						GalleryFileInfo gfi = new GalleryFileInfo();
						
						gfi.UniqueFileName = GenerateUniqueFileId(shareOwner, shareName, gmd.FileName);
						gfi.ShareName = shareName;
						gfi.ShareOwnerName = shareOwner;
						gfi.FileLocalPath = gmd.FileName;
						gfi.FileName = Path.GetFileName(gmd.FileName);
						gfi.FilePathcode = string.Empty;
						gfi.FileExtension = Path.GetExtension(gmd.FileName);
						gfi.FileType = FindFileType(gmd.FileName);
						gfi.ShareId = shareId;
						gfi.Subject = string.Empty;
						gfi.Title = gmd.Title;
						// The user id comes from the adding user, while Author and the cache path
						// use the share owner, so these can differ.
						gfi.UserId = GalleryCacheManager.Instance.GetGalleryUserId(userName);
						gfi.Author = shareOwner;
						gfi.FileCachePath = CacheImageAndVideo(shareOwner, shareName, gmd.FileName);
						gfi.Timestamp = timeStamp.ToString();
						gfi.FileId = mGalleryDB.AddGalleryFileInfo(gfi);
						
						if (gfi.UserId == -1)
						{
							DBG.INFO("/////////////////////  CAUTION!!!  /////////////////////////////");
							DBG.INFO("//AddNewFilesToCacheAndDB - AddGalleryFileInfo - User Id is -1//");
							DBG.INFO("////////////////////////////////////////////////////////////////");
						}
						if (gfi.ShareId == -1)
						{
							DBG.INFO("/////////////////////  CAUTION!!!  //////////////////////////////");
							DBG.INFO("//AddNewFilesToCacheAndDB - AddGalleryFileInfo - Share Id is -1//");
							DBG.INFO("/////////////////////////////////////////////////////////////////");
						}
						
						// Construct the comment list
						List<GalleryCommentInfo> gcmlist = new List<GalleryCommentInfo>();
						if (!string.IsNullOrEmpty(gmd.Description))
						{
							GalleryCommentInfo gcm = new GalleryCommentInfo();
							// The avatar is the owner's image even when userName, the commenting
							// user, is someone else.
							gcm.AvatarPath = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", shareOwner));
							int commentId = mGalleryDB.AddComment(gfi.FileId, shareName, shareOwner, userName, fullName, gcm.AvatarPath, timeStamp.ToString(), gmd.Description);
							gcm.Fileid = gfi.FileId;
							gcm.Commentid = Convert.ToInt32(commentId);
							gcm.ShareOwner = shareOwner;
							gcm.FullName = fullName;
							gcm.ShareName = shareName;
							gcm.UserName = userName;
							gcm.Timestamp = timeStamp.ToString();
							gcm.Commenttext = gmd.Description;
							gcmlist.Add(gcm);
							GalleryCacheManager.Instance.AddFileCommentInfo(gfi.FileId, gcm);
						}
						
						gfi.GalleryCommentInfo = gcmlist;
						
						// Construct the tag list
						List<GalleryTagInfo> gtglist = new List<GalleryTagInfo>();
						
						if (!string.IsNullOrEmpty(gmd.Tags))
						{
							string gtgavatar = Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", shareOwner));
							int gtgcommentId = mGalleryDB.AddTag(gfi.FileId, shareName, shareOwner, userName, fullName, gtgavatar, timeStamp.ToString(), gmd.Tags);
							GalleryTagInfo gtg = new GalleryTagInfo();
							gtg.AvatarPath = gtgavatar;
							gtg.Fileid = gfi.FileId;
							gtg.TagId = Convert.ToInt32(gtgcommentId);
							gtg.ShareOwner = shareOwner;
							gtg.FullName = fullName;
							gtg.Timestamp = timeStamp.ToString();
							gtg.TagText = gmd.Tags;
							gtg.ShareName = shareName;
							gtg.UserName = userName;
							gtglist.Add(gtg);
							GalleryCacheManager.Instance.AddFileTagInfo(gfi.FileId, gtg);
						}
						
						gfi.GalleryTagInfo = gtglist;
						
						List<GalleryRatingInfo> grglist = new List<GalleryRatingInfo>();
						
						gfi.GalleryRatingInfo = grglist;
						
						GalleryCacheManager.Instance.AddShareFileInfo(gfi);
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed, so files handled before the failure stay
				// recorded.
				DBG.ERROR(ex.ToString());
			}
		}
		
		/// <summary>
		/// Fills ruleConfig in place with everything the engine and database need for a new publish
		/// instance. It also creates the local download folder, makes sure BackupRules.xml exists,
		/// and attaches the circle's source folders to the provider's rules. Any exception is
		/// logged and the table is left partly filled.
		/// </summary>
		private void UpdateRuleConfigFromGSC(ref Hashtable ruleConfig, GalleryCreateSharingCircle gsc)
		{
			try
			{
				string sharingCircleName = gsc.SharingCircleName;
				string userName = ConfigManager.Instance.UserName;
				// The folder paths are taken from the circle's file metadata and are attached to
				// the rules further down.
				ArrayList paths = GetFolderPaths(gsc.SharingCircleMetadata);
				string subject = gsc.InvitationSubject;
				string message = gsc.InvitationDescription;
				string description = string.Empty;
				bool sendcopy = false;
				// PeopleIInvite view permission makes the circle private; PeopleIInvite add
				// permission enables community access.
				bool isprivate = (gsc.ViewPermission == ViewPermission.PeopleIInvite ? true : false);
				bool community_access = (gsc.AddPermission == AddPermission.PeopleIInvite ? true : false);
				
				// The invitation list is collapsed into one string for the "InviteEmailList"
				// entry.
				string inviteList = ProcessEmailList(gsc.InvitationList);
				string photo_resize = string.Empty;
				string video_resize = string.Empty;
				
				string uad = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				string downloadFolder = GetDownloadFolderPath();
				// Download folder layout is {download root}\{user}\{circle name}. It is created
				// now so that the settings point at an existing folder.
				string downloadfolderpath = string.Format("{0}\\{1}\\{2}", downloadFolder, userName, sharingCircleName);
				if (!Directory.Exists(downloadfolderpath))
				{
					Directory.CreateDirectory(downloadfolderpath);
				}
				
				string envUser = System.Environment.UserName;
				// This one GUID links the configuration: it is stored as provider_instance_id, ID
				// and InstanceID, and it tags the folder rules below.
				string sgid = System.Guid.NewGuid().ToString().ToUpper();
				string shareUser = ConfigManager.Instance.UserName;
				string providerTypeID = "65A93041-ECCC-4AF3-B252-0DA99AF6F11A";
				
				Galvilix.Utility.Settings settings = SerializeSettings(sharingCircleName, userName, description, string.Empty,
				                                                      downloadfolderpath, isprivate, community_access, photo_resize,
				                                                      video_resize, false);
				
				// Add settings to hashtable
				ruleConfig["provider_instance_settings"] = settings;
				
				// ShareId, ShareName, usermachine and provider_instance_name all receive the
				// circle name, not a numeric id.
				ruleConfig["provider_instance_id"] = sgid;
				ruleConfig["ShareId"] = sharingCircleName;
				ruleConfig["ShareName"] = sharingCircleName;
				ruleConfig["PrivateShare"] = isprivate;
				ruleConfig["EnableCommunityAccess"] = community_access;
				ruleConfig["usermachine"] = sharingCircleName;
				
				ruleConfig["InviteEmailList"] = inviteList;
				ruleConfig["InviteSubject"] = subject;
				ruleConfig["InviteMessage"] = message;
				ruleConfig["InviteSendACopy"] = sendcopy;
				ruleConfig["ShareDescription"] = description;
				ruleConfig["AutoShareTask"] = AutoShareTask.REGULAR.ToString();
				ruleConfig["ShareOwner"] = userName;
				ruleConfig["PhotoResize"] = photo_resize;
				ruleConfig["VideoResize"] = video_resize;
				ruleConfig["DownloadFolder"] = downloadfolderpath;
				ruleConfig["UserApplicationData"] = uad;
				ruleConfig["EnvUserName"] = envUser;
				ruleConfig["add_user_apps"] = false;
				
				// Additional settings required by engine
				RegisteredProvider selected_provider = GetRegisteredProvider();
				
				// GetRegisteredProvider must return a provider; a null result throws here and the
				// catch ends configuration at this point.
				ruleConfig["provider_name"] = selected_provider.Name;
				ruleConfig["provider_type"] = selected_provider.Id;
				ruleConfig["selected_provider"] = selected_provider;
				// This overwrites the string value set earlier with the enum value, so the enum is
				// what readers of the table get.
				ruleConfig["AutoShareTask"] = AutoShareTask.REGULAR;
				ruleConfig["task"] = RuleTask.Backup;
				ruleConfig["original_task"] = RuleTask.Backup;
				ruleConfig["build_type"] = VersionInfo.GetBuildType();
				ruleConfig["destinationType"] = DestinationType.Publish;
				ruleConfig["EnableSubscribe"] = true;
				
				// Additional settings required to be able to add to DB
				ruleConfig["provider_instance_name"] = sharingCircleName;
				// This provider type id is also used to filter the rules below, and the reattach
				// methods pass the same value.
				ruleConfig["ProviderTypeID"] = providerTypeID;
				ruleConfig["ID"] = sgid;
				ruleConfig["Default"] = true;
				ruleConfig["ShareUserName"] = shareUser;
				ruleConfig["user"] = shareUser;
				ruleConfig["InstanceID"] = sgid;
				
				// Create rules and additional folder rules
				ProcessingRules addfolderRules;
				// First run only: seed the rules from the provider's own default file, or from the
				// generic DefaultRules.xml if that file is missing. The result is merged into the
				// shared manager and saved, so later calls skip this step.
				if (!File.Exists(ConfigManager.Instance.AppDataPath("BackupRules.xml")))
				{
					addfolderRules = new ProcessingRules();
					string rulename = string.Format("config\\{0}.DefaultRules.xml", selected_provider.Name);
					string rulepath = ConfigManager.Instance.PathToConfig(rulename);
					if (File.Exists(rulepath))
					{
						addfolderRules.ReadXml(rulepath);
					}
					else
					{
						addfolderRules.ReadXml(ConfigManager.Instance.PathToConfig("config\\DefaultRules.xml"));
					}
					addfolderRules.AcceptChanges();
					ProcessingRulesHelper.AddRules(ProcessingRulesManager.Instance.Rules, addfolderRules);
					ProcessingRulesManager.Instance.SafeSave(ConfigManager.Instance.AppDataPath("BackupRules.xml"));
				}
				
				// Keeps only the rules for this provider type. AddFolderPathToRule then tags the
				// circle's paths with the instance GUID, and the rules are merged and saved only
				// if something was added.
				addfolderRules = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, providerTypeID, true);
				// Add the provider_instance_id to the processingrules
				bool hasAdded = AddFolderPathToRule(paths, addfolderRules, sgid);
				if (hasAdded)
				{
					addfolderRules.AcceptChanges();
					ProcessingRulesHelper.AddRules(ProcessingRulesManager.Instance.Rules, addfolderRules);
					ProcessingRulesManager.Instance.SafeSave(ConfigManager.Instance.AppDataPath("BackupRules.xml"));
				}
				string instanceName = string.Empty;
				// The same rule set is stored under the publish provider key, the selected
				// provider key and "configured_rules". CreateFolderShortcuts reads the last of
				// these.
				instanceName = string.Format("{0}_rules", "Gartelix.PublishProvider");
				ruleConfig[instanceName] = addfolderRules;
				instanceName = string.Format("{0}_rules", selected_provider.Name);
				ruleConfig[instanceName] = addfolderRules;
				ruleConfig["configured_rules"] = addfolderRules;
			}
			catch (Exception ex)
			{
				// A failure here leaves ruleConfig with only the entries assigned before the
				// exception.
				DBG.ERROR("UpdateRuleConfigFromGSC() " + ex.ToString());
			}
		}
		
		/// <summary>
		/// During setup, the engine creates shortcuts to the paths that were stored.
		/// Re-create the shortcuts from the host.
		/// </summary>
		/// <param name="ruleConfig"></param>
		public void CreateFolderShortcuts(Hashtable ruleConfig)
		{
			// Needs both "configured_rules" and "provider_instance_settings" in the table; a
			// missing settings entry throws and is logged by the outer catch.
			try
			{
				if (ruleConfig.ContainsKey("configured_rules"))
				{
					// The paths are counted here and fetched again below. With no paths, or no
					// DownloadFolder setting, no folder or shortcut is created.
					int pathSpecCount = ProcessingRulesHelper.PathsForRules((ProcessingRules)ruleConfig["configured_rules"], true).Length;
					
					if (pathSpecCount > 0)
					{
						// Despite its name, instanceid holds the DownloadFolder setting of the
						// instance.
						string instanceid = ((Galvilix.Utility.Settings)ruleConfig["provider_instance_settings"]).GetSettingStr("ProviderSettings", "DownloadFolder", string.Empty);
						
						if (!string.IsNullOrEmpty(instanceid))
						{
							// Create a UserName folder inside the download folder if it does not exists
							
							string downloadfolderpath = System.IO.Path.Combine(instanceid, ConfigManager.Instance.UserName);
							
							if (!Directory.Exists(downloadfolderpath))
							{
								try
								{
									// A failed folder creation is only logged here; the shortcut
									// step still runs and may then fail into the outer catch.
									Directory.CreateDirectory(downloadfolderpath);
								}
								catch (Exception ex)
								{
									DBG.INFO(ex.ToString());
								}
							}
							
							PathSpec[] paths = ProcessingRulesHelper.PathsForRules((ProcessingRules)ruleConfig["configured_rules"], true);
							
							foreach (PathSpec path in paths)
							{
								DirectoryInfo di = new DirectoryInfo(path.Path);
								// The shortcut is named after the last path segment, e.g.
								// C:\Photos\Trip gives "Trip". Two source paths ending in the same
								// name therefore get only one shortcut, for whichever comes first.
								string shortcutName = di.Name;
								// Create the Shortcut to the folder under the Current UserName folder under the DownloadFolder
								if (!Link.Exists(downloadfolderpath, shortcutName))
								{
									Link.Update(downloadfolderpath, path.Path, string.Empty, shortcutName, true);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Only the exception message is logged, not the stack trace.
				DBG.ERROR("CreateFolderShortcuts - Error: " + ex.Message);
			}
		}
		
		/// <summary>
		/// Runs the sync configuration wizard starting at the given path and adds a publish job
		/// only when the wizard reports success. A disposed form throws before anything else, while
		/// every exception inside the try is swallowed without logging.
		/// </summary>
		public void ConfigNewSyncProviderWithPath(string path)
		{
			if (this.IsDisposed)
			{
				throw new ObjectDisposedException("Object Disposed");
			}
			// The setting counts as on only when its stored string equals bool.TrueString exactly.
			bool show_user_apps = ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.Application, "Behavior", "ShowUserAppsInQuickPickList", bool.FalseString) == bool.TrueString;
			ProcessingRules rules = new ProcessingRules();
			try
			{
				Hashtable ruleConfig = new Hashtable();
				ruleConfig["task"] = RuleTask.Publish;
				ruleConfig["destinationType"] = DestinationType.Publish;
				
				// The wizard fills both rules and ruleConfig; both are handed to AddJob only when
				// the result is true.
				bool resultOK = Galvilix.BMU.Configuration.ConfigWizard.RunSyncConfigWizardWithPath(rules, ruleConfig, path, show_user_apps, new ConfigWizardProviderCreatedEventHandler(configWizard_ProviderCreated));
				if (resultOK)
				{
					AutoShareShell.Instance.Facade.AddJob(ruleConfig, rules);
				}
			}
			catch
			{
			}
		}
		
		void configWizard_ProviderCreated(object sender, ProviderCreatedEventArgs e)
		{
		}
		
		/// <summary>
		/// Gets the download folder information specified for the share and cuser.
		/// </summary>
		/// <param name="shareGuid"></param>
		/// <param name="shareName"></param>
		/// <returns></returns>
		public ArrayList GetDownloadFolderPath(Guid shareGuid, string shareName)
		{
			ArrayList paths = new ArrayList();
			try
			{
				string instanceSettingsFile = ConfigManager.Instance.AppDataPath(string.Format("instances\\{0}\\{0}.xml", shareGuid.ToString()));
				
				if (File.Exists(instanceSettingsFile))
				{
					Settings settings = new Settings(string.Empty, instanceSettingsFile);
					if (settings != null)
					{
						// The list ends up with zero or one entry: the instance's DownloadFolder,
						// recreated if it was deleted. Any failure leaves the list empty.
						string downloadFolder = settings.GetSettingStr("ProviderSettings", "DownloadFolder", string.Empty);
						if (!string.IsNullOrEmpty(downloadFolder))
						{
							// May be the folder itself was deleted - recreate it
							if (!Directory.Exists(downloadFolder))
							{
								Directory.CreateDirectory(downloadFolder);
							}
							// With the new Pubilsh as a destination type, the donwload folder is under [ElvaRo]
							if (Directory.Exists(downloadFolder))
							{
								paths.Add(downloadFolder);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				DBG.ERROR(ex.ToString());
			}
			return paths;
		}
		
		/// <summary>
		/// Used for cleanup during 'Delete Sharing Circle' operation
		/// </summary>
		/// <param name="shareGuid"></param>
		/// <returns></returns>
		public ArrayList GetPublishedPlanFolderPathList(Guid shareGuid, string shareName)
		{
			// Gathers the folders tied to a share, for cleanup: first the existing source folders
			// from the rules tagged with the share GUID, then the instance's download folder.
			// Folders that no longer exist are left out, and errors are logged and return whatever
			// was collected so far.
			ArrayList paths = new ArrayList();
			try
			{
				/* We can get the monitored folders from the instance.xml under BackupRules.xml. But we want to take care of
				 * a corner condition in which the rule is manually deleted while keeping the instance.xml unchanged.
				 * Hence, the download folder is fetched from instance.xml and the original path is fetched from BackupRules.xml.
				 */
				string processingRuleFile = ConfigManager.Instance.AppDataPath("BackupRules.xml");
				// The file's existence only gates the step; the rules themselves are read from the
				// in-memory ProcessingRulesManager.
				if (File.Exists(processingRuleFile))
				{
					ProcessingRules pr = ProcessingRulesHelper.FilterByProviderID(ProcessingRulesManager.Instance.Rules, shareGuid.ToString(), true);
					
					PathSpec[] ps = ProcessingRulesHelper.GetPathsForInstance(pr, shareGuid);
					
					foreach (PathSpec p in ps)
					{
						if (Directory.Exists(p.Path))
						{
							paths.Add(p.Path);
						}
					}
				}
				
				string instanceSettingsFile = ConfigManager.Instance.AppDataPath(string.Format("instances\\{0}\\{0}.xml", shareGuid.ToString()));
				
				if (File.Exists(instanceSettingsFile))
				{
					Settings settings = new Settings(string.Empty, instanceSettingsFile);
					if (settings != null)
					{
						string downloadFolder = settings.GetSettingStr("ProviderSettings", "DownloadFolder", string.Empty);
						
						if (Directory.Exists(downloadFolder))
						{
							paths.Add(downloadFolder);
						}
					}
				}
			}
			catch (Exception ex)
			{
				DBG.ERROR(ex.ToString());
			}
			return paths;
		}
		
		/// <summary>
		/// Performs the reattach process for all the reattachable shares (the shares for which the conditions are satisfied).
		/// </summary>
		public void PerformReattachProcess()
		{
			// For each pending share, fetches details from the server and rebuilds a publish plan.
			// Shares whose response is not valid are skipped without logging. The list is then
			// cleared and set to null, so later calls do nothing until it is filled again.
			if (mReattachableShareList != null && mReattachableShareList.Count > 0)
			{
				foreach (ShareSummary share in mReattachableShareList)
				{
					ShareSummary ss = share;
					string userName = ConfigManager.Instance.UserName;
					string shareName = ss.share_name;
					string uad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					string resp = string.Empty;
					using (WebClientManager wcm = new WebClientManager())
					{
						wcm.IsTimoutIncreased = true;
						resp = wcm.DoGetShareDetails(shareName, 3);
					}
					ResponseParser rp = new ResponseParser(resp);
					if (rp != null && rp.isValidStatus())
					{
						ShareDetails sharedetails = rp.getShareDetails();
						string[] pathList = null;
						string planRules = string.Empty;
						// With no plan rules, a folder Desktop\{user}\{share name} is created and
						// used as the only source path.
						if (string.IsNullOrEmpty(sharedetails.plan_rules))
						{
							string DestinationPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
							DestinationPath = Path.Combine(DestinationPath, userName);
							DestinationPath = Path.Combine(DestinationPath, shareName);
							if (!Directory.Exists(DestinationPath))
							{
								Directory.CreateDirectory(DestinationPath);
							}
							pathList = new string[] {DestinationPath};
						}
						else
						{
							string rules = sharedetails.plan_rules.Trim();
							// Text starting with '<' is passed on as plan rules with a null path
							// list; any other text is split on commas into paths, e.g. "C:\A,C:\B"
							// gives two entries.
							if (!rules.StartsWith("<"))
							{
								/* Below is a bug fix for the following reported problem -
								 * After creating a new SC from MM and sharing, we are getting the following error:
								 * Gartelix Media Manager System.ArgumentException: Empty path name is not legal.
								 * at System.IO.Directory.CreateDirectoryInternal(String path)
								 * at System.IO.Directory.CreateDirectory(String path)
								 * at Gartelix.Client.AutoShare.AutoShareMonitorShell.PerformReattachProcess()
								 */
								pathList = sharedetails.plan_rules.Split(',');
							}
							else
							{
								planRules = rules;
							}
						}
						
						// The destination is {[ElvaRo] special path}\{share owner}\{share name}.
						string destinationfolder = Galvilix.Utility.SpecialPaths.GetSpecialPath("[ElvaRo]");
						destinationfolder = Path.Combine(destinationfolder, share.share_owner);
						destinationfolder = Path.Combine(destinationfolder, shareName);
						
						// Each reattach gets a new uppercase instance GUID. This call passes null
						// for the gallery database, unlike DoReattachOwnerSharingCircle.
						string addUserShareGuid = System.Guid.NewGuid().ToString().ToUpper();
						AutoPublishPlan(addUserShareGuid, pathList, planRules, shareName, share.share_owner,
						                sharedetails.description, share.rss_url, destinationfolder, uad, System.Environment.UserName,
						                string.Join(",",sharedetails.recipients),sharedetails.share_subject, sharedetails.share_message,
						                false, userName, true, "65A93041-ECCC-4AF3-B252-0DA99AF6F11A", (sharedetails.is_public == "0"? true:false), (sharedetails.share_perm == "3"? true:false),null);	
					}
				}
				// Nulling the list after the loop also makes the null check above skip any repeat
				// call.
				mReattachableShareList.Clear();
				mReattachableShareList = null;
			}
		}
		
		/// <summary>
		/// Reattaches one owner sharing circle with the same steps as PerformReattachProcess, but
		/// passes the supplied galleryDB on to AutoPublishPlan. An invalid server response leaves
		/// the share unchanged.
		/// </summary>
		public void DoReattachOwnerSharingCircle(ShareSummary share, IGalleryDB galleryDB)
		{
			string userName = ConfigManager.Instance.UserName;
			string shareName = share.share_name;
			string uad = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			string resp = string.Empty;
			using (WebClientManager wcm = new WebClientManager())
			{
				wcm.IsTimoutIncreased = true;
				resp = wcm.DoGetShareDetails(shareName, 3);
			}
			ResponseParser rp = new ResponseParser(resp);
			if (rp != null && rp.isValidStatus())
			{
				ShareDetails sharedetails = rp.getShareDetails();
				string[] pathList = null;
				string planRules = string.Empty;
				// As in PerformReattachProcess, empty plan rules fall back to a created
				// Desktop\{user}\{share name} folder.
				if (string.IsNullOrEmpty(sharedetails.plan_rules))
				{
					string DestinationPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
					DestinationPath = Path.Combine(DestinationPath, userName);
					DestinationPath = Path.Combine(DestinationPath, shareName);
					if (!Directory.Exists(DestinationPath))
					{
						Directory.CreateDirectory(DestinationPath);
					}
					pathList = new string[] {DestinationPath};
				}
				else
				{
					string rules = sharedetails.plan_rules.Trim();
					// Non-XML plan rules are a comma-separated path list; XML rules pass through
					// whole with a null path list.
					if (!rules.StartsWith("<"))
					{
						/* Below is a bug fix for the following reported problem -
						 * After creating a new SC from MM and sharing, we are getting the following error:
						 * Gartelix Media Manager System.ArgumentException: Empty path name is not legal.
						 * at System.IO.Directory.CreateDirectoryInternal(String path)
						 * at System.IO.Directory.CreateDirectory(String path)
						 * at Gartelix.Client.AutoShare.AutoShareMonitorShell.PerformReattachProcess()
						 */
						pathList = sharedetails.plan_rules.Split(',');
					}
					else
					{
						planRules = rules;
					}
				}
				
				string destinationfolder = Galvilix.Utility.SpecialPaths.GetSpecialPath("[ElvaRo]");
				destinationfolder = Path.Combine(destinationfolder, share.share_owner);
				destinationfolder = Path.Combine(destinationfolder, shareName);
				
				string addUserShareGuid = System.Guid.NewGuid().ToString().ToUpper();
				// is_public "0" maps to private and share_perm "3" maps to community access; any
				// other value maps to false for each.
				AutoPublishPlan(addUserShareGuid, pathList, planRules, shareName, share.share_owner,
				                sharedetails.description, share.rss_url, destinationfolder, uad, System.Environment.UserName,
				                string.Join(",",sharedetails.recipients),sharedetails.share_subject, sharedetails.share_message,
				                false, userName, true, "65A93041-ECCC-4AF3-B252-0DA99AF6F11A", (sharedetails.is_public == "0"? true:false), (sharedetails.share_perm == "3"? true:false), galleryDB);
			}
		}
		
		private void DoReattachSharingCircle(object shareSummary)
		{
		}
	}
}
