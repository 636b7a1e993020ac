/*
 * Shows one gallery file as an 80x80 thumbnail tile. The constructor keeps the metadata and fills
 * the picture box once, either with the fixed video icon or with a cropped copy of the image file.
 * Hovering the picture shows a highlight background and the remove button, and leaving hides them
 * again. Clicking the remove button raises OnDeleteFileItem with the metadata. Clicking the
 * picture raises OnWizardFileItemClicked with a screen point. Both events live in private delegate
 * fields through custom add/remove accessors.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Galvilix.Interop;
using System.ComponentModel;
using Galvilix.Utility;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Gartelix.Client.Gallery
{
    public class FileImageItemCtrl : UserControl
    {
        /// <summary>
        /// Stays null unless something assigns it, so Dispose only disposes it when it is set.
        /// </summary>
        private IContainer components = null;
        private PictureBox pictureBox1;
        private PictureBox btnRemove;

        DeleteFileItemHandler mDelegate = null;
        /// <summary>
        /// Set once in the constructor; the same instance is passed to both events and read by
        /// GetFilePath.
        /// </summary>
        GalleryFileMetadata mGalleryFileMetadata;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnRemove = new PictureBox();
            this.pictureBox1 = new PictureBox();
            ((ISupportInitialize)(this.btnRemove)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = Color.Transparent;
            this.btnRemove.Cursor = Cursors.Hand;
            this.btnRemove.Location = new Point(0, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(16, 15);
            this.btnRemove.SizeMode = PictureBoxSizeMode.AutoSize;
            this.btnRemove.TabIndex = 3;
            this.btnRemove.TabStop = false;
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnRemove.MouseLeave += new EventHandler(this.Control_MouseLeave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Location = new Point(5, 5);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(70, 70);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseClick += new MouseEventHandler(this.pictureBox1_MouseClick);
            this.pictureBox1.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // 
            // FileImageItemCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.btnRemove);
            this.Name = "FileImageItemCtrl";
            this.Size = new Size(80, 80);
            ((ISupportInitialize)(this.btnRemove)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public event DeleteFileItemHandler OnDeleteFileItem
        {
            add
            {
                mDelegate += value;
            }

            remove
            {
                mDelegate -= value;
            }
        }

        /// <summary>
        /// Must call InitializeComponent first, because the body writes to pictureBox1.
        /// </summary>
        public FileImageItemCtrl(GalleryFileMetadata gm)
        {
            InitializeComponent();
            mGalleryFileMetadata = gm;

            try
            {
                pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                if (gm.FileType == FileType.VIDEO)
                {
                    pictureBox1.Image = Resource.video;
                }
                else
                {
                    // A missing file leaves the picture box without an image; the tile is still
                    // created.
                    if (System.IO.File.Exists(gm.FileName))
                    {
                        System.IO.FileStream f1 = new System.IO.FileStream(gm.FileName, System.IO.FileMode.Open,
                            System.IO.FileAccess.Read);
                        Image thumImg = Image.FromStream(f1);
                        // The decoded source is disposed once CropImage returns, and only the
                        // returned 70x70 bitmap is shown.
                        Bitmap thum = GalleryCacheManager.Instance.CropImage(thumImg, 70, 70, AnchorStyles.Top);
                        thumImg.Dispose();
                        pictureBox1.Image = thum;
                        pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
                        f1.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }

        public string GetFilePath()
        {
            return mGalleryFileMetadata.FileName;
        }

        private void pictureBox1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            // The null checks make repeated MouseEnter events reassign nothing.
            if (this.BackgroundImage == null)
            {
                this.BackgroundImage = Resource.highlight;
            }
            if (this.btnRemove.Image == null)
            {
                this.btnRemove.Image = Resource.btnRemove;
                // Brought to front so it draws above pictureBox1, which it overlaps: the button
                // sits at (0,0) and the picture starts at (5,5).
                this.btnRemove.BringToFront();
            }
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the picture onto the visible remove button keeps the highlight, so the
            // button can still be clicked.
            if (this.btnRemove.Image != null && this.btnRemove.Bounds.Contains(this.PointToClient(Cursor.Position)))
            {
                return;
            }
            this.BackgroundImage = null;
            this.btnRemove.Image = null;
            this.pictureBox1.BringToFront();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (mDelegate != null)
            {
                mDelegate(mGalleryFileMetadata);
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
        }

        WizardFileItemClickHandler mClickDelegate = null;

        public event WizardFileItemClickHandler OnWizardFileItemClicked
        {
            add
            {
                mClickDelegate += value;
            }

            remove
            {
                mClickDelegate -= value;
            }
        }

        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            // The click point in picture coordinates is moved 64 pixels up and then mapped through
            // this control to screen coordinates; a click at (30,40) becomes (30,-24) before
            // mapping.
            Point p = this.PointToScreen(new Point(e.Location.X, e.Location.Y - 64));

            if (mClickDelegate != null)
                mClickDelegate(this, p, mGalleryFileMetadata);
        }
    }
}
