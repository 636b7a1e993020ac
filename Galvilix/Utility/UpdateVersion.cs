using System;

namespace Galvilix.Utility
{
	/// <summary>A version offered by the update service.</summary>
	public class UpdateVersionItem
	{
		public string URL { get; set; }
		/// <summary>"True" when URL is the installer itself, "False" when it is the page that offers it.</summary>
		public string DirectDownload { get; set; }
		public string Version { get; set; }
		public string Description { get; set; }
	}
}
