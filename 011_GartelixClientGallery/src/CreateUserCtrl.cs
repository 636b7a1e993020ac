/*
 * A Windows Forms control for creating a gallery account: it collects e-mail, password,
 * confirmation and name fields and checks each one as the user leaves it. Each check writes its
 * text to the parent form through UpdateMessage. Every change to the e-mail or password fields
 * calls ValidateInput, which raises OnInputValueChanged with "Enable" or "Disable" so the host can
 * switch its submit action on or off. A user name is built from the local part of the e-mail on
 * each key release. A separate routine asks the server whether the e-mail is available. The two
 * links only raise events and leave navigation to whoever subscribes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using Galvilix.DataClad;
using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    public class CreateUserCtrl : UserControl
    {
        /// <summary>
        /// Raised by linkLabel1_Click with link data "SignIn", after this whole control has been
        /// disabled.
        /// </summary>
        public event LinkClickedEventHandler
            OnSignInUserClicked;

        /// <summary>
        /// Raised by ValidateInput with PropertyName "Enable" or "Disable", and only when it has a
        /// subscriber.
        /// </summary>
        public event PropertyChangedEventHandler
            OnInputValueChanged;

        /// <summary>
        /// Raised by linkLabel2_LinkClicked with empty link data.
        /// </summary>
        public event LinkClickedEventHandler
            OnShowVideoClicked;

        /// <summary>
        /// Receives every status message through ShowStatus; UpdateMessage uses it without a null
        /// check, so it must be set.
        /// </summary>
        private RegisterGalleryUser mParent = null;

        /// <summary>
        /// Written by VerifyEmailAddressInServer once the server has given a non-empty reply.
        /// </summary>
        private bool bEmailAddressExist = false;

        private System.ComponentModel.IContainer components = null;
        
        private EmbosedLabel embosedLabel1;
        private EmbosedLabel embosedLabel2;
        private EmbosedLabel embosedLabel4;
        private EmbosedLabel embosedLabel3;
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel2;
        private EmbosedLabel embosedLabel7;
        private EmbosedLabel embosedLabel6;
        private EmbosedLabel embosedLabel5;
        private Panel panel8;
        private EmbosedLabel embosedLabel8;
        public TextBox mTextEmail;
        public TextBox mTextPass;
        public TextBox mUserName;
        private Panel panel7;
        public TextBox mTextLast;
        private Panel panel6;
        public TextBox mTextFirst;
        private Panel panel5;
        public TextBox mTextConfirm;
        private Panel panel4;
        private Panel panel3;
        private Panel panel2;
        private Panel panel1;
        

        /// <summary>
        /// InitializeComponent runs first so that every child control exists before any handler can
        /// fire.
        /// </summary>
        public CreateUserCtrl( RegisterGalleryUser parent )
		{
            InitializeComponent();

            this.mParent = parent;
		}

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            LinkClickedEventArgs linkEvent = new LinkClickedEventArgs("SignIn");

            // The control stays disabled after the event until something sets Enabled back to
            // true.
            this.Enabled = false;
            // Call signin user ctrl
            if(OnSignInUserClicked != null)
                this.OnSignInUserClicked(this, linkEvent );

        }

        /// <summary>
        /// Toggles the six text boxes and the sign-in link but not linkLabel2; turning mTextEmail
        /// off also makes VerifyEmailAddressInServer return at once.
        /// </summary>
        public void EnableFields( bool c )
        {
            mTextFirst.Enabled = c;
            mTextLast.Enabled = c;

            mTextPass.Enabled = c;
            mTextConfirm.Enabled = c;
            mTextEmail.Enabled = c;
            mUserName.Enabled = c;

            linkLabel1.Enabled = c;
        }

        private void CreateUserCtrl_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible == true)
            {
                // Puts focus on the e-mail box each time the control becomes visible.
                this.mTextEmail.Select();
            }
        }

        private void mTextEmail_Leave(object sender, EventArgs e)
        {
            // An empty, invalid address returns silently and leaves any earlier message showing; a
            // non-empty one shows the format error; only a valid address clears the message and
            // calls ValidateInput.
            if (ValidateEmail.isValid(this.mTextEmail.Text) == false)
            {
                if (this.mTextEmail.Text.Length > 0)
                {
                    UpdateMessage("E-mail format is incorrect.", true, RegisterGalleryUser.StatusMessageIconType.IconInfo);
                }

                return;
            }
            else
            {
                UpdateMessage(string.Empty, false, RegisterGalleryUser.StatusMessageIconType.IconInfo);
            }

            this.ValidateInput();
        }

        /// <summary>
        /// Invoke runs the delegate on the thread that owns this control and waits for it, so
        /// callers on other threads can update the parent; the control's handle must already exist.
        /// </summary>
        private void UpdateMessage(string message, bool bShow, RegisterGalleryUser.StatusMessageIconType icon)
        {
            Invoke(new MethodInvoker(delegate()
            {
                mParent.ShowStatus(message, bShow, icon);
            }));
        }

        /// <summary>
        /// The argument is cast to string, so a non-string argument throws InvalidCastException,
        /// which the general catch logs. The order is: show a loading status, call the server,
        /// parse the reply, then report availability.
        /// </summary>
        private void VerifyEmailAddressInServer(object emailAddress)
        {
            if (mTextEmail.Enabled == false)
                return;

            Cursor.Current = Cursors.WaitCursor;

            try
            {
                if (null != emailAddress &&
                    string.IsNullOrEmpty((string)emailAddress) == false)
                {
                    // Give little bit of time to 
                    // progress controls get updated
                    UpdateMessage("Checking E-mail address availability in server.", true, RegisterGalleryUser.StatusMessageIconType.IconLoading);
                    // DoEvents lets the loading message paint before Sleep blocks the calling
                    // thread for two seconds.
                    System.Windows.Forms.Application.DoEvents();
                    System.Threading.Thread.Sleep(2000);

                    string responseStr = string.Empty;
                    using (WebClientManager webClient = new WebClientManager())
                    {
                        // Call web service
                        responseStr = webClient.DoVerifyEmail(
                            (string)emailAddress,
                            3);
                    }

                    // An empty reply adds no new message, so the loading status stays on screen.
                    if (string.IsNullOrEmpty(responseStr) == false)
                    {
                        // Parse the response
                        ResponseParser parser = new ResponseParser(responseStr);
                        if (null != parser && parser.isValidStatus() == true)
                        {
                            string result = parser.getResult();
                            // Only a result equal to "false", in any letter case, counts as taken;
                            // any other result, including an empty one, shows the available
                            // message.
                            if (string.IsNullOrEmpty(result) == false &&
                                result.ToLower() == "false")
                            {
                                bEmailAddressExist = false;
                                UpdateMessage("Sorry! Your E-mail address is not available. Try different email address.", true, RegisterGalleryUser.StatusMessageIconType.IconInfo);

                                this.Invoke(new MethodInvoker(delegate()
                                {
                                    this.mTextEmail.Select();
                                }));
                            }
                            else
                            {
                                bEmailAddressExist = true;
                                UpdateMessage("Congratulations! Your E-mail address is available.", true, RegisterGalleryUser.StatusMessageIconType.IconInfo);
                            }
                        }

                        bEmailAddressExist = true;
                    }
                }
            }
            catch (ThreadAbortException e)
            {
                DBG.ERROR(e.Message);
            }
            catch (ThreadInterruptedException e)
            {
                DBG.ERROR(e.Message);
            }
            catch (Exception e)
            {
                DBG.ERROR(e.Message);
            }

            Cursor.Current = Cursors.Default;
        }

        private void mTextPass_Leave(object sender, EventArgs e)
        {
            // Example: "abc" shows the six-character message, an empty box returns silently, and
            // "abcdef" clears the message and revalidates.
            if (this.mTextPass.Text.Length < 6)
            {
                if (this.mTextPass.Text.Length > 0)
                {
                    UpdateMessage("Password should have at least 6 characters. Please try again.", true, RegisterGalleryUser.StatusMessageIconType.IconInfo);
                }

                return;
            }
            else
            {
                UpdateMessage(string.Empty, false, RegisterGalleryUser.StatusMessageIconType.IconInfo);
            }

            this.ValidateInput();
        }

        private void mTextConfirm_Leave(object sender, EventArgs e)
        {
            // The != comparison is ordinal and case-sensitive, so "Secret" and "secret" count as
            // different.
            if (this.mTextPass.Text != this.mTextConfirm.Text)
            {
                if (this.mTextConfirm.Text.Length > 0)
                {
                    UpdateMessage("Password and Confirm Password are not same.", true, RegisterGalleryUser.StatusMessageIconType.IconInfo);
                }

                return;
            }
            else
            {
                UpdateMessage(string.Empty, false, RegisterGalleryUser.StatusMessageIconType.IconInfo);
            }

            this.ValidateInput();
        }

        /// <summary>
        /// The name fields do not affect the outcome of ValidateInput; leaving them only re-sends
        /// the current state.
        /// </summary>
        private void mTextFirst_Leave(object sender, EventArgs e)
        {
            this.ValidateInput();
        }

        private void mTextLast_Leave(object sender, EventArgs e)
        {
            this.ValidateInput();
        }

        private void linkLabel1_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each keystroke in the e-mail, password or confirmation boxes re-sends Enable or Disable,
        /// so the host tracks input as it is typed.
        /// </summary>
        private void mTextEmail_TextChanged(object sender, EventArgs e)
        {
            this.ValidateInput();
        }

        private void mTextPass_TextChanged(object sender, EventArgs e)
        {
            this.ValidateInput();
        }

        private void mTextConfirm_TextChanged(object sender, EventArgs e)
        {
            this.ValidateInput();
        }

        /// <summary>
        /// The result is "Enable" only when e-mail, password and confirmation are all non-empty and
        /// password equals confirmation. The length and format rules shown by the Leave handlers
        /// are not checked here.
        /// </summary>
        public void ValidateInput()
        {
            if (null != OnInputValueChanged)
            {
                if ((false == string.IsNullOrEmpty(this.mTextEmail.Text)) &&
                    (false == string.IsNullOrEmpty(this.mTextPass.Text)) &&
                    (false == string.IsNullOrEmpty(this.mTextConfirm.Text)) &&
                    (this.mTextPass.Text == this.mTextConfirm.Text))
                {
                    PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs("Enable");
                    OnInputValueChanged(this, eventArgs);
                }
                else
                {
                    PropertyChangedEventArgs eventArgs = new PropertyChangedEventArgs("Disable");
                    OnInputValueChanged(this, eventArgs);
                }
            }
        }

        #region User Name from E-mail address

        /// <summary>
        /// Runs on KeyUp only, so text pasted with the mouse does not update the user name until
        /// the next key release.
        /// </summary>
        private void mTextEmail_KeyUp(object sender, KeyEventArgs e)
        {
            string strEmail = mTextEmail.Text;

            if (null != strEmail &&
                !string.IsNullOrEmpty(strEmail))
            {
                if (strEmail.IndexOf('@') != -1)
                {
                    // get part of the e-mail address before the @
                    mUserName.Text = strEmail.Split('@')[0];

                    if (null != mUserName.Text &&
                        !string.IsNullOrEmpty(mUserName.Text))
                    {
                        int iNameLen = mUserName.Text.Length;
                        // Pads short names with '0' up to four characters, so "ab" becomes "ab00";
                        // names of four or more characters are left unchanged.
                        int iAddLen = (iNameLen < 4) ? (4-iNameLen) : 0;

                        for (int ii = 0; ii < iAddLen; ii++)
                        {
                            mUserName.Text += '0';
                        }
                    }
                }
                else
                {
                    // Without an '@', the whole text is copied; MaxLength 30 limits typing only,
                    // not this assignment.
                    mUserName.Text = strEmail;
                }
            }
            else
            {
                mUserName.Text = string.Empty;
            }
        }
        #endregion

        private void mUserName_Leave(object sender, EventArgs e)
        {
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkClickedEventArgs linkEvent = new LinkClickedEventArgs(string.Empty);
            if (OnShowVideoClicked != null)
                this.OnShowVideoClicked(this, linkEvent);
        }

        /// <summary>
        /// Disposes the designer component container before the base control releases its children
        /// and handle.
        /// </summary>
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.mUserName = new System.Windows.Forms.TextBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.mTextLast = new System.Windows.Forms.TextBox();
            this.panel6 = new System.Windows.Forms.Panel();
            this.mTextFirst = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.mTextConfirm = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.mTextPass = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mTextEmail = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.embosedLabel8 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel7 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel6 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel5 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel4 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel3 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(11)))));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel2.Controls.Add(this.linkLabel2);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.embosedLabel8);
            this.panel2.Controls.Add(this.embosedLabel7);
            this.panel2.Controls.Add(this.embosedLabel6);
            this.panel2.Controls.Add(this.embosedLabel5);
            this.panel2.Controls.Add(this.embosedLabel4);
            this.panel2.Controls.Add(this.embosedLabel3);
            this.panel2.Controls.Add(this.embosedLabel2);
            this.panel2.Controls.Add(this.embosedLabel1);
            this.panel2.Controls.Add(this.panel8);
            this.panel2.Controls.Add(this.panel7);
            this.panel2.Controls.Add(this.panel6);
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(732, 336);
            this.panel2.TabIndex = 0;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.LightSkyBlue;
            this.linkLabel1.Location = new System.Drawing.Point(419, 248);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(155, 14);
            this.linkLabel1.TabIndex = 6;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Sign in existing account";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            this.linkLabel1.Leave += new System.EventHandler(this.linkLabel1_Leave);
            // 
            // panel8
            // 
            this.panel8.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_text;
            this.panel8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel8.Controls.Add(this.mUserName);
            this.panel8.Location = new System.Drawing.Point(535, 359);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(178, 27);
            this.panel8.TabIndex = 5;
            this.panel8.Visible = false;
            // 
            // mUserName
            // 
            this.mUserName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mUserName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mUserName.ForeColor = System.Drawing.Color.LightGray;
            this.mUserName.Location = new System.Drawing.Point(4, 3);
            this.mUserName.MaxLength = 30;
            this.mUserName.Name = "mUserName";
            this.mUserName.Size = new System.Drawing.Size(171, 21);
            this.mUserName.TabIndex = 2;
            this.mUserName.TabStop = false;
            this.mUserName.Leave += new System.EventHandler(this.mUserName_Leave);
            // 
            // panel7
            // 
            this.panel7.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_text;
            this.panel7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel7.Controls.Add(this.mTextLast);
            this.panel7.Location = new System.Drawing.Point(443, 306);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(249, 27);
            this.panel7.TabIndex = 4;
            this.panel7.Visible = false;
            // 
            // mTextLast
            // 
            this.mTextLast.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextLast.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextLast.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextLast.ForeColor = System.Drawing.Color.LightGray;
            this.mTextLast.Location = new System.Drawing.Point(5, 4);
            this.mTextLast.MaxLength = 100;
            this.mTextLast.Name = "mTextLast";
            this.mTextLast.Size = new System.Drawing.Size(242, 21);
            this.mTextLast.TabIndex = 5;
            this.mTextLast.Visible = false;
            this.mTextLast.Leave += new System.EventHandler(this.mTextLast_Leave);
            // 
            // panel6
            // 
            this.panel6.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_text;
            this.panel6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel6.Controls.Add(this.mTextFirst);
            this.panel6.Location = new System.Drawing.Point(418, 173);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(249, 27);
            this.panel6.TabIndex = 3;
            // 
            // mTextFirst
            // 
            this.mTextFirst.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextFirst.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextFirst.ForeColor = System.Drawing.Color.LightGray;
            this.mTextFirst.Location = new System.Drawing.Point(4, 3);
            this.mTextFirst.MaxLength = 100;
            this.mTextFirst.Name = "mTextFirst";
            this.mTextFirst.Size = new System.Drawing.Size(242, 21);
            this.mTextFirst.TabIndex = 4;
            this.mTextFirst.Leave += new System.EventHandler(this.mTextFirst_Leave);
            // 
            // panel5
            // 
            this.panel5.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_text;
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel5.Controls.Add(this.mTextConfirm);
            this.panel5.Location = new System.Drawing.Point(418, 138);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(249, 27);
            this.panel5.TabIndex = 2;
            // 
            // mTextConfirm
            // 
            this.mTextConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextConfirm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextConfirm.ForeColor = System.Drawing.Color.LightGray;
            this.mTextConfirm.Location = new System.Drawing.Point(4, 3);
            this.mTextConfirm.MaxLength = 25;
            this.mTextConfirm.Name = "mTextConfirm";
            this.mTextConfirm.PasswordChar = '*';
            this.mTextConfirm.Size = new System.Drawing.Size(242, 21);
            this.mTextConfirm.TabIndex = 3;
            this.mTextConfirm.TextChanged += new System.EventHandler(this.mTextConfirm_TextChanged);
            this.mTextConfirm.Leave += new System.EventHandler(this.mTextConfirm_Leave);
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_text;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Controls.Add(this.mTextPass);
            this.panel4.Location = new System.Drawing.Point(418, 102);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(249, 27);
            this.panel4.TabIndex = 1;
            // 
            // mTextPass
            // 
            this.mTextPass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextPass.ForeColor = System.Drawing.Color.LightGray;
            this.mTextPass.Location = new System.Drawing.Point(4, 3);
            this.mTextPass.MaxLength = 25;
            this.mTextPass.Name = "mTextPass";
            this.mTextPass.PasswordChar = '*';
            this.mTextPass.Size = new System.Drawing.Size(242, 21);
            this.mTextPass.TabIndex = 1;
            this.mTextPass.TextChanged += new System.EventHandler(this.mTextPass_TextChanged);
            this.mTextPass.Leave += new System.EventHandler(this.mTextPass_Leave);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_text;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel3.Controls.Add(this.mTextEmail);
            this.panel3.Location = new System.Drawing.Point(418, 68);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(248, 27);
            this.panel3.TabIndex = 0;
            // 
            // mTextEmail
            // 
            this.mTextEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextEmail.ForeColor = System.Drawing.Color.LightGray;
            this.mTextEmail.Location = new System.Drawing.Point(4, 3);
            this.mTextEmail.MaxLength = 150;
            this.mTextEmail.Name = "mTextEmail";
            this.mTextEmail.Size = new System.Drawing.Size(240, 21);
            this.mTextEmail.TabIndex = 0;
            this.mTextEmail.TextChanged += new System.EventHandler(this.mTextEmail_TextChanged);
            this.mTextEmail.Leave += new System.EventHandler(this.mTextEmail_Leave);
            this.mTextEmail.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextEmail_KeyUp);
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_left;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(183, 336);
            this.panel1.TabIndex = 7;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel2.LinkColor = System.Drawing.Color.LightSkyBlue;
            this.linkLabel2.Location = new System.Drawing.Point(419, 273);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(91, 14);
            this.linkLabel2.TabIndex = 8;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Back to video";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // embosedLabel8
            // 
            this.embosedLabel8.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel8.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel8.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel8.AutoHeight = 0;
            this.embosedLabel8.AutoScrollParent = false;
            this.embosedLabel8.AutoWidth = false;
            this.embosedLabel8.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel8.EnableHyphen = true;
            this.embosedLabel8.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel8.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel8.FormatText = "";
            this.embosedLabel8.IsField = false;
            this.embosedLabel8.LabelText = "http://share.gartelix.example/";
            this.embosedLabel8.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel8.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel8.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel8.LineThickness = 1;
            this.embosedLabel8.Location = new System.Drawing.Point(377, 365);
            this.embosedLabel8.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel8.Name = "embosedLabel8";
            this.embosedLabel8.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel8.ShadowLeft = 1;
            this.embosedLabel8.ShadowTop = 1;
            this.embosedLabel8.ShowLine = false;
            this.embosedLabel8.ShowShadow = true;
            this.embosedLabel8.Size = new System.Drawing.Size(158, 19);
            this.embosedLabel8.TabIndex = 0;
            this.embosedLabel8.TabStop = false;
            this.embosedLabel8.Tag = "off";
            this.embosedLabel8.TextLeft = 0;
            this.embosedLabel8.TextLeftOnRectangle = 1;
            this.embosedLabel8.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel8.TextTop = 0;
            this.embosedLabel8.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel8.Visible = false;
            // 
            // embosedLabel7
            // 
            this.embosedLabel7.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel7.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel7.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel7.AutoHeight = 16;
            this.embosedLabel7.AutoScrollParent = false;
            this.embosedLabel7.AutoWidth = false;
            this.embosedLabel7.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel7.EnableHyphen = true;
            this.embosedLabel7.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel7.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel7.FormatText = "";
            this.embosedLabel7.IsField = false;
            this.embosedLabel7.LabelText = "Last Name:";
            this.embosedLabel7.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel7.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel7.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel7.LineThickness = 1;
            this.embosedLabel7.Location = new System.Drawing.Point(349, 306);
            this.embosedLabel7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel7.Name = "embosedLabel7";
            this.embosedLabel7.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel7.ShadowLeft = 1;
            this.embosedLabel7.ShadowTop = 1;
            this.embosedLabel7.ShowLine = false;
            this.embosedLabel7.ShowShadow = true;
            this.embosedLabel7.Size = new System.Drawing.Size(83, 26);
            this.embosedLabel7.TabIndex = 0;
            this.embosedLabel7.TabStop = false;
            this.embosedLabel7.Tag = "off";
            this.embosedLabel7.TextLeft = 0;
            this.embosedLabel7.TextLeftOnRectangle = 1;
            this.embosedLabel7.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel7.TextTop = 0;
            this.embosedLabel7.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel7.Visible = false;
            // 
            // embosedLabel6
            // 
            this.embosedLabel6.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel6.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel6.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel6.AutoHeight = 16;
            this.embosedLabel6.AutoScrollParent = false;
            this.embosedLabel6.AutoWidth = false;
            this.embosedLabel6.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel6.EnableHyphen = true;
            this.embosedLabel6.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel6.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel6.FormatText = "";
            this.embosedLabel6.IsField = false;
            this.embosedLabel6.LabelText = "Full Name:";
            this.embosedLabel6.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel6.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel6.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel6.LineThickness = 1;
            this.embosedLabel6.Location = new System.Drawing.Point(324, 173);
            this.embosedLabel6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel6.Name = "embosedLabel6";
            this.embosedLabel6.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel6.ShadowLeft = 1;
            this.embosedLabel6.ShadowTop = 1;
            this.embosedLabel6.ShowLine = false;
            this.embosedLabel6.ShowShadow = true;
            this.embosedLabel6.Size = new System.Drawing.Size(83, 26);
            this.embosedLabel6.TabIndex = 0;
            this.embosedLabel6.TabStop = false;
            this.embosedLabel6.Tag = "off";
            this.embosedLabel6.TextLeft = 0;
            this.embosedLabel6.TextLeftOnRectangle = 1;
            this.embosedLabel6.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel6.TextTop = 0;
            this.embosedLabel6.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel5
            // 
            this.embosedLabel5.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel5.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel5.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel5.AutoHeight = 16;
            this.embosedLabel5.AutoScrollParent = false;
            this.embosedLabel5.AutoWidth = false;
            this.embosedLabel5.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel5.EnableHyphen = true;
            this.embosedLabel5.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel5.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel5.FormatText = "";
            this.embosedLabel5.IsField = false;
            this.embosedLabel5.LabelText = "Confirm Password:";
            this.embosedLabel5.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel5.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel5.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel5.LineThickness = 1;
            this.embosedLabel5.Location = new System.Drawing.Point(282, 138);
            this.embosedLabel5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel5.Name = "embosedLabel5";
            this.embosedLabel5.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel5.ShadowLeft = 1;
            this.embosedLabel5.ShadowTop = 1;
            this.embosedLabel5.ShowLine = false;
            this.embosedLabel5.ShowShadow = true;
            this.embosedLabel5.Size = new System.Drawing.Size(133, 26);
            this.embosedLabel5.TabIndex = 0;
            this.embosedLabel5.TabStop = false;
            this.embosedLabel5.Tag = "off";
            this.embosedLabel5.TextLeft = 0;
            this.embosedLabel5.TextLeftOnRectangle = 1;
            this.embosedLabel5.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel5.TextTop = 0;
            this.embosedLabel5.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel4
            // 
            this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel4.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel4.AutoHeight = 0;
            this.embosedLabel4.AutoScrollParent = false;
            this.embosedLabel4.AutoWidth = false;
            this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel4.EnableHyphen = true;
            this.embosedLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.embosedLabel4.FormatText = "";
            this.embosedLabel4.IsField = false;
            this.embosedLabel4.LabelText = "This URL is for you to share with your friends and family";
            this.embosedLabel4.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel4.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel4.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel4.LineThickness = 1;
            this.embosedLabel4.Location = new System.Drawing.Point(376, 341);
            this.embosedLabel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel4.Name = "embosedLabel4";
            this.embosedLabel4.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel4.ShadowLeft = 1;
            this.embosedLabel4.ShadowTop = 1;
            this.embosedLabel4.ShowLine = false;
            this.embosedLabel4.ShowShadow = true;
            this.embosedLabel4.Size = new System.Drawing.Size(381, 18);
            this.embosedLabel4.TabIndex = 0;
            this.embosedLabel4.TabStop = false;
            this.embosedLabel4.Tag = "off";
            this.embosedLabel4.TextLeft = 0;
            this.embosedLabel4.TextLeftOnRectangle = 1;
            this.embosedLabel4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel4.TextTop = 0;
            this.embosedLabel4.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel4.Visible = false;
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel3.AutoHeight = 16;
            this.embosedLabel3.AutoScrollParent = false;
            this.embosedLabel3.AutoWidth = false;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.EnableHyphen = true;
            this.embosedLabel3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel3.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "Name your personal Gartelix Share site";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel3.LineThickness = 1;
            this.embosedLabel3.Location = new System.Drawing.Point(376, 324);
            this.embosedLabel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowLine = false;
            this.embosedLabel3.ShowShadow = true;
            this.embosedLabel3.Size = new System.Drawing.Size(338, 19);
            this.embosedLabel3.TabIndex = 0;
            this.embosedLabel3.TabStop = false;
            this.embosedLabel3.Tag = "off";
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 1;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel3.Visible = false;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.AutoHeight = 16;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.EnableHyphen = true;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "Password:";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(324, 102);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(83, 26);
            this.embosedLabel2.TabIndex = 0;
            this.embosedLabel2.TabStop = false;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 16;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.EnableHyphen = true;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "E-mail:";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(324, 71);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(83, 26);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.TabStop = false;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // CreateUserCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.Controls.Add(this.panel2);
            this.Name = "CreateUserCtrl";
            this.Size = new System.Drawing.Size(732, 336);
            this.VisibleChanged += new System.EventHandler(this.CreateUserCtrl_VisibleChanged);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
