using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>
	/// The calls of the gallery server's API. Each call is a POST of form fields to
	/// "{AutoShareSettingsManager.ServerUrl}/{call}", signed with OAuth 1.0 when the client has a
	/// consumer key (and with the user's access token once signed in); the answer is the server's
	/// JSON text, read with ResponseParser. A call that cannot reach the server is tried again up to
	/// the given number of attempts and then returns "" (file downloads return false).
	/// </summary>
	public partial class WebClientManager : IDisposable
	{
		/// <summary>The attempts to make for a call ("Auto": the usual three).</summary>
		public enum SharingEnvironment { Auto = 3 }

		int mTimeout = 30 * 1000;
		bool mTimeoutIncreased;
		HttpWebRequest mRequest;
		bool mDisposed;

		/// <summary>When set, each further attempt of a call waits twice as long as the one before.</summary>
		public bool IsTimoutIncreased {
			set { mTimeoutIncreased = value; }
		}

		/// <summary>The time in milliseconds the first attempt of a call waits for the server.</summary>
		public void SetInitialTimeout (int milliseconds)
		{
			mTimeout = milliseconds;
		}

		/// <summary>Aborts a request still running (a download stopped by the engine).</summary>
		public void Dispose ()
		{
			mDisposed = true;
			HttpWebRequest request = mRequest;
			if (request != null)
				request.Abort();
		}

		#region Transport

		static Dictionary<string, string> Fields (params string[] namesAndValues)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
				fields[namesAndValues[i]] = namesAndValues[i + 1] ?? string.Empty;
			return fields;
		}

		static string FormEncode (IDictionary<string, string> fields)
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, string> field in fields) {
				if (sb.Length > 0)
					sb.Append('&');
				sb.Append(HttpConnect.Encode(field.Key)).Append('=').Append(HttpConnect.Encode(field.Value ?? string.Empty));
			}
			return sb.ToString();
		}

		/// <summary>
		/// The API address of a call, with the query fields, signed when the client is registered: with
		/// the given token, or (token null) the stored access token.
		/// </summary>
		static string SignedUrl (string call, IDictionary<string, string> query, IDictionary<string, string> form, string token, string tokenSecret)
		{
			string url = AutoShareSettingsManager.Instance.ServerUrl + "/" + call;
			if (query != null && query.Count > 0)
				url += "?" + FormEncode(query);
			ConfigManager config = ConfigManager.Instance;
			if (token == null) {
				token = config.AccessToken;
				tokenSecret = config.AccessTokenSecret;
			}
			string parameters, signature;
			if (HttpConnect.Sign(url, "POST", config.ConsumerKey, config.ConsumerSecret, token, tokenSecret, form, out parameters, out signature))
				url += (url.IndexOf('?') < 0 ? "?" : "&") + parameters + "&oauth_signature=" + HttpConnect.Encode(signature);
			return url;
		}

		/// <summary>Posts a call's form fields and returns the server's answer, or "" when the server cannot be reached.</summary>
		string Call (string call, int attempts, Dictionary<string, string> form)
		{
			return Call(call, attempts, form, null, null);
		}

		string Call (string call, int attempts, Dictionary<string, string> form, string token, string tokenSecret)
		{
			byte[] body = Encoding.UTF8.GetBytes(FormEncode(form));
			return Send(call, attempts, null, form, body.Length, delegate(Stream stream) { stream.Write(body, 0, body.Length); },
				"application/x-www-form-urlencoded", token, tokenSecret);
		}

		delegate void BodyWriter (Stream stream);

		string Send (string call, int attempts, IDictionary<string, string> query, IDictionary<string, string> form, long length, BodyWriter writeBody,
			string contentType, string token, string tokenSecret)
		{
			int timeout = mTimeout;
			for (int attempt = 0; attempt < Math.Max(1, attempts) && !mDisposed; attempt++) {
				try {
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(SignedUrl(call, query, form, token, tokenSecret));
					request.Method = "POST";
					request.Timeout = timeout;
					request.ReadWriteTimeout = timeout;
					request.ContentType = contentType;
					request.ContentLength = length;
					request.AllowWriteStreamBuffering = false;
					mRequest = request;
					using (Stream stream = request.GetRequestStream())
						writeBody(stream);
					string answer = ReadAnswer(request);
					ServerReached();
					return answer;
				} catch (WebException ex) {
					HttpWebResponse response = ex.Response as HttpWebResponse;
					if (response != null) {
						// The server answered with an error status; its body says why.
						ServerReached();
						using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
							return reader.ReadToEnd();
					}
					DBG.WARNING(string.Format("WebClientManager::{0} - attempt {1}: {2}", call, attempt + 1, ex.Message));
				} finally {
					mRequest = null;
				}
				if (mTimeoutIncreased)
					timeout *= 2;
			}
			return string.Empty;
		}

		static string ReadAnswer (HttpWebRequest request)
		{
			using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}

		static void ServerReached ()
		{
			if (ConfigManager.Instance.App_Server_Status != ConfigManager.ServerStatus.Online.ToString())
				ConfigManager.Instance.SetAppServerStatus(ConfigManager.ServerStatus.Online);
		}

		static string Flag (bool value)
		{
			return value ? "1" : "0";
		}

		#endregion

		#region Server and client

		/// <summary>The server's addresses and polling times (for HttpConnect.ConfigureServerConfiguration).</summary>
		public string DoGetServerConfiguration (int attempts)
		{
			return Call("getserverconfiguration", attempts, Fields());
		}

		/// <summary>
		/// Asks the server for its state. True when the server is offline — unreachable or in
		/// maintenance — which is how the client's status poller reads the answer (as "isOffline").
		/// </summary>
		public bool DoIsOnline ()
		{
			ResponseParser parser = new ResponseParser(Call("isonline", 1, Fields()));
			return !(parser.isValidStatus() && parser.getResult() == "online");
		}

		/// <summary>Registers this client; the answer carries its OAuth consumer key and secret.</summary>
		public string DoRegisterClient (int attempts)
		{
			return Call("registerclient", attempts, Fields("client", "Gartelix Share"));
		}

		#endregion

		#region Accounts and sign-in

		public string DoCreateNewUser (string userName, string firstName, string lastName, string email, string password, bool newUser, int attempts)
		{
			return Call("createuser", attempts, Fields("user_name", userName, "first_name", firstName, "last_name", lastName,
				"email", email, "password", password, "new_user", Flag(newUser)));
		}

		/// <summary>Checks a user name or e-mail address and password; the answer names the account (code 218: several accounts).</summary>
		public string DoVerifyLogin (string method, string userName, string password, int attempts)
		{
			return Call("verifylogin", attempts, Fields("method", method, "user_name", userName, "password", password));
		}

		/// <summary>Checks the password again and authorises the request token for the account.</summary>
		public string DoVerifyUsername (string method, string userName, string password, string requestToken, int attempts, bool autoLogin)
		{
			return Call("verifyusername", attempts, Fields("method", method, "user_name", userName, "password", password,
				"request_token", requestToken, "auto_login", Flag(autoLogin)));
		}

		/// <summary>Sends (again) the confirmation of an account's e-mail address.</summary>
		public string DoSendConfirmation (string email, int attempts)
		{
			return Call("sendconfirmation", attempts, Fields("email", email));
		}

		/// <summary>Whether an address is free ("result": "true"/"false") and, when taken, confirmed ("verified").</summary>
		public string DoVerifyEmail (string email, int attempts)
		{
			return Call("verifyemail", attempts, Fields("email", email));
		}

		/// <summary>A new OAuth request token of this client; false when the server gives none.</summary>
		public bool DoGenerateRequestTokens (out string requestToken, out string requestTokenSecret, int attempts)
		{
			ResponseParser parser = new ResponseParser(Call("requesttoken", attempts, Fields(), string.Empty, string.Empty));
			requestToken = parser.isValidStatus() ? parser.GetString("oauth_token") : string.Empty;
			requestTokenSecret = parser.isValidStatus() ? parser.GetString("oauth_token_secret") : string.Empty;
			return !string.IsNullOrEmpty(requestToken) && !string.IsNullOrEmpty(requestTokenSecret);
		}

		/// <summary>
		/// Trades an authorised request token for the user's access token and stores the access token
		/// and its secret in ConfigManager; false when the server refuses.
		/// </summary>
		public bool DoGenerateAccessTokens (string requestToken, string requestTokenSecret, int attempts)
		{
			ResponseParser parser = new ResponseParser(Call("accesstoken", attempts, Fields(), requestToken, requestTokenSecret));
			if (!parser.isValidStatus())
				return false;
			ConfigManager.Instance.AccessToken = parser.GetString("oauth_token");
			ConfigManager.Instance.AccessTokenSecret = parser.GetString("oauth_token_secret");
			return !string.IsNullOrEmpty(ConfigManager.Instance.AccessToken);
		}

		/// <summary>A user's names, e-mail addresses and picture.</summary>
		public string DoGetUserInformationFromServer (string userName, int attempts)
		{
			return Call("getuserinfo", attempts, Fields("user_name", userName));
		}

		/// <summary>Changes the signed-in user's names (and adds an e-mail address when one is given).</summary>
		public string DoModifyUser (string userName, string firstName, string lastName, string email, int attempts)
		{
			return Call("modifyuser", attempts, Fields("user_name", userName, "first_name", firstName, "last_name", lastName, "email", email));
		}

		/// <summary>The account's plan: serial number, creation date, status and storage.</summary>
		public string DoGetAccountInfo (string userName, int attempts)
		{
			return Call("getaccountinfo", attempts, Fields("user_name", userName));
		}

		public string DoCreateSubscriptionPlan (string userName, string license, int attempts)
		{
			return Call("createsubscriptionplan", attempts, Fields("user_name", userName, "license", license));
		}

		public string DoModifySubscriptionPlan (string userName, string oldLicense, string newLicense, int attempts)
		{
			return Call("modifysubscriptionplan", attempts, Fields("user_name", userName, "old_license", oldLicense, "license", newLicense));
		}

		public string DoDeleteSubscriptionPlan (string userName, string license, int attempts)
		{
			return Call("deletesubscriptionplan", attempts, Fields("user_name", userName, "license", license));
		}

		/// <summary>The addresses of a web-mail account's address book (the password comes encrypted).</summary>
		public string DoGetEmailContacts (string email, string encryptedPassword, int attempts)
		{
			return Call("getemailcontacts", attempts, Fields("email", email, "password", encryptedPassword));
		}

		#endregion

		#region Shares

		/// <summary>
		/// Creates a share of the signed-in user and invites the addresses (comma-separated). An
		/// existing share of that name answers code 302, unless updateExisting is set: then the new
		/// addresses are invited too and a given permission or public flag replaces the old one.
		/// </summary>
		public string DoCreateShare (string email, string shareName, string description, string inviteEmails, string subject, string message,
			string sharePermission, string isPublic, int sendCopy, string providerType, string planRules, string planDefinition,
			bool notifyInvitees, bool updateExisting, int attempts)
		{
			return Call("createshare", attempts, Fields("email", email, "share_name", shareName, "description", description,
				"invite_emails", inviteEmails, "subject", subject, "message", message, "share_perm", sharePermission,
				"is_public", isPublic, "send_copy", sendCopy.ToString(CultureInfo.InvariantCulture), "provider_type", providerType,
				"plan_rules", planRules, "plan_def", planDefinition, "notify", Flag(notifyInvitees), "update", Flag(updateExisting)));
		}

		/// <summary>Invites more addresses to an existing share of the signed-in user.</summary>
		public string DoCreateShare (string email, string shareName, string description, string inviteEmails, string subject, string message)
		{
			return DoCreateShare(email, shareName, description, inviteEmails, subject, message, string.Empty, string.Empty,
				0, string.Empty, string.Empty, string.Empty, true, true, (int)SharingEnvironment.Auto);
		}

		/// <summary>Changes the permission ("1"/"3") and public flag of an existing share of the signed-in user.</summary>
		public string DoCreateShare (string email, string shareName, string description, string inviteEmails, string subject, string message,
			string sharePermission, string isPublic)
		{
			return DoCreateShare(email, shareName, description, inviteEmails, subject, message, sharePermission, isPublic,
				0, string.Empty, string.Empty, string.Empty, false, true, (int)SharingEnvironment.Auto);
		}

		/// <summary>The summary of one share, with its recipients (code 301: no such share).</summary>
		public string DoGetShareSummary (string owner, string shareName, int attempts)
		{
			return Call("getsharesummary", attempts, Fields("owner", owner, "share_name", shareName));
		}

		/// <summary>
		/// The signed-in user's shares: own ones (ownShares), those that invite the user (invited), those
		/// the user joined (joined); withRecipients adds each share's recipients.
		/// </summary>
		public string DoListMyShares (bool ownShares, bool invited, bool joined, int withRecipients, int attempts)
		{
			return Call("listmyshares", attempts, Fields("own", Flag(ownShares), "invited", Flag(invited), "joined", Flag(joined),
				"recipients", withRecipients.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>
		/// The shares the signed-in user may see of the user with this name or e-mail address; unless
		/// ownerOnly, also the shares that invite that address (auto_join "1" when not joined yet).
		/// </summary>
		public string DoSummarizeShares (string userNameOrEmail, bool ownerOnly, int attempts)
		{
			return Call("summarizeshares", attempts, Fields("user", userNameOrEmail, "owner_only", Flag(ownerOnly)));
		}

		/// <summary>The news topics of the shares the signed-in user owns or joined (all when shareName is empty).</summary>
		public string DoSummarizeShareFeeds (string shareName, int attempts)
		{
			return Call("summarizesharefeeds", attempts, Fields("share_name", shareName));
		}

		/// <summary>The settings and invited addresses of a share of the signed-in user.</summary>
		public string DoGetShareDetails (string shareName, int attempts)
		{
			return Call("getsharedetails", attempts, Fields("share_name", shareName));
		}

		/// <summary>The recipients of a share with their join and invitation times.</summary>
		public string DoGetShareInvitationInfo (string owner, string shareName, int attempts)
		{
			return Call("getshareinvitationinfo", attempts, Fields("owner", owner, "share_name", shareName));
		}

		/// <summary>Removes addresses (comma-separated) from a share of the signed-in user; notify 1 tells them.</summary>
		public string DoRemoveMember (string shareName, string emails, int notify, int attempts)
		{
			return Call("removemember", attempts, Fields("share_name", shareName, "emails", emails, "notify", notify.ToString(CultureInfo.InvariantCulture)));
		}

		/// <summary>Takes an address off a share: its owner removing a recipient, or the invitee declining.</summary>
		public string DoDeclineInvitation (string owner, string shareName, string email)
		{
			return Call("declineinvitation", (int)SharingEnvironment.Auto, Fields("owner", owner, "share_name", shareName, "email", email));
		}

		/// <summary>Joins (httpMethod "POST") or leaves ("DELETE") the shares of a subscription request (ResponseParser.getSubscriptionObject).</summary>
		public string DoUpdateSubscription (string httpMethod, string userName, string emails, string request, int attempts)
		{
			return Call("updatesubscription", attempts, Fields("method", httpMethod, "user_name", userName, "emails", emails, "request", request));
		}

		#endregion
	}
}
