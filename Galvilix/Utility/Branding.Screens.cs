using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Galvilix.Utility
{
	/// <summary>The brand members of the client's older screens (009's MainForm2 and its dialogs).</summary>
	public sealed partial class Branding
	{
		/// <summary>The brand's switch (setting "Branding.{config}"), else the given default.</summary>
		public bool GetValue (Config config, bool defaultValue)
		{
			bool value;
			return bool.TryParse(Setting(config.ToString()), out value) ? value : defaultValue;
		}

		/// <summary>The brand's image of this kind (branding\{type}.png), or null when it has none.</summary>
		public Image GetImage (ImageType type)
		{
			return LoadImage(type.ToString());
		}

		/// <summary>Puts the brand's logo (branding\AppLogo.png) on the control, when there is one.</summary>
		public void SetImage (Control control)
		{
			Image image = LoadImage("AppLogo");
			if (image == null)
				return;
			PictureBox picture = control as PictureBox;
			if (picture != null)
				picture.Image = image;
			else
				control.BackgroundImage = image;
		}

		/// <summary>
		/// Colours the manager's menu bar with the brand's pale and dark highlight, when the brand has
		/// them; without menu icons the menu items lose their pictures.
		/// </summary>
		public void SetMainMenuBar (DotNetBarManager manager, bool showMenuIcons)
		{
			DockSite site = manager.TopDockSite;
			if (site == null)
				return;
			Color pale = GetColor(ColorType.PaleHighlight);
			Color dark = GetColor(ColorType.DarkHighlight);
			foreach (Control control in site.Controls)
			{
				Bar bar = control as Bar;
				if (bar == null || !bar.MenuBar)
					continue;
				if (!pale.IsEmpty)
					bar.ColorScheme.BarBackground = pale;
				if (!dark.IsEmpty)
					bar.ColorScheme.BarBackground2 = dark;
				if (!showMenuIcons)
					RemoveImages(bar.Items);
			}
		}

		/// <summary>Colours the explorer bar with the brand's pale and dark highlight, when it has them.</summary>
		public void SetExplorerBarMenu (ExplorerBar explorerBar)
		{
			Color pale = GetColor(ColorType.PaleHighlight);
			Color dark = GetColor(ColorType.DarkHighlight);
			if (!pale.IsEmpty)
				explorerBar.ColorScheme.ExplorerBarBackground = pale;
			if (!dark.IsEmpty)
				explorerBar.ColorScheme.ExplorerBarBackground2 = dark;
		}

		static void RemoveImages (SubItemsCollection items)
		{
			foreach (BaseItem item in items)
			{
				ButtonItem button = item as ButtonItem;
				if (button != null)
				{
					button.Image = null;
					RemoveImages(button.SubItems);
				}
			}
		}
	}
}
