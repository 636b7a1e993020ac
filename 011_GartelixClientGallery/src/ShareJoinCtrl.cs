/*
 * Shows one share's summary as a row of embossed labels (name, invitee, photo, video and view
 * counts) beside a join image button. A caller passes a ShareSummary to SetShareDetails, which
 * stores it in the control's Tag and sets the button's Tag to "new" or "joined" from share_guid.
 * Clicking the button while it is "new" and has a subscriber raises ShareJoinRequestInvoked with
 * the stored summary. The button then switches to "joined", so later clicks do nothing. The
 * selection and hover members have empty bodies.
 */
#region Using namespace

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.DataClad.DataAccess;
using Galvilix.Utility;

#endregion
namespace Gartelix.Client.Gallery {
    /// <summary>
    /// UserControl to display the Share details
    /// </summary>
    public class ShareJoinCtrl : UserControl, IParentUserControl, ICustomUserControl {
        #region Event Handlers.
        /// <summary>
        /// Raised only from btnJoin_Click. The handler receives the stored summary's user_name and
        /// share_name plus the summary itself.
        /// </summary>
        public event ShareJoinRequestHandler ShareJoinRequestInvoked;
        #endregion
        #region Member Variables.
        /// <summary>
        /// Exposed through Items. Nothing in this class adds to it or reads it.
        /// </summary>
        CustomSortedList<IExtendedPanelKey, IChildUserControl> mItems = new CustomSortedList<IExtendedPanelKey, IChildUserControl>();
        #endregion
        #region Designer Variables.
        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private EmbosedLabel lblShareName;
        private EmbosedLabel lblShareDate;
        private Panel panel4;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel5;
        private PictureBox btnJoin;
        private Panel panel7;
        private Panel panel8;
        private Panel panel6;
        private EmbosedLabel lblMembersCount;
        private EmbosedLabel lblViewsCount;
        private EmbosedLabel lblVideosCount;
        private EmbosedLabel lblPhotosCount;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor for <code>ShareJoinCtrl</code>
        /// Initializes the controls.
        /// </summary>
        public ShareJoinCtrl() {
            InitializeComponent();
        }
        #endregion
        #region Designer Methods
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.panel3 = new Panel();
            this.lblShareName = new EmbosedLabel();
            this.lblShareDate = new EmbosedLabel();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel5 = new Panel();
            this.panel7 = new Panel();
            this.panel8 = new Panel();
            this.lblViewsCount = new EmbosedLabel();
            this.lblMembersCount = new EmbosedLabel();
            this.panel6 = new Panel();
            this.lblVideosCount = new EmbosedLabel();
            this.lblPhotosCount = new EmbosedLabel();
            this.btnJoin = new PictureBox();
            this.panel4 = new Panel();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel6.SuspendLayout();
            ((ISupportInitialize)this.btnJoin).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(582, 5);
            this.panel1.TabIndex = 0;
            this.panel1.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // panel2
            // 
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(0, 66);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(582, 12);
            this.panel2.TabIndex = 1;
            this.panel2.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.lblShareName);
            this.panel3.Controls.Add(this.lblShareDate);
            this.panel3.Dock = DockStyle.Top;
            this.panel3.Location = new Point(0, 5);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(582, 19);
            this.panel3.TabIndex = 2;
            // 
            // lblShareName
            // 
            this.lblShareName.AlignmentHorizantal = StringAlignment.Near;
            this.lblShareName.AlignmentMode = TextAlignMode.Rectangle;
            this.lblShareName.AlignmentVertical = StringAlignment.Center;
            this.lblShareName.AutoWidth = false;
            this.lblShareName.BackColor = Color.FromArgb(51, 51, 51);
            this.lblShareName.Dock = DockStyle.Fill;
            this.lblShareName.EnableHyphen = false;
            this.lblShareName.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblShareName.ForeColor = Color.White;
            this.lblShareName.FormatText = "";
            this.lblShareName.IsField = false;
            this.lblShareName.LabelText = "";
            this.lblShareName.LineColor1 = Color.White;
            this.lblShareName.LineColor2 = Color.Black;
            this.lblShareName.LinePosition = new Point(0, 0);
            this.lblShareName.LineThickness = 1;
            this.lblShareName.Location = new Point(0, 0);
            this.lblShareName.Margin = new Padding(6, 5, 6, 5);
            this.lblShareName.Name = "lblShareName";
            this.lblShareName.ShadowColor = Color.Black;
            this.lblShareName.ShadowLeft = 1;
            this.lblShareName.ShadowTop = 1;
            this.lblShareName.ShowLine = false;
            this.lblShareName.ShowShadow = true;
            this.lblShareName.Size = new Size(352, 19);
            this.lblShareName.TabIndex = 2;
            this.lblShareName.Tag = "off";
            this.lblShareName.TextLeft = 0;
            this.lblShareName.TextLeftOnRectangle = 1;
            this.lblShareName.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblShareName.TextTop = 0;
            this.lblShareName.TrimType = StringTrimming.Character;
            this.lblShareName.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // lblShareDate
            // 
            this.lblShareDate.AlignmentHorizantal = StringAlignment.Far;
            this.lblShareDate.AlignmentMode = TextAlignMode.Rectangle;
            this.lblShareDate.AlignmentVertical = StringAlignment.Center;
            this.lblShareDate.AutoWidth = false;
            this.lblShareDate.BackColor = Color.FromArgb(51, 51, 51);
            this.lblShareDate.Dock = DockStyle.Right;
            this.lblShareDate.EnableHyphen = false;
            this.lblShareDate.Font = new Font("Verdana", 6F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblShareDate.ForeColor = Color.DarkGray;
            this.lblShareDate.FormatText = "";
            this.lblShareDate.IsField = false;
            this.lblShareDate.LabelText = "";
            this.lblShareDate.LineColor1 = Color.White;
            this.lblShareDate.LineColor2 = Color.Black;
            this.lblShareDate.LinePosition = new Point(0, 0);
            this.lblShareDate.LineThickness = 1;
            this.lblShareDate.Location = new Point(352, 0);
            this.lblShareDate.Margin = new Padding(4);
            this.lblShareDate.Name = "lblShareDate";
            this.lblShareDate.ShadowColor = Color.Black;
            this.lblShareDate.ShadowLeft = 1;
            this.lblShareDate.ShadowTop = 10;
            this.lblShareDate.ShowLine = false;
            this.lblShareDate.ShowShadow = true;
            this.lblShareDate.Size = new Size(230, 19);
            this.lblShareDate.TabIndex = 1;
            this.lblShareDate.Tag = "off";
            this.lblShareDate.TextLeft = 0;
            this.lblShareDate.TextLeftOnRectangle = 1;
            this.lblShareDate.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblShareDate.TextTop = 9;
            this.lblShareDate.TrimType = StringTrimming.Character;
            this.lblShareDate.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.btnJoin, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Right;
            this.tableLayoutPanel1.Location = new Point(486, 25);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(96, 41);
            this.tableLayoutPanel1.TabIndex = 5;
            this.tableLayoutPanel1.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.panel7);
            this.panel5.Controls.Add(this.panel8);
            this.panel5.Controls.Add(this.panel6);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(0, 25);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(486, 41);
            this.panel5.TabIndex = 7;
            // 
            // panel7
            // 
            this.panel7.Dock = DockStyle.Fill;
            this.panel7.Location = new Point(0, 20);
            this.panel7.Name = "panel7";
            this.panel7.Size = new Size(486, 1);
            this.panel7.TabIndex = 3;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.lblViewsCount);
            this.panel8.Controls.Add(this.lblMembersCount);
            this.panel8.Dock = DockStyle.Bottom;
            this.panel8.Location = new Point(0, 21);
            this.panel8.Name = "panel8";
            this.panel8.Size = new Size(486, 20);
            this.panel8.TabIndex = 2;
            this.panel8.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // lblViewsCount
            // 
            this.lblViewsCount.AlignmentHorizantal = StringAlignment.Near;
            this.lblViewsCount.AlignmentMode = TextAlignMode.Rectangle;
            this.lblViewsCount.AlignmentVertical = StringAlignment.Center;
            this.lblViewsCount.AutoWidth = false;
            this.lblViewsCount.BackColor = Color.FromArgb(51, 51, 51);
            this.lblViewsCount.Dock = DockStyle.Left;
            this.lblViewsCount.EnableHyphen = false;
            this.lblViewsCount.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblViewsCount.ForeColor = Color.Silver;
            this.lblViewsCount.FormatText = "";
            this.lblViewsCount.IsField = false;
            this.lblViewsCount.LabelText = "";
            this.lblViewsCount.LineColor1 = Color.White;
            this.lblViewsCount.LineColor2 = Color.Black;
            this.lblViewsCount.LinePosition = new Point(0, 0);
            this.lblViewsCount.LineThickness = 1;
            this.lblViewsCount.Location = new Point(128, 0);
            this.lblViewsCount.Margin = new Padding(4, 3, 4, 3);
            this.lblViewsCount.Name = "lblViewsCount";
            this.lblViewsCount.ShadowColor = Color.Black;
            this.lblViewsCount.ShadowLeft = 1;
            this.lblViewsCount.ShadowTop = 1;
            this.lblViewsCount.ShowLine = false;
            this.lblViewsCount.ShowShadow = true;
            this.lblViewsCount.Size = new Size(128, 20);
            this.lblViewsCount.TabIndex = 2;
            this.lblViewsCount.Tag = "off";
            this.lblViewsCount.TextLeft = 0;
            this.lblViewsCount.TextLeftOnRectangle = 1;
            this.lblViewsCount.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblViewsCount.TextTop = 0;
            this.lblViewsCount.TrimType = StringTrimming.Character;
            this.lblViewsCount.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // lblMembersCount
            // 
            this.lblMembersCount.AlignmentHorizantal = StringAlignment.Near;
            this.lblMembersCount.AlignmentMode = TextAlignMode.Rectangle;
            this.lblMembersCount.AlignmentVertical = StringAlignment.Center;
            this.lblMembersCount.AutoWidth = false;
            this.lblMembersCount.BackColor = Color.FromArgb(51, 51, 51);
            this.lblMembersCount.Dock = DockStyle.Left;
            this.lblMembersCount.EnableHyphen = false;
            this.lblMembersCount.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblMembersCount.ForeColor = Color.Silver;
            this.lblMembersCount.FormatText = "";
            this.lblMembersCount.IsField = false;
            this.lblMembersCount.LabelText = "";
            this.lblMembersCount.LineColor1 = Color.White;
            this.lblMembersCount.LineColor2 = Color.Black;
            this.lblMembersCount.LinePosition = new Point(0, 0);
            this.lblMembersCount.LineThickness = 1;
            this.lblMembersCount.Location = new Point(0, 0);
            this.lblMembersCount.Margin = new Padding(4, 3, 4, 3);
            this.lblMembersCount.Name = "lblMembersCount";
            this.lblMembersCount.ShadowColor = Color.Black;
            this.lblMembersCount.ShadowLeft = 1;
            this.lblMembersCount.ShadowTop = 1;
            this.lblMembersCount.ShowLine = false;
            this.lblMembersCount.ShowShadow = true;
            this.lblMembersCount.Size = new Size(128, 20);
            this.lblMembersCount.TabIndex = 1;
            this.lblMembersCount.Tag = "off";
            this.lblMembersCount.TextLeft = 0;
            this.lblMembersCount.TextLeftOnRectangle = 1;
            this.lblMembersCount.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblMembersCount.TextTop = 0;
            this.lblMembersCount.TrimType = StringTrimming.Character;
            this.lblMembersCount.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.lblVideosCount);
            this.panel6.Controls.Add(this.lblPhotosCount);
            this.panel6.Dock = DockStyle.Top;
            this.panel6.Location = new Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new Size(486, 20);
            this.panel6.TabIndex = 0;
            this.panel6.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // lblVideosCount
            // 
            this.lblVideosCount.AlignmentHorizantal = StringAlignment.Near;
            this.lblVideosCount.AlignmentMode = TextAlignMode.Rectangle;
            this.lblVideosCount.AlignmentVertical = StringAlignment.Center;
            this.lblVideosCount.AutoWidth = false;
            this.lblVideosCount.BackColor = Color.FromArgb(51, 51, 51);
            this.lblVideosCount.Dock = DockStyle.Left;
            this.lblVideosCount.EnableHyphen = false;
            this.lblVideosCount.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblVideosCount.ForeColor = Color.Silver;
            this.lblVideosCount.FormatText = "";
            this.lblVideosCount.IsField = false;
            this.lblVideosCount.LabelText = "";
            this.lblVideosCount.LineColor1 = Color.White;
            this.lblVideosCount.LineColor2 = Color.Black;
            this.lblVideosCount.LinePosition = new Point(0, 0);
            this.lblVideosCount.LineThickness = 1;
            this.lblVideosCount.Location = new Point(128, 0);
            this.lblVideosCount.Margin = new Padding(4, 3, 4, 3);
            this.lblVideosCount.Name = "lblVideosCount";
            this.lblVideosCount.ShadowColor = Color.Black;
            this.lblVideosCount.ShadowLeft = 1;
            this.lblVideosCount.ShadowTop = 1;
            this.lblVideosCount.ShowLine = false;
            this.lblVideosCount.ShowShadow = true;
            this.lblVideosCount.Size = new Size(128, 20);
            this.lblVideosCount.TabIndex = 3;
            this.lblVideosCount.Tag = "off";
            this.lblVideosCount.TextLeft = 0;
            this.lblVideosCount.TextLeftOnRectangle = 1;
            this.lblVideosCount.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblVideosCount.TextTop = 0;
            this.lblVideosCount.TrimType = StringTrimming.Character;
            this.lblVideosCount.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // lblPhotosCount
            // 
            this.lblPhotosCount.AlignmentHorizantal = StringAlignment.Near;
            this.lblPhotosCount.AlignmentMode = TextAlignMode.Rectangle;
            this.lblPhotosCount.AlignmentVertical = StringAlignment.Center;
            this.lblPhotosCount.AutoWidth = false;
            this.lblPhotosCount.BackColor = Color.FromArgb(51, 51, 51);
            this.lblPhotosCount.Dock = DockStyle.Left;
            this.lblPhotosCount.EnableHyphen = false;
            this.lblPhotosCount.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblPhotosCount.ForeColor = Color.Silver;
            this.lblPhotosCount.FormatText = "";
            this.lblPhotosCount.IsField = false;
            this.lblPhotosCount.LabelText = "";
            this.lblPhotosCount.LineColor1 = Color.White;
            this.lblPhotosCount.LineColor2 = Color.Black;
            this.lblPhotosCount.LinePosition = new Point(0, 0);
            this.lblPhotosCount.LineThickness = 1;
            this.lblPhotosCount.Location = new Point(0, 0);
            this.lblPhotosCount.Margin = new Padding(4, 3, 4, 3);
            this.lblPhotosCount.Name = "lblPhotosCount";
            this.lblPhotosCount.ShadowColor = Color.Black;
            this.lblPhotosCount.ShadowLeft = 1;
            this.lblPhotosCount.ShadowTop = 1;
            this.lblPhotosCount.ShowLine = false;
            this.lblPhotosCount.ShowShadow = true;
            this.lblPhotosCount.Size = new Size(128, 20);
            this.lblPhotosCount.TabIndex = 2;
            this.lblPhotosCount.Tag = "off";
            this.lblPhotosCount.TextLeft = 0;
            this.lblPhotosCount.TextLeftOnRectangle = 1;
            this.lblPhotosCount.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblPhotosCount.TextTop = 0;
            this.lblPhotosCount.TrimType = StringTrimming.Character;
            this.lblPhotosCount.Click += new EventHandler(this.BroadCastClickEvent);
            // 
            // btnJoin
            // 
            this.btnJoin.Anchor = AnchorStyles.None;
            this.btnJoin.Cursor = Cursors.Hand;
            this.btnJoin.Image = Gartelix.Client.Gallery.Resource.btn_join;
            this.btnJoin.Location = new Point(10, 6);
            this.btnJoin.Name = "btnJoin";
            this.btnJoin.Size = new Size(76, 28);
            this.btnJoin.SizeMode = PictureBoxSizeMode.AutoSize;
            this.btnJoin.TabIndex = 0;
            this.btnJoin.TabStop = false;
            this.btnJoin.Click += new EventHandler(this.btnJoin_Click);
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = Gartelix.Client.Gallery.Resource.gray_line;
            this.panel4.BackgroundImageLayout = ImageLayout.None;
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(0, 24);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(582, 1);
            this.panel4.TabIndex = 3;
            // 
            // ShareJoinCtrl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(51, 51, 51);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ShareJoinCtrl";
            this.Size = new Size(582, 78);
            this.Load += new EventHandler(this.ShareJoinCtrl_Load);
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((ISupportInitialize)this.btnJoin).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #region Events.
        private void ShareJoinCtrl_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Must run before the join button is used, because btnJoin_Click needs this.Tag to hold
        /// the summary and btnJoin.Tag to be "new". A false isJoinShare only hides the button, and
        /// nothing here shows it again.
        /// </summary>
        public void SetShareDetails(Galvilix.Utility.ShareSummary summary, bool isJoinShare){
            this.Tag = summary;
            if(isJoinShare == false){
                btnJoin.Visible = false;
            }
            lblShareName.LabelText = summary.share_name;
            lblMembersCount.LabelText = string.Format("{0:05D} Invitees", summary.subscriber_count);
            lblPhotosCount.LabelText = string.Format("{0:05D} Photos", summary.image_count);
            lblVideosCount.LabelText = string.Format("{0:05D} Videos", summary.video_count);
            lblViewsCount.LabelText = string.Format("{0:05D} Views", summary.viewer_count);
            
            // The timestamp is read as seconds since 1970-01-01. If it does not parse, ltime stays
            // 0 and the date becomes the epoch itself.
            long ltime = 0;
            long.TryParse(summary.timestamp, out ltime);

            int offset = 0;
            int.TryParse(System.DateTime.Now.ToString("zzz"), out offset);

            DateTime DateTimeUTC = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(ltime);
            DateTimeUTC = DateTimeUTC.AddHours(offset);
            lblShareDate.LabelText = "";
            // A share_guid that differs from Guid.Empty's string form counts as already joined.
            // The button shows the joined image, and its "joined" tag blocks the join event.
            if (summary.share_guid != Guid.Empty.ToString()) {
                btnJoin.Tag = "joined";
                btnJoin.Image = Gartelix.Client.Gallery.Resource.btn_joined;
                btnJoin.Cursor = Cursors.Default;
            }
            else {
                btnJoin.Tag = "new";
            }
        }
        /// <summary>
        /// Most panels and labels forward their clicks here, so a click anywhere on the row gives
        /// this control focus.
        /// </summary>
        private void BroadCastClickEvent(object sender, EventArgs e) {
            this.Focus();
        }
        private void btnJoin_Click(object sender, EventArgs e) {
            // The event fires only if all four checks pass: a ShareSummary in Tag, a button still
            // marked "new", and at least one subscriber. Otherwise the click is ignored and the
            // button stays as it was.
            if (this.Tag != null && this.Tag is Galvilix.Utility.ShareSummary &&
                (string)btnJoin.Tag == "new" && ShareJoinRequestInvoked != null) {
               
                    Galvilix.Utility.ShareSummary eid = this.Tag as Galvilix.Utility.ShareSummary;
                    ShareJoinRequestInvoked(new JoinShareRequestedInfo(eid.user_name, eid.share_name, eid));

                    // Set after raising the event, so a second click fails the "new" check and the
                    // request is sent once.
                    btnJoin.Tag = "joined";
                    btnJoin.Image = Gartelix.Client.Gallery.Resource.btn_joined;
                    btnJoin.Cursor = Cursors.Default;
            }

        }
        #endregion
        #region ICustomUserControl Properties and Methods
        public CustomSortedList<IExtendedPanelKey, IChildUserControl> Items {
            get { return mItems; }
        }

        /// <summary>
        /// This and the next three interface members have empty bodies, so selection and hover
        /// calls change nothing.
        /// </summary>
        public void SetSelection() {
            
        }

        public void RemoveSelection() {
            
        }

        public void RemoveHover() {
            
        }

        public void SetHover() {
           
        }

        #endregion

       
    }
} /// END Of Namespace
