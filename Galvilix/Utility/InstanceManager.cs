using System;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>
	/// The settings of each plan (provider instance), kept in instances\{id}\{id}.xml of the user's
	/// data folder; the id is written in Guid's lower-case form.
	/// </summary>
	public sealed class InstanceManager
	{
		public static readonly InstanceManager Instance = new InstanceManager();

		private InstanceManager()
		{
		}

		/// <summary>The folder holding every plan's folder (created when missing).</summary>
		public string InstancesDir
		{
			get
			{
				string dir = ConfigManager.Instance.AppDataPath("instances");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		/// <summary>A file of the plan's folder.</summary>
		public string PathToInstanceFile(string instanceId, string file)
		{
			string id = new Guid(instanceId).ToString();
			return Path.Combine(Path.Combine(InstancesDir, id), file);
		}

		public string PathToSettings(string instanceId)
		{
			return PathToInstanceFile(instanceId, new Guid(instanceId).ToString() + ".xml");
		}

		public Settings GetSettings(string instanceId)
		{
			return new Settings(instanceId, PathToSettings(instanceId));
		}

		public string GetSettingStr(string instanceId, string section, string key, string defaultValue)
		{
			return GetSettings(instanceId).GetSettingStr(section, key, defaultValue);
		}

		public void SaveSettingStr(string instanceId, string section, string key, string value)
		{
			GetSettings(instanceId).SaveSettingStr(section, key, value);
		}
	}
}
