namespace Gartelix.Client.AutoShare
{
    partial class RegistrationInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationInfo));
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            this.mUser = new System.Windows.Forms.Label();
            this.mEmail = new System.Windows.Forms.Label();
            this.mUserInfo = new System.Windows.Forms.Label();
            this.mEmailInfo = new System.Windows.Forms.Label();
            this.mSaveBtn = new System.Windows.Forms.Button();
            this.mAlbumInfo = new System.Windows.Forms.LinkLabel();
            this.mAlbum = new System.Windows.Forms.Label();
            this.mFirstName = new System.Windows.Forms.Label();
            this.mLastName = new System.Windows.Forms.Label();
            this.mFirstNameTextBox = new System.Windows.Forms.TextBox();
            this.mLastNameTextBox = new System.Windows.Forms.TextBox();
            this.mCancelBtn = new System.Windows.Forms.Button();
            this.mAccountLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mSpaceProgressBar = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mProductKeyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mTotalSpaceLabel = new System.Windows.Forms.Label();
            this.mInUsedLabel = new System.Windows.Forms.Label();
            this.mUpgradeToPremiumButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLogoPic
            // 
            this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPic.ErrorImage = null;
            resources.ApplyResources(this.mLogoPic, "mLogoPic");
            this.mLogoPic.InitialImage = null;
            this.mLogoPic.Name = "mLogoPic";
            this.mLogoPic.TabStop = false;
            // 
            // mUser
            // 
            resources.ApplyResources(this.mUser, "mUser");
            this.mUser.Name = "mUser";
            // 
            // mEmail
            // 
            resources.ApplyResources(this.mEmail, "mEmail");
            this.mEmail.Name = "mEmail";
            // 
            // mUserInfo
            // 
            resources.ApplyResources(this.mUserInfo, "mUserInfo");
            this.mUserInfo.Name = "mUserInfo";
            // 
            // mEmailInfo
            // 
            resources.ApplyResources(this.mEmailInfo, "mEmailInfo");
            this.mEmailInfo.Name = "mEmailInfo";
            // 
            // mSaveBtn
            // 
            resources.ApplyResources(this.mSaveBtn, "mSaveBtn");
            this.mSaveBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mSaveBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mSaveBtn.FlatAppearance.BorderSize = 0;
            this.mSaveBtn.Name = "mSaveBtn";
            this.mSaveBtn.UseVisualStyleBackColor = false;
            this.mSaveBtn.Click += new System.EventHandler(this.mSaveBtn_Click);
            // 
            // mAlbumInfo
            // 
            resources.ApplyResources(this.mAlbumInfo, "mAlbumInfo");
            this.mAlbumInfo.Name = "mAlbumInfo";
            this.mAlbumInfo.TabStop = true;
            this.mAlbumInfo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mAlbumInfo_LinkClicked);
            // 
            // mAlbum
            // 
            resources.ApplyResources(this.mAlbum, "mAlbum");
            this.mAlbum.Name = "mAlbum";
            // 
            // mFirstName
            // 
            resources.ApplyResources(this.mFirstName, "mFirstName");
            this.mFirstName.Name = "mFirstName";
            // 
            // mLastName
            // 
            resources.ApplyResources(this.mLastName, "mLastName");
            this.mLastName.Name = "mLastName";
            // 
            // mFirstNameTextBox
            // 
            resources.ApplyResources(this.mFirstNameTextBox, "mFirstNameTextBox");
            this.mFirstNameTextBox.Name = "mFirstNameTextBox";
            this.mFirstNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mFirstNameTextBox_MouseUp);
            // 
            // mLastNameTextBox
            // 
            resources.ApplyResources(this.mLastNameTextBox, "mLastNameTextBox");
            this.mLastNameTextBox.Name = "mLastNameTextBox";
            this.mLastNameTextBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mLastNameTextBox_MouseUp);
            // 
            // mCancelBtn
            // 
            resources.ApplyResources(this.mCancelBtn, "mCancelBtn");
            this.mCancelBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mCancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelBtn.FlatAppearance.BorderSize = 0;
            this.mCancelBtn.Name = "mCancelBtn";
            this.mCancelBtn.UseVisualStyleBackColor = false;
            this.mCancelBtn.Click += new System.EventHandler(this.mCancelBtn_Click);
            // 
            // mAccountLinkLabel
            // 
            resources.ApplyResources(this.mAccountLinkLabel, "mAccountLinkLabel");
            this.mAccountLinkLabel.Name = "mAccountLinkLabel";
            this.mAccountLinkLabel.TabStop = true;
            this.mAccountLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mAccountLinkLabel_LinkClicked);
            // 
            // mSpaceProgressBar
            // 
            this.mSpaceProgressBar.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.mSpaceProgressBar, "mSpaceProgressBar");
            this.mSpaceProgressBar.Name = "mSpaceProgressBar";
            this.mSpaceProgressBar.Value = 50;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.mProductKeyLinkLabel);
            this.groupBox1.Controls.Add(this.mTotalSpaceLabel);
            this.groupBox1.Controls.Add(this.mInUsedLabel);
            this.groupBox1.Controls.Add(this.mUpgradeToPremiumButton);
            this.groupBox1.Controls.Add(this.mAccountLinkLabel);
            this.groupBox1.Controls.Add(this.mSpaceProgressBar);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mProductKeyLinkLabel
            // 
            resources.ApplyResources(this.mProductKeyLinkLabel, "mProductKeyLinkLabel");
            this.mProductKeyLinkLabel.Name = "mProductKeyLinkLabel";
            this.mProductKeyLinkLabel.TabStop = true;
            this.mProductKeyLinkLabel.UseCompatibleTextRendering = true;
            this.mProductKeyLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mProductKeyLinkLabel_LinkClicked);
            // 
            // mTotalSpaceLabel
            // 
            resources.ApplyResources(this.mTotalSpaceLabel, "mTotalSpaceLabel");
            this.mTotalSpaceLabel.Name = "mTotalSpaceLabel";
            // 
            // mInUsedLabel
            // 
            resources.ApplyResources(this.mInUsedLabel, "mInUsedLabel");
            this.mInUsedLabel.Name = "mInUsedLabel";
            // 
            // mUpgradeToPremiumButton
            // 
            resources.ApplyResources(this.mUpgradeToPremiumButton, "mUpgradeToPremiumButton");
            this.mUpgradeToPremiumButton.Name = "mUpgradeToPremiumButton";
            this.mUpgradeToPremiumButton.UseVisualStyleBackColor = true;
            this.mUpgradeToPremiumButton.Click += new System.EventHandler(this.mUpgradeToPremiumButton_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.mFirstName);
            this.groupBox2.Controls.Add(this.mUser);
            this.groupBox2.Controls.Add(this.mLastNameTextBox);
            this.groupBox2.Controls.Add(this.mEmail);
            this.groupBox2.Controls.Add(this.mFirstNameTextBox);
            this.groupBox2.Controls.Add(this.mUserInfo);
            this.groupBox2.Controls.Add(this.mLastName);
            this.groupBox2.Controls.Add(this.mEmailInfo);
            this.groupBox2.Controls.Add(this.mAlbumInfo);
            this.groupBox2.Controls.Add(this.mAlbum);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Name = "label1";
            // 
            // RegistrationInfo
            // 
            this.AcceptButton = this.mSaveBtn;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mCancelBtn);
            this.Controls.Add(this.mSaveBtn);
            this.Controls.Add(this.mLogoPic);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegistrationInfo";
            this.Load += new System.EventHandler(this.RegistrationInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox mLogoPic;
        private System.Windows.Forms.Label mUser;
        private System.Windows.Forms.Label mEmail;
        private System.Windows.Forms.Label mUserInfo;
        private System.Windows.Forms.Label mEmailInfo;
        private System.Windows.Forms.Button mSaveBtn;
        private System.Windows.Forms.LinkLabel mAlbumInfo;
        private System.Windows.Forms.Label mAlbum;
        private System.Windows.Forms.Label mFirstName;
        private System.Windows.Forms.Label mLastName;
        private System.Windows.Forms.TextBox mFirstNameTextBox;
        private System.Windows.Forms.TextBox mLastNameTextBox;
        private System.Windows.Forms.Button mCancelBtn;
        private System.Windows.Forms.LinkLabel mAccountLinkLabel;
        private System.Windows.Forms.ProgressBar mSpaceProgressBar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button mUpgradeToPremiumButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label mInUsedLabel;
        private System.Windows.Forms.Label mTotalSpaceLabel;
        private System.Windows.Forms.LinkLabel mProductKeyLinkLabel;
        private System.Windows.Forms.Label label1;
    }
}
