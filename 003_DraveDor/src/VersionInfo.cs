/*
 * Reads the product version string from the configured registry key under HKEY_LOCAL_MACHINE,
 * returning null when the key or value is missing or the registry can't be read; Emit puts it in
 * the log header.
 */
using System;
using System.Configuration;
using Microsoft.Win32;

namespace DraveDor
{
	public sealed class VersionInfo
	{
		public VersionInfo()
		{
		}

		public static string GetBuildVersion()
		{
			string buildVersion = null;
			try {
				using (RegistryKey gartelixKey = Registry.LocalMachine.OpenSubKey(ConfigurationManager.AppSettings["Gartelix.RegistryBase"])) {
					if (gartelixKey != null)
						buildVersion = (string) gartelixKey.GetValue("ProductVersion");
				}
			} catch (Exception) {	// Registry.LocalMachine not accessible; let's not worry about this failure.
				// The failure text goes only to the console, and the method still returns null.
				buildVersion = "unable to open registry key: \\LocalMachine\\" + ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
				Console.WriteLine(buildVersion);
				buildVersion = null;
			}
			return buildVersion;
		}
	}
}
