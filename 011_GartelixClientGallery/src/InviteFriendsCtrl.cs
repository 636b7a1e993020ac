using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The second page of the create-sharing-circle wizard: whom to invite (addresses typed or
    /// picked in AddInviteesForm), the invitation's subject and message, who may view, and small
    /// pictures of the files being shared.
    /// </summary>
    public class InviteFriendsCtrl : UserControl
    {
        private TextBox mEmailsText = new TextBox();
        private TextBox mSubjectText = new TextBox();
        private TextBox mMessageText = new TextBox();
        private RadioButton mInviteesRadio = new RadioButton();
        private RadioButton mAnyOneRadio = new RadioButton();
        private FlowLayoutPanel mImagesPanel = new FlowLayoutPanel();

        public InviteFriendsCtrl()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            Panel emailsPanel = new Panel();
            emailsPanel.Dock = DockStyle.Fill;
            emailsPanel.Height = 26;
            mEmailsText.Dock = DockStyle.Fill;
            Button pickButton = new Button();
            pickButton.Text = "Pick...";
            pickButton.Dock = DockStyle.Right;
            pickButton.Click += new EventHandler(pickButton_Click);
            emailsPanel.Controls.Add(mEmailsText);
            emailsPanel.Controls.Add(pickButton);
            mSubjectText.Dock = DockStyle.Fill;
            mMessageText.Dock = DockStyle.Fill;
            mMessageText.Multiline = true;
            mMessageText.Height = 80;
            mInviteesRadio.Text = "Only people I invite can view";
            mInviteesRadio.AutoSize = true;
            mInviteesRadio.Checked = true;
            mAnyOneRadio.Text = "Anyone can view";
            mAnyOneRadio.AutoSize = true;
            FlowLayoutPanel viewPanel = new FlowLayoutPanel();
            viewPanel.AutoSize = true;
            viewPanel.Controls.Add(mInviteesRadio);
            viewPanel.Controls.Add(mAnyOneRadio);
            mImagesPanel.Dock = DockStyle.Fill;
            mImagesPanel.Height = 60;
            mImagesPanel.AutoScroll = true;

            AddRow(table, "Invite:", emailsPanel);
            AddRow(table, "Subject:", mSubjectText);
            AddRow(table, "Message:", mMessageText);
            AddRow(table, "Viewers:", viewPanel);
            AddRow(table, "Files:", mImagesPanel);
            this.Controls.Add(table);
        }

        private static void AddRow(TableLayoutPanel table, string label, Control control)
        {
            Label caption = new Label();
            caption.Text = label;
            caption.AutoSize = true;
            table.Controls.Add(caption);
            table.Controls.Add(control);
        }

        private void pickButton_Click(object sender, EventArgs e)
        {
            using (AddInviteesForm form = new AddInviteesForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                ArrayList emails = GetInvitationEmailList() ?? new ArrayList();
                foreach (string email in form.GetCheckedEmails())
                {
                    if (!string.IsNullOrEmpty(email) && !emails.Contains(email))
                        emails.Add(email);
                }
                mEmailsText.Text = string.Join(", ", (string[])emails.ToArray(typeof(string)));
            }
        }

        /// <summary>
        /// The addresses typed or picked, split at commas, semicolons and blanks; null when there
        /// are none, so the wizard creates the circle without invitations.
        /// </summary>
        public ArrayList GetInvitationEmailList()
        {
            ArrayList emails = new ArrayList();
            foreach (string email in mEmailsText.Text.Split(new char[] { ',', ';', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                emails.Add(email);
            return emails.Count > 0 ? emails : null;
        }

        public string GetInviteSubject()
        {
            return mSubjectText.Text;
        }

        public string GetInviteDescription()
        {
            return mMessageText.Text;
        }

        public ViewPermission GetViewPermission()
        {
            return mAnyOneRadio.Checked ? ViewPermission.AnyOne : ViewPermission.PeopleIInvite;
        }

        public void SetSubjectAndMessage(string subject, string message)
        {
            mSubjectText.Text = subject;
            mMessageText.Text = message;
        }

        /// <summary>Shows a small picture of each of the first files being shared.</summary>
        public void SetFilesPath(string[] files)
        {
            ClearImages();
            if (files == null)
                return;
            for (int i = 0; i < files.Length && i < 20; i++)
            {
                try
                {
                    using (FileStream fs = new FileStream(files[i], FileMode.Open, FileAccess.Read))
                    using (Image image = Image.FromStream(fs))
                    {
                        PictureBox picture = new PictureBox();
                        picture.Size = new Size(48, 48);
                        picture.SizeMode = PictureBoxSizeMode.Zoom;
                        picture.Image = new Bitmap(image, 48, 48);
                        mImagesPanel.Controls.Add(picture);
                    }
                }
                catch (Exception)
                {
                    // Not a picture (a video, say): it is shared but not shown here.
                }
            }
        }

        public void ClearImages()
        {
            foreach (Control control in mImagesPanel.Controls)
            {
                PictureBox picture = control as PictureBox;
                if (picture != null && picture.Image != null)
                    picture.Image.Dispose();
            }
            mImagesPanel.Controls.Clear();
        }
    }
}
