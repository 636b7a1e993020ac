using System;
using System.Collections.Generic;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// A sharing circle's job (plan) of the engine: share name, owner and the job's id.
	/// </summary>
	public class ShareJobInfo
	{
		public string ShareName;
		public string ShareOwner;
		public Guid JobGuid;

		public ShareJobInfo(string shareName, string shareOwner, Guid jobGuid)
		{
			ShareName = shareName;
			ShareOwner = shareOwner;
			JobGuid = jobGuid;
		}
	}

	/// <summary>
	/// The engine's sharing circle jobs, found by owner and share name.
	/// </summary>
	public class ShareJobInfoList : List<ShareJobInfo>
	{
		/// <summary>
		/// The job of a share, or Guid.Empty when there is none.
		/// </summary>
		public Guid GetJobGuid(string shareOwner, string shareName)
		{
			lock (this)
			{
				foreach (ShareJobInfo info in this)
				{
					if (string.Compare(info.ShareOwner, shareOwner, true) == 0 && info.ShareName == shareName)
					{
						return info.JobGuid;
					}
				}
			}
			return Guid.Empty;
		}
	}
}
