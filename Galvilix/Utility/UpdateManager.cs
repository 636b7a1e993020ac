using System;
using System.Configuration;
using System.Net;
using System.Reflection;
using System.Xml;
using Microsoft.Win32;

namespace Galvilix.Utility
{
	/// <summary>
	/// Asks the update service whether a newer version of the product is offered. The service
	/// (setting "UpdateServiceUrl") serves update/manifest.xml:
	/// &lt;update&gt;&lt;version/&gt;&lt;url/&gt;&lt;directDownload/&gt;&lt;description/&gt;&lt;/update&gt;,
	/// where url (absolute, or relative to the service) is the installer when directDownload is
	/// True, else the page that offers it.
	/// </summary>
	public class UpdateManager
	{
		UpdateVersionItem mUpdateVersion = new UpdateVersionItem();

		/// <summary>The version offered by the last HasUpdates.</summary>
		public UpdateVersionItem UpdateVersion {
			get { return mUpdateVersion; }
		}

		/// <summary>
		/// The installed version: the value "ProductVersion" that the installer writes under
		/// HKLM\{Gartelix.RegistryBase}, else the version of the running program.
		/// </summary>
		public static Version InstalledVersion {
			get {
				try {
					using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"] ?? "")) {
						string value = key != null ? key.GetValue("ProductVersion") as string : null;
						if (!string.IsNullOrEmpty(value))
							return new Version(value);
					}
				} catch (Exception e) {
					DBG.WARNING("UpdateManager: no installed version in the registry: " + e.Message);
				}
				return Assembly.GetEntryAssembly().GetName().Version;
			}
		}

		/// <summary>True when the service offers a version newer than the installed one; it then fills UpdateVersion.</summary>
		public bool HasUpdates ()
		{
			Uri service = new Uri(ConfigurationManager.AppSettings["UpdateServiceUrl"].TrimEnd('/') + "/");
			Uri manifest = new Uri(service, "update/manifest.xml");
			DBG.INFO("UpdateManager: asking " + manifest);

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			using (WebClient client = new WebClient())
				doc.LoadXml(client.DownloadString(manifest));
			XmlElement root = doc.DocumentElement;

			Version offered = new Version(root["version"].InnerText.Trim());
			Version installed = InstalledVersion;
			if (offered <= installed) {
				DBG.INFO("UpdateManager: no update; offered version " + offered + ", installed version " + installed);
				return false;
			}
			mUpdateVersion.Version = offered.ToString();
			mUpdateVersion.URL = new Uri(service, root["url"].InnerText.Trim()).ToString();
			mUpdateVersion.DirectDownload = root["directDownload"] != null ? bool.Parse(root["directDownload"].InnerText.Trim()).ToString() : bool.FalseString;
			mUpdateVersion.Description = root["description"] != null ? root["description"].InnerText.Trim() : string.Empty;
			DBG.INFO("UpdateManager: version " + offered + " offered (installed " + installed + ") at " + mUpdateVersion.URL);
			return true;
		}
	}
}
