/*
 * A two-state picture button: a PictureBox fills the control between two one-pixel border panels
 * and shows either an off or an on image. LoadUpdateButtonImages picks the image pair from
 * ButtonType and shows the image that matches CurrentStat. It runs on Load, so values set before
 * the control loads take effect then, and later changes need another call. Each click on the
 * picture flips the state, swaps the image and raises the control's own Click. Three tooltips sit
 * on the same picture, and the Enable*Tooltip methods switch exactly one of them on.
 */
namespace Gartelix.Client.Gallery
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ImageButtonCtrl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private Panel mLeftBorder;
        private Panel mRightBorder;
        private PictureBox btnImage;
        private DevComponents.DotNetBar.SuperTooltip superTooltipFeedback;
        private DevComponents.DotNetBar.SuperTooltip superTooltipExpand;
        private DevComponents.DotNetBar.SuperTooltip superTooltipHide;
        /// <summary>
        /// Image pair for the two states; LoadUpdateButtonImages overwrites both when ButtonType is
        /// 0 or 1, and any other ButtonType keeps whatever was assigned through OnImage and
        /// OffImage.
        /// </summary>
        private Image mOnImage, mOffImage;
        private bool mShowLeftBorder = true;
        private bool mShowRightBorder = true;
        private Color mBorderColor = Color.DimGray;

        /// <summary>
        /// Read only by LoadUpdateButtonImages: 0 selects the grip images, 1 uses the same feed
        /// image for both states, and other values leave the image pair unchanged.
        /// </summary>
        private int mButtonType;
        /// <summary>
        /// Flipped by every click and read to decide which image is shown.
        /// </summary>
        private ButtonState mCurrentStat;

        /// <summary>
        /// Dispose of this control - A virtual method whose sole purpose is 
        /// to free up all resources used by the control.
        /// </summary>
        /// <param name="disposing">Flag that shows wether we are disposing or not</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
			this.mLeftBorder = new System.Windows.Forms.Panel();
			this.mRightBorder = new System.Windows.Forms.Panel();
			this.btnImage = new System.Windows.Forms.PictureBox();
			this.superTooltipFeedback = new DevComponents.DotNetBar.SuperTooltip();
			this.superTooltipExpand = new DevComponents.DotNetBar.SuperTooltip();
			this.superTooltipHide = new DevComponents.DotNetBar.SuperTooltip();
			((System.ComponentModel.ISupportInitialize)(this.btnImage)).BeginInit();
			this.SuspendLayout();
			// 
			// mLeftBorder
			// 
			this.mLeftBorder.BackColor = System.Drawing.Color.DimGray;
			this.mLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
			this.mLeftBorder.Location = new System.Drawing.Point(0, 0);
			this.mLeftBorder.Name = "mLeftBorder";
			this.mLeftBorder.Size = new System.Drawing.Size(1, 28);
			this.mLeftBorder.TabIndex = 1;
			// 
			// mRightBorder
			// 
			this.mRightBorder.BackColor = System.Drawing.Color.DimGray;
			this.mRightBorder.Dock = System.Windows.Forms.DockStyle.Right;
			this.mRightBorder.Location = new System.Drawing.Point(30, 0);
			this.mRightBorder.Name = "mRightBorder";
			this.mRightBorder.Size = new System.Drawing.Size(1, 28);
			this.mRightBorder.TabIndex = 2;
			// 
			// btnImage
			// 
			this.btnImage.BackColor = System.Drawing.Color.Transparent;
			this.btnImage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.btnImage.Location = new System.Drawing.Point(1, 0);
			this.btnImage.Margin = new System.Windows.Forms.Padding(0);
			this.btnImage.Name = "btnImage";
			this.btnImage.Size = new System.Drawing.Size(29, 28);
			this.btnImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.superTooltipFeedback.SetSuperTooltip(this.btnImage, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Provide feedback to Gartelix.", null, null, (DevComponents.DotNetBar.eTooltipColor)17, false, false, new System.Drawing.Size(0, 0)));
			this.superTooltipExpand.SetSuperTooltip(this.btnImage, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Show sidebar", null, null, (DevComponents.DotNetBar.eTooltipColor)17, false, false, new System.Drawing.Size(0, 0)));
			this.superTooltipHide.SetSuperTooltip(this.btnImage, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "Hide sidebar", null, null, (DevComponents.DotNetBar.eTooltipColor)17, false, false, new System.Drawing.Size(0, 0)));
			this.btnImage.TabIndex = 3;
			this.btnImage.TabStop = false;
			this.btnImage.Click += new System.EventHandler(this.btnImage_Click);
			// 
			// superTooltipFeedback
			// 
			this.superTooltipFeedback.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			// 
			// superTooltipExpand
			// 
			this.superTooltipExpand.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltipExpand.MinimumTooltipSize = new System.Drawing.Size(80, 24);
			// 
			// superTooltipHide
			// 
			this.superTooltipHide.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltipHide.MinimumTooltipSize = new System.Drawing.Size(80, 24);
			// 
			// ImageButtonCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.btnImage);
			this.Controls.Add(this.mRightBorder);
			this.Controls.Add(this.mLeftBorder);
			this.Name = "ImageButtonCtrl";
			this.Size = new System.Drawing.Size(31, 28);
			this.Load += new System.EventHandler(this.ImageButtonCtrl_Load);
			((System.ComponentModel.ISupportInitialize)(this.btnImage)).EndInit();
			this.ResumeLayout(false);

        }
        #region Public Properties
        public int ButtonType
        {
            get { return mButtonType; }
            set { mButtonType = value; }
        }
        public ButtonState CurrentStat
        {
            get { return mCurrentStat; }
            // Setting the state here does not change the displayed image until
            // LoadUpdateButtonImages runs again.
            set { mCurrentStat = value; }
        }

        public Image OnImage
        {
            get { return mOnImage; }
            set { mOnImage = value; }
        }

        public Image OffImage
        {
            get { return mOffImage; }
            set { mOffImage = value; }
        }

        public bool ShowLeftBorder
        {
            get { return mShowLeftBorder; }
            set
            {
                mShowLeftBorder = value;
                // Hides the docked panel itself; the filling picture then takes over that pixel
                // column.
                mLeftBorder.Visible = mShowLeftBorder;
            }
        }

        public bool ShowRightBorder
        {
            get { return mShowRightBorder; }
            set
            {
                mShowRightBorder = value;
                mRightBorder.Visible = mShowRightBorder;
            }
        }

        public Color BorderColor
        {
            get { return mBorderColor; }
            set
            {
                // One colour drives both border panels, so they cannot differ.
                mBorderColor = value;
                mLeftBorder.BackColor = mBorderColor;
                mRightBorder.BackColor = mBorderColor;
            }
        }
        #endregion
        /// <summary>
        /// Starts Off, so the off image is shown when the control loads.
        /// </summary>
        public ImageButtonCtrl()
        {
            InitializeComponent();
            mCurrentStat = ButtonState.Off;
        }

        public ImageButtonCtrl(ButtonState stat)
        {
            InitializeComponent();
            mCurrentStat = stat;
        }

        /// <summary>
        /// Images are chosen on Load rather than in the constructor, so a ButtonType assigned after
        /// construction is still honoured.
        /// </summary>
        private void ImageButtonCtrl_Load(object sender, System.EventArgs e)
        {
            LoadUpdateButtonImages();
        }
        #region Public Method
        public void LoadUpdateButtonImages()
        {
            switch (mButtonType)
            {
                case 0:
                    OnImage = Resource.grip_right;
                    OffImage = Resource.grip_left;
                    break;
                case 1:
                    OnImage = Resource.btnFeed;
                    OffImage = Resource.btnFeed;
                    break;
            }
            // Example: with ButtonType 0 the Off state shows grip_left and the On state shows
            // grip_right.
            if (mCurrentStat == ButtonState.Off)
                btnImage.Image = mOffImage;
            else
                btnImage.Image = mOnImage;
        }
        #endregion

        /// <summary>
        /// Only the picture receives the mouse click, so this handler forwards it through OnClick
        /// after toggling, and handlers on the control's Click already see the new CurrentStat.
        /// </summary>
        private void btnImage_Click(object sender, System.EventArgs e)
        {
            if (mCurrentStat == ButtonState.Off)
            {
                mCurrentStat = ButtonState.On;
                btnImage.Image = mOnImage;
                //Call Click Event
                this.OnClick(e);
            }
            else
            {
                mCurrentStat = ButtonState.Off;
                btnImage.Image = mOffImage;
                //Call Click Event
                this.OnClick(e);
            }
        }

        /// <summary>
        /// All three tooltips are attached to btnImage, so each Enable method turns one on and the
        /// other two off to avoid showing more than one text.
        /// </summary>
        public void EnableFeedbackTooltip()
        {
            superTooltipFeedback.Enabled = true;
            superTooltipExpand.Enabled = false;
            superTooltipHide.Enabled = false;

        }

        public void EnableExpandTooltip()
        {
            superTooltipFeedback.Enabled = false;
            superTooltipExpand.Enabled = true;
            superTooltipHide.Enabled = false;
        }

        public void EnableHideTooltip()
        {
            superTooltipFeedback.Enabled = false;
            superTooltipExpand.Enabled = false;
            superTooltipHide.Enabled = true;
        }
    }
}
