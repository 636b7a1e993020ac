/*
 * Displays one share owner as a selectable row: the owner's name (with " (me)" added for the
 * configured user), a profile picture read from disk, and how many invited shares they have. The
 * constructor copies the supplied ShareListInfo and fills the labels; the designer's timer then
 * reloads the picture every 10 seconds. A single left press raises
 * SharingCircleCtrlEx_ControlClicked, while a double press or a click on the arrow flips its Tag
 * between "right" and "down" and raises ExpandImage_Clicked with the parent panel. Callers add or
 * remove the highlight with ToggleSelection and show the new-items star with
 * ShowShareNewItemsStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using DevComponents.DotNetBar;

using Galvilix.Utility;
using Galvilix.DataClad;

namespace Gartelix.Client.Gallery
{

    public partial class SharingCircleCtrlEx : UserControl
    {
        /// <summary>
        /// Raised by a single left press or by EmulateClickEvent, with arguments wrapping the
        /// current mShareInfo.
        /// </summary>
        public event SharingCircleCtrl_ClickEventHandler SharingCircleCtrlEx_ControlClicked;
        /// <summary>
        /// Receives the parent TableLayoutPanelEx, with true when expanding and false when
        /// collapsing.
        /// </summary>
        public event ExpandImage_ClickHandler ExpandImage_Clicked;

        /// <summary>
        /// Filled from info.OwnerName by the constructor; assigning ShareOwner later changes only
        /// this field and not the displayed name.
        /// </summary>
        string mShareOwer = string.Empty;
        ShareListInfo mShareInfo = new ShareListInfo();
        
        public string ShareOwner
        {
            get { return mShareOwer; }
            set { mShareOwer = value; }
        }

        /// <summary>
        /// Replacing the object does not refresh the display; the count label changes only when
        /// UpdateShareCount runs, and the picture on the next UpdateProfileImagePath or timer tick.
        /// </summary>
        public ShareListInfo ShareInfo
        {
            get { return mShareInfo; }
            set { mShareInfo = value; }
        }

        private IEngineController mEngineController = null;
        private object mParentCtrl = null;

        /// <summary>
        /// info must not be null, because OwnerName is read from it right away.
        /// </summary>
        public SharingCircleCtrlEx(IEngineController engine, object parent, ShareListInfo info)
        {
            // Must come first, since the later steps write to labels that this call creates.
            this.InitializeComponent();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
                                   
            mEngineController = engine;
            mParentCtrl = parent;
            mShareInfo = info;
            mShareOwer = info.OwnerName;

            // Exact, case-sensitive comparison with the configured user name decides whether "
            // (me)" is added.
            if (this.mShareInfo.OwnerName == ConfigManager.Instance.UserName)
            {
                this.embosedLabel1.LabelText = mShareInfo.OwnerName + " (me)";                
            }
            else
            {
                this.embosedLabel1.LabelText = mShareInfo.OwnerName;
            }

            try
            {
                UpdateProfileImagePath();
            }
            catch (Exception exc)
            {
                DBG.ERROR(exc.Message);
            }

            UpdateShareCount();
        }

        /// <summary>
        /// If the file does not exist, the current picture stays; any exception is logged and the
        /// panel keeps its previous image.
        /// </summary>
        public void UpdateProfileImagePath()
        {
            try
            {
                if (File.Exists(mShareInfo.ProfileImagePath))
                {
                    // Image.FromStream needs its stream open for the image's lifetime, so the
                    // picture is copied into a new Bitmap, which lets the stream be closed and the
                    // file released.
                    FileStream fs = new FileStream(mShareInfo.ProfileImagePath, FileMode.Open, FileAccess.Read);
                    Image srcImage = Image.FromStream(fs);
                    Image picture = new Bitmap(srcImage);
                    srcImage.Dispose();
                    fs.Close();

                    // The new image is put in place before the old one is disposed, so the panel
                    // never refers to a disposed image.
                    Image oldImage = this.panel1.BackgroundImage;
                    this.panel1.BackgroundImage = picture;
                    if (oldImage != null)
                    {
                        oldImage.Dispose();
                    }
                }
            }
            catch (System.Exception ex)
            {
                DBG.ERROR(ex.ToString());
            }
        }

        /// <summary>
        /// Only InvitedShareList is counted; public shares do not show up here. For example, 3
        /// entries give "3 Circles", 1 gives "1 Circle", and a null or empty list gives "0 Circle".
        /// </summary>
        public void UpdateShareCount()
        {
            if (mShareInfo.InvitedShareList != null && mShareInfo.InvitedShareList.Count > 0)
            {
                String sShareCount = String.Empty;
                int count = mShareInfo.InvitedShareList.Count;

                if (count <= 1)
                {
                    sShareCount = "{0} Circle";                    
                }
                else
                {
                    sShareCount = "{0} Circles";                    
                }

                this.embosedLabel2.LabelText = String.Format(sShareCount, count);
            }
            else
            {
                this.embosedLabel2.LabelText = string.Format("0 Circle");
            }
        }

        /// <summary>
        /// Removes from each list only the first share whose share_name matches, so duplicates
        /// remain, then refreshes the count label; a null mShareInfo leaves everything unchanged.
        /// </summary>
        public void PerformCleanup(string shareName)
        {
            ShareSummary shareToRemove = null;
            if (mShareInfo != null)
            {
                if (mShareInfo.InvitedShareList != null && mShareInfo.InvitedShareList.Count > 0)
                {
                    shareToRemove = mShareInfo.InvitedShareList.Find((share) =>
                    {
                        return (share.share_name == shareName);
                    });

                    if (shareToRemove != null)
                    {
                        mShareInfo.InvitedShareList.Remove(shareToRemove);
                    }
                }

                shareToRemove = null;
                if (mShareInfo.PublicShareList != null && mShareInfo.PublicShareList.Count > 0)
                {
                    shareToRemove = mShareInfo.PublicShareList.Find((share) =>
                    {
                        return (share.share_name == shareName);
                    });

                    if (shareToRemove != null)
                    {
                        mShareInfo.PublicShareList.Remove(shareToRemove);
                    }
                }

                UpdateShareCount();
            }
        }

        public void SetControlWidth(int newWidth)
        {
            this.Width = newWidth;
        }

        /// <summary>
        /// When hidden, the count label and arrow disappear and the name label uses the full
        /// 68-pixel height in Rectangle mode; when shown, it returns to the top 34 pixels in Line
        /// mode.
        /// </summary>
        public void ShowShareCountText(bool bShow)
        {
            this.embosedLabel2.Visible = bShow;
            this.pictureBox1.Visible = bShow;

            if (bShow)
            {
                this.embosedLabel1.AlignmentMode = TextAlignMode.Line;
                this.embosedLabel1.Height = 34;
            }
            else
            {
                this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
                this.embosedLabel1.Height = 68;
            }
        }

        /// <summary>
        /// Returns null when no engine controller was supplied.
        /// </summary>
        public IMessageSinkController GetMessageSinkControllerById(Guid id)
        {
            IMessageSinkController msc = null; 

            if (mEngineController != null)
            {
                msc = mEngineController.GetMessageSinkControllerById(id);
            }
            return msc;
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {            
            ExpandOrCollapseShare();
        }

        public void SetExpandedImage()
        {
            this.pictureBox1.Tag = "down";
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.arrowDown;
        }

        public void SetCollapsedImage()
        {
            this.pictureBox1.Tag = "right";
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.arrowRight;
        }

        /// <summary>
        /// Does nothing unless the arrow's Tag is exactly "right" or "down"; requires the control
        /// to sit directly inside a TableLayoutPanelEx, or the cast fails.
        /// </summary>
        private void ExpandOrCollapseShare()
        {
            if ((string)(this.pictureBox1.Tag) == "right")
            {
                SetExpandedImage();

                TableLayoutPanelEx parentCtrl = (TableLayoutPanelEx)(this.Parent);
                // The parent's Tag records the new state, "e" for expanded or "c" for collapsed,
                // before listeners are told.
                parentCtrl.Tag = "e";

                if (ExpandImage_Clicked != null)
                {
                    ExpandImage_Clicked(parentCtrl, true);
                }                
            }
            else if ((string)(this.pictureBox1.Tag) == "down")
            {
                SetCollapsedImage();

                TableLayoutPanelEx parentCtrl = (TableLayoutPanelEx)(this.Parent);
                parentCtrl.Tag = "c";

                if (ExpandImage_Clicked != null)
                {
                    ExpandImage_Clicked(parentCtrl, false);
                }
            }
        }

        public ShareListInfo GetShareListInfo()
        {
            return mShareInfo;
        }

        /// <summary>
        /// Taking focus first makes the row the focused control even when the press landed on a
        /// child control.
        /// </summary>
        private void BroadcastControlClickEvent(bool bExpand)
        {
            //focus back to this control if it is click on sub panel or control 
            this.Focus();

            if (mParentCtrl != null && mParentCtrl is LeftNavigationCtrl)
            {
                ((LeftNavigationCtrl)mParentCtrl).LastSelectedControl = this;                
            }

            if (SharingCircleCtrlEx_ControlClicked != null)
            {
                SharingCircleCtrlEx_ControlClicked(this, new SharingCircleCtrlArgs(mShareInfo));
            }
        }

        /// <summary>
        /// Selected uses the highlight images with dark text and white shadows; unselected restores
        /// the 66,66,66 background, the normal profile frame, and white text with black shadows,
        /// matching the designer settings.
        /// </summary>
        public void ToggleSelection(bool bSelected)
        {
            if (bSelected)
            {
                this.panelEx1.Style.BackgroundImage = global::Gartelix.Client.Gallery.Resource.user_selected;
                this.mProfileImage.BackgroundImage = global::Gartelix.Client.Gallery.Resource.profile_selected;

                this.embosedLabel1.ForeColor = Color.FromArgb(38, 38, 38);
                this.embosedLabel2.ForeColor = Color.FromArgb(38, 38, 38);
                this.embosedLabel1.ShadowColor = Color.White;
                this.embosedLabel2.ShadowColor = Color.White;
            }
            else
            {
                this.panelEx1.Style.BackgroundImage = null;
                this.panelEx1.Style.BackColor1.Color = Color.FromArgb(66, 66, 66);
                this.panelEx1.Style.BackColor2.Color = Color.FromArgb(66, 66, 66);
                this.mProfileImage.BackgroundImage = global::Gartelix.Client.Gallery.Resource.profile_normal;

                this.embosedLabel1.ForeColor = Color.White;
                this.embosedLabel2.ForeColor = Color.White;
                this.embosedLabel1.ShadowColor = Color.Black;
                this.embosedLabel2.ShadowColor = Color.Black;
            }
        }

        private void SharingCircleCtrlEx_Enter(object sender, EventArgs e)
        {
        }

        private void SharingCircleCtrlEx_Leave(object sender, EventArgs e)
        {
        }
 
        public void EmulateClickEvent()
        {
            BroadcastControlClickEvent(false);
        }

        /// <summary>
        /// Fires every 10 seconds, so changes to the profile image file on disk appear without
        /// other calls.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            UpdateProfileImagePath();
        }

        private void ExpandOrCollapseOn_DoubleClick(object sender, EventArgs e)
        {
            ExpandOrCollapseShare();
        }

        /// <summary>
        /// Wired to the panel, both labels, the profile frame and the control itself. A double
        /// click delivers a press with Clicks 1 and then one with Clicks 2, so the row is selected
        /// first and then expanded or collapsed.
        /// </summary>
        private void Generic_MouseDown(object sender, MouseEventArgs e)
        {            
            if (e.Button == MouseButtons.Left && e.Clicks ==1)
            {                
                BroadcastControlClickEvent(false);                
            }
            else if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                ExpandOrCollapseShare();
            }
        }

        /// <summary>
        /// Invoke runs the change on the UI thread, so worker threads may call this, but the
        /// control's handle must already exist; any status other than "NewItems" is ignored.
        /// </summary>
        public void ShowShareNewItemsStatus(string status)
        {
            if (status == "NewItems")
            {
                this.Invoke((MethodInvoker)delegate (){
                    if (!this.pictureBoxEx1.Visible)
                    {
                        this.pictureBoxEx1.Visible = true;
                        this.pictureBoxEx1.BringToFront();
                    }
                });
            }
        }

        /// <summary>
        /// Clicking the star hides it until the next "NewItems" status.
        /// </summary>
        private void pictureBoxEx1_Click(object sender, EventArgs e)
        {
            this.pictureBoxEx1.Visible = false;
        }
    }
}
