// Stand-in for the vendor's gallery web server: its API. Each call (POST /api/{call}, form fields)
// works on the stored state and answers a JSON object with "status" ("ok"/"fail"), "code" ("0" on
// success) and "message", plus the call's own keys. Codes: 28 authentication failed, 50 permission
// denied, 201 wrong user name or password, 202 user not found, 207 already confirmed, 211 e-mail
// address taken, 217 user name taken, 218 several accounts share the e-mail address, 301 share not
// found, 302 share exists, 303 file not found, 400 missing field, 404 unknown call, 902 web-mail
// provider not supported, 904 plan not found.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;

namespace GalleryServer
{
	public class GalleryApi
	{
		static readonly string[] VideoExtensions = { ".mp4", ".mov", ".avi", ".wmv", ".mpg", ".mpeg", ".3gp", ".m4v", ".flv" };

		readonly GalleryState mState;

		// The request being answered (calls are answered one at a time, under the state's lock).
		Dictionary<string, string> mParams;
		HttpListenerRequest mRequest;
		string mBaseUrl;
		Consumer mConsumer;
		Token mToken;
		User mUser;

		public GalleryApi (GalleryState state)
		{
			mState = state;
		}

		public string Call (string call, HttpListenerRequest request, string baseUrl)
		{
			mRequest = request;
			mBaseUrl = baseUrl;
			mParams = Router.ReadParameters(request);
			bool signed = OAuthCheck.Verify(mState, request.HttpMethod, baseUrl + request.Url.AbsolutePath, mParams, out mConsumer, out mToken);
			mUser = signed && mToken != null && mToken.kind == "access" ? mState.FindUser(mToken.user_name) : null;

			Dictionary<string, object> answer;
			switch (call) {
			case "getserverconfiguration": answer = GetServerConfiguration(); break;
			case "isonline": answer = Ok(); answer["result"] = "online"; break;
			case "registerclient": answer = RegisterClient(); break;
			default:
				if (!signed)
					answer = Fail("28", "Authentication failed");
				else
					answer = SignedCall(call);
				break;
			}
			return new JavaScriptSerializer().Serialize(answer);
		}

		Dictionary<string, object> SignedCall (string call)
		{
			switch (call) {
			case "createuser": return CreateUser();
			case "verifylogin": return VerifyLogin();
			case "verifyusername": return VerifyUsername();
			case "sendconfirmation": return SendConfirmation();
			case "verifyemail": return VerifyEmail();
			case "requesttoken": return RequestToken();
			case "accesstoken": return AccessToken();
			case "getuserinfo": return GetUserInfo();
			case "getemailcontacts": return Fail("902", "Address books of this e-mail provider are not supported");
			}
			if (mUser == null)
				return Fail("28", "Authentication failed: sign in first");
			switch (call) {
			case "modifyuser": return ModifyUser();
			case "getaccountinfo": return GetAccountInfo();
			case "createsubscriptionplan": return CreateSubscriptionPlan();
			case "modifysubscriptionplan": return ModifySubscriptionPlan();
			case "deletesubscriptionplan": return DeleteSubscriptionPlan();
			case "createshare": return CreateShare();
			case "getsharesummary": return GetShareSummary();
			case "listmyshares": return ListMyShares();
			case "summarizeshares": return SummarizeShares();
			case "summarizesharefeeds": return SummarizeShareFeeds();
			case "getsharedetails": return GetShareDetails();
			case "getshareinvitationinfo": return GetShareInvitationInfo();
			case "removemember": return RemoveMember();
			case "declineinvitation": return DeclineInvitation();
			case "updatesubscription": return UpdateSubscription();
			case "uploadfile": return UploadFile();
			case "getsharedigest": return GetShareDigest();
			case "getfiledigest": return GetFileDigest();
			case "deletefile": return DeleteFile();
			case "addfilecomment": return AddFileComment();
			}
			return Fail("404", "Unknown call " + call);
		}

		#region Answers

		string Param (string name)
		{
			string value;
			return mParams.TryGetValue(name, out value) ? value.Trim() : string.Empty;
		}

		static Dictionary<string, object> Ok ()
		{
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["status"] = "ok";
			answer["code"] = "0";
			answer["message"] = "Successful";
			return answer;
		}

		static Dictionary<string, object> Ok (string key, object value)
		{
			Dictionary<string, object> answer = Ok();
			answer[key] = value;
			return answer;
		}

		static Dictionary<string, object> Fail (string code, string message)
		{
			Dictionary<string, object> answer = new Dictionary<string, object>();
			answer["status"] = "fail";
			answer["code"] = code;
			answer["message"] = message;
			return answer;
		}

		static string Text (long value)
		{
			return value.ToString(CultureInfo.InvariantCulture);
		}

		static List<string> SplitEmails (string emails)
		{
			List<string> list = new List<string>();
			foreach (string email in emails.Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)) {
				if (!list.Exists(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase)))
					list.Add(email);
			}
			return list;
		}

		string PersonName (User user)
		{
			return user == null ? string.Empty : (user.first_name + " " + user.last_name).Trim();
		}

		#endregion

		#region Server, client and accounts

		Dictionary<string, object> GetServerConfiguration ()
		{
			// Addresses relative to the server: the client completes them with the address it called.
			Dictionary<string, object> configuration = new Dictionary<string, object>();
			configuration["Gallery_Base_Url"] = "/";
			configuration["DownloadUrl"] = "/";
			configuration["ForgetPasswordUrl"] = "/forgotpassword";
			configuration["User_ShareFeed_Rss_Url"] = "/news/share";
			configuration["User_News_Base_Url"] = "/news/user";
			configuration["Account_News_Base_Url"] = "/news/account";
			configuration["User_News_Base_Topic"] = "user";
			configuration["Account_News_Base_Topic"] = "account";
			configuration["XMPP_Server"] = string.Empty;
			configuration["XMPP_Domain"] = string.Empty;
			configuration["Rss_ShareStatus_PollingTime"] = "60000";
			configuration["Rss_NewsFeed_PollingTime"] = "60000";
			return Ok("configuration", configuration);
		}

		Dictionary<string, object> RegisterClient ()
		{
			Consumer consumer = new Consumer();
			consumer.key = GalleryState.NewId();
			consumer.secret = GalleryState.NewId();
			mState.consumers.Add(consumer);
			mState.Save();
			Dictionary<string, object> answer = Ok("consumer_key", consumer.key);
			answer["consumer_secret"] = consumer.secret;
			return answer;
		}

		Dictionary<string, object> CreateUser ()
		{
			string name = Param("user_name"), email = Param("email"), password = Param("password");
			if (name.Length == 0 || email.Length == 0 || password.Length == 0)
				return Fail("400", "User name, e-mail address and password are required");
			if (mState.FindUser(name) != null)
				return Fail("217", string.Format("The user name {0} is already taken", name));
			if (mState.FindUsersByEmail(email).Count > 0)
				return Fail("211", string.Format("The e-mail address {0} is already taken", email));
			User user = new User();
			user.user_name = name;
			user.first_name = Param("first_name");
			user.last_name = Param("last_name");
			user.salt = GalleryState.NewId();
			user.password_hash = GalleryState.Hash(user.salt, password);
			user.emails.Add(email);
			user.created = GalleryState.Now();
			mState.users.Add(user);
			// Shares that invited the address before the account existed now name the user.
			foreach (Share share in mState.shares) {
				foreach (Recipient recipient in share.recipients) {
					if (string.Equals(recipient.email, email, StringComparison.OrdinalIgnoreCase))
						recipient.user_name = name;
				}
			}
			mState.Save();
			return Ok("user_name", name);
		}

		/// <summary>The account named by user name (or e-mail address) whose password this is.</summary>
		User CheckPassword (string nameOrEmail, string password, out List<User> candidates)
		{
			User byName = mState.FindUser(nameOrEmail);
			candidates = byName != null ? new List<User> { byName } : mState.FindUsersByEmail(nameOrEmail);
			return candidates.Find(u => u.password_hash == GalleryState.Hash(u.salt, password));
		}

		Dictionary<string, object> VerifyLogin ()
		{
			List<User> candidates;
			User user = CheckPassword(Param("user_name"), Param("password"), out candidates);
			if (user == null)
				return Fail("201", "Invalid user name or password");
			if (candidates.Count > 1) {
				Dictionary<string, object> several = Fail("218", "Several accounts use this e-mail address");
				several["user_names"] = candidates.ConvertAll(u => u.user_name);
				return several;
			}
			return Ok("user_name", user.user_name);
		}

		Dictionary<string, object> VerifyUsername ()
		{
			List<User> candidates;
			User user = CheckPassword(Param("user_name"), Param("password"), out candidates);
			if (user == null)
				return Fail("201", "Invalid user name or password");
			string value = Param("request_token");
			Token token = mState.tokens.Find(t => t.token == value && t.consumer_key == mConsumer.key);
			if (token == null || (token.kind == "access" && token.user_name != user.user_name))
				return Fail("28", "Authentication failed: unknown token");
			token.user_name = user.user_name;
			mState.Save();
			return Ok("user_name", user.user_name);
		}

		Dictionary<string, object> SendConfirmation ()
		{
			List<User> users = mState.FindUsersByEmail(Param("email"));
			if (users.Count == 0)
				return Fail("202", "No account uses this e-mail address");
			if (users.TrueForAll(u => u.verified))
				return Fail("207", string.Format("The e-mail address {0} is already confirmed", Param("email")));
			// This stand-in sends no mail: the confirmation counts as followed at once.
			foreach (User user in users)
				user.verified = true;
			mState.Save();
			return Ok("result", "sent");
		}

		Dictionary<string, object> VerifyEmail ()
		{
			bool free = true, verified = true, any = false;
			foreach (string email in SplitEmails(Param("email"))) {
				List<User> users = mState.FindUsersByEmail(email);
				any = true;
				if (users.Count > 0)
					free = false;
				if (users.Count == 0 || !users.TrueForAll(u => u.verified))
					verified = false;
			}
			Dictionary<string, object> answer = Ok("result", free ? "true" : "false");
			answer["verified"] = any && verified ? "1" : "0";
			return answer;
		}

		Dictionary<string, object> RequestToken ()
		{
			Token token = new Token();
			token.token = GalleryState.NewId();
			token.secret = GalleryState.NewId();
			token.consumer_key = mConsumer.key;
			token.kind = "request";
			mState.tokens.Add(token);
			mState.Save();
			Dictionary<string, object> answer = Ok("oauth_token", token.token);
			answer["oauth_token_secret"] = token.secret;
			return answer;
		}

		Dictionary<string, object> AccessToken ()
		{
			if (mToken == null || mToken.kind != "request" || string.IsNullOrEmpty(mToken.user_name))
				return Fail("28", "Authentication failed: the request token is not authorised");
			mState.tokens.Remove(mToken);
			Token token = new Token();
			token.token = GalleryState.NewId();
			token.secret = GalleryState.NewId();
			token.consumer_key = mConsumer.key;
			token.kind = "access";
			token.user_name = mToken.user_name;
			mState.tokens.Add(token);
			mState.Save();
			Dictionary<string, object> answer = Ok("oauth_token", token.token);
			answer["oauth_token_secret"] = token.secret;
			answer["user_name"] = token.user_name;
			return answer;
		}

		Dictionary<string, object> GetUserInfo ()
		{
			User user = mState.FindUser(Param("user_name"));
			if (user == null)
				return Fail("202", "User not found");
			Dictionary<string, object> answer = Ok("user_name", user.user_name);
			answer["first_name"] = user.first_name;
			answer["last_name"] = user.last_name;
			answer["emails"] = user.emails;
			answer["pic_url"] = mBaseUrl + "/pic/" + Uri.EscapeDataString(user.user_name);
			answer["pic_update_date"] = Text(user.pic_update_date);
			return answer;
		}

		Dictionary<string, object> ModifyUser ()
		{
			if (!string.Equals(Param("user_name"), mUser.user_name, StringComparison.OrdinalIgnoreCase))
				return Fail("50", "Permission denied");
			string email = Param("email");
			if (email.Length > 0 && !mUser.emails.Exists(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase))) {
				if (mState.FindUsersByEmail(email).Count > 0)
					return Fail("211", string.Format("The e-mail address {0} is already taken", email));
				mUser.emails.Add(email);
				Dictionary<string, object> added = AccountNews(502, email, string.Format("The e-mail address {0} was added", email));
				mState.AddNews("account", null, mUser.user_name, added);
			}
			if (mUser.first_name != Param("first_name") || mUser.last_name != Param("last_name")) {
				mUser.first_name = Param("first_name");
				mUser.last_name = Param("last_name");
				mState.AddNews("account", null, mUser.user_name, AccountNews(501, PersonName(mUser), "Your name is now " + PersonName(mUser)));
			}
			mState.Save();
			return Ok("user_name", mUser.user_name);
		}

		Dictionary<string, object> AccountNews (int code, string data, string text)
		{
			Dictionary<string, object> item = new Dictionary<string, object>();
			item["EventCode"] = code;
			item["UserName"] = mUser.user_name;
			item["EventData"] = data;
			item["NewsText"] = text;
			item["FirstName"] = mUser.first_name;
			item["LastName"] = mUser.last_name;
			item["PlanName"] = mUser.licenses.Count > 0 ? mUser.licenses[mUser.licenses.Count - 1] : string.Empty;
			return item;
		}

		/// <summary>The signed-in user, when the call names that user; otherwise a failure answer.</summary>
		Dictionary<string, object> CheckSelf ()
		{
			User named = mState.FindUser(Param("user_name"));
			if (named == null)
				return Fail("202", "User not found");
			return named == mUser ? null : Fail("50", "Permission denied");
		}

		Dictionary<string, object> GetAccountInfo ()
		{
			Dictionary<string, object> refused = CheckSelf();
			if (refused != null)
				return refused;
			bool unlimited = mUser.licenses.Count > 0;
			long used = 0;
			foreach (StoredFile file in mState.files) {
				if (file.uploader == mUser.user_name)
					used += file.size;
			}
			const long freeMegabytes = 2048;
			Dictionary<string, object> answer = Ok("serial_number", unlimited ? mUser.licenses[mUser.licenses.Count - 1] : string.Empty);
			answer["account_create_date"] = new DateTime(1970, 1, 1).AddSeconds(mUser.created).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
			answer["account_status"] = mUser.account_status;
			answer["max_storage"] = unlimited ? "Unlimit" : Text(freeMegabytes);
			answer["available_storage"] = unlimited ? "Unlimit" : Text(Math.Max(0, freeMegabytes * 1024 * 1024 - used));
			return answer;
		}

		Dictionary<string, object> CreateSubscriptionPlan ()
		{
			Dictionary<string, object> refused = CheckSelf();
			if (refused != null)
				return refused;
			if (Param("license").Length == 0)
				return Fail("400", "A licence is required");
			mUser.licenses.Remove(Param("license"));
			mUser.licenses.Add(Param("license"));
			mState.Save();
			return Ok();
		}

		Dictionary<string, object> ModifySubscriptionPlan ()
		{
			Dictionary<string, object> refused = CheckSelf();
			if (refused != null)
				return refused;
			int index = mUser.licenses.IndexOf(Param("old_license"));
			if (index < 0)
				return Fail("904", "Subscription account not found");
			mUser.licenses[index] = Param("license");
			mState.Save();
			return Ok();
		}

		Dictionary<string, object> DeleteSubscriptionPlan ()
		{
			Dictionary<string, object> refused = CheckSelf();
			if (refused != null)
				return refused;
			if (!mUser.licenses.Remove(Param("license")))
				return Fail("904", "Subscription account not found");
			mState.Save();
			return Ok();
		}

		#endregion

		#region Shares

		Dictionary<string, object> Summary (Share share, bool withRecipients)
		{
			List<StoredFile> files = FilesOf(share);
			long imageCount = 0, imageSize = 0, videoCount = 0, videoSize = 0;
			List<string> thumbs = new List<string>();
			foreach (StoredFile file in files) {
				if (IsVideo(file.file_name)) {
					videoCount++;
					videoSize += file.size;
				} else {
					imageCount++;
					imageSize += file.size;
				}
				if (thumbs.Count < 4)
					thumbs.Add(mBaseUrl + "/thumb/100/" + file.pathcode);
			}
			Recipient me = mState.FindRecipient(share, mUser);
			bool owner = mState.IsOwner(share, mUser);
			string rss = mBaseUrl + "/rss/" + Uri.EscapeDataString(share.owner) + "/" + Uri.EscapeDataString(share.name);

			Dictionary<string, object> summary = new Dictionary<string, object>();
			summary["share_guid"] = share.guid;
			summary["share_name"] = share.name;
			summary["user_name"] = share.owner;
			summary["share_owner"] = share.owner;
			summary["creator_email"] = share.creator_email;
			summary["description"] = share.description;
			summary["subject"] = share.subject;
			summary["message"] = share.message;
			summary["share_perm"] = share.share_perm;
			summary["is_public"] = share.is_public;
			summary["can_upload"] = mState.CanUpload(share, mUser) ? "true" : "false";
			summary["has_joined"] = owner || (me != null && me.has_joined == 1) ? "1" : "0";
			summary["is_invited"] = me != null ? "1" : "0";
			summary["auto_join"] = me != null && me.has_joined == 0 ? "1" : "0";
			summary["total_count"] = Text(files.Count);
			summary["total_size"] = Text(imageSize + videoSize);
			summary["image_count"] = Text(imageCount);
			summary["image_size"] = Text(imageSize);
			summary["video_count"] = Text(videoCount);
			summary["video_size"] = Text(videoSize);
			summary["subscriber_count"] = Text(share.recipients.FindAll(r => r.has_joined == 1).Count);
			summary["viewer_count"] = Text(share.recipients.Count);
			summary["rss_url"] = rss;
			summary["news_topic"] = "share/" + share.guid;
			summary["news_url"] = rss;
			summary["gallery_url"] = mBaseUrl + "/gallery/" + Uri.EscapeDataString(share.owner) + "/" + Uri.EscapeDataString(share.name);
			summary["pic_url"] = mBaseUrl + "/pic/" + Uri.EscapeDataString(share.owner);
			User ownerUser = mState.FindUser(share.owner);
			summary["pic_update_date"] = Text(ownerUser == null ? 0 : ownerUser.pic_update_date);
			summary["icon_url"] = thumbs.Count > 0 ? thumbs[0] : string.Empty;
			summary["preview_thumb_urls"] = string.Join(",", thumbs.ToArray());
			summary["display_text"] = string.IsNullOrEmpty(share.description) ? share.name : share.description;
			summary["timestamp"] = Text(share.timestamp);
			if (withRecipients)
				summary["recipients"] = Recipients(share);
			return summary;
		}

		List<Dictionary<string, object>> Recipients (Share share)
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			foreach (Recipient recipient in share.recipients) {
				Dictionary<string, object> item = new Dictionary<string, object>();
				item["share_name"] = share.name;
				item["share_owner"] = share.owner;
				item["user_name"] = recipient.user_name;
				item["person_name"] = PersonName(mState.FindUser(recipient.user_name));
				item["email"] = recipient.email;
				item["has_joined"] = recipient.has_joined;
				item["join_time"] = recipient.join_time;
				item["invite_time"] = recipient.invite_time;
				list.Add(item);
			}
			return list;
		}

		List<Dictionary<string, object>> Summaries (IEnumerable<Share> shares, bool withRecipients)
		{
			List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
			foreach (Share share in shares)
				list.Add(Summary(share, withRecipients));
			return list;
		}

		/// <summary>The named share that the signed-in user may see; otherwise a failure answer.</summary>
		Share VisibleShare (string owner, string name, out Dictionary<string, object> refused)
		{
			Share share = mState.FindShare(owner, name);
			refused = share == null ? Fail("301", string.Format("Share {0} of {1} not found", name, owner))
				: !mState.CanSee(share, mUser) ? Fail("50", "Permission denied") : null;
			return refused == null ? share : null;
		}

		Share OwnShare (out Dictionary<string, object> refused)
		{
			Share share = mState.FindShare(mUser.user_name, Param("share_name"));
			refused = share == null ? Fail("301", string.Format("Share {0} not found", Param("share_name"))) : null;
			return share;
		}

		Dictionary<string, object> ShareNews (Share share, int code, string data, string target, string thumb, string text)
		{
			Dictionary<string, object> item = new Dictionary<string, object>();
			item["EventCode"] = code;
			item["EventData"] = data;
			item["ShareOwner"] = share.owner;
			item["ShareName"] = share.name;
			item["FeedUser"] = mUser.user_name;
			item["Target"] = target;
			item["TargetLink"] = mBaseUrl + "/gallery/" + Uri.EscapeDataString(share.owner) + "/" + Uri.EscapeDataString(share.name);
			item["ThumbUrl"] = thumb;
			item["NewsText"] = text;
			return item;
		}

		void Invite (Share share, string emails)
		{
			foreach (string email in SplitEmails(emails)) {
				if (share.recipients.Exists(r => string.Equals(r.email, email, StringComparison.OrdinalIgnoreCase))
					|| mUser.emails.Exists(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase)))
					continue;
				List<User> users = mState.FindUsersByEmail(email);
				Recipient recipient = new Recipient();
				recipient.email = email;
				recipient.user_name = users.Count == 1 ? users[0].user_name : string.Empty;
				recipient.invite_time = GalleryState.Now();
				share.recipients.Add(recipient);
				foreach (User invitee in users) {
					Dictionary<string, object> item = new Dictionary<string, object>();
					item["EventCode"] = 311;
					item["EventData"] = share.message;
					item["ShareOwner"] = share.owner;
					item["ShareName"] = share.name;
					item["UserName"] = mUser.user_name;
					item["NewsText"] = string.Format("{0} invited you to {1}", mUser.user_name, share.name);
					item["PicURL"] = mBaseUrl + "/pic/" + Uri.EscapeDataString(mUser.user_name);
					item["OwnerEmail"] = mUser.emails.Count > 0 ? mUser.emails[0] : string.Empty;
					mState.AddNews("user", share.guid, invitee.user_name, item);
				}
			}
		}

		Dictionary<string, object> CreateShare ()
		{
			string name = Param("share_name");
			if (name.Length == 0)
				return Fail("400", "A share name is required");
			Share share = mState.FindShare(mUser.user_name, name);
			if (share != null && Param("update") != "1")
				return Fail("302", string.Format("Share {0} already exists", name));
			if (share == null) {
				share = new Share();
				share.guid = Guid.NewGuid().ToString();
				share.name = name;
				share.owner = mUser.user_name;
				share.creator_email = Param("email").Length > 0 ? Param("email") : (mUser.emails.Count > 0 ? mUser.emails[0] : string.Empty);
				share.provider_type = Param("provider_type");
				share.plan_rules = Param("plan_rules");
				share.plan_def = Param("plan_def");
				share.created = GalleryState.Now();
				mState.shares.Add(share);
			}
			if (Param("description").Length > 0)
				share.description = Param("description");
			if (Param("subject").Length > 0)
				share.subject = Param("subject");
			if (Param("message").Length > 0)
				share.message = Param("message");
			if (Param("share_perm").Length > 0)
				share.share_perm = Param("share_perm");
			if (Param("is_public").Length > 0)
				share.is_public = Param("is_public");
			Invite(share, Param("invite_emails"));
			share.timestamp = GalleryState.Now();
			mState.Save();
			Dictionary<string, object> answer = Ok("share_guid", share.guid);
			answer["shares"] = Summaries(new Share[] { share }, true);
			return answer;
		}

		Dictionary<string, object> GetShareSummary ()
		{
			Dictionary<string, object> refused;
			Share share = VisibleShare(Param("owner"), Param("share_name"), out refused);
			return refused ?? Ok("shares", Summaries(new Share[] { share }, true));
		}

		Dictionary<string, object> ListMyShares ()
		{
			bool own = Param("own") == "1", invited = Param("invited") == "1", joined = Param("joined") == "1";
			List<Share> list = mState.shares.FindAll(delegate(Share share) {
				if (mState.IsOwner(share, mUser))
					return own;
				Recipient me = mState.FindRecipient(share, mUser);
				return me != null && ((invited && me.has_joined == 0) || (joined && me.has_joined == 1));
			});
			return Ok("shares", Summaries(list, Param("recipients") != "0"));
		}

		Dictionary<string, object> SummarizeShares ()
		{
			string key = Param("user");
			User target = mState.FindUserByNameOrEmail(key);
			List<string> addresses = SplitEmails(key);
			bool ownerOnly = Param("owner_only") == "1";
			List<Share> list = mState.shares.FindAll(delegate(Share share) {
				if (!mState.CanSee(share, mUser))
					return false;
				if (target != null && mState.IsOwner(share, target))
					return true;
				return !ownerOnly && share.recipients.Exists(r => addresses.Exists(a => string.Equals(a, r.email, StringComparison.OrdinalIgnoreCase)));
			});
			return Ok("shares", Summaries(list, false));
		}

		Dictionary<string, object> SummarizeShareFeeds ()
		{
			List<string> topics = new List<string>();
			foreach (Share share in mState.shares) {
				Recipient me = mState.FindRecipient(share, mUser);
				if ((mState.IsOwner(share, mUser) || (me != null && me.has_joined == 1)) && (Param("share_name").Length == 0 || share.name == Param("share_name")))
					topics.Add("share/" + share.guid);
			}
			return Ok("topics", topics);
		}

		Dictionary<string, object> GetShareDetails ()
		{
			Dictionary<string, object> refused;
			Share share = OwnShare(out refused);
			if (refused != null)
				return refused;
			Dictionary<string, object> details = new Dictionary<string, object>();
			details["share_name"] = share.name;
			details["description"] = share.description;
			details["share_subject"] = share.subject;
			details["share_message"] = share.message;
			details["share_perm"] = share.share_perm;
			details["is_public"] = share.is_public;
			details["plan_rules"] = share.plan_rules;
			details["recipients"] = share.recipients.ConvertAll(r => r.email);
			return Ok("share", details);
		}

		Dictionary<string, object> GetShareInvitationInfo ()
		{
			Dictionary<string, object> refused;
			Share share = VisibleShare(Param("owner"), Param("share_name"), out refused);
			return refused ?? Ok("recipients", Recipients(share));
		}

		Dictionary<string, object> RemoveMember ()
		{
			Dictionary<string, object> refused;
			Share share = OwnShare(out refused);
			if (refused != null)
				return refused;
			List<string> emails = SplitEmails(Param("emails"));
			share.recipients.RemoveAll(r => emails.Exists(e => string.Equals(e, r.email, StringComparison.OrdinalIgnoreCase)));
			share.timestamp = GalleryState.Now();
			mState.Save();
			return Ok();
		}

		Dictionary<string, object> DeclineInvitation ()
		{
			Share share = mState.FindShare(Param("owner"), Param("share_name"));
			if (share == null)
				return Fail("301", string.Format("Share {0} not found", Param("share_name")));
			string email = Param("email");
			Recipient recipient = share.recipients.Find(r => string.Equals(r.email, email, StringComparison.OrdinalIgnoreCase));
			if (recipient == null)
				return Fail("301", string.Format("{0} is not invited to {1}", email, share.name));
			bool self = mUser.emails.Exists(e => string.Equals(e, email, StringComparison.OrdinalIgnoreCase));
			if (!mState.IsOwner(share, mUser) && !self)
				return Fail("50", "Permission denied");
			share.recipients.Remove(recipient);
			if (self && recipient.has_joined == 1)
				mState.AddNews("share", share.guid, null, ShareNews(share, 332, string.Empty, string.Empty, string.Empty, mUser.user_name + " left " + share.name));
			share.timestamp = GalleryState.Now();
			mState.Save();
			return Ok();
		}

		Dictionary<string, object> UpdateSubscription ()
		{
			object[] request;
			try {
				request = new JavaScriptSerializer().DeserializeObject(Param("request")) as object[];
			} catch (ArgumentException) {
				request = null;
			}
			if (request == null)
				return Fail("400", "The subscription request is no list");
			bool leave = string.Equals(Param("method"), "DELETE", StringComparison.OrdinalIgnoreCase);
			List<Share> changed = new List<Share>();
			foreach (object entry in request) {
				Dictionary<string, object> subscription = entry as Dictionary<string, object>;
				if (subscription == null || !subscription.ContainsKey("owner_name") || !(subscription["share_names"] is object[]))
					continue;
				foreach (object shareName in (object[])subscription["share_names"]) {
					Share share = mState.FindShare(Convert.ToString(subscription["owner_name"]), Convert.ToString(shareName));
					if (share == null || !mState.CanSee(share, mUser))
						continue;
					Recipient me = mState.FindRecipient(share, mUser);
					if (me == null && !leave) {
						me = new Recipient();
						me.email = mUser.emails.Count > 0 ? mUser.emails[0] : string.Empty;
						me.user_name = mUser.user_name;
						me.invite_time = GalleryState.Now();
						share.recipients.Add(me);
					}
					if (me == null)
						continue;
					me.has_joined = leave ? 0 : 1;
					me.join_time = leave ? 0 : GalleryState.Now();
					me.user_name = mUser.user_name;
					share.timestamp = GalleryState.Now();
					if (!leave)
						mState.AddNews("share", share.guid, null, ShareNews(share, 331, string.Empty, string.Empty, string.Empty, mUser.user_name + " joined " + share.name));
					changed.Add(share);
				}
			}
			mState.Save();
			return Ok("shares", Summaries(changed, false));
		}

		#endregion

		#region Files

		List<StoredFile> FilesOf (Share share)
		{
			List<StoredFile> files = mState.files.FindAll(f => f.share_guid == share.guid);
			files.Sort((a, b) => b.uploaded != a.uploaded ? b.uploaded.CompareTo(a.uploaded) : string.CompareOrdinal(b.pathcode, a.pathcode));
			return files;
		}

		static bool IsVideo (string fileName)
		{
			return Array.IndexOf(VideoExtensions, Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant()) >= 0;
		}

		Note NewNote ()
		{
			Note note = new Note();
			note.un = mUser.user_name;
			note.pn = PersonName(mUser);
			note.ts = Text(GalleryState.Now());
			return note;
		}

		public Dictionary<string, object> Digest (StoredFile file)
		{
			Dictionary<string, object> digest = new Dictionary<string, object>();
			digest["pathcode"] = file.pathcode;
			// the client reads a digest's file name as the path the uploader sent, and takes the name from it
			digest["file_name"] = file.file_path;
			digest["file_size"] = Text(file.size);
			digest["file_type"] = IsVideo(file.file_name) ? "video" : "photo";
			digest["uploader"] = file.uploader;
			digest["caption"] = file.caption;
			digest["timestamp"] = Text(file.uploaded);
			digest["comments"] = file.comments.ConvertAll(n => NoteObject(n, "c", n.c));
			digest["tags"] = file.tags.ConvertAll(n => NoteObject(n, "t", n.t));
			digest["ratings"] = file.ratings.ConvertAll(n => NoteObject(n, "p", n.p));
			return digest;
		}

		static Dictionary<string, object> NoteObject (Note note, string key, string value)
		{
			Dictionary<string, object> item = new Dictionary<string, object>();
			item[key] = value;
			item["un"] = note.un;
			item["pn"] = note.pn;
			item["ts"] = note.ts;
			return item;
		}

		/// <summary>A file named by pathcode, or by owner, share and uploaded path.</summary>
		StoredFile FindFile ()
		{
			string pathcode = Param("pathcode");
			if (pathcode.Length > 0)
				return mState.files.Find(f => f.pathcode == pathcode);
			Share share = mState.FindShare(Param("owner"), Param("share_name"));
			return share == null ? null : mState.files.Find(f => f.share_guid == share.guid && f.file_path == Param("file_path"));
		}

		Share ShareOf (StoredFile file)
		{
			return mState.shares.Find(s => s.guid == file.share_guid);
		}

		Dictionary<string, object> UploadFile ()
		{
			Dictionary<string, object> refused;
			Share share = VisibleShare(Param("owner"), Param("share_name"), out refused);
			if (refused != null)
				return refused;
			if (!mState.CanUpload(share, mUser))
				return Fail("50", "Permission denied: join the share first");
			if (Param("file_path").Length == 0)
				return Fail("400", "The file's path is required");
			StoredFile file = mState.files.Find(f => f.share_guid == share.guid && f.file_path == Param("file_path"));
			if (file == null) {
				file = new StoredFile();
				file.pathcode = GalleryState.NewId();
				file.share_guid = share.guid;
				file.file_path = Param("file_path");
				mState.files.Add(file);
			}
			file.file_name = Param("file_name").Length > 0 ? Param("file_name") : Path.GetFileName(file.file_path);
			file.uploader = mUser.user_name;
			file.caption = Param("caption");
			file.uploaded = GalleryState.Now();
			file.meta_updated = file.uploaded;
			using (FileStream output = File.Create(mState.FilePath(file.pathcode)))
				mRequest.InputStream.CopyTo(output);
			file.size = new FileInfo(mState.FilePath(file.pathcode)).Length;
			string thumb = mBaseUrl + "/thumb/100/" + file.pathcode;
			mState.AddNews("share", share.guid, null, ShareNews(share, IsVideo(file.file_name) ? 353 : 352, file.caption, file.file_name, thumb,
				string.Format("{0} added {1} to {2}", mUser.user_name, file.file_name, share.name)));
			if (Param("tags").Length > 0) {
				Note tag = NewNote();
				tag.t = Param("tags");
				file.tags.Add(tag);
				mState.AddNews("share", share.guid, null, ShareNews(share, 342, tag.t, file.file_name, thumb,
					string.Format("{0} tagged {1}: {2}", mUser.user_name, file.file_name, tag.t)));
			}
			if (Param("rating").Length > 0) {
				Note rating = NewNote();
				rating.p = Param("rating");
				file.ratings.Add(rating);
				mState.AddNews("share", share.guid, null, ShareNews(share, 343, rating.p, file.file_name, thumb,
					string.Format("{0} rated {1}: {2}", mUser.user_name, file.file_name, rating.p)));
			}
			share.timestamp = file.uploaded;
			mState.Save();
			return Ok("files", new List<Dictionary<string, object>> { Digest(file) });
		}

		Dictionary<string, object> GetShareDigest ()
		{
			Dictionary<string, object> refused;
			Share share = VisibleShare(Param("owner"), Param("share_name"), out refused);
			if (refused != null)
				return refused;
			int offset;
			int.TryParse(Param("offset"), out offset);
			List<StoredFile> files = FilesOf(share);
			List<Dictionary<string, object>> digests = new List<Dictionary<string, object>>();
			for (int i = Math.Max(0, offset); i < files.Count; i++)
				digests.Add(Digest(files[i]));
			return Ok("files", digests);
		}

		Dictionary<string, object> GetFileDigest ()
		{
			StoredFile file = FindFile();
			if (file == null)
				return Fail("303", "File not found");
			if (!mState.CanSee(ShareOf(file), mUser))
				return Fail("50", "Permission denied");
			return Ok("files", new List<Dictionary<string, object>> { Digest(file) });
		}

		Dictionary<string, object> DeleteFile ()
		{
			StoredFile file = FindFile();
			if (file == null)
				return Fail("303", "File not found");
			Share share = ShareOf(file);
			if (!mState.IsOwner(share, mUser) && file.uploader != mUser.user_name)
				return Fail("50", "Permission denied");
			mState.files.Remove(file);
			if (File.Exists(mState.FilePath(file.pathcode)))
				File.Delete(mState.FilePath(file.pathcode));
			share.timestamp = GalleryState.Now();
			mState.Save();
			return Ok();
		}

		Dictionary<string, object> AddFileComment ()
		{
			StoredFile file = FindFile();
			if (file == null)
				return Fail("303", "File not found");
			Share share = ShareOf(file);
			if (!mState.CanSee(share, mUser))
				return Fail("50", "Permission denied");
			if (Param("text").Length == 0)
				return Fail("400", "The comment is empty");
			Note comment = NewNote();
			comment.c = Param("text");
			file.comments.Add(comment);
			file.meta_updated = GalleryState.Now();
			mState.AddNews("share", share.guid, null, ShareNews(share, 341, comment.c, file.file_name, mBaseUrl + "/thumb/100/" + file.pathcode,
				string.Format("{0} commented on {1}: {2}", mUser.user_name, file.file_name, comment.c)));
			mState.Save();
			return Ok("timestamp", comment.ts);
		}

		#endregion
	}
}
