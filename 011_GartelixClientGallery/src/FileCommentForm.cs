/*
 * Shows one gallery image in a borderless, see-through popup, with its name, type, size, rating,
 * owner, upload date and a list of comments, and lets the user post a new comment. Callers set the
 * public fields, then the form's Load handler or a direct call to UpdateFileComments crops the
 * image into the holder panel, fills the labels and rebuilds the comment list. Pressing Enter in
 * the text box posts the text through WebClientManager. On a valid response it builds a
 * GalleryCommentInfo, raises AddFileCommentInvoked so a subscriber can supply the comment id, and
 * appends the comment. Because the form has no border, pressing the left button on most child
 * controls drags the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using Galvilix.DataClad;
using Galvilix.Utility;
using Resource = Gartelix.Client.Gallery.Resource;

namespace Gartelix.Client.Gallery
{
    public class FileCommentForm : Form
    {
        /// <summary>
        /// These two values send a left-button-down on the caption bar, which makes Windows start
        /// its own window-move loop.
        /// </summary>
        private const int WM_NCLBUTTONDOWN = 0xA1;
        private const int HT_CAPTION = 0x2;

        /// <summary>
        /// Raised only after the server accepts a comment. The handler returns the new comment id
        /// through the out parameter, and without a subscriber the id stays -1.
        /// </summary>
        public event AddFileCommentHandler AddFileCommentInvoked;
        /// <summary>
        /// Must be non-null when UpdateFileComments runs, because CropImage reads its size
        /// directly.
        /// </summary>
        public Image SelectedImage = null;
        public string ImageFileName = string.Empty;
        public string ImageType = string.Empty;
        public string ImageDate = string.Empty;
        public string ImageSize = string.Empty;
        public GalleryFileInfo GalleryFileInfoObj;
        public int ImageRating;
        /// <summary>
        /// Holds the owner from the last UpdateFileComments call. Load reuses it, and posting sends
        /// it when the file has no path code.
        /// </summary>
        private string mShareOwner = string.Empty;

        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private TableLayoutPanel tableLayoutPanel0;
        private TableLayoutPanel tableLayoutPanel1;
        private ItemPanel itemPanel2;
        private Panel panel4;
        private TextBox textBox1;
        private Panel panel5;
        private Panel panel3;
        private Panel panelImageHolder;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private EmbosedLabel lblFileSize;
        private EmbosedLabel lblFileDate;
        private EmbosedLabel lblFileType;
        private DevComponents.DotNetBar.Controls.RatingStar fileRatings;
        private EmbosedLabel lblFileOwner;
        private EmbosedLabel lblFileName;
        private Panel panel6;

		public FileCommentForm()
		{
            InitializeComponent();
		}


        /// <summary>
        /// Re-runs the refresh with the stored owner, so an owner passed to an earlier
        /// UpdateFileComments call is kept.
        /// </summary>
        private void FileCommentForm_Load(object sender, EventArgs e)
        {
            UpdateFileComments(mShareOwner);
        }

        /// <summary>
        /// Scales the image so it fills Width by Height while keeping its aspect ratio, and crops
        /// whatever spills over on one axis; Anchor picks which side stays. Example: a 400x200
        /// image into 180x180 gives nPercentW 0.45 and nPercentH 0.9, so the scale is 0.9 and the
        /// drawn size is 360x180. With Top, which is neither Left nor Right, destX is (180-360)/2 =
        /// -90, so the middle 180 columns show.
        /// </summary>
        public Image CropImage(Image imgPhoto, int Width, int Height, AnchorStyles Anchor)
        {
            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;
            int sourceX = 0;
            int sourceY = 0;
            int destX = 0;
            int destY = 0;

            float nPercent = 0;
            float nPercentW = 0;
            float nPercentH = 0;

            nPercentW = ((float)Width / (float)sourceWidth);
            nPercentH = ((float)Height / (float)sourceHeight);

            // A smaller height ratio means scaling to fit the width makes the image too tall. The
            // vertical overflow is cut off, with Top or Bottom keeping that edge and any other
            // anchor centring it.
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentW;
                switch (Anchor)
                {
                    case AnchorStyles.Top:
                        destY = 0;
                        break;
                    case AnchorStyles.Bottom:
                        destY = (int)
                          (Height - (sourceHeight * nPercent));
                        break;
                    default:
                        destY = (int)
                          ((Height - (sourceHeight * nPercent)) / 2);
                        break;
                }
            }
            else
            {
                nPercent = nPercentH;
                switch (Anchor)
                {
                    case AnchorStyles.Left:
                        destX = 0;
                        break;
                    case AnchorStyles.Right:
                        destX = (int)
                          (Width - (sourceWidth * nPercent));
                        break;
                    default:
                        destX = (int)
                          ((Width - (sourceWidth * nPercent)) / 2);
                        break;
                }
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            // The returned bitmap belongs to the caller; only the Graphics object is disposed
            // here.
            Bitmap bmPhoto = new Bitmap(Width, Height, PixelFormat.Format24bppRgb);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution, imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();

            return bmPhoto;
        }


        /// <summary>
        /// Clears the comment list first, so repeated calls rebuild it instead of adding
        /// duplicates. When GalleryFileInfoObj is null, the date and owner labels keep their
        /// earlier text and no comments are listed.
        /// </summary>
        public void UpdateFileComments(string shareOwner)
        {
            mShareOwner = shareOwner;

            itemPanel2.Controls.Clear();
            panelImageHolder.BackgroundImage = CropImage(SelectedImage, panelImageHolder.Width, panelImageHolder.Height, AnchorStyles.Top);
            lblFileName.LabelText = ImageFileName;
            lblFileType.LabelText = ImageType;
            lblFileSize.LabelText = ImageSize;
            fileRatings.Rating = ImageRating;
            if (GalleryFileInfoObj != null)
            {
                // Timestamp is Unix seconds in a string, and empty or "0" leaves the date blank.
                // For example, "86400" becomes Jan 02, 1970 at midnight UTC, is shifted to local
                // time, and is shown as a 12-hour clock. Text that is not numeric makes
                // Convert.ToInt64 throw.
                if (!string.IsNullOrEmpty(GalleryFileInfoObj.Timestamp) &&
                    GalleryFileInfoObj.Timestamp != "0")
                {
                    long timestampLong = Convert.ToInt64(GalleryFileInfoObj.Timestamp);
                    DateTime FileUpatedDatetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestampLong); 
                    FileUpatedDatetime = FileUpatedDatetime.ToLocalTime();
                    
                    lblFileDate.LabelText = FileUpatedDatetime.ToString("MMM dd, yyyy  hh:mm tt ");
                }
                else
                {
                    lblFileDate.LabelText = string.Empty;
                }
                lblFileOwner.LabelText = GalleryFileInfoObj.Author;


                if (GalleryFileInfoObj.GalleryCommentInfo != null &&
                    GalleryFileInfoObj.GalleryCommentInfo.Count > 0)
                {
                    foreach (GalleryCommentInfo item in GalleryFileInfoObj.GalleryCommentInfo)
                    {
                        AddFileComment(item);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one comment control from the info and stacks it in the scrolling item panel.
        /// </summary>
        private void AddFileComment(GalleryCommentInfo info)
        {
            FileCommentItemCtrlEx fileCommentItemCtrl = new FileCommentItemCtrlEx(info);
            fileCommentItemCtrl.Dock = DockStyle.Top;
            itemPanel2.Controls.Add(fileCommentItemCtrl);
        }

        /// <summary>
        /// Hides rather than closes, so the same form instance and its fields can be shown again.
        /// </summary>
        private void panel1_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
           
            // Posting runs on the UI thread. The close area is disabled and the loading icon is
            // pumped onto the screen with DoEvents before the blocking web call, so the form
            // cannot be hidden mid-request.
            if (e.KeyCode == Keys.Return && GalleryFileInfoObj != null)
            {
                panel1.Enabled = false;
                pictureBox2.Image = Resource.loading;
                Application.DoEvents();
                string shareName = string.Empty;
                string shareOwner = string.Empty;
                string filepath = string.Empty;

                using (WebClientManager webClientManager = new WebClientManager())
                {
                    string resultOut = string.Empty;
                    // The file is addressed in one of two ways: by its path code alone, or by
                    // owner, share name and local path. In the path-code case the share fields of
                    // the new comment stay empty.
                    if (!string.IsNullOrEmpty(GalleryFileInfoObj.FilePathcode))
                    {
                        resultOut = webClientManager.DoAddFileComment(string.Empty, string.Empty, string.Empty, GalleryFileInfoObj.FilePathcode, textBox1.Text, 3);
                    }
                    else
                    {
                        shareName = GalleryFileInfoObj.ShareName;
                        shareOwner = mShareOwner;
                        filepath = GalleryFileInfoObj.FileLocalPath;
                        resultOut = webClientManager.DoAddFileComment(shareOwner, shareName, filepath, string.Empty, textBox1.Text, 3);
                    }
                
                    ResponseParser responseParser = new ResponseParser(resultOut);
                    // The cast to Object makes this a reference check. On an invalid status no
                    // comment is added and the typed text is left in place.
                    if ((Object)responseParser != null && responseParser.isValidStatus())
                    {
                        GalleryCommentInfo newInfo = new GalleryCommentInfo();
                        newInfo.Timestamp = responseParser.getTimestamp();
                        newInfo.Commenttext = textBox1.Text;
                        newInfo.ShareName = shareName;
                        newInfo.ShareOwner = shareOwner;
                        newInfo.UserName = ConfigManager.Instance.UserName;
                        newInfo.FullName = ConfigManager.Instance.FirstName + " " + ConfigManager.Instance.LastName;
                        newInfo.Fileid = GalleryFileInfoObj.FileId;
                        // Points at the current user's cached small avatar under the user data
                        // directory.
                        string avatarPath = System.IO.Path.Combine(ConfigManager.Instance.UserDataDir, string.Format("GalleryCache\\Avatar\\{0}_small.jpg", ConfigManager.Instance.UserName));
                        newInfo.AvatarPath = avatarPath;
                        int outCommentid = -1;

                        if (AddFileCommentInvoked != null)
                        {
                            AddFileCommentInvoked(newInfo, GalleryFileInfoObj.ShareId, out outCommentid );
                        }

                        // Runs after the event, so subscribers receive the raw Unix timestamp. The
                        // list then gets the same display format used for the file date.
                        if (!string.IsNullOrEmpty(newInfo.Timestamp) &&
                            newInfo.Timestamp != "0")
                        {
                            long timestampLong = Convert.ToInt64(newInfo.Timestamp);
                            DateTime FileUpatedDatetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timestampLong); // UTC
                            FileUpatedDatetime = FileUpatedDatetime.ToLocalTime();

                            newInfo.Timestamp = FileUpatedDatetime.ToString("MMM dd, yyyy  hh:mm tt ");
                        }
                        newInfo.Commentid = outCommentid;
                        AddFileComment(newInfo);
                        textBox1.Text = string.Empty;
                        textBox1.Focus();
                    }
                }
                // Restores the comment icon and re-enables the close area after a post, whether or
                // not it succeeded.
                pictureBox2.Image = Resource.CommentIcon;
                panel1.Enabled = true;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Releasing mouse capture first lets the caption-click message hand the drag over to
        /// Windows.
        /// </summary>
        private void MoveWindow()
        {
                Win32Util.ReleaseCapture();
                Win32Util.SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
        }


        /// <summary>
        /// Wired to the MouseDown of the form and most child panels, labels and the frame picture,
        /// so the window can be dragged from nearly anywhere.
        /// </summary>
        private void Window_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                MoveWindow();
        }

        /// <summary>
        /// Repaints the rating stars each time the form is shown or hidden.
        /// </summary>
        private void FileCommentForm_VisibleChanged(object sender, EventArgs e)
        {
            this.fileRatings.Invalidate();
        }

        /// <summary>
        /// Repaints the rating stars again whenever the form becomes active.
        /// </summary>
        private void FileCommentForm_Activated(object sender, EventArgs e)
        {
            this.fileRatings.Invalidate();
        }


        /// <summary>
        /// InitializeComponent never creates components, so only base disposal does any work here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel2 stacks the header (image holder plus labels, docked top, 190 px), the comment
        /// entry (docked bottom) and the comment list filling the rest. The form's BackColor equals
        /// its TransparencyKey, so those pixels show through and the background image shapes the
        /// window at 90% opacity. The text box accepts up to 140 characters.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileCommentForm));
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.itemPanel2 = new ItemPanel();
            this.panel4 = new Panel();
            this.pictureBox2 = new PictureBox();
            this.textBox1 = new TextBox();
            this.panel5 = new Panel();
            this.tableLayoutPanel0 = new TableLayoutPanel();
            this.panel3 = new Panel();
            this.lblFileSize = new EmbosedLabel();
            this.lblFileDate = new EmbosedLabel();
            this.lblFileType = new EmbosedLabel();
            this.fileRatings = new DevComponents.DotNetBar.Controls.RatingStar();
            this.lblFileOwner = new EmbosedLabel();
            this.lblFileName = new EmbosedLabel();
            this.panel6 = new Panel();
            this.panelImageHolder = new Panel();
            this.pictureBox1 = new PictureBox();
            this.panel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.tableLayoutPanel0.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelImageHolder.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.BackgroundImageLayout = ImageLayout.None;
            this.panel1.Cursor = Cursors.Hand;
            this.panel1.Location = new Point(2, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(25, 26);
            this.panel1.TabIndex = 0;
            this.panel1.Click += new EventHandler(this.panel1_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.Controls.Add(this.tableLayoutPanel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.tableLayoutPanel0);
            this.panel2.Location = new Point(20, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(388, 523);
            this.panel2.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.itemPanel2, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 190);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(388, 292);
            this.tableLayoutPanel1.TabIndex = 7;
            this.tableLayoutPanel1.Text = "tableLayoutPanel1";
            this.tableLayoutPanel1.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // itemPanel2
            // 
            this.itemPanel2.Anchor = AnchorStyles.None;
            this.itemPanel2.AutoScroll = true;
            this.itemPanel2.BackgroundStyle.BackColor = Color.Transparent;
            this.itemPanel2.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            this.itemPanel2.BackgroundStyle.BorderBottomWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderColor = Color.FromArgb(132, 130, 132);
            this.itemPanel2.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            this.itemPanel2.BackgroundStyle.BorderLeftWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            this.itemPanel2.BackgroundStyle.BorderRightWidth = 1;
            this.itemPanel2.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            this.itemPanel2.BackgroundStyle.BorderTopWidth = 1;
            this.itemPanel2.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel2.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel2.BackgroundStyle.PaddingRight = 1;
            this.itemPanel2.BackgroundStyle.PaddingTop = 1;
            this.itemPanel2.LayoutOrientation = eOrientation.Vertical;
            this.itemPanel2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.itemPanel2.Location = new Point(11, 4);
            this.itemPanel2.Name = "itemPanel2";
            this.itemPanel2.Size = new Size(365, 283);
            this.itemPanel2.TabIndex = 1;
            this.itemPanel2.Text = "itemPanel2";
            this.itemPanel2.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.Transparent;
            this.panel4.Controls.Add(this.pictureBox2);
            this.panel4.Controls.Add(this.textBox1);
            this.panel4.Controls.Add(this.panel5);
            this.panel4.Dock = DockStyle.Bottom;
            this.panel4.Location = new Point(0, 482);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(388, 41);
            this.panel4.TabIndex = 5;
            this.panel4.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = Resource.CommentIcon;
            this.pictureBox2.Location = new Point(10, 11);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(20, 20);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 3;
            this.pictureBox2.TabStop = false;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = Color.DarkGray;
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Location = new Point(40, 11);
            this.textBox1.MaxLength = 140;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(331, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
            // 
            // panel5
            // 
            this.panel5.BackColor = Color.FromArgb(88, 88, 88);
            this.panel5.BorderStyle = BorderStyle.FixedSingle;
            this.panel5.Location = new Point(38, 9);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(335, 24);
            this.panel5.TabIndex = 2;
            // 
            // tableLayoutPanel0
            // 
            this.tableLayoutPanel0.BackColor = Color.Transparent;
            this.tableLayoutPanel0.ColumnCount = 1;
            this.tableLayoutPanel0.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel0.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel0.Dock = DockStyle.Top;
            this.tableLayoutPanel0.Location = new Point(0, 0);
            this.tableLayoutPanel0.Name = "tableLayoutPanel0";
            this.tableLayoutPanel0.RowCount = 1;
            this.tableLayoutPanel0.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel0.Size = new Size(388, 190);
            this.tableLayoutPanel0.TabIndex = 4;
            this.tableLayoutPanel0.Text = "tableLayoutPanel0";
            this.tableLayoutPanel0.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // panel3
            // 
            this.panel3.Anchor = AnchorStyles.None;
            this.panel3.BackColor = Color.Transparent;
            this.panel3.Controls.Add(this.lblFileSize);
            this.panel3.Controls.Add(this.lblFileDate);
            this.panel3.Controls.Add(this.lblFileType);
            this.panel3.Controls.Add(this.fileRatings);
            this.panel3.Controls.Add(this.lblFileOwner);
            this.panel3.Controls.Add(this.lblFileName);
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.panelImageHolder);
            this.panel3.Location = new Point(11, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(365, 180);
            this.panel3.TabIndex = 1;
            this.panel3.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // lblFileSize
            // 
            this.lblFileSize.AlignmentHorizantal = StringAlignment.Near;
            this.lblFileSize.AlignmentMode = TextAlignMode.Rectangle;
            this.lblFileSize.AlignmentVertical = StringAlignment.Center;
            this.lblFileSize.BackColor = Color.Transparent;
            this.lblFileSize.Dock = DockStyle.Top;
            this.lblFileSize.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFileSize.ForeColor = Color.Silver;
            this.lblFileSize.FormatText = "";
            this.lblFileSize.LabelText = "";
            this.lblFileSize.Location = new Point(194, 110);
            this.lblFileSize.Margin = new Padding(4, 3, 4, 3);
            this.lblFileSize.Name = "lblFileSize";
            this.lblFileSize.ShadowColor = Color.Black;
            this.lblFileSize.ShadowLeft = 1;
            this.lblFileSize.ShadowTop = 1;
            this.lblFileSize.ShowShadow = true;
            this.lblFileSize.Size = new Size(171, 20);
            this.lblFileSize.TabIndex = 15;
            this.lblFileSize.TextLeft = 0;
            this.lblFileSize.TextLeftOnRectangle = 1;
            this.lblFileSize.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblFileSize.TextTop = 0;
            this.lblFileSize.TrimType = StringTrimming.EllipsisCharacter;
            this.lblFileSize.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // lblFileDate
            // 
            this.lblFileDate.AlignmentHorizantal = StringAlignment.Near;
            this.lblFileDate.AlignmentMode = TextAlignMode.Rectangle;
            this.lblFileDate.AlignmentVertical = StringAlignment.Center;
            this.lblFileDate.BackColor = Color.Transparent;
            this.lblFileDate.Dock = DockStyle.Top;
            this.lblFileDate.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFileDate.ForeColor = Color.Silver;
            this.lblFileDate.FormatText = "";
            this.lblFileDate.LabelText = "";
            this.lblFileDate.Location = new Point(194, 90);
            this.lblFileDate.Margin = new Padding(4, 3, 4, 3);
            this.lblFileDate.Name = "lblFileDate";
            this.lblFileDate.ShadowColor = Color.Black;
            this.lblFileDate.ShadowLeft = 1;
            this.lblFileDate.ShadowTop = 1;
            this.lblFileDate.ShowShadow = true;
            this.lblFileDate.Size = new Size(171, 20);
            this.lblFileDate.TabIndex = 14;
            this.lblFileDate.TextLeft = 0;
            this.lblFileDate.TextLeftOnRectangle = 1;
            this.lblFileDate.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblFileDate.TextTop = 0;
            this.lblFileDate.TrimType = StringTrimming.EllipsisCharacter;
            this.lblFileDate.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // lblFileType
            // 
            this.lblFileType.AlignmentHorizantal = StringAlignment.Near;
            this.lblFileType.AlignmentMode = TextAlignMode.Rectangle;
            this.lblFileType.AlignmentVertical = StringAlignment.Center;
            this.lblFileType.BackColor = Color.Transparent;
            this.lblFileType.Dock = DockStyle.Top;
            this.lblFileType.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFileType.ForeColor = Color.Silver;
            this.lblFileType.FormatText = "";
            this.lblFileType.LabelText = "";
            this.lblFileType.Location = new Point(194, 76);
            this.lblFileType.Margin = new Padding(4, 3, 4, 3);
            this.lblFileType.Name = "lblFileType";
            this.lblFileType.ShadowColor = Color.Black;
            this.lblFileType.ShadowLeft = 1;
            this.lblFileType.ShadowTop = 1;
            this.lblFileType.ShowShadow = true;
            this.lblFileType.Size = new Size(171, 14);
            this.lblFileType.TabIndex = 13;
            this.lblFileType.TextLeft = 0;
            this.lblFileType.TextLeftOnRectangle = 1;
            this.lblFileType.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblFileType.TextTop = 0;
            this.lblFileType.TrimType = StringTrimming.EllipsisCharacter;
            this.lblFileType.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // fileRatings
            // 
            this.fileRatings.BackColor = Color.Transparent;
            this.fileRatings.Dock = DockStyle.Top;
            this.fileRatings.Location = new Point(194, 57);
            this.fileRatings.Name = "fileRatings";
            this.fileRatings.Size = new Size(171, 19);
            this.fileRatings.TabIndex = 12;
            this.fileRatings.TextColor = Color.Empty;
            this.fileRatings.TextVisible = false;
            this.fileRatings.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // lblFileOwner
            // 
            this.lblFileOwner.AlignmentHorizantal = StringAlignment.Near;
            this.lblFileOwner.AlignmentMode = TextAlignMode.Rectangle;
            this.lblFileOwner.AlignmentVertical = StringAlignment.Center;
            this.lblFileOwner.BackColor = Color.Transparent;
            this.lblFileOwner.Dock = DockStyle.Top;
            this.lblFileOwner.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFileOwner.ForeColor = Color.Silver;
            this.lblFileOwner.FormatText = "";
            this.lblFileOwner.LabelText = "";
            this.lblFileOwner.Location = new Point(194, 33);
            this.lblFileOwner.Margin = new Padding(4, 3, 4, 3);
            this.lblFileOwner.Name = "lblFileOwner";
            this.lblFileOwner.ShadowColor = Color.Black;
            this.lblFileOwner.ShadowLeft = 1;
            this.lblFileOwner.ShadowTop = 1;
            this.lblFileOwner.ShowShadow = true;
            this.lblFileOwner.Size = new Size(171, 24);
            this.lblFileOwner.TabIndex = 11;
            this.lblFileOwner.TextLeft = 0;
            this.lblFileOwner.TextLeftOnRectangle = 1;
            this.lblFileOwner.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblFileOwner.TextTop = 0;
            this.lblFileOwner.TrimType = StringTrimming.EllipsisCharacter;
            this.lblFileOwner.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // lblFileName
            // 
            this.lblFileName.AlignmentHorizantal = StringAlignment.Near;
            this.lblFileName.AlignmentMode = TextAlignMode.Rectangle;
            this.lblFileName.AlignmentVertical = StringAlignment.Center;
            this.lblFileName.BackColor = Color.Transparent;
            this.lblFileName.Dock = DockStyle.Top;
            this.lblFileName.Font = new Font("Arial Black", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblFileName.ForeColor = Color.White;
            this.lblFileName.FormatText = "";
            this.lblFileName.LabelText = "";
            this.lblFileName.Location = new Point(194, 0);
            this.lblFileName.Margin = new Padding(7, 6, 7, 6);
            this.lblFileName.Name = "lblFileName";
            this.lblFileName.ShadowColor = Color.Black;
            this.lblFileName.ShadowLeft = 1;
            this.lblFileName.ShadowTop = 1;
            this.lblFileName.ShowShadow = true;
            this.lblFileName.Size = new Size(171, 33);
            this.lblFileName.TabIndex = 10;
            this.lblFileName.TextLeft = 0;
            this.lblFileName.TextLeftOnRectangle = 1;
            this.lblFileName.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblFileName.TextTop = 0;
            this.lblFileName.TrimType = StringTrimming.EllipsisCharacter;
            this.lblFileName.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // panel6
            // 
            this.panel6.Dock = DockStyle.Left;
            this.panel6.Location = new Point(180, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(14, 180);
            this.panel6.TabIndex = 9;
            this.panel6.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // panelImageHolder
            // 
            this.panelImageHolder.BackgroundImageLayout = ImageLayout.Zoom;
            this.panelImageHolder.Controls.Add(this.pictureBox1);
            this.panelImageHolder.Dock = DockStyle.Left;
            this.panelImageHolder.Location = new Point(0, 0);
            this.panelImageHolder.Name = "panelImageHolder";
            this.panelImageHolder.Size = new Size(180, 180);
            this.panelImageHolder.TabIndex = 8;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Image = Resource.commtImageFrame;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(180, 180);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            // 
            // FileCommentForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(198, 198, 198);
            this.BackgroundImage = Resource.comment_normal;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(425, 569);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FileCommentForm";
            this.Opacity = 0.9;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FileCommentForm";
            this.TransparencyKey = Color.FromArgb(198, 198, 198);
            this.Load += new EventHandler(this.FileCommentForm_Load);
            this.Activated += new EventHandler(this.FileCommentForm_Activated);
            this.VisibleChanged += new EventHandler(this.FileCommentForm_VisibleChanged);
            this.MouseDown += new MouseEventHandler(this.Window_MouseDown);
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tableLayoutPanel0.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelImageHolder.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
