/*
 * Draws a two-frame animation over a transparent, double-buffered background. A timer fires every
 * 400 ms, and each tick flips an index between 0 and 1, picks the matching image and invalidates
 * the control. The Paint handler then draws that image at the top-left corner. Showing or hiding
 * the control starts or stops the timer. The control also implements IContainerControl through its
 * own active-control field.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery.CustomControls
{
    public class AnimateCtrl : ScrollableControl, IContainerControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private Timer timer1;
        /// <summary>
        /// Holds exactly two frames, and the tick handler only ever uses indexes 0 and 1.
        /// </summary>
        private Image[] _aniImages = new Image[2];
        private Control _activeControl;
        private Image _bitmap;
        private int _index = 0;

        public Control ActiveControl
        {
            get { return _activeControl; }
            set { _activeControl = value; }
        }
        public AnimateCtrl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // SupportsTransparentBackColor must be set before BackColor can be Transparent below.
            // UserPaint with double buffering lets the Paint handler draw frames without flicker.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
            ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
            ControlStyles.SupportsTransparentBackColor, true);

            this.UpdateStyles();

            this.BackColor = Color.Transparent;

            _aniImages[0] = Resource.joined;
            _aniImages[1] = Resource.ok;

            // Sets an initial frame so Paint has an image before the first tick.
            _bitmap = _aniImages[_index];

        }

        /// <summary>
        /// Adds this control to the given container so it is disposed with it, then repeats the
        /// parameterless constructor's setup.
        /// </summary>
        public AnimateCtrl(IContainer container)
        {

            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            //
            // Windows Form Designer
            //
            InitializeComponent();


            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.ResizeRedraw | ControlStyles.UserPaint |
                ControlStyles.SupportsTransparentBackColor, true);

            this.UpdateStyles();

            this.BackColor = Color.Transparent;

            _aniImages[0] = Resource.joined;
            _aniImages[1] = Resource.ok;

            _bitmap = _aniImages[_index];
        }

        private void AnimateCtrl_Paint(object sender, PaintEventArgs e)
        {
            // The image is drawn from the top-left at its own size and is not scaled to fit the
            // control.
            e.Graphics.DrawImage(_bitmap, new Point(0, 0));
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Toggles 0 to 1 and 1 to 0, so the two frames alternate on every tick.
            if (_index == 0)
            {
                _index = 1;
            }
            else
            {
                _index = 0;
            }

            _bitmap = _aniImages[_index];
            // Without this call, the new frame would not appear until something else repainted the
            // control.
            this.Invalidate();
        }

        private void AnimateCtrl_VisibleChanged(object sender, EventArgs e)
        {
            // While the control is hidden the timer is off, so no ticks or repaints happen. When
            // it is shown again, the animation resumes from the current frame.
            if (this.Visible)
            {
                timer1.Enabled = true;
            }
            else
            {
                timer1.Enabled = false;
            }
        }

        #region IContain Control functions

        bool IContainerControl.ActivateControl(Control active)
        {
            active.Select();
            ScrollControlIntoView(active);
            ActiveControl = active;
            return true; 
        }

        Control IContainerControl.ActiveControl
        {
            get
            {
                return this.ActiveControl;
            }
            set
            {
                // Only child controls are accepted, and any other value is ignored without error.
                if (this.Controls.Contains(value))
                {
                    this.ActiveControl = value;
                }
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the timer, so disposing it also disposes the timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 400;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // AnimateCtrl
            // 
            this.VisibleChanged += new System.EventHandler(this.AnimateCtrl_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AnimateCtrl_Paint);

            this.ResumeLayout(false);
        }
        #endregion
    }
}
