using System;
using System.Configuration;
using System.Net;

namespace Galvilix.Utility
{
	/// <summary>
	/// Tells the vendor's metric address (setting "UpdateMetricURL") which version runs; without
	/// the setting nothing is sent.
	/// </summary>
	public class UpdateMetricManager
	{
		public void Update()
		{
			string url = ConfigurationManager.AppSettings["UpdateMetricURL"];
			if (string.IsNullOrEmpty(url))
			{
				return;
			}
			try
			{
				using (WebClient client = new WebClient())
				{
					client.DownloadString(url + "?version=" + Uri.EscapeDataString(VersionInfo.GetBuildVersion()) +
						"&type=" + Uri.EscapeDataString(VersionInfo.GetBuildType()));
				}
			}
			catch (Exception e)
			{
				DBG.INFO("UpdateMetricManager::Update() - " + e.Message);
			}
		}
	}
}
