/*
 * Runs a borderless dialog where the user either creates an account or signs in, and closes with
 * DialogResult.OK once the parent has loaded its data. The constructor picks the first screen:
 * when all three static cookie values are non-empty it prefills the sign-in control and sets
 * mAutoLogin, and the Load handler then starts a worker thread that marshals back to btnOK_Click.
 * btnOK_Click first makes sure consumer credentials exist (VerifyRegistrationStatus), then chooses
 * Login or SignUp by which child control is in mMiddlePanel. Those run chains of WebClientManager
 * requests (request tokens, credential check, access tokens, profile) and store the results in
 * ConfigManager.Instance. On success OnNotifyStatus is raised with a fixed sequence of step names,
 * each awaited while messages are pumped, and ShowStatus reports progress in the bottom bar.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Runtime.InteropServices;
using System.Net;
using System.ComponentModel;
using System.Diagnostics;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using Gartelix.Client.Gallery.CustomControls;
using Galvilix.BMU;

using Galvilix.DataClad;
using Galvilix.Utility;
using Galvilix.Utility.Helper;
using Galvilix.BMU.Configuration;

namespace Gartelix.Client.Gallery
{
    public partial class RegisterGalleryUser : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Chooses which indicator ShowStatus shows beside the status text: IconLoading shows the
        /// animated control, IconInfo shows the static info image, and IconError changes neither
        /// indicator and only sets the text.
        /// </summary>
        public enum StatusMessageIconType
        {
            IconLoading,
            IconInfo,
            IconError
        }

        #region OnNotifyStatus Event

        /// <summary>
        /// Event to notify status to parents
        /// </summary>
        public event NotifyStatusHandler OnNotifyStatus;

        #endregion

        #region OnVideoClicked Event

        /// <summary>
        /// Event to notify Video clicked message to parents
        /// </summary>
        public event LinkClickedEventHandler OnShowVideoClicked;

        #endregion

        //Cookies for Auto Login
        public static string sCookieEmail = string.Empty;
        /// <summary>
        /// These static values outlive any one dialog; the constructor reads all three to choose
        /// between the sign-in and sign-up screens, so they must be set before the form is
        /// constructed for automatic login to start.
        /// </summary>
        public static string sCookiePasswd = string.Empty;
        /// <summary>
        /// On the automatic path Login copies this value into ConfigManager.Instance.UserName
        /// instead of asking the server for the profile.
        /// </summary>
        public static string sCookieUser = string.Empty;

        /// <summary>
        /// Plain pass-through to the public static field, so writing through either name changes
        /// the same value; automatic login needs it to differ from string.Empty.
        /// </summary>
        public static string CookieEmail
        {
            get { return sCookieEmail; }
            set { sCookieEmail = value; }
        }

        /// <summary>
        /// The constructor copies this value straight into the sign-in control's password box,
        /// where Login reads it like typed input.
        /// </summary>
        public static string CookiePasswd
        {
            get { return sCookiePasswd; }
            set { sCookiePasswd = value; }
        }

        /// <summary>
        /// Used only on the automatic path; it is never sent to the server, only stored in
        /// ConfigManager after verification succeeds.
        /// </summary>
        public static string CookieUser
        {
            get { return sCookieUser; }
            set { sCookieUser = value; }
        }

        /// <summary>
        /// Both child controls are built once in the constructor and swapped in and out of
        /// mMiddlePanel by name; whichever one is currently in the panel decides whether
        /// btnOK_Click signs in or signs up.
        /// </summary>
        private CreateUserCtrl createUserCtrl;
        /// <summary>
        /// Its Name must stay "userLoginCtrl", because the switch handlers and btnOK_Click find it
        /// with RemoveByKey and ContainsKey.
        /// </summary>
        private UserLoginCtrl userLoginCtrl;
        /// <summary>
        /// Set by VerifyExistingAccount once a verification e-mail request succeeds or returns code
        /// 207; btnOK_Click then keeps its generic sign-in failure text from replacing the
        /// confirmation message.
        /// </summary>
        private bool mbEmailConfirmationFlag;
        /// <summary>
        /// True only between a constructor that found all three cookie values and the end of the
        /// first OK attempt; Login clears it on the automatic success path and btnOK_Click clears
        /// it after every attempt, so a failed automatic attempt falls back to the full manual
        /// verification.
        /// </summary>
        private bool mAutoLogin;

        object locker = new object();

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public RegisterGalleryUser()
        {
            // Create all the controls.
            this.InitializeComponent();

            // Replace the sample created in the Visual Designer
            this.createUserCtrl = new CreateUserCtrl(this);
            // Both controls take this form in their constructors and are created after
            // InitializeComponent, because they are placed into mMiddlePanel, which the designer
            // code creates.
            this.userLoginCtrl = new UserLoginCtrl(this);

            #region Hackfix for Issue BMIS-306

            // Clips the borderless window to a plain rectangle of the size it has right after
            // InitializeComponent, 732 by 477 pixels since the form has no border; the region is a
            // fixed object and does not follow later resizes.
            this.Region = new System.Drawing.Region
                (
                new Rectangle(0, 0, Width, Height)
                );

            #endregion

            // These names are the keys that RemoveByKey and ContainsKey look up later, so they
            // must match those string literals exactly.
            this.userLoginCtrl.Name = "userLoginCtrl";
            this.createUserCtrl.Name = "createUserCtrl";

            /// Subscribrd user registration click event
            this.userLoginCtrl.OnCreateUserClicked += new LinkClickedEventHandler(this.userLoginCtrl_OnCreateUserClicked);
            // Both controls report input validity through the same handler, which enables OK only
            // for the property name "Enable"; when they raise it is up to the controls.
            this.userLoginCtrl.OnInputValueChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Control_OnInputValueChanged);

            // The switching links run in both directions: the sign-up screen links to sign-in and
            // the sign-in screen links to account creation.
            this.createUserCtrl.OnSignInUserClicked += new LinkClickedEventHandler(this.createUserCtrl_OnSignInUserClicked);
            this.createUserCtrl.OnInputValueChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Control_OnInputValueChanged);
            // Only the sign-up control exposes the video link; the form forwards it to its own
            // OnShowVideoClicked subscribers.
            this.createUserCtrl.OnShowVideoClicked += createUserCtrl_OnShowVideoClicked;

            /// BMSS-4620 - Auto Login
            if ((CookiePasswd != string.Empty) && (CookieEmail != string.Empty) && (CookieUser != string.Empty))
            {
                // Prefilling the boxes means Login later reads the cookie values from the text
                // boxes exactly as if the user had typed them.
                userLoginCtrl.mTextEmail.Text = CookieEmail;
                userLoginCtrl.mTextPass.Text = CookiePasswd;
                // Each branch adds exactly one child to the middle panel, and the header label
                // text matches what the switch handlers set for the same screen.
                this.mMiddlePanel.Controls.Add(userLoginCtrl);
                /// Set the top label
                embosedLabel1.LabelText = "Login to Gartelix Share";
                /// Set Auto Login
                mAutoLogin = true;
            }
            else
            {
                // By default we're displaying the account creation screen.
                this.mMiddlePanel.Controls.Add(this.createUserCtrl);
                /// Set the top label
                embosedLabel1.LabelText = "Create a New Gartelix Share Account";
            }
        }

        /// <summary>
        /// Re-raises the child's video link event with this form as sender and the original
        /// arguments; with no subscribers the click is ignored.
        /// </summary>
        void createUserCtrl_OnShowVideoClicked(object sender, LinkClickedEventArgs e)
        {
            if (OnShowVideoClicked != null)
            {
                OnShowVideoClicked(this, e);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Status event handler
        /// </summary>
        /// <param name="message"></param>
        /// <param name="paramList"></param>
        /// <param name="current"></param>
        /// <param name="total"></param>
        public void OnSetStatusMessage(string message, object paramList, int current, int total)
        {
            // Invoke runs the delegate on the UI thread and blocks the caller until it finishes,
            // so progress callbacks from other threads update the bar one at a time and in order.
            this.Invoke((MethodInvoker)delegate
                            {
                                // Maximum is assigned before Value so that the new current value
                                // is checked against the new range rather than the old one.
                                if (this.progressBar1.Maximum != total)
                                {
                                    progressBar1.Maximum = total;
                                }
                                // A current value above the maximum is skipped rather than
                                // clamped, leaving the bar where it was; for example total 10 with
                                // current 12 changes only the text.
                                if (current <= this.progressBar1.Maximum)
                                {
                                    progressBar1.Value = current;
                                }
                                // Every progress callback also shows its message with the animated
                                // icon; ShowStatus pumps messages so the change paints at once.
                                ShowStatus(message, true, StatusMessageIconType.IconLoading);
                            });
        }

        #endregion

        #region Private Methods

        #region Move Window Methods

        /// <summary>
        /// Lets the borderless form be dragged: releasing mouse capture and sending the Win32
        /// WM_NCLBUTTONDOWN message with HTCAPTION makes Windows treat the press as a click on a
        /// title bar and run its own move loop.
        /// </summary>
        private void MoveWindow()
        {
            // Capture is released first because the control that received the mouse press holds
            // it; the caption message would otherwise not start a move.
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, Win32Util.WM_NCLBUTTONDOWN, Win32Util.HTCAPTION, 0);
        }

        #endregion

        /// <summary>
        /// Runs on the worker thread started by the Load handler, where InvokeRequired is true, so
        /// the click handler runs on the UI thread through Invoke and the worker blocks until the
        /// whole sign-in sequence has finished.
        /// </summary>
        private void AutoLogin()
        {
            MethodInvoker mi = null;
            if (this.InvokeRequired)
            {
                if (mi == null)
                {
                    mi = delegate
                    {
                        this.btnOK_Click(this, new EventArgs());
                    };
                }
                this.Invoke(mi);
            }
            else
            {
                // Direct path for a caller already on the UI thread; the handler then runs
                // synchronously inside that call.
                this.btnOK_Click(this, new EventArgs());
            }
        }

        /// <summary>
        /// Load event hanlder of form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegisterGalleryUser_Load(object sender, EventArgs e)
        {
            /// Auto Login
            if (mAutoLogin)
            {
                // Load returns without waiting for the sign-in; the marshalled call runs when the
                // UI thread next processes messages, and all network work still happens on the UI
                // thread.
                ThreadStart ts = new ThreadStart(this.AutoLogin);
                Thread t = new Thread(ts);
                // The thread is not marked as background, so it keeps the process alive until its
                // Invoke call returns.
                t.Name = "AutoLogin";
                t.Start();
            }

            // Initial focus goes to Quit; Enter is still routed to OK by ProcessCmdKey whenever OK
            // is enabled.
            btnQuit.Select();
        }

        /// <summary>
        /// Input Validate control validation event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_OnInputValueChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Validity is signalled by the property name, not by a value: exactly "Enable" turns
            // OK on, and any other name, including null, turns it off.
            if (e.PropertyName == "Enable")
            {
                this.btnOK.Enabled = true;
            }
            else
            {
                this.btnOK.Enabled = false;
            }
        }

        /// <summary>
        /// Sign In user
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void createUserCtrl_OnSignInUserClicked(object sender, LinkClickedEventArgs e)
        {
            // The swap is wrapped so that a failure while moving controls is logged instead of
            // escaping the link event.
            try
            {
                /// Set the top label
                embosedLabel1.LabelText = "Login to Gartelix Share";

                // Removal relies on the Name set in the constructor; if no control with that key
                // is present, RemoveByKey does nothing.
                this.mMiddlePanel.Controls.RemoveByKey("createUserCtrl");
                // With bShow false and IconInfo both indicators end up hidden, and the empty text
                // clears any message left from the sign-up screen.
                ShowStatus(string.Empty, false, StatusMessageIconType.IconInfo);

                // The control is enabled before it is added back so its fields accept input as
                // soon as it appears.
                this.userLoginCtrl.Enabled = true;
                this.mMiddlePanel.Controls.Add(this.userLoginCtrl);

                this.userLoginCtrl.Focus();
                // Runs the control's own check of its current input on showing it, since the
                // fields may already hold text from the constructor or an earlier visit.
                this.userLoginCtrl.ValidateInput();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Create user event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void userLoginCtrl_OnCreateUserClicked(object sender, LinkClickedEventArgs e)
        {
            // Same structure as the opposite switch; any failure is logged and the current screen
            // stays as it was at the point of failure.
            try
            {
                /// Set the top label
                embosedLabel1.LabelText = "Create a New Gartelix Share Account";

                // Unlike the switch to sign-in, this one leaves the status text and icons as they
                // were.
                this.mMiddlePanel.Controls.RemoveByKey("userLoginCtrl");

                this.createUserCtrl.Enabled = true;
                this.mMiddlePanel.Controls.Add(this.createUserCtrl);

                // Puts the caret in the e-mail box, whereas the switch to sign-in focuses the
                // whole container.
                this.createUserCtrl.mTextEmail.Select();
                this.createUserCtrl.ValidateInput();
            }
            catch (Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        #region BMU Controls Handlers
        /// <summary>
        /// OK button event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            #region Issue(s) Associated with Bug Fix on Issue-> (BMIS-419) & (BMIS-299)
            // Both buttons are disabled for the whole attempt and re-enabled after the try, so
            // they return even when an exception is caught; while disabled, clicks and the Enter
            // path in ProcessCmdKey cannot start a second attempt during the DoEvents calls below.
            this.btnOK.Enabled = false;
            this.btnQuit.Enabled = false;
            #endregion
            try
            {
            // Consumer credentials must exist before any account request, so this check runs on
            // every OK, including the automatic one.
            this.ShowStatus("Verifying Registration Status...", true, StatusMessageIconType.IconLoading);
            if (!VerifyRegistrationStatus())
            {
                // Without consumer credentials neither sign-in nor sign-up is tried; the
                // maintenance dialog is modal to this form and the user can press OK again
                // afterwards.
                ShowStatus("Registering application failed.. Please try again after few minutes.", true, StatusMessageIconType.IconInfo);
                MaintenanceMessage mm = new MaintenanceMessage();
                mm.ShowDialog(this);
            }
            else if (this.mMiddlePanel.Controls.ContainsKey("userLoginCtrl"))
            {
                // The screen in the middle panel decides the action: the sign-in control leads to
                // Login, the sign-up control to SignUp, and with neither present only the
                // registration check runs.
                Cursor.Current = Cursors.WaitCursor;
                // Fields are locked while Login runs and unlocked at the end of this branch once
                // it returns.
                this.userLoginCtrl.EnableFields(false);
                ShowStatus("Signing In...", true, StatusMessageIconType.IconLoading);
                // Login returns true only after credentials were verified and access tokens
                // obtained; only then is the parent told to run its loading steps.
                if (Login())
                {
                    if (OnNotifyStatus != null)
                    {
                        // Each step raises OnNotifyStatus asynchronously with a fixed step name,
                        // no parameters and zero counts; BeginInvoke needs a delegate with a
                        // single target, so only one subscriber may be attached, and the handler
                        // runs on a thread-pool thread.
                        IAsyncResult res1 = OnNotifyStatus.BeginInvoke("shareactivities", null, 0, 0, null, null);
                        do
                        {
                            // The loop sleeps before it checks completion and pumps messages
                            // between checks, so the form keeps repainting and can service Invoke
                            // calls such as OnSetStatusMessage from the handler's thread; each
                            // step therefore takes at least one second even if the handler returns
                            // at once.
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        // EndInvoke completes the asynchronous call and rethrows any exception
                        // from the handler here, on the UI thread. The catch at the end of this
                        // method logs it.
                        OnNotifyStatus.EndInvoke(res1);

                        // Steps run strictly one after another: each BeginInvoke starts only after
                        // the previous EndInvoke, so the handler sees shareactivities, loadcache,
                        // ownshares, invitedshares and populateshares in that order.
                        ShowStatus("Loading Local Cache...", true, StatusMessageIconType.IconLoading);
                        // clear sharecircleview and rebuild cache
                        res1 = OnNotifyStatus.BeginInvoke("loadcache", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        ShowStatus("Downloading Published sharing circles...", true, StatusMessageIconType.IconLoading);
                        // The step name string is the only thing that tells steps apart, so the
                        // parent's handler must recognise these exact literals.
                        res1 = OnNotifyStatus.BeginInvoke("ownshares", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        ShowStatus("Downloading sharing circles invited to...", true, StatusMessageIconType.IconLoading);
                        res1 = OnNotifyStatus.BeginInvoke("invitedshares", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        // This is the fifth step on the sign-in path; at one second minimum each,
                        // a successful sign-in keeps the dialog open for at least five seconds.
                        ShowStatus("Populating sharing circles...", true, StatusMessageIconType.IconLoading);
                        res1 = OnNotifyStatus.BeginInvoke("populateshares", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);
                    }
                    // bShow false hides the animated icon while the text changes; setting
                    // DialogResult closes a dialog shown with ShowDialog once this handler
                    // returns.
                    ShowStatus("Done...", false, StatusMessageIconType.IconLoading);
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // After a confirmation e-mail was requested, the message from
                    // VerifyExistingAccount stays in place; otherwise this generic text replaces
                    // whatever status Login or its helpers left.
                    if (mbEmailConfirmationFlag == false)
                    {
                        ShowStatus("Failed to Sign In.. Please try again after few minutes.", true, StatusMessageIconType.IconInfo);
                    }
                }
                this.userLoginCtrl.EnableFields(true);
                Cursor.Current = Cursors.Default;
            }
            else if (this.mMiddlePanel.Controls.ContainsKey("createUserCtrl"))
            {
                // Sign-up branch: same lock, run, unlock pattern as sign-in, with SignUp in place
                // of Login.
                Cursor.Current = Cursors.WaitCursor;
                this.createUserCtrl.EnableFields(false);
                ShowStatus("Creating new account...", true, StatusMessageIconType.IconLoading);
                // On success SignUp has already stored the typed e-mail, user name and first and
                // last names in ConfigManager.
                if (SignUp())
                {
                    if (OnNotifyStatus != null)
                    {
                        // The sign-up path runs six parent steps, one more than sign-in: after
                        // populateshares it also sends initsync.
                        IAsyncResult res1 = OnNotifyStatus.BeginInvoke("shareactivities", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        // The success message is painted and then held for one second before the
                        // cache step replaces it.
                        ShowStatus("Account created successfully.", true, StatusMessageIconType.IconInfo);
                        Application.DoEvents();

                        System.Threading.Thread.Sleep(1000);

                        ShowStatus("Creating Local Cache...", true, StatusMessageIconType.IconLoading);

                        res1 = OnNotifyStatus.BeginInvoke("loadcache", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        // No status text is set for ownshares, populateshares or initsync on this
                        // path, so the previous message stays visible during those steps.
                        res1 = OnNotifyStatus.BeginInvoke("ownshares", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        ShowStatus("Downloading sharing circles invited to...", true, StatusMessageIconType.IconLoading);
                        res1 = OnNotifyStatus.BeginInvoke("invitedshares", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        res1 = OnNotifyStatus.BeginInvoke("populateshares", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res1.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res1);

                        // initsync uses its own result variable but the same wait pattern; with
                        // six steps and the extra one-second pause, a successful sign-up keeps the
                        // dialog open for at least seven seconds.
                        IAsyncResult res7 = OnNotifyStatus.BeginInvoke("initsync", null, 0, 0, null, null);
                        do
                        {
                            System.Threading.Thread.Sleep(1000);
                            Application.DoEvents();
                        } while (res7.IsCompleted == false);
                        OnNotifyStatus.EndInvoke(res7);
                    }
                    ShowStatus("Done...", false, StatusMessageIconType.IconLoading);
                    this.DialogResult = DialogResult.OK;
                }
                this.createUserCtrl.EnableFields(true);
                Cursor.Current = Cursors.Default;
            }
            }
            catch (Exception ex)
            {
                // An exception from the checks, the network helpers or a handler exception
                // re-thrown by EndInvoke ends the attempt here; the lines after the catch still
                // run.
                DBG.ERROR("RegisterUser::btnOK_Click" + ex.ToString());
            }
            // Cleared after every attempt, success or failure, so later OK presses go through full
            // credential verification instead of the automatic shortcut.
            mAutoLogin = false;

            #region Issue(s) Associated with Bug Fix on Issue-> (BMIS-419) & (BMIS-299)
            // Re-enabled after every attempt; after a success the dialog is closing anyway once
            // the handler returns.
            this.btnOK.Enabled = true;
            this.btnQuit.Enabled = true;
            #endregion
        }

        /// <summary>
        /// Quit button event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            // Hiding first removes the window at once; the result seen by the caller is Cancel,
            // and Close ends the dialog whether it was shown modally or not.
            this.Hide();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region UI flipping

        /// <summary>
        /// Show status user controls
        /// </summary>
        /// <param name="text"></param>
        /// <param name="bShow"></param>
        /// <param name="iconType"></param>
        public void ShowStatus(string text, bool bShow, StatusMessageIconType iconType)
        {
            // Both indicators sit at the same spot left of the text (10,31 in the bottom panel);
            // for IconLoading and IconInfo the other indicator is hidden and bShow controls only
            // the chosen one.
            switch (iconType)
            {
                case StatusMessageIconType.IconLoading:
                    this.mStatusImage.Visible = false;
                    this.mAnimateImage.Visible = bShow;
                    break;
                case StatusMessageIconType.IconInfo:
                    this.mAnimateImage.Visible = false;
                    this.mStatusImage.Visible = bShow;
                    // The info image is reassigned on each call, replacing the image the designer
                    // set.
                    this.mStatusImage.Image = Resource.infoIcon;
                    break;
                // IconError touches neither indicator, so whichever one was visible stays visible
                // while the text changes.
                case StatusMessageIconType.IconError:
                    break;
            }
            // The text is set for every icon type, and an empty string clears the status line.
            this.mStatusCtrl.LabelText = text;
            // Callers go on with blocking network calls on the UI thread, so DoEvents is what
            // makes the new text and icon paint now; it also processes any queued input, and
            // btnOK_Click keeps both buttons disabled during that time.
            Application.DoEvents();
        }

        #endregion

        #region Account Login/Signup

        /// <summary>
        /// function for accessing the account
        /// </summary>
        /// <returns></returns>
        private bool Login()
        {
            bool bRet = false;

            #region Issue(s) Associated with Bug Fix on Issue-> (BMIS-419) & (BMIS-299)
            // Login never re-enables OK; that happens at the end of btnOK_Click.
            this.btnOK.Enabled = false;
            #endregion

            try
            {
                // The e-mail box text is what gets passed as the user name; on the automatic path
                // both boxes hold the cookie values copied in the constructor.
                string username = this.userLoginCtrl.mTextEmail.Text;
                string password = this.userLoginCtrl.mTextPass.Text;

                // Empty fields show their message and return false before any network request.
                if (string.IsNullOrEmpty(username))
                {
                    ShowStatus("E-Mail Address is empty. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }
                if (string.IsNullOrEmpty(password))
                {
                    ShowStatus("Password is empty. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }

                // VerifyExistingAccount returns true only after access tokens were generated; with
                // an access token already in ConfigManager it returns false without contacting the
                // server.
                if (VerifyExistingAccount(username, password))
                {
                    // The automatic path takes e-mail and user name from the cookie values, skips
                    // the profile request and clears mAutoLogin so any further attempt goes the
                    // full way.
                    if (mAutoLogin)
                    {
                        /// mAutoLogin
                        ConfigManager.Instance.ClientEmail = CookieEmail;
                        ConfigManager.Instance.UserName = CookieUser;
                        bRet = true;
                        mAutoLogin = false;
                    }
                    else
                    {
                        /// BMSS-4620 - Get First name, Last name, E-Mail from server during login
                        string strResponse = string.Empty;
                        // The profile is requested for ConfigManager.Instance.UserName, which
                        // VerifyExistingAccount set from the server's answer or the account the
                        // user picked, not for the typed e-mail text.
                        using (WebClientManager client = new WebClientManager())
                        {
                            // Each request here uses a fresh client with a 60 000 ms initial
                            // timeout (60 * 1000) and passes 3 as its last argument; every other
                            // request in this class follows the same pattern.
                            client.IsTimoutIncreased = true;
                            client.SetInitialTimeout(60 * 1000);
                            strResponse = client.DoGetUserInformationFromServer(ConfigManager.Instance.UserName, 3);
                        }
                        // Whatever the profile request returns, including the code 202 warning,
                        // Login reports success below, because the account and tokens were already
                        // verified.
                        ResponseParser response = new ResponseParser(strResponse);
                        if (response != null)
                        {
                            // On a valid status the first and last names are stored first, then
                            // the e-mail list as one string.
                            if (response.isValidStatus())
                            {
                                try
                                {
                                    ConfigManager.Instance.FirstName = response.getUserFirstName();
                                    ConfigManager.Instance.LastName = response.getUserLastName();
                                    string[] emails = response.getEmails();
                                    // A single address is stored as is; otherwise addresses are
                                    // joined with commas and no spaces, so "a" and "b" become
                                    // "a,b", an empty array stores an empty string, and a null
                                    // array throws into the catch below after the names are
                                    // already stored.
                                    if (emails.Length == 1)
                                    {
                                        ConfigManager.Instance.ClientEmail = emails[0];
                                    }
                                    else
                                    {
                                        string strEmails = string.Empty;
                                        for (int i = 0; i < emails.Length; i++)
                                        {
                                            strEmails += emails[i];
                                            // The separator is added after every element but the
                                            // last, so three addresses produce exactly two commas.
                                            if (i < emails.Length - 1)
                                            {
                                                strEmails += ",";
                                            }
                                        }
                                        ConfigManager.Instance.ClientEmail = strEmails; //BMIS-453: all emails saved with a comma delimiter (no space)
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure while reading the profile is logged but does not
                                    // fail the login.
                                    DBG.ERROR(ex.ToString());
                                }
                            }
                            else if (response.getCode() == "202")
                            {
                                // Code 202 from the profile request shows a warning with the
                                // server's message and the configured password reset address;
                                // choosing OK opens that address with the shell's default handler.
                                string message = string.Format("{0}.\n\n Please make sure that your username and password are correct.\n\n If this problem persists, \n\nClicking \"OK\" will take you to {1} to reset your account information.", response.getMessage(),
                                                                AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 400));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                        }
                        /// End BMSS-4620 - Get First name, Last name, E-Mail from server during login
                        bRet = true;
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions from any helper end here with false; the empty-field returns leave
                // earlier and never reach this catch.
                DBG.ERROR("RegisterUser::Login" + ex.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// Process the Enter key on the registration screen
        /// Reference - BMIS-5116 - Pressing enter when registering triggers the OK button
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only key-down messages are examined; holding Enter repeats key-down messages, but OK
            // is disabled during each attempt, so repeats during an attempt do nothing.
            if (msg.Msg == (int)Win32Messages.WM_KEYDOWN)
            {
                // keyData includes modifier flags, so only a plain Enter matches; Shift+Enter or
                // Ctrl+Enter go to the base handling.
                if (keyData == Keys.Enter)
                {
                    // The call is direct, so Enter triggers OK even while focus is in a text box,
                    // but only while the button is enabled.
                    if (this.btnOK.Enabled == true)
                    {
                        this.btnOK_Click(this, new EventArgs());
                    }
                    // Returning false marks the key as not handled here, so the focused control
                    // still receives Enter whether or not OK ran.
                    return false;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Verify that the client is registered with us.
        /// </summary>
        /// <returns></returns>
        private bool VerifyRegistrationStatus()
        {
            // Returns true when consumer credentials are stored or were just obtained; the network
            // is used only when they are missing.
            bool bRet = false;

            // Both the key and the secret must be non-empty to count as registered; with either
            // one missing, both are cleared and the client registers again, so a half-set pair is
            // never kept.
            if (!string.IsNullOrEmpty(ConfigManager.Instance.ConsumerKey) && !string.IsNullOrEmpty(ConfigManager.Instance.ConsumerSecret))
            {
                /// if ConsumerKey and ConsumerSecret is available, then registration has already done. So no need to register the consumer.
                bRet = true;
            }
            else
            {
                // Clearing both first means that if registration fails or throws, no old value is
                // left behind.
                ConfigManager.Instance.ConsumerKey = string.Empty;
                ConfigManager.Instance.ConsumerSecret = string.Empty;

                /// if customer key and consumer secret is empty, then registration for this customer is not done. So register the consumer.

                try
                {
                    string strResponse = string.Empty;

                    using (WebClientManager client = new WebClientManager())
                    {
                        client.IsTimoutIncreased = true;
                        client.SetInitialTimeout(60 * 1000);
                        // Registration request; no user input is involved, only the shared client
                        // settings inside WebClientManager.
                        strResponse = client.DoRegisterClient(3);
                    }

                    ResponseParser response = new ResponseParser(strResponse);
                    // Any invalid status or exception leaves both values empty and returns false,
                    // which makes btnOK_Click show the maintenance dialog.
                    if (response != null && response.isValidStatus())
                    {
                        ConfigManager.Instance.ConsumerKey = response.getConsumerKey();
                        ConfigManager.Instance.ConsumerSecret = response.getConsumerSecret();
                        DBG.INFO("Consumer key and consumer secret received.");
                        bRet = true;
                    }
                    else
                    {
                        DBG.ERROR("DoDisplayConfigUI - Unable to register client.");
                    }
                }
                catch (Exception ex)
                {
                    DBG.ERROR(ex.ToString());
                }
            }
            return bRet;
        }

        /// <summary>
        /// Create a New Account
        /// </summary>
        /// <returns></returns>
        private bool SignUp()
        {
            // Returns true only when every field check passes and CreateNewAccount succeeds; each
            // failed check leaves its own message in the status line.
            bool bRet = false;

            #region Issue(s) Associated with Bug Fix on Issue-> (BMIS-419) & (BMIS-299)
            this.btnOK.Enabled = false;
            #endregion

            try
            {
                // All six fields are read up front; first and last name may be empty and are
                // passed on as they are.
                string email = this.createUserCtrl.mTextEmail.Text;
                string username = this.createUserCtrl.mUserName.Text;
                string password = this.createUserCtrl.mTextPass.Text;
                string confirm = this.createUserCtrl.mTextConfirm.Text;
                //BMIS-453 should be optional
                string firstname = this.createUserCtrl.mTextFirst.Text;
                string lastname = this.createUserCtrl.mTextLast.Text;

                // Checks run in this order and stop at the first failure: e-mail empty, user name
                // empty, user name shorter than 4, password shorter than 6, password or
                // confirmation empty, mismatch, then e-mail format.
                if (string.IsNullOrEmpty(email))
                {
                    ShowStatus("E-mail address is empty. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }
                if (string.IsNullOrEmpty(username))
                {
                    ShowStatus("Username is empty. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }
                // For example the user name "abc" fails here with 3 < 4, while "abcd" passes.
                if (username.Length < 4)
                {
                    ShowStatus("Username should have at least 4 characters. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }
                // An empty password reaches this check first and gets the too-short message, since
                // 0 < 6.
                if (password.Length < 6)
                {
                    ShowStatus("Password should have at least 6 characters. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }
                if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(confirm))
                {
                    ShowStatus("Your password is empty. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }
                // The comparison is ordinal and case-sensitive, so "Secret1" and "secret1" do not
                // match.
                if (password != confirm)
                {
                    ShowStatus("Your password does not match. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }

                // Format validation is delegated to ValidateEmail.isValid and runs last, after the
                // password checks.
                if (!Galvilix.Utility.ValidateEmail.isValid(email))
                {
                    ShowStatus("Your E-mail format is incorrect. Please try again.", true, StatusMessageIconType.IconInfo);
                    return false;
                }

                //Create the account
                //BMIS-453 Send first and last name as Optional parameters to register
                bool isAccountCreated = this.CreateNewAccount(email, username, firstname, lastname, password, true);

                // On success the typed values, not any server answer, become the stored identity,
                // including empty first or last names.
                if (isAccountCreated)
                {
                    ConfigManager.Instance.ClientEmail = email;
                    ConfigManager.Instance.UserName = username;
                    ConfigManager.Instance.FirstName = firstname;
                    ConfigManager.Instance.LastName = lastname;

                    ShowStatus(string.Format("Your account has been created.", username), true, StatusMessageIconType.IconInfo);
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from CreateNewAccount or the ConfigManager writes turn into false;
                // validation failures return before reaching this catch.
                bRet = false;
                DBG.ERROR("RegisterUser::SignUp" + ex.ToString());
            }
            return bRet;
        }

        /// <summary>
        /// BMIS-5531 - BMOM1 login does not work after SSL log on failure Moved authentication logic from CreateUserCtrl
        /// And moved functions to RegisterGalleryUser
        /// </summary>
        /// <param name="email"></param>
        /// <param name="userName"></param>
        /// <param name="firstName"></param>
        /// <param name="lastName"></param>
        /// <param name="password"></param>
        /// <param name="bNewUser"></param>
        /// <returns></returns>
        private bool CreateNewAccount(string email, string userName, string firstName, string lastName, string password, bool bNewUser)
        {
            #region Create New Account

            // Sends one create-user request and maps the server's result code to an outcome; only
            // a valid status or code 201 goes on to VerifyNewUserAccount, and that call's result
            // becomes the return value.
            bool bRet = false;
            string strResponse = string.Empty;
            // bNewUser is passed through unchanged to DoCreateNewUser; SignUp passes true.
            using (WebClientManager client = new WebClientManager())
            {
                client.IsTimoutIncreased = true;
                client.SetInitialTimeout(60 * 1000);

                // BMIS-453 First and last name are optional parameters
                strResponse = client.DoCreateNewUser(userName, firstName, lastName, email, password, bNewUser, 3);
            }
            ResponseParser response = new ResponseParser(strResponse);
            if (response != null)
            {
                // After a valid status, VerifyNewUserAccount fetches the tokens for the new
                // account with the same user name and password.
                if (response.isValidStatus())
                {
                    // Success
                    DBG.INFO("VerifyNewUserAccount: " + userName);

                    // Verify the new account, get Authorizition code for next calls
                    bRet = VerifyNewUserAccount(userName, password);
                }
                else if (response.getCode() == "217")
                {
                    // "Display video streaming"
                    DBG.ERROR("CreateNewAccount: " + strResponse);
                    // Code 217 puts the server's message in quotes before the retry hint, so a
                    // message X shows as "X". Please try again.
                    ShowStatus(String.Format("\"{0}\". Please try again.", response.getMessage()), true, StatusMessageIconType.IconInfo);
                    bRet = false;
                }
                else if (response.getCode() == "204")
                {
                    // deletedUser
                    DBG.ERROR("CreateNewAccount: " + strResponse);
                }
                else if (response.getCode() == "211")
                {
                    // E-mail username
                    ShowStatus(string.Format("E-mail: {0} is already taken by an exisiting user. Please try a different E-mail.", email), true, StatusMessageIconType.IconInfo);
                    // Code 211 echoes the typed e-mail in the message and fails the sign-up.
                    bRet = false;
                }
                else if (response.getCode() == "201")
                {
                    // Unknown error
                    DBG.ERROR("CreateNewAccount: " + strResponse);
                    // Code 201 is logged as an error yet still tries verification with the same
                    // credentials, so sign-up can succeed on this code.
                    bRet = VerifyNewUserAccount(userName, password);
                }
                else if (response.getCode() == "28")
                {
                    // Failed
                    ShowStatus(string.Format("Authentication failed for {0}", email), true, StatusMessageIconType.IconInfo);
                    // Code 28 names the typed e-mail in its message rather than showing any server
                    // text.
                    bRet = false;
                }
                else if (response.getCode() == "219")
                {
                    // "Please register before trying to login to Gartelix Connect."
                    ShowStatus(string.Format("{0}", response.getMessage()), true, StatusMessageIconType.IconInfo);
                    // Codes 219 and 61 both show the server's message unchanged and fail the
                    // sign-up.
                    bRet = false;
                }
                else if (response.getCode() == "61")
                {
                    // "Slow down the request, there are too many request being sent from this client.  Please try again later!"
                    ShowStatus(string.Format("{0}", response.getMessage()), true, StatusMessageIconType.IconInfo);
                    bRet = false;
                }
                else
                {
                    // Any other code shows the server's message if there is one; with no message
                    // the maintenance dialog opens without an owner window, unlike the one in
                    // btnOK_Click.
                    string message = response.getMessage();
                    if (!string.IsNullOrEmpty(message))
                    {
                        //Message from Server w/ Error Code
                        ShowStatus(message, true, StatusMessageIconType.IconInfo);
                    }
                    else
                    {
                        MaintenanceMessage mm = new MaintenanceMessage();
                        mm.ShowDialog();
                    }
                }
            }

            // Every branch except a valid status and code 201 leaves the result false.
            return bRet;
            #endregion
        }

        /// <summary>
        /// BMIS-5531 - BMOM1 login does not work after SSL log on failure Moved authentication logic from CreateUserCtrl
        /// And moved functions to RegisterGalleryUser
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        private bool VerifyExistingAccount(string userName, string password)
        {
            // Makes up to four requests in order: request tokens, a credential check that resolves
            // the user name (skipped on automatic login), user name verification bound to the
            // request token, and access token generation; only the last one's success returns
            // true.
            bool bRet = false;
            string strResponse = string.Empty;

            // Filled by DoGenerateRequestTokens and reused by both the verification and the access
            // token exchange, so all three calls belong to one token pair.
            string requestToken = string.Empty;
            string requestTokenSecret = string.Empty;

            // Gate for the second half: set only when the server accepted the credentials, when
            // the user picked one of several accounts, or on automatic login.
            bool bVerificationContinue = false;
            // An empty user name sends nothing and returns false.
            if (userName.Length > 0 && string.IsNullOrEmpty(ConfigManager.Instance.AccessToken))
            {
                //Generate Request tokens. But if access token is available that mean this user is already logged, So no need to verify */
                bool success = false;
                using (WebClientManager client = new WebClientManager())
                {
                    client.IsTimoutIncreased = true;
                    client.SetInitialTimeout(60 * 1000);
                    // Request tokens come back through out parameters; the boolean is the only
                    // sign of success.
                    success = client.DoGenerateRequestTokens(out requestToken, out requestTokenSecret, 3);
                }

                if (success)
                {
                    DBG.INFO("Request tokens generated.");

                    // The automatic path skips the credential check and continues straight to user
                    // name verification.
                    if (!mAutoLogin)
                    {
                        //authorise using post method
                        strResponse = string.Empty;
                        using (WebClientManager client = new WebClientManager())
                        {
                            client.IsTimoutIncreased = true;
                            client.SetInitialTimeout(60 * 1000);
                            // The credential check receives userName, which Login takes from the
                            // e-mail box.
                            strResponse = client.DoVerifyLogin("POST", userName, password, 3);
                        }

                        ResponseParser response = new ResponseParser(strResponse);
                        {
                            string usrName = string.Empty;
                            // On success the server's user name is stored in ConfigManager; the
                            // later DoVerifyUsername call still sends the original userName
                            // argument, not this stored name.
                            if (response != null && response.isValidStatus())
                            {
                                DBG.INFO("VerifyExistingUserAccount" + response.getMessage());

                                usrName = response.getUserName();
                                ConfigManager.Instance.UserName = usrName;
                                bVerificationContinue = true;
                            }
                            /*Provider module & GEWI0008728 - To forgot password and username
                              to find out the URL provided by server  */
                            else if (response.getCode() == "201" || response.getCode() == "200")
                            {
                                // Codes 201 and 200 stop the attempt with a warning that offers
                                // the configured reset address; choosing OK opens it with the
                                // shell's default handler.
                                string strMessage = string.Format("{0}.\n\nPlease make sure that your username and password are correct.\n\nIf this problem persists, \n\nClicking \"OK\" will take you to {1} to reset your account information.", response.getMessage(),
                                AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Failed", strMessage, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 300));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                            else if (response.getCode() == "214")
                            {
                                // Code 214 appends an offer to the server's message; confirming
                                // sends a verification request for the address in the sign-in
                                // e-mail box.
                                string strMessage = response.getMessage() + " Would you like us to send you the verification link to this E-Mail ?";
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "E-Mail Address confirmation required", strMessage, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 175));
                                if (result == DialogResult.OK)
                                {
                                    using (WebClientManager client = new WebClientManager())
                                    {
                                        client.IsTimoutIncreased = true;
                                        client.SetInitialTimeout(60 * 1000);
                                        string strResult = client.DoSendConfirmation(userLoginCtrl.mTextEmail.Text, 3);
                                        ResponseParser response1 = new ResponseParser(strResult);
                                        // Success or code 207 both set the confirmation flag and
                                        // show a message; any other answer leaves both unchanged,
                                        // and verification stops either way because the gate stays
                                        // false.
                                        if (response1.isValidStatus() == true)
                                        {
                                            mbEmailConfirmationFlag = true;
                                            ShowStatus("A verification E-mail has been sent. Please verify it and then try to login again.", true, StatusMessageIconType.IconInfo);
                                        }
                                        else if (response1.getCode() == "207")
                                        {
                                            mbEmailConfirmationFlag = true;
                                            ShowStatus(response1.getMessage(), true, StatusMessageIconType.IconInfo);
                                        }
                                    }
                                }
                            }
                            else if (response.getCode() == "218")
                            {
                                // Multiple user account exists with the provided e-mail id
                                string[] cArray = response.getUserNames();
                                // Code 218 lists several accounts; a null list ends the attempt,
                                // otherwise the user picks one in a modal dialog.
                                if (cArray != null)
                                {
                                    UserAccountsDlg dlg = new UserAccountsDlg(cArray);
                                    DialogResult dlgResult = dlg.ShowDialog();
                                    if (dlgResult == DialogResult.OK)
                                    {
                                        // Only OK with a non-empty choice continues; the chosen
                                        // name goes into ConfigManager while the original userName
                                        // is still what DoVerifyUsername receives.
                                        usrName = dlg.mUser;
                                        if (!string.IsNullOrEmpty(usrName))
                                        {
                                            ConfigManager.Instance.UserName = usrName;
                                            bVerificationContinue = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //AutoLogin
                        bVerificationContinue = true;
                    }

                    // Reached after request tokens were generated; without the gate the method
                    // logs and returns false.
                    if (bVerificationContinue)
                    {
                        // Verify the current user
                        strResponse = string.Empty;
                        using (WebClientManager client = new WebClientManager())
                        {
                            client.IsTimoutIncreased = true;
                            client.SetInitialTimeout(60 * 1000);
                            // Verification is bound to the request token from the first step, and
                            // mAutoLogin is passed on as the final argument.
                            strResponse = client.DoVerifyUsername("POST", userName, password, requestToken, 3, mAutoLogin);
                        }
                        ResponseParser response = new ResponseParser(strResponse);
                        if (response != null)
                        {
                            // BMIS-740 only -consider "Successful" message
                            if (response.isValidStatus())
                            {
                                DBG.INFO("User Verified");
                                bool bTokensGenerated = false;

                                using (WebClientManager client = new WebClientManager())
                                {
                                    client.IsTimoutIncreased = true;
                                    client.SetInitialTimeout(60 * 1000);
                                    // Exchanges the request token and secret for access tokens;
                                    // only this result can make the method return true.
                                    bTokensGenerated = client.DoGenerateAccessTokens(requestToken, requestTokenSecret, 3);
                                }
                                if (bTokensGenerated)
                                {
                                    DBG.INFO("Access tokens generated.");

                                    bRet = true;
                                }
                                else
                                {
                                    DBG.INFO("GenerateAccessToken - failed");
                                    // Access token failure after a successful verification shows
                                    // the maintenance dialog and returns false.
                                    MaintenanceMessage mm = new MaintenanceMessage();
                                    mm.ShowDialog();
                                }
                            }
                            else if (response.getCode() == "201" || response.getCode() == "200")
                            {
                                /*Provider module & GEWI0008728 -> Login failed, To save the time and
                                  if the user enter the wrong password(s), to  display the URL from
                                  the server explaining how to reset. */
                                string Message = string.Format("{0}.\n\n Please make sure that your username and password are correct.\n\n If this problem persists, \n\nClicking \"OK\" will take you to {1} to reset your account information.", response.getMessage(),
                                                    AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                // Same reset prompt as after the credential check, this time for
                                // codes 201 and 200 from the verification step.
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", Message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 400));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                            else
                            {
                                // Any other verification code is only logged with no message to
                                // the user; btnOK_Click then shows its generic failure text.
                                DBG.ERROR("VerifyLogin() " + response.getMessage());
                            }
                        }
                    }
                    else
                    {
                        // Issue fixed: - BMSS-14345-BMOM1 login does not work after SSL log on failure
                        DBG.ERROR("Registration failed before Authorization");
                    }
                }
                else
                {
                    // BMSS-10653 - BMC Provider module - > Login failed, if any Maintenance or Network issue, then display the MaintenanceMessage Dialog.
                    MaintenanceMessage mm = new MaintenanceMessage();
                    // Request token failure shows the maintenance dialog, and no credential is
                    // sent.
                    mm.ShowDialog();
                }
            }
            return bRet;
        }

        /// <summary>
        /// With no stored access token it runs request tokens, user name verification and access
        /// tokens like VerifyExistingAccount but without the credential check; with a stored token
        /// it verifies against that token and then fetches the profile.
        /// </summary>
        private bool VerifyNewUserAccount(string userName, string password)
        {
            bool bRet = false;
            string strResponse = string.Empty;
            // An empty user name returns false without any request; SignUp already rejects names
            // shorter than 4 characters.
            if (userName.Length > 0)
            {
                /*Check whether access rokens are already generated. This variable will be set to true after account creation. */
                if (string.IsNullOrEmpty(ConfigManager.Instance.AccessToken))
                {
                    //Generate Request tokens
                    string requestToken = string.Empty;
                    string requestTokenSecret = string.Empty;
                    bool bResult = false;
                    using (WebClientManager client = new WebClientManager())
                    {
                        client.IsTimoutIncreased = true;
                        client.SetInitialTimeout(60 * 1000);
                        bResult = client.DoGenerateRequestTokens(out requestToken, out requestTokenSecret, 3);
                    }
                    if (bResult)
                    {
                        DBG.INFO("Request tokens generated.");

                        strResponse = string.Empty;
                        using (WebClientManager client = new WebClientManager())
                        {
                            client.IsTimoutIncreased = true;
                            client.SetInitialTimeout(60 * 1000);
                            // The new user name goes straight to verification with false as the
                            // final argument, since sign-up never uses the automatic shortcut.
                            strResponse = client.DoVerifyUsername("POST", userName, password, requestToken, 3, false);
                        }
                        ResponseParser response = new ResponseParser(strResponse);
                        if (response != null)
                        {
                            // BMIS-740 : Gartelix Connect display error handling and login fix
                            if (response.isValidStatus())
                            {
                                DBG.INFO("User Verified");
                                bool bRetVal = false;

                                using (WebClientManager client = new WebClientManager())
                                {
                                    client.IsTimoutIncreased = true;
                                    client.SetInitialTimeout(60 * 1000);
                                    bRetVal = client.DoGenerateAccessTokens(requestToken, requestTokenSecret, 3);
                                }
                                if (bRetVal)
                                {
                                    DBG.INFO("Access tokens generated.");

                                    // As in VerifyExistingAccount, only a successful access token
                                    // exchange sets the result on this path.
                                    bRet = true;
                                }
                                else
                                {
                                    DBG.INFO("GenerateAccessToken - failed");
                                    MaintenanceMessage mm = new MaintenanceMessage();
                                    mm.ShowDialog();
                                }
                            }
                            else if (response.getCode() == "201" || response.getCode() == "200")
                            {
                                string Message = string.Format("{0}.\n\n Please make sure that your username and password are correct.\n\n If this problem persists, \n\nClicking \"OK\" will take you to {1} to reset your account information.", response.getMessage(),
                                                    AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                // Codes 201 and 200 show the server's message together with the
                                // reset prompt.
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", Message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 400));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                            else
                            {
                                /*GEWI0008728 -> Login failed, To save the time and
                                  if the user enter the wrong password(s), to  display the URL from
                                  the server explaining how to reset. */
                                string Message = string.Format("Please make sure that your username and password are correct.\n\n If this problem persists, \n\nClicking \"OK\" will take you to {0} to reset your account information.",
                                                    AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                // Any other verification failure still shows the reset prompt,
                                // without a server message, whereas the existing-account path only
                                // logs in this case.
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", Message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 400));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                        }
                    }
                    else
                    {
                        // BMSS-10653 - BMC Provider module - > Login failed, if any Maintenance or Network issue, then display the MaintenanceMessage Dialog.
                        MaintenanceMessage mm = new MaintenanceMessage();
                        // Request token failure shows the maintenance dialog and returns false.
                        mm.ShowDialog();
                    }
                }
                else
                {
                    // With an access token already stored, that token is passed where the request
                    // token normally goes, and no new tokens are generated.
                    strResponse = string.Empty;
                    using (WebClientManager client = new WebClientManager())
                    {
                        client.IsTimoutIncreased = true;
                        client.SetInitialTimeout(60 * 1000);

                        strResponse = client.DoVerifyUsername("POST", userName, password, ConfigManager.Instance.AccessToken, 3, false);
                    }
                    ResponseParser response = new ResponseParser(strResponse);

                    // BMOM1-9 - BMC Provider module .Gartelix provider LOGIN is getting GET USER INFO continously.
                    if (response != null && response.isValidStatus())
                    {
                        // On this path success also depends on the profile request: the result
                        // becomes true only after names and e-mails are stored without an
                        // exception.
                        DBG.INFO("User Verified");

                        // BMSS-4620 - Get First name, Last name, E-Mail from server during login
                        strResponse = string.Empty;
                        using (WebClientManager client = new WebClientManager())
                        {
                            client.IsTimoutIncreased = true;
                            client.SetInitialTimeout(60 * 1000);
                            // The profile is requested for the userName argument, the name typed
                            // on the sign-up screen.
                            strResponse = client.DoGetUserInformationFromServer(userName, 3);
                        }
                        ResponseParser response1 = new ResponseParser(strResponse);
                        if (response1 != null)
                        {
                            if (response1.isValidStatus())
                            {
                                try
                                {
                                    ConfigManager.Instance.FirstName = response1.getUserFirstName();
                                    ConfigManager.Instance.LastName = response1.getUserLastName();
                                    string[] emails = response1.getEmails();
                                    // Same joining rule as in Login: one address as is, several
                                    // joined with commas and no spaces.
                                    if (emails.Length == 1)
                                    {
                                        ConfigManager.Instance.ClientEmail = emails[0];
                                    }
                                    else
                                    {
                                        string strEmails = string.Empty;
                                        for (int i = 0; i < emails.Length; i++)
                                        {
                                            strEmails += emails[i];
                                            if (i < emails.Length - 1)
                                            {
                                                strEmails += ",";
                                            }
                                        }
                                        ConfigManager.Instance.ClientEmail = strEmails;  //BMIS-453: all emails saved with a comma delimiter (no space)
                                    }

                                    // Set last inside the try, so an exception while reading the
                                    // profile leaves the result false even though verification
                                    // passed.
                                    bRet = true;
                                }
                                catch (Exception ex)
                                {
                                    DBG.ERROR(ex.ToString());
                                }
                            }
                            else if (response1.getCode() == "202")
                            {
                                string Message = string.Format("{0}.\n\n Please make sure that your username and password are correct.\n\n If this problem persists, \n\nClicking \"OK\" will take you to {1} to reset your account information.", response.getMessage(),
                                                    AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", Message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 400));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                            else if (response.getCode() == "201" || response.getCode() == "200")
                            {
                                string Message = string.Format("{0}.\n\n Please make sure that your username and password are correct.\n\n If this problem persists, \n\nClicking \"OK\" will take you to {1} to reset your account information.", response.getMessage(),
                                                    AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                DialogResult result = MessageBoxEx.ShowDialog(this, string.Empty, "Login Error", Message, MessageBoxDefaultButton.Button1, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, new Size(550, 400));
                                if (result == DialogResult.OK)
                                {
                                    //Open the URL provided by server
                                    System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
                                }
                            }
                        }
                        // End BMSS-4620 - Get First name, Last name, E-Mail from server during login
                    }
                }
            }
            // All failure paths leave the result false; only access token success or a stored
            // profile sets it true.
            return bRet;
        }

        #endregion

        #region Move Window Event Handlers

        /// <summary>
        /// A left-button press on the header label starts a window drag; other buttons do nothing.
        /// </summary>
        private void embosedLabel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        /// <summary>
        /// The logo also acts as a drag handle, because it covers part of the header where the
        /// label would otherwise receive the press.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        /// <summary>
        /// The bottom panel's background is a drag handle too; presses on its buttons go to the
        /// buttons instead.
        /// </summary>
        private void mBottomPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        /// <summary>
        /// The status text also starts a drag, since it covers most of the bottom panel's left
        /// side.
        /// </summary>
        private void mStatusCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        #endregion

        #endregion
    }
}
