using System;

namespace Galvilix.Utility
{
	/// <summary>Which Windows the program runs on (OTHER elsewhere).</summary>
	public static class OSVersion
	{
		public enum OSType { WINDOWSXP, WINDOWSVISTA, WINDOWS7, WINDOWS8, OTHER }

		public static OSType GetOSVersion()
		{
			OperatingSystem os = Environment.OSVersion;
			if (os.Platform != PlatformID.Win32NT)
			{
				return OSType.OTHER;
			}
			if (os.Version.Major == 5)
			{
				return OSType.WINDOWSXP;
			}
			if (os.Version.Major == 6)
			{
				return os.Version.Minor == 0 ? OSType.WINDOWSVISTA : os.Version.Minor == 1 ? OSType.WINDOWS7 : OSType.WINDOWS8;
			}
			return os.Version.Major > 6 ? OSType.WINDOWS8 : OSType.OTHER;
		}
	}
}
