/*
 * A Windows Forms panel that supports a transparent background and, when enabled, draws a centered
 * help string over what the base panel paints. The constructor turns on user painting with double
 * buffering and turns off opacity. OnPaint then draws the text using the control's font, ForeColor
 * and padding.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// This panel of type <see cref="ReflectionImage"/> control that support transparency.
    /// </summary>
    public class ReflectionImageEx : Panel
    {
        /// <summary>
        /// Help text is drawn only while this is true and HelpText is non-empty; neither setter
        /// repaints the control.
        /// </summary>
        private bool _showHelpText = false;

        public bool ShowHelpText
        {
            set { _showHelpText = value; }
            get { return _showHelpText; }
        }

        public string HelpText
        {
            get { return _helpText; }
            set { _helpText = value; }
        }
        private string _helpText = String.Empty;

        public ReflectionImageEx() 
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Opaque stays false so the background is painted and a transparent BackColor can take
            // effect.
            SetStyle(ControlStyles.Opaque, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The base painting runs first, so the text lands on top of it.
            base.OnPaint(pe);

            if(ShowHelpText && !string.IsNullOrEmpty(HelpText))
            {
                // draw the help text if enabled and has some content
                pe.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                pe.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

                Brush fontBrush = new SolidBrush(ForeColor);
                Font f = new Font(Font.FontFamily, Font.Size, Font.Style);
                StringFormat ff = new StringFormat();
                ff.Alignment = StringAlignment.Center;
                ff.LineAlignment = StringAlignment.Center;
                // With Width 200 and Padding 10 on every side, the box starts at x=10 and is 190
                // wide.
                RectangleF r = new RectangleF(Padding.Left, Padding.Top, Width - Padding.Right, Height - Padding.Bottom);
                pe.Graphics.DrawString(HelpText, f, fontBrush, r, ff);
                f.Dispose();
                fontBrush.Dispose();
            }

        }
    }   
}
