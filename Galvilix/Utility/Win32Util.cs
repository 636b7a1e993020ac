using System;
using System.Runtime.InteropServices;

namespace Galvilix.Utility
{
	/// <summary>
	/// The user32 calls with which the borderless dialogs move their window: ReleaseCapture, then
	/// SendMessage(handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0) on mouse-down. Where user32 is not there
	/// (Mono on Linux), each call does nothing and answers 0, so the window stays where it is.
	/// </summary>
	public static class Win32Util
	{
		public const int WM_NCLBUTTONDOWN = 0xA1;
		public const int HT_CAPTION = 0x2;
		public const int HTCAPTION = 0x2;

		[DllImport("user32.dll", EntryPoint = "ReleaseCapture")]
		static extern bool NativeReleaseCapture ();

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		static extern IntPtr NativeSendMessage (IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		public static bool ReleaseCapture ()
		{
			try {
				return NativeReleaseCapture();
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				return false;
			}
		}

		public static int SendMessage (IntPtr hWnd, int msg, int wParam, int lParam)
		{
			try {
				return NativeSendMessage(hWnd, msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				return 0;
			}
		}
	}
}
