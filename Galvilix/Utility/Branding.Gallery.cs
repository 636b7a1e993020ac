namespace Galvilix.Utility
{
	/// <summary>The brand texts of the gallery's dialogs.</summary>
	public sealed partial class Branding
	{
		public enum TextType { ProductAutoUpdateSetPrivacyPolicyLink }

		/// <summary>The brand's text of this kind (setting "Branding.{type}"), or "" when it has none.</summary>
		public string GetValue (TextType type)
		{
			return Setting(type.ToString()) ?? string.Empty;
		}
	}
}
