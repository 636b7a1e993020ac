using System;
using System.IO;
using System.Xml;

namespace Galvilix.Utility
{
	/// <summary>
	/// An XML settings file of sections and keys (the same layout ConfigManager keeps):
	/// &lt;settings&gt;&lt;section name=".."&gt;&lt;key name=".."&gt;value&lt;/key&gt;...
	/// Plan settings, the providers registry and the engine's BackMeUp.xml are such files.
	/// </summary>
	[Serializable]
	public class Settings
	{
		private readonly string mName;
		private readonly string mXmlFile;

		/// <summary>Settings kept in a new temporary file.</summary>
		public Settings(string name)
			: this(name, Path.Combine(Path.GetTempPath(), "settings-" + Guid.NewGuid().ToString("N") + ".xml"))
		{
		}

		public Settings(string name, string xmlFile)
		{
			mName = name;
			mXmlFile = xmlFile;
		}

		public string Name
		{
			get { return mName; }
		}

		public string XMLFileName
		{
			get { return mXmlFile; }
		}

		private XmlDocument Load()
		{
			XmlDocument doc = new XmlDocument();
			if (File.Exists(mXmlFile))
			{
				doc.Load(mXmlFile);
			}
			else
			{
				doc.AppendChild(doc.CreateElement("settings"));
			}
			return doc;
		}

		private static XmlElement FindSection(XmlDocument doc, string section)
		{
			foreach (XmlElement e in doc.DocumentElement.SelectNodes("section"))
			{
				if (e.GetAttribute("name") == section)
				{
					return e;
				}
			}
			return null;
		}

		private static XmlElement FindKey(XmlElement section, string key)
		{
			foreach (XmlElement e in section.SelectNodes("key"))
			{
				if (e.GetAttribute("name") == key)
				{
					return e;
				}
			}
			return null;
		}

		public string GetSettingStr(string section, string key, string defaultValue)
		{
			lock (typeof(Settings))
			{
				XmlElement sectionNode = FindSection(Load(), section);
				XmlElement keyNode = sectionNode == null ? null : FindKey(sectionNode, key);
				return keyNode == null ? defaultValue : keyNode.InnerText;
			}
		}

		/// <summary>The key's value as a number, else the default (also when the text is no number).</summary>
		public int GetSettingInt(string section, string key, int defaultValue)
		{
			int value;
			return int.TryParse(GetSettingStr(section, key, null), out value) ? value : defaultValue;
		}

		public void SaveSettingStr(string section, string key, string value)
		{
			lock (typeof(Settings))
			{
				XmlDocument doc = Load();
				XmlElement sectionNode = FindSection(doc, section);
				if (sectionNode == null)
				{
					sectionNode = doc.CreateElement("section");
					sectionNode.SetAttribute("name", section);
					doc.DocumentElement.AppendChild(sectionNode);
				}
				XmlElement keyNode = FindKey(sectionNode, key);
				if (keyNode == null)
				{
					keyNode = doc.CreateElement("key");
					keyNode.SetAttribute("name", key);
					sectionNode.AppendChild(keyNode);
				}
				keyNode.InnerText = value ?? string.Empty;
				string dir = Path.GetDirectoryName(mXmlFile);
				if (!string.IsNullOrEmpty(dir))
				{
					Directory.CreateDirectory(dir);
				}
				doc.Save(mXmlFile);
			}
		}

		/// <summary>The keys and values of a section: [i,0] is a key, [i,1] its value.</summary>
		public string[,] GetSettingAll(string section)
		{
			lock (typeof(Settings))
			{
				XmlElement sectionNode = FindSection(Load(), section);
				if (sectionNode == null)
				{
					return new string[0, 2];
				}
				XmlNodeList keys = sectionNode.SelectNodes("key");
				string[,] all = new string[keys.Count, 2];
				for (int i = 0; i < keys.Count; i++)
				{
					all[i, 0] = ((XmlElement)keys[i]).GetAttribute("name");
					all[i, 1] = keys[i].InnerText;
				}
				return all;
			}
		}

		/// <summary>The names of all sections.</summary>
		public string[] GetSectionNames()
		{
			lock (typeof(Settings))
			{
				XmlNodeList sections = Load().DocumentElement.SelectNodes("section");
				string[] names = new string[sections.Count];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = ((XmlElement)sections[i]).GetAttribute("name");
				}
				return names;
			}
		}
	}
}
