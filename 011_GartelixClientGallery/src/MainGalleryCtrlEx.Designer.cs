namespace Gartelix.Client.Gallery
{
    partial class MainGalleryCtrlEx
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.mGalleryOptionsPanel = new DevComponents.DotNetBar.PanelEx();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.galleryToolbar1 = new GalleryToolbar();
            this.panelTopPadding = new System.Windows.Forms.Panel();
            this.topHoverCtrlOne1 = new TopHoverCtrlOne();
            this.panelBottomPadding = new System.Windows.Forms.Panel();
            this.bottomHoverCtrlOne1 = new BottomHoverCtrlOne();
            this.panelLeftPadding = new System.Windows.Forms.Panel();
            this.panelRightPadding = new System.Windows.Forms.Panel();
            this.mMiddleBasePanel = new System.Windows.Forms.Panel();
            this.mInviteesPanel = new System.Windows.Forms.Panel();
            this.mImagePreviewPanel = new System.Windows.Forms.Panel();
            this.mShareUserActivityPanel = new System.Windows.Forms.Panel();
            this.mShareActivityPanel = new System.Windows.Forms.Panel();
            this.mShareUserHomePanel = new System.Windows.Forms.Panel();
            this.mShareHomePanel = new System.Windows.Forms.Panel();
            this.mShareGalleryPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mBasePanel = new System.Windows.Forms.Panel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mGalleryOptionsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelTopPadding.SuspendLayout();
            this.panelBottomPadding.SuspendLayout();
            this.mMiddleBasePanel.SuspendLayout();
            this.mBasePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGalleryOptionsPanel
            // 
            this.mGalleryOptionsPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mGalleryOptionsPanel.Controls.Add(this.tableLayoutPanel1);
            this.mGalleryOptionsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mGalleryOptionsPanel.Location = new System.Drawing.Point(0, 0);
            this.mGalleryOptionsPanel.Name = "mGalleryOptionsPanel";
            this.mGalleryOptionsPanel.Size = new System.Drawing.Size(587, 30);
            this.mGalleryOptionsPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mGalleryOptionsPanel.Style.BackColor1.Color = System.Drawing.Color.Gray;
            this.mGalleryOptionsPanel.Style.BackColor2.Color = System.Drawing.Color.Black;
            this.mGalleryOptionsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mGalleryOptionsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mGalleryOptionsPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.mGalleryOptionsPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mGalleryOptionsPanel.Style.GradientAngle = 90;
            this.mGalleryOptionsPanel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImage = Resource.bg_1;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.galleryToolbar1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(587, 30);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // galleryToolbar1
            // 
            this.galleryToolbar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.galleryToolbar1.BackColor = System.Drawing.Color.Transparent;
            this.galleryToolbar1.Location = new System.Drawing.Point(145, 5);
            this.galleryToolbar1.Name = "galleryToolbar1";
            this.galleryToolbar1.Size = new System.Drawing.Size(297, 20);
            this.galleryToolbar1.TabIndex = 0;
            // 
            // panelTopPadding
            // 
            this.panelTopPadding.Controls.Add(this.topHoverCtrlOne1);
            this.panelTopPadding.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopPadding.Location = new System.Drawing.Point(0, 30);
            this.panelTopPadding.Name = "panelTopPadding";
            this.panelTopPadding.Size = new System.Drawing.Size(587, 37);
            this.panelTopPadding.TabIndex = 6;
            // 
            // topHoverCtrlOne1
            // 
            this.topHoverCtrlOne1.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.topHoverCtrlOne1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topHoverCtrlOne1.Location = new System.Drawing.Point(0, 0);
            this.topHoverCtrlOne1.Name = "topHoverCtrlOne1";
            this.topHoverCtrlOne1.Size = new System.Drawing.Size(587, 37);
            this.topHoverCtrlOne1.TabIndex = 0;
            // 
            // panelBottomPadding
            // 
            this.panelBottomPadding.Controls.Add(this.bottomHoverCtrlOne1);
            this.panelBottomPadding.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottomPadding.Location = new System.Drawing.Point(0, 484);
            this.panelBottomPadding.Name = "panelBottomPadding";
            this.panelBottomPadding.Size = new System.Drawing.Size(587, 34);
            this.panelBottomPadding.TabIndex = 7;
            // 
            // bottomHoverCtrlOne1
            // 
            this.bottomHoverCtrlOne1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomHoverCtrlOne1.Location = new System.Drawing.Point(0, 0);
            this.bottomHoverCtrlOne1.Name = "bottomHoverCtrlOne1";
            this.bottomHoverCtrlOne1.Size = new System.Drawing.Size(587, 34);
            this.bottomHoverCtrlOne1.TabIndex = 0;
            this.bottomHoverCtrlOne1.SliderPositionChanged += new BottomHoverCtrlOne.SliderPostionHandler(this.bottomHoverCtrlOne1_SliderPositionChanged);
            // 
            // panelLeftPadding
            // 
            this.panelLeftPadding.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftPadding.Location = new System.Drawing.Point(0, 67);
            this.panelLeftPadding.Name = "panelLeftPadding";
            this.panelLeftPadding.Size = new System.Drawing.Size(1, 417);
            this.panelLeftPadding.TabIndex = 8;
            // 
            // panelRightPadding
            // 
            this.panelRightPadding.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRightPadding.Location = new System.Drawing.Point(586, 67);
            this.panelRightPadding.Name = "panelRightPadding";
            this.panelRightPadding.Size = new System.Drawing.Size(1, 417);
            this.panelRightPadding.TabIndex = 9;
            // 
            // mMiddleBasePanel
            // 
            this.mMiddleBasePanel.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.mMiddleBasePanel.Controls.Add(this.mInviteesPanel);
            this.mMiddleBasePanel.Controls.Add(this.mImagePreviewPanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareUserActivityPanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareActivityPanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareUserHomePanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareHomePanel);
            this.mMiddleBasePanel.Controls.Add(this.mShareGalleryPanel);
            this.mMiddleBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddleBasePanel.Location = new System.Drawing.Point(1, 67);
            this.mMiddleBasePanel.Name = "mMiddleBasePanel";
            this.mMiddleBasePanel.Size = new System.Drawing.Size(585, 417);
            this.mMiddleBasePanel.TabIndex = 10;
            this.mMiddleBasePanel.Resize += new System.EventHandler(this.mMiddleBasePanel_Resize);
            // 
            // mInviteesPanel
            // 
            this.mInviteesPanel.Location = new System.Drawing.Point(316, 30);
            this.mInviteesPanel.Name = "mInviteesPanel";
            this.mInviteesPanel.Size = new System.Drawing.Size(34, 346);
            this.mInviteesPanel.TabIndex = 13;
            // 
            // mImagePreviewPanel
            // 
            this.mImagePreviewPanel.Location = new System.Drawing.Point(270, 30);
            this.mImagePreviewPanel.Name = "mImagePreviewPanel";
            this.mImagePreviewPanel.Size = new System.Drawing.Size(32, 347);
            this.mImagePreviewPanel.TabIndex = 12;
            // 
            // mShareUserActivityPanel
            // 
            this.mShareUserActivityPanel.Location = new System.Drawing.Point(223, 31);
            this.mShareUserActivityPanel.Name = "mShareUserActivityPanel";
            this.mShareUserActivityPanel.Size = new System.Drawing.Size(34, 348);
            this.mShareUserActivityPanel.TabIndex = 11;
            // 
            // mShareActivityPanel
            // 
            this.mShareActivityPanel.Location = new System.Drawing.Point(117, 31);
            this.mShareActivityPanel.Name = "mShareActivityPanel";
            this.mShareActivityPanel.Size = new System.Drawing.Size(48, 347);
            this.mShareActivityPanel.TabIndex = 10;
            // 
            // mShareUserHomePanel
            // 
            this.mShareUserHomePanel.Location = new System.Drawing.Point(171, 31);
            this.mShareUserHomePanel.Name = "mShareUserHomePanel";
            this.mShareUserHomePanel.Size = new System.Drawing.Size(34, 348);
            this.mShareUserHomePanel.TabIndex = 9;
            // 
            // mShareHomePanel
            // 
            this.mShareHomePanel.Location = new System.Drawing.Point(11, 31);
            this.mShareHomePanel.Name = "mShareHomePanel";
            this.mShareHomePanel.Size = new System.Drawing.Size(40, 348);
            this.mShareHomePanel.TabIndex = 7;
            // 
            // mShareGalleryPanel
            // 
            this.mShareGalleryPanel.AllowDrop = true;
            this.mShareGalleryPanel.AutoScroll = true;
            this.mShareGalleryPanel.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mShareGalleryPanel.Location = new System.Drawing.Point(57, 31);
            this.mShareGalleryPanel.Name = "mShareGalleryPanel";
            this.mShareGalleryPanel.Size = new System.Drawing.Size(45, 348);
            this.mShareGalleryPanel.TabIndex = 5;
            this.mShareGalleryPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.mShareGalleryPanel_DragDrop);
            this.mShareGalleryPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.mShareGalleryPanel_DragEnter);
            // 
            // mBasePanel
            // 
            this.mBasePanel.BackColor = System.Drawing.Color.Transparent;
            this.mBasePanel.Controls.Add(this.mMiddleBasePanel);
            this.mBasePanel.Controls.Add(this.panelRightPadding);
            this.mBasePanel.Controls.Add(this.panelLeftPadding);
            this.mBasePanel.Controls.Add(this.panelBottomPadding);
            this.mBasePanel.Controls.Add(this.panelTopPadding);
            this.mBasePanel.Controls.Add(this.mGalleryOptionsPanel);
            this.mBasePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mBasePanel.Location = new System.Drawing.Point(0, 0);
            this.mBasePanel.Margin = new System.Windows.Forms.Padding(0);
            this.mBasePanel.Name = "mBasePanel";
            this.mBasePanel.Size = new System.Drawing.Size(587, 518);
            this.mBasePanel.TabIndex = 0;
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.BackColor = System.Drawing.Color.LightGray;
            this.toolTip1.InitialDelay = 0;
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ReshowDelay = 100;
            // 
            // MainGalleryCtrlEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.Controls.Add(this.mBasePanel);
            this.Name = "MainGalleryCtrlEx";
            this.Size = new System.Drawing.Size(587, 518);
            this.Load += new System.EventHandler(this.MainGalleryCtrlEx_Load);
            this.mGalleryOptionsPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelTopPadding.ResumeLayout(false);
            this.panelBottomPadding.ResumeLayout(false);
            this.mMiddleBasePanel.ResumeLayout(false);
            this.mBasePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx mGalleryOptionsPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelTopPadding;
        private System.Windows.Forms.Panel panelBottomPadding;
        private System.Windows.Forms.Panel panelLeftPadding;
        private System.Windows.Forms.Panel panelRightPadding;
        private System.Windows.Forms.Panel mMiddleBasePanel;
        private System.Windows.Forms.Panel mShareHomePanel;
        private System.Windows.Forms.FlowLayoutPanel mShareGalleryPanel;
        private TopHoverCtrlOne topHoverCtrlOne1;
        private BottomHoverCtrlOne bottomHoverCtrlOne1;
        private System.Windows.Forms.Panel mShareUserHomePanel;
        private GalleryToolbar galleryToolbar1;
        private System.Windows.Forms.Panel mShareActivityPanel;
        private System.Windows.Forms.Panel mShareUserActivityPanel;
        private System.Windows.Forms.Panel mBasePanel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel mImagePreviewPanel;
        private System.Windows.Forms.Panel mInviteesPanel;
    }
}
