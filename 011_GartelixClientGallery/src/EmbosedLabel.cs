/*
 * A WinForms user control that paints its own text, with an optional offset shadow, an optional
 * horizontal gradient bar and, for fields, a three-part background image. OnPaint picks a layout
 * from AlignmentMode: Line draws at fixed points, and Rectangle draws into the client area aligned
 * by a StringFormat. In either layout it draws the single LabelText or, when LabelTextList has
 * items, each item in turn, moving x right by the width that PaintText measures. Widths come from
 * MeasureCorrectedTextWidth, which subtracts two MeasureTextWidth results. Tag holds "off" or
 * "on"; Click, Enter and Leave flip it and rebuild the background from the matching resource
 * images. Every property setter stores its value and calls Invalidate, so the change shows on the
 * next paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// embosed label user control
    /// </summary>
    public class EmbosedLabel : UserControl
    {
        /// <summary>
        /// Read by the single-text paths; when true the shadow is drawn before the text, so the
        /// text lands on top of it.
        /// </summary>
        private bool mShowShadow = true;

        //boolen for show & unshow shadow for text.
        private Color mShadowColor = Color.Black;

        /// <summary>
        /// The shadow's drawing point, used only by the single-text Line mode path; Rectangle mode
        /// instead offsets the shadow one pixel down, and list items always offset it one pixel up
        /// and left.
        /// </summary>
        private int mShadowLeft = 1;
        private int mShadowTop = 1;
        /// <summary>
        /// Left edge of the text and shadow rectangles in Rectangle mode; it is also the starting x
        /// for list items in that mode.
        /// </summary>
        private int mTextLeftOnRectangle = 1; //define text position

        /// <summary>
        /// OnPaint draws nothing at all, not even list items or the gradient bar, while this is
        /// null or empty, which is why it has a non-empty default.
        /// </summary>
        private string mLableText = "Default Sample Text";

        private string mFormatText = string.Empty;

        /// <summary>
        /// Copied onto the Graphics at the start of every paint before anything is drawn.
        /// </summary>
        private TextRenderingHint mRenderType = TextRenderingHint.AntiAlias;

        /// <summary>
        /// OnPaint and PaintText handle only the Line and Rectangle values; for any other value no
        /// text is drawn, though the gradient bar still is.
        /// </summary>
        private TextAlignMode mAlignmentMode = TextAlignMode.Rectangle;
        /// <summary>
        /// Serves two purposes: it becomes the StringFormat line alignment in Rectangle mode, and
        /// outside Line mode it decides where the gradient bar sits.
        /// </summary>
        private StringAlignment mVerticalAlignment = StringAlignment.Center;

        /// <summary>
        /// In Rectangle mode a value of None makes OnPaint draw the full LabelText rather than the
        /// ellipsis-shortened text from GetFormattedText.
        /// </summary>
        private StringTrimming mTrimType = StringTrimming.Character;

        /// <summary>
        /// Height in pixels of the gradient bar rectangle.
        /// </summary>
        private int mLineThickness = 1;

        /// <summary>
        /// The gradient runs horizontally from this color at the bar's left edge to LineColor2 at
        /// its right edge.
        /// </summary>
        private Color mLineColor1 = Color.White;

        private Color mLineColor2 = Color.Black;

        /// <summary>
        /// X shifts the bar horizontally. How Y is read depends on the alignment: in Line mode or
        /// with Near it is the distance from the top, with Center from the middle, and with Far it
        /// is measured upward from the bottom. Example: Height 39, Far and Y 5 put the bar's top at
        /// 34.
        /// </summary>
        private Point mLinePosition = new Point(0, 0);

        /// <summary>
        /// When this has items, they replace the single-text drawing in both modes and are drawn
        /// left to right in collection order.
        /// </summary>
        private LabelTextExCollection mLabelTextList = new LabelTextExCollection();

        /// <summary>
        /// basic constructor for EmbosedLabel control
        /// </summary>
        public EmbosedLabel()
        {
            // Must run first, because it sets the font, size, double buffering and event wiring
            // that the rest of the control relies on.
            InitializeComponent();
            // GenerateBackgroundImage and the Click, Enter and Leave handlers compare Tag with
            // exactly "off" and "on"; any other value yields a transparent background and disables
            // toggling.
            Tag = "off";

            if (IsField)
                BackgroundImageLayout = ImageLayout.None;

            // The control paints everything itself during WM_PAINT into an off-screen buffer;
            // UpdateStyles applies the new style bits to the existing window.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            UpdateStyles();
        }

        /// <summary>
        /// feels after backgorunf paint
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only defers to the base class, which paints BackColor and BackgroundImage before
            // OnPaint draws the text.
            base.OnPaintBackground(e);
        }

        /// <summary>
        /// Shortens text to fit width by measuring ever shorter prefixes and appending "...".
        /// Trace: a 20-character string too wide for width tries i = 19, 18, and so on; if the
        /// 15-character prefix first fits, i becomes 12 and the result is the first 12 characters
        /// plus "...", which leaves room for the ellipsis. If no prefix of one or more characters
        /// fits, the text comes back unshortened.
        /// </summary>
        private string GetFormattedText(Graphics g, string oldText, int width)
        {
            string sText = oldText;
            string newText = oldText;
            // With hyphens disabled, every '-' becomes a space before measuring, so every string
            // returned here has no hyphens.
            if (!EnableHyphen && sText != null)
            {
                sText = sText.Replace('-', ' ');
                newText = sText;
            }
            Font fontCell = new Font(Font.FontFamily, Font.Size, Font.Style);
            FontFamily fontFamily = fontCell.FontFamily;
            SizeF textSize = g.MeasureString(sText, fontCell);
            if (textSize.Width > width)
            {
                // Stops at i = 1, so a one-character prefix is the shortest one tried.
                for (var i = sText.Length - 1; i > 0; i--)
                {
                    SizeF tempSize = g.MeasureString(sText.Substring(0, i), fontCell);
                    if (width > tempSize.Width)
                    {
                        // Three more characters are dropped to make room for the ellipsis, but
                        // only when the fitting prefix is longer than four characters; shorter
                        // prefixes keep all their characters and still get "...".
                        if (i > 4)
                            i = i - 3;
                        newText = sText.Substring(0, i) + "...";
                        break;
                    }
                }
            }
            else if (width > textSize.Width)
            {
                newText = sText;
            }
            return newText;
        }


        /// <summary>
        /// feels on paint for redraw control
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first; the rendering hint and interpolation settings then apply
            // to all drawing below.
            base.OnPaint(e);
            e.Graphics.TextRenderingHint = TextRenderingType;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            // An empty LabelText suppresses the whole paint, including the gradient bar and any
            // LabelTextList items.
            if(!String.IsNullOrEmpty(LabelText))
            {
                // The untrimmed text is kept because the AutoWidth branches draw it after resizing
                // the control to fit it.
                var oldText = LabelText;
                // The shortened version fitted to the current Width, used by the fixed-width
                // branches.
                string newText = GetFormattedText(e.Graphics, LabelText, Width);
                //Define Text Style

                var fontCell = new Font(Font.FontFamily, Font.Size, Font.Style); 
                FontFamily fontFamily = fontCell.FontFamily;
                //define brush
                Brush TextBrush = new SolidBrush(ForeColor);
                // Both single-text brushes and the font copy are disposed at the end of this
                // block.
                Brush shadowBrush = new SolidBrush(ShadowColor);

                // Rectangle mode only: the shadow rectangle is one pixel below the text rectangle,
                // and both are the size of the control and start at TextLeftOnRectangle.
                var shadowPosition = new RectangleF(TextLeftOnRectangle, 1, Width, Height);
                var labelPosition = new RectangleF(TextLeftOnRectangle, 0, Width, Height);

                // The bar is painted before any text so that the text draws over it.
                if (ShowLine)
                {
                    // In Line mode the bar is placed at LinePosition exactly, whatever the
                    // vertical alignment.
                    if (AlignmentMode == TextAlignMode.Line)
                    {
                        var horizantalLineRectangle = new Rectangle((int) LinePosition.X, LinePosition.Y, Width, LineThickness);

                        var horizantalGradientBrush1 = new LinearGradientBrush(horizantalLineRectangle,
                                                                               LineColor1,
                                                                               LineColor2,
                                                                               LinearGradientMode.Horizontal);

                        e.Graphics.FillRectangle(horizantalGradientBrush1, horizantalLineRectangle);
                    }
                    else
                    {
                        // Example: Height 39, Center and LinePosition.Y 2 give a bar whose top is
                        // at 21 (39/2 = 19, plus 2).
                        if (AlignmentVertical == StringAlignment.Center)
                        {
                            var horizantalLineRectangle = new Rectangle((int) LinePosition.X,
                                                                        (Height/2) + LinePosition.Y, Width, LineThickness);
                            var horizantalGradientBrush1 = new LinearGradientBrush(horizantalLineRectangle,
                                                                                   LineColor1,
                                                                                   LineColor2,
                                                                                   LinearGradientMode.Horizontal);
                            e.Graphics.FillRectangle(horizantalGradientBrush1, horizantalLineRectangle);
                        }
                        else if (AlignmentVertical == StringAlignment.Near)
                        {
                            var horizantalLineRectangle = new Rectangle((int) LinePosition.X, LinePosition.Y, Width,
                                                                        LineThickness);
                            var horizantalGradientBrush1 = new LinearGradientBrush(horizantalLineRectangle,
                                                                                   LineColor1,
                                                                                   LineColor2,
                                                                                   LinearGradientMode.Horizontal);
                            e.Graphics.FillRectangle(horizantalGradientBrush1, horizantalLineRectangle);
                        }
                        else if (AlignmentVertical == StringAlignment.Far)
                        {
                            var horizantalLineRectangle = new Rectangle((int) LinePosition.X,
                                                                        Height - (int) LinePosition.Y, Width, LineThickness);
                            var horizantalGradientBrush1 = new LinearGradientBrush(horizantalLineRectangle,
                                                                                   LineColor1,
                                                                                   LineColor2,
                                                                                   LinearGradientMode.Horizontal);
                            e.Graphics.FillRectangle(horizantalGradientBrush1, horizantalLineRectangle);
                        }
                    }
                }

                // Line mode places text at explicit points rather than inside a rectangle.
                if (mAlignmentMode == TextAlignMode.Line)
                {

                    // Only trimming is set here; with no alignment, text is anchored at its
                    // top-left drawing point.
                    var sFormat = new StringFormat();

                    sFormat.Trimming = TrimType;

                    if (mLabelTextList.Count > 0)
                    {
                        // The first pass measures every item. totalWidthForPadding adds up the
                        // widths and left paddings of all items except the first, which is the
                        // space kept free for the later items. Example: widths 80, 30, 40 and
                        // paddings 0, 5, 5 give 30+5+40+5 = 80, so on a 196-pixel control the
                        // first item is shortened to fit 116.
                        int[] labelTextsWidth = new int[mLabelTextList.Count];

                        int i2 = 0;

                        int totalWidthForPadding = 0;

                        foreach (LableTextEx labelTextEx in mLabelTextList)
                        {
                            labelTextsWidth[i2] = MeasureCorrectedTextWidth(e.Graphics, labelTextEx.TextFont, (int) labelPosition.Width, (int) labelPosition.Height, labelTextEx.LabelText);

                            if(i2 > 0)
                                totalWidthForPadding = totalWidthForPadding + labelTextsWidth[i2]+labelTextEx.LeftPadding;

                            i2++;
                        }

                        // Line mode list items start at TextLeft.
                        var x = TextLeft;

                        i2 = 0;

                        // The second pass draws the items. x grows only by each item's measured
                        // text width, so an item's LeftPadding shifts that item alone and is not
                        // carried to the next one.
                        foreach (LableTextEx labelTextEx in mLabelTextList)
                        {
                            // Empty items are skipped here without advancing i2, so if the first
                            // item is empty the next non-empty item is treated as the first one
                            // and gets shortened.
                            if(string.IsNullOrEmpty(labelTextEx.LabelText))
                                continue;

                            var formatedText = string.Empty;
                            var formatedFirstText = string.Empty;

                            // Only the first drawn item is shortened, to the width left after the
                            // others; later items are drawn in full.
                            if (i2 == 0)
                            {
                                formatedFirstText = labelTextEx.LabelText;
                                formatedText = GetFormattedText(e.Graphics, formatedFirstText, Width - totalWidthForPadding);
                            }
                            else
                            {
                                formatedText = labelTextEx.LabelText;
                            }

                            Brush txtBrush = new SolidBrush(labelTextEx.TextColor);
                            Brush txtShadowBrush = new SolidBrush(labelTextEx.ShadowColor);

                            // The item's shadow is drawn one pixel up and to the left of the text,
                            // ignoring ShadowLeft and ShadowTop; its returned width is discarded
                            // so it does not move x.
                            if (labelTextEx.ShowShadow)
                            {
                                PaintText(e.Graphics, formatedText, labelTextEx.TextFont, txtShadowBrush,
                                          x + labelTextEx.LeftPadding - 1, labelTextEx.TextTop - 1 + labelTextEx.TopPadding, Width,
                                          Height, sFormat);
                            }

                            // Each item's Y is its own TextTop plus TopPadding; the control's
                            // TextTop is not used for list items.
                            x += PaintText(e.Graphics, formatedText, labelTextEx.TextFont, txtBrush,
                                           x + labelTextEx.LeftPadding, labelTextEx.TextTop + labelTextEx.TopPadding, Width, Height, sFormat);

                            // The brushes are created fresh for each item and released before
                            // moving to the next one.
                            txtBrush.Dispose();
                            txtShadowBrush.Dispose();

                            i2 = i2 + 1;
                        }
                    }
                    else
                    {
                        // Single text at a fixed width: the shortened text is drawn with the
                        // shadow at (ShadowLeft, ShadowTop) and the text at (TextLeft, TextTop).
                        if (!AutoWidth)
                        {
                            var sz = e.Graphics.MeasureString(newText, fontCell, Width);
                            // Height comes from the text wrapped to the current Width; the
                            // AutoHeight setter may push it into the parent panel's scroll size.
                            AutoHeight = (int) sz.Height;
                            if (ShowShadow)
                            {
                                e.Graphics.DrawString(newText, fontCell, shadowBrush,
                                                      new PointF(ShadowLeft, ShadowTop), sFormat);
                            }
                            e.Graphics.DrawString(newText, fontCell, TextBrush, new PointF(TextLeft, TextTop), sFormat);
                        }
                        else
                        {
                            // In AutoWidth mode the height is still measured from the shortened
                            // text, but the width is measured from the untrimmed text.
                            var sz = e.Graphics.MeasureString(newText, fontCell, Width);
                            AutoHeight = (int) sz.Height;
                            // A trailing "W" adds one wide character of slack to the measured
                            // width. Example: if LabelText measures 90 pixels, the control widens
                            // to about 90 plus the width of one W.
                            int autoWidth = MeasureCorrectedTextWidth(e.Graphics, fontCell, Width, Height, oldText + "W");
                            // Assigning Width here resizes the control from inside the paint, and
                            // the Resize handler then invalidates it again.
                            Width = autoWidth;

                            // The field background is built only when none exists yet, after the
                            // new width is known, so it matches the resized control.
                            if (IsField && BackgroundImage == null)
                                BackgroundImage = GenerateBackgroundImage();

                            if (ShowShadow)
                            {
                                // The untrimmed text is drawn here, hyphens included, because the
                                // control has just been widened to hold it.
                                e.Graphics.DrawString(oldText, fontCell, shadowBrush,
                                                      new PointF(ShadowLeft, ShadowTop), sFormat);
                            }
                            e.Graphics.DrawString(oldText, fontCell, TextBrush, new PointF(TextLeft, TextTop), sFormat);
                        }
                    }
                }
                else if (mAlignmentMode == TextAlignMode.Rectangle)
                {
                    // The StringFormat carries both alignments, so DrawString positions the text
                    // inside the rectangle it is given.
                    var sFormat = new StringFormat();
                    sFormat.Alignment = AlignmentHorizantal;
                    sFormat.LineAlignment = AlignmentVertical;
                    sFormat.Trimming = TrimType;
                    // With trimming off, the original text replaces the ellipsis result, and any
                    // overflow is left to the rectangle bounds.
                    if (sFormat.Trimming == StringTrimming.None)
                        newText = mLableText;

                    if (mLabelTextList.Count > 0)
                    {
                        int[] labelTextsWidth = new int[mLabelTextList.Count];

                        int i2 = 0;

                        int totalWidthForPadding = 0;

                        foreach (LableTextEx labelTextEx in mLabelTextList)
                        {
                            labelTextsWidth[i2] = MeasureCorrectedTextWidth(e.Graphics, labelTextEx.TextFont, (int) labelPosition.Width, (int) labelPosition.Height, labelTextEx.LabelText);

                            if (i2 > 0)
                                totalWidthForPadding = totalWidthForPadding + labelTextsWidth[i2] + labelTextEx.LeftPadding;


                            i2++;
                        }

                        // Rectangle mode list items start at the text rectangle's left edge, which
                        // is TextLeftOnRectangle.
                        int x = (int)labelPosition.Left;

                        i2 = 0;

                        foreach (LableTextEx labelTextEx in mLabelTextList)
                        {
                            // Unlike in Line mode, empty items still advance i2 here, so if item 0
                            // is empty no item gets shortened.
                            if (string.IsNullOrEmpty(labelTextEx.LabelText))
                            {
                                i2 = i2 + 1;
                                continue;
                            }

                            var formatedText = string.Empty;
                            var formatedFirstText = string.Empty;

                            if (i2 == 0)
                            {
                                formatedFirstText = labelTextEx.LabelText;
                                formatedText = GetFormattedText(e.Graphics, formatedFirstText, Width - totalWidthForPadding);
                            }else
                            {
                                formatedText = labelTextEx.LabelText;
                            }

                            Brush txtBrush = new SolidBrush(labelTextEx.TextColor);
                            Brush txtShadowBrush = new SolidBrush(labelTextEx.ShadowColor);

                            if (labelTextEx.ShowShadow)
                            {
                                // Every item is drawn into a rectangle as large as the control,
                                // shifted right to x plus its padding, so the horizontal alignment
                                // applies within that shifted rectangle; the shadow sits one pixel
                                // up and to the left.
                                PaintText(e.Graphics, formatedText, labelTextEx.TextFont, txtShadowBrush, x + labelTextEx.LeftPadding - 1,
                                          (int)labelPosition.Top - 1 + labelTextEx.TopPadding, (int) labelPosition.Width,
                                          (int) labelPosition.Height, sFormat);
                            }

                            x += PaintText(e.Graphics, formatedText, labelTextEx.TextFont, txtBrush, x + labelTextEx.LeftPadding,
                                           (int) labelPosition.Top + labelTextEx.TopPadding, (int) labelPosition.Width,
                                           (int) labelPosition.Height, sFormat);

                            txtBrush.Dispose();
                            txtShadowBrush.Dispose();

                            i2 = i2 + 1;
                        }
                    }
                    else
                    {
                        // Single text in Rectangle mode, drawn into the text and shadow rectangles
                        // set up above.
                        if (!AutoWidth)
                        {
                            var sz = e.Graphics.MeasureString(newText, fontCell, Width);
                            AutoHeight = (int) sz.Height;
                            if (ShowShadow)
                            {
                                e.Graphics.DrawString(newText, fontCell, shadowBrush,
                                                      shadowPosition, sFormat);
                            }
                            e.Graphics.DrawString(newText, fontCell, TextBrush, labelPosition, sFormat);
                        }
                        else
                        {
                            // Here the height, like the width, is measured from the untrimmed text
                            // plus a trailing "W".
                            var sz = e.Graphics.MeasureString(oldText + "W", fontCell, Width);
                            AutoHeight = (int) sz.Height;
                            int autoWidth = MeasureCorrectedTextWidth(e.Graphics, fontCell, Width, Height, oldText + "W");
                            Width = autoWidth;

                            if (IsField && BackgroundImage == null)
                                BackgroundImage = GenerateBackgroundImage();

                            if (ShowShadow)
                            {
                                e.Graphics.DrawString(oldText, fontCell, shadowBrush,
                                                      shadowPosition, sFormat);
                            }
                            e.Graphics.DrawString(oldText, fontCell, TextBrush, labelPosition, sFormat);
                        }
                    }
                }

                // Releases the font copy and the two brushes created for this paint.
                fontCell.Dispose();
                shadowBrush.Dispose();
                TextBrush.Dispose();
            }
        }

        /// <summary>
        /// if it is field it shows the hand cursor
        /// </summary>
        private void EmbosedLabel_Load(object sender, EventArgs e)
        {
            // Runs once when the control first loads; IsField set later does not change the
            // cursor.
            if (IsField)
            {
                Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Generate field background image
        /// </summary>
        private Bitmap GenerateBackgroundImage()
        {
            // Builds a Width-by-Height bitmap from three resource images: the left cap and right
            // cap at their native widths stretched to Height, and the middle image tiled between
            // them. Tag picks the normal or "on" set; any other Tag, or a non-string Tag (for
            // which `as` yields null), leaves the bitmap empty. Example: Width 196 and caps 10 and
            // 12 wide give a middle span of 174 pixels starting at x = 10.
            var backImage = new Bitmap(Width, Height);
            if (Tag as string == "off")
            {
                int leftWidth = Resource.text_l.Width;
                int rightWidth = Resource.text_r.Width;
                int midThumbWidth = 0;

                // When the caps together are as wide as the control or wider, there is no middle
                // span and the two caps may overlap.
                if (leftWidth + rightWidth >= Width)
                    midThumbWidth = 0;
                else
                    midThumbWidth = Width - (leftWidth + rightWidth);

                Graphics graph = Graphics.FromImage(backImage);
                graph.Clear(Color.Transparent);
                graph.DrawImage(Resource.text_l, new Rectangle(0, 0, leftWidth, Height));
                graph.DrawImage(Resource.text_r, new Rectangle(Width - rightWidth, 0, rightWidth, Height));

                if (midThumbWidth > 0)
                {
                    // The middle image is first stretched into a strip as tall as the control, so
                    // the texture brush tiles it only horizontally at full height.
                    var barImage = new Bitmap(Resource.text_m.Width, Height);
                    Graphics barGraph = Graphics.FromImage(barImage);
                    barGraph.DrawImage(Resource.text_m, new Rectangle(0, 0, barImage.Width, Height));
                    barGraph.Save();

                    var textureBrushMid = new TextureBrush(barImage);
                    // Tile mode repeats the strip across the middle span, however wide it is.
                    textureBrushMid.WrapMode = WrapMode.Tile;


                    graph.FillRectangle(textureBrushMid, new Rectangle(leftWidth, 0, midThumbWidth, (int) Height));
                }
                graph.Save();
            }
            else if (Tag as string == "on")
            {
                // Same layout as the "off" branch, but built from the highlighted resource images.
                int leftWidth = Resource.text_l_on.Width;
                int rightWidth = Resource.text_r_on.Width;
                int midThumbWidth = 0;

                if (leftWidth + rightWidth >= Width)
                    midThumbWidth = 0;
                else
                    midThumbWidth = Width - (leftWidth + rightWidth);

                Graphics graph = Graphics.FromImage(backImage);
                graph.Clear(Color.Transparent);
                graph.DrawImage(Resource.text_l_on, new Rectangle(0, 0, leftWidth, Height));
                graph.DrawImage(Resource.text_r_on, new Rectangle(Width - rightWidth, 0, rightWidth, Height));

                if (midThumbWidth > 0)
                {
                    var barImage = new Bitmap(Resource.text_m_on.Width, Height);
                    Graphics barGraph = Graphics.FromImage(barImage);
                    barGraph.DrawImage(Resource.text_m_on, new Rectangle(0, 0, barImage.Width, Height));
                    barGraph.Save();

                    var textureBrushMid = new TextureBrush(barImage);
                    textureBrushMid.WrapMode = WrapMode.Tile;


                    graph.FillRectangle(textureBrushMid, new Rectangle(leftWidth, 0, midThumbWidth, (int) Height));
                }
                graph.Save();
            }
            return backImage;
        }

        /// <summary>
        /// A click turns a field "on"; the Tag check means repeated clicks do not rebuild the
        /// image.
        /// </summary>
        private void EmbosedLabel_Click(object sender, EventArgs e)
        {
            if (IsField)
            {
                if (Tag as string == "off") 
                {
                    Tag = "on";
                    BackgroundImage = GenerateBackgroundImage();
                }
            }
        }

        /// <summary>
        /// Gaining focus turns a field on in the same way as a click.
        /// </summary>
        private void EmbosedLabel_Enter(object sender, EventArgs e)
        {
            if (IsField)
            {
                if (Tag as string == "off")
                {
                    Tag = "on";
                    BackgroundImage = GenerateBackgroundImage();
                }
            }
        }

        /// <summary>
        /// Losing focus returns an "on" field to "off" and rebuilds its background at the current
        /// size.
        /// </summary>
        private void EmbosedLabel_Leave(object sender, EventArgs e)
        {
            if (IsField)
            {
                if (Tag as string == "on")
                {
                    Tag = "off";
                    BackgroundImage = GenerateBackgroundImage();
                }
            }
        }

        private void EmbosedLabel_Resize(object sender, EventArgs e)
        {
            // Repaints so that text, shortening and the gradient bar follow the new size; the
            // background bitmap is not rebuilt here.
            Invalidate();
        }

        /// <summary>
        /// added shadow and text by properties
        /// </summary>
        private int PaintText(Graphics objGraphics, string sText, Font objFont, Brush objBrush, int sngPosX, int sngPosY,
                              int sngWidth, int sngHeight, StringFormat sf)
        {
            // Draws one string and returns its width from MeasureCorrectedTextWidth, which callers
            // add to their running x. Line mode draws at the point and does not use sngWidth or
            // sngHeight for placement; Rectangle mode draws inside the rectangle. The width is
            // measured and returned in every mode, and it is 0 for empty text.
            int result = 0;

            if (mAlignmentMode == TextAlignMode.Line)
            {
                objGraphics.DrawString(sText, objFont, objBrush, sngPosX, sngPosY, sf);
            }
            else if (mAlignmentMode == TextAlignMode.Rectangle)
            {
                objGraphics.DrawString(sText, objFont, objBrush, new Rectangle(sngPosX, sngPosY, sngWidth, sngHeight), sf);
            }

            result = MeasureCorrectedTextWidth(objGraphics, objFont, sngWidth, sngHeight, sText);

            return result;
        }

        /// <summary>
        /// measure correct text width.
        /// </summary>
        private int MeasureCorrectedTextWidth(Graphics objGraphics, Font objFont, int sngWidth, int sngHeight,
                                              string sText)
        {
            // Measures the text alone and then doubled in a layout twice as wide, and returns the
            // difference, which is the width one copy adds when followed by another, so a fixed
            // offset that appears in both measurements drops out. Example: "Ab" bounds 20 and
            // "AbAb" bounds 36 return 16. Null or empty text returns 0 without measuring, which
            // also protects MeasureTextWidth from null input.
            int sngTemp1 = 0;
            int sngTemp2 = 0;
            int result = 0;
            if (!string.IsNullOrEmpty(sText))
            {
                sngTemp1 = MeasureTextWidth(objGraphics, objFont, sngWidth, sngHeight, sText);

                sngTemp2 = MeasureTextWidth(objGraphics, objFont, sngWidth*2, sngHeight, sText + sText);
                result = (sngTemp2 - sngTemp1);
            }
            return result;
        }

        /// <summary>
        /// meaaure text width .
        /// </summary>
        private int MeasureTextWidth(Graphics objGraphics, Font objFont, int sngWidth, int sngHeight, string sText)
        {
            // Finds the pixel width of sText by setting one character range over the whole string
            // and rounding the bounds of the region GDI+ returns for it. sText must not be null,
            // since its Length is read.
            int result = 0;
            var ranges = new CharacterRange[1];
            var regions = new Region[2];
            StringFormat objFormat = null;
            Rectangle objRectangle;
            Rectangle objRectangleResult;

            objFormat = new StringFormat();

            // Bold fonts get twice the layout width before the rectangle is built.
            if (objFont.Bold)
            {
                sngWidth = sngWidth*2;
            }

            objRectangle = new Rectangle(0, 0, sngWidth, sngHeight);


            ranges[0] = new CharacterRange(0, sText.Length);

            objFormat.SetMeasurableCharacterRanges(ranges);

            regions = objGraphics.MeasureCharacterRanges(sText, objFont, objRectangle, objFormat);

            // Rectangle.Round turns the float bounds into whole pixels, so results can be off by
            // one.
            objRectangleResult = Rectangle.Round(regions[0].GetBounds(objGraphics));

            result = objRectangleResult.Width;

            return result;
        }

        #region Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on an explicit Dispose; the base class then
            // releases the control itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the control's defaults (transparent background, Arial Black 8.25 pt, 196 by 39) and
        /// wires the Load, Click, Leave, Resize and Enter handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // EmbosedLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Arial Black", 8.25F, System.Drawing.FontStyle.Regular,
                                                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.Name = "EmbosedLabel";
            this.Size = new System.Drawing.Size(196, 39);
            this.Load += new System.EventHandler(this.EmbosedLabel_Load);
            this.Click += new System.EventHandler(this.EmbosedLabel_Click);
            this.Leave += new System.EventHandler(this.EmbosedLabel_Leave);
            this.Resize += new System.EventHandler(this.EmbosedLabel_Resize);
            this.Enter += new System.EventHandler(this.EmbosedLabel_Enter);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The last text height measured by OnPaint, written through the AutoHeight setter.
        /// </summary>
        private int _autoHeight;
        private bool _autoScrollParent;

        #region Properties

        /// <summary>
        /// Gets or sets the AutoScrollParent.
        /// </summary>
        /// <value>The AutoScrollParent.</value>
        public bool AutoScrollParent
        {
            get { return _autoScrollParent; }
            set 
            { 
                // Only OnPaint reads this indirectly, through the AutoHeight setter; the
                // Invalidate here makes the next paint apply it.
                _autoScrollParent = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the AutoHeight.
        /// </summary>
        /// <value>The autoHeight.</value>
        public int AutoHeight
        {
            get { return _autoHeight; }
            set 
            { 
                // No Invalidate here, because OnPaint sets this value during painting.
                _autoHeight = value;
                // Requires Parent to be a Panel whenever AutoScrollParent is true, because of the
                // direct cast. The panel's minimum scroll height then follows the measured text
                // height, with no horizontal minimum.
                if (AutoScrollParent)
                    ((Panel)Parent).AutoScrollMinSize = new Size(0, _autoHeight);
            }
        }


        /// <summary>
        /// Gets or sets the MIsField.
        /// </summary>
        /// <value>The MIsField.</value>
        public bool IsField
        {
            get { return mIsField; }
            set 
            { 
                // Controls whether Click, Enter and Leave change the background, and whether
                // AutoWidth painting builds a background; the hand cursor is applied only at Load.
                mIsField = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the AutoWitdh.
        /// </summary>
        /// <value>The mAutoWidth.</value>
        public bool AutoWidth
        {
            get { return mAutoWidth; }
            set
            {
                // When true, OnPaint resizes the control to fit the untrimmed text on every paint.
                mAutoWidth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the LabelTextEx collcetion of EmbosedLabel.
        /// </summary>
        /// <value>The LabelTextEx collcetion.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Category("Collections")]
        public LabelTextExCollection LabelTextList
        {
            get { return mLabelTextList; }
            set
            {
                // Replacing the list makes the new items drive painting from the next paint
                // onward.
                mLabelTextList = value;
                // A placeholder is needed because OnPaint skips everything when LabelText is
                // empty; the placeholder is never drawn while the list has items.
                if (mLabelTextList.Count > 0 && String.IsNullOrEmpty(LabelText))
                    LabelText = "Default";
                Invalidate();
            }
        }
        /// <summary>
        /// Gets or sets the horizantal alignment of text  to EmbosedLabel.
        /// </summary>
        /// <value>The TextAlignMode.</value>
        public StringAlignment AlignmentHorizantal
        {
            get { return mHorizantalAlignment; }
            set
            {
                // Used only as the StringFormat Alignment in Rectangle mode; its default of Far
                // right-aligns the text.
                mHorizantalAlignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the vertical  alignment of text  to EmbosedLabel.
        /// </summary>
        /// <value>The mVerticalAlignment.</value>
        public StringAlignment AlignmentVertical
        {
            get { return mVerticalAlignment; }
            set
            {
                // Besides aligning the text in Rectangle mode, this moves the gradient bar outside
                // Line mode.
                mVerticalAlignment = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the text or rectangle for text alignment.
        /// </summary>
        /// <value>The TextAlignMode.</value>
        public TextAlignMode AlignmentMode
        {
            get { return mAlignmentMode; }
            set
            {
                // Switching modes changes how both the single text and the list items are
                // positioned.
                mAlignmentMode = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the show shadow of text  to EmbosedLabel.
        /// </summary>
        /// <value>The ShowShadow.</value>
        public bool ShowShadow
        {
            get { return mShowShadow; }
            set
            {
                mShowShadow = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the shadow color of text  to EmbosedLabel control.
        /// </summary>
        /// <value>The shadow color.</value>
        public Color ShadowColor
        {
            get { return mShadowColor; }
            set
            {
                mShadowColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the text rendering hint of EmbosedLabel control.
        /// </summary>
        /// <value>The text rendering hint.</value>
        public TextRenderingHint TextRenderingType
        {
            get { return mRenderType; }
            set
            {
                mRenderType = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the Text of text  to EmbosedLabel control.
        /// </summary>
        /// <value>The text.</value>
        public string LabelText
        {
            get { return mLableText; }
            set
            {
                // A null or empty value blanks the whole control on the next paint.
                mLableText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the Text format property of  EmbosedLabel control.
        /// </summary>
        /// <value>The text format.</value>
        public string FormatText
        {
            get { return mFormatText; }
            set
            {
                mFormatText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the shadow left position  to EmbosedLabel control.
        /// </summary>
        /// <value>The shadow left.</value>
        public int ShadowLeft
        {
            get { return mShadowLeft; }
            set
            {
                mShadowLeft = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the shadow top position  to EmbosedLabel control.
        /// </summary>
        /// <value>The shadow top.</value>
        public int ShadowTop
        {
            get { return mShadowTop; }
            set
            {
                mShadowTop = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the text left position  to EmbosedLabel control.
        /// </summary>
        /// <value>The text left.</value>
        public int TextLeft
        {
            // Used in Line mode as the x of the single text and as the starting x for list items.
            get { return mTextLeft; }
            set
            {
                mTextLeft = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the text top position  to EmbosedLabel control.
        /// </summary>
        /// <value>The text top.</value>
        public int TextTop
        {
            // Used only as the y of the single text in Line mode; list items use their own
            // TextTop.
            get { return mTextTop; }
            set
            {
                mTextTop = value;
                Invalidate();
            }
        }


        /// <summary>
        /// Gets or sets the text left position in rectangle mode.
        /// </summary>
        /// <value>The text left.</value>
        public int TextLeftOnRectangle
        {
            get { return mTextLeftOnRectangle; }
            set
            {
                mTextLeftOnRectangle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the StringTrimming type.
        /// </summary>
        /// <value> string trim value.</value>
        public StringTrimming TrimType
        {
            get { return mTrimType; }
            set
            {
                // Applied to every StringFormat used in painting, and None also turns off ellipsis
                // shortening in Rectangle mode.
                mTrimType = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets Hyphen is valid on text component.
        /// </summary>
        /// <value>The enable state.</value>
        public bool EnableHyphen
        {
            get { return mEnableHyphen; }
            set
            {
                // Read by GetFormattedText, which replaces hyphens with spaces while this is
                // false.
                mEnableHyphen = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the line thickness value.
        /// </summary>
        /// <value>The line thickness value.</value>
        public int LineThickness
        {
            get { return mLineThickness; }
            set
            {
                // Zero or negative values give a bar with no visible height.
                mLineThickness = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the color of the line start.
        /// </summary>
        /// <value>The Line color1 value.</value>
        public Color LineColor1
        {
            get { return mLineColor1; }
            set
            {
                mLineColor1 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the line last color .
        /// </summary>
        /// <value>The Line color2 value.</value>
        public Color LineColor2
        {
            get { return mLineColor2; }
            set
            {
                mLineColor2 = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets show line value .
        /// </summary>
        /// <value>The showLine value.</value>
        public bool ShowLine
        {
            get { return mShowLine; }
            set
            {
                // When true, the bar is painted before the text on every non-empty paint.
                mShowLine = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets line position.
        /// </summary>
        /// <value>The line position.</value>
        public Point LinePosition
        {
            get { return mLinePosition; }
            set
            {
                // Point is a value type, so changing a member of LinePosition means assigning a
                // new Point here for the change to take effect and trigger a repaint.
                mLinePosition = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Default to 0, which puts Line mode text at the control's top-left corner.
        /// </summary>
        private int mTextLeft;
        private int mTextTop;
        private bool mEnableHyphen = false;
        /// <summary>
        /// The default horizontal alignment, read by AlignmentHorizantal.
        /// </summary>
        private StringAlignment mHorizantalAlignment = StringAlignment.Far;
        private bool mShowLine = false;
        private bool mAutoWidth = false;
        /// <summary>
        /// Fields start out false, so no background image is generated and the focus handlers do
        /// nothing until IsField is set.
        /// </summary>
        private bool mIsField = false;

        #endregion
    }
}
