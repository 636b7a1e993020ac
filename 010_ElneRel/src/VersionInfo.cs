/*
 * Reads the product version from the local-machine registry key named in the Gartelix.RegistryBase
 * app setting.
 */
using System;
using Microsoft.Win32;
using System.Configuration;

namespace ElneRel
{
	public sealed class VersionInfo
	{
		public VersionInfo()
		{
		}

        // Returns the build version for this application defined in the registry.
        public static String GetBuildVersion()
        {
			String version = null;
			try
			{
				using( RegistryKey regkey = Registry.LocalMachine.OpenSubKey( ConfigurationManager.AppSettings["Gartelix.RegistryBase"] ))
				{
					// A missing key or value gives null, the same result as an exception, which is
					// printed to the console before null is returned.
					if (regkey != null)
					{
						version = (string)regkey.GetValue("ProductVersion");
					}
				}
			}
			catch (Exception)
			{
				version = 
					"unable to open registry key: \\LocalMachine\\" + ConfigurationManager.AppSettings["Gartelix.RegistryBase"];
				Console.WriteLine( version );
				version = null;
			}
			return version;
        }
    }
}
