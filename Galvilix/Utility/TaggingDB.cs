using System;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>
	/// The user's index of the tags, titles and comments given to files, kept as lines
	/// "file TAB field TAB value" in TaggingDB.txt of the user's data folder.
	/// </summary>
	public sealed class TaggingDB
	{
		public static readonly TaggingDB Instance = new TaggingDB();

		readonly object mLock = new object();

		TaggingDB ()
		{
		}

		/// <summary>Records a value for a file: tag[0] is the value, tag[1] the field ("Keywords", "Title", "Comments").</summary>
		public void InsertTags (string[] tag, string file)
		{
			string line = string.Join("\t", new string[] { file, tag[1], tag[0] }).Replace("\r", " ").Replace("\n", " ");
			lock (mLock)
				File.AppendAllText(ConfigManager.Instance.AppDataPath("TaggingDB.txt"), line + Environment.NewLine);
		}
	}
}
