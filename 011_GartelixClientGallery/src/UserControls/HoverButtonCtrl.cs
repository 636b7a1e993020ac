using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery.UserControls
{
    /// <summary>
    /// A large picture button with a caption under it, lit while the mouse is over it. Clicks on
    /// the picture or the caption are clicks on the button.
    /// </summary>
    public class HoverButtonCtrl : UserControl
    {
        private PictureBox mPicture = new PictureBox();
        private Label mLabel = new Label();
        private Color mNormalBackColor;
        private bool mHover;

        public HoverButtonCtrl()
        {
            mPicture.Dock = DockStyle.Fill;
            mPicture.SizeMode = PictureBoxSizeMode.CenterImage;
            mPicture.BackColor = Color.Transparent;
            mLabel.Dock = DockStyle.Bottom;
            mLabel.Height = 20;
            mLabel.TextAlign = ContentAlignment.MiddleCenter;
            mLabel.ForeColor = Color.White;
            mLabel.BackColor = Color.Transparent;
            this.Controls.Add(mPicture);
            this.Controls.Add(mLabel);
            foreach (Control control in new Control[] { mPicture, mLabel })
            {
                control.Click += delegate { this.OnClick(EventArgs.Empty); };
                control.MouseEnter += delegate { this.OnMouseEnter(EventArgs.Empty); };
                control.MouseLeave += delegate { this.OnMouseLeave(EventArgs.Empty); };
            }
        }

        public Image ButtonImage
        {
            get { return mPicture.Image; }
            set { mPicture.Image = value; }
        }

        public string LabelText
        {
            get { return mLabel.Text; }
            set { mLabel.Text = value; }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (!mHover)
            {
                mHover = true;
                mNormalBackColor = this.BackColor;
                this.BackColor = ControlPaint.Light(mNormalBackColor);
            }
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (mHover && !this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
            {
                mHover = false;
                this.BackColor = mNormalBackColor;
            }
            base.OnMouseLeave(e);
        }
    }
}
