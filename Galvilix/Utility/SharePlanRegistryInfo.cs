using System;
using System.Configuration;
using System.Globalization;
using Microsoft.Win32;

namespace Galvilix.Utility
{
	/// <summary>
	/// Values kept per share plan under HKCU\{registry base}\SharePlans\{plan id}: when its owner's
	/// profile picture was last fetched, and how many new files it has downloaded.
	/// </summary>
	public sealed class SharePlanRegistryInfo
	{
		public static readonly SharePlanRegistryInfo Instance = new SharePlanRegistryInfo();

		private SharePlanRegistryInfo()
		{
		}

		private static string PlanKey(string planId)
		{
			return (ConfigurationManager.AppSettings["Gartelix.RegistryBase"] ?? "Software\\Gartelix") + "\\SharePlans\\" + planId;
		}

		/// <summary>The time (ticks) the plan's profile picture was fetched; 0 when never.</summary>
		public long GetProfilePicTime(string planId)
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PlanKey(planId)))
			{
				long ticks;
				object value = key == null ? null : key.GetValue("ProfilePicTime");
				return value != null && long.TryParse(value.ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks) ? ticks : 0;
			}
		}

		/// <summary>Records how many new files the plan has downloaded (0 once the user has seen them).</summary>
		public void SetFilesDownloaded(int count, string planId)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(PlanKey(planId)))
			{
				key.SetValue("FilesDownloaded", count.ToString(CultureInfo.InvariantCulture));
			}
		}
	}
}
