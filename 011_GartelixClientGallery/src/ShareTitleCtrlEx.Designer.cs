namespace Gartelix.Client.Gallery
{
    partial class ShareTitleCtrlEx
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
            if (disposing && mMessageSinkController != null)
            {
                mMessageSinkController.OnProcessingBegin -= mOnProcessingBeginDelegate;
                mMessageSinkController.OnProcessingProgress -= mOnProcessingProgressDelegate;
                mMessageSinkController.OnStatusChanged -= mOnStatusChangedDelegate;
                mMessageSinkController.OnNotifyDestinationStatus -= mOnNotifyDestinationStatusDelegate;
                mMessageSinkController.OnProcessingFinish -= new Galvilix.DataClad.ProcessingEventHandler(MessageSinkController_OnProcessingFinish);
                mMessageSinkController.OnNotifyUser -= new Galvilix.DataClad.MessageSinkControllerNotifyUserHandler(MessageSinkController_OnNotifyUser);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShareTitleCtrlEx));
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.btnJoinInvitation = new System.Windows.Forms.PictureBox();
            this.animateCtrl1 = new Gartelix.Client.Gallery.CustomControls.AnimateCtrl(this.components);
            this.mRightPanel = new System.Windows.Forms.Panel();
            this.mShareCountCtrl = new Gartelix.Client.Gallery.NumberPictureBox();
            this.btnShareInfo = new System.Windows.Forms.PictureBox();
            this.mTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuAddPhotos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSharePermission = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditMembers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRemoveShare = new System.Windows.Forms.ToolStripMenuItem();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinInvitation)).BeginInit();
            this.btnJoinInvitation.SuspendLayout();
            this.mRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mShareCountCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareInfo)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.embosedLabel1);
            this.panelEx1.Controls.Add(this.btnJoinInvitation);
            this.panelEx1.Controls.Add(this.mRightPanel);
            this.panelEx1.Controls.Add(this.btnShareInfo);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(200, 30);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(66)))), ((int)(((byte)(66)))));
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.None;
            this.panelEx1.Style.BorderWidth = 0;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 16;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.White;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Default Sample Text";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(83, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 6;
            this.embosedLabel1.ShadowTop = 7;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(82, 30);
            this.embosedLabel1.TabIndex = 9;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 5;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 6;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel1.Click += new System.EventHandler(this.embosedLabel1_Click);
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShareTitleCtrlEx_MouseDown);
            // 
            // btnJoinInvitation
            // 
            this.btnJoinInvitation.Controls.Add(this.animateCtrl1);
            this.btnJoinInvitation.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnJoinInvitation.Image = ((System.Drawing.Image)(resources.GetObject("btnJoinInvitation.Image")));
            this.btnJoinInvitation.Location = new System.Drawing.Point(60, 0);
            this.btnJoinInvitation.Name = "btnJoinInvitation";
            this.btnJoinInvitation.Size = new System.Drawing.Size(23, 30);
            this.btnJoinInvitation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnJoinInvitation.TabIndex = 6;
            this.btnJoinInvitation.TabStop = false;
            this.btnJoinInvitation.Click += new System.EventHandler(this.btnJoinInvitation_Click);
            this.btnJoinInvitation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShareTitleCtrlEx_MouseDown);
            this.btnJoinInvitation.MouseEnter += new System.EventHandler(this.btnJoinInvitation_MouseEnter);
            // 
            // animateCtrl1
            // 
            this.animateCtrl1.ActiveControl = null;
            this.animateCtrl1.BackColor = System.Drawing.Color.Transparent;
            this.animateCtrl1.Location = new System.Drawing.Point(5, 8);
            this.animateCtrl1.Name = "animateCtrl1";
            this.animateCtrl1.Size = new System.Drawing.Size(14, 15);
            this.animateCtrl1.TabIndex = 11;
            this.animateCtrl1.Text = "animateCtrl1";
            this.animateCtrl1.Visible = false;
            // 
            // mRightPanel
            // 
            this.mRightPanel.Controls.Add(this.mShareCountCtrl);
            this.mRightPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mRightPanel.Location = new System.Drawing.Point(165, 0);
            this.mRightPanel.Name = "mRightPanel";
            this.mRightPanel.Size = new System.Drawing.Size(35, 30);
            this.mRightPanel.TabIndex = 10;
            // 
            // mShareCountCtrl
            // 
            this.mShareCountCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mShareCountCtrl.Image = ((System.Drawing.Image)(resources.GetObject("mShareCountCtrl.Image")));
            this.mShareCountCtrl.Location = new System.Drawing.Point(0, 0);
            this.mShareCountCtrl.Name = "mShareCountCtrl";
            this.mShareCountCtrl.Size = new System.Drawing.Size(35, 30);
            this.mShareCountCtrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.mShareCountCtrl.TabIndex = 8;
            this.mShareCountCtrl.TabStop = false;
            this.mShareCountCtrl.Visible = false;
            this.mShareCountCtrl.Click += new System.EventHandler(this.mShareCountCtrl_Click);
            this.mShareCountCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShareTitleCtrlEx_MouseDown);
            // 
            // btnShareInfo
            // 
            this.btnShareInfo.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShareInfo.Location = new System.Drawing.Point(0, 0);
            this.btnShareInfo.Name = "btnShareInfo";
            this.btnShareInfo.Size = new System.Drawing.Size(60, 30);
            this.btnShareInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.btnShareInfo.TabIndex = 5;
            this.btnShareInfo.TabStop = false;
            this.btnShareInfo.Click += new System.EventHandler(this.btnShareInfo_Click);
            this.btnShareInfo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShareTitleCtrlEx_MouseDown);
            // 
            // mTimer
            // 
            this.mTimer.Interval = 600000;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAddPhotos,
            this.mnuSharePermission,
            this.mnuEditMembers,
            this.mnuRemoveShare});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.contextMenuStrip1.Size = new System.Drawing.Size(217, 108);
            // 
            // mnuAddPhotos
            // 
            this.mnuAddPhotos.AutoSize = false;
            this.mnuAddPhotos.BackgroundImage = global::Gartelix.Client.Gallery.Resource.bg_1;
            this.mnuAddPhotos.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuAddPhotos.ForeColor = System.Drawing.Color.White;
            this.mnuAddPhotos.Image = global::Gartelix.Client.Gallery.Resource.photo;
            this.mnuAddPhotos.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuAddPhotos.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuAddPhotos.Name = "mnuAddPhotos";
            this.mnuAddPhotos.Size = new System.Drawing.Size(216, 26);
            this.mnuAddPhotos.Text = "Add Photos or Videos";
            this.mnuAddPhotos.Click += new System.EventHandler(this.mnuAddPhotos_Click);
            // 
            // mnuSharePermission
            // 
            this.mnuSharePermission.AutoSize = false;
            this.mnuSharePermission.BackgroundImage = global::Gartelix.Client.Gallery.Resource.bg_1;
            this.mnuSharePermission.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuSharePermission.ForeColor = System.Drawing.Color.White;
            this.mnuSharePermission.Image = global::Gartelix.Client.Gallery.Resource.CommentIcon;
            this.mnuSharePermission.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuSharePermission.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuSharePermission.Name = "mnuSharePermission";
            this.mnuSharePermission.Size = new System.Drawing.Size(216, 26);
            this.mnuSharePermission.Text = "Change Permissions";
            this.mnuSharePermission.Click += new System.EventHandler(this.btnChangePermissions_Click);
            // 
            // mnuEditMembers
            // 
            this.mnuEditMembers.AutoSize = false;
            this.mnuEditMembers.BackgroundImage = global::Gartelix.Client.Gallery.Resource.bg_1;
            this.mnuEditMembers.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuEditMembers.ForeColor = System.Drawing.Color.White;
            this.mnuEditMembers.Image = global::Gartelix.Client.Gallery.Resource.person;
            this.mnuEditMembers.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuEditMembers.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuEditMembers.Name = "mnuEditMembers";
            this.mnuEditMembers.Size = new System.Drawing.Size(216, 26);
            this.mnuEditMembers.Text = "View / Edit Members";
            this.mnuEditMembers.Click += new System.EventHandler(this.mnuEditMembers_Click);
            // 
            // mnuRemoveShare
            // 
            this.mnuRemoveShare.AutoSize = false;
            this.mnuRemoveShare.BackgroundImage = global::Gartelix.Client.Gallery.Resource.bg_1;
            this.mnuRemoveShare.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuRemoveShare.ForeColor = System.Drawing.Color.White;
            this.mnuRemoveShare.Image = global::Gartelix.Client.Gallery.Resource.btnRemove;
            this.mnuRemoveShare.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mnuRemoveShare.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.mnuRemoveShare.Name = "mnuRemoveShare";
            this.mnuRemoveShare.Size = new System.Drawing.Size(216, 26);
            this.mnuRemoveShare.Text = "Remove Sharing Circle";
            this.mnuRemoveShare.Click += new System.EventHandler(this.mnuRemoveShare_Click);
            // 
            // ShareTitleCtrlEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Silver;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.panelEx1);
            this.Name = "ShareTitleCtrlEx";
            this.Size = new System.Drawing.Size(200, 30);
            this.Leave += new System.EventHandler(this.ShareTitleCtrl_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ShareTitleCtrlEx_MouseDown);
            this.Enter += new System.EventHandler(this.ShareTitleCtrl_Enter);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnJoinInvitation)).EndInit();
            this.btnJoinInvitation.ResumeLayout(false);
            this.mRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mShareCountCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareInfo)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.PictureBox btnJoinInvitation;
        private Gartelix.Client.Gallery.NumberPictureBox mShareCountCtrl;
        private System.Windows.Forms.PictureBox btnShareInfo;
        private Gartelix.Client.Gallery.EmbosedLabel embosedLabel1;
        private System.Windows.Forms.Timer mTimer;
        private System.Windows.Forms.Panel mRightPanel;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuAddPhotos;
        private System.Windows.Forms.ToolStripMenuItem mnuSharePermission;
        private System.Windows.Forms.ToolStripMenuItem mnuEditMembers;
        private System.Windows.Forms.ToolStripMenuItem mnuRemoveShare;
        private Gartelix.Client.Gallery.CustomControls.AnimateCtrl animateCtrl1;
    }
}
