// Stands in for the DevComponents DotNetBar library: its components (DotNetBarManager, SuperTooltip)
// and global settings. No licence mechanism: LicenseKey is a plain value that nothing checks.
namespace DevComponents.DotNetBar
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevComponents.DotNetBar.Rendering;

	/// <summary>Manages the bars in the form's dock sites: finds their items by name and raises ItemClick for them.</summary>
	public class DotNetBarManager : Component
	{
		public delegate void BarClosingEventHandler(object sender, BarClosingEventArgs e);
		public delegate void AutoHideDisplayEventHandler(object sender, AutoHideDisplayEventArgs e);

		private readonly DockSite[] mSites = new DockSite[8];
		private readonly List<BaseItem> mPopups = new List<BaseItem>();

		public DotNetBarManager(IContainer container)
		{
			container.Add(this);
		}

		public List<eShortcut> AutoDispatchShortcuts { get; } = new List<eShortcut>();
		public string DefinitionName { get; set; }
		public string LicenseKey { get; set; }
		public eMenuDropShadow MenuDropShadow { get; set; }
		public Form ParentForm { get; set; }
		public eDotNetBarStyle Style { get; set; }

		public DockSite TopDockSite { get { return mSites[0]; } set { SetSite(0, value); } }
		public DockSite BottomDockSite { get { return mSites[1]; } set { SetSite(1, value); } }
		public DockSite LeftDockSite { get { return mSites[2]; } set { SetSite(2, value); } }
		public DockSite RightDockSite { get { return mSites[3]; } set { SetSite(3, value); } }
		public DockSite ToolbarTopDockSite { get { return mSites[4]; } set { SetSite(4, value); } }
		public DockSite ToolbarBottomDockSite { get { return mSites[5]; } set { SetSite(5, value); } }
		public DockSite ToolbarLeftDockSite { get { return mSites[6]; } set { SetSite(6, value); } }
		public DockSite ToolbarRightDockSite { get { return mSites[7]; } set { SetSite(7, value); } }

		// Raised when an item of a managed bar or registered pop-up is clicked; sender is the item.
		public event EventHandler ItemClick;
		// Raised when a managed pop-up menu opens; sender is the item whose menu opens.
		public event EventHandler PopupShowing;
		// The events below belong to floating, auto-hide and definition-loaded bars, which this stand-in does not have.
		public event EventHandler ContainerLoadControl;
		public event BarClosingEventHandler BarClosing;
		public event AutoHideDisplayEventHandler AutoHideDisplay;

		private void SetSite(int index, DockSite site)
		{
			mSites[index] = site;
			if (site != null)
				site.Manager = this;
		}

		/// <summary>Loads the bar definition named by DefinitionName; the bars here are all built in code, so there is none to load.</summary>
		public void ForceDefinitionLoad()
		{
		}

		/// <summary>The item with this name on any managed bar or registered pop-up, or null.</summary>
		public BaseItem GetItem(string name)
		{
			foreach (DockSite site in mSites)
			{
				if (site == null)
					continue;
				foreach (Control control in site.Controls)
				{
					BaseItem found = (control as Bar)?.Items.Find(name);
					if (found != null)
						return found;
				}
			}
			foreach (BaseItem popup in mPopups)
			{
				BaseItem found = popup.Find(name);
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>Makes the manager raise ItemClick and PopupShowing for a pop-up built in code.</summary>
		public void RegisterPopup(ButtonItem popup)
		{
			popup.Manager = this;
			mPopups.Add(popup);
		}

		internal void RaiseItemClick(BaseItem item)
		{
			ItemClick?.Invoke(item, EventArgs.Empty);
		}

		internal void RaisePopupShowing(BaseItem item)
		{
			PopupShowing?.Invoke(item, EventArgs.Empty);
		}
	}

	public class BarClosingEventArgs : EventArgs
	{
		public bool Cancel;
	}

	public class AutoHideDisplayEventArgs : EventArgs
	{
		public Rectangle DisplayRectangle;
	}

	/// <summary>The header, body and footer of a SuperTooltip.</summary>
	public class SuperTooltipInfo
	{
		internal readonly string Text;

		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
		{
			List<string> lines = new List<string>();
			foreach (string line in new[] { headerText, bodyText, footerText })
				if (!string.IsNullOrEmpty(line))
					lines.Add(line);
			Text = string.Join(Environment.NewLine, lines.ToArray());
		}

		public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color,
			bool customSize, bool playSound, Size customSizeValue)
			: this(headerText, footerText, bodyText, bodyImage, footerImage, color)
		{
		}
	}

	/// <summary>Shows tooltips through a Windows Forms ToolTip.</summary>
	public class SuperTooltip : Component
	{
		private readonly ToolTip mToolTip = new ToolTip();

		public string LicenseKey { get; set; }
		public bool PositionBelowControl { get; set; }
		public Size MinimumTooltipSize { get; set; }

		public bool Enabled { get { return mToolTip.Active; } set { mToolTip.Active = value; } }
		public bool IgnoreFormActiveState { get { return mToolTip.ShowAlways; } set { mToolTip.ShowAlways = value; } }

		public bool ShowTooltipImmediately
		{
			get { return mToolTip.InitialDelay == 0; }
			set { mToolTip.InitialDelay = value ? 0 : 500; }
		}

		// In seconds.
		public int DelayTooltipHideDuration
		{
			get { return mToolTip.AutoPopDelay / 1000; }
			set { mToolTip.AutoPopDelay = value * 1000; }
		}

		public void SetSuperTooltip(Control control, SuperTooltipInfo info)
		{
			mToolTip.SetToolTip(control, info?.Text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				mToolTip.Dispose();
			base.Dispose(disposing);
		}
	}

	public static class GlobalManager
	{
		public static BaseRenderer Renderer { get; set; } = new Office2007Renderer();
	}

	public static class RibbonPredefinedColorSchemes
	{
		/// <summary>Starts a new Office 2007 colour table on the global renderer; its colours are not drawn.</summary>
		public static void ChangeOffice2007ColorTable(eOffice2007ColorScheme scheme)
		{
			Office2007Renderer renderer = GlobalManager.Renderer as Office2007Renderer;
			if (renderer != null)
				renderer.ColorTable = new Office2007ColorTable();
		}
	}
}
