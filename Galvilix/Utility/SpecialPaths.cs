using System;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>
	/// The named folders that settings and rules write as tokens: [GartelixShare] (the product's
	/// folder of shared photos, in the user's pictures), [ElvaRo] (the client's folder of downloaded
	/// shares, in the user's documents, where the screen saver looks too), [MyPictures],
	/// [CurrentUserFolder], [System].
	/// </summary>
	public static class SpecialPaths
	{
		/// <summary>The path with each known token replaced by its folder.</summary>
		public static string GetSpecialPath(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return path;
			}
			string pictures = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
			if (string.IsNullOrEmpty(pictures))
			{
				pictures = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Pictures");
			}
			string product = Branding.Instance.GetName(Branding.NameType.ProductName);
			if (string.IsNullOrEmpty(product))
			{
				product = "Gartelix Share";
			}
			return path
				.Replace("[ElvaRo]", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), product))
				.Replace("[GartelixShare]", Path.Combine(pictures, product))
				.Replace("[MyPictures]", pictures)
				.Replace("[CurrentUserFolder]", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile))
				.Replace("[System]", Environment.GetFolderPath(Environment.SpecialFolder.System));
		}
	}
}
