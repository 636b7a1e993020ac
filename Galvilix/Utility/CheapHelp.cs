using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>Opens the product's help file with the program the system gives its type.</summary>
	public static class CheapHelp
	{
		/// <summary>The help file of the install folder, named by the setting "HelpFile".</summary>
		public static string GetHelpFileName ()
		{
			return ConfigManager.Instance.PathToConfig(ConfigurationManager.AppSettings["HelpFile"] ?? "Help.chm");
		}

		public static void ShowHelp (string file)
		{
			if (!File.Exists(file)) {
				DBG.ERROR("Help file doesn't exist: " + file);
				return;
			}
			try {
				Process.Start(file);
			} catch (Exception e) {
				DBG.ERROR(e.ToString());
			}
		}
	}
}
