/*
 * Shows one sharing owner as a header row (name, profile picture, count of circles) above a
 * hidden, expandable list of ShareTitleCtrl children for that owner's invited shares. The
 * constructor fills the header from a ShareListInfo and builds the children, sorted with
 * ShareTitleCtrlComparer, into itemPanel2. Clicks on the header parts go through
 * BroadcastControlClickEvent, which raises SharingCircleCtrl_ControlClicked, while clicks on child
 * titles are passed on through ShareTitleCtrl_ControlClicked. AddNewShare and
 * UpdateShareSummaryInfo find children by share name in mShareListCtrls, and the 10-second timer
 * reloads the profile picture from disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    public partial class SharingCircleCtrl : UserControl
    {
        #region member variables

        String mShareOwer = String.Empty;
        /// <summary>
        /// Holds the ShareTitleCtrl children in sorted order; every name lookup walks this list,
        /// and its order is the order they are added to itemPanel2.
        /// </summary>
        System.Collections.ArrayList mShareListCtrls = new System.Collections.ArrayList();
        ShareListInfo mShareInfo = new ShareListInfo();

        #endregion
        #region properties

        public string ShareOwner
        {
            get { return mShareOwer; }
            set { mShareOwer = value;    }
        }

        #endregion

        #region ctor
        /// <summary>
        /// info must not be null, since its OwnerName and InvitedShareList are read right away. An
        /// owner equal to the configured user name is shown with a " (me)" suffix.
        /// </summary>
        public SharingCircleCtrl(IEngineController engine, ShareListInfo info)
        {
            InitializeComponent();
            this.mEngineController = engine;
            mShareInfo = info;
            mShareOwer = info.OwnerName;

            if (mShareInfo.OwnerName == ConfigManager.Instance.UserName)
            {
                embosedLabel1.LabelText = mShareInfo.OwnerName +" (me)" ;
            }
            else
            {
                embosedLabel1.LabelText = mShareInfo.OwnerName;
            }

            Image myImage;
            // A missing or unreadable picture is only logged; panel1 then keeps no background
            // image until a timer tick manages to load one.
            try
            {
                myImage = Image.FromFile(mShareInfo.ProfileImagePath);
                this.panel1.BackgroundImage = myImage;
            }
            catch (global::System.Exception ex)
            {
                DBG.ERROR(ex.Message);
            }

            string sCount = string.Empty;
            int nCount = info.InvitedShareList.Count;
            // Zero and one both use the singular form: 0 gives "0 Circle", 1 gives "1 Circle", 3
            // gives "3 Circles".
            if (nCount <= 1)
            {
                sCount = "{0} Circle";
            }
            else
            {
                sCount = "{0} Circles";
            }
            embosedLabel2.LabelText = string.Format(sCount, nCount);

            UpdateShareListInfo(info);
        }

        /// <summary>
        /// Builds one child per invited share; an empty list builds nothing and leaves itemPanel2
        /// at its designer height of 0. A share whose user_name is the current user becomes
        /// INVITED_OTHERS, any other becomes INVITED_ME. Each share_guid must be a valid GUID
        /// string, or the Guid constructor throws out of the SharingCircleCtrl constructor.
        /// </summary>
        private void UpdateShareListInfo(ShareListInfo info)
        {
            if (info.InvitedShareList.Count > 0)
            {
                int nTotalCtrlHeight = 0;
                string me = ConfigManager.Instance.UserName;
                foreach (ShareSummary summary in info.InvitedShareList)
                {
                    AutoShareTask al = AutoShareTask.INVITED_OTHERS;
                    if (summary.user_name != me)
                    {
                        al = AutoShareTask.INVITED_ME;
                    }

                    ShareTitleCtrl ctrl = new ShareTitleCtrl(this, summary.share_name, 
                        new Guid(summary.share_guid), summary, al);

                    ctrl.ShareTitleCtrl_ControlClicked += new ShareTitleCtrl_ClickEventHandler(ctrl_ControlClicked);
                    ctrl.Dock = DockStyle.Top;
                    mShareListCtrls.Add(ctrl);
                    nTotalCtrlHeight += ctrl.Height;

                    // DoEvents lets pending window messages run between children, so handlers of
                    // this control can run while the loop is still going.
                    Application.DoEvents();
                }
                // The list height is the sum of child heights plus one; for example three children
                // of 25 pixels give 76.
                itemPanel2.Height = nTotalCtrlHeight + 1;


                mShareListCtrls.Sort(new ShareTitleCtrlComparer());
                foreach (ShareTitleCtrl ctrl in mShareListCtrls)
                {
                    itemPanel2.Controls.Add(ctrl);
                    Application.DoEvents();
                }
            }
        }

        #endregion

        #region UI event handlers

        /// <summary>
        /// The Tag holds the arrow state, "right" (collapsed) or "down" (expanded), starting at
        /// "right" from the designer. The icon and the list visibility stay in step only because
        /// each click flips both.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if ((string)pictureBox1.Tag == "right")
            {
                pictureBox1.Tag = "down";
                pictureBox1.Image = Resource.arrowDown;
            }
            else if ((string)pictureBox1.Tag == "down")
            {
                pictureBox1.Tag = "right";
                pictureBox1.Image = Resource.arrowRight;
            }

            BroadcastControlClickEvent(true);
        }

        /// <summary>
        /// Resizes this control to the header alone or the header plus the list; with a 68-pixel
        /// header and a 76-pixel list, expanding gives 144.
        /// </summary>
        private void ToggleShareList()
        {            
            if (itemPanel2.Visible)
            {
                itemPanel2.Visible = false;
                this.Height = itemPanel1.Height;
            }
            else
            {
                itemPanel2.Visible = true;
                this.Height = itemPanel1.Height + itemPanel2.Height;
            }
        }

        /// <summary>
        /// Focus is taken first, then the list is optionally toggled, then subscribers get the
        /// owner's ShareListInfo. Only the arrow passes true; the other header clicks select
        /// without expanding.
        /// </summary>
        private void BroadcastControlClickEvent(bool bExpand)
        {
            this.Focus();

            if (bExpand)
            {
                ToggleShareList();
            }

            if (dc != null)
            {
                dc(this, new SharingCircleCtrlArgs(mShareInfo));
            }
        }

        /// <summary>
        /// Deselecting resets the panel back colors to the designer's 96,96,96 gray and the profile
        /// frame to its normal image.
        /// </summary>
        public void ToggleSelection(bool bSelected)
        {
            if (bSelected)
            {
                this.panelEx1.Style.BackgroundImage = Resource.user_selected;
                this.mProfileImage.BackgroundImage = Resource.profile_selected;
            }
            else
            {
                this.panelEx1.Style.BackgroundImage = null;
                this.panelEx1.Style.BackColor1.Color = Color.FromArgb(96,96,96);
                this.panelEx1.Style.BackColor2.Color = Color.FromArgb(96, 96, 96);
                this.mProfileImage.BackgroundImage = Resource.profile_normal;
            }
        }

        private void panel2_Click(object sender, EventArgs e)
        {
            BroadcastControlClickEvent(false);
        }

        private void labelX1_Click(object sender, EventArgs e)
        {
            BroadcastControlClickEvent(false);
        }

        private void SharingCircleCtrl_Click(object sender, EventArgs e)
        {
            BroadcastControlClickEvent(false);
        }
        #endregion

        #region Controller member variables

        IEngineController mEngineController = null;

        #endregion

        #region Controller routines

        /// <summary>
        /// Gets the message sink controller by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        public IMessageSinkController GetMessageSinkControllerById(Guid id)
        {
            // Returns null when no engine controller was given.
            IMessageSinkController controller = null;
            if (mEngineController != null)
            {
                controller = mEngineController.GetMessageSinkControllerById(id);
            }

            return controller;
        }

        #endregion

        /// <summary>
        /// Passes a child's click on unchanged, with the child as sender, to this control's
        /// ShareTitleCtrl_ControlClicked subscribers.
        /// </summary>
        private void ctrl_ControlClicked(object sender, ShareTitleCtrlArgs e, ShareListInfo info)
        {
            if (dd != null)
            {
                dd(sender, e, info);
            }
        }

        /// <summary>
        /// Detaches every child from itemPanel2 and empties the list; any exception on the way is
        /// logged and not rethrown.
        /// </summary>
        public void ClearAllShares()
        {
            try
            {
                foreach (ShareTitleCtrl ctrl in mShareListCtrls)
                {
                    itemPanel2.Controls.Remove(ctrl);
                    Application.DoEvents();
                }
                mShareListCtrls.Clear();
            }
            catch (global::System.Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }

        /// <summary>
        /// Shares are matched by share_name with case-sensitive string equality. A new name gets a
        /// child typed the same way as in UpdateShareListInfo, the list height grows by that
        /// child's height, and itemPanel2 is cleared and refilled so the on-screen order follows
        /// the newly sorted list. A known name only updates the first matching child's summary.
        /// </summary>
        public void AddNewShare(ShareSummary newShare)
        {
            bool bExisting = IsShareExist(newShare.share_name);

            if (bExisting == false)
            {
                AutoShareTask at = AutoShareTask.INVITED_OTHERS;
                if (newShare.user_name != ConfigManager.Instance.UserName)
                {
                    at = AutoShareTask.INVITED_ME;
                }
                ShareTitleCtrl ctrl = new ShareTitleCtrl(this, newShare.share_name, new Guid(newShare.share_guid),
                       newShare, at);
                ctrl.ShareTitleCtrl_ControlClicked += new ShareTitleCtrl_ClickEventHandler(ctrl_ControlClicked);
                ctrl.Tag = newShare;
                ctrl.Dock = DockStyle.Top;
                mShareListCtrls.Add(ctrl);
                itemPanel2.Height += ctrl.Height;
                
                mShareListCtrls.Sort(new ShareTitleCtrlComparer());
                itemPanel2.Controls.Clear();
                foreach (ShareTitleCtrl subCtrl in mShareListCtrls)
                {
                    itemPanel2.Controls.Add(subCtrl);
                    Application.DoEvents();
                }
            }
            else
            {
                //update summary info
                foreach (ShareTitleCtrl subCtrl in mShareListCtrls)
                {
                    if (subCtrl.ShareName == newShare.share_name)
                    {
                        subCtrl.ShareSummaryInfo = newShare;
                        subCtrl.UpdateShareDetails();
                        break;
                    }
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Linear scan by name; returns false for an empty list.
        /// </summary>
        private bool IsShareExist(String shareName)
        {
            bool bFound = false;
            foreach (ShareTitleCtrl ctrl0 in mShareListCtrls)
            {
                if (ctrl0.ShareName == shareName)
                {
                    bFound = true;
                    break;
                }
                Application.DoEvents();
            }
            return bFound;
        }

        private bool IsChildControl(ShareTitleCtrl shareCtrl)
        {
            bool bFound = false;
            foreach (ShareTitleCtrl ctrl0 in mShareListCtrls)
            {
                // The casts force reference comparison, so only this exact control instance counts
                // as a match.
                if ((Object)ctrl0 == (Object)shareCtrl)
                {
                    bFound = true;
                    break;
                }
                Application.DoEvents();
            }
            return bFound;
        }

        /// <summary>
        /// Matches by name rather than by GUID and then overwrites the child's GUID, so a share
        /// keeps its row when its GUID changes. Only the first match is updated; an unknown name
        /// changes nothing.
        /// </summary>
        public void UpdateShareSummaryInfo(Guid shareGuid, string shareName, ShareSummary summary)
        {
            foreach (ShareTitleCtrl subCtrl in mShareListCtrls)
            {
                if (subCtrl.ShareName == shareName)
                {
                    subCtrl.ShareSummaryInfo = summary;
                    subCtrl.ShareGuid = shareGuid;
                    subCtrl.UpdateShareDetails();
                    break;
                }
                Application.DoEvents();
            }
        }

        #region broadcast events

        /// <summary>
        /// Backing delegate for SharingCircleCtrl_ControlClicked, invoked from
        /// BroadcastControlClickEvent.
        /// </summary>
        private SharingCircleCtrl_ClickEventHandler dc;

        /// <summary>
        /// Occurs when the circle control is clicked.
        /// </summary>
        public event SharingCircleCtrl_ClickEventHandler SharingCircleCtrl_ControlClicked
        {
            add { dc += value; }
            remove { dc -= value; }
        }

        /// <summary>
        /// Backing delegate for ShareTitleCtrl_ControlClicked, invoked from ctrl_ControlClicked.
        /// </summary>
        private ShareTitleCtrl_ClickEventHandler dd;

        /// <summary>
        /// Occurs when a share title in the list is clicked.
        /// </summary>
        public event ShareTitleCtrl_ClickEventHandler ShareTitleCtrl_ControlClicked
        {
            add { dd += value; }
            remove { dd -= value; }
        }

        #endregion

        public ShareListInfo GetShareListInfo()
        {
            return mShareInfo;
        }

        private void panelEx1_Click(object sender, EventArgs e)
        {
            BroadcastControlClickEvent(false);
        }

        private void SharingCircleCtrl_Enter(object sender, EventArgs e)
        {
        }

        private void SharingCircleCtrl_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Lets callers select this circle as if its header were clicked, without expanding the
        /// list.
        /// </summary>
        public void EmulateClickEvent()
        {
            BroadcastControlClickEvent(false);
        }

        private void embosedLabel2_Click(object sender, EventArgs e)
        {
            BroadcastControlClickEvent(false);
        }


        /// <summary>
        /// Reloads the picture on every tick so changes to the file show up. The new image is set
        /// before the old one is disposed, so the panel never holds a disposed image; a failed load
        /// is logged and keeps the current image.
        /// </summary>
        private void mTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                Image myImage = Image.FromFile(mShareInfo.ProfileImagePath);
                Image oldImage = this.panel1.BackgroundImage;
                this.panel1.BackgroundImage = myImage;
                if (oldImage != null && oldImage != myImage)
                {
                    oldImage.Dispose();
                }
            }
            catch (global::System.Exception ex)
            {
                DBG.ERROR(ex.Message);
            }
        }
    }
}
