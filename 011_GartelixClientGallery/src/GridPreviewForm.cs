/*
 * Shows a borderless, maximized window with a scrolling column of thumbnails on the left and a
 * preview area on the right. The constructor starts a background thread that walks the given
 * paths, checks that each file decodes as an image, and hands each good one to
 * AddToFlowLayoutPanel, which builds the thumbnail on the UI thread. Clicking a thumbnail puts a
 * copy of its image into the preview table, and the rotate button turns that copy by 90 degrees.
 * Escape or the exit button clears the thumbnails and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    public partial class GridPreviewForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Paths given by the caller, in display order. Only the loading thread reads them, after
        /// the constructor has started it.
        /// </summary>
        private string[] mImagePathList;

        public GridPreviewForm(string[] pathList)
        {
            InitializeComponent();
            mImagePathList = pathList;
            // The window handle must exist so the loading thread marshals to this thread.
            IntPtr handle = this.Handle;
            // The thread starts before the form is shown, so thumbnails can appear while the
            // window is still opening.
            System.Threading.ThreadStart populateImages = new System.Threading.ThreadStart(PopulateImages);
            System.Threading.Thread threadPopulate = new System.Threading.Thread(populateImages);
            threadPopulate.Start();
        }

        /// <summary>
        /// Runs on the worker thread. The counter goes up only for files that decode, so the tags
        /// stay gapless: if the second of three files fails, the thumbnails are tagged 1 and 2.
        /// </summary>
        private void PopulateImages()
        {
            int count = 1;
            foreach (string file in mImagePathList)
            {
                Application.DoEvents();
                try
                {
                    // The image is opened only as a check and is disposed right away. An
                    // unreadable or non-image file throws here, is logged, and is skipped without
                    // a thumbnail.
                    Image img = Image.FromFile(file);
                    AddToFlowLayoutPanel(file,count);
                    count += 1;
                    img.Dispose();

                }
                catch (Exception ex)
                {
                    Galvilix.Utility.DBG.ERROR(ex.Message);
                }

            }
        }

        /// <summary>
        /// Both branches build the same control. When it is called from the loading thread, Invoke
        /// runs the delegate on the UI thread and blocks until the thumbnail has been added.
        /// </summary>
        private void AddToFlowLayoutPanel(string file, int count)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker m = delegate
                {
                    ThumbnailCtrl thumbnailCtrl = new ThumbnailCtrl(file);
                    // 1-based position among the files that loaded, not the index into the path
                    // array.
                    thumbnailCtrl.Tag = count;
                    thumbnailCtrl.Margin = new Padding(0);
                    thumbnailCtrl.Dock = DockStyle.Top;
                    thumbnailCtrl.Click += new EventHandler(img_Click);
                    mImageListPanel.Controls.Add(thumbnailCtrl);
                    Application.DoEvents();
                };
                this.Invoke(m);
            }
            else
            {
                ThumbnailCtrl thumbnailCtrl = new ThumbnailCtrl(file);
                thumbnailCtrl.Tag = count;
                thumbnailCtrl.Margin = new Padding(0);
                thumbnailCtrl.Dock = DockStyle.Top;
                thumbnailCtrl.Click += new EventHandler(img_Click);
                mImageListPanel.Controls.Add(thumbnailCtrl);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Replaces whatever the preview table holds with a single PictureBox showing the clicked
        /// thumbnail's image.
        /// </summary>
        private void img_Click(object sender, EventArgs e)
        {
            try
            {
                ((ThumbnailCtrl)sender).Focus();
                mImagePreviewPanel.Controls.Clear();
                PictureBox pictureBox = new PictureBox();
                // Copied into a new Bitmap, so a later rotation changes only the preview and
                // leaves the thumbnail's image untouched.
                pictureBox.Image = new Bitmap(((ThumbnailCtrl)sender).Image);
                pictureBox.Margin = new Padding(0);
                pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
                // With no anchors, the table layout centres the picture box in its cell.
                pictureBox.Anchor = AnchorStyles.None;
                mImagePreviewPanel.Controls.Add(pictureBox);
                Application.DoEvents();
                // The size is set after the box is added, so the box matches the image's pixel
                // size and CenterImage shows it unscaled.
                pictureBox.Width = pictureBox.Image.Width;
                pictureBox.Height = pictureBox.Image.Height;
                pictureBox.Click += new EventHandler(bigImage_Click);
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                Galvilix.Utility.DBG.ERROR(ex.Message);
            }
        }

        private void bigImage_Click(object sender, EventArgs e)
        {
            ((PictureBox)sender).Focus();
        }

        private void CloseForm()
        {
            foreach(object ctl in mImageListPanel.Controls)
            {
                ThumbnailCtrl thumb = (ThumbnailCtrl)ctl;
                Application.DoEvents();
            }
            // Thumbnails are removed from the panel before the window closes.
            mImageListPanel.Controls.Clear();
            this.Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 0x100 is the Windows WM_KEYDOWN message. Only Escape is handled here, and it closes
            // the form without passing the key on.
            if (msg.Msg == 0x100)
            {
                if (keyData == Keys.Escape)
                {
                    this.CloseForm();
                    return false;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnRotate_Click(object sender, EventArgs e)
        {
            // Acts only when the preview holds exactly one PictureBox, which is what img_Click
            // leaves there.
            if (this.mImagePreviewPanel.Controls.Count == 1 && this.mImagePreviewPanel.Controls[0] is PictureBox)
            {
                PictureBox pictureBox = (PictureBox)this.mImagePreviewPanel.Controls[0];
                if (pictureBox.Image != null)
                {
                    // RotateFlip changes the bitmap in place without repainting, so Invalidate
                    // forces a redraw.
                    pictureBox.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    pictureBox.Invalidate();
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.CloseForm();
        }

        private void btnExit_MouseEnter(object sender, EventArgs e)
        {
            this.SwapImage(btnExit);
         }

        private void btnExit_MouseLeave(object sender, EventArgs e)
        {
            this.SwapImage(btnExit);
        }

        private void btnRotate_MouseEnter(object sender, EventArgs e)
        {
            this.SwapImage(btnRotate);

        }

        private void btnRotate_MouseLeave(object sender, EventArgs e)
        {
            this.SwapImage(btnRotate);

        }

        /// <summary>
        /// ErrorImage holds the alternate picture for hover. Swapping on both enter and leave
        /// toggles between the two, so the button starts with rotateOff or closeOff, shows the On
        /// image while hovered, and returns to Off when the mouse leaves.
        /// </summary>
        public void SwapImage(PictureBox p)
        {
            Image i = p.ErrorImage;
            p.ErrorImage = p.Image;
            p.Image = i;
        }
    }
}
