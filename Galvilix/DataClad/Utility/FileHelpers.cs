using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Galvilix.DataClad.Utility
{
	/// <summary>The checksum the manifests record: SHA-1 of the file's content, in hex.</summary>
	public static class FileChecksum
	{
		public static string Calculate(string path)
		{
			using (FileStream fs = File.OpenRead(path))
			using (SHA1 sha = SHA1.Create())
			{
				return BitConverter.ToString(sha.ComputeHash(fs)).Replace("-", string.Empty);
			}
		}
	}

	/// <summary>Tags as the gallery feeds give them: one text, separated by commas or semicolons.</summary>
	public static class TaggingHelper
	{
		public static string[] ParseTags(string tags)
		{
			if (string.IsNullOrEmpty(tags))
			{
				return new string[0];
			}
			string[] parts = tags.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < parts.Length; i++)
			{
				parts[i] = parts[i].Trim();
			}
			return parts;
		}
	}

	public static class ShareUtility
	{
		/// <summary>Gives a downloaded file the share item's publish time as its file times.</summary>
		public static void SetPubDate(string path, DateTime pubDate)
		{
			File.SetCreationTime(path, pubDate);
			File.SetLastWriteTime(path, pubDate);
		}

		/// <summary>The share's name from a tree node's text such as "Trip (Creator: bob)".</summary>
		public static string ParseShareName(string nodeText)
		{
			int paren = nodeText.LastIndexOf(" (");
			return (paren > 0 ? nodeText.Substring(0, paren) : nodeText).Trim();
		}
	}

	/// <summary>Makes the screen-size copy of a photo that "screen" resizing uploads.</summary>
	public class ImageResizer
	{
		private const int SCREEN_WIDTH = 1024;
		private const int SCREEN_HEIGHT = 768;

		/// <summary>Writes a JPEG that fits in 1024x768 (a smaller photo keeps its size); false when the photo can't be read.</summary>
		public bool ResizeImageToScreenSize(string src, string dst)
		{
			try
			{
				using (Image image = Image.FromFile(src))
				{
					double scale = Math.Min(1.0, Math.Min((double)SCREEN_WIDTH / image.Width, (double)SCREEN_HEIGHT / image.Height));
					int width = Math.Max(1, (int)(image.Width * scale));
					int height = Math.Max(1, (int)(image.Height * scale));
					using (Bitmap resized = new Bitmap(width, height))
					{
						using (Graphics g = Graphics.FromImage(resized))
						{
							g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
							g.DrawImage(image, 0, 0, width, height);
						}
						resized.Save(dst, ImageFormat.Jpeg);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
