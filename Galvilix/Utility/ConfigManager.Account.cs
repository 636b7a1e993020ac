using System;
using System.Configuration;
using System.Globalization;

namespace Galvilix.Utility
{
	/// <summary>
	/// The signed-in account and the gallery server's addresses. The user's values (names, e-mails,
	/// OAuth keys, storage figures) persist in the User settings file; the server's addresses are
	/// what the server's configuration call last gave (HttpConnect.ConfigureServerConfiguration),
	/// falling back to the program's appSettings.
	/// </summary>
	public sealed partial class ConfigManager
	{
		const string AccountSection = "Account";
		const string ServerSection = "ServerConfiguration";

		string mAppServerStatus = ServerStatus.Online.ToString();

		string GetAccount (string key)
		{
			return GetSettingStr(ConfigFile.User, AccountSection, key, string.Empty);
		}

		void SetAccount (string key, string value)
		{
			SaveSettingStr(ConfigFile.User, AccountSection, key, value ?? string.Empty);
		}

		/// <summary>A server value: the one the server's configuration gave, else appSettings[key], else "".</summary>
		internal string GetServer (string key)
		{
			string value = GetSettingStr(ConfigFile.Application, ServerSection, key, null);
			if (string.IsNullOrEmpty(value))
				value = ConfigurationManager.AppSettings[key];
			return value ?? string.Empty;
		}

		internal void SetServer (string key, string value)
		{
			SaveSettingStr(ConfigFile.Application, ServerSection, key, value ?? string.Empty);
		}

		public string UserName { get { return GetAccount("UserName"); } set { SetAccount("UserName", value); } }
		public string FirstName { get { return GetAccount("FirstName"); } set { SetAccount("FirstName", value); } }
		public string LastName { get { return GetAccount("LastName"); } set { SetAccount("LastName", value); } }

		/// <summary>The account's e-mail addresses, comma-separated without spaces.</summary>
		public string ClientEmail { get { return GetAccount("ClientEmail"); } set { SetAccount("ClientEmail", value); } }

		/// <summary>Every address of the account, comma-separated; ClientEmail until set on its own.</summary>
		public string ClientEmailAll {
			get {
				string value = GetAccount("ClientEmailAll");
				return string.IsNullOrEmpty(value) ? ClientEmail : value;
			}
			set { SetAccount("ClientEmailAll", value); }
		}

		/// <summary>Further addresses linked to the account, comma-separated.</summary>
		public string EmailList { get { return GetAccount("EmailList"); } set { SetAccount("EmailList", value); } }

		public string ConsumerKey { get { return GetAccount("ConsumerKey"); } set { SetAccount("ConsumerKey", value); } }
		public string ConsumerSecret { get { return GetAccount("ConsumerSecret"); } set { SetAccount("ConsumerSecret", value); } }
		public string AccessToken { get { return GetAccount("AccessToken"); } set { SetAccount("AccessToken", value); } }
		public string AccessTokenSecret { get { return GetAccount("AccessTokenSecret"); } set { SetAccount("AccessTokenSecret", value); } }

		public string ProductKey { get { return GetAccount("ProductKey"); } set { SetAccount("ProductKey", value); } }
		public string Account_Create_Date { get { return GetAccount("AccountCreateDate"); } set { SetAccount("AccountCreateDate", value); } }
		public string Account_Status { get { return GetAccount("AccountStatus"); } set { SetAccount("AccountStatus", value); } }

		public bool EmailVerify { get { return GetAccount("EmailVerify") == bool.TrueString; } set { SetAccount("EmailVerify", value.ToString()); } }
		public bool UnlimitSpace { get { return GetAccount("UnlimitSpace") == bool.TrueString; } set { SetAccount("UnlimitSpace", value.ToString()); } }
		public bool AutoSubscription { get { return GetAccount("AutoSubscription") == bool.TrueString; } set { SetAccount("AutoSubscription", value.ToString()); } }

		/// <summary>The plan's storage in bytes.</summary>
		public ulong MaxStorage { get { return GetUlong("MaxStorage"); } set { SetAccount("MaxStorage", value.ToString(CultureInfo.InvariantCulture)); } }
		public ulong AvailableStorage { get { return GetUlong("AvailableStorage"); } set { SetAccount("AvailableStorage", value.ToString(CultureInfo.InvariantCulture)); } }

		ulong GetUlong (string key)
		{
			ulong value;
			return ulong.TryParse(GetAccount(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>A user is signed in when the user name and both access-token values are stored.</summary>
		public bool IsValidUser ()
		{
			return !string.IsNullOrEmpty(UserName) && !string.IsNullOrEmpty(AccessToken) && !string.IsNullOrEmpty(AccessTokenSecret);
		}

		/// <summary>The server's state as last seen ("Online", "Offline", …); kept for this process only.</summary>
		public string App_Server_Status {
			get { return mAppServerStatus; }
		}

		public void SetAppServerStatus (ServerStatus status)
		{
			mAppServerStatus = status.ToString();
		}

		/// <summary>The gallery web site (file, thumbnail and avatar addresses start here).</summary>
		public string Gallery_Base_Url { get { return GetServer("Gallery_Base_Url"); } set { SetServer("Gallery_Base_Url", value); } }

		/// <summary>Feed of the user's shares' news; the poller appends "/user name".</summary>
		public string User_ShareFeed_Rss_Url { get { return GetServer("User_ShareFeed_Rss_Url"); } }
		public string User_News_Base_Url { get { return GetServer("User_News_Base_Url"); } }
		public string Account_News_Base_Url { get { return GetServer("Account_News_Base_Url"); } }
		public string User_News_Base_Topic { get { return GetServer("User_News_Base_Topic"); } }
		public string Account_News_Base_Topic { get { return GetServer("Account_News_Base_Topic"); } }
		public string XMPP_Server { get { return GetServer("XMPP_Server"); } }
		public string XMPP_Domain { get { return GetServer("XMPP_Domain"); } }

		/// <summary>Polling interval of the share-status feed in milliseconds (0: the poller's default).</summary>
		public int Rss_ShareStatus_PollingTime { get { return GetServerInt("Rss_ShareStatus_PollingTime"); } }
		public int Rss_NewsFeed_PollingTime { get { return GetServerInt("Rss_NewsFeed_PollingTime"); } }

		int GetServerInt (string key)
		{
			int value;
			return int.TryParse(GetServer(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}
	}
}
