/*
 * Runs a login panel where typing in the e-mail or password box re-checks the input and raises
 * OnInputValueChanged with "Enable" or "Disable". The create-account link disables the control and
 * raises OnCreateUserClicked, and the forgot-password link opens the address held by
 * AutoShareSettingsManager. Status text is routed to the owning RegisterGalleryUser through
 * ShowStatus, marshalled onto the UI thread.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using System.Reflection;
using Galvilix.Utility;
namespace Gartelix.Client.Gallery
{
    public partial class UserLoginCtrl : UserControl
    {
        /// <summary>
        /// Create new User Event
        /// </summary>
        public event LinkClickedEventHandler OnCreateUserClicked;

        /// <summary>
        /// OnInputValueChanged Event
        /// </summary>
        public event PropertyChangedEventHandler OnInputValueChanged;
        public UserLoginCtrl(RegisterGalleryUser parent)
        {
            InitializeComponent();
            // The parent is kept for UpdateMessage, which calls ShowStatus on it.
            this.mParent = parent;
        }


        private void linkLabel2_Click(object sender, EventArgs e)
        {
            LinkClickedEventArgs link = new LinkClickedEventArgs("CreateUser");
            // The control stays disabled after the event; EnableFields changes only the child
            // fields and links, not this control's own Enabled flag.
            this.Enabled = false;
            if (null != OnCreateUserClicked)
                OnCreateUserClicked(this, link);
        }       

        private void linkLabel1_Click(object sender, EventArgs e)
        {
            // Process.Start hands the address to the system's default handler.
            System.Diagnostics.Process.Start(AutoShareSettingsManager.Instance.ForgetPasswordUrl);
        }

        private void mTextEmail_Enter(object sender, EventArgs e)
        {           

        }
        public void EnableFields(bool c)
        {
            mTextEmail.Enabled = c;
            mTextPass.Enabled = c;
            linkLabel1.Enabled = c;
            linkLabel2.Enabled = c;
        }

        private void mTextEmail_Leave(object sender, EventArgs e)
        {
        }
        private RegisterGalleryUser mParent;
        private void UpdateMessage(string message, bool bShow, RegisterGalleryUser.StatusMessageIconType icon)
        {
            // Invoke runs the delegate synchronously on the thread that created the control, so
            // this can be called from a worker thread.
            this.Invoke(new MethodInvoker(
                delegate
                {
                    mParent.ShowStatus(message, bShow, icon);
                }));
        }

        private void mTextPass_Leave(object sender, EventArgs e)
        {
            
        }

        private void linkLabel1_Leave(object sender, EventArgs e)
        {
            
        }

        private void linkLabel2_Leave(object sender, EventArgs e)
        {
            
        }

        private void mTextEmail_TextChanged(object sender, EventArgs e)
        {
            ValidateInput();
        }

        private void mTextPass_TextChanged(object sender, EventArgs e)
        {
            
            ValidateInput();
        }

        /// <summary>
        /// Validate user input
        /// </summary>
        public void ValidateInput()
        {
            // With no subscriber, no check is made at all.
            if (OnInputValueChanged != null)
            {
                // Whitespace counts as non-empty. Example: e-mail "or username" with password "x"
                // gives "Disable"; e-mail "a@b" with password "x" gives "Enable".
                if (false == string.IsNullOrEmpty(this.mTextEmail.Text) && this.mTextEmail.Text != "or username" && false == string.IsNullOrEmpty(this.mTextPass.Text))
                {
                    PropertyChangedEventArgs arg = new PropertyChangedEventArgs("Enable");
                    OnInputValueChanged(this, arg);                

                }
                else
                {
                    PropertyChangedEventArgs arg = new PropertyChangedEventArgs("Disable");
                    OnInputValueChanged(this, arg);
                }
            
            }

        }

        private void mTextEmail_Click(object sender, EventArgs e)
        {

        }
    }
}
