using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The preview of one gallery file inside the gallery view: the picture, its comments, tags
    /// and rating, with boxes to add a comment, a tag and a rating. Left/Right (and Up/Down) step
    /// through the gallery's thumbnails. New comments, tags and ratings go to the host through
    /// the Add*Invoked events, which give back the stored id.
    /// </summary>
    public class ImagePreviewCtrlEx : UserControl
    {
        public event GalleryActionHandler CloseButtonClicked;
        public event GalleryActionHandler GalleryOptionsClicked;
        public event AddFileCommentHandler AddFileCommentInvoked;
        public event AddFileTagsHandler AddFileTagsInvoked;
        public event AddFileRatingHandler AddFileRatingsInvoked;

        public GalleryImageItemEx GalleryImageItemExObject;
        public GalleryFileInfo GalleryFileInfoObj;
        public string ShareName;
        public string ShareOwner;

        private MainGalleryCtrlEx mParent;
        private Image mImage;
        private Label mTitleLabel = new Label();
        private PictureBox mPicture = new PictureBox();
        private ListBox mCommentsList = new ListBox();
        private TextBox mCommentText = new TextBox();
        private Label mTagsLabel = new Label();
        private TextBox mTagText = new TextBox();
        private Label mRatingLabel = new Label();
        private NumericUpDown mRatingValue = new NumericUpDown();
        private ProgressBar mProgressBar = new ProgressBar();
        private ToolTip mToolTip = new ToolTip();

        public ImagePreviewCtrlEx(MainGalleryCtrlEx parent)
        {
            mParent = parent;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.BackColor = Color.Black;
            this.ForeColor = Color.White;

            Panel topPanel = new Panel();
            topPanel.Dock = DockStyle.Top;
            topPanel.Height = 30;
            mTitleLabel.Dock = DockStyle.Fill;
            mTitleLabel.TextAlign = ContentAlignment.MiddleLeft;
            Button closeButton = new Button();
            closeButton.Text = "Close";
            closeButton.Dock = DockStyle.Right;
            closeButton.Click += delegate { ImagePreviewClose(); };
            Button prevButton = new Button();
            prevButton.Text = "<";
            prevButton.Width = 30;
            prevButton.Dock = DockStyle.Right;
            prevButton.Click += delegate { ImagePreviewLeft(); };
            Button nextButton = new Button();
            nextButton.Text = ">";
            nextButton.Width = 30;
            nextButton.Dock = DockStyle.Right;
            nextButton.Click += delegate { ImagePreviewRight(); };
            topPanel.Controls.Add(mTitleLabel);
            topPanel.Controls.Add(prevButton);
            topPanel.Controls.Add(nextButton);
            topPanel.Controls.Add(closeButton);

            FlowLayoutPanel sidePanel = new FlowLayoutPanel();
            sidePanel.Dock = DockStyle.Right;
            sidePanel.Width = 230;
            sidePanel.FlowDirection = FlowDirection.TopDown;
            sidePanel.WrapContents = false;
            Label commentsLabel = new Label();
            commentsLabel.Text = "Comments";
            commentsLabel.AutoSize = true;
            mCommentsList.Size = new Size(220, 200);
            mCommentText.Width = 220;
            mCommentText.KeyDown += new KeyEventHandler(mCommentText_KeyDown);
            Button commentButton = new Button();
            commentButton.Text = "Add Comment";
            commentButton.AutoSize = true;
            commentButton.Click += delegate { AddComment(); };
            mTagsLabel.AutoSize = true;
            mTagsLabel.MaximumSize = new Size(220, 0);
            mTagText.Width = 220;
            Button tagButton = new Button();
            tagButton.Text = "Add Tag";
            tagButton.AutoSize = true;
            tagButton.Click += delegate { AddTag(); };
            mRatingLabel.AutoSize = true;
            mRatingValue.Minimum = 1;
            mRatingValue.Maximum = 5;
            mRatingValue.Value = 5;
            Button rateButton = new Button();
            rateButton.Text = "Rate";
            rateButton.AutoSize = true;
            rateButton.Click += delegate { AddRating(); };
            sidePanel.Controls.AddRange(new Control[] { commentsLabel, mCommentsList, mCommentText, commentButton,
                mTagsLabel, mTagText, tagButton, mRatingLabel, mRatingValue, rateButton });

            mPicture.Dock = DockStyle.Fill;
            mPicture.SizeMode = PictureBoxSizeMode.Zoom;
            mPicture.DoubleClick += delegate
            {
                if (GalleryOptionsClicked != null)
                    GalleryOptionsClicked(GalleryActionOptions.PlaySlide);
            };
            mProgressBar.Dock = DockStyle.Bottom;
            mProgressBar.Height = 8;
            mProgressBar.Visible = false;

            this.Controls.Add(mPicture);
            this.Controls.Add(sidePanel);
            this.Controls.Add(mProgressBar);
            this.Controls.Add(topPanel);
        }

        public string ImageFileName
        {
            get { return mTitleLabel.Text; }
            set { mTitleLabel.Text = value; }
        }

        /// <summary>Shows the file's picture (local file, else the cached copy), comments, tags and rating.</summary>
        public void UpdateFileDisplayInfo()
        {
            mPicture.Image = null;
            if (mImage != null)
            {
                mImage.Dispose();
                mImage = null;
            }
            if (GalleryFileInfoObj != null)
            {
                string path = GalleryFileInfoObj.FileLocalPath;
                if (string.IsNullOrEmpty(path) || !File.Exists(path))
                    path = GalleryFileInfoObj.FileCachePath;
                try
                {
                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                        using (Image image = Image.FromStream(fs))
                        {
                            mImage = new Bitmap(image);
                        }
                    }
                }
                catch (Exception ex)
                {
                    DBG.ERROR("ImagePreviewCtrlEx::UpdateFileDisplayInfo - " + path + " " + ex.Message);
                }
            }
            mPicture.Image = mImage != null ? mImage : Resource.loading;
            UpdateFileComments();
            UpdateFileTags();
            UpdateFileRatings();
        }

        public void UpdateFileComments()
        {
            mCommentsList.Items.Clear();
            if (GalleryFileInfoObj == null || GalleryFileInfoObj.GalleryCommentInfo == null)
                return;
            foreach (GalleryCommentInfo comment in GalleryFileInfoObj.GalleryCommentInfo)
                mCommentsList.Items.Add(CommentLine(comment));
        }

        public void UpdateFileTags()
        {
            string tags = string.Empty;
            if (GalleryFileInfoObj != null && GalleryFileInfoObj.GalleryTagInfo != null)
            {
                foreach (GalleryTagInfo tag in GalleryFileInfoObj.GalleryTagInfo)
                    tags += (tags.Length > 0 ? ", " : string.Empty) + tag.TagText;
            }
            mTagsLabel.Text = "Tags: " + tags;
        }

        public void UpdateFileRatings()
        {
            double sum = 0;
            int count = 0;
            if (GalleryFileInfoObj != null && GalleryFileInfoObj.GalleryRatingInfo != null)
            {
                foreach (GalleryRatingInfo rating in GalleryFileInfoObj.GalleryRatingInfo)
                {
                    sum += rating.RatingValue;
                    count++;
                }
            }
            mRatingLabel.Text = count > 0 ? string.Format("Rating: {0:0.0} ({1})", sum / count, count) : "Rating: none";
        }

        /// <summary>A comment that came from the server while the file is shown.</summary>
        public void AddNewFileComment(GalleryCommentInfo info)
        {
            if (GalleryFileInfoObj != null && GalleryFileInfoObj.GalleryCommentInfo != null && !GalleryFileInfoObj.GalleryCommentInfo.Contains(info))
                GalleryFileInfoObj.GalleryCommentInfo.Add(info);
            mCommentsList.Items.Add(CommentLine(info));
        }

        /// <summary>A tag that came from the server while the file is shown.</summary>
        public void AddFileTag(GalleryTagInfo info)
        {
            if (GalleryFileInfoObj != null && GalleryFileInfoObj.GalleryTagInfo != null && !GalleryFileInfoObj.GalleryTagInfo.Contains(info))
                GalleryFileInfoObj.GalleryTagInfo.Add(info);
            UpdateFileTags();
        }

        public void ShowProgressBar(bool bShow)
        {
            mProgressBar.Visible = bShow;
        }

        public void UpdateProgressBarStatus(string uniqueName, string fileName, int current, int total)
        {
            mProgressBar.Maximum = Math.Max(total, 1);
            mProgressBar.Value = Math.Max(0, Math.Min(current, mProgressBar.Maximum));
            mProgressBar.Visible = current < total;
            mToolTip.SetToolTip(mProgressBar, fileName);
        }

        public void ImagePreviewClose()
        {
            if (CloseButtonClicked != null)
                CloseButtonClicked(GalleryActionOptions.Close);
        }

        public void ImagePreviewRight()
        {
            ShowItem(mParent != null ? mParent.GetNextThumbnailControl() : null);
        }

        public void ImagePreviewLeft()
        {
            ShowItem(mParent != null ? mParent.GetPreviousThumbnailControl() : null);
        }

        public void ImagePreviewUp()
        {
            ImagePreviewLeft();
        }

        public void ImagePreviewDown()
        {
            ImagePreviewRight();
        }

        private void ShowItem(GalleryImageItemEx item)
        {
            if (item == null)
                return;
            GalleryImageItemExObject = item;
            GalleryFileInfoObj = item.GetGalleryFileInfo();
            ImageFileName = mParent.GetGalleryImageDisplayTitle(item);
            UpdateFileDisplayInfo();
        }

        private static string CommentLine(GalleryCommentInfo info)
        {
            return (string.IsNullOrEmpty(info.FullName) ? info.UserName : info.FullName) + ": " + info.Commenttext;
        }

        private static string UnixNow()
        {
            return ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        }

        private string FullName()
        {
            return (ConfigManager.Instance.FirstName + " " + ConfigManager.Instance.LastName).Trim();
        }

        private void mCommentText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                AddComment();
        }

        private void AddComment()
        {
            string text = mCommentText.Text.Trim();
            if (text.Length == 0 || GalleryFileInfoObj == null)
                return;
            GalleryCommentInfo info = new GalleryCommentInfo();
            info.Fileid = GalleryFileInfoObj.FileId;
            info.ShareName = ShareName;
            info.ShareOwner = ShareOwner;
            info.UserName = ConfigManager.Instance.UserName;
            info.FullName = FullName();
            info.Timestamp = UnixNow();
            info.Commenttext = text;
            int commentId = -1;
            if (AddFileCommentInvoked != null)
                AddFileCommentInvoked(info, GalleryFileInfoObj.ShareId, out commentId);
            info.Commentid = commentId;
            AddNewFileComment(info);
            mCommentText.Clear();
        }

        private void AddTag()
        {
            string text = mTagText.Text.Trim();
            if (text.Length == 0 || GalleryFileInfoObj == null)
                return;
            GalleryTagInfo info = new GalleryTagInfo();
            info.Fileid = GalleryFileInfoObj.FileId;
            info.ShareName = ShareName;
            info.ShareOwner = ShareOwner;
            info.UserName = ConfigManager.Instance.UserName;
            info.FullName = FullName();
            info.Timestamp = UnixNow();
            info.TagText = text;
            int tagId = -1;
            if (AddFileTagsInvoked != null)
                AddFileTagsInvoked(info, GalleryFileInfoObj.ShareId, out tagId);
            info.TagId = tagId;
            AddFileTag(info);
            mTagText.Clear();
        }

        private void AddRating()
        {
            if (GalleryFileInfoObj == null)
                return;
            GalleryRatingInfo info = new GalleryRatingInfo();
            info.Fileid = GalleryFileInfoObj.FileId;
            info.ShareName = ShareName;
            info.ShareOwner = ShareOwner;
            info.UserName = ConfigManager.Instance.UserName;
            info.FullName = FullName();
            info.Timestamp = UnixNow();
            info.RatingValue = (double)mRatingValue.Value;
            int ratingId = -1;
            if (AddFileRatingsInvoked != null)
                AddFileRatingsInvoked(info, GalleryFileInfoObj.ShareId, out ratingId);
            info.RatingId = ratingId;
            if (GalleryFileInfoObj.GalleryRatingInfo != null)
            {
                GalleryFileInfoObj.GalleryRatingInfo.RemoveAll(delegate(GalleryRatingInfo r) { return r.UserName == info.UserName; });
                GalleryFileInfoObj.GalleryRatingInfo.Add(info);
            }
            UpdateFileRatings();
        }
    }

    /// <summary>The preview of the older gallery view (MainGalleryCtrl), which has no thumbnails to step through.</summary>
    public class ImagePreviewCtrl : ImagePreviewCtrlEx
    {
        public ImagePreviewCtrl(object parent) : base(parent as MainGalleryCtrlEx)
        {
        }
    }
}
