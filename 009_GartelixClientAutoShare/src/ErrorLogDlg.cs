/*
 * Shows one job's file error log in a checkable, sortable list and lets the user delete entries.
 * The constructor builds the path of the job's error database under the application data folder.
 * On load, every stored error becomes a five-column row: icon, time, description, file name and
 * full path. The error item is kept in the row's Tag, and the first row is selected. Selecting a
 * row shows the item's text and a long description taken from the error definitions. The clear
 * buttons remove rows from the database, keyed by full path, and from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Configuration;
using System.Threading;
using System.IO;

using DevComponents.DotNetBar;

using Galvilix.DataClad.Utility;
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    public class ErrorLogDlg : Office2007Form
    {
        /// <summary>
        /// Supplies the message and caption shown when the hide-transient box is checked.
        /// </summary>
        System.Resources.ResourceManager resourcesFormStrings = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", System.Reflection.Assembly.GetExecutingAssembly());

        private ColumnHeader mErrorColumm;
        private ColumnHeader mErrorDescriptionColumn;
        private ColumnHeader mFilePathColumn;
        private ImageList mErrorImageList;
        private GroupBox groupBox1;
        private ColumnHeader mFileNameColumn;
        private Button mCloseButton;
        private Label label1;
        private Button mClearCheckedButton;
        private Button mClearAllButton;
        private ToolTip mListViewToolTip;
        private ColumnHeader mErrorTimeColumn;
        private TextBox mLongDescriptionLabel;
        private PictureBox mLogoPic;
        private CheckBox mHideTransientCheckBox;
        private ErrorLogColumnSorter lvwColumnSorter;
        private SQLiteFileError mFileErrorDB;
        private AutoShareMonitorShell mShell;
        /// <summary>
        /// When true, changing the hide-transient box shows no message.
        /// </summary>
        private bool mIgnoreCheck;

        string mJobId = string.Empty;
        string mJobIdPath = string.Empty;

        private ListViewItemHover mListView;
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorLogDlg));
            this.mListView = new ListViewItemHover();
            this.mErrorColumm = new System.Windows.Forms.ColumnHeader();
            this.mErrorTimeColumn = new System.Windows.Forms.ColumnHeader();
            this.mErrorDescriptionColumn = new System.Windows.Forms.ColumnHeader();
            this.mFileNameColumn = new System.Windows.Forms.ColumnHeader();
            this.mFilePathColumn = new System.Windows.Forms.ColumnHeader();
            this.mErrorImageList = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.mLongDescriptionLabel = new System.Windows.Forms.TextBox();
            this.mCloseButton = new System.Windows.Forms.Button();
            this.mClearCheckedButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.mClearAllButton = new System.Windows.Forms.Button();
            this.mListViewToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            this.mHideTransientCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // mListView
            // 
            resources.ApplyResources(this.mListView, "mListView");
            this.mListView.AutoArrange = false;
            this.mListView.CheckBoxes = true;
            this.mListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mErrorColumm,
            this.mErrorTimeColumn,
            this.mErrorDescriptionColumn,
            this.mFileNameColumn,
            this.mFilePathColumn});
            this.mListView.FullRowSelect = true;
            this.mListView.HideSelection = false;
            this.mListView.MultiSelect = false;
            this.mListView.Name = "mListView";
            this.mListView.SmallImageList = this.mErrorImageList;
            this.mListView.UseCompatibleStateImageBehavior = false;
            this.mListView.View = System.Windows.Forms.View.Details;
            this.mListView.Resize += new System.EventHandler(this.mListView_Resize);
            this.mListView.SelectedIndexChanged += new System.EventHandler(this.mListView_SelectedIndexChanged);
            this.mListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mListView_ColumnClick);
            this.mListView.ItemHover += new ListViewItemHover.ItemHoverEventHandler(this.mListView_ItemHover);
            // 
            // mErrorColumm
            // 
            resources.ApplyResources(this.mErrorColumm, "mErrorColumm");
            // 
            // mErrorTimeColumn
            // 
            resources.ApplyResources(this.mErrorTimeColumn, "mErrorTimeColumn");
            // 
            // mErrorDescriptionColumn
            // 
            resources.ApplyResources(this.mErrorDescriptionColumn, "mErrorDescriptionColumn");
            // 
            // mFileNameColumn
            // 
            resources.ApplyResources(this.mFileNameColumn, "mFileNameColumn");
            // 
            // mFilePathColumn
            // 
            resources.ApplyResources(this.mFilePathColumn, "mFilePathColumn");
            // 
            // mErrorImageList
            // 
            this.mErrorImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mErrorImageList.ImageStream")));
            this.mErrorImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mErrorImageList.Images.SetKeyName(0, "");
            this.mErrorImageList.Images.SetKeyName(1, "");
            this.mErrorImageList.Images.SetKeyName(2, "");
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.mLongDescriptionLabel);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // mLongDescriptionLabel
            // 
            this.mLongDescriptionLabel.AcceptsReturn = true;
            this.mLongDescriptionLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.mLongDescriptionLabel, "mLongDescriptionLabel");
            this.mLongDescriptionLabel.Name = "mLongDescriptionLabel";
            this.mLongDescriptionLabel.ReadOnly = true;
            // 
            // mCloseButton
            // 
            resources.ApplyResources(this.mCloseButton, "mCloseButton");
            this.mCloseButton.BackColor = System.Drawing.SystemColors.Control;
            this.mCloseButton.Cursor = System.Windows.Forms.Cursors.Hand;            
            this.mCloseButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mCloseButton.FlatAppearance.BorderSize = 0;
            this.mCloseButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.mCloseButton.Name = "mCloseButton";
            this.mCloseButton.UseVisualStyleBackColor = false;
            // 
            // mClearCheckedButton
            // 
            resources.ApplyResources(this.mClearCheckedButton, "mClearCheckedButton");
            this.mClearCheckedButton.BackColor = System.Drawing.SystemColors.Control;
            this.mClearCheckedButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mClearCheckedButton.FlatAppearance.BorderSize = 0;
            this.mClearCheckedButton.Name = "mClearCheckedButton";
            this.mClearCheckedButton.UseVisualStyleBackColor = false;
            this.mClearCheckedButton.Click += new System.EventHandler(this.mClearButton_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // mClearAllButton
            // 
            resources.ApplyResources(this.mClearAllButton, "mClearAllButton");
            this.mClearAllButton.BackColor = System.Drawing.SystemColors.Control;
            this.mClearAllButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mClearAllButton.FlatAppearance.BorderSize = 0;
            this.mClearAllButton.Name = "mClearAllButton";
            this.mClearAllButton.UseVisualStyleBackColor = false;
            this.mClearAllButton.Click += new System.EventHandler(this.mClearAllButton_Click);
            // 
            // mListViewToolTip
            // 
            this.mListViewToolTip.AutoPopDelay = 5000;
            this.mListViewToolTip.InitialDelay = 1000;
            this.mListViewToolTip.ReshowDelay = 500;
            // 
            // mLogoPic
            // 
            this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPic.ErrorImage = null;
            this.mLogoPic.Image = FormStrings.ElvaRo48x48;
            resources.ApplyResources(this.mLogoPic, "mLogoPic");
            this.mLogoPic.InitialImage = null;
            this.mLogoPic.Name = "mLogoPic";
            this.mLogoPic.TabStop = false;
            // 
            // mHideTransientCheckBox
            // 
            resources.ApplyResources(this.mHideTransientCheckBox, "mHideTransientCheckBox");
            this.mHideTransientCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mHideTransientCheckBox.Name = "mHideTransientCheckBox";
            this.mHideTransientCheckBox.UseVisualStyleBackColor = false;
            this.mHideTransientCheckBox.CheckedChanged += new System.EventHandler(this.mHideTransientCheckBox_CheckedChanged);
            // 
            // ErrorLogDlg
            // 
            this.AcceptButton = this.mCloseButton;
            resources.ApplyResources(this, "$this");
            this.BackColor = global::System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mHideTransientCheckBox);
            this.Controls.Add(this.mLogoPic);
            this.Controls.Add(this.mClearAllButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.mClearCheckedButton);
            this.Controls.Add(this.mCloseButton);
            this.Controls.Add(this.mListView);
            this.Controls.Add(this.groupBox1);
            this.ForeColor = global::System.Drawing.SystemColors.WindowText;
            this.Name = "ErrorLogDlg";
            this.Load += new System.EventHandler(this.ErrorLogDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public ErrorLogDlg(AutoShareMonitorShell shell, string jobId, string jobName)
        {
            // The UI culture is set before InitializeComponent because ApplyResources picks
            // localized texts and layout by the current UI culture.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);  
            InitializeComponent();
            DoBranding();

            mShell = shell;
            mJobId = jobId;
            mJobIdPath = ConfigManager.Instance.AppDataPath("");
            // For a job id of abc, the path ends in \instances\abc\abc-errors.db3.
            mJobIdPath = mJobIdPath + "\\instances\\" + jobId + "\\" + jobId + "-errors.db3";
            DBG.INFO("***** " + mJobIdPath);

            // The designer title is a format pattern whose {0} receives the job name.
            this.Text = string.Format(this.Text, jobName);

            // The sorter is created here but attached to the list only after LoadErrors has filled
            // it.
            lvwColumnSorter = new ErrorLogColumnSorter();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void DoBranding()
        {
            Branding branding = Branding.Instance;

            branding.SetWindowIcon(this, Branding.IconType.Autoshare);

            // Text colors are changed only when a branded background was applied.
            bool brandedWindow = branding.SetWindowBackground(this);
            if (brandedWindow)
            {
                branding.SetRegularTextColor(label1);
                branding.SetRegularTextColor(groupBox1);
                branding.SetRegularTextColor(mHideTransientCheckBox);
            }

            branding.SetImage(mLogoPic, Branding.ImageType.AutoShare32);            

            branding.SetButton(mClearCheckedButton);
            branding.SetButton(mClearAllButton);
            branding.SetButton(mCloseButton);

            // The label text is a format pattern whose {0} receives the extended product name.
            label1.Text = string.Format(label1.Text, branding.GetName(Branding.NameType.ExtendedProductName));
        }

        /// <summary>
        /// The database wrapper is created on first use, which is either loading or clearing, and
        /// is then reused for the dialog's lifetime.
        /// </summary>
        private SQLiteFileError FileErrorDB
        {
            get
            {
                if (mFileErrorDB == null)
                {
                    mFileErrorDB = new SQLiteFileError(mJobIdPath);
                }
                return mFileErrorDB;
            }
        }

        private void LoadErrors()
        {
            // BeginUpdate suspends redrawing while rows are added. Assigning the sorter after the
            // loop sorts the whole list once rather than on each insert.
            mListView.BeginUpdate();
            mListView.Items.Clear();
            ArrayList itemList = FileErrorDB.GetAll();
            foreach (AutoBackupErrorItem item in itemList)
            {
                AddItemToListView(item);
            }
            mListView.ListViewItemSorter = lvwColumnSorter;
            mListView.EndUpdate();
        }

        private void AddItemToListView(AutoBackupErrorItem item)
        {
            string[] itemValue = new string[5];
            DataRow row = null;
            // The definition row is used by column index. Column 1 is the image index, column 2
            // the short description and column 3 the long description pattern.
            row = ErrorDefinitions.Instance.Select(item.ErrorID.ToString());
            ErrorDefinitions.FileErrorResultCode code = (ErrorDefinitions.FileErrorResultCode)item.ErrorID;

            // Column 0 has no text; it carries only the checkbox and the icon.
            itemValue[0] = string.Empty;

            CultureInfo culture = new CultureInfo(System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);  
            // "G" formats the time as short date plus long time in the configured UI culture.
            itemValue[1] = item.FileTimeStamp.ToString("G", culture);
            // When the definition has an image index, the text is the short description followed
            // by the id, for example "text (42)". Otherwise it is the enum name of the id; an id
            // with no enum member prints as its number.
            if (row != null && row[1] != DBNull.Value)
            {
                itemValue[2] = string.Format("{0} ({1})", row[2].ToString(), item.ErrorID);
            }
            else
            {
                itemValue[2] = code.ToString();
            }
            itemValue[3] = Path.GetFileName(item.FileName);
            itemValue[4] = item.FileName;

            ListViewItem newItem;
            if (row != null && row[1] != DBNull.Value)
            {
                // The image index picks one of the three images in mErrorImageList.
                newItem = new ListViewItem(itemValue, (int)row[1]);
            }
            else
            {
                newItem = new ListViewItem(itemValue);
            }
            // The Tag keeps the error item so the selection handler can read it back.
            newItem.Tag = item;
            mListView.Items.Add(newItem);
        }

        private void ErrorLogDlg_Load(object sender, EventArgs e)
        {
            LoadErrors();
            // Selecting the first row raises SelectedIndexChanged, which fills the description
            // box.
            if (mListView.Items.Count > 0)
            {
                mListView.Items[0].Selected = true;
            }
        }

        private void mListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The box is cleared first so it stays empty when nothing is selected or no definition
            // is found.
            mLongDescriptionLabel.Text = string.Empty;

            ListView listView = (ListView)sender;
            if (listView.SelectedItems.Count > 0)
            {
                DataRow row = null;

                AutoBackupErrorItem item = (AutoBackupErrorItem)listView.SelectedItems[0].Tag;
                if (item != null)
                {
                    row = ErrorDefinitions.Instance.Select(item.ErrorID.ToString());
                    if (row != null)
                    {
                        // The long description is a pattern whose {0} receives the product name.
                        // When it is missing, only the item's text and two line breaks are shown.
                        string longDesc = row[3] != DBNull.Value ? string.Format(row[3].ToString(), mShell.mProductName) : string.Empty;
                        mLongDescriptionLabel.Text = string.Format("{0}\r\n\r\n{1}", item.ToString(), longDesc);
                    }
                }
            }
        }

        private void mListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the current sort column toggles the order. Clicking another column sorts by
            // that column ascending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            mListView.Sort();
        }

        private void mListView_ItemHover(object sender, ListViewItemHover.ItemHoverEventArgs e)
        {
            // A tooltip is shown only when the hovered cell's text is cut off. Otherwise it is set
            // empty so a stale tooltip does not remain.
            if (e.ItemTextInvisible)
            {
                string text = mListView.Items[e.Item].SubItems[e.SubItem].Text;
                mListViewToolTip.SetToolTip(this.mListView, text);
            }
            else
            {
                mListViewToolTip.SetToolTip(this.mListView, string.Empty);
            }
        }

        private void mListView_Resize(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            Form formParent = control.FindForm();
            // When the window is maximized, each column with a width above zero gets width -2, so
            // WinForms sizes it automatically. Zero-width columns stay hidden.
            if (formParent.WindowState == FormWindowState.Maximized)
            {
                for (int i = 0; i < mListView.Columns.Count; i++)
                {
                    if (mListView.Columns[i].Width > 0)
                    {
                        mListView.Columns[i].Width = -2;
                    }
                }
            }
            else
            {
                // Widths are shares of the space beside the error column. For a list 800 wide with
                // a 40-wide error column, 760 remains: time gets 190, description 114 and file
                // name 228, and path (-2) fills the rest.
                int Width = mListView.Width - mErrorColumm.Width;
                mErrorTimeColumn.Width = (int)(Width * 0.25);
                mErrorDescriptionColumn.Width = (int)(Width * 0.15);
                mFileNameColumn.Width = (int)(Width * 0.30);
                mFilePathColumn.Width = -2;
            }
        }

        private void mClearButton_Click(object sender, EventArgs e)
        {
            if (mListView.CheckedItems.Count > 0)
            {
                foreach (ListViewItem lvi in mListView.CheckedItems)
                {
                    // The key passed to Remove is the full file path held in column 4.
                    this.FileErrorDB.Remove(lvi.SubItems[4].Text);
                    mListView.Items.Remove(lvi);
                }
            }
        }

        private void mClearAllButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The sorter is detached during the bulk removal. The finally block restores it,
                // ends the update and resets the cursor even if a removal throws.
                mListView.ListViewItemSorter = null;
                mListView.BeginUpdate();
                foreach (ListViewItem lvi in mListView.Items)
                {
                    this.FileErrorDB.Remove(lvi.SubItems[4].Text);
                    mListView.Items.Remove(lvi);
                }
            }
            finally
            {
                mListView.EndUpdate();
                mListView.ListViewItemSorter = lvwColumnSorter;
                this.Cursor = Cursors.Default;
            }

        }

        private void mHideTransientCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!mIgnoreCheck)
            {
                // Checking the box only shows an information message; unchecking shows nothing.
                if (mHideTransientCheckBox.Checked)
                {
                    MessageBox.Show(this, resourcesFormStrings.GetString("HideTransientErrorsMsg.Text"), resourcesFormStrings.GetString("HideTransientErrorsCaption.Text"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
    }
}
