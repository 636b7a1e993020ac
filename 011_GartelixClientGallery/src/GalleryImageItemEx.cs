using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// One thumbnail of the gallery: the picture (from the local file, else the cached copy), a
    /// "NEW" badge, a video mark, a comment mark and a download progress bar. A click selects it,
    /// a double click opens the preview, and the right-click menu offers the file actions.
    /// </summary>
    public class GalleryImageItemEx : UserControl
    {
        public event GalleryImageItemClickHandlerEx GalleryImageItemClicked;
        public event GalleryImageItemDoubleClickHandlerEx GalleryImageItemDoubleClicked;
        public event GalleryActionHandler GalleryOptionsClicked;

        /// <summary>"loading" while the thumbnail is a placeholder, else the file's time stamp.</summary>
        public string TagEx;
        public string Title = string.Empty;
        public GalleryFileInfo GalleryFileInfo;

        protected object mOwner;
        private string mPathcode;
        private string mImagePath;
        private Image mImage;
        private PictureBox mPicture = new PictureBox();
        private Label mNewLabel = new Label();
        private Label mVideoLabel = new Label();
        private Label mCommentLabel = new Label();
        private ProgressBar mProgressBar = new ProgressBar();
        private ToolTip mToolTip = new ToolTip();

        /// <summary>A thumbnail of a local file (its cached copy when the file is gone), or an empty placeholder.</summary>
        public GalleryImageItemEx(object owner, string pathcode, string localPath, string cachePath, bool isVideo)
        {
            mOwner = owner;
            mPathcode = pathcode;
            mImagePath = !string.IsNullOrEmpty(localPath) && File.Exists(localPath) ? localPath : cachePath;
            InitializeComponent();
            if (!string.IsNullOrEmpty(mImagePath))
            {
                LoadImage(mImagePath);
            }
            ShowVideoLayer(isVideo);
        }

        public GalleryImageItemEx(object owner, string pathcode, GalleryFileInfo info, bool isVideo)
            : this(owner, pathcode, string.Empty, string.Empty, isVideo)
        {
            UpdateImage(info, isVideo);
        }

        private void InitializeComponent()
        {
            this.Size = new Size(110, 110);
            this.Margin = new Padding(4);
            this.BackColor = Color.FromArgb(48, 48, 48);
            mPicture.Dock = DockStyle.Fill;
            mPicture.SizeMode = PictureBoxSizeMode.Zoom;
            mPicture.Image = Resource.loading;
            mPicture.Click += new EventHandler(mPicture_Click);
            mPicture.DoubleClick += new EventHandler(mPicture_DoubleClick);
            mPicture.MouseUp += new MouseEventHandler(mPicture_MouseUp);

            mNewLabel.Text = "NEW";
            mNewLabel.AutoSize = true;
            mNewLabel.BackColor = Color.OrangeRed;
            mNewLabel.ForeColor = Color.White;
            mNewLabel.Location = new Point(2, 2);
            mNewLabel.Visible = false;

            mVideoLabel.Text = "VIDEO";
            mVideoLabel.AutoSize = true;
            mVideoLabel.BackColor = Color.Black;
            mVideoLabel.ForeColor = Color.White;
            mVideoLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            mVideoLabel.Location = new Point(2, 90);
            mVideoLabel.Visible = false;

            mCommentLabel.Text = "...";
            mCommentLabel.AutoSize = true;
            mCommentLabel.BackColor = Color.SteelBlue;
            mCommentLabel.ForeColor = Color.White;
            mCommentLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            mCommentLabel.Location = new Point(88, 2);
            mCommentLabel.Visible = false;

            mProgressBar.Dock = DockStyle.Bottom;
            mProgressBar.Height = 8;
            mProgressBar.Visible = false;

            this.Controls.Add(mNewLabel);
            this.Controls.Add(mVideoLabel);
            this.Controls.Add(mCommentLabel);
            this.Controls.Add(mProgressBar);
            this.Controls.Add(mPicture);
        }

        /// <summary>Reads the picture into memory so that the file stays free.</summary>
        private void LoadImage(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    using (Image image = Image.FromStream(fs))
                    {
                        Image old = mImage;
                        mImage = new Bitmap(image);
                        mPicture.Image = mImage;
                        if (old != null)
                            old.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
                DBG.ERROR("GalleryImageItemEx::LoadImage - " + path + " " + ex.Message);
            }
        }

        public void UpdateImage(GalleryFileInfo info, bool isVideo)
        {
            GalleryFileInfo = info;
            if (info == null)
                return;
            if (!string.IsNullOrEmpty(info.FilePathcode))
                mPathcode = info.FilePathcode;
            Title = info.Title ?? string.Empty;
            mImagePath = !string.IsNullOrEmpty(info.FileLocalPath) && File.Exists(info.FileLocalPath) ? info.FileLocalPath : info.FileCachePath;
            LoadImage(mImagePath);
            mToolTip.SetToolTip(mPicture, Path.GetFileName(GetImageName()));
            if (isVideo)
                ShowVideoLayer(true);
            ShowNewFileStatus(info.IsNew == 1);
            if (info.GalleryCommentInfo != null && info.GalleryCommentInfo.Count > 0)
                ShowCommentImage();
        }

        public GalleryFileInfo GetGalleryFileInfo()
        {
            return GalleryFileInfo;
        }

        /// <summary>The file's path (local, else cached), or its name when it has none.</summary>
        public string GetImageName()
        {
            if (!string.IsNullOrEmpty(mImagePath))
                return mImagePath;
            if (GalleryFileInfo != null)
                return GalleryFileInfo.FileLocalPath ?? GalleryFileInfo.FileName ?? string.Empty;
            return string.Empty;
        }

        public long GetFileId()
        {
            return GalleryFileInfo != null ? GalleryFileInfo.FileId : -1;
        }

        public Image GetImage()
        {
            return mImage;
        }

        /// <summary>Where the full picture is on this computer.</summary>
        public string ImageDownloadPath
        {
            get { return GalleryFileInfo != null && !string.IsNullOrEmpty(GalleryFileInfo.FileLocalPath) ? GalleryFileInfo.FileLocalPath : mImagePath; }
        }

        public string Pathcode
        {
            get { return mPathcode; }
        }

        public void ShowVideoLayer(bool bShow)
        {
            mVideoLabel.Visible = bShow;
        }

        public void ShowNewFileStatus(bool bShow)
        {
            mNewLabel.Visible = bShow;
        }

        public void ShowCommentImage()
        {
            mCommentLabel.Visible = true;
        }

        public void ShowProgressBar(bool bShow)
        {
            mProgressBar.Visible = bShow;
        }

        public void UpdateProgressBarStatus(string fileName, int current, int total)
        {
            mProgressBar.Maximum = Math.Max(total, 1);
            mProgressBar.Value = Math.Max(0, Math.Min(current, mProgressBar.Maximum));
            mProgressBar.Visible = current < total;
            mToolTip.SetToolTip(mProgressBar, fileName);
        }

        /// <summary>The slider's position 1..3 gives the thumbnail's size.</summary>
        public void OnResizeImage(int size)
        {
            int side = 60 + 50 * Math.Max(1, Math.Min(size, 3));
            this.Size = new Size(side, side);
        }

        public void OnClearImage()
        {
            mPicture.Image = null;
            if (mImage != null)
            {
                mImage.Dispose();
                mImage = null;
            }
        }

        private void mPicture_Click(object sender, EventArgs e)
        {
            this.Focus();
            if (GalleryImageItemClicked != null)
                GalleryImageItemClicked(this);
        }

        private void mPicture_DoubleClick(object sender, EventArgs e)
        {
            if (GalleryImageItemDoubleClicked != null)
                GalleryImageItemDoubleClicked(this);
        }

        private void mPicture_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;
            mPicture_Click(sender, e);
            ContextMenuStrip menu = new ContextMenuStrip();
            AddMenuItem(menu, "Preview", GalleryActionOptions.ShowPreview);
            AddMenuItem(menu, "Comments", GalleryActionOptions.ShowComment);
            AddMenuItem(menu, "Show in Folder", GalleryActionOptions.OpenShell);
            AddMenuItem(menu, "Download", GalleryActionOptions.DownloadFile);
            AddMenuItem(menu, "Delete", GalleryActionOptions.DeleteFile);
            menu.Show(mPicture, e.Location);
        }

        private void AddMenuItem(ContextMenuStrip menu, string text, GalleryActionOptions option)
        {
            menu.Items.Add(text, null, delegate
            {
                if (GalleryOptionsClicked != null)
                    GalleryOptionsClicked(option);
            });
        }
    }
}
