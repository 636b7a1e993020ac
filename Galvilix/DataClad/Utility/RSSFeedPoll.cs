using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Galvilix.DataClad.DataAccess;
using Galvilix.Utility;

namespace Galvilix.DataClad.Utility
{
	/// <summary>
	/// Reads a share's feed and keeps the items a subscription still has to download: not the
	/// user's own uploads, not already received (the manifest has the file with the item's publish
	/// time), and passing the plan's filter (photo/video kinds, tags, rating, count).
	/// </summary>
	public class RSSFeedPoll
	{
		private readonly Queue<RssItem> mItems = new Queue<RssItem>();
		private bool mAlreadyExists;

		/// <summary>True when the last feed read had items (the share exists and has files).</summary>
		public bool AlreadyExists
		{
			get { return mAlreadyExists; }
		}

		public void GetNewRssItems(string url, string downloadFolder, IManifest manifest, Hashtable filter, bool fromSharePage)
		{
			mItems.Clear();
			RssFeed feed = RssReader.GetFeed(url);
			mAlreadyExists = feed.Items.Count > 0;
			string user = ConfigManager.Instance.UserName;
			int photoCount = 0;
			int maxPhotos = FilterInt(filter, "PhotoCount", int.MaxValue);
			foreach (RssItem item in feed.Items)
			{
				if (!string.IsNullOrEmpty(user) && string.Equals(item.Uploader, user, StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				DateTime pubDate = DateTime.Parse(item.Pubdate, CultureInfo.InvariantCulture);
				if (manifest != null && manifest.InstanceExists(Uri.UnescapeDataString(item.Title), pubDate))
				{
					continue;
				}
				if (!PassesFilter(item, filter))
				{
					continue;
				}
				if (++photoCount > maxPhotos)
				{
					break;
				}
				mItems.Enqueue(item);
			}
		}

		private static bool Enabled(Hashtable filter, string key)
		{
			return filter != null && string.Equals(filter[key + "Enable"] as string, bool.TrueString, StringComparison.OrdinalIgnoreCase);
		}

		private static int FilterInt(Hashtable filter, string key, int defaultValue)
		{
			int value;
			return Enabled(filter, key) && int.TryParse(filter[key] as string, out value) ? value : defaultValue;
		}

		/// <summary>The enabled photo filters: file extensions, tags (any of them) and the lowest rating.</summary>
		private static bool PassesFilter(RssItem item, Hashtable filter)
		{
			if (Enabled(filter, "PhotoFileExtension"))
			{
				string[] kinds = ((string)filter["PhotoFileExtension"]).Split(new char[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (kinds.Length > 0 && !ProcessingRulesHelper.MatchesAny(item.Title, kinds))
				{
					return false;
				}
			}
			if (Enabled(filter, "PhotoTags"))
			{
				string[] wanted = TaggingHelper.ParseTags(filter["PhotoTags"] as string);
				string[] tags = TaggingHelper.ParseTags(item.Tags);
				if (wanted.Length > 0 && Array.Find(wanted, delegate(string w) { return Array.Exists(tags, delegate(string t) { return string.Equals(t, w, StringComparison.OrdinalIgnoreCase); }); }) == null)
				{
					return false;
				}
			}
			if (Enabled(filter, "PhotoStarRating"))
			{
				double lowest, rating;
				if (double.TryParse(filter["PhotoStarRating"] as string, NumberStyles.Float, CultureInfo.InvariantCulture, out lowest) &&
					(!double.TryParse(item.Ratings, NumberStyles.Float, CultureInfo.InvariantCulture, out rating) || rating < lowest))
				{
					return false;
				}
			}
			return true;
		}

		public bool HasItemsRemaining()
		{
			return mItems.Count > 0;
		}

		public RssItem GetNextRssItem()
		{
			return mItems.Dequeue();
		}
	}
}
