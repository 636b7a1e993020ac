using System;
using System.IO;
using System.IO.Compression;

namespace Galvilix.Utility
{
	/// <summary>Packs a file (a log to send) into a new compressed temporary file.</summary>
	public static class Kompressor
	{
		public static string CompressFile(string path)
		{
			string target = Path.GetTempFileName();
			using (FileStream input = File.OpenRead(path))
			using (FileStream output = File.Create(target))
			using (GZipStream zip = new GZipStream(output, CompressionMode.Compress))
			{
				input.CopyTo(zip);
			}
			return target;
		}
	}
}
