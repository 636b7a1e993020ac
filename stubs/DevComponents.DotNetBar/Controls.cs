// Stands in for the DevComponents DotNetBar library: its controls, each a thin subclass of the
// Windows Forms control it resembles.
namespace DevComponents.DotNetBar
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	/// <summary>A form in the Office 2007 look; the corner sizes only hold their values.</summary>
	public class Office2007Form : Form
	{
		public int TopLeftCornerSize { get; set; }
		public int TopRightCornerSize { get; set; }
		public int BottomLeftCornerSize { get; set; }
		public int BottomRightCornerSize { get; set; }
	}

	/// <summary>A panel that paints its Style (gradient, image, border) and its Text.</summary>
	public class PanelEx : Panel
	{
		public PanelEx()
		{
			Style = new ItemStyle(this);
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public ItemStyle Style { get; }
		public Color CanvasColor { get; set; }
		public eDotNetBarStyle ColorSchemeStyle { get; set; }

		[Browsable(true)]
		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			Style.Paint(e.Graphics, ClientRectangle, Text, Font, ForeColor);
			base.OnPaint(e);
		}
	}

	/// <summary>A label with a transparent background; text markup (font tags, br) is shown as plain text with line breaks.</summary>
	public class LabelX : Control
	{
		private static readonly Regex sLineBreak = new Regex(@"<br\s*/?>", RegexOptions.IgnoreCase);
		private static readonly Regex sTag = new Regex(@"<[^>]*>");

		public LabelX()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			BackColor = Color.Transparent;
		}

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public StringAlignment TextAlignment { get; set; } = StringAlignment.Near;

		protected override Size DefaultSize => new Size(75, 23);

		protected override void OnTextChanged(EventArgs e)
		{
			Invalidate();
			base.OnTextChanged(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			BackgroundStyle.Paint(e.Graphics, ClientRectangle);
			string text = sTag.Replace(sLineBreak.Replace(Text, "\n"), "");
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix;
			if (TextAlignment == StringAlignment.Center)
				flags |= TextFormatFlags.HorizontalCenter;
			else if (TextAlignment == StringAlignment.Far)
				flags |= TextFormatFlags.Right;
			TextRenderer.DrawText(e.Graphics, text, Font, ClientRectangle, ForeColor, flags);
			base.OnPaint(e);
		}
	}

	/// <summary>A button; with sub-items it is a split button whose right-hand arrow opens them as a drop-down menu.</summary>
	public class ButtonX : Button
	{
		private const int ArrowWidth = 16;
		private readonly ButtonItem mPopup = new ButtonItem();
		private int mMouseDownX = -1;
		private eImagePosition mImagePosition;

		public SubItemsCollection SubItems => mPopup.SubItems;
		public bool AntiAlias { get; set; }
		public eButtonColor ColorTable { get; set; }
		public string CustomColorName { get; set; }
		public bool FadeEffect { get; set; }
		public eHotTrackingStyle HotTrackingStyle { get; set; }

		public eImagePosition ImagePosition
		{
			get { return mImagePosition; }
			set
			{
				mImagePosition = value;
				TextImageRelation = value == eImagePosition.Right ? TextImageRelation.TextBeforeImage : TextImageRelation.ImageBeforeText;
			}
		}

		/// <summary>Redraws after the sub-items changed.</summary>
		public void RecalcLayout()
		{
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			mMouseDownX = e.X;
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			bool onArrow = SubItems.Count > 0 && mMouseDownX >= Width - ArrowWidth;
			mMouseDownX = -1;
			if (onArrow)
				mPopup.ShowDropDown(this, new Point(0, Height));
			else
				base.OnClick(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (SubItems.Count == 0)
				return;
			int x = Width - ArrowWidth / 2, y = Height / 2;
			e.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
			e.Graphics.DrawLine(SystemPens.ControlDark, Width - ArrowWidth, 4, Width - ArrowWidth, Height - 5);
		}
	}

	/// <summary>A panel that holds controls (and paints its BackgroundStyle).</summary>
	public class ItemPanel : Panel
	{
		public ItemPanel()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
		public eOrientation LayoutOrientation { get; set; }
		// A plain value: nothing is checked.
		public string LicenseKey { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			BackgroundStyle.Paint(e.Graphics, ClientRectangle);
			base.OnPaint(e);
		}
	}

	/// <summary>A menu bar, toolbar or status bar: its items are shown on a MenuStrip that fills it.</summary>
	public class Bar : Control, ISupportInitialize
	{
		private readonly MenuStrip mStrip = new MenuStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };

		public Bar()
		{
			Items = new SubItemsCollection(this, RebuildStrip);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			Controls.Add(mStrip);
		}

		public SubItemsCollection Items { get; }
		public ColorScheme ColorScheme { get; } = new ColorScheme();
		public bool AntiAlias { get; set; }
		public eDockSide AutoHideSide { get; set; }
		public eBarType BarType { get; set; }
		public bool CanAutoHide { get; set; }
		public bool CanDockLeft { get; set; }
		public bool CanDockRight { get; set; }
		public bool CanDockTab { get; set; }
		public bool CanDockTop { get; set; }
		public bool CanReorderTabs { get; set; }
		public bool CanUndock { get; set; }
		public eBorderType DockedBorderStyle { get; set; }
		public eDockSide DockSide { get; set; }
		public eGrabHandleStyle GrabHandleStyle { get; set; }
		public bool MenuBar { get; set; }
		public bool Stretch { get; set; }
		public eDotNetBarStyle Style { get; set; }
		public bool TabNavigation { get; set; }

		internal DotNetBarManager Manager => (Parent as DockSite)?.Manager;

		protected override Size DefaultSize => new Size(200, 25);

		protected override void OnBackColorChanged(EventArgs e)
		{
			mStrip.BackColor = BackColor;
			base.OnBackColorChanged(e);
		}

		private void RebuildStrip()
		{
			mStrip.Items.Clear();
			foreach (BaseItem item in Items)
				mStrip.Items.Add(item.Item);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}
	}

	/// <summary>A docking area at an edge of the form; it sizes itself to the bars it holds.</summary>
	public class DockSite : Control
	{
		internal DotNetBarManager Manager;

		public Color BackColor2 { get; set; }
		public int BackColorGradientAngle { get; set; }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			e.Control.Dock = Dock == DockStyle.Left || Dock == DockStyle.Right ? DockStyle.Left : DockStyle.Top;
			base.OnControlAdded(e);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int size = 0;
			foreach (Control control in Controls)
				if (control.Visible)
					size += Dock == DockStyle.Left || Dock == DockStyle.Right ? control.Width : control.Height;
			if (Dock == DockStyle.Top || Dock == DockStyle.Bottom)
				Height = size;
			else if (Dock == DockStyle.Left || Dock == DockStyle.Right)
				Width = size;
			base.OnLayout(levent);
		}
	}

	/// <summary>A splitter that collapses or expands its ExpandableControl when double-clicked. The colours only hold their values.</summary>
	public class ExpandableSplitter : Splitter
	{
		private bool mExpanded = true;

		public Control ExpandableControl { get; set; }

		public bool Expanded
		{
			get { return mExpanded; }
			set
			{
				mExpanded = value;
				if (ExpandableControl != null)
					ExpandableControl.Visible = value;
			}
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			Expanded = !Expanded;
			base.OnDoubleClick(e);
		}

		public Color BackColor2 { get; set; }
		public eColorSchemePart BackColorSchemePart { get; set; }
		public eColorSchemePart BackColor2SchemePart { get; set; }
		public Color ExpandFillColor { get; set; }
		public eColorSchemePart ExpandFillColorSchemePart { get; set; }
		public Color ExpandLineColor { get; set; }
		public eColorSchemePart ExpandLineColorSchemePart { get; set; }
		public Color GripDarkColor { get; set; }
		public eColorSchemePart GripDarkColorSchemePart { get; set; }
		public Color GripLightColor { get; set; }
		public eColorSchemePart GripLightColorSchemePart { get; set; }
		public Color HotBackColor { get; set; }
		public eColorSchemePart HotBackColorSchemePart { get; set; }
		public Color HotBackColor2 { get; set; }
		public eColorSchemePart HotBackColor2SchemePart { get; set; }
		public Color HotExpandFillColor { get; set; }
		public eColorSchemePart HotExpandFillColorSchemePart { get; set; }
		public Color HotExpandLineColor { get; set; }
		public eColorSchemePart HotExpandLineColorSchemePart { get; set; }
		public Color HotGripDarkColor { get; set; }
		public eColorSchemePart HotGripDarkColorSchemePart { get; set; }
		public Color HotGripLightColor { get; set; }
		public eColorSchemePart HotGripLightColorSchemePart { get; set; }
	}

	/// <summary>A task pane: each group shows as a bold title with its items as links below it, on a vertical strip at the top.</summary>
	public class ExplorerBar : Panel, ISupportInitialize
	{
		private readonly ToolStrip mStrip = new ToolStrip
		{
			Dock = DockStyle.Top,
			GripStyle = ToolStripGripStyle.Hidden,
			LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow
		};

		public ExplorerBar()
		{
			Groups = new SubItemsCollection(this, RecalcLayout);
			Controls.Add(mStrip);
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public SubItemsCollection Groups { get; }
		public ElementStyle BackStyle { get; } = new ElementStyle();
		public ColorScheme ColorScheme { get; } = new ColorScheme();
		public ImageList GroupImages { get; set; }
		public ImageList Images { get; set; }
		public eExplorerBarStockStyle StockStyle { get; set; }
		public bool ThemeAware { get; set; }

		/// <summary>Puts the groups and their items on the strip again.</summary>
		public void RecalcLayout()
		{
			mStrip.Items.Clear();
			foreach (BaseItem group in Groups)
			{
				mStrip.Items.Add(group.Item);
				foreach (BaseItem item in group.SubItems)
					mStrip.Items.Add(item.Item);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			BackStyle.Paint(e.Graphics, ClientRectangle);
			base.OnPaint(e);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		public void EndInit()
		{
			RecalcLayout();
		}
	}
}
