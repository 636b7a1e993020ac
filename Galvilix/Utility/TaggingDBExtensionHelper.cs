using System;
using Galvilix.DataClad.DataAccess;

namespace Galvilix.Utility
{
	public enum FileAppType { UNKNOWN, IMAGE, VIDEO }

	/// <summary>Whether a file extension (".jpg") is a picture or a video of the known file types.</summary>
	public static class TaggingDBExtensionHelper
	{
		public static FileAppType GetFileType (string extension)
		{
			string pattern = "*" + extension;
			if (Array.Exists(KnownApplicationsHelper.Instance.GetFileTypes(KnownApplicationsHelper.ImageTypes), delegate(string p) { return string.Equals(p, pattern, StringComparison.OrdinalIgnoreCase); }))
				return FileAppType.IMAGE;
			if (Array.Exists(KnownApplicationsHelper.Instance.GetFileTypes(KnownApplicationsHelper.VideoTypes), delegate(string p) { return string.Equals(p, pattern, StringComparison.OrdinalIgnoreCase); }))
				return FileAppType.VIDEO;
			return FileAppType.UNKNOWN;
		}
	}
}
