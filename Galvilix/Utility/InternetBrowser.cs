using System;
using System.Diagnostics;

namespace Galvilix.Utility
{
	/// <summary>Opens an address in the user's default web browser.</summary>
	public static class InternetBrowser
	{
		public static void LaunchBrowser (string url)
		{
			try {
				Process.Start(url);
			} catch (Exception e) {
				DBG.ERROR("Unable to open " + url + ": " + e.Message);
			}
		}
	}
}
