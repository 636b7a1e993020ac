// Stands in for the DevComponents DotNetBar library: the style objects (PanelEx.Style, BackgroundStyle,
// ColorScheme). Background colours, images, borders and text colours are painted; the rest only holds its value.
namespace DevComponents.DotNetBar
{
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	/// <summary>A colour of an ItemStyle: an explicit colour, its alpha, or a part of the colour scheme.</summary>
	public class ColorEx
	{
		private readonly ItemStyle mStyle;
		private Color mColor = Color.Empty;
		private byte mAlpha = 255;
		private eColorSchemePart mPart = eColorSchemePart.None;

		internal ColorEx(ItemStyle style)
		{
			mStyle = style;
		}

		public Color Color { get { return mColor; } set { mColor = value; mStyle.Changed(); } }

		public byte Alpha { get { return mAlpha; } set { mAlpha = value; mStyle.Changed(); } }

		public eColorSchemePart ColorSchemePart { get { return mPart; } set { mPart = value; mStyle.Changed(); } }

		/// <summary>The colour to paint: the explicit one with its alpha, else a system colour for the scheme part, else Empty.</summary>
		internal Color Resolve()
		{
			if (!mColor.IsEmpty)
				return mAlpha == 255 || mColor.A == 0 ? mColor : Color.FromArgb(mAlpha, mColor);
			switch (mPart)
			{
				case eColorSchemePart.None:
					return Color.Empty;
				case eColorSchemePart.PanelBorder:
				case eColorSchemePart.ItemPressedBorder:
				case eColorSchemePart.BarDockedBorder:
					return SystemColors.ControlDark;
				case eColorSchemePart.PanelText:
				case eColorSchemePart.ItemText:
				case eColorSchemePart.BarDockedText:
					return SystemColors.ControlText;
				default:
					return SystemColors.Control;
			}
		}
	}

	/// <summary>The style of a PanelEx: gradient background, background image, border and text.</summary>
	public class ItemStyle
	{
		private readonly Control mOwner;
		private StringAlignment mAlignment = StringAlignment.Near;
		private Image mBackgroundImage;
		private eBackgroundImagePosition mImagePosition = eBackgroundImagePosition.Stretch;
		private eBorderType mBorder = eBorderType.None;
		private eBorderSide mBorderSide = eBorderSide.All;
		private int mBorderWidth = 1;
		private int mGradientAngle;

		internal ItemStyle(Control owner)
		{
			mOwner = owner;
			BackColor1 = new ColorEx(this);
			BackColor2 = new ColorEx(this);
			BorderColor = new ColorEx(this);
			ForeColor = new ColorEx(this);
		}

		internal void Changed()
		{
			mOwner.Invalidate();
		}

		public StringAlignment Alignment { get { return mAlignment; } set { mAlignment = value; Changed(); } }
		public ColorEx BackColor1 { get; }
		public ColorEx BackColor2 { get; }
		public ColorEx BorderColor { get; }
		public ColorEx ForeColor { get; }
		public Image BackgroundImage { get { return mBackgroundImage; } set { mBackgroundImage = value; Changed(); } }
		public eBackgroundImagePosition BackgroundImagePosition { get { return mImagePosition; } set { mImagePosition = value; Changed(); } }
		public eBorderType Border { get { return mBorder; } set { mBorder = value; Changed(); } }
		public eBorderSide BorderSide { get { return mBorderSide; } set { mBorderSide = value; Changed(); } }
		public int BorderWidth { get { return mBorderWidth; } set { mBorderWidth = value; Changed(); } }
		public int GradientAngle { get { return mGradientAngle; } set { mGradientAngle = value; Changed(); } }
		public eCornerType CornerType { get; set; }

		internal void Paint(Graphics g, Rectangle r, string text, Font font, Color defaultForeColor)
		{
			Drawing.FillGradient(g, r, BackColor1.Resolve(), BackColor2.Resolve(), mGradientAngle);
			if (mBackgroundImage != null)
			{
				switch (mImagePosition)
				{
					case eBackgroundImagePosition.Tile:
						using (TextureBrush brush = new TextureBrush(mBackgroundImage, WrapMode.Tile))
							g.FillRectangle(brush, r);
						break;
					case eBackgroundImagePosition.Center:
						g.DrawImage(mBackgroundImage, r.X + (r.Width - mBackgroundImage.Width) / 2, r.Y + (r.Height - mBackgroundImage.Height) / 2,
							mBackgroundImage.Width, mBackgroundImage.Height);
						break;
					default:
						g.DrawImage(mBackgroundImage, r);
						break;
				}
			}
			Color border = BorderColor.Resolve();
			if (mBorder != eBorderType.None && mBorderWidth > 0 && !border.IsEmpty)
			{
				using (SolidBrush brush = new SolidBrush(border))
				{
					if ((mBorderSide & eBorderSide.Top) != 0) g.FillRectangle(brush, r.X, r.Y, r.Width, mBorderWidth);
					if ((mBorderSide & eBorderSide.Bottom) != 0) g.FillRectangle(brush, r.X, r.Bottom - mBorderWidth, r.Width, mBorderWidth);
					if ((mBorderSide & eBorderSide.Left) != 0) g.FillRectangle(brush, r.X, r.Y, mBorderWidth, r.Height);
					if ((mBorderSide & eBorderSide.Right) != 0) g.FillRectangle(brush, r.Right - mBorderWidth, r.Y, mBorderWidth, r.Height);
				}
			}
			if (!string.IsNullOrEmpty(text))
			{
				Color fore = ForeColor.Resolve();
				using (StringFormat format = new StringFormat { Alignment = mAlignment, LineAlignment = StringAlignment.Center })
				using (SolidBrush brush = new SolidBrush(fore.IsEmpty ? defaultForeColor : fore))
					g.DrawString(text, font, brush, r, format);
			}
		}
	}

	/// <summary>The style of an element (BackgroundStyle, BackStyle, TitleStyle, Border): background and borders are painted.</summary>
	public class ElementStyle
	{
		public Color BackColor { get; set; } = Color.Empty;
		public Color BackColor2 { get; set; } = Color.Empty;
		public int BackColorGradientAngle { get; set; }
		public eGradientType BackColorGradientType { get; set; }
		public byte BackgroundImageAlpha { get; set; } = 255;
		public eStyleBackgroundImage BackgroundImagePosition { get; set; }
		public eStyleBorderType BorderTop { get; set; }
		public eStyleBorderType BorderBottom { get; set; }
		public eStyleBorderType BorderLeft { get; set; }
		public eStyleBorderType BorderRight { get; set; }
		public int BorderTopWidth { get; set; }
		public int BorderBottomWidth { get; set; }
		public int BorderLeftWidth { get; set; }
		public int BorderRightWidth { get; set; }
		public Color BorderColor { get; set; } = Color.Empty;
		public string Class { get; set; } = "";
		public int CornerDiameter { get; set; }
		public eCornerType CornerType { get; set; }
		public eCornerType CornerTypeTopLeft { get; set; }
		public eCornerType CornerTypeTopRight { get; set; }
		public eCornerType CornerTypeBottomLeft { get; set; }
		public eCornerType CornerTypeBottomRight { get; set; }
		public Font Font { get; set; }
		public int PaddingTop { get; set; }
		public int PaddingBottom { get; set; }
		public int PaddingLeft { get; set; }
		public int PaddingRight { get; set; }
		public eStyleTextAlignment TextAlignment { get; set; }
		public Color TextColor { get; set; } = Color.Empty;
		public Color TextShadowColor { get; set; } = Color.Empty;
		public Point TextShadowOffset { get; set; }

		internal void Paint(Graphics g, Rectangle r)
		{
			Drawing.FillGradient(g, r, BackColor, BackColor2, BackColorGradientAngle);
			Color border = BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor;
			using (SolidBrush brush = new SolidBrush(border))
			{
				if (BorderTop == eStyleBorderType.Solid) g.FillRectangle(brush, r.X, r.Y, r.Width, BorderTopWidth);
				if (BorderBottom == eStyleBorderType.Solid) g.FillRectangle(brush, r.X, r.Bottom - BorderBottomWidth, r.Width, BorderBottomWidth);
				if (BorderLeft == eStyleBorderType.Solid) g.FillRectangle(brush, r.X, r.Y, BorderLeftWidth, r.Height);
				if (BorderRight == eStyleBorderType.Solid) g.FillRectangle(brush, r.Right - BorderRightWidth, r.Y, BorderRightWidth, r.Height);
			}
		}
	}

	/// <summary>The colour scheme of a bar: it only holds the colours.</summary>
	public class ColorScheme
	{
		public Color BarBackground { get; set; }
		public Color BarBackground2 { get; set; }
		public Color BarCaptionBackground { get; set; }
		public Color BarCaptionBackground2 { get; set; }
		public Color BarCaptionInactiveText { get; set; }
		public Color BarCaptionText { get; set; }
		public Color BarDockedBorder { get; set; }
		public Color BarFloatingBorder { get; set; }
		public Color BarPopupBackground { get; set; }
		public Color BarPopupBorder { get; set; }
		public Color CustomizeBackground { get; set; }
		public Color CustomizeBackground2 { get; set; }
		public Color CustomizeText { get; set; }
		public Color DockSiteBackColor { get; set; }
		public Color DockSiteBackColor2 { get; set; }
		public Color ExplorerBarBackground { get; set; }
		public Color ExplorerBarBackground2 { get; set; }
		public Color ItemBackground { get; set; }
		public Color ItemBackground2 { get; set; }
		public int ItemBackgroundGradientAngle { get; set; }
		public Color ItemCheckedBackground { get; set; }
		public Color ItemCheckedBackground2 { get; set; }
		public Color ItemCheckedBorder { get; set; }
		public Color ItemCheckedText { get; set; }
		public Color ItemDisabledText { get; set; }
		public Color ItemExpandedBackground { get; set; }
		public Color ItemExpandedBackground2 { get; set; }
		public Color ItemExpandedBorder { get; set; }
		public Color ItemExpandedShadow { get; set; }
		public Color ItemExpandedText { get; set; }
		public Color ItemHotBackground { get; set; }
		public Color ItemHotBackground2 { get; set; }
		public Color ItemHotBorder { get; set; }
		public Color ItemHotText { get; set; }
		public Color ItemPressedBackground { get; set; }
		public Color ItemPressedBackground2 { get; set; }
		public Color ItemPressedBorder { get; set; }
		public Color ItemPressedText { get; set; }
		public Color ItemSeparator { get; set; }
		public Color ItemSeparatorShade { get; set; }
		public Color ItemText { get; set; }
		public Color MenuBackground { get; set; }
		public Color MenuBackground2 { get; set; }
		public Color MenuBarBackground { get; set; }
		public Color MenuBarBackground2 { get; set; }
		public Color MenuBorder { get; set; }
		public Color MenuSide { get; set; }
		public Color MenuSide2 { get; set; }
		public Color PanelBackground { get; set; }
		public Color PanelBackground2 { get; set; }
	}

	internal static class Drawing
	{
		/// <summary>Fills r with c1, or a gradient from c1 to c2 at angle; an empty c1 leaves the background as it is.</summary>
		internal static void FillGradient(Graphics g, Rectangle r, Color c1, Color c2, int angle)
		{
			if (c1.IsEmpty || r.Width <= 0 || r.Height <= 0)
				return;
			if (c2.IsEmpty || c2 == c1)
			{
				using (SolidBrush brush = new SolidBrush(c1))
					g.FillRectangle(brush, r);
				return;
			}
			using (LinearGradientBrush brush = new LinearGradientBrush(r, c1, c2, angle))
				g.FillRectangle(brush, r);
		}
	}
}
