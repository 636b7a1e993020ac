/*
 * Shows one gallery file as a 750x76 list row. From left to right it holds a preview image, the
 * title, the tags and a remove button. The constructor loads the preview the same way the
 * thumbnail tile does, but crops it to the preview box's own size, and then fills the title and
 * tag labels. UpdateMetadata replaces those labels later. Hovering any child shows a highlight and
 * the remove icon, and leaving clears them. Remove and preview clicks raise OnDeleteFileItem and
 * OnWizardFileItemClicked through private delegate fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    public class FileListItemCtrl : UserControl
    {
        private IContainer components = null;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox mPreviewImage;
        private EmbosedLabel mTitle;
        private EmbosedLabel mTag;
        private PictureBox btnRemove;

        DeleteFileItemHandler mDelegate = null;
        GalleryFileMetadata mGalleryFileMetadata;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The docked widths 90 + 146 + 487 + 27 add up to the row width of 750. Every point of the
        /// row is therefore covered by a child that has enter and leave handlers, and the row
        /// itself has none.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.mPreviewImage = new PictureBox();
            this.btnRemove = new PictureBox();
            this.mTag = new EmbosedLabel();
            this.mTitle = new EmbosedLabel();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.mPreviewImage)).BeginInit();
            ((ISupportInitialize)(this.btnRemove)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.mPreviewImage, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Left;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(90, 76);
            this.tableLayoutPanel1.TabIndex = 4;
            this.tableLayoutPanel1.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.tableLayoutPanel1.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // 
            // mPreviewImage
            // 
            this.mPreviewImage.Anchor = AnchorStyles.None;
            this.mPreviewImage.Cursor = Cursors.Hand;
            this.mPreviewImage.Location = new Point(10, 3);
            this.mPreviewImage.Margin = new Padding(0);
            this.mPreviewImage.Name = "mPreviewImage";
            this.mPreviewImage.Size = new Size(70, 70);
            this.mPreviewImage.SizeMode = PictureBoxSizeMode.CenterImage;
            this.mPreviewImage.TabIndex = 2;
            this.mPreviewImage.TabStop = false;
            this.mPreviewImage.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.mPreviewImage.LoadCompleted += new AsyncCompletedEventHandler(this.mPreviewImage_LoadCompleted);
            this.mPreviewImage.Click += new EventHandler(this.mPreviewImage_Click);
            this.mPreviewImage.MouseClick += new MouseEventHandler(this.mPreviewImage_MouseClick);
            this.mPreviewImage.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = Color.Transparent;
            this.btnRemove.Cursor = Cursors.Hand;
            this.btnRemove.Dock = DockStyle.Right;
            this.btnRemove.Location = new Point(723, 0);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(27, 76);
            this.btnRemove.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnRemove.TabIndex = 8;
            this.btnRemove.TabStop = false;
            this.btnRemove.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            this.btnRemove.MouseHover += new EventHandler(this.btnRemove_MouseHover);
            this.btnRemove.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // 
            // mTag
            // 
            this.mTag.AlignmentHorizantal = StringAlignment.Near;
            this.mTag.AlignmentMode = TextAlignMode.Rectangle;
            this.mTag.AlignmentVertical = StringAlignment.Center;
            this.mTag.AutoHeight = 17;
            this.mTag.AutoScrollParent = false;
            this.mTag.AutoWidth = false;
            this.mTag.BackColor = Color.Transparent;
            this.mTag.Dock = DockStyle.Fill;
            this.mTag.EnableHyphen = false;
            this.mTag.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mTag.FormatText = "";
            this.mTag.IsField = false;
            this.mTag.LabelText = "music, band, fun";
            this.mTag.LineColor1 = Color.White;
            this.mTag.LineColor2 = Color.Black;
            this.mTag.LinePosition = new Point(0, 0);
            this.mTag.LineThickness = 1;
            this.mTag.Location = new Point(236, 0);
            this.mTag.Margin = new Padding(4, 3, 4, 3);
            this.mTag.Name = "mTag";
            this.mTag.ShadowColor = Color.Black;
            this.mTag.ShadowLeft = 1;
            this.mTag.ShadowTop = 1;
            this.mTag.ShowLine = false;
            this.mTag.ShowShadow = true;
            this.mTag.Size = new Size(487, 76);
            this.mTag.TabIndex = 9;
            this.mTag.Tag = "off";
            this.mTag.TextLeft = 0;
            this.mTag.TextLeftOnRectangle = 20;
            this.mTag.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mTag.TextTop = 0;
            this.mTag.TrimType = StringTrimming.EllipsisCharacter;
            this.mTag.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.mTag.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // 
            // mTitle
            // 
            this.mTitle.AlignmentHorizantal = StringAlignment.Near;
            this.mTitle.AlignmentMode = TextAlignMode.Rectangle;
            this.mTitle.AlignmentVertical = StringAlignment.Center;
            this.mTitle.AutoHeight = 17;
            this.mTitle.AutoScrollParent = false;
            this.mTitle.AutoWidth = false;
            this.mTitle.BackColor = Color.Transparent;
            this.mTitle.Dock = DockStyle.Left;
            this.mTitle.EnableHyphen = false;
            this.mTitle.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.mTitle.FormatText = "";
            this.mTitle.IsField = false;
            this.mTitle.LabelText = "Rock Band";
            this.mTitle.LineColor1 = Color.White;
            this.mTitle.LineColor2 = Color.Black;
            this.mTitle.LinePosition = new Point(0, 0);
            this.mTitle.LineThickness = 1;
            this.mTitle.Location = new Point(90, 0);
            this.mTitle.Margin = new Padding(4, 3, 4, 3);
            this.mTitle.Name = "mTitle";
            this.mTitle.ShadowColor = Color.Black;
            this.mTitle.ShadowLeft = 1;
            this.mTitle.ShadowTop = 1;
            this.mTitle.ShowLine = false;
            this.mTitle.ShowShadow = true;
            this.mTitle.Size = new Size(146, 76);
            this.mTitle.TabIndex = 5;
            this.mTitle.Tag = "off";
            this.mTitle.TextLeft = 0;
            this.mTitle.TextLeftOnRectangle = 20;
            this.mTitle.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mTitle.TextTop = 0;
            this.mTitle.TrimType = StringTrimming.EllipsisCharacter;
            this.mTitle.MouseLeave += new EventHandler(this.Control_MouseLeave);
            this.mTitle.MouseEnter += new EventHandler(this.Control_MouseEnter);
            // 
            // FileListItemCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.mTag);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.mTitle);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FileListItemCtrl";
            this.Size = new Size(750, 76);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.mPreviewImage)).EndInit();
            ((ISupportInitialize)(this.btnRemove)).EndInit();
            this.ResumeLayout(false);
        }

        public FileListItemCtrl(GalleryFileMetadata gm)
        {
            InitializeComponent();
            mGalleryFileMetadata = gm;
            try
            {
                if (gm.FileType == FileType.VIDEO)
                {
                    this.mPreviewImage.Image = Resource.video;
                }
                else
                {
                    if (System.IO.File.Exists(gm.FileName))
                    {
                        System.IO.FileStream f1 = new System.IO.FileStream(gm.FileName, System.IO.FileMode.Open,
                            System.IO.FileAccess.Read);
                        Image thumImg = Image.FromStream(f1);
                        // Reads the 70x70 size set in InitializeComponent, so the thumbnail size
                        // follows the designer value. InitializeComponent must run before this
                        // line.
                        Bitmap thum = GalleryCacheManager.Instance.CropImage(thumImg, mPreviewImage.Width, mPreviewImage.Height, AnchorStyles.Top);
                        thumImg.Dispose();
                        this.mPreviewImage.Image = thum;
                        this.mPreviewImage.SizeMode = PictureBoxSizeMode.CenterImage;
                        f1.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are logged by message, and the row stays without a preview.
                Galvilix.Utility.DBG.ERROR(ex.Message);
            }
            // Placed after the try block so the title and tags are filled even when loading the
            // preview threw.
            this.mTitle.LabelText = gm.Title;
            // Null or empty tags become string.Empty, so the label never receives null; the title
            // is assigned as it is.
            this.mTag.LabelText = (!string.IsNullOrEmpty(gm.Tags)) ? gm.Tags : string.Empty;
        }

        private void mPreviewImage_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Assigns both values as given, with no empty or null handling.
        /// </summary>
        public void UpdateMetadata(string tags, string title)
        {
            this.mTag.LabelText = tags;
            this.mTitle.LabelText = title;
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Resource.highlight;
            this.btnRemove.Image = Resource.btnRemove;
        }

        /// <summary>
        /// Clears unconditionally. When the cursor moves from one child to another, the next
        /// child's MouseEnter shows the highlight again.
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = null;
            this.btnRemove.Image = null;
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.mDelegate != null)
            {
                mDelegate(mGalleryFileMetadata);
            }
        }

        /// <summary>
        /// Restores the remove icon while the cursor rests on the button.
        /// </summary>
        private void btnRemove_MouseHover(object sender, EventArgs e)
        {
            this.btnRemove.Image = Resource.btnRemove;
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

        private void mPreviewImage_Click(object sender, EventArgs e)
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

        private void mPreviewImage_MouseClick(object sender, MouseEventArgs e)
        {
            // Same mapping as a click on the tile, but shifted 60 pixels up. A click at (20,50)
            // becomes (20,-10) and is then mapped to screen coordinates.
            Point p = this.PointToScreen(new Point(e.Location.X, e.Location.Y - 60));

            if (mClickDelegate != null)
                mClickDelegate(this, p, mGalleryFileMetadata);
        }
    }
}
