using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Galvilix.DataClad.UI
{
	/// <summary>A picture box that loads an image file scaled to fit a size.</summary>
	public class ImageViewer : PictureBox
	{
		/// <summary>Loads the file scaled (aspect kept) into width x height; Image stays null on failure.</summary>
		public void LoadImage(string file, int width, int height)
		{
			using (FileStream stream = File.OpenRead(file))
			using (Image source = Image.FromStream(stream))
			{
				double scale = Math.Min((double)width / source.Width, (double)height / source.Height);
				int w = Math.Max(1, (int)(source.Width * scale));
				int h = Math.Max(1, (int)(source.Height * scale));
				Bitmap scaled = new Bitmap(width, height);
				using (Graphics g = Graphics.FromImage(scaled))
				{
					g.Clear(Color.Transparent);
					g.DrawImage(source, (width - w) / 2, (height - h) / 2, w, h);
				}
				Image = scaled;
			}
		}
	}
}
