using System;

namespace Galvilix.Utility
{
	/// <summary>What a finished download tells the client: the share, the local file and the feed item.</summary>
	[Serializable]
	public class DownloadNotifyParam
	{
		public string ShareName;
		public string ShareOwner;
		public string FileLocalPath;
		public string FileUrl;
		public string MetaTimeStamp;
		public object Msg;
		/// <summary>The gallery's cache picture of the file, set by the client.</summary>
		public string FileCachePath;

		/// <summary>The feed item's time (MetaTimeStamp).</summary>
		public string Timestamp
		{
			get { return MetaTimeStamp; }
		}

		public DownloadNotifyParam(string shareName, string shareOwner, string fileLocalPath, string fileUrl, string metaTimeStamp, object msg)
		{
			ShareName = shareName;
			ShareOwner = shareOwner;
			FileLocalPath = fileLocalPath;
			FileUrl = fileUrl;
			MetaTimeStamp = metaTimeStamp;
			Msg = msg;
		}
	}
}
