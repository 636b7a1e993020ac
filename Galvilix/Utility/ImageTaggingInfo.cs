using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace Galvilix.Utility
{
	/// <summary>
	/// The keywords, title and comments written into a JPEG (its Windows XP keyword, title and
	/// comment fields, the ones TagEmbedder writes). A file that can't be read has none.
	/// </summary>
	public class ImageTaggingInfo
	{
		private const int XP_TITLE = 0x9C9B;
		private const int XP_COMMENT = 0x9C9C;
		private const int XP_KEYWORDS = 0x9C9E;

		public string Keywords;
		public string Title;
		public string Comments;

		public ImageTaggingInfo (string file)
		{
			try {
				using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
				using (Image image = Image.FromStream(fs, false, false)) {
					Keywords = ReadText(image, XP_KEYWORDS);
					Title = ReadText(image, XP_TITLE);
					Comments = ReadText(image, XP_COMMENT);
				}
			} catch (Exception e) {
				DBG.INFO("ImageTaggingInfo - " + file + ": " + e.Message);
			}
		}

		public bool HasTagInformation {
			get { return !string.IsNullOrEmpty(Keywords) || !string.IsNullOrEmpty(Title) || !string.IsNullOrEmpty(Comments); }
		}

		static string ReadText (Image image, int id)
		{
			if (Array.IndexOf(image.PropertyIdList, id) < 0)
				return null;
			PropertyItem item = image.GetPropertyItem(id);
			return Encoding.Unicode.GetString(item.Value).TrimEnd('\0');
		}
	}
}
