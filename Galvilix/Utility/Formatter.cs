namespace Galvilix.Utility
{
	/// <summary>Sizes and numbers as the windows show them.</summary>
	public sealed class Formatter
	{
		public static readonly Formatter Instance = new Formatter();

		Formatter ()
		{
		}

		/// <summary>A byte count in the largest unit that keeps it at 1 or more: "512 bytes", "1.5 MB".</summary>
		public string BytesToKBMBGB (ulong bytes)
		{
			string[] units = { "KB", "MB", "GB", "TB" };
			if (bytes < 1024)
				return bytes + " bytes";
			double value = bytes;
			int unit = -1;
			while (value >= 1024 && unit < units.Length - 1) {
				value /= 1024;
				unit++;
			}
			return value.ToString("0.##") + " " + units[unit];
		}
	}
}
