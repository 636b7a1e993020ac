using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace Galvilix.DataClad.Utility
{
	/// <summary>One file a plan could not process: the file, the error and when it happened.</summary>
	public class AutoBackupErrorItem
	{
		private string mFileName;
		private int mErrorID;
		private DateTime mFileTimeStamp;

		public AutoBackupErrorItem(string fileName, int errorID, DateTime fileTimeStamp)
		{
			mFileName = fileName;
			mErrorID = errorID;
			mFileTimeStamp = fileTimeStamp;
		}

		public string FileName { get { return mFileName; } }
		public int ErrorID { get { return mErrorID; } }
		public DateTime FileTimeStamp { get { return mFileTimeStamp; } }

		public override string ToString()
		{
			return string.Format("{0} ({1})", mFileName, (ErrorDefinitions.FileErrorResultCode)mErrorID);
		}
	}

	/// <summary>
	/// A plan's file errors in its SQLite store (instances\{id}\{id}-errors.db3): one row per file,
	/// table FileError (FileName, ErrorID, TimeStamp as round-trip text).
	/// </summary>
	public class SQLiteFileError
	{
		private string mConnectionString;

		public SQLiteFileError(string path)
		{
			string folder = Path.GetDirectoryName(path);
			if (!string.IsNullOrEmpty(folder))
			{
				Directory.CreateDirectory(folder);
			}
			mConnectionString = "Data Source=" + path + ";Version=3;";
			Execute("CREATE TABLE IF NOT EXISTS FileError (FileName TEXT PRIMARY KEY, ErrorID INTEGER, TimeStamp TEXT)", null);
		}

		/// <summary>Every error of the store, as AutoBackupErrorItem.</summary>
		public ArrayList GetAll()
		{
			ArrayList items = new ArrayList();
			using (SqliteConnection connection = new SqliteConnection(mConnectionString))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand("SELECT FileName, ErrorID, TimeStamp FROM FileError", connection))
				using (IDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						DateTime time = DateTime.Parse(reader.GetString(2), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
						items.Add(new AutoBackupErrorItem(reader.GetString(0), Convert.ToInt32(reader.GetValue(1)), time));
					}
				}
			}
			return items;
		}

		/// <summary>Forgets the error of one file.</summary>
		public void Remove(string fileName)
		{
			Execute("DELETE FROM FileError WHERE FileName = @fileName", fileName);
		}

		private void Execute(string sql, string fileName)
		{
			using (SqliteConnection connection = new SqliteConnection(mConnectionString))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(sql, connection))
				{
					if (fileName != null)
					{
						command.Parameters.Add(new SqliteParameter("@fileName", fileName));
					}
					command.ExecuteNonQuery();
				}
			}
		}
	}

	/// <summary>
	/// The file error codes and their texts: each row holds the code, the index of its picture in
	/// the error list's images, a short description and a long one whose {0} is the product name.
	/// </summary>
	public sealed class ErrorDefinitions
	{
		public enum FileErrorResultCode
		{
			CANT_ACCESS_FILE = 2,
			AUTHENTICATION_FAILED = 3,
			FAILURE = 4
		}

		public static readonly ErrorDefinitions Instance = new ErrorDefinitions();

		private DataTable mTable = new DataTable("ErrorDefinitions");

		private ErrorDefinitions()
		{
			mTable.Columns.Add("ErrorID", typeof(string));
			mTable.Columns.Add("ImageIndex", typeof(int));
			mTable.Columns.Add("ShortDescription", typeof(string));
			mTable.Columns.Add("LongDescription", typeof(string));
			mTable.PrimaryKey = new DataColumn[] { mTable.Columns[0] };
			mTable.Rows.Add(((int)FileErrorResultCode.CANT_ACCESS_FILE).ToString(), 0, "File could not be read", "{0} could not open the file. It may be in use by another program, or have been moved or deleted.");
			mTable.Rows.Add(((int)FileErrorResultCode.AUTHENTICATION_FAILED).ToString(), 0, "Sign-in failed", "The server did not accept the account of {0}. Check the account and sign in again.");
			mTable.Rows.Add(((int)FileErrorResultCode.FAILURE).ToString(), 0, "Transfer failed", "{0} could not send or receive the file. It will try again later.");
		}

		/// <summary>The row of an error code, or null when the code is unknown.</summary>
		public DataRow Select(string errorID)
		{
			return mTable.Rows.Find(errorID);
		}
	}
}
