/*
 * Shows a borderless dialog that hosts a CreateSharingCircleCtrl switched into modify mode. The
 * constructor stores the share type, permission and task, and the click handlers replace the type
 * or permission as options are picked. Save decides the dialog result from the task and
 * permission, and copies the control's metadata list only on the OK path. After ShowDialog
 * returns, the caller reads GalleryFileMetadataList, SelectedShareType, SelectedSharePermission
 * and IsModified. The title, logo and panels all route left-button presses to one drag handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Galvilix.Utility;


namespace Gartelix.Client.Gallery
{
    public class AddMoreFilesForm : Office2007Form
    {
        #region Member Variables
        /// <summary>
        /// These defaults are overwritten by the constructor arguments. After that, only the option
        /// click handlers change them.
        /// </summary>
        private ShareType mShareType = ShareType.PUBLIC_POST;
        private SharePermission mSharePermission = SharePermission.CAN_COMMENT;

        #endregion
        #region Constructors
        public AddMoreFilesForm(ShareType shareType, SharePermission sharePerm, AutoShareTask shareTask)
        {
            // Required designer support  
            this.InitializeComponent();

            // Set straight after the designer code builds the control, before the stored arguments
            // or SetupUI touch anything.
            mCreateSharingCircleCtrl.IsForModifyShare = true;

            mShareType = shareType;
            mSharePermission = sharePerm;
            // btnSave_Click reads this to choose between OK and Cancel.
            mAutoShareTask = shareTask;

            SetupUI();

            switch (shareType)
            {
                case ShareType.PERSONAL_CIRCLE:
                    break;
                case ShareType.PUBLIC_POST:
                    break;
            }

            switch (sharePerm)
            {
                case SharePermission.CAN_VIEW:
                    break;
                case SharePermission.CAN_COMMENT:
                    break;
                case SharePermission.CAN_COMPLETE:
                    break;
            }
        }
        #endregion
        #region Properties
        /// <summary>
        /// This is filled from the hosted control only when Save ends with OK. Otherwise it keeps
        /// whatever the caller assigned, or null.
        /// </summary>
        public List<GalleryFileMetadata> GalleryFileMetadataList
        {
            get { return mGalleryFileMetadataList; }
            set { mGalleryFileMetadataList = value; }
        }

        /// <summary>
        /// Starts false. The Cancel branch of Save resets it to false, and the caller may set it
        /// through the public setter.
        /// </summary>
        public bool IsModified
        {
            get { return mIsModified; }
            set { mIsModified = value; }
        }

        public ShareType SelectedShareType
        {
            get
            {
                return mShareType;
            }
        }

        public SharePermission SelectedSharePermission
        {
            get
            {
                return mSharePermission;
            }
        }
        #endregion

        // Overridden methods
        #region Non-Override/protected/override-protected Methods
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddMoreFilesForm));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.btnCancel = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.btnSave = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.mCreateSharingCircleCtrl = new Gartelix.Client.Gallery.CreateSharingCircleCtrl();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.mBottomPanel.SuspendLayout();
            this.mMiddlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            this.panelLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.panelLeftBorder.Name = "panelLeftBorder";
            this.panelLeftBorder.Size = new System.Drawing.Size(1, 456);
            this.panelLeftBorder.TabIndex = 0;
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            this.panelRighttBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttBorder.Location = new System.Drawing.Point(510, 0);
            this.panelRighttBorder.Name = "panelRighttBorder";
            this.panelRighttBorder.Size = new System.Drawing.Size(1, 456);
            this.panelRighttBorder.TabIndex = 0;
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_top;
            this.mTopPanel.Controls.Add(this.pictureBox1);
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(509, 72);
            this.mTopPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(401, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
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
            this.embosedLabel1.LabelText = "Add Photos & Videos";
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
            this.embosedLabel1.Size = new System.Drawing.Size(509, 72);
            this.embosedLabel1.TabIndex = 3;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 32;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_bottom;
            this.mBottomPanel.Controls.Add(this.btnCancel);
            this.mBottomPanel.Controls.Add(this.btnSave);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 387);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(509, 69);
            this.mBottomPanel.TabIndex = 1;
            this.mBottomPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.ActiveControl = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.btnCancel.CheckState = false;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(402, 22);
            this.btnCancel.Name = "btnCancel";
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
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.LabelText = "OK";
            this.btnSave.Location = new System.Drawing.Point(303, 22);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 10;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.Controls.Add(this.mCreateSharingCircleCtrl);
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(1, 72);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(509, 315);
            this.mMiddlePanel.TabIndex = 2;
            this.mMiddlePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // mCreateSharingCircleCtrl
            // 
            this.mCreateSharingCircleCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.mCreateSharingCircleCtrl.Location = new System.Drawing.Point(-7, -80);
            this.mCreateSharingCircleCtrl.Name = "mCreateSharingCircleCtrl";
            this.mCreateSharingCircleCtrl.Size = new System.Drawing.Size(800, 450);
            this.mCreateSharingCircleCtrl.TabIndex = 0;
            // 
            // AddMoreFilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(511, 456);
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMoreFilesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automatically Download:";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.mBottomPanel.ResumeLayout(false);
            this.mMiddlePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Methods
        private void SetupUI()
        {
            switch (mAutoShareTask)
            {
                case AutoShareTask.INITIALIZE:
                    break;
                case AutoShareTask.MODIFY:
                    break;
            }
        }

        /// <summary>
        /// Options 1 and 2 choose the share type, and options 3 and 4 choose the permission. Each
        /// radio button and its label set the same value, so clicking the text acts like clicking
        /// the button.
        /// </summary>
        private void RadioButton1_Click(object sender, EventArgs e)
        {
            mShareType = ShareType.PERSONAL_CIRCLE;
        }

        private void RadioButton2_Click(object sender, EventArgs e)
        {
            mShareType = ShareType.PUBLIC_POST;
        }

        private void LabelOption1_Click(object sender, EventArgs e)
        {
            mShareType = ShareType.PERSONAL_CIRCLE;
        }

        private void LabelOption2_Click(object sender, EventArgs e)
        {
            mShareType = ShareType.PUBLIC_POST;
        }

        private void mRadioButton3_Click( object sender, EventArgs e )
        {
            mSharePermission = SharePermission.CAN_COMPLETE;
        }

        private void mRadioButton4_Click( object sender, EventArgs e )
        {
            mSharePermission = SharePermission.CAN_COMMENT;
        }

        private void LabelOption3_Click( object sender, EventArgs e )
        {
            mSharePermission = SharePermission.CAN_COMPLETE;
        }

        private void LabelOption4_Click( object sender, EventArgs e )
        {
            mSharePermission = SharePermission.CAN_COMMENT;
        }

        private void btnSave_Click( object sender, EventArgs e )
        {
            // Only this test decides the result. With task INITIALIZE and CAN_VIEW, the list is
            // copied and the result is OK. With task MODIFY and CAN_COMMENT, nothing is copied,
            // IsModified becomes false and the result is Cancel.
            if (mAutoShareTask == AutoShareTask.INITIALIZE || mSharePermission == SharePermission.CAN_COMPLETE)
            {
                GalleryFileMetadataList = mCreateSharingCircleCtrl.GalleryFileMetadataList;
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.IsModified = false;
                this.DialogResult = DialogResult.Cancel;
            }

            // Close runs on both branches, after DialogResult is set, so the caller always gets
            // the result chosen above.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            // Releases the capture held by the pressed control, then sends the message to the
            // form's own handle.
            Win32Util.SendMessage( Handle, 0xa1, 0x2, 0 );
        }

        #endregion
        #region Event Handlers
        /// <summary>
        /// A single handler for the logo, title, bottom panel and middle panel. Only the left
        /// button triggers it.
        /// </summary>
        private void Window_MouseDown( object sender, MouseEventArgs e )
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }
        #endregion
        #region Fields
        private IContainer components;
        private Panel panelLeftBorder;
        private Panel panelRighttBorder;
        private Panel mTopPanel;
        private Panel mBottomPanel;
        private Panel mMiddlePanel;
        private PictureBox pictureBox1;
        private EmbosedLabel embosedLabel1;
        private CreateSharingCircleCtrl mCreateSharingCircleCtrl;
        private SpecialButton btnCancel;
        private SpecialButton btnSave;
        /// <summary>
        /// No field initialiser sets this; the constructor always assigns it from its shareTask
        /// argument.
        /// </summary>
        private AutoShareTask mAutoShareTask;
        private bool mIsModified = false;
        private List<GalleryFileMetadata> mGalleryFileMetadataList;
        #endregion
    }
}
