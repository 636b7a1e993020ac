using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The members of one sharing circle (name, e-mail, joined or invited), with Invite (picks
    /// addresses in AddInviteesForm and asks the host to invite them) and Remove.
    /// </summary>
    public class InviteesListCtrl : UserControl
    {
        public event AddNewRecipientsHandler OnAddNewRecipients;
        public event RemoveShareRecipientHandler OnRemoveShareRecipient;

        public string ShareName;
        public string UserName;

        private List<ShareRecipient> mRecipients = new List<ShareRecipient>();
        private ListView mListView = new ListView();
        private Button mInviteButton = new Button();
        private Button mRemoveButton = new Button();

        public InviteesListCtrl()
        {
            mListView.Dock = DockStyle.Fill;
            mListView.View = View.Details;
            mListView.FullRowSelect = true;
            mListView.Columns.Add("Name", 160);
            mListView.Columns.Add("E-mail", 200);
            mListView.Columns.Add("Status", 80);
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            mInviteButton.Text = "Invite...";
            mInviteButton.Click += delegate { OpenAddInviteesForm(); };
            mRemoveButton.Text = "Remove";
            mRemoveButton.Click += new EventHandler(mRemoveButton_Click);
            buttons.Controls.Add(mInviteButton);
            buttons.Controls.Add(mRemoveButton);
            this.Controls.Add(mListView);
            this.Controls.Add(buttons);
        }

        public void RefreshRecipientsList(List<ShareRecipient> recipients)
        {
            mRecipients = recipients ?? new List<ShareRecipient>();
            mListView.Items.Clear();
            foreach (ShareRecipient recipient in mRecipients)
            {
                ListViewItem item = new ListViewItem(new string[] {
                    string.IsNullOrEmpty(recipient.person_name) ? recipient.user_name : recipient.person_name,
                    recipient.email, recipient.has_joined == 1 ? "Joined" : "Invited" });
                item.Tag = recipient;
                mListView.Items.Add(item);
            }
        }

        /// <summary>Lets the user pick addresses and hands the new ones (and all of them) to the host.</summary>
        public void OpenAddInviteesForm()
        {
            using (AddInviteesForm form = new AddInviteesForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                List<string> all = new List<string>();
                List<string> added = new List<string>();
                foreach (ShareRecipient recipient in mRecipients)
                    all.Add(recipient.email);
                foreach (string email in form.GetCheckedEmails())
                {
                    if (!string.IsNullOrEmpty(email) && !all.Exists(delegate(string e) { return string.Compare(e, email, true) == 0; }))
                    {
                        added.Add(email);
                        all.Add(email);
                    }
                }
                if (added.Count > 0 && OnAddNewRecipients != null)
                    OnAddNewRecipients(UserName, ShareName, string.Empty, string.Empty, string.Join(",", added.ToArray()), string.Join(",", all.ToArray()));
            }
        }

        private void mRemoveButton_Click(object sender, EventArgs e)
        {
            if (mListView.SelectedItems.Count == 0 || OnRemoveShareRecipient == null)
                return;
            OnRemoveShareRecipient(UserName, ShareName, (ShareRecipient)mListView.SelectedItems[0].Tag);
        }
    }
}
