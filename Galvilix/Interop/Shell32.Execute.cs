using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Galvilix.Interop
{
	/// <summary>
	/// ShellExecuteA of the client and its gallery. Where shell32 is not there (Mono on Linux), the
	/// file or folder is opened with the desktop's own program instead; "explorer.exe" with
	/// "/select,file" opens the folder given as the working folder.
	/// </summary>
	public static partial class Shell32
	{
		[DllImport("shell32.dll", EntryPoint = "ShellExecuteA", CharSet = CharSet.Ansi)]
		static extern IntPtr NativeShellExecuteA (IntPtr hwnd, string verb, string file, string parameters, string directory, int showCmd);

		/// <summary>Above 32 when the program started, as in Windows; 2 (file not found) when it did not.</summary>
		public static int ShellExecuteA (int hwnd, string verb, string file, string parameters, string directory, int showCmd)
		{
			try {
				return NativeShellExecuteA(new IntPtr(hwnd), verb, file, parameters, directory, showCmd).ToInt32();
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				string target = string.Equals(file, "explorer.exe", StringComparison.OrdinalIgnoreCase) ? directory : file;
				if (string.IsNullOrEmpty(target))
					return 2;
				try {
					Process.Start(new ProcessStartInfo(target) { UseShellExecute = true });
					return 33;
				} catch (Exception) {
					return 2;
				}
			}
		}
	}
}
