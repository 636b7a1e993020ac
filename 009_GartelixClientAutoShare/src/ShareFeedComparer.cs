using System;
using System.Collections;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare {
	/// <summary>Compares ShareFeeds by their TimeStamp</summary>
	public class ShareFeedComparer : IComparer {
		#region Public Methods
		/// <summary>Construct a ShareFeedComparer for ShareFeeds</summary>
		public ShareFeedComparer() { }

		/// <summary>Compare two ShareFeeds by comparing their TimeStamps</summary>
		/// <param name="before">first object to compare</param>
		/// <param name="after">other object to compare</param>
		/// <returns>The value zero if a == b, a value less than zero if a less than b and a value greater than zero if a greater than b</returns>
		public int Compare(object before, object after) {
			// Both arguments must be ShareFeed: any other type fails the cast. A TimeStamp that
			// Convert.ToInt32 cannot turn into an int throws instead of ordering.
			return Convert.ToInt32(((ShareFeed)before).TimeStamp).CompareTo(Convert.ToInt32(((ShareFeed)after).TimeStamp));
		}
		#endregion
	}
}
