/*
 * Shows the signed-in user's registration and storage details, read from ConfigManager, and lets
 * the user edit their first and last name. On Load it fills the labels and name boxes, putting
 * greyed placeholder text in empty name fields, and picks an account tier label and a usage
 * percentage from the storage sizes. The link handlers open the album URL or an OAuth-signed
 * settings page in a browser. The upgrade button and the product key link only record an
 * ActionType, which the owner reads through Action. mDefaultText is set on Load and is what the
 * MouseUp and save handlers compare against.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using System.Diagnostics;

using Galvilix.Utility;
using Galvilix.DataClad;

namespace Gartelix.Client.Gallery
{
    public class RegistrationInfoCtrl : UserControl
    {
        /// <summary>
        /// Records which choice the user made in this control; it stays NONE unless the upgrade
        /// button or the product key link is clicked.
        /// </summary>
        public enum ActionType
        {
            NONE,
            UPGRADE,
            PRODUCT_KEY
        };

        /// <summary>
        /// Only the two click handlers change this, and nothing here resets it to NONE, so it keeps
        /// the last choice made.
        /// </summary>
        private ActionType mAction = ActionType.NONE;

        public ActionType Action { 
            get {
                return mAction;
            }
        } 

        /// <summary>
        /// Byte thresholds for the tier label chosen on Load; 1073741824 is 1024 * 1024 * 1024.
        /// </summary>
        private UInt64 ONE_GB_IN_BYTES = 1073741824ul;
        private UInt64 FIVE_GB_IN_BYTES = 1024ul * 1024ul * 1024ul * 5ul;
        /// <summary>
        /// Empty until Load runs outside the designer; the MouseUp and save handlers rely on it
        /// holding the placeholder text by then.
        /// </summary>
        private string mDefaultText = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox mLogoPic;
        private System.Windows.Forms.Label mUser;
        private System.Windows.Forms.Label mEmail;
        private System.Windows.Forms.Label mUserInfo;
        private System.Windows.Forms.Label mEmailInfo;
        private System.Windows.Forms.LinkLabel mAlbumInfo;
        private System.Windows.Forms.Label mAlbum;
        private System.Windows.Forms.Label mFirstName;
        private System.Windows.Forms.Label mLastName;
        private System.Windows.Forms.TextBox mFirstNameTextBox;
        private System.Windows.Forms.TextBox mLastNameTextBox;
        private System.Windows.Forms.LinkLabel mAccountLinkLabel;
        private System.Windows.Forms.ProgressBar mSpaceProgressBar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button mUpgradeToPremiumButton;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label mInUsedLabel;
        private System.Windows.Forms.Label mTotalSpaceLabel;
        private System.Windows.Forms.LinkLabel mProductKeyLinkLabel;

        /// <summary>
        /// Only builds the child controls; all data is filled in later by the Load handler.
        /// </summary>
        public RegistrationInfoCtrl()
        {
            InitializeComponent();
        }

        #region "Events"

        private void RegistrationInfoCtrl_Load(object sender, EventArgs e)
        {
            // Skipped in the designer so that ConfigManager is not read at design time.
            if (!DesignMode)
            {
                mDefaultText = "Enter name here";
                if (ConfigManager.Instance.FirstName != string.Empty)
                {
                    mFirstNameTextBox.Text = ConfigManager.Instance.FirstName;
                }
                else
                {
                    DBG.INFO("Registration Info: First Name not found");
                    mFirstNameTextBox.Text = mDefaultText;
                    // The ControlDark colour marks the placeholder; the MouseUp handlers restore
                    // WindowText when they clear it.
                    mFirstNameTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
                }

                if (ConfigManager.Instance.LastName != string.Empty)
                {
                    mLastNameTextBox.Text = ConfigManager.Instance.LastName;
                }
                else
                {
                    DBG.INFO("Registration Info: Last Name not found");
                    mLastNameTextBox.Text = mDefaultText;
                    mLastNameTextBox.ForeColor = System.Drawing.SystemColors.ControlDark;
                }

                if (ConfigManager.Instance.UserName != string.Empty)
                {
                    mUserInfo.Text = ConfigManager.Instance.UserName;
                }
                else
                {
                    mUserInfo.Text = "User not found";
                    DBG.INFO("Registration Info: User not found");
                }

                if (ConfigManager.Instance.ClientEmail != string.Empty)
                {
                    // The stored address goes through RemoveDuplicateEmails before it is shown.
                    mEmailInfo.Text = ValidateEmail.RemoveDuplicateEmails(ConfigManager.Instance.ClientEmail);
                }
                else
                {
                    mEmailInfo.Text = "Email not found";
                    DBG.INFO("Email not found");
                }

                if (ConfigManager.Instance.UserName != string.Empty)
                {
                    // The album link text is the user name, the same value the link handler
                    // appends to the download URL.
                    mAlbumInfo.Text = ConfigManager.Instance.UserName;
                }
                else
                {
                    mAlbumInfo.Text = "User album not found";
                    DBG.INFO("Album not found");
                }

                // With no user name, all storage widgets are hidden and the tier label keeps its
                // resource text.
                if (!String.IsNullOrEmpty(ConfigManager.Instance.UserName))
                {
                    // Unlimited accounts hide the bar, the in-use label and both upgrade controls.
                    // The total label moves into the bar's slot, and the group box (91) and the
                    // control (345) are shortened to close the gap.
                    if (ConfigManager.Instance.UnlimitSpace)
                    {
                        mInUsedLabel.Visible = false;
                        mTotalSpaceLabel.Visible = true;
                        mTotalSpaceLabel.Text = "Unlimited storage";
                        mAccountLinkLabel.Text = "Platinum account";
                        mTotalSpaceLabel.Location = mSpaceProgressBar.Location;
                        mTotalSpaceLabel.TextAlign = ContentAlignment.MiddleLeft;
                        mSpaceProgressBar.Value = 100;
                        mSpaceProgressBar.Visible = false;
                        mUpgradeToPremiumButton.Visible = false;
                        mProductKeyLinkLabel.Visible = false;
                        groupBox1.Size = new System.Drawing.Size(groupBox1.Size.Width, 91);
                        this.Size = new System.Drawing.Size(this.Size.Width, 345);
                    }
                    else
                    {
                       
                        // Any exception in the storage block is only logged, so widgets not yet
                        // set keep their designer values, e.g. the bar's initial 50.
                        try
                        {
                            UInt64 maxStorage = 0;
                            UInt64 usedStorage = 0;
                            int percentage = 0;

                            // Get storage information

                            maxStorage = ConfigManager.Instance.MaxStorage;
                            // Used space is derived as capacity minus what is still available.
                            usedStorage = ConfigManager.Instance.MaxStorage - ConfigManager.Instance.AvailableStorage;

                            DBG.INFO("Max: " + Formatter.Instance.BytesToKBMBGB(maxStorage));
                            DBG.INFO("Avail: " + Formatter.Instance.BytesToKBMBGB(ConfigManager.Instance.AvailableStorage));
                            DBG.INFO("Used: " + Formatter.Instance.BytesToKBMBGB(usedStorage));
                            // Tier by capacity: above 5 GB gives "Unlimited storage", above 1 GB
                            // up to 5 GB gives Gold, else Standard. For example, 2147483648 bytes
                            // (2 GB) gives Gold, and exactly 1073741824 gives Standard.
                            if (maxStorage > FIVE_GB_IN_BYTES)
                            {
                                mAccountLinkLabel.Text = "Unlimited storage";
                            }
                            else if (maxStorage > ONE_GB_IN_BYTES && maxStorage <= FIVE_GB_IN_BYTES)
                            {
                                mAccountLinkLabel.Text = "Gold Account";
                            }
                            else
                            {
                                mAccountLinkLabel.Text =  "Standard Account";
                            }
                            
                            // No space left shows a full bar regardless of the other values.
                            if (ConfigManager.Instance.AvailableStorage <= 0)
                            {
                                percentage = 100;
                            }
                            else
                            {
                                // The percentage is computed only when both values are positive
                                // and used is below the maximum; otherwise it stays 0. Multiplying
                                // by 100 before dividing keeps integer division from truncating to
                                // 0. Example: max 2147483648 and available 1610612736 give used
                                // 536870912, so 53687091200 / 2147483648 = 25.
                                if ((usedStorage > 0 && maxStorage > 0) && (usedStorage < maxStorage))
                                {
                                    percentage = (int)((usedStorage * 100) / maxStorage);
                                }
                            }

                            // The value assigned here is 0..100; ProgressBar throws
                            // ArgumentOutOfRangeException for a value outside its range, which the
                            // catch below would log.
                            mSpaceProgressBar.Value = percentage;

                            mInUsedLabel.Text = string.Format("{0} in use", Formatter.Instance.BytesToKBMBGB(usedStorage));
                            mTotalSpaceLabel.Text = Formatter.Instance.BytesToKBMBGB(maxStorage);

                            if (String.IsNullOrEmpty(ConfigManager.Instance.ProductKey) || ConfigManager.Instance.UnlimitSpace )
                            {
                                mUpgradeToPremiumButton.Visible = true;
                            }
                            else
                            {
                                mUpgradeToPremiumButton.Visible = true;
                            }
                        }
                        catch (Exception ex) {
                            DBG.ERROR("RegistrationInfoCtrl: "+ex.ToString());
                        }

                    }
                    // Applied after both storage branches whenever a user name exists.
                    mSpaceProgressBar.ForeColor = System.Drawing.Color.DarkRed;
                }
                else
                {
                    mUpgradeToPremiumButton.Visible = false;
                    mSpaceProgressBar.Visible = false;
                    mInUsedLabel.Visible = false;
                    mTotalSpaceLabel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Opens DownloadUrl + "/" + user name with the shell's default handler; any launch failure
        /// is only logged.
        /// </summary>
        private void mAlbumInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            String urlLink = string.Empty;
            try
            {
                DBG.INFO("User viewing the album information");
                urlLink = AutoShareSettingsManager.Instance.DownloadUrl + "/" + ConfigManager.Instance.UserName;
                Process.Start(urlLink);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Sends edited names to the server and copies them into ConfigManager only when the
        /// response status is valid. A failed update is logged with no message to the user, and the
        /// boxes keep the edited text.
        /// </summary>
        private void mSaveBtn_Click(object sender, EventArgs e)
        {
            string response = string.Empty;

            // An exact, case-sensitive match of both names means nothing changed, so no request is
            // sent.
            if ((mFirstNameTextBox.Text == ConfigManager.Instance.FirstName)
                    && (mLastNameTextBox.Text == ConfigManager.Instance.LastName))
                return;

            // Together with the inner check, the request goes ahead only when neither box contains
            // the placeholder. If one box still holds it, the method returns silently with no
            // message.
            if (!mFirstNameTextBox.Text.Contains(mDefaultText) 
                || !mLastNameTextBox.Text.Contains(mDefaultText))
            {
                if (mFirstNameTextBox.Text.Contains(mDefaultText) 
                    || mLastNameTextBox.Text.Contains(mDefaultText))
                {
                    return;
                }
                // Reached only after the placeholder checks, so an empty box here means the user
                // cleared it.
                if ( mFirstNameTextBox.Text == string.Empty || mLastNameTextBox.Text == string.Empty)
                {
                    MessageBox.Show("First Name or Last Name cannot be empty. Please try again.", "Empty Field", MessageBoxButtons.OK);
                    return;
                }

                response = string.Empty;
                using (WebClientManager wcm = new WebClientManager( ))
                {
                    response = wcm.DoModifyUser(ConfigManager.Instance.UserName,
                                                mFirstNameTextBox.Text,
                                                mLastNameTextBox.Text,
                                                string.Empty,3);
                }
                // The raw response text is parsed, and only its status decides whether the local
                // copy is updated.
                ResponseParser clientCallResponse = new ResponseParser(response);
                if (clientCallResponse.isValidStatus())
                {
                    ConfigManager.Instance.FirstName = mFirstNameTextBox.Text;
                    ConfigManager.Instance.LastName = mLastNameTextBox.Text;
                }
                else
                {
                    DBG.ERROR("Update user information failed");
                }
            }
        }

        private void mCancelBtn_Click(object sender, EventArgs e)
        {
            // Nothing to do 
        }

        /// <summary>
        /// Builds the general settings URL and URL-encodes it. It signs a GET for that URL with the
        /// consumer and access credentials, then opens the URL with the signed parameters and
        /// URL-encoded signature appended. If signing fails, the click does nothing.
        /// </summary>
        private void mAccountLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string urlGuide = string.Format("{0}/settings/general", ConfigManager.Instance.Gallery_Base_Url);
            // The signature is computed over this encoded string, and the launched Uri starts with
            // the same string, so both use the same base URL.
            urlGuide = HttpConnect.UrlEncoding(urlGuide);
            if (!string.IsNullOrEmpty(urlGuide))
            {
                string responseToken = string.Empty;
                string responseTokenSecret = string.Empty;
                HttpConnect http = new HttpConnect(AutoShareSettingsManager.Instance.ServerUrl);
                String accessSignature = string.Empty;
                String accessParameters = string.Empty;

                if (http.GenerateOAuthSignature(urlGuide, "GET", ConfigManager.Instance.ConsumerKey, ConfigManager.Instance.ConsumerSecret,
                                                    ConfigManager.Instance.AccessToken, ConfigManager.Instance.AccessTokenSecret
                                                    , out accessParameters, out accessSignature))
                {
                    DBG.INFO(String.Format("Request Token = {0}, Request Token Secret = {1}", responseToken, responseTokenSecret));
                    // OriginalString passes the URL exactly as built, without Uri re-formatting
                    // it.
                    Uri accessTokenURL = new Uri(urlGuide + "?" + accessParameters + "&oauth_signature=" + HttpUtility.UrlEncode(accessSignature));
                    InternetBrowser.LaunchBrowser(accessTokenURL.OriginalString);
                }
            }
        }

        private void mFirstNameTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears the box only when its text is exactly the placeholder, so clicking after
            // typing leaves the user's text intact.
            if (mFirstNameTextBox.Text == mDefaultText)
            {
                mFirstNameTextBox.Text = "";
                mFirstNameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        private void mLastNameTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (mLastNameTextBox.Text == mDefaultText)
            {
                mLastNameTextBox.Text = "";
                mLastNameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
            }
        }

        private void mUpgradeToPremiumButton_Click(object sender, EventArgs e)
        {
            // Only records the choice; no upgrade happens in this control.
            this.mAction = ActionType.UPGRADE;
        }

        private void mProductKeyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) 
        {
            // Only records the choice; no product key handling happens in this control.
            this.mAction = ActionType.PRODUCT_KEY;
        }
        #endregion

        #region "Component Designer generated code"

        /// <summary>
        /// Disposes the designer container when disposing, then defers to the base UserControl for
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and applies sizes, positions and texts from the control's
        /// resources. It nests them in the two group boxes and wires each event handler; the Load
        /// handler is attached last. Layout stays suspended until all properties are set, so the
        /// controls lay out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistrationInfoCtrl));
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            this.mUser = new System.Windows.Forms.Label();
            this.mEmail = new System.Windows.Forms.Label();
            this.mUserInfo = new System.Windows.Forms.Label();
            this.mEmailInfo = new System.Windows.Forms.Label();
            this.mAlbumInfo = new System.Windows.Forms.LinkLabel();
            this.mAlbum = new System.Windows.Forms.Label();
            this.mFirstName = new System.Windows.Forms.Label();
            this.mLastName = new System.Windows.Forms.Label();
            this.mFirstNameTextBox = new System.Windows.Forms.TextBox();
            this.mLastNameTextBox = new System.Windows.Forms.TextBox();
            this.mAccountLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mSpaceProgressBar = new System.Windows.Forms.ProgressBar();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mProductKeyLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mTotalSpaceLabel = new System.Windows.Forms.Label();
            this.mInUsedLabel = new System.Windows.Forms.Label();
            this.mUpgradeToPremiumButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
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
            // RegistrationInfoCtrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.mLogoPic);
            this.Controls.Add(this.groupBox2);
            this.DoubleBuffered = true;
            this.Name = "RegistrationInfoCtrl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.RegistrationInfoCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
