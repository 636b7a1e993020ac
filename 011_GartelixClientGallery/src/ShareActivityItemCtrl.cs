/*
 * Shows one share-feed activity as a 453x70 row: an icon chosen by the feed's event code, the news
 * text, and the feed's timestamp turned from Unix seconds into local time. The constructor builds
 * the child controls first and then fills them once from the ShareFeed it was given. The control
 * implements IParentUserControl through an Items list and selection and hover methods that do
 * nothing.
 */
#region Namespaces

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;

#endregion

namespace Gartelix.Client.Gallery
{
    public class ShareActivityItemCtrl : UserControl , IParentUserControl
    {
        #region Private Fields

        private CustomSortedList<IExtendedPanelKey, IChildUserControl> mItems =
            new CustomSortedList<IExtendedPanelKey, IChildUserControl>();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.Controls.ReflectionImage mActivityImage;
        private System.Windows.Forms.Panel mTopPanel;
        private Gartelix.Client.Gallery.EmbosedLabel embosedLabel1;
        private System.Windows.Forms.Panel mBottomPanel;
        private Gartelix.Client.Gallery.EmbosedLabel embosedLabel2;
        private ShareFeed mShareFeed;
        private Gartelix.Client.Gallery.EmbosedLabel embosedLabel3;

        #endregion

        #region Constructors

        public ShareActivityItemCtrl(ShareFeed feed)
        {
            // This must run first, because PopulateShareFeedDetails writes into the image and
            // labels that it creates.
            InitializeComponent();
            mShareFeed = feed;
            PopulateShareFeedDetails();
        }

        #region Private Methods ...

        private void PopulateShareFeedDetails()
        {
            // With a null feed, the controls keep their designer defaults: the JoinIcon image and
            // empty labels.
            if (mShareFeed != null)
            {
                //event code 341 is for comments and 331 is for join

                switch (mShareFeed.EventCode)
                {
                    // Codes not listed here keep the JoinIcon set in InitializeComponent.
                    case 341:
                        mActivityImage.Image = Resource.CommentIcon;
                        break;
                    case 331:
                        mActivityImage.Image = Resource.JoinIcon;
                        break;
                    case 352:
                        mActivityImage.Image = Resource.PhotoIcon;
                        break;
                    case 353:
                        mActivityImage.Image = Resource.VideoIcon;
                        break;
                }

                string newsText = mShareFeed.NewsText;
                embosedLabel1.LabelText = newsText;

                long thisDatetoConvert = mShareFeed.TimeStamp;
                double timezone = 0;
                DateTime convert;
                DateTime now = DateTime.Now;
                // The offset is taken for the present moment, not for the date of the feed's
                // timestamp.
                timezone = TimeZone.CurrentTimeZone.GetUtcOffset(now).TotalHours;
                // For example, TimeStamp 86400 gives Jan 2, 1970 00:00; with a +2 hour offset, the
                // label reads "Jan 02, 1970  02:00 AM" followed by a non-breaking space.
                convert = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(thisDatetoConvert);
                convert = convert.AddHours(timezone);

                embosedLabel2.LabelText = convert.ToString("MMM dd, yyyy  hh:mm tt\xA0") ;

            }
        }

        #endregion

        #endregion

        #region Public Properties

        /// <summary>
        /// This list exists for IParentUserControl callers; the code shown here adds nothing to it.
        /// </summary>
        public CustomSortedList<IExtendedPanelKey, IChildUserControl> Items
        {
            get { return mItems; }
        }
        #endregion

        #region Public Methods ...

        /// <summary>
        /// The selection and hover members are empty, so calling them leaves the row's look
        /// unchanged.
        /// </summary>
        public void SetSelection()
        {
        }

        public void RemoveSelection()
        {
        }

        public void RemoveHover()
        {
        }

        public void SetHover()
        {
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last control added to the first, so panel1 takes the bottom 2
        /// pixels, then the image takes the left 64x68, and the top and bottom panels share the
        /// remaining 389 width.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.embosedLabel3 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mActivityImage = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel1.SuspendLayout();
            this.mTopPanel.SuspendLayout();
            this.mBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.embosedLabel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 68);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(453, 2);
            this.panel1.TabIndex = 5;
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel3.AutoHeight = 16;
            this.embosedLabel3.AutoScrollParent = false;
            this.embosedLabel3.AutoWidth = false;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel3.EnableHyphen = false;
            this.embosedLabel3.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "|";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.Gray;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.embosedLabel3.LinePosition = new System.Drawing.Point(4, 0);
            this.embosedLabel3.LineThickness = 1;
            this.embosedLabel3.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowLine = true;
            this.embosedLabel3.ShowShadow = true;
            this.embosedLabel3.Size = new System.Drawing.Size(453, 2);
            this.embosedLabel3.TabIndex = 0;
            this.embosedLabel3.Tag = "off";
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 1;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // mActivityImage
            // 
            this.mActivityImage.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.mActivityImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.mActivityImage.Image = global::Gartelix.Client.Gallery.Resource.JoinIcon;
            this.mActivityImage.Location = new System.Drawing.Point(0, 0);
            this.mActivityImage.Name = "mActivityImage";
            this.mActivityImage.Size = new System.Drawing.Size(64, 68);
            this.mActivityImage.TabIndex = 6;
            // 
            // mTopPanel
            // 
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(64, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(389, 39);
            this.mTopPanel.TabIndex = 7;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Line;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 14;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 21;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(389, 39);
            this.embosedLabel1.TabIndex = 1;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 20;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.Controls.Add(this.embosedLabel2);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(64, 37);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(389, 31);
            this.mBottomPanel.TabIndex = 8;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AutoHeight = 0;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel2.EnableHyphen = false;
            this.embosedLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.Silver;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(389, 31);
            this.embosedLabel2.TabIndex = 1;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.None;
            // 
            // ShareActivityItemCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.mActivityImage);
            this.Controls.Add(this.panel1);
            this.Name = "ShareActivityItemCtrl";
            this.Size = new System.Drawing.Size(453, 70);
            this.panel1.ResumeLayout(false);
            this.mTopPanel.ResumeLayout(false);
            this.mBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
