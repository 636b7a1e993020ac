using System;
using System.Data;
using System.IO;

using Mono.Data.Sqlite;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// Supplies GalleryDBManager with open connections and provider parameters. The manager never
	/// calls Open, so Connect hands back a connection that is already open.
	/// </summary>
	public abstract class GallerySqlDelegate
	{
		public abstract IDbConnection Connect( string connectionString, bool exclusive );
		public abstract string GetConnectionString( );
		public abstract void AddParameter( IDataParameterCollection parameters, string name, object value );
	}

	/// <summary>
	/// The gallery database in one SQLite file (Mono.Data.Sqlite). A column read back with a
	/// (long) cast is declared INTEGER, which the provider returns as Int64; a column read with a
	/// (string) cast is declared TEXT, even where it holds a number.
	/// </summary>
	public class GallerySqliteDelegate : GallerySqlDelegate
	{
		/// <summary>
		/// The tables and columns that GalleryDBManager's statements use. isdeleted defaults to 0
		/// because nothing writes it and most lookups filter on it; the feed, recipient and
		/// processed-feed loaders read without DBNull checks, so their columns are NOT NULL with
		/// defaults, which also take the place of a null that a row is inserted with (a feed item
		/// without event data). ProcessedFeeds is only ever updated, so it gets its one row here.
		/// </summary>
		static readonly string[] sSchema = new string[] {
			"CREATE TABLE IF NOT EXISTS [User] (userid INTEGER PRIMARY KEY, username TEXT, inviteduser INTEGER, profileimagepath TEXT, avatarimageurl TEXT, avatarimagepath TEXT, firstname TEXT, lastname TEXT, emails TEXT, picupdatedate INTEGER)",
			"CREATE TABLE IF NOT EXISTS [SharingCircle] (shareid INTEGER PRIMARY KEY, shareguid TEXT, sharename TEXT, ownername TEXT, owneremail TEXT, username TEXT, totalcount TEXT, totalsize TEXT, imagecount TEXT, imagesize TEXT, videocount TEXT, videosize TEXT, subscribercount TEXT, viewercount TEXT, rssurl TEXT, picurl TEXT, galleryurl TEXT, picdate TEXT, displaytext TEXT, newstopic TEXT, newsurl TEXT, description TEXT, subject TEXT, message TEXT, timestamp TEXT, canupload TEXT, autojoin TEXT, hasjoined TEXT, filtertype INTEGER, filtertext TEXT, previewurls TEXT, iconurl TEXT, isinvited TEXT, sharetask TEXT, downloadfolder TEXT, userid INTEGER, ispublic TEXT, shareperm TEXT, isdeleted INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0)",
			"CREATE TABLE IF NOT EXISTS [File] (fileid INTEGER PRIMARY KEY, filename TEXT, filelocalpath TEXT, pathcode TEXT, filecachepath TEXT, filetype TEXT, fileextension TEXT, title TEXT, author TEXT, subject TEXT, timestamp TEXT, thumburl TEXT, sourceurl TEXT, isthumbnail INTEGER, isuploaded INTEGER, isnew INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 1, shareid INTEGER, userid INTEGER, sharename TEXT, shareowner TEXT)",
			"CREATE TABLE IF NOT EXISTS [Comment] (commentid INTEGER PRIMARY KEY, fileid INTEGER, sharename TEXT, shareowner TEXT, username TEXT, fullname TEXT, useravatar TEXT, timestamp TEXT, commenttext TEXT)",
			"CREATE TABLE IF NOT EXISTS [Tag] (tagid INTEGER PRIMARY KEY, fileid INTEGER, sharename TEXT, shareowner TEXT, username TEXT, fullname TEXT, useravatar TEXT, timestamp TEXT, tagtext TEXT)",
			"CREATE TABLE IF NOT EXISTS [Rating] (ratingid INTEGER PRIMARY KEY, fileid INTEGER, sharename TEXT, shareowner TEXT, username TEXT, fullname TEXT, useravatar TEXT, timestamp TEXT, ratingvalue REAL)",
			"CREATE TABLE IF NOT EXISTS [SharingCircleDeleted] (sid INTEGER PRIMARY KEY, sharename TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', shareowner TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '')",
			"CREATE TABLE IF NOT EXISTS [ShareFeed] (sfid INTEGER PRIMARY KEY, eventcode INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, eventdata TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', shareowner TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', sharename TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', feeduser TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', targetlink TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', target TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', newstext TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', timestamp INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, thumburl TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', isprocessed INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0)",
			"CREATE TABLE IF NOT EXISTS [ShareUserNews] (sunid INTEGER PRIMARY KEY, eventcode INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, eventdata TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', shareowner TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', sharename TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', feeduser TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', newstext TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', timestamp INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, picurl TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', owneremail TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', isprocessed INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0)",
			"CREATE TABLE IF NOT EXISTS [ShareAccountNews] (sanid INTEGER PRIMARY KEY, eventcode INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, eventdata TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', username TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', newstext TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', timestamp INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, firstname TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', lastname TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', accountplan TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', isprocessed INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0)",
			"CREATE TABLE IF NOT EXISTS [ShareRecipient] (rid INTEGER PRIMARY KEY, username TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', personname TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', sharename TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', shareowner TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', hasjoined INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, jointime INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, invitetime INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, email TEXT NOT NULL ON CONFLICT REPLACE DEFAULT '', shareid INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0)",
			"CREATE TABLE IF NOT EXISTS [ProcessedFeeds] (namechange INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, newemail INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, emailremove INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, emailempty INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, avatarchange INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, acnewsrsspoll INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, unewsrsspoll INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, snewsrsspoll INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0, acuprsspoll INTEGER NOT NULL ON CONFLICT REPLACE DEFAULT 0)",
			"INSERT INTO [ProcessedFeeds] (namechange) SELECT 0 WHERE NOT EXISTS (SELECT 1 FROM [ProcessedFeeds])",
		};

		private string mDBFile;

		public GallerySqliteDelegate( string dbFile )
		{
			mDBFile = dbFile;
		}

		public override string GetConnectionString( )
		{
			return "Data Source=" + mDBFile + ";Version=3;";
		}

		/// <summary>The flag that Clear passes makes no difference to a SQLite file.</summary>
		public override IDbConnection Connect( string connectionString, bool exclusive )
		{
			SqliteConnection conn = new SqliteConnection( connectionString );
			conn.Open( );
			return conn;
		}

		public override void AddParameter( IDataParameterCollection parameters, string name, object value )
		{
			parameters.Add( new SqliteParameter( name, value ?? DBNull.Value ) );
		}

		/// <summary>Creates the tables that are not there yet.</summary>
		public void CreateSchema( )
		{
			using( IDbConnection conn = Connect( GetConnectionString( ), false ) )
			{
				foreach( string sql in sSchema )
				{
					using( IDbCommand cmd = conn.CreateCommand( ) )
					{
						cmd.CommandText = sql;
						cmd.ExecuteNonQuery( );
					}
				}
			}
		}
	}
}
