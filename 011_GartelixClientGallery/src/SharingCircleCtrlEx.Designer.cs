namespace Gartelix.Client.Gallery
{
    partial class SharingCircleCtrlEx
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
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.mLoadingImage = new System.Windows.Forms.PictureBox();
            this.embosedLabel2 = new EmbosedLabel();
            this.embosedLabel1 = new EmbosedLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mProfileImage = new System.Windows.Forms.PictureBox();
            this.pictureBoxEx1 = new PictureBoxEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.mTimer = new System.Windows.Forms.Timer(this.components);
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProfileImage)).BeginInit();
            this.mProfileImage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.mLoadingImage);
            this.panelEx1.Controls.Add(this.embosedLabel2);
            this.panelEx1.Controls.Add(this.embosedLabel1);
            this.panelEx1.Controls.Add(this.panel1);
            this.panelEx1.Controls.Add(this.panel2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(241, 68);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 6;
            this.panelEx1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Generic_MouseDown);
            // 
            // mLoadingImage
            // 
            this.mLoadingImage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.mLoadingImage.Image = global::Gartelix.Client.Gallery.Resource.loading;
            this.mLoadingImage.Location = new System.Drawing.Point(168, 34);
            this.mLoadingImage.Name = "mLoadingImage";
            this.mLoadingImage.Size = new System.Drawing.Size(16, 16);
            this.mLoadingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.mLoadingImage.TabIndex = 20;
            this.mLoadingImage.TabStop = false;
            this.mLoadingImage.Visible = false;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = TextAlignMode.Line;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.AutoHeight = 16;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel2.EnableHyphen = false;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.White;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "0 Circles";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(86, 34);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 9;
            this.embosedLabel2.ShadowTop = 3;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(155, 34);
            this.embosedLabel2.TabIndex = 18;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 8;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 2;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Generic_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Line;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 22;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial Black", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.White;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Default Sample Text";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(86, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 8;
            this.embosedLabel1.ShadowTop = 11;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(155, 34);
            this.embosedLabel1.TabIndex = 17;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 8;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 10;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisPath;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Generic_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Controls.Add(this.mProfileImage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(18, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(68, 68);
            this.panel1.TabIndex = 16;
            // 
            // mProfileImage
            // 
            this.mProfileImage.BackgroundImage = global::Gartelix.Client.Gallery.Resource.profile_normal;
            this.mProfileImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mProfileImage.Controls.Add(this.pictureBoxEx1);
            this.mProfileImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProfileImage.Location = new System.Drawing.Point(0, 0);
            this.mProfileImage.Name = "mProfileImage";
            this.mProfileImage.Size = new System.Drawing.Size(68, 68);
            this.mProfileImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mProfileImage.TabIndex = 14;
            this.mProfileImage.TabStop = false;
            this.mProfileImage.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Generic_MouseDown);
            // 
            // pictureBoxEx1
            // 
            this.pictureBoxEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxEx1.ButtonText = "";
            this.pictureBoxEx1.HelpText = "";
            this.pictureBoxEx1.Image = global::Gartelix.Client.Gallery.Resource.star;
            this.pictureBoxEx1.Location = new System.Drawing.Point(0, 2);
            this.pictureBoxEx1.Name = "pictureBoxEx1";
            this.pictureBoxEx1.ShowHelpText = false;
            this.pictureBoxEx1.Size = new System.Drawing.Size(17, 19);
            this.pictureBoxEx1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxEx1.TabIndex = 15;
            this.pictureBoxEx1.TabStop = false;
            this.pictureBoxEx1.Visible = false;
            this.pictureBoxEx1.Click += new System.EventHandler(this.pictureBoxEx1_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(18, 68);
            this.panel2.TabIndex = 19;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.arrowRight;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 68);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "right";
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // mTimer
            // 
            this.mTimer.Enabled = true;
            this.mTimer.Interval = 10000;
            this.mTimer.Tick += new System.EventHandler(this.mTimer_Tick);
            // 
            // SharingCircleCtrlEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.Controls.Add(this.panelEx1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SharingCircleCtrlEx";
            this.Size = new System.Drawing.Size(241, 68);
            this.Leave += new System.EventHandler(this.SharingCircleCtrlEx_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Generic_MouseDown);
            this.Enter += new System.EventHandler(this.SharingCircleCtrlEx_Enter);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mProfileImage)).EndInit();
            this.mProfileImage.ResumeLayout(false);
            this.mProfileImage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx1)).EndInit();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox mProfileImage;
        private EmbosedLabel embosedLabel2;
        private EmbosedLabel embosedLabel1;
        private System.Windows.Forms.Timer mTimer;
        private System.Windows.Forms.PictureBox mLoadingImage;
        private PictureBoxEx pictureBoxEx1;
    }
}
