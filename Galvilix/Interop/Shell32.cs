using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Galvilix.Interop
{
	/// <summary>Process memory housekeeping of the shell.</summary>
	public static partial class Shell32
	{
		public const int SW_SHOWNORMAL = 1;

		[DllImport("kernel32.dll")]
		static extern bool SetProcessWorkingSetSize (IntPtr process, IntPtr minimum, IntPtr maximum);

		/// <summary>Collects garbage and gives the working set back to the system (Windows only).</summary>
		public static void FlushMemory ()
		{
			GC.Collect();
			GC.WaitForPendingFinalizers();
			try {
				SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, (IntPtr)(-1), (IntPtr)(-1));
			} catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException) {
			}
		}
	}
}
