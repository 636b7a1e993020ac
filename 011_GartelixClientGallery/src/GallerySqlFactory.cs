using System;
using System.IO;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// Opens the gallery database: GetGalleryDB(file, "sqlite", create). With create the file and
	/// its tables are made; without it the file must already exist.
	/// </summary>
	public sealed class GallerySqlFactory
	{
		public static readonly GallerySqlFactory Instance = new GallerySqlFactory( );

		private GallerySqlFactory( )
		{
		}

		public IGalleryDB GetGalleryDB( string dbFile, string provider, bool create )
		{
			if( !string.Equals( provider, "sqlite", StringComparison.OrdinalIgnoreCase ) )
				throw new NotSupportedException( "Gallery database provider " + provider );
			if( !create && !File.Exists( dbFile ) )
				throw new FileNotFoundException( "Gallery database not found", dbFile );

			GallerySqliteDelegate del = new GallerySqliteDelegate( dbFile );
			if( create )
				del.CreateSchema( );
			return new GalleryDBManager( del );
		}
	}
}
