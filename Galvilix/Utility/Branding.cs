using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>
	/// The brand (OEM) look of the product's windows. A brand is given by the program's settings
	/// "Branding.{Name}" (names, colours as HTML colours, addresses) and by image files
	/// branding\{Name}.png and icons branding\{Name}.ico in the install folder. What a brand does not
	/// define is left as the designer set it. Other areas add their members in partial files.
	/// </summary>
	public sealed partial class Branding
	{
		public static readonly Branding Instance = new Branding();

		public enum NameType { ProductName, AppShortDescription, AppProduct, AutoBackup, AutoShare, AUTO_SHARE_NAME, BackupProduct, COPYRIGHT, COPYRIGHT_NOTICE, Company, DisplayReceiveNotification, ExeCompany, ExtendedProductName, Name, PRODUCT_NAME, Product, AutoSync, AutoUpdate }
		public enum ImageType { BackupLauncherHeader, PoweredByLogo, AutoShare32, Desktop, DialogHeaderImage, GartelixDSLogoImage, LOGO_OUTLOOK_JOIN_32, LOGO_SPLASH, POWERED_BY_GARTELIX, RegisterIcon, TopPanel, UpIconLarge }
		public enum ColorType { HyperlinkText, DarkHighlight, DestinationListBoxBack, DestinationPanelSelect, FreeTrialExpiredButtonText, LinkLabelShadowColor, PaleHighlight, Splitter, Hyperlink }
		public enum IconType { Default, Autoshare, SmallIcon, EvnoNia }
		public enum URLType { ProductFeedback, TechSupport }
		public enum EmailType { ProductSupport }
		public enum Config { ShowMenuIcons }

		Branding () {}

		static string Setting (string name)
		{
			return ConfigurationManager.AppSettings["Branding." + name];
		}

		/// <summary>The brand's image file branding\{name}.png, or null when the brand has none.</summary>
		static Image LoadImage (string name)
		{
			string path = ConfigManager.Instance.PathToConfig(Path.Combine("branding", name + ".png"));
			return File.Exists(path) ? Image.FromFile(path) : null;
		}

		/// <summary>The brand's name, else the product name of the settings.</summary>
		public string GetName (NameType type)
		{
			return Setting(type.ToString()) ?? ConfigurationManager.AppSettings["ProductName"] ?? "Gartelix Share";
		}

		/// <summary>The brand's colour, or Color.Empty when the brand defines none.</summary>
		public Color GetColor (ColorType type)
		{
			string value = Setting(type.ToString());
			return string.IsNullOrEmpty(value) ? Color.Empty : ColorTranslator.FromHtml(value);
		}

		public void SetWindowName (Form form, NameType type)
		{
			form.Text = GetName(type);
		}

		public void SetWindowIcon (Form form)
		{
			string path = ConfigManager.Instance.PathToConfig(Path.Combine("branding", IconType.Default + ".ico"));
			if (File.Exists(path))
				form.Icon = new Icon(path);
		}

		/// <summary>Puts the brand's window background behind the form; false when the brand has none.</summary>
		public bool SetWindowBackground (Form form)
		{
			Image image = LoadImage("WindowBackground");
			if (image == null)
				return false;
			form.BackgroundImage = image;
			return true;
		}

		public void SetImage (Control control, ImageType type)
		{
			Image image = LoadImage(type.ToString());
			if (image == null)
				return;
			PictureBox picture = control as PictureBox;
			if (picture != null)
				picture.Image = image;
			else
				control.BackgroundImage = image;
		}

		public void SetAppLogo (PictureBox picture)
		{
			Image image = LoadImage("AppLogo");
			if (image != null)
				picture.Image = image;
		}

		/// <summary>The brand's panel background (branding\Panel.png).</summary>
		public void SetPanelImage (Control panel)
		{
			Image image = LoadImage("Panel");
			if (image != null)
				panel.BackgroundImage = image;
		}

		/// <summary>The brand's button face (branding\Button.png).</summary>
		public void SetButton (Button button)
		{
			Image image = LoadImage("Button");
			if (image != null) {
				button.BackgroundImage = image;
				button.BackgroundImageLayout = ImageLayout.Stretch;
			}
		}

		/// <summary>The text colour over the brand's window background (setting "Branding.RegularText").</summary>
		public void SetRegularTextColor (Control control)
		{
			string value = Setting("RegularText");
			if (!string.IsNullOrEmpty(value))
				control.ForeColor = ColorTranslator.FromHtml(value);
			control.BackColor = Color.Transparent;
		}
	}
}
