/*
 * Shows a message and caption with an optional checkbox; Yes and No close it with the DialogResult
 * set on each button in the designer, and callers then read DeleteShareServer for the checkbox
 * state.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Gartelix.Client.AutoShare
{
    public partial class DeleteShareDlg : Office2007Form
    {
        public DeleteShareDlg(String msg, String caption, bool enableDeleteShareControl)
        {
            InitializeComponent();
            mMsg.Text = msg;
            Text = caption;
            // A hidden checkbox still holds its Checked value, so DeleteShareServer returns it
            // either way.
            mDeleteShareServer.Visible = enableDeleteShareControl;
        }

        private void mYes_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void mNo_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public bool DeleteShareServer
        {
            set
            {
                mDeleteShareServer.Checked = value;
            }
            get
            {
                return mDeleteShareServer.Checked;
            }
        }        
    }
}
