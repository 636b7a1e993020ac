namespace Galvilix.Utility
{
	/// <summary>
	/// The kinds of news items (ShareFeed.EventCode): the server's codes (see RssNews.cs), and the
	/// client's own items, which the server's codes do not include (welcome, sign-in, share
	/// started or ended, new items of the share's administrator).
	/// </summary>
	public enum ShareFeedEventType
	{
		DEFAULT = 0,
		LOGIN_TO_GALLERY = 1,
		SHARE_START = 2,
		SHARE_END = 3,
		ADMIN_NEW = 4,
		INVITATIONS = 311,
		JOINED = 331,
		UNJOINED = 332,
		COMMENTS = 341,
		TAG = 342,
		FAV = 343,
		USER_UPLOAD = 352,
		USER_NEW = 353
	}
}
