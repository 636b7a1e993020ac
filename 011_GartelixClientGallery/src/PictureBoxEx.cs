/*
 * Provides a PictureBox that can overlay a line of help text on top of its image. The constructor
 * switches on user painting with double buffering and transparent back-colour support. OnPaint
 * first lets the base class draw the image, then draws HelpText centred in ForeColor when
 * ShowHelpText is set and the text is non-empty.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


namespace Gartelix.Client.Gallery
{
    public class PictureBoxEx : PictureBox
    {
        private System.ComponentModel.IContainer components;

        public string ButtonText { get { return mButtonText; } set { mButtonText = value; this.Invalidate(); } }
        private string mButtonText = string.Empty;

        /// <summary>
        /// Neither ShowHelpText nor HelpText invalidates the control, so a change shows only on the
        /// next repaint.
        /// </summary>
        public bool ShowHelpText { get { return _showHelpText; } set { _showHelpText = value; } }
        public string HelpText { get { return _helpText; } set { _helpText = value; } }

        private string _helpText = string.Empty;
        private bool _showHelpText;

        public PictureBoxEx()
        {
            InitializeComponent();
            
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Opaque off lets the background be painted, which a transparent BackColor relies on.
            this.SetStyle(ControlStyles.Opaque, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (ShowHelpText && !string.IsNullOrEmpty(HelpText))
            {
                pe.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                pe.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                Brush brush = new SolidBrush(ForeColor);
                // Built from the control's own Font family, size and style, so the overlay follows
                // whatever Font is set.
                Font font = new Font(Font.FontFamily, Font.Size, Font.Style);
                StringFormat stringFormat = new StringFormat();
                stringFormat.Alignment = StringAlignment.Center;
                stringFormat.LineAlignment = StringAlignment.Center;
                // The whole client area is the layout box, so the text centres on the control both
                // ways.
                RectangleF textRec = new RectangleF(0, 0, this.Width, this.Height);
                pe.Graphics.DrawString(HelpText, font, brush, textRec, stringFormat);
                font.Dispose();
                brush.Dispose();                
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container from InitializeComponent is released only on an explicit
            // dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
