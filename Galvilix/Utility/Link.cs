using System;
using System.IO;

namespace Galvilix.Utility
{
	/// <summary>
	/// Shortcuts ({name}.lnk) in a folder. On Windows the shell's WScript.Shell writes them; where
	/// it is missing (Mono) the shortcut is a text file holding the target path.
	/// </summary>
	public static class Link
	{
		private static string LinkPath(string folder, string name)
		{
			return Path.Combine(folder, name + ".lnk");
		}

		public static bool Exists(string folder, string name)
		{
			return File.Exists(LinkPath(folder, name));
		}

		public static void Update(string folder, string target, string arguments, string name, bool overwrite)
		{
			string path = LinkPath(folder, name);
			if (File.Exists(path) && !overwrite)
			{
				return;
			}
			Directory.CreateDirectory(folder);
			Type shellType = Type.GetTypeFromProgID("WScript.Shell");
			if (shellType != null)
			{
				object shell = Activator.CreateInstance(shellType);
				object shortcut = shellType.InvokeMember("CreateShortcut", System.Reflection.BindingFlags.InvokeMethod, null, shell, new object[] { path });
				Type shortcutType = shortcut.GetType();
				shortcutType.InvokeMember("TargetPath", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { target });
				shortcutType.InvokeMember("Arguments", System.Reflection.BindingFlags.SetProperty, null, shortcut, new object[] { arguments });
				shortcutType.InvokeMember("Save", System.Reflection.BindingFlags.InvokeMethod, null, shortcut, null);
			}
			else
			{
				File.WriteAllText(path, target + (string.IsNullOrEmpty(arguments) ? string.Empty : " " + arguments));
			}
		}
	}
}
