/*
 * Shows one gallery image full screen as the form's background image, sized either to fit the
 * window or at its real pixel size. Navigation requests come from an owned SlideNavigaionForm or
 * from the arrow keys; next and previous items are fetched from the parent MainGalleryCtrlEx, and
 * ShowCurrentImage loads the selected file. mSlideShowTimer advances every 5000 ms while a slide
 * show runs. timer1 ticks every 1000 ms, reads the static ClientIdleHandler.bActive flag, and
 * hides or restores the navigation form and cursor. Callers set GalleryFileInfoObj,
 * GalleryImageItemExObject and StartSlideShow before showing the form, because Load reads them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.IO;
using System.Security.Permissions;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The image preview form that provides a full screen view of the images.
    /// </summary>
    public partial class ImagePreviewForm : DevComponents.DotNetBar.Office2007Form
    {
        #region Public Section
        /// <summary>
        /// Represent the image file name to display. 
        /// </summary>
        public string ImageFileName
        {
            get { return mImageFileName; }
            set { mImageFileName = value; }
        }
        /// <summary>
        /// File details for the current image. ShowCurrentImage reads its local path first and its
        /// cache path second; while it is null, nothing is loaded.
        /// </summary>
        public GalleryFileInfo GalleryFileInfoObj;

        /// <summary>
        /// Current gallery item. Next and previous navigation replace it, and restore the old one
        /// when the parent returns null.
        /// </summary>
        public GalleryImageItemEx GalleryImageItemExObject;

        /// <summary>
        /// Set when Slide show has to play.
        /// </summary>
        public bool StartSlideShow = false;
        #endregion
        #region Private Section
        #region Variable Decalaration
        /// <summary>
        /// Determine idle time of client.
        /// </summary>
        private ClientIdleHandler clientIdleHandler = null;
        
        /// <summary>
        /// Represnt the image file name to display
        /// </summary>
        private string mImageFileName = string.Empty;
        /// <summary>
        /// Background image to display
        /// </summary>
        private Image mBackgroundImage = null;
        /// <summary>
        /// Switched between "ACTIVE" and "IDLE" by timer1_Tick.
        /// </summary>
        private string mIdleText = "ACTIVE";
        /// <summary>
        /// Holds in navigation form
        /// </summary>
        private SlideNavigaionForm mSlideNavigaionForm = null;
        private MainGalleryCtrlEx mParentCtrl = null;
        
        #endregion
        #region Variable Flag Declaration
        /// <summary>
        /// Consecutive one-second ticks with no activity, capped at 10 by timer1_Tick.
        /// </summary>
        int iIdleCount;
        /// <summary>
        /// True while the navigation form and cursor are visible. It keeps timer1_Tick from showing
        /// or hiding them again on every tick.
        /// </summary>
        bool bShowControls = true;

        #endregion
        #region Consts
        #region Synchronous Delegate
        private delegate void AnimationDelegate(object state);
        /// <summary>
        /// Used as both the alpha step and the sleep in milliseconds in PerformShadingAnimation.
        /// The idle check in timer1_Tick uses its own literal 10.
        /// </summary>
        private const int IDLE_THRESHOLD = 10;
        #endregion
        #endregion
        #endregion
        #region ImagePreviewForm Constructor
        /// <summary>
        /// Initialize ImagePreviewForm
        /// </summary>
        /// <param name="parent"></param>
        public ImagePreviewForm(MainGalleryCtrlEx parent)
        {
            InitializeComponent();

            // Double-buffered painting, plus a full redraw on resize so the zoomed background is
            // re-fitted when the window size changes.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();

            mParentCtrl = parent; 
            BackgroundImageLayout = ImageLayout.Zoom;
        }
        #endregion
        #region Form Events
        /// <summary>
        /// All initialization task, to determine Idle time of client.
        /// on client idle start animation.
        /// Load background image.
        /// Display background image.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImagePreviewForm_Load(object sender, EventArgs e)
        {
            // Shown with this form as owner, so it stays above the preview. It is centred
            // horizontally, 200 pixels above the bottom edge.
            mSlideNavigaionForm = new SlideNavigaionForm();
            mSlideNavigaionForm.OnGalleryNavigaion += new GalleryNavigaionHanlder(mSlideNavigaionForm_OnGalleryNavigaion);
            mSlideNavigaionForm.Location = new Point((this.Width / 2) - (mSlideNavigaionForm.Width / 2), this.Height - 200);
            mSlideNavigaionForm.Show(this);


            clientIdleHandler = new ClientIdleHandler();
            clientIdleHandler.Start();
            // Set first so that ShowCurrentImage has an image to fall back on if loading the real
            // file fails.
            mBackgroundImage = Gartelix.Client.Gallery.Resource.loading;
            ShowCurrentImage();
            if (StartSlideShow)
            {
                PlaySlideShow();
            }
        }

        /// <summary>
        /// ShowLast has no action here. ShowNormal fits the image to the window, and ShowZoom shows
        /// it at its real size.
        /// </summary>
        void mSlideNavigaionForm_OnGalleryNavigaion(GalleryNavigaionOptions option)
        {
            switch (option)
            {
                case GalleryNavigaionOptions.Close:
                    CloseForm();
                    break;
                case GalleryNavigaionOptions.ShowGrid:
                    ShowGridView();
                    break;
                case GalleryNavigaionOptions.ShowLast:
                    break;
                case GalleryNavigaionOptions.ShowNext:
                    ShowNextImage();
                    break;
                case GalleryNavigaionOptions.ShowNormal:
                    ZoomOutImage();
                    break;
                case GalleryNavigaionOptions.ShowPrevious:
                    ShowPreviousImage();
                    break;
                case GalleryNavigaionOptions.ShowSlides:
                    PlaySlideShow();
                    break;
                case GalleryNavigaionOptions.ShowZoom:
                    ZoomInImage();
                    break;
                case GalleryNavigaionOptions.StopSlides:
                    StopSlideShow();
                    break;
            }
        }

        /// <summary>
        /// Display Error Image.
        /// </summary>
        private void ShowErrorBackgroundImage()
        {
            // Uses the loading image centred, in place of whatever image failed.
            mBackgroundImage = Gartelix.Client.Gallery.Resource.loading;
            this.BackgroundImage = mBackgroundImage;
            this.BackgroundImageLayout = ImageLayout.Center;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 is WM_KEYDOWN. Escape, Right and Left are consumed here. Up and Down only
            // switch between fit-to-window and actual size, then still pass the key to the base
            // class.
            if (msg.Msg == 0x100)
            {
                if (keyData == Keys.Escape)
                {
                    this.CloseForm();
                    return false;
                }
                else if (keyData == Keys.Right)
                {
                    ShowNextImage();
                    return false;
                }
                else if (keyData == Keys.Left)
                {
                    ShowPreviousImage();
                    return false;
                }
                else if (keyData == Keys.Up)
                {
                    BackgroundImageLayout = ImageLayout.Zoom;
                    this.Invalidate();
                }
                else if (keyData == Keys.Down)
                {
                    BackgroundImageLayout = ImageLayout.Center;
                    this.Invalidate();
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ZoomInImage()
        {
            // Center draws the bitmap unscaled, so a large photo appears at its real pixel size
            // and is cropped by the window.
            this.BackgroundImageLayout = ImageLayout.Center;
            this.Invalidate();
        }
        private void ZoomOutImage()
        {
            // Zoom scales the image to fit the window while keeping its aspect ratio.
            this.BackgroundImageLayout = ImageLayout.Zoom;
            this.Invalidate();
        }

        private void PlaySlideShow()
        {
            // Each tick, every 5000 ms, calls ShowNextImage.
            this.mSlideShowTimer.Enabled = true;
            this.mSlideShowTimer.Start();
        }

        private void StopSlideShow()
        {
            this.mSlideShowTimer.Stop();
            this.mSlideShowTimer.Enabled = false;

        }

        /// <summary>
        /// Show
        /// </summary>
        private void ShowGridView()
        {
            // Opens modally over this form, using the list of image paths the parent has cached.
            GridPreviewForm gridViewForm = new GridPreviewForm(mParentCtrl.GetCachedListOfImagesPath());
            gridViewForm.ShowDialog();
        }

        /// <summary>
        /// Rotate the image
        /// </summary>
        private void RotateImage()
        {
            // Turns the bitmap itself by 90 degrees; Invalidate repaints the background with the
            // new orientation.
            mBackgroundImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
            this.Invalidate();
        }

        /// <summary>
        /// Show Next Image
        /// </summary>
        private void ShowNextImage()
        {
            if (mParentCtrl != null)
            {
                Application.DoEvents();
                bool bLastImage = false;
                GalleryImageItemEx objOldItem = GalleryImageItemExObject;
                // Null means there is no next item. The previous item is kept, so the current
                // image stays on screen.
                this.GalleryImageItemExObject = mParentCtrl.GetNextThumbnailControl();
                if (this.GalleryImageItemExObject == null)
                {
                    this.GalleryImageItemExObject = objOldItem;
                    bLastImage = true;
                    // Closes the form only for a slide show started with StartSlideShow set. A
                    // slide show started from the navigation form leaves that flag false, so
                    // reaching the end only shows the tooltip.
                    if(StartSlideShow && mSlideShowTimer.Enabled)
                    {
                     this.CloseForm();
                    }
                    else
                    {
                        mSlideNavigaionForm.ShowAtLastImageTooltip();
                    }
                }
                if (!bLastImage)
                {
                    this.ImageFileName = this.GalleryImageItemExObject.GetImageName();
                    this.GalleryFileInfoObj = this.GalleryImageItemExObject.GetGalleryFileInfo();
                    this.ShowCurrentImage();
                }
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Show Previous Image
        /// </summary>
        private void ShowPreviousImage()
        {
            if (mParentCtrl != null)
            {
                Application.DoEvents();
                bool bFirstImage = false;
                GalleryImageItemEx objOldItem = GalleryImageItemExObject;
                // Null means the current image is the first. The old item is restored and only the
                // tooltip is shown.
                this.GalleryImageItemExObject = mParentCtrl.GetPreviousThumbnailControl();
                if (this.GalleryImageItemExObject == null)
                {
                    bFirstImage = true;
                    this.GalleryImageItemExObject = objOldItem;
                    mSlideNavigaionForm.ShowAtFirstImageTooltip();
                }
                if (!bFirstImage)
                {
                    this.ImageFileName = this.GalleryImageItemExObject.GetImageName();
                    this.GalleryFileInfoObj = this.GalleryImageItemExObject.GetGalleryFileInfo();
                    this.ShowCurrentImage();
                }
                Application.DoEvents();
            }
        }


        /// <summary>
        /// Show image
        /// </summary>
        public void ShowCurrentImage()
        {
            Application.DoEvents();
           
            // When no file info is set, the current background is left unchanged.
            if (GalleryFileInfoObj != null)
            {
                FileStream fileImageStream = null;
                Image objTempImage = null;
                try
                {
                    if (mBackgroundImage != null)
                    {
                        // A clone of the current background is kept before it is disposed, so it
                        // can be put back if the new file is missing or fails to load.
                        objTempImage = (Image)mBackgroundImage.Clone();
                        mBackgroundImage.Dispose();
                    }

                    // The local path is used first; an empty local path falls back to the cached
                    // copy.
                    string strImageFile = GalleryFileInfoObj.FileLocalPath;
                    if (string.IsNullOrEmpty(strImageFile))
                    {
                        strImageFile = GalleryFileInfoObj.FileCachePath;
                    }

                    if (System.IO.File.Exists(strImageFile))
                    {
                        fileImageStream = new FileStream(strImageFile, FileMode.Open, FileAccess.Read);
                        using (Image objLoadedImage = Image.FromStream(fileImageStream))
                        {
                            // Copying into a new Bitmap lets the stream be closed right away,
                            // because GDI+ needs the source stream to stay open for as long as an
                            // image read from it is in use.
                            mBackgroundImage = new Bitmap(objLoadedImage);
                        }
                        fileImageStream.Close();

                        this.BackgroundImage = mBackgroundImage;
                        if (objTempImage != null)
                        {
                            objTempImage.Dispose();
                        }
                    }
                    else if (objTempImage != null)
                    {
                        // The file does not exist, so the previous image, taken from the clone,
                        // stays on screen.
                        mBackgroundImage = objTempImage;
                        this.BackgroundImage = mBackgroundImage;
                    }
                }
                catch (Exception ex)
                {
                    Galvilix.Utility.DBG.ERROR("ImagePreviewForm::ShowCurrentImage: " + ex.Message
                        + " " + ex.StackTrace);

                    // On any failure, the previous image is restored if there was one; otherwise
                    // the loading image is shown.
                    if (objTempImage != null)
                    {
                        mBackgroundImage = (Image)objTempImage.Clone();
                        this.BackgroundImage = mBackgroundImage;
                        objTempImage.Dispose();
                    }
                    else
                    {
                        mBackgroundImage = Gartelix.Client.Gallery.Resource.loading;
                        this.BackgroundImage = mBackgroundImage;
                    }

                }
                finally
                {
                    if (fileImageStream != null)
                    {
                        fileImageStream.Close();
                    }
                }
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Perform shading animation while form appering suddenly.
        /// </summary>
        /// <param name="state"></param>
        private void PerformShadingAnimation(object state)
        {
            // Fades toward black by painting the form's bounds with translucent black at alpha 0,
            // 10, …, 100. That is 11 passes, with a 10 ms sleep after each.
            Graphics g = this.CreateGraphics();

            // this actually is quite a slow animation but
            // since it's surface area 100% black its not
            // very noticeable
            for (int i = 0; i <= 100; i += IDLE_THRESHOLD)
            {
                Brush brush = new SolidBrush(Color.FromArgb(i, 0, 0, 0));
                g.FillRectangle(brush, this.Bounds);
                brush.Dispose();

                Application.DoEvents();
                System.Threading.Thread.Sleep(IDLE_THRESHOLD);
            }
            g.Dispose();
        }
        /// <summary>
        /// Free up resource.
        /// </summary>
        private void CloseForm()
        {
            try
            {
                // Steps run in order: stop idle tracking, bring back a cursor that idle handling
                // may have hidden, stop the slide show, then release the image.
                clientIdleHandler.Close();
                clientIdleHandler.Dispose();
                Cursor.Show();
                mSlideShowTimer.Stop();
                mSlideShowTimer.Enabled = false;
                this.StartSlideShow = false;

                if (mBackgroundImage != null)
                {
                    mBackgroundImage.Dispose();
                }

                // The background is pointed at the loading image before closing, so the form never
                // paints the bitmap that was just disposed.
                this.BackgroundImage = Resource.loading;
                this.BackgroundImageLayout = ImageLayout.Center;
                mSlideNavigaionForm.Close();
                this.Close();
            }
            catch (Exception ex)
            {
                Galvilix.Utility.DBG.ERROR(ex.Message);
                // If any step throws, the error is logged, the loading image is shown, and the
                // form may stay open.
                ShowErrorBackgroundImage();
            }
        }
        #region Slide Show Timer Handler
        /// <summary>
        /// Show Next image
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mSlideShowTimer_Tick(object sender, EventArgs e)
        {
            ShowNextImage();

        }
        #endregion
        #region Client Idle Timer
        /// <summary>
        /// Client Idle Time Handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Any activity since the last tick resets the count and, if the controls were hidden,
            // shows the navigation form and cursor again. The flag is cleared so the next tick can
            // detect a quiet second.
            if (ClientIdleHandler.bActive)
            {
                ClientIdleHandler.bActive = false;
                iIdleCount = 0;
                if (mIdleText == "IDLE")
                {
                    mIdleText = "ACTIVE";

                }
                if (bShowControls == false)
                {
                    bShowControls = true;
                    mSlideNavigaionForm.Visible = true;
                    Cursor.Show();
                }
            }
            else
            {
                // Quiet ticks raise the count from 0 to 10. The next quiet tick, the 11th, hides
                // the navigation form and cursor, so after about 11 seconds of inactivity only the
                // image remains.
                if (iIdleCount < 10)
                {
                    iIdleCount += 1;
                }
                else
                {
                    if (mIdleText == "ACTIVE")
                    {
                        mIdleText = "IDLE";
                    }
                    if (bShowControls == true)
                    {
                        bShowControls = false;
                        mSlideNavigaionForm.Visible = false;
                        Cursor.Hide();
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
