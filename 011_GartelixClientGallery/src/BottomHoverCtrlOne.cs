using System;
using System.Windows.Forms;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

namespace Gartelix.Client.Gallery
{
    public partial class BottomHoverCtrlOne : UserControl
    {
        public BottomHoverCtrlOne()
        {
            InitializeComponent();
        }

        /// <summary>
        /// post slider position changes
        /// </summary>
        public event SliderPostionHandler SliderPositionChanged;

        /// <summary>
        /// To udate the label based on the count
        /// </summary>
        /// <param name="photos"></param>
        /// <param name="videos"></param>
        public void SetFilesCount(int photos, int videos)
        {
            int fileCounts = photos + videos;
            UpdateFilesCount(fileCounts);
        }

        /// <summary>
        /// To show and hide the slider control.
        /// </summary>
        /// <param name="bEnable"></param>
        public void EnableGalleryButtons(Boolean bEnable)
        {
            // Hides the whole slider panel, and the fill-docked count label takes the freed width.
            mSliderPanel.Visible = bEnable;
        }

        /// <summary>
        /// To update share circle permissions
        /// </summary>
        /// <param name="isPrivate"></param>
        /// <param name="isTwoWay"></param>
        public void UpdateSharePermission(Boolean isPrivate, Boolean isTwoWay)
        {
            btnShareType.Visible = isPrivate;
            // The lock icon shows only for circles that are not two-way, where the tooltip says
            // only the owner can add items.
            btnShareAccess.Visible = !isTwoWay;
        }

        /// <summary>
        /// To change slider positin for external changes
        /// </summary>
        /// <param name="position"></param>
        public void SetSliderPosition(Int32 position)
        {
            // The designer limits the slider to 1 through 3, starting at 2.
            mGallerySlider.Value = position;
        }

        public Int32 GetSliderPosition()
        {
            return mGallerySlider.Value;
        }

        private void mGallerySlider_ValueChanged(object sender, EventArgs e)
        {
            // With no subscribers the event is null, so the check skips the call. The args carry
            // the slider's current value, from 1 to 3.
            if (SliderPositionChanged != null)
                SliderPositionChanged(this, new SliderPositionArgs(mGallerySlider.Value));
        }

        /// <summary>
        /// To update the counts of the displayed image
        /// </summary>
        public void UpdateFilesCount(Int32 newCount)
        {
            String fileCountMessage = String.Empty;
            // Only exactly 1 takes the singular: 0 reads "0 Files", 5 reads "5 Files".
            if (newCount == 1)
            {
                fileCountMessage = String.Format("{0} File", newCount);
            }
            else
            {
                fileCountMessage = String.Format("{0} Files", newCount);
            }
            lblFilesCountInfo.Text = fileCountMessage;
        }

        public delegate void SliderPostionHandler(Object sender, SliderPositionArgs e);
    }
}
