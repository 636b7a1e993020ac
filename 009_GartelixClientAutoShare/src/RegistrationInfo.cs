/*
 * Shows the signed-in account's registration details, all taken from ConfigManager. The form lets
 * the user edit the first and last name, and it sums up storage use and account tier. Load fills
 * the controls, and empty names get a grey placeholder that the MouseUp handlers clear. Save sends
 * changed names to the server and copies them into ConfigManager only when the response is valid.
 * The upgrade button and the product key link record an ActionType and close with DialogResult.OK,
 * so code that shows the form can read Action afterwards. The account link opens a settings page
 * in the browser with an OAuth-signed query string.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Galvilix.Utility;
using Galvilix.DataClad;
using System.Drawing;
using System.Web;

namespace Gartelix.Client.AutoShare 
{
    public partial class RegistrationInfo : Office2007Form
    {
        /// <summary>
        /// Tells what the user picked when the form closed; it stays NONE unless the upgrade button
        /// or the product key link closed it.
        /// </summary>
        public enum ActionType
        {
            NONE,
            UPGRADE,
            PRODUCT_KEY
        }

        /// <summary>
        /// Byte thresholds for the tier label: 1 GB is 1024^3 and 5 GB is 5 × 1024^3.
        /// </summary>
        private ulong ONE_GB_IN_BYTES = 1073741824;
        private ulong FIVE_GB_IN_BYTES = 5368709120;

        public RegistrationInfo()
        {
            InitializeComponent();
        }

        private void RegistrationInfo_Load(object sender, EventArgs e)
        {
            // This placeholder is set before the name boxes are filled because the Save and
            // MouseUp handlers compare against it.
            mDefaultText = "Enter name here";

            // An empty stored name gets the placeholder in a grey ControlDark colour; the MouseUp
            // handler puts it back to WindowText once the placeholder is cleared.
            if (ConfigManager.Instance.FirstName != string.Empty)
            {
                mFirstNameTextBox.Text = ConfigManager.Instance.FirstName;
            }
            else
            {
                DBG.INFO("Registration Info: First Name not found");
                mFirstNameTextBox.Text = mDefaultText;
                mFirstNameTextBox.ForeColor = SystemColors.ControlDark;
            }

            if (ConfigManager.Instance.LastName != string.Empty)
            {
                mLastNameTextBox.Text = ConfigManager.Instance.LastName;
            }
            else
            {
                DBG.INFO("Registration Info: Last Name not found");
                mLastNameTextBox.Text = mDefaultText;
                mLastNameTextBox.ForeColor = SystemColors.ControlDark;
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
                mEmailInfo.Text = ValidateEmail.RemoveDuplicateEmails(ConfigManager.Instance.ClientEmail);
            }
            else
            {
                mEmailInfo.Text = "Email not found";
                DBG.INFO("Email not found");
            }

            if (ConfigManager.Instance.UserName != string.Empty)
            {
                mAlbumInfo.Text = ConfigManager.Instance.UserName;
            }
            else
            {
                mAlbumInfo.Text = "User album not found";
                DBG.INFO("Album not found");
            }

            // The storage section is filled only for a known user; with no user name, the bar, the
            // labels and the upgrade button are hidden instead.
            if (!string.IsNullOrEmpty(ConfigManager.Instance.UserName))
            {
                // For unlimited accounts there is no usage to show. The total label moves into the
                // bar's place, the upgrade controls are hidden, and the group box and form shrink
                // to 91 and 345 pixels high to close the gap.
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
                    base.Size = new System.Drawing.Size(base.Size.Width, 345);
                }
                else
                {
                    try
                    {
                        ulong ulMaxStorage = ConfigManager.Instance.MaxStorage;
                        // Used space is taken as the maximum minus the available space reported by
                        // ConfigManager.
                        ulong ulUsedStorage = ConfigManager.Instance.MaxStorage - ConfigManager.Instance.AvailableStorage;

                        DBG.INFO("Max: " + Formatter.Instance.BytesToKBMBGB(ulMaxStorage));
                        DBG.INFO("Avail: " + Formatter.Instance.BytesToKBMBGB(ConfigManager.Instance.AvailableStorage));
                        DBG.INFO("Used: " + Formatter.Instance.BytesToKBMBGB(ulUsedStorage));

                        // Tier by maximum storage: 2 GB (2147483648) is above 1073741824 and not
                        // above 5368709120, so it gives "Gold Account". Exactly 1 GB gives
                        // "Standard Account", and exactly 5 GB still gives "Gold Account".
                        if (ulMaxStorage > FIVE_GB_IN_BYTES)
                        {
                            mAccountLinkLabel.Text = "Unlimited storage";
                        }
                        else if (ulMaxStorage > ONE_GB_IN_BYTES && ulMaxStorage <= FIVE_GB_IN_BYTES)
                        {
                            mAccountLinkLabel.Text = "Gold Account";
                        }
                        else
                        {
                            mAccountLinkLabel.Text = "Standard Account";
                        }

                        // When no space is left, the bar shows full whatever the used figure is.
                        if (ConfigManager.Instance.AvailableStorage <= 0)
                        {
                            mSpaceProgressBar.Value = 100;
                        }
                        else
                        {
                            // The guard avoids dividing by zero and keeps the value below 100. The
                            // integer division truncates: 1610612736 used of 2147483648 gives
                            // 161061273600 / 2147483648 = 75. Zero use, or use equal to or above
                            // the maximum, shows 0.
                            if (ulUsedStorage > 0 && ulMaxStorage > 0 && ulUsedStorage < ulMaxStorage)
                            {
                                mSpaceProgressBar.Value = (int)((ulUsedStorage * 100) / ulMaxStorage);
                            }
                            else
                            {
                                mSpaceProgressBar.Value = 0;
                            }
                        }

                        mInUsedLabel.Text = string.Format("{0} in use", Formatter.Instance.BytesToKBMBGB(ulUsedStorage));
                        mTotalSpaceLabel.Text = Formatter.Instance.BytesToKBMBGB(ulMaxStorage);

                        if (string.IsNullOrEmpty(ConfigManager.Instance.ProductKey) || ConfigManager.Instance.UnlimitSpace)
                        {
                            mUpgradeToPremiumButton.Visible = true;
                        }
                        else
                        {
                            mUpgradeToPremiumButton.Visible = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading or formatting the storage values is only
                        // logged, and the controls keep whatever was already assigned.
                        DBG.ERROR("RegistrationInfo: " + ex.ToString());
                    }
                }

                // This colour is applied for every known user, whether or not the account is
                // unlimited.
                mSpaceProgressBar.ForeColor = Color.DarkRed;
            }
            else
            {
                mUpgradeToPremiumButton.Visible = false;
                mSpaceProgressBar.Visible = false;
                mInUsedLabel.Visible = false;
                mTotalSpaceLabel.Visible = false;
            }

        }

        /// <summary>
        /// Holds the placeholder shared by Load, Save and the MouseUp handlers; it stays empty
        /// until Load runs.
        /// </summary>
        private string mDefaultText = string.Empty;

        private void mAlbumInfo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string sUrl = string.Empty;
            try
            {
                DBG.INFO("User viewing the album information");
                // The album address is the download URL, a slash and the user name. Process.Start
                // hands it to the shell, and a failure is logged, not shown.
                sUrl = AutoShareSettingsManager.Instance.DownloadUrl + "/" + ConfigManager.Instance.UserName;
                System.Diagnostics.Process.Start(sUrl);
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        private void mSaveBtn_Click(object sender, EventArgs e)
        {
            string sResponse = string.Empty;

            // Unchanged names close the form without a server call.
            if (mFirstNameTextBox.Text == ConfigManager.Instance.FirstName && mLastNameTextBox.Text == ConfigManager.Instance.LastName)
            {
                this.Close();
                return;
            }

            // This check runs before the empty check, so a box still showing the placeholder
            // closes silently instead of warning. Any name that merely contains the placeholder
            // text is also not saved.
            if (mFirstNameTextBox.Text.Contains(mDefaultText) || mLastNameTextBox.Text.Contains(mDefaultText))
            {
                this.Close();
                return;
            }

            if (mFirstNameTextBox.Text == string.Empty || mLastNameTextBox.Text == string.Empty)
            {
                MessageBox.Show("First Name or Last Name cannot be empty. Please try again.", "Empty Field", MessageBoxButtons.OK);
                return;
            }

            sResponse = string.Empty;
            // The client is disposed as soon as the modify request returns, and only the response
            // string is kept for parsing.
            using (WebClientManager web = new WebClientManager())
            {
                sResponse = web.DoModifyUser(ConfigManager.Instance.UserName, mFirstNameTextBox.Text, mLastNameTextBox.Text, string.Empty, 3);
            }

            ResponseParser parser = new ResponseParser(sResponse);
            // The local copy is updated only after the server accepts the change. On failure the
            // form stays open with the user's edits, and the error is only logged.
            if (parser.isValidStatus())
            {
                ConfigManager.Instance.FirstName = mFirstNameTextBox.Text;
                ConfigManager.Instance.LastName = mLastNameTextBox.Text;
                this.Close();
            }
            else
            {
                DBG.ERROR("Update user information failed");
            }
        }

        private void mCancelBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mAccountLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Builds the general settings URL from Gallery_Base_Url, encodes it and signs a GET
            // for it with the consumer and access credentials. If encoding gives an empty string
            // or signing fails, the click does nothing.
            string sUrl = String.Format("{0}/settings/general", ConfigManager.Instance.Gallery_Base_Url);
            string sAuthURL = HttpConnect.UrlEncoding(sUrl);

            if (!string.IsNullOrEmpty(sAuthURL))
            {
                string sOAuthToken = string.Empty;
                string sOAuthTokenSecret = string.Empty;

                HttpConnect httpConnect = new HttpConnect(AutoShareSettingsManager.Instance.ServerUrl);

                string sSignature, sHeaderWithSignature;

                if (httpConnect.GenerateOAuthSignature(sAuthURL, "GET",
                    ConfigManager.Instance.ConsumerKey,
                    ConfigManager.Instance.ConsumerSecret,
                    ConfigManager.Instance.AccessToken,
                    ConfigManager.Instance.AccessTokenSecret,
                    out sHeaderWithSignature, out sSignature))
                {
                    DBG.INFO(String.Format("Request Token = {0}, Request Token Secret = {1}", sOAuthToken, sOAuthTokenSecret));
                    // The signed header parameters become the query string, and the signature is
                    // URL-encoded separately before it is appended.
                    Uri openURL = new Uri(sAuthURL + "?" + sHeaderWithSignature + "&oauth_signature=" + HttpUtility.UrlEncode(sSignature));
                    InternetBrowser.LaunchBrowser(openURL.OriginalString);
                }

            }
        }

        /// <summary>
        /// Only an exact placeholder match is cleared, so text the user typed is kept. Any click in
        /// the box enables Save.
        /// </summary>
        private void mFirstNameTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (mFirstNameTextBox.Text == mDefaultText)
            {
                mFirstNameTextBox.Text = "";
                mFirstNameTextBox.ForeColor = SystemColors.WindowText;
            }
            mSaveBtn.Enabled = true;
        }

        private void mLastNameTextBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (mLastNameTextBox.Text == mDefaultText)
            {
                mLastNameTextBox.Text = "";
                mLastNameTextBox.ForeColor = SystemColors.WindowText;
            }
            mSaveBtn.Enabled = true;
        }

        /// <summary>
        /// Starts as NONE, so closing through Save, Cancel or the title bar leaves the caller
        /// seeing NONE.
        /// </summary>
        private ActionType mAction = ActionType.NONE;

        public ActionType Action
        {
            get { return mAction; }
        }

        private void mUpgradeToPremiumButton_Click(object sender, EventArgs e)
        {
            // DialogResult is set before Close so the dialog reports OK together with the chosen
            // action.
            mAction = ActionType.UPGRADE;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void mProductKeyLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Same close path as the upgrade button, but it records PRODUCT_KEY.
            mAction = ActionType.PRODUCT_KEY;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
