namespace Gartelix.Client.AutoShare.New_UI
{
    partial class MainShareForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainShareForm));
            this.dockContainerItem1 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem2 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem3 = new DevComponents.DotNetBar.DockContainerItem();
            this.dockContainerItem4 = new DevComponents.DotNetBar.DockContainerItem();
            this.mTitlePanelEx = new DevComponents.DotNetBar.PanelEx();
            this.mJoinButtonX = new DevComponents.DotNetBar.ButtonX();
            this.mCreateButtonX = new DevComponents.DotNetBar.ButtonX();
            this.mGartelixPictureBox = new System.Windows.Forms.PictureBox();
            this.mCirclesPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.mUsersExplorerBar = new DevComponents.DotNetBar.ExplorerBar();
            this.explorerBarGroupItem1 = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.mGalleryPanel = new DevComponents.DotNetBar.PanelEx();
            this.mProfilePanelEx = new DevComponents.DotNetBar.PanelEx();
            this.mProfileReflectionImage = new DevComponents.DotNetBar.Controls.ReflectionImage();
            this.expandableSplitter2 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.mStatusBar = new DevComponents.DotNetBar.Bar();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem10 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem11 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.mContentPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.mTitlePanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mGartelixPictureBox)).BeginInit();
            this.mCirclesPanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mUsersExplorerBar)).BeginInit();
            this.mProfilePanelEx.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusBar)).BeginInit();
            this.SuspendLayout();
            // 
            // dockContainerItem1
            // 
            this.dockContainerItem1.Name = "dockContainerItem1";
            this.dockContainerItem1.Text = "dockContainerItem1";
            // 
            // dockContainerItem2
            // 
            this.dockContainerItem2.Name = "dockContainerItem2";
            this.dockContainerItem2.Text = "dockContainerItem2";
            // 
            // dockContainerItem3
            // 
            this.dockContainerItem3.Name = "dockContainerItem3";
            this.dockContainerItem3.Text = "dockContainerItem3";
            // 
            // dockContainerItem4
            // 
            this.dockContainerItem4.Name = "dockContainerItem4";
            this.dockContainerItem4.Text = "dockContainerItem4";
            // 
            // mTitlePanelEx
            // 
            this.mTitlePanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mTitlePanelEx.Controls.Add(this.mJoinButtonX);
            this.mTitlePanelEx.Controls.Add(this.mCreateButtonX);
            this.mTitlePanelEx.Controls.Add(this.mGartelixPictureBox);
            this.mTitlePanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTitlePanelEx.Location = new System.Drawing.Point(0, 0);
            this.mTitlePanelEx.Name = "mTitlePanelEx";
            this.mTitlePanelEx.Size = new System.Drawing.Size(856, 69);
            this.mTitlePanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mTitlePanelEx.Style.BackColor1.Color = System.Drawing.Color.FromArgb(224, 224, 224);
            this.mTitlePanelEx.Style.BackColor2.Color = System.Drawing.Color.Gray;
            this.mTitlePanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mTitlePanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mTitlePanelEx.Style.GradientAngle = 90;
            this.mTitlePanelEx.TabIndex = 0;
            // 
            // mJoinButtonX
            // 
            this.mJoinButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mJoinButtonX.AntiAlias = true;
            this.mJoinButtonX.BackColor = System.Drawing.Color.Transparent;
            this.mJoinButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mJoinButtonX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mJoinButtonX.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Standard;
            this.mJoinButtonX.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.join_a_circle_16x16;
            this.mJoinButtonX.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
            this.mJoinButtonX.Location = new System.Drawing.Point(111, 21);
            this.mJoinButtonX.Name = "mJoinButtonX";
            this.mJoinButtonX.Size = new System.Drawing.Size(75, 23);
            this.mJoinButtonX.TabIndex = 6;
            this.mJoinButtonX.Text = "Join";
            this.mJoinButtonX.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // mCreateButtonX
            // 
            this.mCreateButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mCreateButtonX.AntiAlias = true;
            this.mCreateButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.mCreateButtonX.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCreateButtonX.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Standard;
            this.mCreateButtonX.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.create_a_circle_16x16;
            this.mCreateButtonX.Location = new System.Drawing.Point(37, 21);
            this.mCreateButtonX.Name = "mCreateButtonX";
            this.mCreateButtonX.Size = new System.Drawing.Size(75, 23);
            this.mCreateButtonX.TabIndex = 5;
            this.mCreateButtonX.Text = "Create";
            // 
            // mGartelixPictureBox
            // 
            this.mGartelixPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mGartelixPictureBox.BackColor = System.Drawing.Color.Transparent;
            this.mGartelixPictureBox.BackgroundImage = global::Gartelix.Client.AutoShare.New_UI.FormStrings.share_logo;
            this.mGartelixPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mGartelixPictureBox.ErrorImage = null;
            this.mGartelixPictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mGartelixPictureBox.InitialImage = null;
            this.mGartelixPictureBox.Location = new System.Drawing.Point(658, 5);
            this.mGartelixPictureBox.Name = "mGartelixPictureBox";
            this.mGartelixPictureBox.Size = new System.Drawing.Size(167, 61);
            this.mGartelixPictureBox.TabIndex = 4;
            this.mGartelixPictureBox.TabStop = false;
            this.mGartelixPictureBox.Click += new System.EventHandler(this.mGartelixPictureBox_Click);
            // 
            // mCirclesPanelEx
            // 
            this.mCirclesPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mCirclesPanelEx.Controls.Add(this.mUsersExplorerBar);
            this.mCirclesPanelEx.Dock = System.Windows.Forms.DockStyle.Left;
            this.mCirclesPanelEx.Location = new System.Drawing.Point(0, 69);
            this.mCirclesPanelEx.MinimumSize = new System.Drawing.Size(150, 0);
            this.mCirclesPanelEx.Name = "mCirclesPanelEx";
            this.mCirclesPanelEx.Size = new System.Drawing.Size(250, 517);
            this.mCirclesPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mCirclesPanelEx.Style.BackColor1.Color = System.Drawing.Color.Gray;
            this.mCirclesPanelEx.Style.BackColor2.Color = System.Drawing.Color.Gray;
            this.mCirclesPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mCirclesPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mCirclesPanelEx.Style.GradientAngle = 90;
            this.mCirclesPanelEx.TabIndex = 1;
            // 
            // mUsersExplorerBar
            // 
            this.mUsersExplorerBar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.mUsersExplorerBar.BackColor = System.Drawing.SystemColors.Control;
            this.mUsersExplorerBar.BackStyle.BackColor = System.Drawing.Color.Gray;
            this.mUsersExplorerBar.BackStyle.BackColor2 = System.Drawing.Color.Gray;
            this.mUsersExplorerBar.BackStyle.BackColorGradientAngle = 90;
            this.mUsersExplorerBar.ColorScheme.BarBackground = System.Drawing.Color.Blue;
            this.mUsersExplorerBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mUsersExplorerBar.GroupImages = null;
            this.mUsersExplorerBar.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.explorerBarGroupItem1});
            this.mUsersExplorerBar.Images = null;
            this.mUsersExplorerBar.Location = new System.Drawing.Point(0, 0);
            this.mUsersExplorerBar.Name = "mUsersExplorerBar";
            this.mUsersExplorerBar.Size = new System.Drawing.Size(250, 517);
            this.mUsersExplorerBar.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2007;
            this.mUsersExplorerBar.TabIndex = 0;
            // 
            // explorerBarGroupItem1
            // 
            this.explorerBarGroupItem1.BackStyle.BackColor = System.Drawing.Color.Gray;
            this.explorerBarGroupItem1.BackStyle.BackColor2 = System.Drawing.Color.Gray;
            this.explorerBarGroupItem1.BackStyle.BorderBottomWidth = 1;
            this.explorerBarGroupItem1.BackStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.explorerBarGroupItem1.BackStyle.BorderLeftWidth = 1;
            this.explorerBarGroupItem1.BackStyle.BorderRightWidth = 1;
            this.explorerBarGroupItem1.BackStyle.CornerDiameter = 5;
            this.explorerBarGroupItem1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.BackStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.BackStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.BackStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.BackStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.Cursor = System.Windows.Forms.Cursors.Default;
            this.explorerBarGroupItem1.DropShadow = false;
            this.explorerBarGroupItem1.ExpandBackColor = System.Drawing.Color.LightGray;
            this.explorerBarGroupItem1.ExpandBorderColor = System.Drawing.Color.Transparent;
            this.explorerBarGroupItem1.Expanded = true;
            this.explorerBarGroupItem1.ExpandForeColor = System.Drawing.Color.Black;
            this.explorerBarGroupItem1.ExpandHotBackColor = System.Drawing.Color.WhiteSmoke;
            this.explorerBarGroupItem1.ExpandHotBorderColor = System.Drawing.Color.Transparent;
            this.explorerBarGroupItem1.ExpandHotForeColor = System.Drawing.Color.Black;
            this.explorerBarGroupItem1.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.cs_anyone_anyone64x64;
            this.explorerBarGroupItem1.Name = "explorerBarGroupItem1";
            this.explorerBarGroupItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1,
            this.buttonItem2,
            this.buttonItem3});
            this.explorerBarGroupItem1.SubItemsMargin = 0;
            this.explorerBarGroupItem1.Text = "Jane Sample (5 circles)";
            this.explorerBarGroupItem1.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.explorerBarGroupItem1.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.explorerBarGroupItem1.TitleHotStyle.CornerDiameter = 2;
            this.explorerBarGroupItem1.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleHotStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleHotStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleHotStyle.TextColor = System.Drawing.Color.WhiteSmoke;
            this.explorerBarGroupItem1.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.explorerBarGroupItem1.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.explorerBarGroupItem1.TitleStyle.CornerDiameter = 2;
            this.explorerBarGroupItem1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.explorerBarGroupItem1.TitleStyle.TextColor = System.Drawing.Color.LightGray;
            this.explorerBarGroupItem1.TitleStyle.TextShadowColor = System.Drawing.Color.Black;
            this.explorerBarGroupItem1.TitleStyle.TextShadowOffset = new System.Drawing.Point(3, 1);
            this.explorerBarGroupItem1.Click += new System.EventHandler(this.explorerBarGroupItem1_Click);
            // 
            // buttonItem1
            // 
            this.buttonItem1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonItem1.ForeColor = System.Drawing.Color.LightGray;
            this.buttonItem1.HotFontUnderline = true;
            this.buttonItem1.HotForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonItem1.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Standard;
            this.buttonItem1.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.actions;
            this.buttonItem1.ImagePaddingHorizontal = 15;
            this.buttonItem1.ImagePaddingVertical = 10;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.Text = "Test Circle";
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonItem2.ForeColor = System.Drawing.Color.LightGray;
            this.buttonItem2.HotFontUnderline = true;
            this.buttonItem2.HotForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonItem2.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Standard;
            this.buttonItem2.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.actions;
            this.buttonItem2.ImagePaddingHorizontal = 15;
            this.buttonItem2.ImagePaddingVertical = 10;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "My Circle";
            this.buttonItem2.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // buttonItem3
            // 
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonItem3.ForeColor = System.Drawing.Color.LightGray;
            this.buttonItem3.HotFontUnderline = true;
            this.buttonItem3.HotForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonItem3.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Standard;
            this.buttonItem3.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.actions;
            this.buttonItem3.ImagePaddingHorizontal = 15;
            this.buttonItem3.ImagePaddingVertical = 10;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "Circle3";
            this.buttonItem3.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.DimGray;
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.expandableSplitter1.ExpandableControl = this.mGalleryPanel;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.Lime;
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(195)))), ((int)(((byte)(198)))));
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.Lime;
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.Location = new System.Drawing.Point(255, 397);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(601, 5);
            this.expandableSplitter1.TabIndex = 2;
            this.expandableSplitter1.TabStop = false;
            // 
            // mGalleryPanel
            // 
            this.mGalleryPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mGalleryPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mGalleryPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mGalleryPanel.Location = new System.Drawing.Point(255, 402);
            this.mGalleryPanel.Name = "mGalleryPanel";
            this.mGalleryPanel.Size = new System.Drawing.Size(601, 184);
            this.mGalleryPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mGalleryPanel.Style.BackColor1.Color = System.Drawing.Color.Gray;
            this.mGalleryPanel.Style.BackColor2.Color = System.Drawing.Color.Gray;
            this.mGalleryPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mGalleryPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mGalleryPanel.Style.GradientAngle = 90;
            this.mGalleryPanel.TabIndex = 3;
            // 
            // mProfilePanelEx
            // 
            this.mProfilePanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mProfilePanelEx.Controls.Add(this.mProfileReflectionImage);
            this.mProfilePanelEx.Dock = System.Windows.Forms.DockStyle.Right;
            this.mProfilePanelEx.Location = new System.Drawing.Point(620, 69);
            this.mProfilePanelEx.MinimumSize = new System.Drawing.Size(150, 0);
            this.mProfilePanelEx.Name = "mProfilePanelEx";
            this.mProfilePanelEx.Size = new System.Drawing.Size(236, 328);
            this.mProfilePanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mProfilePanelEx.Style.BackColor1.Color = System.Drawing.Color.Gray;
            this.mProfilePanelEx.Style.BackColor2.Color = System.Drawing.Color.Gray;
            this.mProfilePanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mProfilePanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mProfilePanelEx.Style.GradientAngle = 90;
            this.mProfilePanelEx.TabIndex = 4;
            // 
            // mProfileReflectionImage
            // 
            this.mProfileReflectionImage.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.mProfileReflectionImage.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.console_left;
            this.mProfileReflectionImage.Location = new System.Drawing.Point(3, 6);
            this.mProfileReflectionImage.Name = "mProfileReflectionImage";
            this.mProfileReflectionImage.Size = new System.Drawing.Size(230, 282);
            this.mProfileReflectionImage.TabIndex = 0;
            // 
            // expandableSplitter2
            // 
            this.expandableSplitter2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.expandableSplitter2.BackColor2 = System.Drawing.Color.DimGray;
            this.expandableSplitter2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.ExpandableControl = this.mCirclesPanelEx;
            this.expandableSplitter2.ExpandFillColor = System.Drawing.Color.Lime;
            this.expandableSplitter2.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter2.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.GripDarkColor = System.Drawing.Color.Black;
            this.expandableSplitter2.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.expandableSplitter2.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.HotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(142)))), ((int)(((byte)(75)))));
            this.expandableSplitter2.HotBackColor2 = System.Drawing.Color.Silver;
            this.expandableSplitter2.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.expandableSplitter2.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(148)))));
            this.expandableSplitter2.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter2.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(124)))), ((int)(((byte)(124)))), ((int)(((byte)(148)))));
            this.expandableSplitter2.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(244)))), ((int)(((byte)(250)))));
            this.expandableSplitter2.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.Location = new System.Drawing.Point(250, 69);
            this.expandableSplitter2.Name = "expandableSplitter2";
            this.expandableSplitter2.Size = new System.Drawing.Size(5, 517);
            this.expandableSplitter2.TabIndex = 5;
            this.expandableSplitter2.TabStop = false;
            // 
            // mStatusBar
            // 
            this.mStatusBar.AccessibleDescription = "DotNetBar Bar (mStatusBar)";
            this.mStatusBar.AccessibleName = "DotNetBar Bar";
            this.mStatusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.mStatusBar.AntiAlias = true;
            this.mStatusBar.BackColor = System.Drawing.Color.Gray;
            this.mStatusBar.BarType = DevComponents.DotNetBar.eBarType.StatusBar;
            this.mStatusBar.CanAutoHide = false;
            this.mStatusBar.CanDockLeft = false;
            this.mStatusBar.CanDockRight = false;
            this.mStatusBar.CanDockTab = false;
            this.mStatusBar.CanDockTop = false;
            this.mStatusBar.CanReorderTabs = false;
            this.mStatusBar.CanUndock = false;
            this.mStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mStatusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Office2007;
            this.mStatusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem4,
            this.labelItem1,
            this.labelItem2});
            this.mStatusBar.Location = new System.Drawing.Point(0, 586);
            this.mStatusBar.Name = "mStatusBar";
            this.mStatusBar.Size = new System.Drawing.Size(856, 25);
            this.mStatusBar.Stretch = true;
            this.mStatusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.mStatusBar.TabIndex = 6;
            this.mStatusBar.TabStop = false;
            this.mStatusBar.Text = "bar1";
            // 
            // buttonItem4
            // 
            this.buttonItem4.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem4.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItem4.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.buttonItem4.HotForeColor = System.Drawing.Color.Black;
            this.buttonItem4.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.buttonItem4.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.settings_icon;
            this.buttonItem4.ImagePaddingHorizontal = 8;
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem5,
            this.buttonItem6,
            this.buttonItem8,
            this.buttonItem10,
            this.buttonItem11});
            this.buttonItem4.Text = "Options";
            // 
            // buttonItem5
            // 
            this.buttonItem5.ImagePaddingHorizontal = 8;
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Text = "Change Download Settings";
            // 
            // buttonItem6
            // 
            this.buttonItem6.ImagePaddingHorizontal = 8;
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "View Invited Members";
            // 
            // buttonItem8
            // 
            this.buttonItem8.ImagePaddingHorizontal = 8;
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Text = "Remove Sharing Circle";
            // 
            // buttonItem10
            // 
            this.buttonItem10.ImagePaddingHorizontal = 8;
            this.buttonItem10.Name = "buttonItem10";
            this.buttonItem10.Text = "Resume";
            // 
            // buttonItem11
            // 
            this.buttonItem11.ImagePaddingHorizontal = 8;
            this.buttonItem11.Name = "buttonItem11";
            this.buttonItem11.Text = "Pause";
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = System.Drawing.Color.Black;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "|";
            // 
            // labelItem2
            // 
            this.labelItem2.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.labelItem2.Image = global::Gartelix.Client.AutoShare.New_UI.FormStrings.ResumeSync_Image;
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "Connected";
            // 
            // mContentPanelEx
            // 
            this.mContentPanelEx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mContentPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mContentPanelEx.Location = new System.Drawing.Point(280, 93);
            this.mContentPanelEx.Name = "mContentPanelEx";
            this.mContentPanelEx.Size = new System.Drawing.Size(314, 279);
            this.mContentPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mContentPanelEx.Style.BackColor1.Color = System.Drawing.Color.DimGray;
            this.mContentPanelEx.Style.BackColor2.Color = System.Drawing.Color.DimGray;
            this.mContentPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mContentPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mContentPanelEx.Style.GradientAngle = 90;
            this.mContentPanelEx.TabIndex = 7;
            this.mContentPanelEx.Text = "content panel";
            // 
            // MainShareForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(856, 611);
            this.Controls.Add(this.mContentPanelEx);
            this.Controls.Add(this.mProfilePanelEx);
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.mGalleryPanel);
            this.Controls.Add(this.expandableSplitter2);
            this.Controls.Add(this.mCirclesPanelEx);
            this.Controls.Add(this.mTitlePanelEx);
            this.Controls.Add(this.mStatusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainShareForm";
            this.Text = "ElvaRo";
            this.Load += new System.EventHandler(this.MainShareForm_Load);
            this.mTitlePanelEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mGartelixPictureBox)).EndInit();
            this.mCirclesPanelEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mUsersExplorerBar)).EndInit();
            this.mProfilePanelEx.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mStatusBar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem4;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
        private DevComponents.DotNetBar.DockContainerItem dockContainerItem3;

        private DevComponents.DotNetBar.PanelEx mTitlePanelEx;
        private DevComponents.DotNetBar.ButtonX mJoinButtonX;
        private DevComponents.DotNetBar.ButtonX mCreateButtonX;
        private System.Windows.Forms.PictureBox mGartelixPictureBox;
        private DevComponents.DotNetBar.PanelEx mCirclesPanelEx;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter1;
        private DevComponents.DotNetBar.PanelEx mProfilePanelEx;
        private DevComponents.DotNetBar.Controls.ReflectionImage mProfileReflectionImage;
        private DevComponents.DotNetBar.PanelEx mGalleryPanel;
        private DevComponents.DotNetBar.ExplorerBar mUsersExplorerBar;
        private DevComponents.DotNetBar.ExplorerBarGroupItem explorerBarGroupItem1;
        private DevComponents.DotNetBar.ExpandableSplitter expandableSplitter2;
        private DevComponents.DotNetBar.Bar mStatusBar;
        private DevComponents.DotNetBar.PanelEx mContentPanelEx;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem10;
        private DevComponents.DotNetBar.ButtonItem buttonItem11;
    }
}
