using System;
using System.Configuration;

namespace Galvilix.Utility
{
	/// <summary>
	/// The gallery server's addresses. ServerUrl (the API) is the user's "AutoShareSettings/ServerUrl"
	/// setting, else the program's appSettings "ServerUrl"; DownloadUrl (feeds, pictures) and
	/// ForgetPasswordUrl are what the server's configuration gave, else appSettings of the same name.
	/// </summary>
	public sealed class AutoShareSettingsManager
	{
		public static readonly AutoShareSettingsManager Instance = new AutoShareSettingsManager();

		AutoShareSettingsManager ()
		{
		}

		public string ServerUrl {
			get {
				string url = ConfigManager.Instance.GetSettingStr(ConfigManager.ConfigFile.Client, "AutoShareSettings", "ServerUrl", null);
				if (string.IsNullOrEmpty(url))
					url = ConfigurationManager.AppSettings["ServerUrl"];
				return (url ?? string.Empty).TrimEnd('/');
			}
		}

		public string DownloadUrl {
			get { return ConfigManager.Instance.GetServer("DownloadUrl").TrimEnd('/'); }
		}

		public string ForgetPasswordUrl {
			get { return ConfigManager.Instance.GetServer("ForgetPasswordUrl"); }
		}
	}
}
