using System;
using System.Runtime.InteropServices;

namespace Galvilix.Interop
{
	/// <summary>
	/// The user32 calls of the launcher and the updater. Where user32 is not there (Mono on
	/// Linux), each call answers as Windows does when the window is absent: no window found,
	/// nothing sent, nothing brought forward. Other areas add their calls in their own partial files.
	/// </summary>
	public static partial class User32
	{
		[DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto)]
		static extern uint NativeRegisterWindowMessage (string message);

		[DllImport("user32.dll", EntryPoint = "FindWindow", CharSet = CharSet.Auto)]
		static extern IntPtr NativeFindWindow (string className, string windowName);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		static extern IntPtr NativeSendMessage (IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
		static extern bool NativeSetForegroundWindow (IntPtr hWnd);

		/// <summary>
		/// The message id for a name, the same in every process. Without user32 the id is made from
		/// the name in the range Windows gives registered messages (0xC000 to 0xFFFF).
		/// </summary>
		public static uint RegisterWindowMessage (string message)
		{
			try {
				return NativeRegisterWindowMessage(message);
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				uint hash = 0;
				foreach (char c in message)
					hash = hash * 31 + c;
				return 0xC000 + hash % 0x4000;
			}
		}

		/// <summary>The top-level window with this class and title, or 0 when there is none.</summary>
		public static int FindWindow (string className, string windowName)
		{
			try {
				return NativeFindWindow(className, windowName).ToInt32();
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				return 0;
			}
		}

		public static int SendMessage (int hWnd, uint msg, int wParam, int lParam)
		{
			try {
				return NativeSendMessage(new IntPtr(hWnd), msg, new IntPtr(wParam), new IntPtr(lParam)).ToInt32();
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				return 0;
			}
		}

		/// <summary>Brings the window forward; 0 when it could not.</summary>
		public static int SetForegroundWindow (IntPtr hWnd)
		{
			try {
				return NativeSetForegroundWindow(hWnd) ? 1 : 0;
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				return 0;
			}
		}
	}
}
