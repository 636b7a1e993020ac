using System;
using System.Collections.Generic;

namespace Galvilix.Utility
{
	// The news items of the gallery server's feeds. Each feed item carries its news as JSON in a
	// <gartelix:cdata> element; the keys are the field names below. Event codes the server sends:
	// 311 invited to a share, 331 joined, 332 left, 341 comment, 342 tag, 343 rating, 352 photo added,
	// 353 video added (share and user news); 501 name changed, 502 e-mail added, 503 e-mail removed
	// (account news).

	/// <summary>A share's activity: who did what to which file.</summary>
	public class ShareFeed
	{
		public int FeedId;
		public int EventCode;
		/// <summary>The event's text, such as a comment's words or a tag.</summary>
		public string EventData;
		public string ShareOwner;
		public string ShareName;
		/// <summary>The user who caused the event.</summary>
		public string FeedUser;
		/// <summary>The file's name.</summary>
		public string Target;
		/// <summary>The address that shows the event on the gallery site.</summary>
		public string TargetLink;
		public string ThumbUrl;
		public string NewsText;
		/// <summary>Unix seconds.</summary>
		public long TimeStamp;
		public int IsProcessed;

		/// <summary>The same event as user news (an invitation shown in the share list).</summary>
		public ShareUserNews GetShareUserNewsObject ()
		{
			ShareUserNews news = new ShareUserNews();
			news.FeedId = FeedId;
			news.EventCode = EventCode;
			news.EventData = EventData;
			news.ShareOwner = ShareOwner;
			news.ShareName = ShareName;
			news.UserName = FeedUser;
			news.NewsText = NewsText;
			news.TimeStamp = TimeStamp;
			news.IsProcessed = IsProcessed;
			return news;
		}
	}

	public class ShareFeedList : List<ShareFeed>
	{
		/// <summary>The object the client locks while it reads and changes the list.</summary>
		public object SyncRoot
		{
			get { return ((System.Collections.ICollection)this).SyncRoot; }
		}
	}

	/// <summary>News for a user: invitations, picture changes.</summary>
	public class ShareUserNews
	{
		public int FeedId;
		public int EventCode;
		public string EventData;
		public string ShareOwner;
		public string ShareName;
		/// <summary>The user the news is about (the inviter of an invitation).</summary>
		public string UserName;
		public string NewsText;
		public string PicURL;
		public string OwnerEmail;
		public long TimeStamp;
		public int IsProcessed;
	}

	/// <summary>News about the user's own account: names, e-mail addresses, plans.</summary>
	public class ShareAccountNews
	{
		public int FeedId;
		public int EventCode;
		public string UserName;
		public string EventData;
		public string NewsText;
		public string FirstName;
		public string LastName;
		public string PlanName;
		public long TimeStamp;
		public int IsProcessed;
	}

	/// <summary>Reads the JSON of a share-status feed item.</summary>
	public class ShareFeedParser
	{
		readonly string mJson;

		public ShareFeedParser (string json)
		{
			mJson = json;
		}

		/// <summary>The item's news, null when the text is no JSON object.</summary>
		public ShareFeed ParseSingleShareFeed ()
		{
			IDictionary<string, object> obj = WebJson.ParseObject(mJson);
			return obj == null ? null : WebJson.ToObject<ShareFeed>(obj);
		}
	}

	/// <summary>Reads the JSON of a user-news feed item (or of an account item about a group plan).</summary>
	public class ShareUserNewsParser
	{
		readonly string mJson;

		public ShareUserNewsParser (string json)
		{
			mJson = json;
		}

		public ShareUserNews ParseUserNews ()
		{
			IDictionary<string, object> obj = WebJson.ParseObject(mJson);
			return obj == null ? null : WebJson.ToObject<ShareUserNews>(obj);
		}
	}

	/// <summary>Reads the JSON of an account-news feed item.</summary>
	public class ShareAccountNewsParser
	{
		readonly string mJson;

		public ShareAccountNewsParser (string json)
		{
			mJson = json;
		}

		public ShareAccountNews ParseAccountNews ()
		{
			IDictionary<string, object> obj = WebJson.ParseObject(mJson);
			return obj == null ? null : WebJson.ToObject<ShareAccountNews>(obj);
		}
	}
}
