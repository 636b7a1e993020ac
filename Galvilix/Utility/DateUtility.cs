using System;
using System.Globalization;

namespace Galvilix.Utility
{
	/// <summary>Dates as the news list shows them: "Today at 04:20 PM", "Yesterday at ...", "Nov 21 at 04:20 PM".</summary>
	public sealed class DateUtility
	{
		public static readonly DateUtility Instance = new DateUtility();

		private DateUtility()
		{
		}

		public string GetDaysFormat(DateTime time)
		{
			string clock = time.ToString("hh:mm tt", CultureInfo.InvariantCulture);
			int days = (DateTime.Now.Date - time.Date).Days;
			if (days == 0)
			{
				return "Today at " + clock;
			}
			if (days == 1)
			{
				return "Yesterday at " + clock;
			}
			return time.ToString("MMM dd", CultureInfo.InvariantCulture) + " at " + clock;
		}
	}
}
