using System;
using System.Runtime.InteropServices;

namespace Galvilix.Interop
{
	/// <summary>The time of the user's last input (GetLastInputInfo).</summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Win32LastInputInfo
	{
		public uint cbSize;
		public int dwTime;

		public static readonly int SizeOf = Marshal.SizeOf(typeof(Win32LastInputInfo));
	}

	/// <summary>The client's user32 input call; without user32 (Mono) it answers "input now".</summary>
	public static partial class User32
	{
		[DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
		static extern bool NativeGetLastInputInfo (ref Win32LastInputInfo info);

		public static bool GetLastInputInfo (out Win32LastInputInfo info)
		{
			info = new Win32LastInputInfo();
			info.cbSize = (uint)Win32LastInputInfo.SizeOf;
			try {
				return NativeGetLastInputInfo(ref info);
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
				info.dwTime = Environment.TickCount;
				return true;
			}
		}
	}
}
