/*
 * A modal dialog for picking two Sharing Circle settings: who can see content (share type, Private
 * or Open) and who can add content (permission, Specific or Private). The constructor stores the
 * incoming values twice, once as a baseline and once as the live selection, then sets up the
 * controls for the task. Each radio-button or label click updates the live selection. Save
 * compares the live selection with the baseline to set IsModified, then closes with OK for a
 * download task or Cancel otherwise.
 */
using System;
using System.Windows.Forms;
using Galvilix.Utility;
using DevComponents.DotNetBar;

namespace Gartelix.Client.Gallery
{
    public partial class SharePermissionsForm : Office2007Form
    {
        /// <summary>
        /// Baseline values from the constructor; btnSave_Click compares them with the live
        /// selection and nothing else writes them.
        /// </summary>
        private ShareType mShareTypeTemp = ShareType.Open;
        private SharePermission mSharePermissionTemp = SharePermission.Private;

        /// <summary>
        /// Live selection; the click handlers write it, and SelectedShareType and
        /// SelectedSharePermission read it.
        /// </summary>
        private ShareType mShareType = ShareType.Open;
        private SharePermission mSharePermission = SharePermission.Private;

        /// <summary>
        /// Chooses the editable or read-only layout in SetupUI and the result path in
        /// btnSave_Click.
        /// </summary>
        private AutoShareTask mAutoShareTask;

        /// <summary>
        /// Save only ever sets this to true in the download path, so a true value assigned by a
        /// caller before showing the dialog survives an unchanged save.
        /// </summary>
        private bool mIsModified = false;

        #region Public Properties
        public bool IsModified
        {
            get { return mIsModified; }
            set { mIsModified = value; }
        }

        public ShareType SelectedShareType
        {
            get { return mShareType; }
        }

        public SharePermission SelectedSharePermission
        {
            get { return mSharePermission; }
        }
        #endregion

        #region cTor
        public SharePermissionsForm(ShareType shareType, SharePermission sharePerm, AutoShareTask shareTask)
        {
            InitializeComponent();
            mShareTypeTemp = shareType;
            mSharePermissionTemp = sharePerm;

            mShareType = shareType;
            mSharePermission = sharePerm;

            mAutoShareTask = shareTask;

            // SetupUI only toggles Enabled and the note's visibility, so its position before the
            // radio switches does not change which button ends up checked.
            SetupUI();

            // A value matching no case leaves the designer default checked (Open, and Specific in
            // the next switch), while the field still holds the passed value.
            switch (shareType)
            {
                case ShareType.Private:
                    mRadioButton1.Checked = true;
                    break;
                case ShareType.Open:
                    mRadioButton2.Checked = true;
                    break;
            }

            switch (sharePerm)
            {
                case SharePermission.Specific:
                    mRadioButton3.Checked = true;
                    break;
                case SharePermission.Private:
                    mRadioButton4.Checked = true;
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Set UI based what page are we in.
        /// </summary>
        private void SetupUI()
        {
            // Upload disables every option and Save, leaving only Close usable; the note stays
            // visible with the designer default. Any other task value leaves the designer's
            // enabled state.
            switch (mAutoShareTask)
            {
                case AutoShareTask.Download:
                    mRadioButton1.Enabled = true;
                    mRadioButton2.Enabled = true;
                    mRadioButton3.Enabled = true;
                    mRadioButton4.Enabled = true;
                    mLabelOption1.Enabled = true;
                    mLabelOption2.Enabled = true;
                    mLabelOption3.Enabled = true;
                    mLabelOption4.Enabled = true;
                    btnSave.Enabled = true;
                    btnSave.LabelText = "Save";
                    lblNote.Visible = false;
                    break;
                case AutoShareTask.Upload:
                    mRadioButton1.Enabled = false;
                    mRadioButton2.Enabled = false;
                    mRadioButton3.Enabled = false;
                    mRadioButton4.Enabled = false;
                    mLabelOption1.Enabled = false;
                    mLabelOption2.Enabled = false;
                    mLabelOption3.Enabled = false;
                    mLabelOption4.Enabled = false;
                    btnSave.Enabled = false;
                    btnSave.LabelText = "Save";
                    break;
                default:
                    break;
            }
        }

        #region Control Events

        private void RadioButton1_Click(object sender, EventArgs e)
        {
            mShareType = ShareType.Private;
        }

        private void RadioButton2_Click(object sender, EventArgs e)
        {
            mShareType = ShareType.Open;
        }

        /// <summary>
        /// A label is separate from its radio button, so a click on it must check the button as
        /// well as set the field. Disabled labels raise no Click in upload mode.
        /// </summary>
        private void LabelOption1_Click(object sender, EventArgs e)
        {
            mRadioButton1.Checked = true;
            mShareType = ShareType.Private;
        }

        private void LabelOption2_Click(object sender, EventArgs e)
        {
            mRadioButton2.Checked = true;
            mShareType = ShareType.Open;
        }

        private void mRadioButton3_Click(object sender, EventArgs e)
        {
            mSharePermission = SharePermission.Specific;
        }

        private void mRadioButton4_Click(object sender, EventArgs e)
        {
            mSharePermission = SharePermission.Private;
        }

        private void LabelOption3_Click(object sender, EventArgs e)
        {
            mRadioButton3.Checked = true;
            mSharePermission = SharePermission.Specific;
        }

        private void LabelOption4_Click(object sender, EventArgs e)
        {
            mRadioButton4.Checked = true;
            mSharePermission = SharePermission.Private;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Example: opened with Open and Private; the user clicks "Anyone invited", so
            // mShareType becomes Private, which differs from the baseline Open, and IsModified
            // becomes true.
            if (mAutoShareTask == AutoShareTask.Download)
            {
                if (mSharePermissionTemp != this.SelectedSharePermission)
                {
                    IsModified = true;
                }

                if (mShareTypeTemp != this.SelectedShareType)
                {
                    IsModified = true;
                }

                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // Outside download mode the result is always Cancel with IsModified false,
                // whatever was clicked.
                IsModified = false;
                this.DialogResult = DialogResult.Cancel;
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Form moving
        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, 0xA1, 2, 0);
        }

        /// <summary>
        /// Wired in the designer to MouseDown on the header label, picture, middle panel and bottom
        /// panel, so a left-button press on those areas moves the borderless window.
        /// </summary>
        private void Window_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                MoveWindow();
        }
        #endregion

        #endregion
    }
}
