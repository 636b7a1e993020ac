using System.Configuration;

namespace Galvilix.Utility
{
	/// <summary>The product's web pages (privacy policy, purchase, ...), opened in the user's browser.</summary>
	public static class Landing
	{
		public enum PageType { PrivacyPolicy, Buy, UpdateToFullVersion, UninstallOffer }

		/// <summary>The page's address: appSettings "Landing.{page}", else {ServerUrl}/landing/{page}.</summary>
		public static string LandingURL (PageType page)
		{
			string url = ConfigurationManager.AppSettings["Landing." + page];
			if (string.IsNullOrEmpty(url))
				url = AutoShareSettingsManager.Instance.ServerUrl + "/landing/" + page.ToString().ToLowerInvariant();
			return url;
		}

		public static void DoRedirectLanding (PageType page)
		{
			InternetBrowser.LaunchBrowser(LandingURL(page));
		}
	}
}
