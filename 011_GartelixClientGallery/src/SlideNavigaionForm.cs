/*
 * Shows a small borderless, semi-transparent toolbar of six clickable picture buttons for
 * navigating a gallery, and turns each click into one GalleryNavigaionOptions value passed to
 * subscribers of OnGalleryNavigaion. When no handler is subscribed, clicks do nothing. The
 * slideshow and zoom buttons are two-state toggles: their state lives in the button's string Tag,
 * and each click flips the Tag, swaps the icon and raises the matching option. The owner can also
 * set those icons directly and show "first/last photo" tooltips. On load, the window is clipped to
 * a rounded rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace Gartelix.Client.Gallery 
{
    public class SlideNavigaionForm : Form
    {
        /// <summary>
        /// Delegate behind OnGalleryNavigaion; it is null until a handler is added, and every click
        /// handler checks it before invoking.
        /// </summary>
        private GalleryNavigaionHanlder eh;
        private IContainer components;
        private PictureBox btnSlideShow;
        private PictureBox btnExit;
        private PictureBox btnGrid;
        private PictureBox btnNext;
        private PictureBox btnPrev;
        private PictureBox btnZoomIn;
        private ToolTip toolTip1;

        public event GalleryNavigaionHanlder OnGalleryNavigaion
        {
            add 
            {
                // Adding and removing handlers lock on the form instance while changing eh.
                lock (this) 
                {
                    eh += value;
                }
            }

            remove 
            {
                lock (this)
                {
                    eh -= value;
                }
            }
        }

        public SlideNavigaionForm() 
        {
            InitializeComponent();
            // All painting happens in WM_PAINT into an off-screen buffer, and the whole form
            // repaints on resize, to limit flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();
        }

        //Rectangle with rounded edges
        private GraphicsPath Generate_RoundedRectangle_GraphicsPath(float X, 
            float Y, float width, float height, float radius)
        {
            // Subtracting 1 from width and height keeps the arcs inside the last pixel row and
            // column. Arcs run clockwise from the top-right corner. For example, with X=1, Y=1,
            // width 454 and radius 15, the top-right arc box starts at x = 1 + 453 - 30 = 424.
            GraphicsPath rrgp = new GraphicsPath();
            width = width - 1;
            height = height - 1;
            rrgp.StartFigure();
            rrgp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2,
                270, 90);
            rrgp.AddArc(X + width - (radius * 2), Y + height - (radius * 2),
                radius * 2, radius * 2, 0, 90);
            rrgp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2,
                90, 90);
            rrgp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            rrgp.CloseFigure();
            return rrgp;
        }

        private void SlideNavigaionForm_Load(object sender, EventArgs e)
        {
            // The size is read once at load, so a later resize keeps the old clip. With the 456x74
            // client size, this passes 454x71.
            GraphicsPath gp = Generate_RoundedRectangle_GraphicsPath(1, 1,
                this.Width - 2, this.Height - 3, 15);
            Region frmRegion = new Region(gp);
            this.Region = frmRegion;
            gp.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e) 
        {
            base.OnPaint(e);
        }

        public void SetPlayImage()
        {
            btnSlideShow.Image = Resource.playOff;
        }

        public void SetPauseImage()
        {
            btnSlideShow.Image = Resource.pauseOff;
        }

        public void SetZoomInImage()
        {
            btnZoomIn.Image = Resource.zoomInOff;
        }

        public void SetZoomOutImage()
        {
            btnZoomIn.Image = Resource.zoomOutOff;
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            if (eh != null)
            {
                eh(GalleryNavigaionOptions.ShowPrevious);
            }
        }

        private void btnSlideShow_Click(object sender, EventArgs e)
        {
            if (eh != null)
            {
                // Tag "pause" means the pause icon is showing and slides are running, so the click
                // stops them. Tag starts as "pause".
                if ((string)btnSlideShow.Tag == "pause")
                {
                    btnSlideShow.Tag = "play";
                    SetPlayImage();
                    eh(GalleryNavigaionOptions.StopSlides);
                }
                else
                {
                    btnSlideShow.Tag = "pause";
                    SetPauseImage();
                    eh(GalleryNavigaionOptions.ShowSlides);
                }
            }
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (eh != null)
            {
                eh(GalleryNavigaionOptions.ShowNext);
            }
        }

        private void btnGrid_Click(object sender, EventArgs e)
        {
            if (eh != null)
            {
                eh(GalleryNavigaionOptions.ShowGrid);
            }
        }

        private void btnZoomIn_Click(object sender, EventArgs e)
        {
            if (eh != null)
            {
                // Tag starts as "out" with the zoom-out icon, so the first click sends ShowZoom.
                if ((string)btnZoomIn.Tag == "out")
                {
                    btnZoomIn.Tag = "in";
                    SetZoomInImage();
                    eh(GalleryNavigaionOptions.ShowZoom);
                }
                else
                {
                    btnZoomIn.Tag = "out";
                    SetZoomOutImage();
                    eh(GalleryNavigaionOptions.ShowNormal);
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            if (eh != null)
            {
                eh(GalleryNavigaionOptions.Close);
            }
        }

        public void ShowAtLastImageTooltip()
        {
            // Shows the tooltip at the button's top-left corner for 3000 ms.
            toolTip1.Show("At last photo", btnNext, new Point(0, 0), 3000);
        }

        public void ShowAtFirstImageTooltip()
        {
            toolTip1.Show("At first photo", btnPrev, new Point(0, 0), 3000);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns toolTip1, so disposing it releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons are 62x60 and sit 70 px apart at y=7. Each button's ErrorImage holds its
        /// "On" icon. TransparencyKey matches BackColor, so pixels of that colour are see-through.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SlideNavigaionForm));
            this.btnSlideShow = new PictureBox();
            this.btnExit = new PictureBox();
            this.btnGrid = new PictureBox();
            this.btnNext = new PictureBox();
            this.btnPrev = new PictureBox();
            this.btnZoomIn = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            ((ISupportInitialize)(this.btnSlideShow)).BeginInit();
            ((ISupportInitialize)(this.btnExit)).BeginInit();
            ((ISupportInitialize)(this.btnGrid)).BeginInit();
            ((ISupportInitialize)(this.btnNext)).BeginInit();
            ((ISupportInitialize)(this.btnPrev)).BeginInit();
            ((ISupportInitialize)(this.btnZoomIn)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSlideShow
            // 
            this.btnSlideShow.BackColor = Color.Transparent;
            this.btnSlideShow.Cursor = Cursors.Hand;
            this.btnSlideShow.ErrorImage = Resource.playOn;
            this.btnSlideShow.Image = Resource.pauseOff;
            this.btnSlideShow.Location = new Point(160, 7);
            this.btnSlideShow.Name = "btnSlideShow";
            this.btnSlideShow.Size = new Size(62, 60);
            this.btnSlideShow.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnSlideShow.TabIndex = 20;
            this.btnSlideShow.TabStop = false;
            this.btnSlideShow.Tag = "pause";
            this.btnSlideShow.Click += new EventHandler(this.btnSlideShow_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = Color.Transparent;
            this.btnExit.Cursor = Cursors.Hand;
            this.btnExit.ErrorImage = Resource.closeOn;
            this.btnExit.Image = Resource.closeOff;
            this.btnExit.Location = new Point(370, 7);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(62, 60);
            this.btnExit.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnExit.TabIndex = 23;
            this.btnExit.TabStop = false;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // btnGrid
            // 
            this.btnGrid.BackColor = Color.Transparent;
            this.btnGrid.Cursor = Cursors.Hand;
            this.btnGrid.ErrorImage = Resource.gridOn;
            this.btnGrid.Image = Resource.gridOff;
            this.btnGrid.Location = new Point(230, 7);
            this.btnGrid.Name = "btnGrid";
            this.btnGrid.Size = new Size(62, 60);
            this.btnGrid.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnGrid.TabIndex = 21;
            this.btnGrid.TabStop = false;
            this.btnGrid.Click += new EventHandler(this.btnGrid_Click);
            // 
            // btnNext
            // 
            this.btnNext.BackColor = Color.Transparent;
            this.btnNext.Cursor = Cursors.Hand;
            this.btnNext.ErrorImage = Resource.nextOn;
            this.btnNext.Image = Resource.nextOff;
            this.btnNext.Location = new Point(90, 7);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(62, 60);
            this.btnNext.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnNext.TabIndex = 19;
            this.btnNext.TabStop = false;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.BackColor = Color.Transparent;
            this.btnPrev.Cursor = Cursors.Hand;
            this.btnPrev.ErrorImage = Resource.prevOn;
            this.btnPrev.Image = Resource.prevOff;
            this.btnPrev.Location = new Point(20, 7);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new Size(62, 60);
            this.btnPrev.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnPrev.TabIndex = 18;
            this.btnPrev.TabStop = false;
            this.btnPrev.Click += new EventHandler(this.btnPrev_Click);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.BackColor = Color.Transparent;
            this.btnZoomIn.Cursor = Cursors.Hand;
            this.btnZoomIn.ErrorImage = Resource.zoomInOn;
            this.btnZoomIn.Image = Resource.zoomOutOff;
            this.btnZoomIn.Location = new Point(300, 7);
            this.btnZoomIn.Name = "btnZoomIn";
            this.btnZoomIn.Size = new Size(62, 60);
            this.btnZoomIn.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnZoomIn.TabIndex = 22;
            this.btnZoomIn.TabStop = false;
            this.btnZoomIn.Tag = "out";
            this.btnZoomIn.Click += new EventHandler(this.btnZoomIn_Click);
            // 
            // SlideNavigaionForm
            // 
            this.BackColor = Color.FromArgb(64, 64, 64);
            this.BackgroundImage = Resource.bg_small;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(456, 74);
            this.Controls.Add(this.btnSlideShow);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnGrid);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnZoomIn);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SlideNavigaionForm";
            this.Opacity = 0.8;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.TransparencyKey = Color.FromArgb(64, 64, 64);
            this.Load += new EventHandler(this.SlideNavigaionForm_Load);
            ((ISupportInitialize)(this.btnSlideShow)).EndInit();
            ((ISupportInitialize)(this.btnExit)).EndInit();
            ((ISupportInitialize)(this.btnGrid)).EndInit();
            ((ISupportInitialize)(this.btnNext)).EndInit();
            ((ISupportInitialize)(this.btnPrev)).EndInit();
            ((ISupportInitialize)(this.btnZoomIn)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
