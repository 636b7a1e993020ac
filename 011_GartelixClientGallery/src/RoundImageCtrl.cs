using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gartelix.Client.Gallery
{
    public class RoundImageCtrl : System.Windows.Forms.ScrollableControl
    {
        System.Drawing.Image _image = null;
        public System.Drawing.Image Image
        {
            get { return _image; }
            set { _image = value; this.Invalidate(); }
        }

        int _imageLeft = 5;
        public int ImageLeft
        {
            get { return _imageLeft; }
            set { _imageLeft = value; this.Invalidate(); }
        }

        int _imageTop = 5;
        public int ImageTop
        {
            get { return _imageTop; }
            set { _imageTop = value; this.Invalidate(); }
        }

        Color _borderColor = Color.White;
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        float _borderWidth = 1;
        public float BorderWidth
        {
            get { return _borderWidth; }
            set { _borderWidth = value; this.Invalidate(); }
        }

        int _imageWidth = 50;
        public int ImageWidth
        {
            get { return _imageWidth; }
            set { _imageWidth = value; this.Invalidate(); }
        }

        int _imageHeight = 50;
        public int ImageHeight
        {
            get { return _imageHeight; }
            set { _imageHeight = value; this.Invalidate(); }
        }

        Color _fillColor = Color.Black;
        public Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; this.Invalidate(); }
        }

        int _cornerRadius = 15;
        public int CornerRadius
        {
            get { return _cornerRadius; }
            set { _cornerRadius = value; this.Invalidate(); }
        }

        int _blendWidth = 5;
        public int BlendWidth
        {
            get { return _blendWidth; }
            set { _blendWidth = value; this.Invalidate(); }
        }

        Color _frameColor1 = Color.Gray;
        public Color FrameColor1
        {
            get { return _frameColor1; }
            set { _frameColor1 = value; this.Invalidate(); }
        }

        Color _frameColor2 = Color.Gray;
        public Color FrameColor2
        {
            get { return _frameColor2; }
            set { _frameColor2 = value; this.Invalidate(); }
        }

        float _blendDepth = .3F;
        public float BlendDepth
        {
            get { return _blendDepth; }
            set { _blendDepth = value; this.Invalidate(); }
        }


        private System.ComponentModel.IContainer components;

        public RoundImageCtrl()
        {
            InitializeComponent();
            //Best For The Performance
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        System.Drawing.Drawing2D.GraphicsPath Generate_RoundedRectangle_GraphicsPath(float X, float Y, float width, float height, float radius)
        {
            GraphicsPath gp = new GraphicsPath();
            width = width - 1;
            height = height - 1;
            gp.StartFigure();
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            return gp;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);

            if (Image != null)
            {
                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                Brush b = new SolidBrush(FillColor);
                e.Graphics.FillRectangle(b, new Rectangle(0, 0, this.Width, this.Height));

                Pen p = new Pen(BorderColor, BorderWidth);
                GraphicsPath gp = Generate_RoundedRectangle_GraphicsPath(ImageLeft, ImageTop, ImageWidth, ImageHeight, this.CornerRadius);

                #region -Gradiant-

                using (PathGradientBrush brush = new PathGradientBrush(gp))
                {
                    brush.WrapMode = System.Drawing.Drawing2D.WrapMode.Clamp;

                    ColorBlend blend = new ColorBlend(3);
                    blend.Colors = new Color[3] { 
                        Color.Transparent, Color.FromArgb(90, FrameColor1), Color.FromArgb(90, this.FrameColor2) 
                    };

                    blend.Positions = new float[3] { 0F, this.BlendDepth, 1F };

                    brush.InterpolationColors = blend;
                    e.Graphics.FillPath(brush, gp);
                }

                #endregion -Gradiant-

                GraphicsPath path = Generate_RoundedRectangle_GraphicsPath(ImageLeft + 5, ImageTop + 5, ImageWidth - 10, ImageHeight - 10, CornerRadius);

                #region -Image Rounding-

                Pen pen = new Pen(BorderColor, 1);

                Bitmap bmp = new Bitmap(ImageWidth, ImageHeight);
                Graphics gbmp = Graphics.FromImage(bmp);
                gbmp.Clear(Color.Transparent);
                gbmp.DrawImage(Image, new Rectangle(0, 0, ImageWidth, ImageHeight),
                              new Rectangle(0, 0, Image.Width, Image.Height), GraphicsUnit.Pixel);
                gbmp.Save();
                gbmp.Dispose();

                #endregion


                Region rgn = new Region(path);
                e.Graphics.Clip = rgn;
                e.Graphics.DrawImage(bmp, this.ImageLeft, this.ImageTop);
                e.Graphics.DrawPath(pen, path);

                rgn.Dispose();
                bmp.Dispose();
                b.Dispose();
                p.Dispose();
                pen.Dispose();
                gp.Dispose();
                path.Dispose();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
