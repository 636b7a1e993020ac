namespace Gartelix.Client.Gallery
{
    partial class RegisterGalleryUser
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterGalleryUser));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.mStatusImage = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new EmbosedLabel();
            this.btnQuit = new SpecialButton(this.components);
            this.btnOK = new SpecialButton(this.components);
            this.mStatusCtrl = new EmbosedLabel();
            this.mAnimateImage = new Gartelix.Client.Gallery.CustomControls.AnimateCtrl(this.components);
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.mBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusImage)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            this.panelLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.panelLeftBorder.Name = "panelLeftBorder";
            this.panelLeftBorder.Size = new System.Drawing.Size(1, 477);
            this.panelLeftBorder.TabIndex = 0;
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            this.panelRighttBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttBorder.Location = new System.Drawing.Point(731, 0);
            this.panelRighttBorder.Name = "panelRighttBorder";
            this.panelRighttBorder.Size = new System.Drawing.Size(1, 477);
            this.panelRighttBorder.TabIndex = 0;
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(1, 72);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(730, 336);
            this.mMiddlePanel.TabIndex = 20;
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = Resource.login_top;
            this.mTopPanel.Controls.Add(this.pictureBox1);
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(730, 72);
            this.mTopPanel.TabIndex = 21;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(614, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackgroundImage = Resource.login_bottom;
            this.mBottomPanel.Controls.Add(this.progressBar1);
            this.mBottomPanel.Controls.Add(this.btnQuit);
            this.mBottomPanel.Controls.Add(this.btnOK);
            this.mBottomPanel.Controls.Add(this.mStatusImage);
            this.mBottomPanel.Controls.Add(this.mStatusCtrl);
            this.mBottomPanel.Controls.Add(this.mAnimateImage);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 408);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(730, 69);
            this.mBottomPanel.TabIndex = 22;
            this.mBottomPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mBottomPanel_MouseDown);
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.Color.Gray;
            this.progressBar1.ForeColor = System.Drawing.Color.YellowGreen;
            this.progressBar1.Location = new System.Drawing.Point(0, 1);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(732, 11);
            this.progressBar1.TabIndex = 3;
            // 
            // mStatusImage
            // 
            this.mStatusImage.BackColor = System.Drawing.Color.Transparent;
            this.mStatusImage.Image = Resource.ani;
            this.mStatusImage.Location = new System.Drawing.Point(10, 31);
            this.mStatusImage.Name = "mStatusImage";
            this.mStatusImage.Size = new System.Drawing.Size(14, 15);
            this.mStatusImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.mStatusImage.TabIndex = 2;
            this.mStatusImage.TabStop = false;
            this.mStatusImage.Visible = false;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 19;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Login to Gartelix Share";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.White;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(730, 72);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.embosedLabel1_MouseDown);
            // 
            // btnQuit
            // 
            this.btnQuit.ActiveControl = null;
            this.btnQuit.BackColor = System.Drawing.Color.Transparent;
            this.btnQuit.ButtonState = SpecialButtonState.Normal;
            this.btnQuit.CheckState = false;
            this.btnQuit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnQuit.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnQuit.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnQuit.DisabledImage")));
            this.btnQuit.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuit.ForeColor = System.Drawing.Color.White;
            this.btnQuit.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnQuit.HoverImage")));
            this.btnQuit.LabelText = "Quit";
            this.btnQuit.Location = new System.Drawing.Point(623, 18);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnQuit.NormalImage")));
            this.btnQuit.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnQuit.SelectedImage")));
            this.btnQuit.Size = new System.Drawing.Size(100, 35);
            this.btnQuit.TabIndex = 13;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnOK
            // 
            this.btnOK.ActiveControl = null;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonState = SpecialButtonState.Normal;
            this.btnOK.CheckState = false;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnOK.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnOK.DisabledImage")));
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnOK.HoverImage")));
            this.btnOK.LabelText = "OK";
            this.btnOK.Location = new System.Drawing.Point(517, 18);
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnOK.NormalImage")));
            this.btnOK.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnOK.SelectedImage")));
            this.btnOK.Size = new System.Drawing.Size(100, 35);
            this.btnOK.TabIndex = 12;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // mStatusCtrl
            // 
            this.mStatusCtrl.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mStatusCtrl.AlignmentMode = TextAlignMode.Rectangle;
            this.mStatusCtrl.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mStatusCtrl.AutoHeight = 0;
            this.mStatusCtrl.AutoScrollParent = false;
            this.mStatusCtrl.AutoWidth = false;
            this.mStatusCtrl.BackColor = System.Drawing.Color.Transparent;
            this.mStatusCtrl.EnableHyphen = true;
            this.mStatusCtrl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mStatusCtrl.ForeColor = System.Drawing.Color.FromArgb(29, 29, 29);
            this.mStatusCtrl.FormatText = "";
            this.mStatusCtrl.IsField = false;
            this.mStatusCtrl.LabelText = "";
            this.mStatusCtrl.LineColor1 = System.Drawing.Color.White;
            this.mStatusCtrl.LineColor2 = System.Drawing.Color.Black;
            this.mStatusCtrl.LinePosition = new System.Drawing.Point(0, 0);
            this.mStatusCtrl.LineThickness = 1;
            this.mStatusCtrl.Location = new System.Drawing.Point(40, 20);
            this.mStatusCtrl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mStatusCtrl.Name = "mStatusCtrl";
            this.mStatusCtrl.ShadowColor = System.Drawing.Color.White;
            this.mStatusCtrl.ShadowLeft = 1;
            this.mStatusCtrl.ShadowTop = 1;
            this.mStatusCtrl.ShowLine = false;
            this.mStatusCtrl.ShowShadow = true;
            this.mStatusCtrl.Size = new System.Drawing.Size(468, 39);
            this.mStatusCtrl.TabIndex = 1;
            this.mStatusCtrl.Tag = "off";
            this.mStatusCtrl.TextLeft = 0;
            this.mStatusCtrl.TextLeftOnRectangle = 1;
            this.mStatusCtrl.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mStatusCtrl.TextTop = 0;
            this.mStatusCtrl.TrimType = System.Drawing.StringTrimming.None;
            this.mStatusCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.mStatusCtrl_MouseDown);
            // 
            // mAnimateImage
            // 
            this.mAnimateImage.ActiveControl = null;
            this.mAnimateImage.BackColor = System.Drawing.Color.Transparent;
            this.mAnimateImage.Location = new System.Drawing.Point(10, 31);
            this.mAnimateImage.Name = "mAnimateImage";
            this.mAnimateImage.Size = new System.Drawing.Size(14, 15);
            this.mAnimateImage.TabIndex = 14;
            this.mAnimateImage.Visible = false;
            // 
            // RegisterGalleryUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(732, 477);
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterGalleryUser";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login to Gartelix Share";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.Load += new System.EventHandler(this.RegisterGalleryUser_Load);
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.mBottomPanel.ResumeLayout(false);
            this.mBottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mStatusImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mMiddlePanel;
        private System.Windows.Forms.Panel mTopPanel;
        private System.Windows.Forms.Panel panelLeftBorder;
        private System.Windows.Forms.Panel panelRighttBorder;
        private EmbosedLabel embosedLabel1;
        private System.Windows.Forms.Panel mBottomPanel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private EmbosedLabel mStatusCtrl;
        private System.Windows.Forms.PictureBox mStatusImage;
        private System.Windows.Forms.ProgressBar progressBar1;
        private SpecialButton btnQuit;
        private SpecialButton btnOK;
        private Gartelix.Client.Gallery.CustomControls.AnimateCtrl mAnimateImage;
    }
}
