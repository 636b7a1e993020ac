using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;

namespace Gartelix.Client.Gallery
{
    public class ShapeControl : System.Windows.Forms.ScrollableControl, System.Windows.Forms.IContainerControl
    {
        #region - Properties -

        System.Drawing.Color _fillColor = System.Drawing.Color.Silver;
        public System.Drawing.Color FillColor
        {
            get { return _fillColor; }
            set { _fillColor = value; this.Invalidate(); }
        }

        System.Drawing.Color _borderColor = System.Drawing.Color.Black;
        public System.Drawing.Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; this.Invalidate(); }
        }

        System.Drawing.Color _shadowFillColor = System.Drawing.Color.DimGray;
        public System.Drawing.Color ShadowFillColor
        {
            get { return _shadowFillColor; }
            set { _shadowFillColor = value; this.Invalidate(); }
        }

        System.Drawing.Color _shadowBorderColor = System.Drawing.Color.White;
        public System.Drawing.Color ShadowBorderColor
        {
            get { return _shadowBorderColor; }
            set { _shadowBorderColor = value; this.Invalidate(); }
        }

        bool _showShadow = true;
        public bool ShowShadow
        {
            get { return _showShadow; }
            set { _showShadow = value; this.Invalidate(); }
        }

        int _radius = 15;
        public bool ShowBorder
        {
            get { return _showBorder; }
            set { _showBorder = value; this.Invalidate(); }
        }

        bool _showBorder = true;
        public bool ShowShadowBorder
        {
            get { return _showShadowBorder; }
            set { _showShadowBorder = value; this.Invalidate(); }
        }

        bool _showShadowBorder = true;

        int _shadowSize = 2;
        public int ShadowSize
        {
            get { return _shadowSize; }
            set { _shadowSize = value; this.Invalidate(); }
        }

        string _labelText = string.Empty;
        public string LabelText
        {
            get { return _labelText; }
            set { _labelText = value; this.Invalidate(); }
        }

        bool _autoWidth = false;
        public bool AutoWidth
        {
            get { return _autoWidth; }
            set { _autoWidth = value; this.Invalidate(); }
        }

        int _autoHeight = 30;
        public int AutoHeight
        {
            get { return _autoHeight; }
            set { _autoHeight = value; this.Invalidate(); }
        }

        System.Drawing.Color _textShadowColor = System.Drawing.Color.Black;
        public System.Drawing.Color TextShadowColor
        {
            get { return _textShadowColor; }
            set { _textShadowColor = value; this.Invalidate(); }
        }

        int _textShadowSize = 1;
        public int TextShadowSize
        {
            get { return _textShadowSize; }
            set { _textShadowSize = value; this.Invalidate(); }
        }


        bool _showTextShadow = false;
        public bool ShowTextShadow
        {
            get { return _showTextShadow; }
            set { _showTextShadow = value; this.Invalidate(); }
        }

        System.Drawing.Color _selectedFillColor = System.Drawing.Color.Yellow;
        public System.Drawing.Color SelectedFillColor
        {
            get { return _selectedFillColor; }
            set { _selectedFillColor = value; }
        }

        public int Radius
        {
            get { return _radius; }
            set
            {
                if (value <= 0) { _radius = 1; }
                else { _radius = value; }
                this.Invalidate();
            }
        }


        private IContainer components;

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            
            base.Dispose(disposing);
        }

        #region - Component Designer generated code -

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ShapeControl
            // 
            this.Name = "ShapeControl";
            this.Size = new System.Drawing.Size(247, 24);
            this.ResumeLayout(false);
        }

        #endregion

        public ShapeControl()
        {
            InitializeComponent();
            //Best For The Performance
            this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
            this.UpdateStyles();
        }

        #region - Drawing and Selection -


        protected override void OnMouseHover(EventArgs e)
        {
            base.OnMouseHover(e);
                    
            if (IsClickEnabled && Cursor != System.Windows.Forms.Cursors.Hand)
            {
                Cursor = System.Windows.Forms.Cursors.Hand;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawControl(e.Graphics, Pens.Red, 0, 0, this.Width, this.Height, Radius);
        }

        System.Drawing.Drawing2D.GraphicsPath Generate_RoundedRectangle_GraphicsPath(float X, float Y, float width, float height, float radius)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            width = width - 1;
            height = height - 1;
            gp.AddArc(X + width - (radius * 2), Y, radius * 2, radius * 2, 270, 90);
            gp.AddArc(X + width - (radius * 2), Y + height - (radius * 2), radius * 2, radius * 2, 0, 90);
            gp.AddArc(X, Y + height - (radius * 2), radius * 2, radius * 2, 90, 90);
            gp.AddArc(X, Y, radius * 2, radius * 2, 180, 90);
            gp.CloseFigure();
            return gp;
        }

        public void DrawControl(Graphics g, Pen p, float X, float Y, float width, float height, float radius)
        {
            try
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                if (ShowShadow)
                {
                    System.Drawing.Drawing2D.GraphicsPath gp = Generate_RoundedRectangle_GraphicsPath(X + ShadowSize, Y + ShadowSize, width - ShadowSize, height - ShadowSize, radius);

                    if (ShadowFillColor != Color.Empty)
                    {
                        System.Drawing.Brush brsFill = new System.Drawing.SolidBrush(ShadowFillColor);
                        g.FillPath(brsFill, gp);
                        brsFill.Dispose();
                    }

                    if (ShowShadowBorder && (ShadowBorderColor != Color.Empty))
                    {
                        System.Drawing.Pen pn = new System.Drawing.Pen(ShadowBorderColor);
                        g.DrawPath(pn, gp);
                        pn.Dispose();
                    }

                    gp.Dispose();
                }
                
                System.Drawing.Drawing2D.GraphicsPath gp1 = Generate_RoundedRectangle_GraphicsPath(
                    X, Y, ShowShadow ? width - ShadowSize : width, ShowShadow ? height - ShadowSize : height, radius);

                if (FillColor != Color.Empty)
                {
                    if (IsSelected)
                    {
                        System.Drawing.Brush brsFill11 = new System.Drawing.SolidBrush(SelectedFillColor);
                        g.FillPath(brsFill11, gp1);
                        brsFill11.Dispose();
                    }
                    else
                    {
                        System.Drawing.Brush brsFill1 = new System.Drawing.SolidBrush(FillColor);
                        g.FillPath(brsFill1, gp1);
                        brsFill1.Dispose();
                    }
                }

                if (ShowBorder && BorderColor != Color.Empty)
                {
                    System.Drawing.Pen pn1 = new System.Drawing.Pen(BorderColor);
                    g.DrawPath(pn1, gp1);
                    pn1.Dispose();
                }

                if (!string.IsNullOrEmpty(LabelText))
                {
                    if (AutoWidth)
                    {
                        this.Width = MeasureCorrectedTextWidth(g,
                            this.Font, this.Parent.Width, this.Parent.Height, LabelText + "WW");
                        this.Height = AutoHeight;
                    }
                    System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                    sf.Alignment = System.Drawing.StringAlignment.Center;
                    sf.LineAlignment = System.Drawing.StringAlignment.Center;
                    sf.Trimming = System.Drawing.StringTrimming.None;

                    if (ShowTextShadow)
                    {
                        System.Drawing.Brush brsShadow = new System.Drawing.SolidBrush(TextShadowColor);
                        g.DrawString(LabelText, this.Font, brsShadow, new System.Drawing.Rectangle(0, 0, Width, Height), sf);
                        brsShadow.Dispose();
                    }

                    System.Drawing.Brush brsFont = new System.Drawing.SolidBrush(this.ForeColor);
                    g.DrawString(LabelText, this.Font, brsFont,
                        new System.Drawing.Rectangle(ShowTextShadow ? TextShadowSize : 0, ShowTextShadow ? TextShadowSize : 0, 
                            Width, Height), sf);
                    brsFont.Dispose();

                    sf.Dispose();
                }

                gp1.Dispose();
            }
            catch (Exception)
            {
            }
        }

        private int MeasureCorrectedTextWidth(Graphics objGraphics, Font objFont,
            int sngWidth, int sngHeight, string sText)
        {
            int iWidth = 0, iWidth1 = 0;
            int iRetWidth = 0;

            if (!string.IsNullOrEmpty(sText))
            {
                iWidth = MeasureTextWidth(objGraphics, objFont, sngWidth, sngHeight, sText);
                iWidth1 = MeasureTextWidth(objGraphics, objFont, sngWidth * 2, sngHeight, sText + sText);
                iRetWidth = iWidth1 - iWidth;
            }
            return iRetWidth;
        }

        private int MeasureTextWidth(Graphics objGraphics, Font objFont,
            int sngWidth, int sngHeight, string sText)
        {
            int iWidth = 0;

            CharacterRange[] arrCharRanges = new CharacterRange[1];
            Region[] arrRegions = new Region[2];
            //create an array of CharacterRanges that can be used to 
            //hold information on each character's printing position
            System.Drawing.StringFormat sf;

            //create a new instance of StringFormat
            System.Drawing.Rectangle displayRect = new Rectangle();

            //define a rectange in which the text 
            //will be printed encased

            System.Drawing.Rectangle resultRect = new Rectangle();

            sf = new StringFormat();
            if (objFont.Bold)
            {
                sngWidth = sngWidth * 2;
            }

            displayRect = new Rectangle(0, 0, sngWidth, sngHeight);

            arrCharRanges[0] = new CharacterRange(0, sText.Length);
            //get the measurements from the step above

            sf.SetMeasurableCharacterRanges(arrCharRanges);

            arrRegions = objGraphics.MeasureCharacterRanges(sText, objFont, displayRect, sf);

            resultRect = Rectangle.Round(arrRegions[0].GetBounds(objGraphics));
            iWidth = resultRect.Width;
            return iWidth;
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (IsClickEnabled)
            {
                ToggleSelection();
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        bool _isSelected = false;
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        public void SetSelected()
        {
            IsSelected = true;
            this.Invalidate();
        }

        public void UnSelect()
        {
            IsSelected = false;
            this.Invalidate();
        }

        bool _isClickEnabled = false;
        public bool IsClickEnabled
        {
            get { return _isClickEnabled; }
            set { _isClickEnabled = value; }
        }

        private void ToggleSelection()
        {
            if (IsSelected)
            {
                IsSelected = false;
                this.Invalidate();
            }
            else
            {
                IsSelected = true;

                this.Invalidate();
            }
        }

        #endregion


        #region IContainerControl Members

        public System.Windows.Forms.Control ActiveControl
        {
            get
            {
                return _activeControl;
            }
            set
            {
                _activeControl = value;
            }
        }

        System.Windows.Forms.Control _activeControl = null;

        bool System.Windows.Forms.IContainerControl.ActivateControl(System.Windows.Forms.Control active)
        {
            active.Select();
            this.ScrollControlIntoView(active);
            this.ActiveControl = active;
            return true;
        }

        System.Windows.Forms.Control System.Windows.Forms.IContainerControl.ActiveControl
        {
            get
            {
                return this.ActiveControl;
            }
            set
            {
                if (this.Controls.Contains(value))
                {
                    ActiveControl = value;
                }
            }
        }

        #endregion
    }
}
