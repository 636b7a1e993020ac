// Stands in for the DevComponents DotNetBar library: the renderer and its colour tables. They only hold
// their values; nothing is drawn from them.
namespace DevComponents.DotNetBar.Rendering
{
	using System.Collections.ObjectModel;
	using System.Drawing;

	public enum eOffice2007ColorScheme { Black }

	public abstract class BaseRenderer
	{
	}

	public class Office2007Renderer : BaseRenderer
	{
		public Office2007ColorTable ColorTable { get; set; } = new Office2007ColorTable();
	}

	public class Office2007ColorTable
	{
		public Office2007ButtonItemColorTableCollection ButtonItemColors { get; } = new Office2007ButtonItemColorTableCollection();
	}

	public class Office2007ButtonItemColorTableCollection : Collection<Office2007ButtonItemColorTable>
	{
		public bool Contains(string name)
		{
			foreach (Office2007ButtonItemColorTable table in this)
				if (table.Name == name)
					return true;
			return false;
		}
	}

	public class Office2007ButtonItemColorTable
	{
		public string Name { get; set; }
		public Office2007ButtonItemStateColorTable Default { get; set; }
		public Office2007ButtonItemStateColorTable MouseOver { get; set; }
		public Office2007ButtonItemStateColorTable Pressed { get; set; }
	}

	public class Office2007ButtonItemStateColorTable
	{
		public LinearGradientColorTable OuterBorder { get; } = new LinearGradientColorTable();
		public LinearGradientColorTable TopBackground { get; } = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackground { get; } = new LinearGradientColorTable();
		public LinearGradientColorTable BottomBackgroundHighlight { get; } = new LinearGradientColorTable();
		public Color Text { get; set; }
	}

	public class LinearGradientColorTable
	{
		public Color Start { get; set; }
		public Color End { get; set; }
	}
}
