using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Edits the title, tags and description of one file picked in the create-sharing-circle
    /// wizard. OK writes them into the GalleryFileMetadata given to ShowFileDetails; Cancel
    /// leaves it as it was.
    /// </summary>
    public class FileUpdateForm : Form
    {
        private GalleryFileMetadata mMetadata;
        private Label mFileLabel = new Label();
        private TextBox mTitleText = new TextBox();
        private TextBox mTagsText = new TextBox();
        private TextBox mDescriptionText = new TextBox();

        public FileUpdateForm()
        {
            this.Text = "File Details";
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.Manual;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(320, 200);

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            mFileLabel.AutoSize = true;
            table.Controls.Add(mFileLabel);
            table.SetColumnSpan(mFileLabel, 2);
            AddRow(table, "Title:", mTitleText);
            AddRow(table, "Tags:", mTagsText);
            mDescriptionText.Multiline = true;
            mDescriptionText.Height = 60;
            AddRow(table, "Description:", mDescriptionText);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Height = 32;
            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.Click += new EventHandler(okButton_Click);
            buttons.Controls.Add(cancelButton);
            buttons.Controls.Add(okButton);
            this.AcceptButton = okButton;
            this.CancelButton = cancelButton;
            this.Controls.Add(table);
            this.Controls.Add(buttons);
        }

        private static void AddRow(TableLayoutPanel table, string label, TextBox text)
        {
            Label caption = new Label();
            caption.Text = label;
            caption.AutoSize = true;
            text.Dock = DockStyle.Fill;
            table.Controls.Add(caption);
            table.Controls.Add(text);
        }

        public void ShowFileDetails(ref GalleryFileMetadata gm)
        {
            mMetadata = gm;
            mFileLabel.Text = Path.GetFileName(gm.FileName);
            mTitleText.Text = gm.Title;
            mTagsText.Text = gm.Tags;
            mDescriptionText.Text = gm.Description;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (mMetadata != null)
            {
                mMetadata.Title = mTitleText.Text.Trim();
                mMetadata.Tags = mTagsText.Text.Trim();
                mMetadata.Description = mDescriptionText.Text.Trim();
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
