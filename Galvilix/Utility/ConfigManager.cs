using System;
using System.Configuration;
using System.IO;
using System.Xml;

namespace Galvilix.Utility
{
	/// <summary>
	/// Singleton access to the product's folders and settings. The install folder holds config\ and
	/// providers\; the user's data lives in ApplicationData\Gartelix\{ProductName}. Settings are kept
	/// per ConfigFile in an XML file of sections and keys in the user's data folder. Other files of this
	/// partial class add the members of each area (account, server, launcher).
	/// </summary>
	public sealed partial class ConfigManager
	{
		public static readonly ConfigManager Instance = new ConfigManager();

		/// <summary>The settings files that GetSettingStr and SaveSettingStr address.</summary>
		public enum ConfigFile { Machine, Reg, Local, User, ConfigUser, Application, App, CLIENT, Client, Private }

		/// <summary>The gallery server's state as the client shows it.</summary>
		public enum ServerStatus { Online, Offline, OfflineMode, Connecting, Disconnecting, Disconnected, NotConnected }

		readonly object mLock = new object();

		ConfigManager () {}

		/// <summary>The folder of the running program.</summary>
		public string InstallDir {
			get { return AppDomain.CurrentDomain.BaseDirectory; }
		}

		/// <summary>"AutoShare", "Sync", "Send" or another product, from the setting "ProductType".</summary>
		public string ProductType {
			get { return ConfigurationManager.AppSettings["ProductType"] ?? "AutoShare"; }
		}

		/// <summary>A file or folder of the install folder, such as config\BackMeUp.xml.</summary>
		public string PathToConfig (string file)
		{
			return Path.Combine(InstallDir, file);
		}

		/// <summary>Gartelix\{ProductName}: the product's folder under ApplicationData.</summary>
		public string GetAppDataSubDir ()
		{
			return Path.Combine("Gartelix", ConfigurationManager.AppSettings["ProductName"] ?? "Gartelix Share");
		}

		/// <summary>A file of the user's data folder (created when missing); "" gives the folder itself.</summary>
		public string AppDataPath (string file)
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), GetAppDataSubDir());
			Directory.CreateDirectory(dir);
			return string.IsNullOrEmpty(file) ? dir : Path.Combine(dir, file);
		}

		public string UserDataDir {
			get { return AppDataPath(""); }
		}

		public string PathToUserData (string file)
		{
			return AppDataPath(file);
		}

		string SettingsFile (ConfigFile file)
		{
			return AppDataPath(file.ToString() + ".settings.xml");
		}

		public string GetSettingStr (ConfigFile file, string section, string key, string defaultValue)
		{
			lock (mLock) {
				string path = SettingsFile(file);
				if (!File.Exists(path))
					return defaultValue;
				XmlDocument doc = new XmlDocument();
				doc.Load(path);
				XmlElement node = (XmlElement)doc.DocumentElement.SelectSingleNode(string.Format("section[@name='{0}']/key[@name='{1}']", section, key));
				return node != null ? node.InnerText : defaultValue;
			}
		}

		public int GetSettingInt (ConfigFile file, string section, string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetSettingStr(file, section, key, null), out value) ? value : defaultValue;
		}

		public void SaveSettingStr (ConfigFile file, string section, string key, string value)
		{
			lock (mLock) {
				string path = SettingsFile(file);
				XmlDocument doc = new XmlDocument();
				if (File.Exists(path))
					doc.Load(path);
				else
					doc.AppendChild(doc.CreateElement("settings"));
				XmlElement sectionNode = (XmlElement)doc.DocumentElement.SelectSingleNode(string.Format("section[@name='{0}']", section));
				if (sectionNode == null) {
					sectionNode = doc.CreateElement("section");
					sectionNode.SetAttribute("name", section);
					doc.DocumentElement.AppendChild(sectionNode);
				}
				XmlElement keyNode = (XmlElement)sectionNode.SelectSingleNode(string.Format("key[@name='{0}']", key));
				if (keyNode == null) {
					keyNode = doc.CreateElement("key");
					keyNode.SetAttribute("name", key);
					sectionNode.AppendChild(keyNode);
				}
				keyNode.InnerText = value ?? "";
				doc.Save(path);
			}
		}
	}
}
