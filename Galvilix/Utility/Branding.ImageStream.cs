using System;
using System.IO;

namespace Galvilix.Utility
{
	public sealed partial class Branding
	{
		/// <summary>The brand's image of this kind (branding\{type}.png beside the program) as a stream, or null.</summary>
		public Stream GetImageStream (ImageType type)
		{
			string path = ConfigManager.Instance.PathToConfig(Path.Combine("branding", type.ToString() + ".png"));
			return File.Exists(path) ? new MemoryStream(File.ReadAllBytes(path)) : null;
		}
	}
}
