using System;
using System.Collections;
using System.Collections.Generic;

namespace Galvilix.Utility
{
	/// <summary>
	/// Reads an answer of the gallery server. Every answer is a JSON object with "status" ("ok" or
	/// "fail"), "code" (the server's number as text, "0" on success), "message", and the call's own
	/// keys. An empty or unreadable answer (no server, a broken connection) reads as a failure with
	/// an empty code and message.
	/// </summary>
	public class ResponseParser
	{
		readonly IDictionary<string, object> mRoot;

		/// <summary>A parser with no answer, for building requests (getSubscriptionObject).</summary>
		public ResponseParser ()
		{
		}

		public ResponseParser (string response)
		{
			mRoot = WebJson.ParseObject(response);
		}

		/// <summary>An object of the answer (such as "configuration"), or null.</summary>
		internal IDictionary<string, object> GetObject (string key)
		{
			object value;
			return mRoot != null && mRoot.TryGetValue(key, out value) ? value as IDictionary<string, object> : null;
		}

		/// <summary>A text value of the answer, "" when missing.</summary>
		internal string GetString (string key)
		{
			return WebJson.GetString(mRoot, key) ?? string.Empty;
		}

		string Get (string key)
		{
			return GetString(key);
		}

		public bool isValidStatus ()
		{
			return Get("status") == "ok";
		}

		public string getCode ()
		{
			return Get("code");
		}

		public string getMessage ()
		{
			return Get("message");
		}

		/// <summary>The call's answer in a word, such as "true"/"false" for an e-mail address's availability.</summary>
		public string getResult ()
		{
			return Get("result");
		}

		public bool isVerified ()
		{
			return Get("verified") == "1";
		}

		public string getTimestamp ()
		{
			return Get("timestamp");
		}

		public string getConsumerKey ()
		{
			return Get("consumer_key");
		}

		public string getConsumerSecret ()
		{
			return Get("consumer_secret");
		}

		public string getUserName ()
		{
			return Get("user_name");
		}

		/// <summary>The accounts that share the e-mail address a user signed in with.</summary>
		public string[] getUserNames ()
		{
			return WebJson.ToList<string>(WebJson.GetList(mRoot, "user_names")).ToArray();
		}

		public string getUserFirstName ()
		{
			return Get("first_name");
		}

		public string getUserLastName ()
		{
			return Get("last_name");
		}

		public string[] getEmails ()
		{
			return WebJson.ToList<string>(WebJson.GetList(mRoot, "emails")).ToArray();
		}

		public string getPicURL ()
		{
			return Get("pic_url");
		}

		/// <summary>Unix seconds of the user's last picture change, 0 when none.</summary>
		public long getPicUpdateDate ()
		{
			long value;
			return long.TryParse(Get("pic_update_date"), out value) ? value : 0;
		}

		public string getSerialNumber ()
		{
			return Get("serial_number");
		}

		public string getAccountCreateDate ()
		{
			return Get("account_create_date");
		}

		public string getAccountStatus ()
		{
			return Get("account_status");
		}

		/// <summary>The plan's storage in MB, or "Unlimit".</summary>
		public string getMaxStorage ()
		{
			return Get("max_storage");
		}

		/// <summary>The storage left in bytes, or "Unlimit".</summary>
		public string getAvaliableStorage ()
		{
			return Get("available_storage");
		}

		/// <summary>The shares of the answer (a summary, a user's shares, or a search).</summary>
		public List<ShareSummary> getShareInfo ()
		{
			return WebJson.ToList<ShareSummary>(WebJson.GetList(mRoot, "shares"));
		}

		public List<ShareSummary> getShareSummary ()
		{
			return getShareInfo();
		}

		public List<ShareSummary> getMyShares ()
		{
			return getShareInfo();
		}

		/// <summary>The names of the answer's shares.</summary>
		public string[] getShareList ()
		{
			List<string> names = new List<string>();
			foreach (ShareSummary summary in getShareInfo())
				names.Add(summary.share_name);
			return names.ToArray();
		}

		public ShareDetails getShareDetails ()
		{
			IDictionary<string, object> share = GetObject("share");
			return share == null ? null : WebJson.ToObject<ShareDetails>(share);
		}

		public List<ShareRecipient> getShareRecipients ()
		{
			return WebJson.ToList<ShareRecipient>(WebJson.GetList(mRoot, "recipients"));
		}

		/// <summary>The files of a share's digest; without metadata the comments, tags and ratings stay empty.</summary>
		public List<FileDigest> getFileDigest (bool withMetadata)
		{
			List<FileDigest> files = WebJson.ToList<FileDigest>(WebJson.GetList(mRoot, "files"));
			if (!withMetadata) {
				foreach (FileDigest file in files) {
					file.comments.Clear();
					file.tags.Clear();
					file.ratings.Clear();
				}
			}
			return files;
		}

		public List<EmailContact> getContactList ()
		{
			return WebJson.ToList<EmailContact>(WebJson.GetList(mRoot, "contacts"));
		}

		/// <summary>The news topics of the user's shares (strings).</summary>
		public ArrayList getNewsTopics ()
		{
			return new ArrayList(WebJson.ToList<string>(WebJson.GetList(mRoot, "topics")));
		}

		/// <summary>The request text of DoUpdateSubscription for a list of subscriptions.</summary>
		public string getSubscriptionObject (List<Subscription> subscriptions)
		{
			List<Dictionary<string, object>> items = new List<Dictionary<string, object>>();
			foreach (Subscription subscription in subscriptions) {
				Dictionary<string, object> item = new Dictionary<string, object>();
				item["owner_name"] = subscription.owner_name;
				item["share_names"] = subscription.share_names;
				items.Add(item);
			}
			return WebJson.Serialize(items);
		}
	}
}
