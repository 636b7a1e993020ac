using System;
using System.Collections.Generic;

namespace Galvilix.Utility
{
	/// <summary>Event codes of user news (see RssNews.cs for the server's codes).</summary>
	public enum ShareEventType
	{
		INVITED = 311,
		AVATAR_CHANGED = 321
	}

	/// <summary>Event codes of account news.</summary>
	public enum ACCOUNT_EVENTS
	{
		ACCT_UPDATED_NAME = 501,
		ACCT_ADDED_EMAIL = 502,
		ACCT_REMOVED_EMAIL = 503,
		ACCT_NO_PRIMARY_EMAIL = 504,
		ACCT_ASSIGNED_PERSONAL_PLAN = 505,
		ACCT_ASSIGNED_GROUP_PLAN = 506
	}

	/// <summary>Orders shares by owner, then by share name (both case-insensitive).</summary>
	public class ByUserNameAscendingShareNameAscendingComparer : IComparer<ShareSummary>
	{
		public int Compare(ShareSummary x, ShareSummary y)
		{
			int c = string.Compare(x.user_name, y.user_name, StringComparison.OrdinalIgnoreCase);
			return c != 0 ? c : string.Compare(x.share_name, y.share_name, StringComparison.OrdinalIgnoreCase);
		}
	}
}
