/*
 * Shows a modal dialog that edits the auto-download filter for one photo share: thumbnails only,
 * full resolution, or matching criteria by tag, star rating and file size. The constructor takes
 * the current AutoDownloadFileFilterInfo and keeps it as PreviousInfo. It copies selected fields
 * into NewFilterInfo and sets the controls to match. Each control's handler then writes its change
 * straight into NewFilterInfo.Photo, and the tag panel is filled on demand from the share's file
 * digest fetched over the network. OK compares NewFilterInfo with PreviousInfo to set IsModified,
 * copies checked size and rating values, and closes with DialogResult.OK; Cancel closes with
 * DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.BMU;
using System.Collections.Generic;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Borderless form (FormBorderStyle None) that is moved by dragging its panels; it exposes
    /// NewFilterInfo, IsModified and GetSelectedFilterOption for reading after it closes.
    /// </summary>
    public class DownloadFilterOptionsForm : Office2007Form
    {
        private System.ComponentModel.IContainer components;

        private Panel mTopPanel;
        private Panel mBottomPanel;
        private Panel mMiddlePanel;
        private RadioButton mRadioThumbnails;
        private RadioButton mRadioFullResolution;
        private System.Windows.Forms.PictureBox pictureBox1;
        private EmbosedLabel embosedLabel1;
        private EmbosedLabel embosedLabel2;
        private EmbosedLabel embosedLabel3;
        private EmbosedLabel embosedLabel4;
        private RadioButton mRadioCriteria;
        private ShapeControl shapeControl1;
        private ShapeControl shapeControl2;
        private ShapeControl shapeControl3;

        private CheckBox mRatingCheckbox;
        private ComboBox comboBox1;
        private TextBox textBox1;
        private CheckBox mLessThan100;
        /// <summary>
        /// Previously saved tags, split from the constructor argument; null when none were saved.
        /// Chips whose text appears here start selected.
        /// </summary>
        private ArrayList mFilterTagList;
        private CheckBox mFilterCheckBox;
        /// <summary>
        /// Distinct tags gathered from the server's share digest. Empty means not fetched yet;
        /// after a parsed but tagless response it holds one empty string so the fetch is not
        /// repeated.
        /// </summary>
        private ArrayList mUniqueTagList = new ArrayList();
        /// <summary>
        /// Last chosen download mode, set by the constructor, the radio clicks and the mode label
        /// clicks.
        /// </summary>
        private AutoDownloadFilterOptions mSelectedOption;
        private LinkLabel mSelectAllLinkLabel;
        private LinkLabel mSelectNoneLinkLabel;
        private FlowLayoutPanel flowLayoutPanel1;
        /// <summary>
        /// Edited settings; handlers write into its Photo member as the user changes controls.
        /// </summary>
        private AutoDownloadFileFilterInfo _newFilterInfo = new AutoDownloadFileFilterInfo();
        /// <summary>
        /// Settings passed to the constructor; read for the change test on OK and for the share
        /// owner and name when fetching tags.
        /// </summary>
        private AutoDownloadFileFilterInfo PreviousInfo;
        private EmbosedLabel embosedLabel5;
        private EmbosedLabel embosedLabel6;
        private EmbosedLabel embosedLabel7;
        private SpecialButton btnSave;
        private SpecialButton btnCancel;
        /// <summary>
        /// Starts false and is only ever set to true, in btnSave_Click.
        /// </summary>
        private bool _isModified;
        private EmbosedLabel embosedLabel8;
        private Panel mLeftPadPanel;
        private Panel mRightPadPanel;
        private DevComponents.DotNetBar.Controls.RatingStar mStarRatingCtrl;

        #region properties
        public AutoDownloadFileFilterInfo NewFilterInfo
        {
            get
            {
                return _newFilterInfo;
            }
            set
            {
                _newFilterInfo = value;
            }
        }
        public bool IsModified
        {
            get
            {
                return _isModified;
            }
            set
            {
                _isModified = value;
            }
        }
        #endregion

        /// <summary>
        /// Controls start disabled and are then enabled to match the saved mode. Setting Checked in
        /// code does not raise Click, so the constructor calls EnableFilter and
        /// mFilterCheckBox_Click itself. NewFilterInfo receives share name, owner, mode, tags and
        /// rating here; its enabled flags come only from handlers that run here or later.
        /// </summary>
        public DownloadFilterOptionsForm(AutoDownloadFileFilterInfo filterInfo)
        {
            InitializeComponent();

            DisableAll();
            mUniqueTagList.Clear();

            PreviousInfo = filterInfo;

            NewFilterInfo.Photo.ShareName = filterInfo.Photo.ShareName;
            NewFilterInfo.Photo.ShareOwner = filterInfo.Photo.ShareOwner;
            NewFilterInfo.Photo.FilterOption = filterInfo.Photo.FilterOption;
            mSelectedOption = filterInfo.Photo.FilterOption;
            // A mode other than these three leaves every criteria control disabled and the
            // designer's default radio, Thumbnails, checked.
            switch (filterInfo.Photo.FilterOption)
            {
                case AutoDownloadFilterOptions.THUMBNAILS:
                    mRadioThumbnails.Checked = true;
                    EnableFilter(false);
                    break;
                case AutoDownloadFilterOptions.FULL_RESOLUTION:
                    mRadioFullResolution.Checked = true;
                    EnableFilter(false);
                    break;
                case AutoDownloadFilterOptions.CRITERIOS:
                    mRadioCriteria.Checked = true;
                    EnableFilter(true);
                    break;
            }

            // Combo items are the enum's names, and SelectedIndex is taken from the enum's integer
            // value, so names and values must line up as index 0, 1, 2 and so on. The size
            // checkbox is still unchecked here, so SelectedIndexChanged writes nothing.
            string[] items = Enum.GetNames(typeof(AutoDownloadFilterBySizeOptions));
            comboBox1.DataSource = items;
            comboBox1.SelectedIndex = Convert.ToInt32(filterInfo.Photo.FileSizeOptions);

            if (filterInfo.Photo.TagsEnabled)
            {
                mFilterCheckBox.Checked = true;
                flowLayoutPanel1.Enabled = true;
            }

            // Tags are split on commas with no trimming, so chip text must match exactly, spaces
            // included, to start selected. The handler call then fetches and draws the chips, or
            // clears TagsEnabled and disables the panel when the checkbox is unchecked.
            if (!String.IsNullOrEmpty(filterInfo.Photo.Tags))
            {
                NewFilterInfo.Photo.Tags = filterInfo.Photo.Tags;
                string[] str = filterInfo.Photo.Tags.Split(new Char[] { ',' });
                mFilterTagList = new ArrayList(str);
                mFilterCheckBox_Click(mFilterCheckBox, new EventArgs());
            }

            if (filterInfo.Photo.RatingEnabled)
            {
                mRatingCheckbox.Checked = true;
            }
            // Rating is stored as text; for example "3" sets three stars. Convert.ToInt32 throws
            // if the text is not a number.
            if (!String.IsNullOrEmpty(filterInfo.Photo.Rating))
            {
                mStarRatingCtrl.Enabled = true;
                mStarRatingCtrl.Rating = Convert.ToInt32(filterInfo.Photo.Rating);
                NewFilterInfo.Photo.Rating = filterInfo.Photo.Rating;
            }

            if (filterInfo.Photo.SizeEnabled)
            {
                mLessThan100.Checked = true;
            }
            // Assigning Text raises TextChanged, which copies the size and combo choice into
            // NewFilterInfo only when the size checkbox was checked above.
            if (!String.IsNullOrEmpty(filterInfo.Photo.Filesize))
            {
                textBox1.Enabled = true;
                comboBox1.Enabled = true;
                textBox1.Text = filterInfo.Photo.Filesize;
            }
        }

        /// <summary>
        /// Adds one rounded, clickable tag chip to the flow panel; empty text adds nothing. Name
        /// and Text use the panel's current child count, so chips are numbered lblTag0, lblTag1 and
        /// so on in order of adding. Every chip shares label_Click.
        /// </summary>
        public void AddFileTag(string tagText, bool bSelected)
        {
            if (!String.IsNullOrEmpty(tagText))
            {
                ShapeControl lblTag = new ShapeControl();
                lblTag.ActiveControl = null;
                lblTag.AutoHeight = 15;
                lblTag.AutoWidth = true;
                lblTag.BackColor = Color.Transparent;
                lblTag.BorderColor = Color.FromArgb(48, 48, 48);
                lblTag.FillColor = Color.FromArgb(80, 80, 80);
                lblTag.Font = new Font("Arial", 7F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
                lblTag.ForeColor = Color.White;
                lblTag.LabelText = tagText;
                lblTag.Location = new Point(635, 93);
                lblTag.Name = "lblTag" + flowLayoutPanel1.Controls.Count.ToString();
                lblTag.Radius = 7;
                lblTag.ShadowBorderColor = Color.White;
                lblTag.ShadowFillColor = Color.DimGray;
                lblTag.ShadowSize = 1;
                lblTag.ShowBorder = true;
                lblTag.ShowShadow = false;
                lblTag.ShowTextShadow = false;
                lblTag.ShowShadowBorder = true;
                lblTag.TabStop = false;
                lblTag.Text = "lblTag" + flowLayoutPanel1.Controls.Count.ToString();
                lblTag.TextShadowColor = Color.DimGray;
                lblTag.TextShadowSize = 0;
                lblTag.Margin = new Padding(0, 0, 2, 2);
                lblTag.SelectedFillColor = Color.DarkOliveGreen;
                lblTag.IsClickEnabled = true;
                lblTag.IsSelected = bSelected;
                lblTag.Click += new EventHandler(label_Click);

                flowLayoutPanel1.Controls.Add(lblTag);
            }
        }

        /// <summary>
        /// Keeps NewFilterInfo.Photo.Tags as a comma list in step with the chip's selection,
        /// branching on IsSelected as it reads when the handler runs. When Tags is null nothing
        /// changes.
        /// </summary>
        private void label_Click(object sender, EventArgs e)
        {
            if (null != sender && sender is ShapeControl)
            {
                ShapeControl lblTag = (ShapeControl)sender;
                if (!lblTag.IsSelected)
                {                    
                    if (null != NewFilterInfo.Photo.Tags)
                    {
                        string tagsText = NewFilterInfo.Photo.Tags;
                        // Adding: with Tags "a,b" and chip "c" the result is "a,b,c"; a chip
                        // already in the list leaves it unchanged. The trims drop a stray leading
                        // or trailing comma.
                        if (!String.IsNullOrEmpty(tagsText))
                        {
                            // The presence test is a per-item match on the comma list.
                            if (Array.IndexOf(tagsText.Split(','), lblTag.LabelText) < 0)
                                tagsText = tagsText + "," + lblTag.LabelText;
                            tagsText = tagsText.TrimStart(new Char[] { ',' });
                            tagsText = tagsText.TrimEnd(new Char[] { ',' });
                            NewFilterInfo.Photo.Tags = tagsText;
                        }
                        else
                        {
                            tagsText = lblTag.LabelText;
                            NewFilterInfo.Photo.Tags = tagsText;
                        }
                    }
                }
                else
                {
                    if (null != NewFilterInfo.Photo.Tags)
                    {
                        string tagsText = NewFilterInfo.Photo.Tags;
                        if (!String.IsNullOrEmpty(tagsText))
                        {
                            // Removing: the list is wrapped in commas so only whole items match;
                            // "a,b,c" without "b" becomes ",a,c," and then "a,c". Contains is a
                            // substring test, so chip "a" with Tags "ab" passes it, but the
                            // wrapped replace finds no ",a," and the list stays "ab".
                            if (tagsText.Contains(lblTag.LabelText))
                                tagsText = ("," + tagsText + ",").Replace("," + lblTag.LabelText + ",", ",");
                            // Collapses a doubled comma, such as one from an empty item in the
                            // stored list, before the ends are trimmed.
                            tagsText = tagsText.Replace(",,", ",");
                            tagsText = tagsText.TrimStart(new Char[] { ',' });
                            tagsText = tagsText.TrimEnd(new Char[] { ',' });
                            NewFilterInfo.Photo.Tags = tagsText;
                        }
                    }
                }

                DBG.INFO(NewFilterInfo.Photo.Tags);
            }
        }


        /// <summary>
        /// Returns mSelectedOption, set by the constructor, the radio handlers and the three mode
        /// label handlers.
        /// </summary>
        public AutoDownloadFilterOptions GetSelectedFilterOption()
        {
            return mSelectedOption;
        }

        /// <summary>
        /// Each radio handler enables or disables the criteria controls and records the mode in
        /// both mSelectedOption and NewFilterInfo.
        /// </summary>
        private void mRadioThumbnails_Click(object sender, EventArgs e)
        {
            EnableFilter(false);
            mSelectedOption = AutoDownloadFilterOptions.THUMBNAILS;
            NewFilterInfo.Photo.FilterOption = AutoDownloadFilterOptions.THUMBNAILS;
        }

        private void mRadioFullResolution_Click(object sender, EventArgs e)
        {
            EnableFilter(false);
            mSelectedOption = AutoDownloadFilterOptions.FULL_RESOLUTION;
            NewFilterInfo.Photo.FilterOption = AutoDownloadFilterOptions.FULL_RESOLUTION;
        }

        private void mRadioCriteria_Click(object sender, EventArgs e)
        {
            EnableFilter(true);
            mSelectedOption = AutoDownloadFilterOptions.CRITERIOS;
            NewFilterInfo.Photo.FilterOption = AutoDownloadFilterOptions.CRITERIOS;
        }
        
        /// <summary>
        /// Each field of NewFilterInfo, as the handlers have left it, is compared with
        /// PreviousInfo, and any difference sets IsModified. Strings compare by value, so a null
        /// Tags against an empty one counts as a change.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (NewFilterInfo.Photo.TagsEnabled != PreviousInfo.Photo.TagsEnabled)
                IsModified = true;
            if (NewFilterInfo.Photo.RatingEnabled != PreviousInfo.Photo.RatingEnabled)
                IsModified = true;
            if (NewFilterInfo.Photo.SizeEnabled != PreviousInfo.Photo.SizeEnabled)
                IsModified = true;
            if (NewFilterInfo.Photo.Filesize != PreviousInfo.Photo.Filesize)
                IsModified = true;
            if (NewFilterInfo.Photo.FileSizeOptions != PreviousInfo.Photo.FileSizeOptions)
                IsModified = true;
            if (NewFilterInfo.Photo.FilterOption != PreviousInfo.Photo.FilterOption)
                IsModified = true;
            if (NewFilterInfo.Photo.Rating != PreviousInfo.Photo.Rating)
                IsModified = true;
            if (NewFilterInfo.Photo.Tags != PreviousInfo.Photo.Tags)
                IsModified = true;

            // After the comparison, checked size and rating boxes have their current control
            // values copied in, so the saved settings reflect the controls even if no change event
            // ran.
            if (mLessThan100.Checked)
            {
                NewFilterInfo.Photo.SizeEnabled = true;
                NewFilterInfo.Photo.Filesize = textBox1.Text;
                NewFilterInfo.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)comboBox1.SelectedIndex;
            }
            if (mRatingCheckbox.Checked)
            {
                NewFilterInfo.Photo.RatingEnabled= true;
                NewFilterInfo.Photo.Rating = mStarRatingCtrl.Rating.ToString();
            }

            // Setting DialogResult before Close lets a ShowDialog caller read OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Releases mouse capture and sends a message to this form's own window handle;
        /// Window_MouseDown calls it on a left press over the panels, logo and title.
        /// </summary>
        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, 161, 2, 0);
        }

        private void Window_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                MoveWindow();
        }

        /// <summary>
        /// Clicking a mode label checks its radio, sets mSelectedOption and enables or disables the
        /// criteria controls.
        /// </summary>
        private void embosedLabel2_Click(object sender, EventArgs e)
        {
            EnableFilter(false);
            mRadioThumbnails.Checked = true;
            mSelectedOption = AutoDownloadFilterOptions.THUMBNAILS;
        }

        private void embosedLabel3_Click(object sender, EventArgs e)
        {
            EnableFilter(false);
            mRadioFullResolution.Checked = true;
            mSelectedOption = AutoDownloadFilterOptions.FULL_RESOLUTION;
        }

        private void embosedLabel4_Click(object sender, EventArgs e)
        {
            EnableFilter(true);
            mRadioCriteria.Checked = true;
            mSelectedOption = AutoDownloadFilterOptions.CRITERIOS;
        }

        /// <summary>
        /// Disables every criteria input except the tag flow panel; used in the constructor before
        /// the saved mode re-enables them.
        /// </summary>
        private void DisableAll()
        {
            mFilterCheckBox.Enabled = false;
            mRatingCheckbox.Enabled = false;
            mLessThan100.Enabled = false;
            textBox1.Enabled = false;
            comboBox1.Enabled = false;
            mSelectAllLinkLabel.Enabled = false;
            mSelectNoneLinkLabel.Enabled = false;
            mStarRatingCtrl.Enabled = false;
        }

        /// <summary>
        /// Turns all criteria controls on or off together, tag panel included; checkbox states and
        /// NewFilterInfo are left as they are.
        /// </summary>
        private void EnableFilter(Boolean bTrue)
        {
            mFilterCheckBox.Enabled = bTrue;
            mRatingCheckbox.Enabled = bTrue;
            mLessThan100.Enabled = bTrue;
            mSelectAllLinkLabel.Enabled = bTrue;
            mSelectNoneLinkLabel.Enabled = bTrue;
            flowLayoutPanel1.Enabled = bTrue;
            mStarRatingCtrl.Enabled = bTrue; ;
            textBox1.Enabled = bTrue;
            comboBox1.Enabled = bTrue;
        }

        /// <summary>
        /// Flips the tag checkbox when its caption is clicked, then calls mFilterCheckBox_Click
        /// because changing Checked in code does not raise Click.
        /// </summary>
        private void embosedLabel5_Click(object sender, EventArgs e)
        {
            if (mFilterCheckBox.Enabled)
            {
                if (mFilterCheckBox.Checked)
                    mFilterCheckBox.Checked = false;
                else
                    mFilterCheckBox.Checked = true;

                mFilterCheckBox_Click(mFilterCheckBox, e);
            }
        }

        /// <summary>
        /// Flips the rating checkbox from its caption, but only while the checkbox is enabled.
        /// </summary>
        private void embosedLabel6_Click(object sender, EventArgs e)
        {
            if (mRatingCheckbox.Enabled)
            {
                if (mRatingCheckbox.Checked)
                    mRatingCheckbox.Checked = false;
                else
                    mRatingCheckbox.Checked = true;
            }
        }

        private void embosedLabel7_Click(object sender, EventArgs e)
        {
            if (mLessThan100.Enabled)
            {
                if (mLessThan100.Checked)
                    mLessThan100.Checked = false;
                else
                    mLessThan100.Checked = true;
            }
        }

        /// <summary>
        /// Checked: sets TagsEnabled, enables the select links and chip panel, fetches tags if none
        /// are cached, and draws the chips once. Unchecked: clears TagsEnabled and disables them;
        /// existing chips and Tags are kept.
        /// </summary>
        private void mFilterCheckBox_Click(object sender, EventArgs e)
        {
            if (mFilterCheckBox.Checked)
            {
                NewFilterInfo.Photo.TagsEnabled = true;
                mSelectAllLinkLabel.Enabled = true;
                mSelectNoneLinkLabel.Enabled = true;
                flowLayoutPanel1.Enabled = true;

                // The fetch is a synchronous call made from this click handler. An empty response
                // leaves the cache empty, so the next check tries again.
                if (mUniqueTagList.Count == 0)
                {
                    string strResult = string.Empty;
                    using (WebClientManager client = new WebClientManager())
                    {
                        client.IsTimoutIncreased = true;
                        client.SetInitialTimeout(120000);
                        strResult = client.DoGetShareDigest(PreviousInfo.Photo.ShareOwner, PreviousInfo.Photo.ShareName, 0, 3);
                    }
                    if (!String.IsNullOrEmpty(strResult))
                    {
                        ResponseParser nr = new ResponseParser(strResult);
                        if ((null != nr))
                        {
                            if (nr.isValidStatus())
                            {
                                List<FileDigest> filedigestlist = nr.getFileDigest(true);
                                if (filedigestlist != null && filedigestlist.Count > 0)
                                {
                                    foreach (FileDigest filedigest in filedigestlist)
                                    {
                                        List<FileTag> taglist;
                                        if (filedigest.tags != null && filedigest.tags.Count > 0)
                                        {
                                            taglist = filedigest.tags;
                                            foreach (FileTag filetag in taglist)
                                            {
                                                // Each FileTag supplies text from t, or from tag
                                                // when t is empty; that text may hold several
                                                // comma-separated tags, e.g. "x,y" yields x and y,
                                                // each cached once.
                                                string strTmp = !String.IsNullOrEmpty(filetag.t) ? filetag.t : filetag.tag;
                                                if (!String.IsNullOrEmpty(strTmp))
                                                {
                                                    string[] tags = strTmp.Split(',');
                                                    foreach (string tag in tags)
                                                    {
                                                        if (!mUniqueTagList.Contains(tag))
                                                        {
                                                            mUniqueTagList.Add(tag);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // A parsed response with no tags, valid status or not, stores one
                            // empty string so the count is nonzero and no refetch happens;
                            // AddFileTag skips it, so no chip appears.
                            if (mUniqueTagList.Count == 0)
                            {
                                mUniqueTagList.Add(string.Empty);
                            }
                        }
                    }
                }
                // Chips are built only while the panel is empty, so rechecking the box does not
                // duplicate them; with only the empty placeholder cached the panel stays empty and
                // this loop reruns without adding anything.
                if (flowLayoutPanel1.Controls.Count ==0)
                {
                    foreach (string tag in mUniqueTagList)
                    {
                        if (mFilterTagList != null && mFilterTagList.Contains(tag))
                            AddFileTag(tag, true);
                        else
                            AddFileTag(tag, false);
                    }
                }
            }
            else
            {
                NewFilterInfo.Photo.TagsEnabled = false;
                mSelectAllLinkLabel.Enabled = false;
                mSelectNoneLinkLabel.Enabled = false;
                flowLayoutPanel1.Enabled = false;
            }
        }

        /// <summary>
        /// Checking copies the current star count into Rating as text; unchecking clears only
        /// RatingEnabled and leaves Rating as it was.
        /// </summary>
        private void mRatingCheckbox_Click(object sender, EventArgs e)
        {
            if (mRatingCheckbox.Checked)
            {
                mStarRatingCtrl.Enabled = true;
                NewFilterInfo.Photo.RatingEnabled = true;
                NewFilterInfo.Photo.Rating = mStarRatingCtrl.Rating.ToString();
            }
            else
            {
                NewFilterInfo.Photo.RatingEnabled = false;
                mStarRatingCtrl.Enabled = false;
            }
            DBG.INFO(NewFilterInfo.Photo.Rating);
        }

        /// <summary>
        /// Checking copies the textbox text and combo index into NewFilterInfo; the index is cast
        /// straight to AutoDownloadFilterBySizeOptions, the same index-to-value mapping the
        /// constructor uses.
        /// </summary>
        private void mLessThan100_Click(object sender, EventArgs e)
        {
            if (mLessThan100.Checked)
            {
                NewFilterInfo.Photo.SizeEnabled = true;
                textBox1.Enabled = true;
                comboBox1.Enabled = true;
                NewFilterInfo.Photo.Filesize = textBox1.Text;
                NewFilterInfo.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)comboBox1.SelectedIndex;
                DBG.INFO(NewFilterInfo.Photo.Filesize + ", " + NewFilterInfo.Photo.FileSizeOptions);
            }
            else
            {
                NewFilterInfo.Photo.SizeEnabled = false;
                textBox1.Enabled = false;
                comboBox1.Enabled = false;
            }
        }



        /// <summary>
        /// Star clicks update Rating only while the rating checkbox is checked.
        /// </summary>
        private void mStarRatingCtrl_Click(object sender, EventArgs e)
        {
            if (mRatingCheckbox.Checked)
            {
                NewFilterInfo.Photo.Rating = mStarRatingCtrl.Rating.ToString();
                DBG.INFO(NewFilterInfo.Photo.Rating);
            }
        }

        private void textBox1_Leave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Selects every chip and rebuilds Tags from all of them in panel order, e.g. chips a, b, c
        /// give "a,b,c," and then "a,b,c" after the trim. The cast relies on every panel child
        /// being a ShapeControl, as AddFileTag makes them.
        /// </summary>
        private void mSelectAllLinkLabel_Click(object sender, EventArgs e)
        {
            if (mFilterCheckBox.Checked)
            {
                NewFilterInfo.Photo.Tags = String.Empty;
                foreach (ShapeControl control in flowLayoutPanel1.Controls)
                {
                    control.SetSelected();
                    NewFilterInfo.Photo.Tags += control.LabelText + ",";
                }
                NewFilterInfo.Photo.Tags = NewFilterInfo.Photo.Tags.TrimEnd(new Char[] { ',' });
                DBG.INFO(NewFilterInfo.Photo.Tags);
            }
        }

        /// <summary>
        /// Unselects every chip and empties Tags; both link handlers act only while the tag
        /// checkbox is checked.
        /// </summary>
        private void mSelectNoneLinkLabel_Click(object sender, EventArgs e)
        {
            if (mFilterCheckBox.Checked)
            {
                foreach (ShapeControl control in flowLayoutPanel1.Controls)
                {
                    control.UnSelect();
                }
                NewFilterInfo.Photo.Tags = String.Empty;
                DBG.INFO(NewFilterInfo.Photo.Tags);
            }
        }

        /// <summary>
        /// Text and combo changes keep Filesize and FileSizeOptions in step only while the size
        /// checkbox is checked; the text is stored as typed, up to the box's four-character limit,
        /// without parsing.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (mLessThan100.Checked)
            {
                NewFilterInfo.Photo.Filesize = textBox1.Text;
                NewFilterInfo.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)comboBox1.SelectedIndex;
                DBG.INFO(NewFilterInfo.Photo.Filesize + ", " + NewFilterInfo.Photo.FileSizeOptions);
            }
        }

        /// <summary>
        /// Same copy as textBox1_TextChanged, triggered by a new combo choice.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (mLessThan100.Checked)
            {
                NewFilterInfo.Photo.Filesize = textBox1.Text;
                NewFilterInfo.Photo.FileSizeOptions = (AutoDownloadFilterBySizeOptions)comboBox1.SelectedIndex;
                DBG.INFO(NewFilterInfo.Photo.Filesize + ", " + NewFilterInfo.Photo.FileSizeOptions);
            }
        }


        #region Dispose
        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadFilterOptionsForm));
            this.mLeftPadPanel = new System.Windows.Forms.Panel();
            this.mRightPadPanel = new System.Windows.Forms.Panel();
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.embosedLabel8 = new EmbosedLabel();
            this.shapeControl3 = new ShapeControl();
            this.embosedLabel7 = new EmbosedLabel();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.mLessThan100 = new System.Windows.Forms.CheckBox();
            this.shapeControl2 = new ShapeControl();
            this.mStarRatingCtrl = new DevComponents.DotNetBar.Controls.RatingStar();
            this.embosedLabel6 = new EmbosedLabel();
            this.mRatingCheckbox = new System.Windows.Forms.CheckBox();
            this.shapeControl1 = new ShapeControl();
            this.embosedLabel5 = new EmbosedLabel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.mFilterCheckBox = new System.Windows.Forms.CheckBox();
            this.mSelectAllLinkLabel = new System.Windows.Forms.LinkLabel();
            this.mSelectNoneLinkLabel = new System.Windows.Forms.LinkLabel();
            this.embosedLabel4 = new EmbosedLabel();
            this.mRadioCriteria = new System.Windows.Forms.RadioButton();
            this.embosedLabel3 = new EmbosedLabel();
            this.embosedLabel2 = new EmbosedLabel();
            this.mRadioFullResolution = new System.Windows.Forms.RadioButton();
            this.mRadioThumbnails = new System.Windows.Forms.RadioButton();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.btnCancel = new SpecialButton(this.components);
            this.btnSave = new SpecialButton(this.components);
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new EmbosedLabel();
            this.mMiddlePanel.SuspendLayout();
            this.shapeControl3.SuspendLayout();
            this.shapeControl2.SuspendLayout();
            this.shapeControl1.SuspendLayout();
            this.mBottomPanel.SuspendLayout();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mLeftPadPanel
            // 
            this.mLeftPadPanel.BackColor = System.Drawing.Color.Black;
            this.mLeftPadPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.mLeftPadPanel.Location = new System.Drawing.Point(0, 0);
            this.mLeftPadPanel.Name = "mLeftPadPanel";
            this.mLeftPadPanel.Size = new System.Drawing.Size(1, 417);
            this.mLeftPadPanel.TabIndex = 0;
            // 
            // mRightPadPanel
            // 
            this.mRightPadPanel.BackColor = System.Drawing.Color.Black;
            this.mRightPadPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mRightPadPanel.Location = new System.Drawing.Point(658, 0);
            this.mRightPadPanel.Name = "mRightPadPanel";
            this.mRightPadPanel.Size = new System.Drawing.Size(1, 417);
            this.mRightPadPanel.TabIndex = 0;
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.Controls.Add(this.embosedLabel8);
            this.mMiddlePanel.Controls.Add(this.shapeControl3);
            this.mMiddlePanel.Controls.Add(this.shapeControl2);
            this.mMiddlePanel.Controls.Add(this.shapeControl1);
            this.mMiddlePanel.Controls.Add(this.embosedLabel4);
            this.mMiddlePanel.Controls.Add(this.mRadioCriteria);
            this.mMiddlePanel.Controls.Add(this.embosedLabel3);
            this.mMiddlePanel.Controls.Add(this.embosedLabel2);
            this.mMiddlePanel.Controls.Add(this.mRadioFullResolution);
            this.mMiddlePanel.Controls.Add(this.mRadioThumbnails);
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(1, 72);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(657, 276);
            this.mMiddlePanel.TabIndex = 2;
            this.mMiddlePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // embosedLabel8
            // 
            this.embosedLabel8.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel8.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel8.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel8.AutoHeight = 16;
            this.embosedLabel8.AutoScrollParent = false;
            this.embosedLabel8.AutoWidth = false;
            this.embosedLabel8.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel8.EnableHyphen = false;
            this.embosedLabel8.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(136)))), ((int)(((byte)(136)))));
            this.embosedLabel8.FormatText = "";
            this.embosedLabel8.IsField = false;
            this.embosedLabel8.LabelText = "Automatically Download:";
            this.embosedLabel8.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel8.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel8.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel8.LineThickness = 1;
            this.embosedLabel8.Location = new System.Drawing.Point(23, 7);
            this.embosedLabel8.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.embosedLabel8.Name = "embosedLabel8";
            this.embosedLabel8.ShadowColor = System.Drawing.Color.Gray;
            this.embosedLabel8.ShadowLeft = 1;
            this.embosedLabel8.ShadowTop = 1;
            this.embosedLabel8.ShowLine = false;
            this.embosedLabel8.ShowShadow = false;
            this.embosedLabel8.Size = new System.Drawing.Size(547, 19);
            this.embosedLabel8.TabIndex = 15;
            this.embosedLabel8.Tag = "off";
            this.embosedLabel8.TextLeft = 0;
            this.embosedLabel8.TextLeftOnRectangle = 1;
            this.embosedLabel8.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel8.TextTop = 0;
            this.embosedLabel8.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // shapeControl3
            // 
            this.shapeControl3.ActiveControl = null;
            this.shapeControl3.AutoHeight = 30;
            this.shapeControl3.AutoWidth = false;
            this.shapeControl3.BorderColor = System.Drawing.Color.DimGray;
            this.shapeControl3.Controls.Add(this.embosedLabel7);
            this.shapeControl3.Controls.Add(this.comboBox1);
            this.shapeControl3.Controls.Add(this.textBox1);
            this.shapeControl3.Controls.Add(this.mLessThan100);
            this.shapeControl3.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.shapeControl3.IsClickEnabled = false;
            this.shapeControl3.IsSelected = false;
            this.shapeControl3.LabelText = "";
            this.shapeControl3.Location = new System.Drawing.Point(357, 195);
            this.shapeControl3.Name = "shapeControl3";
            this.shapeControl3.Radius = 5;
            this.shapeControl3.SelectedFillColor = System.Drawing.Color.Yellow;
            this.shapeControl3.ShadowBorderColor = System.Drawing.Color.White;
            this.shapeControl3.ShadowFillColor = System.Drawing.Color.DimGray;
            this.shapeControl3.ShadowSize = 2;
            this.shapeControl3.ShowBorder = true;
            this.shapeControl3.ShowShadow = false;
            this.shapeControl3.ShowShadowBorder = true;
            this.shapeControl3.ShowTextShadow = false;
            this.shapeControl3.Size = new System.Drawing.Size(282, 58);
            this.shapeControl3.TabIndex = 14;
            this.shapeControl3.Text = "shapeControl3";
            this.shapeControl3.TextShadowColor = System.Drawing.Color.Black;
            this.shapeControl3.TextShadowSize = 1;
            // 
            // embosedLabel7
            // 
            this.embosedLabel7.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel7.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel7.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel7.AutoHeight = 14;
            this.embosedLabel7.AutoScrollParent = false;
            this.embosedLabel7.AutoWidth = false;
            this.embosedLabel7.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel7.EnableHyphen = false;
            this.embosedLabel7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel7.FormatText = "";
            this.embosedLabel7.IsField = false;
            this.embosedLabel7.LabelText = "Download file less than";
            this.embosedLabel7.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel7.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel7.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel7.LineThickness = 1;
            this.embosedLabel7.Location = new System.Drawing.Point(32, 20);
            this.embosedLabel7.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel7.Name = "embosedLabel7";
            this.embosedLabel7.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel7.ShadowLeft = 1;
            this.embosedLabel7.ShadowTop = 1;
            this.embosedLabel7.ShowLine = false;
            this.embosedLabel7.ShowShadow = false;
            this.embosedLabel7.Size = new System.Drawing.Size(139, 18);
            this.embosedLabel7.TabIndex = 19;
            this.embosedLabel7.Tag = "off";
            this.embosedLabel7.TextLeft = 0;
            this.embosedLabel7.TextLeftOnRectangle = 1;
            this.embosedLabel7.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel7.TextTop = 0;
            this.embosedLabel7.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel7.Click += new System.EventHandler(this.embosedLabel7_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(228, 18);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(40, 21);
            this.comboBox1.TabIndex = 11;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(182, 19);
            this.textBox1.MaxLength = 4;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(42, 20);
            this.textBox1.TabIndex = 10;
            this.textBox1.Text = "100";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.Leave += new System.EventHandler(this.textBox1_Leave);
            // 
            // mLessThan100
            // 
            this.mLessThan100.AutoSize = true;
            this.mLessThan100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mLessThan100.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLessThan100.Location = new System.Drawing.Point(15, 22);
            this.mLessThan100.Name = "mLessThan100";
            this.mLessThan100.Size = new System.Drawing.Size(15, 14);
            this.mLessThan100.TabIndex = 9;
            this.mLessThan100.UseVisualStyleBackColor = false;
            this.mLessThan100.Click += new System.EventHandler(this.mLessThan100_Click);
            // 
            // shapeControl2
            // 
            this.shapeControl2.ActiveControl = null;
            this.shapeControl2.AutoHeight = 30;
            this.shapeControl2.AutoWidth = false;
            this.shapeControl2.BorderColor = System.Drawing.Color.DimGray;
            this.shapeControl2.Controls.Add(this.mStarRatingCtrl);
            this.shapeControl2.Controls.Add(this.embosedLabel6);
            this.shapeControl2.Controls.Add(this.mRatingCheckbox);
            this.shapeControl2.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.shapeControl2.IsClickEnabled = false;
            this.shapeControl2.IsSelected = false;
            this.shapeControl2.LabelText = "";
            this.shapeControl2.Location = new System.Drawing.Point(357, 123);
            this.shapeControl2.Name = "shapeControl2";
            this.shapeControl2.Radius = 5;
            this.shapeControl2.SelectedFillColor = System.Drawing.Color.Yellow;
            this.shapeControl2.ShadowBorderColor = System.Drawing.Color.White;
            this.shapeControl2.ShadowFillColor = System.Drawing.Color.DimGray;
            this.shapeControl2.ShadowSize = 2;
            this.shapeControl2.ShowBorder = true;
            this.shapeControl2.ShowShadow = false;
            this.shapeControl2.ShowShadowBorder = true;
            this.shapeControl2.ShowTextShadow = false;
            this.shapeControl2.Size = new System.Drawing.Size(282, 58);
            this.shapeControl2.TabIndex = 13;
            this.shapeControl2.Text = "shapeControl2";
            this.shapeControl2.TextShadowColor = System.Drawing.Color.Black;
            this.shapeControl2.TextShadowSize = 1;
            // 
            // mStarRatingCtrl
            // 
            this.mStarRatingCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mStarRatingCtrl.Cursor = System.Windows.Forms.Cursors.Hand;
            // 
            // 
            // 
            this.mStarRatingCtrl.CustomImages.AverageRated = Resource.rating;
            this.mStarRatingCtrl.CustomImages.Rated = Resource.rating;
            this.mStarRatingCtrl.CustomImages.RatedMouseOver = Resource.rating;
            this.mStarRatingCtrl.CustomImages.Unrated = Resource.rating2;
            this.mStarRatingCtrl.CustomImages.UnratedMouseOver = Resource.rating2;
            this.mStarRatingCtrl.Location = new System.Drawing.Point(181, 21);
            this.mStarRatingCtrl.Name = "mStarRatingCtrl";
            this.mStarRatingCtrl.Size = new System.Drawing.Size(89, 19);
            this.mStarRatingCtrl.TabIndex = 19;
            this.mStarRatingCtrl.TextColor = System.Drawing.Color.Empty;
            this.mStarRatingCtrl.Click += new System.EventHandler(this.mStarRatingCtrl_Click);
            // 
            // embosedLabel6
            // 
            this.embosedLabel6.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel6.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel6.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel6.AutoHeight = 14;
            this.embosedLabel6.AutoScrollParent = false;
            this.embosedLabel6.AutoWidth = false;
            this.embosedLabel6.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel6.EnableHyphen = false;
            this.embosedLabel6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel6.FormatText = "";
            this.embosedLabel6.IsField = false;
            this.embosedLabel6.LabelText = "Filter by ratings";
            this.embosedLabel6.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel6.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel6.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel6.LineThickness = 1;
            this.embosedLabel6.Location = new System.Drawing.Point(32, 21);
            this.embosedLabel6.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel6.Name = "embosedLabel6";
            this.embosedLabel6.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel6.ShadowLeft = 1;
            this.embosedLabel6.ShadowTop = 1;
            this.embosedLabel6.ShowLine = false;
            this.embosedLabel6.ShowShadow = false;
            this.embosedLabel6.Size = new System.Drawing.Size(139, 18);
            this.embosedLabel6.TabIndex = 18;
            this.embosedLabel6.Tag = "off";
            this.embosedLabel6.TextLeft = 0;
            this.embosedLabel6.TextLeftOnRectangle = 1;
            this.embosedLabel6.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel6.TextTop = 0;
            this.embosedLabel6.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel6.Click += new System.EventHandler(this.embosedLabel6_Click);
            // 
            // mRatingCheckbox
            // 
            this.mRatingCheckbox.AutoSize = true;
            this.mRatingCheckbox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mRatingCheckbox.Location = new System.Drawing.Point(15, 23);
            this.mRatingCheckbox.Name = "mRatingCheckbox";
            this.mRatingCheckbox.Size = new System.Drawing.Size(15, 14);
            this.mRatingCheckbox.TabIndex = 14;
            this.mRatingCheckbox.UseVisualStyleBackColor = false;
            this.mRatingCheckbox.Click += new System.EventHandler(this.mRatingCheckbox_Click);
            // 
            // shapeControl1
            // 
            this.shapeControl1.ActiveControl = null;
            this.shapeControl1.AutoHeight = 30;
            this.shapeControl1.AutoWidth = false;
            this.shapeControl1.BorderColor = System.Drawing.Color.DimGray;
            this.shapeControl1.Controls.Add(this.embosedLabel5);
            this.shapeControl1.Controls.Add(this.flowLayoutPanel1);
            this.shapeControl1.Controls.Add(this.mFilterCheckBox);
            this.shapeControl1.Controls.Add(this.mSelectAllLinkLabel);
            this.shapeControl1.Controls.Add(this.mSelectNoneLinkLabel);
            this.shapeControl1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.shapeControl1.IsClickEnabled = false;
            this.shapeControl1.IsSelected = false;
            this.shapeControl1.LabelText = "";
            this.shapeControl1.Location = new System.Drawing.Point(20, 123);
            this.shapeControl1.Name = "shapeControl1";
            this.shapeControl1.Radius = 5;
            this.shapeControl1.SelectedFillColor = System.Drawing.Color.Yellow;
            this.shapeControl1.ShadowBorderColor = System.Drawing.Color.White;
            this.shapeControl1.ShadowFillColor = System.Drawing.Color.DimGray;
            this.shapeControl1.ShadowSize = 2;
            this.shapeControl1.ShowBorder = true;
            this.shapeControl1.ShowShadow = false;
            this.shapeControl1.ShowShadowBorder = true;
            this.shapeControl1.ShowTextShadow = false;
            this.shapeControl1.Size = new System.Drawing.Size(323, 130);
            this.shapeControl1.TabIndex = 9;
            this.shapeControl1.Text = "shapeControl1";
            this.shapeControl1.TextShadowColor = System.Drawing.Color.Black;
            this.shapeControl1.TextShadowSize = 1;
            // 
            // embosedLabel5
            // 
            this.embosedLabel5.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel5.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel5.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel5.AutoHeight = 14;
            this.embosedLabel5.AutoScrollParent = false;
            this.embosedLabel5.AutoWidth = false;
            this.embosedLabel5.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel5.EnableHyphen = false;
            this.embosedLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel5.FormatText = "";
            this.embosedLabel5.IsField = false;
            this.embosedLabel5.LabelText = "Filter by user or keyword";
            this.embosedLabel5.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel5.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel5.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel5.LineThickness = 1;
            this.embosedLabel5.Location = new System.Drawing.Point(32, 12);
            this.embosedLabel5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel5.Name = "embosedLabel5";
            this.embosedLabel5.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel5.ShadowLeft = 1;
            this.embosedLabel5.ShadowTop = 1;
            this.embosedLabel5.ShowLine = false;
            this.embosedLabel5.ShowShadow = false;
            this.embosedLabel5.Size = new System.Drawing.Size(154, 18);
            this.embosedLabel5.TabIndex = 17;
            this.embosedLabel5.Tag = "off";
            this.embosedLabel5.TextLeft = 0;
            this.embosedLabel5.TextLeftOnRectangle = 1;
            this.embosedLabel5.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel5.TextTop = 0;
            this.embosedLabel5.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel5.Click += new System.EventHandler(this.embosedLabel5_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 40);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(5);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(311, 84);
            this.flowLayoutPanel1.TabIndex = 16;
            // 
            // mFilterCheckBox
            // 
            this.mFilterCheckBox.AutoSize = true;
            this.mFilterCheckBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mFilterCheckBox.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mFilterCheckBox.Location = new System.Drawing.Point(15, 14);
            this.mFilterCheckBox.Name = "mFilterCheckBox";
            this.mFilterCheckBox.Size = new System.Drawing.Size(15, 14);
            this.mFilterCheckBox.TabIndex = 13;
            this.mFilterCheckBox.UseVisualStyleBackColor = false;
            this.mFilterCheckBox.Click += new System.EventHandler(this.mFilterCheckBox_Click);
            // 
            // mSelectAllLinkLabel
            // 
            this.mSelectAllLinkLabel.AutoSize = true;
            this.mSelectAllLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mSelectAllLinkLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSelectAllLinkLabel.LinkColor = System.Drawing.Color.SkyBlue;
            this.mSelectAllLinkLabel.Location = new System.Drawing.Point(195, 13);
            this.mSelectAllLinkLabel.Name = "mSelectAllLinkLabel";
            this.mSelectAllLinkLabel.Size = new System.Drawing.Size(52, 14);
            this.mSelectAllLinkLabel.TabIndex = 14;
            this.mSelectAllLinkLabel.TabStop = true;
            this.mSelectAllLinkLabel.Text = "Select All";
            this.mSelectAllLinkLabel.Click += new System.EventHandler(this.mSelectAllLinkLabel_Click);
            // 
            // mSelectNoneLinkLabel
            // 
            this.mSelectNoneLinkLabel.AutoSize = true;
            this.mSelectNoneLinkLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mSelectNoneLinkLabel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mSelectNoneLinkLabel.LinkColor = System.Drawing.Color.SkyBlue;
            this.mSelectNoneLinkLabel.Location = new System.Drawing.Point(252, 13);
            this.mSelectNoneLinkLabel.Name = "mSelectNoneLinkLabel";
            this.mSelectNoneLinkLabel.Size = new System.Drawing.Size(65, 14);
            this.mSelectNoneLinkLabel.TabIndex = 15;
            this.mSelectNoneLinkLabel.TabStop = true;
            this.mSelectNoneLinkLabel.Text = "Select None";
            this.mSelectNoneLinkLabel.Click += new System.EventHandler(this.mSelectNoneLinkLabel_Click);
            // 
            // embosedLabel4
            // 
            this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel4.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel4.AutoHeight = 16;
            this.embosedLabel4.AutoScrollParent = false;
            this.embosedLabel4.AutoWidth = false;
            this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel4.EnableHyphen = false;
            this.embosedLabel4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel4.FormatText = "";
            this.embosedLabel4.IsField = false;
            this.embosedLabel4.LabelText = "Matching Criteria";
            this.embosedLabel4.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel4.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel4.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel4.LineThickness = 1;
            this.embosedLabel4.Location = new System.Drawing.Point(56, 82);
            this.embosedLabel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel4.Name = "embosedLabel4";
            this.embosedLabel4.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel4.ShadowLeft = 1;
            this.embosedLabel4.ShadowTop = 1;
            this.embosedLabel4.ShowLine = false;
            this.embosedLabel4.ShowShadow = false;
            this.embosedLabel4.Size = new System.Drawing.Size(211, 25);
            this.embosedLabel4.TabIndex = 8;
            this.embosedLabel4.Tag = "off";
            this.embosedLabel4.TextLeft = 0;
            this.embosedLabel4.TextLeftOnRectangle = 1;
            this.embosedLabel4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel4.TextTop = 0;
            this.embosedLabel4.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel4.Click += new System.EventHandler(this.embosedLabel4_Click);
            // 
            // mRadioCriteria
            // 
            this.mRadioCriteria.AutoSize = true;
            this.mRadioCriteria.Location = new System.Drawing.Point(35, 86);
            this.mRadioCriteria.Name = "mRadioCriteria";
            this.mRadioCriteria.Size = new System.Drawing.Size(14, 13);
            this.mRadioCriteria.TabIndex = 7;
            this.mRadioCriteria.UseVisualStyleBackColor = true;
            this.mRadioCriteria.Click += new System.EventHandler(this.mRadioCriteria_Click);
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel3.AutoHeight = 16;
            this.embosedLabel3.AutoScrollParent = false;
            this.embosedLabel3.AutoWidth = false;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.EnableHyphen = false;
            this.embosedLabel3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "Full resolution (all)";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel3.LineThickness = 1;
            this.embosedLabel3.Location = new System.Drawing.Point(56, 57);
            this.embosedLabel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowLine = false;
            this.embosedLabel3.ShowShadow = false;
            this.embosedLabel3.Size = new System.Drawing.Size(211, 25);
            this.embosedLabel3.TabIndex = 6;
            this.embosedLabel3.Tag = "off";
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 1;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel3.Click += new System.EventHandler(this.embosedLabel3_Click);
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.AutoHeight = 16;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.EnableHyphen = false;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.White;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "Thumbnails only";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(56, 32);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.DimGray;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = false;
            this.embosedLabel2.Size = new System.Drawing.Size(211, 25);
            this.embosedLabel2.TabIndex = 5;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
            this.embosedLabel2.Click += new System.EventHandler(this.embosedLabel2_Click);
            // 
            // mRadioFullResolution
            // 
            this.mRadioFullResolution.AutoSize = true;
            this.mRadioFullResolution.Location = new System.Drawing.Point(35, 62);
            this.mRadioFullResolution.Name = "mRadioFullResolution";
            this.mRadioFullResolution.Size = new System.Drawing.Size(14, 13);
            this.mRadioFullResolution.TabIndex = 4;
            this.mRadioFullResolution.UseVisualStyleBackColor = true;
            this.mRadioFullResolution.Click += new System.EventHandler(this.mRadioFullResolution_Click);
            // 
            // mRadioThumbnails
            // 
            this.mRadioThumbnails.AutoSize = true;
            this.mRadioThumbnails.Checked = true;
            this.mRadioThumbnails.Location = new System.Drawing.Point(35, 38);
            this.mRadioThumbnails.Name = "mRadioThumbnails";
            this.mRadioThumbnails.Size = new System.Drawing.Size(14, 13);
            this.mRadioThumbnails.TabIndex = 3;
            this.mRadioThumbnails.TabStop = true;
            this.mRadioThumbnails.UseVisualStyleBackColor = true;
            this.mRadioThumbnails.Click += new System.EventHandler(this.mRadioThumbnails_Click);
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackgroundImage = Resource.login_bottom;
            this.mBottomPanel.Controls.Add(this.btnCancel);
            this.mBottomPanel.Controls.Add(this.btnSave);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 348);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(657, 69);
            this.mBottomPanel.TabIndex = 1;
            this.mBottomPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.ActiveControl = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonState = SpecialButtonState.Normal;
            this.btnCancel.CheckState = false;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.LabelText = "Cancel";
            this.btnCancel.Location = new System.Drawing.Point(546, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ActiveControl = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonState = SpecialButtonState.Normal;
            this.btnSave.CheckState = false;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.LabelText = "OK";
            this.btnSave.Location = new System.Drawing.Point(447, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 8;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = Resource.login_top;
            this.mTopPanel.Controls.Add(this.pictureBox1);
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(657, 72);
            this.mTopPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(550, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 19;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Download Filtering Options";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.White;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(657, 72);
            this.embosedLabel1.TabIndex = 3;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 25;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // DownloadFilterOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(659, 417);
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.mRightPadPanel);
            this.Controls.Add(this.mLeftPadPanel);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadFilterOptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Download Filtering Options";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.mMiddlePanel.ResumeLayout(false);
            this.mMiddlePanel.PerformLayout();
            this.shapeControl3.ResumeLayout(false);
            this.shapeControl3.PerformLayout();
            this.shapeControl2.ResumeLayout(false);
            this.shapeControl2.PerformLayout();
            this.shapeControl1.ResumeLayout(false);
            this.shapeControl1.PerformLayout();
            this.mBottomPanel.ResumeLayout(false);
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
	    #endregion

    }
}
