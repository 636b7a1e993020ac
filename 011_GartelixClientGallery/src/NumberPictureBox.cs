/*
 * Draws a round numeric badge: a gray ellipse with the control's Tag text centred on it in white
 * bold, falling back to "0" when Tag is null. Any exception while painting is logged through
 * DBG.ERROR instead of propagating.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    public class NumberPictureBox : PictureBox
    {
        public NumberPictureBox()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                base.OnPaint(pe);
                var mytag = "0";
                if (Tag != null)
                {
                    // A Tag that is not a string makes this cast throw, so the catch logs the
                    // error and the badge is not drawn.
                    mytag = (string)Tag;
                }
                pe.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                // Inset 2 px from the top and 3 px from the bottom, e.g. Height 30 gives an
                // ellipse spanning y 2 to 27.
                Rectangle p = new Rectangle(0, 2, Width, Height - 5);
                pe.Graphics.FillEllipse(Brushes.Gray, p);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                Font font = new Font(SystemFonts.DialogFont.FontFamily, 10, FontStyle.Bold);                
                pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                pe.Graphics.DrawString(mytag, font, Brushes.White, p, stringFormat);
                font.Dispose();
                stringFormat.Dispose();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
            
        }
    }
}
