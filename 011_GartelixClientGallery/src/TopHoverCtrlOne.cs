using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// The bar above the gallery: the actions on the selected file (add, delete, comments, slide
    /// show, open folder, download) and the search box. Which actions show depends on the user's
    /// part in the share (owner, two-way or one-way member).
    /// </summary>
    public class TopHoverCtrlOne : UserControl
    {
        public event GalleryActionHandler GalleryOptionsClicked;
        public event GallerySearchHandler GallerySearchClicked;

        private FlowLayoutPanel mButtonsPanel = new FlowLayoutPanel();
        private Button mAddFilesButton;
        private Button mDeleteFileButton;
        private Button mCommentsButton;
        private Button mPlayButton;
        private Button mShowFolderButton;
        private Button mDownloadButton;
        private TextBox mSearchText = new TextBox();
        private ComboBox mSearchOption = new ComboBox();
        private Label mSearchingLabel = new Label();
        private ToolTip mToolTip = new ToolTip();

        public TopHoverCtrlOne()
        {
            mButtonsPanel.Dock = DockStyle.Fill;
            mButtonsPanel.WrapContents = false;
            mAddFilesButton = AddButton("Add Files", GalleryActionOptions.AddFiles);
            mDeleteFileButton = AddButton("Delete", GalleryActionOptions.DeleteFile);
            mCommentsButton = AddButton("Comments", GalleryActionOptions.ShowComment);
            mPlayButton = AddButton("Slide Show", GalleryActionOptions.PlaySlide);
            mShowFolderButton = AddButton("Show Folder", GalleryActionOptions.OpenShell);
            mDownloadButton = AddButton("Download", GalleryActionOptions.DownloadFile);

            mSearchOption.DropDownStyle = ComboBoxStyle.DropDownList;
            mSearchOption.DataSource = Enum.GetNames(typeof(GallerySearchOptions));
            mSearchOption.Width = 80;
            mSearchText.Width = 120;
            mSearchText.KeyDown += new KeyEventHandler(mSearchText_KeyDown);
            mSearchingLabel.Text = "Searching...";
            mSearchingLabel.ForeColor = Color.White;
            mSearchingLabel.AutoSize = true;
            mSearchingLabel.Visible = false;
            mButtonsPanel.Controls.Add(mSearchText);
            mButtonsPanel.Controls.Add(mSearchOption);
            mButtonsPanel.Controls.Add(mSearchingLabel);
            this.Controls.Add(mButtonsPanel);
            this.Size = new Size(587, 37);
        }

        private Button AddButton(string text, GalleryActionOptions option)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Tag = option;
            button.Click += new EventHandler(button_Click);
            mButtonsPanel.Controls.Add(button);
            return button;
        }

        private void button_Click(object sender, EventArgs e)
        {
            if (GalleryOptionsClicked != null)
            {
                GalleryOptionsClicked((GalleryActionOptions)((Button)sender).Tag);
            }
        }

        private void mSearchText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && GallerySearchClicked != null && mSearchText.Text.Trim().Length > 0)
            {
                ShowSearchAnimation(true);
                GallerySearchClicked(mSearchText.Text.Trim(), (GallerySearchOptions)mSearchOption.SelectedIndex);
            }
        }

        public void ShowSearchAnimation(bool bShow)
        {
            mSearchingLabel.Visible = bShow;
        }

        public void ShowMessageToolTipForCommentsButton(string message)
        {
            mToolTip.Show(message, mCommentsButton, 0, mCommentsButton.Height, 3000);
        }

        public void ShowMessageToolTipForPlayButton(string message)
        {
            mToolTip.Show(message, mPlayButton, 0, mPlayButton.Height, 3000);
        }

        public void DisableDownloadImage(bool bDisable)
        {
            mDownloadButton.Enabled = !bDisable;
        }

        public void DisableShowFolderImage(bool bDisable)
        {
            mShowFolderButton.Enabled = !bDisable;
        }

        public void DisableDeleteFileImage(bool bDisable)
        {
            mDeleteFileButton.Enabled = !bDisable;
        }

        /// <summary>The owner adds and deletes files.</summary>
        public void EnableOwnerButtons()
        {
            mAddFilesButton.Visible = true;
            mDeleteFileButton.Visible = true;
        }

        /// <summary>A member of a two-way share adds files but deletes none.</summary>
        public void EnableTwoWayUserButtons()
        {
            mAddFilesButton.Visible = true;
            mDeleteFileButton.Visible = false;
        }

        /// <summary>A member of a one-way share only looks.</summary>
        public void EnableSingleWayUserButtons()
        {
            mAddFilesButton.Visible = false;
            mDeleteFileButton.Visible = false;
        }
    }
}
