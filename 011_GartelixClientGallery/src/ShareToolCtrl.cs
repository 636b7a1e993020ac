/*
 * A small toolbar with a Create picture button and a Join picture button, a separator image
 * between them and an embossed caption under each. Both clicks feed a single ToolbarButtonClicked
 * event, backed by the delegate ht, which passes the matching GalleryToolbarOptions value.
 */
namespace Gartelix.Client.Gallery
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Toolbar panel with Create and Join picture buttons that raises ToolbarButtonClicked with the
    /// chosen GalleryToolbarOptions value, with the captions "Create" and "Join" under them.
    /// </summary>
    public class ShareToolCtrl : UserControl
    {
        #region Fields
        /// <summary>
        /// Backing delegate for ToolbarButtonClicked; it is null until a handler subscribes, which
        /// is why the click handlers check it before invoking.
        /// </summary>
        private ToolbarActionHandler ht;
        private System.ComponentModel.IContainer components;
        private PictureBox btnAddShare;
        private PictureBox btnJoinShare;
		private PictureBox btnSep;
		private EmbosedLabel embosedLabel1;
		private EmbosedLabel embosedLabel2;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        #endregion
        #region Public Events
        /// <summary>
        /// Explicit add and remove combine or detach handlers on ht while holding a lock on this
        /// control instance.
        /// </summary>
        public event ToolbarActionHandler ToolbarButtonClicked
        {
            add
            {
                lock (this)
                {
                    ht += value;
                }
            }
            remove
            {
                lock (this)
                {
                    ht -= value;
                }
            }
        }
        #endregion
        #region Public Constructors
        public ShareToolCtrl()
        {
            InitializeComponent();
        }
        #endregion
        #region Private Events
        /// <summary>
        /// With no subscriber the click is ignored.
        /// </summary>
        private void btnAddShare_Click(object sender, EventArgs e)
        {
            if (ht != null)
            {
                ht(GalleryToolbarOptions.CreateShare);
            }
        }
        private void btnJoinShare_Click(object sender, EventArgs e)
        {
            if (ht != null)
            {
                ht(GalleryToolbarOptions.JoinShare);
            }
        }
        #endregion
        #region Component Designer
        /// <summary>
        /// Dispose of this control - A virtual method whose sole purpose is 
        /// to free up all resources used by the control.
        /// </summary>
        /// <param name="disposing">Flag that shows wether we are disposing or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The Create picture is 117 pixels wide and spans the separator and Join area. Those two
        /// are added to Controls earlier, so they sit in front of it, and clicks on its right part
        /// go to Join.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Gartelix.Client.Gallery.ShareToolCtrl));
			this.btnJoinShare = new System.Windows.Forms.PictureBox();
			this.btnAddShare = new System.Windows.Forms.PictureBox();
			this.btnSep = new System.Windows.Forms.PictureBox();
			this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
			this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			((System.ComponentModel.ISupportInitialize)(this.btnJoinShare)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddShare)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSep)).BeginInit();
			this.SuspendLayout();
			// 
			// btnJoinShare
			// 
			this.btnJoinShare.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnJoinShare.Image = Resource.toolJoin;
			this.btnJoinShare.Location = new System.Drawing.Point(69, 1);
			this.btnJoinShare.Margin = new System.Windows.Forms.Padding(0);
			this.btnJoinShare.Name = "btnJoinShare";
			this.btnJoinShare.Size = new System.Drawing.Size(54, 23);
			this.btnJoinShare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.superTooltip1.SetSuperTooltip(this.btnJoinShare, new DevComponents.DotNetBar.SuperTooltipInfo("Join Sharing Circle", "", "Click here to join a Sharing Circle", null, null, (DevComponents.DotNetBar.eTooltipColor)16));
			this.btnJoinShare.TabIndex = 1;
			this.btnJoinShare.TabStop = false;
			this.btnJoinShare.Click += new System.EventHandler(this.btnJoinShare_Click);
			// 
			// btnAddShare
			// 
			this.btnAddShare.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnAddShare.Image = ((System.Drawing.Image)(resources.GetObject("btnAddShare.Image")));
			this.btnAddShare.Location = new System.Drawing.Point(1, 1);
			this.btnAddShare.Margin = new System.Windows.Forms.Padding(0);
			this.btnAddShare.Name = "btnAddShare";
			this.btnAddShare.Size = new System.Drawing.Size(117, 23);
			this.btnAddShare.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.superTooltip1.SetSuperTooltip(this.btnAddShare, new DevComponents.DotNetBar.SuperTooltipInfo("Create Sharing Circle", "", "Click here to create a new Sharing Circle", null, null, (DevComponents.DotNetBar.eTooltipColor)16));
			this.btnAddShare.TabIndex = 0;
			this.btnAddShare.TabStop = false;
			this.btnAddShare.Click += new System.EventHandler(this.btnAddShare_Click);
			// 
			// btnSep
			// 
			this.btnSep.Image = Resource.toolSep;
			this.btnSep.Location = new System.Drawing.Point(56, 1);
			this.btnSep.Margin = new System.Windows.Forms.Padding(0);
			this.btnSep.Name = "btnSep";
			this.btnSep.Size = new System.Drawing.Size(13, 23);
			this.btnSep.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.btnSep.TabIndex = 2;
			this.btnSep.TabStop = false;
			// 
			// embosedLabel2
			// 
			this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
			this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
			this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
			this.embosedLabel2.AutoWidth = false;
			this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
			this.embosedLabel2.EnableHyphen = false;
			this.embosedLabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.embosedLabel2.ForeColor = System.Drawing.Color.White;
			this.embosedLabel2.FormatText = "";
			this.embosedLabel2.IsField = false;
			this.embosedLabel2.LabelText = "Join";
			this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
			this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
			this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
			this.embosedLabel2.LineThickness = 1;
			this.embosedLabel2.Location = new System.Drawing.Point(64, 27);
			this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.embosedLabel2.Name = "embosedLabel2";
			this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
			this.embosedLabel2.ShadowLeft = 2;
			this.embosedLabel2.ShadowTop = 2;
			this.embosedLabel2.ShowLine = false;
			this.embosedLabel2.ShowShadow = true;
			this.embosedLabel2.Size = new System.Drawing.Size(54, 17);
			this.embosedLabel2.TabIndex = 4;
			this.embosedLabel2.Tag = "off";
			this.embosedLabel2.TextLeft = 1;
			this.embosedLabel2.TextLeftOnRectangle = 1;
			this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.embosedLabel2.TextTop = 1;
			this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
			// 
			// embosedLabel1
			// 
			this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
			this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
			this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
			this.embosedLabel1.AutoWidth = false;
			this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
			this.embosedLabel1.EnableHyphen = false;
			this.embosedLabel1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.embosedLabel1.ForeColor = System.Drawing.Color.White;
			this.embosedLabel1.FormatText = "";
			this.embosedLabel1.IsField = false;
			this.embosedLabel1.LabelText = "Create";
			this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
			this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
			this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
			this.embosedLabel1.LineThickness = 1;
			this.embosedLabel1.Location = new System.Drawing.Point(6, 27);
			this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
			this.embosedLabel1.Name = "embosedLabel1";
			this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
			this.embosedLabel1.ShadowLeft = 2;
			this.embosedLabel1.ShadowTop = 2;
			this.embosedLabel1.ShowLine = false;
			this.embosedLabel1.ShowShadow = true;
			this.embosedLabel1.Size = new System.Drawing.Size(50, 17);
			this.embosedLabel1.TabIndex = 3;
			this.embosedLabel1.Tag = "off";
			this.embosedLabel1.TextLeft = 1;
			this.embosedLabel1.TextLeftOnRectangle = 1;
			this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
			this.embosedLabel1.TextTop = 1;
			this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
			// 
			// superTooltip1
			// 
			this.superTooltip1.DelayTooltipHideDuration = 20;
			this.superTooltip1.IgnoreFormActiveState = true;
			this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip1.ShowTooltipImmediately = true;
			// 
			// ShareToolCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.embosedLabel2);
			this.Controls.Add(this.embosedLabel1);
			this.Controls.Add(this.btnSep);
			this.Controls.Add(this.btnJoinShare);
			this.Controls.Add(this.btnAddShare);
			this.Name = "ShareToolCtrl";
			this.Size = new System.Drawing.Size(124, 50);
			((System.ComponentModel.ISupportInitialize)(this.btnJoinShare)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnAddShare)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnSep)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion
    }
}
