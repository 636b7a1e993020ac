using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>The brand texts, icons and logos of the gallery's dialogs.</summary>
	public sealed partial class Branding
	{
		public enum TextType { ProductAutoUpdateSetPrivacyPolicyLink }

		/// <summary>The brand's text of this kind (setting "Branding.{type}"), or "" when it has none.</summary>
		public string GetValue (TextType type)
		{
			return Setting(type.ToString()) ?? string.Empty;
		}

		/// <summary>The brand's icon of this kind (branding\{type}.ico), else the given icon.</summary>
		public void SetWindowIcon (Form form, IconType type, Icon icon)
		{
			string path = ConfigManager.Instance.PathToConfig(Path.Combine("branding", type + ".ico"));
			if (File.Exists(path))
				form.Icon = new Icon(path);
			else if (icon != null)
				form.Icon = icon;
		}

		/// <summary>The brand's logo of this kind (branding\{type}.png); the picture keeps its own when the brand has none.</summary>
		public void SetAppLogo (PictureBox picture, ImageType type)
		{
			SetImage(picture, type);
		}
	}
}
