using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>The brand members the client (009) uses: its addresses, icons and colours.</summary>
	public sealed partial class Branding
	{
		/// <summary>The brand's address (setting Branding.{type}), or "" when it has none.</summary>
		public string GetName (URLType type)
		{
			return Setting(type.ToString()) ?? string.Empty;
		}

		/// <summary>The brand's e-mail address (setting Branding.{type}), or "" when it has none.</summary>
		public string GetName (EmailType type)
		{
			return Setting(type.ToString()) ?? string.Empty;
		}

		/// <summary>Puts the brand's icon branding\{type}.ico on the form, when there is one.</summary>
		public void SetWindowIcon (Form form, IconType type)
		{
			string path = ConfigManager.Instance.PathToConfig(Path.Combine("branding", type + ".ico"));
			if (File.Exists(path))
				form.Icon = new Icon(path);
		}

		/// <summary>Sets the brand's colour as the control's background; false when the brand has none.</summary>
		public bool SetBackColor (Control control, ColorType type)
		{
			Color color = GetColor(type);
			if (color.IsEmpty)
				return false;
			control.BackColor = color;
			return true;
		}

		/// <summary>Sets the brand's colour as the control's text colour, when it has one.</summary>
		public void SetTextColor (Control control, ColorType type)
		{
			Color color = GetColor(type);
			if (!color.IsEmpty)
				control.ForeColor = color;
		}
	}
}
