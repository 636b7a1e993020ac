using System;
namespace Gartelix.Client.Gallery
{
    partial class GalleryJoinShareWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GalleryJoinShareWizard));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.btnCancelOrFinish = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.btnBackOrNext = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.mStatusProgress = new System.Windows.Forms.ProgressBar();
            this.mLoadingImage = new System.Windows.Forms.PictureBox();
            this.mStatusCtrl = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).BeginInit();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            this.panelLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.panelLeftBorder.Name = "panelLeftBorder";
            this.panelLeftBorder.Size = new System.Drawing.Size(1, 594);
            this.panelLeftBorder.TabIndex = 0;
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            this.panelRighttBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttBorder.Location = new System.Drawing.Point(799, 0);
            this.panelRighttBorder.Name = "panelRighttBorder";
            this.panelRighttBorder.Size = new System.Drawing.Size(1, 594);
            this.panelRighttBorder.TabIndex = 0;
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(1, 80);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(798, 445);
            this.mMiddlePanel.TabIndex = 2;
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_bottom;
            this.mBottomPanel.Controls.Add(this.btnCancelOrFinish);
            this.mBottomPanel.Controls.Add(this.btnBackOrNext);
            this.mBottomPanel.Controls.Add(this.mStatusProgress);
            this.mBottomPanel.Controls.Add(this.mLoadingImage);
            this.mBottomPanel.Controls.Add(this.mStatusCtrl);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 525);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(798, 69);
            this.mBottomPanel.TabIndex = 1;
            // 
            // btnCancelOrFinish
            // 
            this.btnCancelOrFinish.ActiveControl = null;
            this.btnCancelOrFinish.BackColor = System.Drawing.Color.Transparent;
            this.btnCancelOrFinish.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.btnCancelOrFinish.CheckState = false;
            this.btnCancelOrFinish.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelOrFinish.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancelOrFinish.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelOrFinish.ForeColor = System.Drawing.Color.White;
            this.btnCancelOrFinish.LabelText = "Cancel";
            this.btnCancelOrFinish.Location = new System.Drawing.Point(687, 19);
            this.btnCancelOrFinish.Name = "btnCancelOrFinish";
            this.btnCancelOrFinish.Size = new System.Drawing.Size(100, 35);
            this.btnCancelOrFinish.TabIndex = 13;
            this.btnCancelOrFinish.Click += new System.EventHandler(this.btnCancelOrNext_Click);
            // 
            // btnBackOrNext
            // 
            this.btnBackOrNext.ActiveControl = null;
            this.btnBackOrNext.BackColor = System.Drawing.Color.Transparent;
            this.btnBackOrNext.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.btnBackOrNext.CheckState = false;
            this.btnBackOrNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackOrNext.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnBackOrNext.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackOrNext.ForeColor = System.Drawing.Color.White;
            this.btnBackOrNext.LabelText = "Join";
            this.btnBackOrNext.Location = new System.Drawing.Point(581, 19);
            this.btnBackOrNext.Name = "btnBackOrNext";
            this.btnBackOrNext.Size = new System.Drawing.Size(100, 35);
            this.btnBackOrNext.TabIndex = 12;
            this.btnBackOrNext.Click += new System.EventHandler(this.btnBackOrNext_Click);
            // 
            // mStatusProgress
            // 
            this.mStatusProgress.Location = new System.Drawing.Point(1, 2);
            this.mStatusProgress.Name = "mStatusProgress";
            this.mStatusProgress.Size = new System.Drawing.Size(798, 4);
            this.mStatusProgress.TabIndex = 5;
            // 
            // mLoadingImage
            // 
            this.mLoadingImage.BackColor = System.Drawing.Color.Transparent;
            this.mLoadingImage.Image = global::Gartelix.Client.Gallery.Resource.green_glow;
            this.mLoadingImage.Location = new System.Drawing.Point(10, 30);
            this.mLoadingImage.Name = "mLoadingImage";
            this.mLoadingImage.Size = new System.Drawing.Size(23, 21);
            this.mLoadingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mLoadingImage.TabIndex = 4;
            this.mLoadingImage.TabStop = false;
            this.mLoadingImage.Visible = false;
            // 
            // mStatusCtrl
            // 
            this.mStatusCtrl.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mStatusCtrl.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.mStatusCtrl.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mStatusCtrl.AutoHeight = 0;
            this.mStatusCtrl.AutoScrollParent = false;
            this.mStatusCtrl.AutoWidth = false;
            this.mStatusCtrl.BackColor = System.Drawing.Color.Transparent;
            this.mStatusCtrl.EnableHyphen = false;
            this.mStatusCtrl.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mStatusCtrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.mStatusCtrl.FormatText = "";
            this.mStatusCtrl.IsField = false;
            this.mStatusCtrl.LabelText = "";
            this.mStatusCtrl.LineColor1 = System.Drawing.Color.White;
            this.mStatusCtrl.LineColor2 = System.Drawing.Color.Black;
            this.mStatusCtrl.LinePosition = new System.Drawing.Point(0, 0);
            this.mStatusCtrl.LineThickness = 1;
            this.mStatusCtrl.Location = new System.Drawing.Point(33, 20);
            this.mStatusCtrl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mStatusCtrl.Name = "mStatusCtrl";
            this.mStatusCtrl.ShadowColor = System.Drawing.Color.White;
            this.mStatusCtrl.ShadowLeft = 1;
            this.mStatusCtrl.ShadowTop = 1;
            this.mStatusCtrl.ShowLine = false;
            this.mStatusCtrl.ShowShadow = true;
            this.mStatusCtrl.Size = new System.Drawing.Size(537, 39);
            this.mStatusCtrl.TabIndex = 3;
            this.mStatusCtrl.Tag = "off";
            this.mStatusCtrl.TextLeft = 0;
            this.mStatusCtrl.TextLeftOnRectangle = 1;
            this.mStatusCtrl.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mStatusCtrl.TextTop = 0;
            this.mStatusCtrl.TrimType = System.Drawing.StringTrimming.Character;
            this.mStatusCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_top;
            this.mTopPanel.Controls.Add(this.pictureBox1);
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(798, 80);
            this.mTopPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(657, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 24;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Join a Sharing Circle";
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
            this.embosedLabel1.Size = new System.Drawing.Size(798, 80);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // GalleryJoinShareWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(800, 594);
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GalleryJoinShareWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create your Sharing Circle";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.mBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).EndInit();
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public event NotifyStatusHandler OnNotifyStatus
        {
            add { statusNotifierCallback += value; }
            remove { statusNotifierCallback -= value; }
        }

        private System.Windows.Forms.Panel mTopPanel;
        private System.Windows.Forms.Panel mBottomPanel;
        private System.Windows.Forms.Panel mMiddlePanel;
        private System.Windows.Forms.Panel panelLeftBorder;
        private System.Windows.Forms.Panel panelRighttBorder;
        private EmbosedLabel embosedLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox mLoadingImage;
        private EmbosedLabel mStatusCtrl;
        private System.Windows.Forms.ProgressBar mStatusProgress;
        private SpecialButton btnCancelOrFinish;
        private SpecialButton btnBackOrNext; 
    }
}
