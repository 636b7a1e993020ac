using System;
using System.Drawing;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>The kinds of drive a plan's folder can be on (the values of System.IO.DriveType).</summary>
	public enum MDriveType
	{
		Unknown = 0,
		NoRootDirectory = 1,
		Removable = 2,
		Fixed = 3,
		Network = 4,
		CDRom = 5,
		Ram = 6
	}

	/// <summary>The drive kind of a folder, and its 16x16 picture for menus.</summary>
	public sealed class DriveImageHelper
	{
		public static readonly DriveImageHelper Instance = new DriveImageHelper();

		private DriveImageHelper()
		{
		}

		public MDriveType GetDriveType(string path)
		{
			try
			{
				return (MDriveType)new DriveInfo(Path.GetPathRoot(Path.GetFullPath(path))).DriveType;
			}
			catch (Exception)
			{
				return MDriveType.Unknown;
			}
		}

		/// <summary>
		/// The drive kind's picture from the brand (branding\Drive{kind}.png); null when the brand
		/// has none, which leaves the menu item with its text only.
		/// </summary>
		public Image GetDevice16x16Image(MDriveType driveType)
		{
			string path = ConfigManager.Instance.PathToConfig(Path.Combine("branding", "Drive" + driveType + ".png"));
			return File.Exists(path) ? Image.FromFile(path) : null;
		}
	}
}
