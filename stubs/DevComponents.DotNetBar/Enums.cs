// Stands in for the DevComponents DotNetBar library: the enums the parts use, with the values they use.
namespace DevComponents.DotNetBar
{
	using System.Windows.Forms;

	public enum eBarType { Toolbar, StatusBar }

	public enum eBorderType { None, SingleLine, RaisedInner }

	[System.Flags]
	public enum eBorderSide { None = 0, Left = 1, Right = 2, Top = 4, Bottom = 8, All = Left | Right | Top | Bottom }

	public enum eBackgroundImagePosition { Stretch, Center, Tile }

	public enum eButtonColor { Flat, OrangeWithBackground }

	public enum eButtonStyle { Default, ImageAndText }

	public enum eColorSchemePart
	{
		None, BarBackground, BarBackground2, BarDockedBorder, BarDockedText, ItemPressedBackground, ItemPressedBorder,
		ItemText, PanelBackground, PanelBackground2, PanelBorder, PanelText
	}

	public enum eCornerType { Square, Rounded }

	public enum eDockSide { None, Top, Bottom }

	public enum eDotNetBarStyle { Office2003, Office2007, VS2005 }

	public enum eExplorerBarStockStyle { Office2007, OutlookCustom }

	public enum eGrabHandleStyle { None, Office2007 }

	public enum eGradientType { Linear, Radial }

	public enum eHotTrackingStyle { Default, Standard, Image }

	public enum eImagePosition { Left, Right }

	public enum eMenuDropShadow { SystemDefault, Show }

	public enum eOrientation { Horizontal, Vertical }

	public enum ePopupSide { Default, Left }

	// A shortcut is its key combination, as in the library.
	public enum eShortcut
	{
		F1 = Keys.F1,
		Del = Keys.Delete,
		Ins = Keys.Insert,
		CtrlA = Keys.Control | Keys.A,
		CtrlC = Keys.Control | Keys.C,
		CtrlV = Keys.Control | Keys.V,
		CtrlX = Keys.Control | Keys.X,
		CtrlZ = Keys.Control | Keys.Z
	}

	public enum eStyleBackgroundImage { Default, TopRight }

	public enum eStyleBorderType { None, Solid }

	public enum eStyleTextAlignment { Near, Center }

	public enum eTooltipColor { Office2003, Lemon }
}
