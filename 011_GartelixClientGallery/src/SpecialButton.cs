/*
 * Implements an owner-drawn button whose face is one of four images, stretched to fill the
 * control, chosen first by Enabled and then by ButtonState. LabelText is drawn centered on top as
 * a black-outlined, filled glyph path. Mouse overrides move ButtonState between Normal, Hover and
 * Selected while it is not Disabled. Every property setter except ActiveControl calls Invalidate,
 * so OnPaint redraws with the new value. The control also acts as an IContainerControl, tracking
 * one active child through ActiveControl.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.ComponentModel;
namespace Gartelix.Client.Gallery
{
	public partial class SpecialButton : ScrollableControl, IContainerControl
    {
        #region Components
        /// <summary>
        /// Face images start from the shared Resource images. OnPaint stretches each one from its
        /// full pixel size onto the whole client rectangle.
        /// </summary>
        private Image _mSelectedImage = Resource.btn_select;
        private Image _mHoverImage = Resource.btn_hover;
        private Image _mDisabledImage = Resource.btn_disabled;
        private Image _mNormalImage = Resource.btn_normal;
        private string _text = string.Empty;
        /// <summary>
        /// Fill color for the label while Enabled is false; ForeColor is used otherwise.
        /// </summary>
        private Color _disabledForeColor = Color.WhiteSmoke;
        /// <summary>
        /// Picks the face image in OnPaint only while Enabled is true. The mouse handlers write it
        /// but leave it unchanged once it is Disabled.
        /// </summary>
        private SpecialButtonState _buttonState;
        /// <summary>
        /// Written by ActivateControl and both ActiveControl setters; OnPaint never reads it, so
        /// its setter does not repaint.
        /// </summary>
        private Control _activeControl;
        /// <summary>
        /// Read only by the hover and leave conditions in the mouse handlers.
        /// </summary>
        private bool _checkState;

        #endregion

        #region Properties
        public Image SelectedImage
        {
            get
            {
                return _mSelectedImage;
            }
            set
            {
                this._mSelectedImage = value;
                this.Invalidate();
            }
        }
        public Image NormalImage
        {
            get
            {
                return this._mNormalImage;
            }
            set
            {
                this._mNormalImage = value;
                this.Invalidate();
            }
        }
        public Image DisabledImage
        {
            get
            {
                return this._mDisabledImage;
            }
            set
            {
                this._mDisabledImage = value;
                this.Invalidate();
            }
        }
        public Image HoverImage
        {
            get
            {
                return this._mHoverImage;
            }
            set
            {
                this._mHoverImage = value;
                this.Invalidate();
            }
        }
        public bool CheckState
        {
            get
            {
                return this._checkState;
            }
            set
            {
                this._checkState = value;
                this.Invalidate();
            }
        }
        public SpecialButtonState ButtonState
        {
            get
            {
                return this._buttonState;
            }
            set
            {
                this._buttonState = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// The public setter stores any control, unlike the explicit IContainerControl setter,
        /// which keeps only controls already in Controls.
        /// </summary>
        public Control ActiveControl
        {
            get
            {
                return this._activeControl;
            }
            set
            {
                this._activeControl = value;
            }
        }
		public string LabelText
		{
			get
			{
				return this._text;
			}
			set
			{
				this._text = value;
				this.Invalidate();
			}
		}
		public Color DisabledForeColor
		{
			get
			{
				return this._disabledForeColor;
			}
			set
			{
				this._disabledForeColor = value;
				this.Invalidate();
			}
		}

        #endregion
        #region Constructor
        public SpecialButton()
        {
            this.InitializeComponent();
            // These styles make OnPaint do all drawing into an off-screen buffer with no separate
            // background erase. They also repaint the stretched image on every resize and allow a
            // BackColor with alpha below 255. UpdateStyles applies them to the existing window.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();

            // The Hand cursor matches the initial enabled state; OnEnabledChanged switches it to
            // Default when the control is disabled.
            this.Cursor = System.Windows.Forms.Cursors.Hand;

            this.LoadImages();
        }

        /// <summary>
        /// Designer path that registers with the given container first, so a null container throws
        /// before any setup. The rest repeats the parameterless constructor.
        /// </summary>
        public SpecialButton(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            this.InitializeComponent();

            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();

            this.Cursor = System.Windows.Forms.Cursors.Hand;

            this.LoadImages();

        }
        private void LoadImages()
        {
        }
        #endregion

        #region OnMouse Event
        /// <summary>
        /// MouseHover fires only after the pointer rests on the control. In effect any state other
        /// than Disabled becomes Hover, including Selected while the button is held.
        /// </summary>
        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
            if (this.ButtonState != SpecialButtonState.Disabled
                || (this.ButtonState == SpecialButtonState.Selected && CheckState == false))
            {
                this.ButtonState = SpecialButtonState.Hover;
            }
        }
        /// <summary>
        /// Restores Normal from Hover or Selected under the same test as OnMouseHover, so dragging
        /// out while pressed drops the Selected face.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.ButtonState != SpecialButtonState.Disabled
                || (this.ButtonState == SpecialButtonState.Selected && CheckState == false))
            {
                this.ButtonState = SpecialButtonState.Normal;
            }
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        /// <summary>
        /// Pressing shows the Selected image. Release returns straight to Normal, not Hover, so the
        /// hover face reappears only on the next MouseHover.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (this.ButtonState != SpecialButtonState.Disabled)
            {
                this.ButtonState = SpecialButtonState.Selected;
            }
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (this.ButtonState != SpecialButtonState.Disabled)
            {
                this.ButtonState = SpecialButtonState.Normal;
            }
        }

        #endregion
        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // High-quality modes smooth both the scaled bitmap and the glyph outline.
            e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            // Enabled wins over ButtonState: a disabled control always shows the disabled image,
            // whatever state the mouse handlers left.
            if (!this.Enabled)
            {
                e.Graphics.DrawImage(this._mDisabledImage,
                    new Rectangle(0, 0, this.Width, this.Height),
                    new Rectangle(0, 0, this._mDisabledImage.Width, this._mDisabledImage.Height),
                    GraphicsUnit.Pixel);
            }
            else
            {
                // The source rectangle covers the whole image and the destination covers the whole
                // client area. For example, a 100x30 image on a 200x60 control is scaled 2x each
                // way. A Disabled state on an enabled control also draws the disabled image; any
                // other value draws no face.
                switch (this.ButtonState)
                {
                    case SpecialButtonState.Normal:
                        e.Graphics.DrawImage(this._mNormalImage,
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, this._mNormalImage.Width, this._mNormalImage.Height),
                            GraphicsUnit.Pixel);
                        break;
                    case SpecialButtonState.Hover:
                        e.Graphics.DrawImage(this._mHoverImage,
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, this._mHoverImage.Width, this._mHoverImage.Height),
                            GraphicsUnit.Pixel);
                        break;
                    case SpecialButtonState.Selected:
                        e.Graphics.DrawImage(this._mSelectedImage,
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, this._mSelectedImage.Width, this._mSelectedImage.Height),
                            GraphicsUnit.Pixel);
                        break;
                    case SpecialButtonState.Disabled:
                        e.Graphics.DrawImage(this._mDisabledImage,
                            new Rectangle(0, 0, this.Width, this.Height),
                            new Rectangle(0, 0, this._mDisabledImage.Width, this._mDisabledImage.Height),
                            GraphicsUnit.Pixel);
                        break;
                    default:
                        break;
                }
            }
            // Centers the label both ways inside the client rectangle later given to AddString.
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
            drawFormat.Trimming = StringTrimming.None;
            if (!this.Enabled)
            {
                Brush drawBrush = new SolidBrush(this.DisabledForeColor);
                FontFamily family = this.Font.FontFamily;
                Int32 fontStyle = (Int32)this.Font.Style;
                // Font.Size is truncated to a whole number and passed as the em height in path
                // units, so a size of 9.75 becomes 9.
                Int32 emSize = (Int32)this.Font.Size;
                GraphicsPath strPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
                strPath.AddString(this.LabelText, family, fontStyle, emSize,
                            new Rectangle(0, 0, this.Width, this.Height), drawFormat);
                Pen myPen = new Pen(Color.Black, 1); 
                // The outline is stroked before the fill, so the fill covers the inner half of the
                // 1-pixel black stroke and only its outer edge shows as a border.
                e.Graphics.DrawPath(myPen, strPath);
                e.Graphics.FillPath(drawBrush, strPath);
                
                // The pen, brush and path are created on every paint and released here.
                myPen.Dispose();
                drawBrush.Dispose();
                strPath.Dispose();
            }
            else
            {
                // Same outlined-glyph drawing as the disabled branch, filled with ForeColor
                // instead.
                Brush drawBrush = new SolidBrush(this.ForeColor);
                FontFamily family = this.Font.FontFamily;
                Int32 fontStyle = (Int32)this.Font.Style;
                Int32 emSize = (Int32)this.Font.Size;
                GraphicsPath strPath = new System.Drawing.Drawing2D.GraphicsPath(System.Drawing.Drawing2D.FillMode.Winding);
                strPath.AddString(this.LabelText, family, fontStyle, emSize,
                            new Rectangle(0, 0, this.Width, this.Height), drawFormat);
                Pen myPen = new Pen(Color.Black, 1);
                e.Graphics.DrawPath(myPen, strPath);
                e.Graphics.FillPath(drawBrush, strPath);

                myPen.Dispose();
                drawBrush.Dispose();
                strPath.Dispose();
            }
            drawFormat.Dispose();
        }
        #endregion

        /// <summary>
        /// The repaint is needed because OnPaint picks both the image and the text color from
        /// Enabled. ButtonState itself is left as it was.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            if (Enabled) //With cursors
            {
                this.Cursor = System.Windows.Forms.Cursors.Hand;;
            }
            else
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            this.Invalidate();
        }

        #region IContainerControl Members

        /// <summary>
        /// Gives focus to the child, scrolls it into view within this ScrollableControl, then
        /// records it. A null argument throws at Select; otherwise the method always reports
        /// success.
        /// </summary>
        bool IContainerControl.ActivateControl(Control active)
        {
            active.Select();
            ScrollControlIntoView(active);
            ActiveControl = active;
            return true;
        }
        /// <summary>
        /// Interface view of the same field. The getter mirrors the public property, while the
        /// setter silently ignores controls not in this control's Controls collection.
        /// </summary>
        Control IContainerControl.ActiveControl
        {
            get
            {
                return ActiveControl;
            }
            set
            {
                if (Controls.Contains(value))
                    ActiveControl = value;
            }
        }

        #endregion
    }
}
