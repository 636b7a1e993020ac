namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// Typed access to the client's strings and pictures (FormStrings.resx). The art is missing
    /// from the sources, so the pictures are blank placeholders under Resources\.
    /// </summary>
    internal partial class FormStrings
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", typeof(FormStrings).Assembly);
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap ElvaRo48x48
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ElvaRo48x48", resourceCulture); }
        }
    }
}
