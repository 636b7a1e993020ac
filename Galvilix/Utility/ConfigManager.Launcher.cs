using System;

namespace Galvilix.Utility
{
	public sealed partial class ConfigManager
	{
		/// <summary>
		/// The plan of the last share invitation (a .gartelix file) that the launcher was given, such
		/// as "rss/{user}/{share}". The launcher sets it and the client, another process, reads it, so
		/// it is kept in the user's Local settings.
		/// </summary>
		public string AutoSubscriptionPlan {
			get { return GetSettingStr(ConfigFile.Local, "AutoShare", "AutoSubscriptionPlan", string.Empty); }
			set { SaveSettingStr(ConfigFile.Local, "AutoShare", "AutoSubscriptionPlan", value); }
		}
	}
}
