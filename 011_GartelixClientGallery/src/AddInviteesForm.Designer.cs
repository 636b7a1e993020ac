namespace Gartelix.Client.Gallery
{
    partial class AddInviteesForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddInviteesForm));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mLoadingImage = new System.Windows.Forms.PictureBox();
            this.mStatusCtrl = new Gartelix.Client.Gallery.EmbosedLabel();
            this.btnCancel = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.btnSave = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new EmbosedLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnWebmail = new Gartelix.Client.Gallery.UserControls.HoverButtonCtrl();
            this.btnOutlook = new Gartelix.Client.Gallery.UserControls.HoverButtonCtrl();
            this.btnShare = new Gartelix.Client.Gallery.UserControls.HoverButtonCtrl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            this.panelLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.panelLeftBorder.Name = "panelLeftBorder";
            this.panelLeftBorder.Size = new System.Drawing.Size(1, 473);
            this.panelLeftBorder.TabIndex = 0;
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            this.panelRighttBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttBorder.Location = new System.Drawing.Point(553, 0);
            this.panelRighttBorder.Name = "panelRighttBorder";
            this.panelRighttBorder.Size = new System.Drawing.Size(1, 473);
            this.panelRighttBorder.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_bottom;
            this.panel1.Controls.Add(this.mLoadingImage);
            this.panel1.Controls.Add(this.mStatusCtrl);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(1, 404);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(552, 69);
            this.panel1.TabIndex = 0;
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // mLoadingImage
            // 
            this.mLoadingImage.BackColor = System.Drawing.Color.Transparent;
            this.mLoadingImage.Image = global::Gartelix.Client.Gallery.Resource.green_glow;
            this.mLoadingImage.Location = new System.Drawing.Point(4, 31);
            this.mLoadingImage.Name = "mLoadingImage";
            this.mLoadingImage.Size = new System.Drawing.Size(23, 21);
            this.mLoadingImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mLoadingImage.TabIndex = 13;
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
            this.mStatusCtrl.Location = new System.Drawing.Point(29, 21);
            this.mStatusCtrl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mStatusCtrl.Name = "mStatusCtrl";
            this.mStatusCtrl.ShadowColor = System.Drawing.Color.White;
            this.mStatusCtrl.ShadowLeft = 1;
            this.mStatusCtrl.ShadowTop = 1;
            this.mStatusCtrl.ShowLine = false;
            this.mStatusCtrl.ShowShadow = true;
            this.mStatusCtrl.Size = new System.Drawing.Size(304, 39);
            this.mStatusCtrl.TabIndex = 12;
            this.mStatusCtrl.Tag = "off";
            this.mStatusCtrl.TextLeft = 0;
            this.mStatusCtrl.TextLeftOnRectangle = 1;
            this.mStatusCtrl.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mStatusCtrl.TextTop = 0;
            this.mStatusCtrl.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // btnCancel
            // 
            this.btnCancel.ActiveControl = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.btnCancel.CheckState = false;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.DisabledImage")));
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.HoverImage")));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(441, 25);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.NormalImage")));
            this.btnCancel.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.SelectedImage")));
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ActiveControl = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.btnSave.CheckState = false;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnSave.DisabledImage")));
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnSave.HoverImage")));
            this.btnSave.LabelText = "Login";
            this.btnSave.Location = new System.Drawing.Point(342, 25);
            this.btnSave.Name = "btnSave";
            this.btnSave.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnSave.NormalImage")));
            this.btnSave.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnSave.SelectedImage")));
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 10;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_top;
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.embosedLabel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(1, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(552, 72);
            this.panel2.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(443, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 19;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Add Invitees";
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
            this.embosedLabel1.Size = new System.Drawing.Size(552, 72);
            this.embosedLabel1.TabIndex = 4;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.mMiddlePanel);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.panel5);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(1, 72);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(552, 332);
            this.panel3.TabIndex = 2;
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(116, 0);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(436, 332);
            this.mMiddlePanel.TabIndex = 6;
            this.mMiddlePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(60)))), ((int)(((byte)(60)))), ((int)(((byte)(60)))));
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(114, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(2, 332);
            this.panel4.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.tableLayoutPanel1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(114, 332);
            this.panel5.TabIndex = 4;
            this.panel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.btnWebmail, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnOutlook, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnShare, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(5, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(104, 283);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // btnWebmail
            // 
            this.btnWebmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.btnWebmail.BackgroundImage = global::Gartelix.Client.Gallery.Resource.button_wideborder;
            this.btnWebmail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnWebmail.ButtonImage = global::Gartelix.Client.Gallery.Resource.button_webmail;
            this.btnWebmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnWebmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnWebmail.LabelText = "Webmail";
            this.btnWebmail.Location = new System.Drawing.Point(3, 3);
            this.btnWebmail.Name = "btnWebmail";
            this.btnWebmail.Size = new System.Drawing.Size(98, 88);
            this.btnWebmail.TabIndex = 1;
            this.btnWebmail.Click += new System.EventHandler(this.btnWebmail_Click);
            // 
            // btnOutlook
            // 
            this.btnOutlook.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.btnOutlook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnOutlook.ButtonImage = global::Gartelix.Client.Gallery.Resource.button_outlook;
            this.btnOutlook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOutlook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOutlook.LabelText = "Outlook";
            this.btnOutlook.Location = new System.Drawing.Point(3, 191);
            this.btnOutlook.Name = "btnOutlook";
            this.btnOutlook.Size = new System.Drawing.Size(98, 89);
            this.btnOutlook.TabIndex = 0;
            this.btnOutlook.Click += new System.EventHandler(this.btnOutlook_Click);
            // 
            // btnShare
            // 
            this.btnShare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.btnShare.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnShare.ButtonImage = global::Gartelix.Client.Gallery.Resource.button_share;
            this.btnShare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnShare.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnShare.LabelText = "Sharing Circle";
            this.btnShare.Location = new System.Drawing.Point(3, 97);
            this.btnShare.Name = "btnShare";
            this.btnShare.Size = new System.Drawing.Size(98, 88);
            this.btnShare.TabIndex = 2;
            this.btnShare.Click += new System.EventHandler(this.btnShare_Click);
            // 
            // AddInviteesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(554, 473);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddInviteesForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Invitees";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.Load += new System.EventHandler(this.btnOutlook_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AddInviteesForm_FormClosed);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mLoadingImage)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelLeftBorder;
        private System.Windows.Forms.Panel panelRighttBorder;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel mMiddlePanel;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Gartelix.Client.Gallery.UserControls.HoverButtonCtrl btnShare;
        private Gartelix.Client.Gallery.UserControls.HoverButtonCtrl btnWebmail;
        private Gartelix.Client.Gallery.UserControls.HoverButtonCtrl btnOutlook;
        private System.Windows.Forms.PictureBox pictureBox1;
        private EmbosedLabel embosedLabel1;
        private SpecialButton btnCancel;
        private SpecialButton btnSave;
        private System.Windows.Forms.PictureBox mLoadingImage;
        private EmbosedLabel mStatusCtrl;
    }
}
