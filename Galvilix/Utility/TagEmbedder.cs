using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>
	/// Writes a share item's tags, rating, title and comments into a JPEG's EXIF fields (the
	/// Windows XP keyword/title/comment fields and the rating field). Each call returns false when
	/// the file is not a JPEG or can't be rewritten.
	/// </summary>
	public static class TagEmbedder
	{
		private const int XP_TITLE = 0x9C9B;
		private const int XP_COMMENT = 0x9C9C;
		private const int XP_KEYWORDS = 0x9C9E;
		private const int RATING = 0x4746;

		/// <summary>Adds a keyword to the ones the file has.</summary>
		public static bool WriteKeywordJPEG(string file, string tag)
		{
			return Rewrite(file, delegate(Image image)
			{
				string keywords = ReadText(image, XP_KEYWORDS);
				foreach (string existing in keywords.Split(';'))
				{
					if (string.Equals(existing.Trim(), tag, StringComparison.OrdinalIgnoreCase))
					{
						return;
					}
				}
				SetText(image, XP_KEYWORDS, keywords.Length == 0 ? tag : keywords + ";" + tag);
			});
		}

		public static bool WriteRatingJPEG(string file, string rating)
		{
			double stars;
			if (!double.TryParse(rating, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out stars))
			{
				return false;
			}
			return Rewrite(file, delegate(Image image)
			{
				SetItem(image, RATING, 3, BitConverter.GetBytes((short)Math.Round(stars)));
			});
		}

		public static bool WriteTitleJPEG(string file, string title)
		{
			return Rewrite(file, delegate(Image image) { SetText(image, XP_TITLE, title); });
		}

		public static bool WriteCommentsJPEG(string file, string comments)
		{
			return Rewrite(file, delegate(Image image) { SetText(image, XP_COMMENT, comments); });
		}

		private delegate void Change(Image image);

		private static bool Rewrite(string file, Change change)
		{
			string temp = file + ".tag";
			try
			{
				using (Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file))))
				{
					if (!image.RawFormat.Equals(ImageFormat.Jpeg))
					{
						return false;
					}
					change(image);
					image.Save(temp, ImageFormat.Jpeg);
				}
				File.Delete(file);
				File.Move(temp, file);
				return true;
			}
			catch (Exception)
			{
				if (File.Exists(temp))
				{
					File.Delete(temp);
				}
				return false;
			}
		}

		private static string ReadText(Image image, int id)
		{
			foreach (PropertyItem item in image.PropertyItems)
			{
				if (item.Id == id)
				{
					return Encoding.Unicode.GetString(item.Value).TrimEnd('\0');
				}
			}
			return string.Empty;
		}

		private static void SetText(Image image, int id, string text)
		{
			SetItem(image, id, 1, Encoding.Unicode.GetBytes((text ?? string.Empty) + "\0"));
		}

		private static void SetItem(Image image, int id, short type, byte[] value)
		{
			PropertyItem item = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
			item.Id = id;
			item.Type = type;
			item.Len = value.Length;
			item.Value = value;
			image.SetPropertyItem(item);
		}
	}
}
