using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Several accounts share the e-mail address the user signed in with: the user picks one, and
    /// OK leaves its user name in mUser.
    /// </summary>
    public class UserAccountsDlg : Form
    {
        public string mUser;

        private ListBox mAccountsList = new ListBox();
        private Button mOkButton = new Button();

        public UserAccountsDlg(string[] userNames)
        {
            this.Text = "Choose an Account";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(300, 220);
            Label label = new Label();
            label.Text = "Several accounts use this e-mail address. Choose the one to sign in with:";
            label.Dock = DockStyle.Top;
            label.Height = 36;
            mAccountsList.Dock = DockStyle.Fill;
            mAccountsList.Items.AddRange(userNames);
            mAccountsList.SelectedIndexChanged += delegate { mOkButton.Enabled = mAccountsList.SelectedIndex >= 0; };
            mAccountsList.DoubleClick += delegate { if (mAccountsList.SelectedIndex >= 0) mOkButton.PerformClick(); };
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            mOkButton.Text = "OK";
            mOkButton.Enabled = false;
            mOkButton.Click += delegate
            {
                mUser = (string)mAccountsList.SelectedItem;
                this.DialogResult = DialogResult.OK;
            };
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(mOkButton);
            this.CancelButton = cancelButton;
            this.Controls.Add(mAccountsList);
            this.Controls.Add(label);
            this.Controls.Add(buttons);
        }
    }
}
