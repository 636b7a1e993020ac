using System;

namespace Galvilix.Interop
{
	/// <summary>Checks of the system the product runs on.</summary>
	public static class Win32Native
	{
		/// <summary>
		/// Windows XP (NT 5.1) or later, or a Unix system, where the product runs under Mono.
		/// </summary>
		public static bool IsSupportedOS ()
		{
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform == PlatformID.Unix)
				return true;
			return os.Platform == PlatformID.Win32NT && os.Version >= new Version(5, 1);
		}
	}
}
