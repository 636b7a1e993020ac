using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Interop
{
	/// <summary>The icon the system shows for a file, as the client's panels picture a file that is no image.</summary>
	public static class ExtractIcon
	{
		public enum IconSize { Large, Small }

		/// <summary>The file's associated icon, at the size asked for; null when the file has none.</summary>
		public static Icon GetFileIcon(string path, IconSize size, bool linkOverlay)
		{
			Icon icon = Icon.ExtractAssociatedIcon(path);
			if (icon == null || size == IconSize.Large)
			{
				return icon;
			}
			return new Icon(icon, SystemInformation.SmallIconSize);
		}
	}
}
