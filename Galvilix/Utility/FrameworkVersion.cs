using Microsoft.Win32;

namespace Galvilix.Utility
{
	/// <summary>Which versions of the .NET Framework the machine has set up.</summary>
	public static class FrameworkVersion
	{
		/// <summary>Whether .NET 3.0 (WPF, which the photo player and screen saver need) is installed.</summary>
		public static bool IsNET30Installed()
		{
			using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\Setup"))
			{
				object install = key == null ? null : key.GetValue("InstallSuccess");
				return install != null && install.ToString() == "1";
			}
		}
	}
}
