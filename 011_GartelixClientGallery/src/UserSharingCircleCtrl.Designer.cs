namespace Gartelix.Client.Gallery
{
    partial class UserSharingCircleCtrl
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

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mProfileImage = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
            this.itemPanel1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mProfileImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // itemPanel1
            this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(132, ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.itemPanel1.BackgroundStyle.BackColor2 = System.Drawing.Color.FromArgb(132, ((int)(((byte)(130)))), ((int)(((byte)(132)))));
            this.itemPanel1.Controls.Add(this.panelEx1);
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(241, 68);
            this.itemPanel1.TabIndex = 1;
            this.itemPanel1.Text = "itemPanel1";
            // panelEx1
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.embosedLabel2);
            this.panelEx1.Controls.Add(this.embosedLabel1);
            this.panelEx1.Controls.Add(this.panel1);
            this.panelEx1.Controls.Add(this.pictureBox1);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(241, 68);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(96, 96, 96);
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Center;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 6;
            // embosedLabel2
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Line;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.White;
            this.embosedLabel2.LabelText = "0 Circles";
            this.embosedLabel2.Location = new System.Drawing.Point(86, 34);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 9;
            this.embosedLabel2.ShadowTop = 3;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(155, 34);
            this.embosedLabel2.TabIndex = 18;
            this.embosedLabel2.TextLeft = 8;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 2;
            // embosedLabel1
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Line;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial Black", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.White;
            this.embosedLabel1.LabelText = "Default Sample Text";
            this.embosedLabel1.Location = new System.Drawing.Point(86, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 8;
            this.embosedLabel1.ShadowTop = 11;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(155, 34);
            this.embosedLabel1.TabIndex = 17;
            this.embosedLabel1.TextLeft = 8;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 10;
            // panel1
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel1.Controls.Add(this.mProfileImage);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(18, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(68, 68);
            this.panel1.TabIndex = 16;
            // mProfileImage
            this.mProfileImage.BackgroundImage = global::Gartelix.Client.Gallery.Resource.profile_normal;
            this.mProfileImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.mProfileImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mProfileImage.Location = new System.Drawing.Point(0, 0);
            this.mProfileImage.Name = "mProfileImage";
            this.mProfileImage.Size = new System.Drawing.Size(68, 68);
            this.mProfileImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mProfileImage.TabIndex = 14;
            this.mProfileImage.TabStop = false;
            // pictureBox1
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.arrowDown;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(18, 68);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "right";
            // itemPanel2
            this.itemPanel2.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(66, ((int)(((byte)(65)))), ((int)(((byte)(66)))));
            this.itemPanel2.BackgroundStyle.BackColor2 = System.Drawing.Color.FromArgb(0, 0, 0);
            this.itemPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemPanel2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel2.Location = new System.Drawing.Point(0, 68);
            this.itemPanel2.Name = "itemPanel2";
            this.itemPanel2.Size = new System.Drawing.Size(241, 0);
            this.itemPanel2.TabIndex = 2;
            this.itemPanel2.Text = "itemPanel2";
            this.itemPanel2.Visible = false;
            // UserSharingCircleCtrl
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Controls.Add(this.itemPanel2);
            this.Controls.Add(this.itemPanel1);
            this.Name = "UserSharingCircleCtrl";
            this.Size = new System.Drawing.Size(241, 68);
            this.itemPanel1.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mProfileImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    } 
}
