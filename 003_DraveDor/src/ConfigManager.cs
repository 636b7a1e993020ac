using System.IO;

namespace DraveDor
{
	/// <summary>
	/// Singleton object for accessing configuration file data.
	/// </summary>
	public sealed class ConfigManager
	{
		/// <summary>
		/// retrieve the singleton access.
		/// </summary>
		public static readonly ConfigManager Instance = new ConfigManager();

		#region Access apps data path
		/// <summary>
		/// Never assigned here, so AppDataPath starts from null.
		/// </summary>
		string mAppDataPath;

		/// <summary>
		/// A null or empty file name returns the base path unchanged, e.g. AppDataPath("") gives
		/// mAppDataPath itself.
		/// </summary>
		public string AppDataPath (string file)
		{
			string result = mAppDataPath;
			if (file != null && file.Length > 0) {
				result = Path.Combine(result, file);
			}
			return result;
		}

		#endregion
	}
}
