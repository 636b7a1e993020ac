using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>A small picture of one file in the grid preview's column; the file's path is in FilePath.</summary>
    public class ThumbnailCtrl : PictureBox
    {
        public string FilePath;

        public ThumbnailCtrl(string file)
        {
            FilePath = file;
            this.Size = new Size(120, 90);
            this.SizeMode = PictureBoxSizeMode.Zoom;
            this.TabStop = true;
            try
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                using (Image image = Image.FromStream(fs))
                {
                    this.Image = new Bitmap(image);
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("ThumbnailCtrl - " + file + " " + ex.Message);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.Image != null)
            {
                this.Image.Dispose();
                this.Image = null;
            }
            base.Dispose(disposing);
        }
    }
}
