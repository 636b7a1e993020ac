/*
 * Shows one share-feed entry as a fixed-size 531x60 control, with the news text in a 39-pixel top
 * panel and the feed time in a bottom panel that fills the rest. The constructor first builds the
 * child controls, then stores the feed and writes both labels, so the labels exist before any text
 * is set. Selection and hover calls from the parent interface change nothing.
 */
#region

using System;
using System.Windows.Forms;
using Galvilix.Utility;

#endregion

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// As Name suggests this Class is the items which appears on the Library -> User Activity Feed
    /// </summary>
    public class UserActivityItemCtrl : UserControl, IParentUserControl, ICustomUserControl
    {
        #region Field

        /// <summary>
        /// Exposed through Items for the parent-control interface; nothing in this class adds
        /// entries, so it starts and stays empty here.
        /// </summary>
        private readonly CustomSortedList<IExtendedPanelKey, IChildUserControl> mItems =
            new CustomSortedList<IExtendedPanelKey, IChildUserControl>();

        /// <summary>
        /// Data object of this class
        /// </summary>
        private ShareFeed mShareFeed;

        private Panel mBottomPanel;
        private EmbosedLabel embosedLabel2;
        private Panel mTopPanel;
        private EmbosedLabel embosedLabel1;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="feed">The ShareFeed whose data this item shows</param>
        public UserActivityItemCtrl(ShareFeed feed)
        {
            // Must come before PopulateShareFeedDetails, because that method writes to labels
            // created here.
            InitializeComponent();
            this.mShareFeed = feed;
            // With a null feed, both labels keep the empty text set in InitializeComponent.
            PopulateShareFeedDetails();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// This method is called from the Constructor, so as to populate this control with only subject and Time of feed
        /// </summary>
        private void PopulateShareFeedDetails()
        {
            //if there is feed data then...
            if (mShareFeed != null)
            {
                //Get feed name and Set it to the control
                string News = mShareFeed.NewsText;
                embosedLabel1.LabelText = News;

                //Receive time which comes in seconds and convert it to desired string format and assign it to control
                long Timestamp = mShareFeed.TimeStamp;

                // The timestamp counts seconds from this 1970 start point. For example, 86400
                // gives Jan 02, 1970 00:00 in UTC, before conversion to local time with the zone
                // rules for that date.
                DateTime sdate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                // AddSeconds throws ArgumentOutOfRangeException if the result falls outside the
                // DateTime range.
                sdate =   sdate.AddSeconds(Timestamp);
                sdate = sdate.ToLocalTime();
                  
                // The format gives a culture-dependent month abbreviation, a two-digit day and a
                // 12-hour time with AM/PM, with two spaces before the time and one trailing space,
                // e.g. "Jan 02, 1970  12:00 AM ".
                embosedLabel2.LabelText = sdate.ToString("MMM dd, yyyy  hh:mm tt ");
            } //End of - if there is feed data
        }

        #endregion

        #region Properties

        /// <summary>
        /// IParentUserControl
        /// </summary>
        public CustomSortedList<IExtendedPanelKey, IChildUserControl> Items { get { return mItems; } }

        #endregion

        #region Public Methods(IParentUserControl)

        /// <summary>
        /// Left empty, so this item has no selected look.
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

        /// <summary>
        /// Disposes the designer container only when disposing explicitly; the base call disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code


        

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mBottomPanel.SuspendLayout();
            this.mTopPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.Controls.Add(this.embosedLabel2);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBottomPanel.Location = new System.Drawing.Point(0, 39);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(531, 21);
            this.mBottomPanel.TabIndex = 8;
            // 
            // mTopPanel
            // 
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(0, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(531, 39);
            this.mTopPanel.TabIndex = 7;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AutoHeight = 0;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.embosedLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel2.EnableHyphen = false;
            this.embosedLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.Silver;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.Gray;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 20);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = true;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(531, 21);
            this.embosedLabel2.TabIndex = 0;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Far;
            this.embosedLabel1.AutoHeight = 0;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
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
            this.embosedLabel1.ShadowTop = 18;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(531, 39);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 17;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // UserActivityItemCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Name = "UserActivityItemCtrl";
            this.Size = new System.Drawing.Size(531, 60);
            this.mBottomPanel.ResumeLayout(false);
            this.mTopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
