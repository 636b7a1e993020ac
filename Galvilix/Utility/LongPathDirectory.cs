using System;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>Folder checks that also take paths longer than MAX_PATH.</summary>
	public static class LongPathDirectory
	{
		public static bool Exists(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}
			if (Directory.Exists(path))
			{
				return true;
			}
			return Environment.OSVersion.Platform == PlatformID.Win32NT && !path.StartsWith(@"\\?\") && Directory.Exists(@"\\?\" + path);
		}
	}
}
