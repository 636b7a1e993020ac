/*
 * Shows one gallery user as a header row: the user's name, profile picture, a count of sharing
 * circles, and an arrow that shows whether the row is expanded or collapsed. The constructor
 * builds the child controls and then fills them from the user info. Callers call UpdateUserInfo
 * again to refresh the row, and call the selection methods to swap its background images.
 */
using System;
using System.Collections.Generic;
using Galvilix.Utility;
using System.Windows.Forms;
using System.Drawing;

using DevComponents.DotNetBar;
using System.Collections;

namespace Gartelix.Client.Gallery
{
    public partial class UserSharingCircleCtrl : UserControl, Galvilix.Utility.IParentUserControl, Galvilix.Utility.ICustomUserControl
    {
        /// <summary>
        /// Child controls, kept in the order set by the comparer passed to the constructor, and
        /// filled by callers through Items.
        /// </summary>
        private CustomSortedList<IExtendedPanelKey, IChildUserControl> mItems;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ItemPanel itemPanel1;
        private PictureBox pictureBox1;
        private DevComponents.DotNetBar.ItemPanel itemPanel2;
        private Panel panel1;
        private System.Windows.Forms.PictureBox mProfileImage;
        private EmbosedLabel embosedLabel2;
        private EmbosedLabel embosedLabel1;

        public UserSharingCircleCtrl(GalleryUserInfo info, IComparer comparer)
        {
            // Must run first, because UpdateUserInfo writes to the labels and panel that this call
            // creates.
            InitializeComponent();
            mItems = new CustomSortedList<IExtendedPanelKey, IChildUserControl>(comparer);
            UpdateUserInfo(info,false);

        }


        public void ShowExpanded()
        {
            pictureBox1.Image = Resource.arrowDown;
        }

        public void ShowCollapsed()
        {
            pictureBox1.Image = Resource.arrowRight;
        }


        /// <summary>
        /// With quick set to true, only the circle count is refreshed, and the name and picture
        /// keep their current values.
        /// </summary>
        public void UpdateUserInfo(GalleryUserInfo info, bool quick)
        {
            if (!quick)
            {
                // The final argument false makes the match case-sensitive.
                if (String.Compare(ConfigManager.Instance.UserName, info.UserName, false) == 0)
                    embosedLabel1.LabelText = info.UserName + " (me)";
                else
                    embosedLabel1.LabelText = info.UserName;
                
                // If the image fails to load, the error is logged and the previous background
                // stays.
                try
                {
                    Image image = System.Drawing.Image.FromFile(info.ProfileImagePath);
                    panel1.BackgroundImage = image;
                }
                catch (Exception e)
                {
                    DBG.ERROR(e.Message);
                }
            }

            string circleStr = string.Empty;
            int count = info.GalleryShareInfo.ShareSummaryList.Count;
            // A count of 1 gives "1 Circle", and a count of 0 or 3 gives "0 Circles" or "3
            // Circles".
            if (count == 1)
                circleStr = "{0} Circle";
            else
                circleStr = "{0} Circles";

            embosedLabel2.LabelText = string.Format(circleStr,count);
        }

        public CustomSortedList<IExtendedPanelKey, IChildUserControl> Items
        {
            get
            {
                return mItems;
            }
        }

        public void SetSelection()
        {
            panelEx1.Style.BackgroundImage = Resource.user_selected;
            this.mProfileImage.BackgroundImage = Resource.profile_selected;
        }

        public void RemoveSelection()
        {
            panelEx1.Style.BackgroundImage = null;

            // Sets the same grey that the designer uses for the unselected look.
            panelEx1.Style.BackColor1.Color = Color.FromArgb(96, 96, 96);
            panelEx1.Style.BackColor2.Color = Color.FromArgb(96, 96, 96);
            this.mProfileImage.BackgroundImage = Resource.profile_normal;
        }

        public void RemoveHover()
        {
            
        }

        public void SetHover()
        {
            
        }
    }
}
