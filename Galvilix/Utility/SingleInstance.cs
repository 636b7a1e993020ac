using System;
using System.Diagnostics;
using System.IO;
using Galvilix.Interop;

namespace Galvilix.Utility
{
	/// <summary>
	/// Lets one instance of a program run per user. The first instance holds an exclusive lock on
	/// the file {appId}.lock in the user's data folder until it is disposed; the lock is seen by
	/// every process, on Windows and under Mono alike (a named mutex is not, under Mono).
	/// </summary>
	public sealed class SingleInstance : IDisposable
	{
		FileStream mLockFile;
		bool mIsSingleInstance;

		public SingleInstance (string appId)
		{
			mLockFile = new FileStream(ConfigManager.Instance.AppDataPath(appId + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			try {
				mLockFile.Lock(0, 1);
				mIsSingleInstance = true;
			} catch (IOException) {
				mLockFile.Dispose();
				mLockFile = null;
			}
		}

		/// <summary>True for the first instance, which holds the lock.</summary>
		public bool IsSingleInstance {
			get { return mIsSingleInstance; }
		}

		/// <summary>Brings the main window of the instance already running forward.</summary>
		public void RaiseOtherProcess ()
		{
			Process current = Process.GetCurrentProcess();
			foreach (Process p in Process.GetProcessesByName(current.ProcessName)) {
				if (p.Id != current.Id && p.MainWindowHandle != IntPtr.Zero)
					User32.SetForegroundWindow(p.MainWindowHandle);
			}
		}

		public void Dispose ()
		{
			if (mLockFile != null) {
				mLockFile.Unlock(0, 1);
				mLockFile.Dispose();
				mLockFile = null;
			}
		}
	}
}
