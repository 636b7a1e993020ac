using System;
using System.IO;

namespace Galvilix.DataClad.DataAccess
{
	/// <summary>
	/// Opens a plan's manifest by the path the client knows it by ({instance folder}\manifest.db3 of
	/// the older SQLite store): the plan's manifest is the manifest.xml of that folder.
	/// </summary>
	public sealed class SqlManifestFactory
	{
		public static readonly SqlManifestFactory Instance = new SqlManifestFactory();

		private SqlManifestFactory()
		{
		}

		/// <summary>
		/// The manifest of the plan folder of <paramref name="path"/>; null when it has none and
		/// create is false. The store kind ("sqlite") is kept by the file itself.
		/// </summary>
		public IManifest GetManifest(string path, string kind, bool create)
		{
			string file = Path.Combine(Path.GetDirectoryName(path), "manifest.xml");
			if (!create && !File.Exists(file))
			{
				return null;
			}
			return new Manifest(file);
		}
	}
}
