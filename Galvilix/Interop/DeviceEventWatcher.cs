using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Galvilix.DataClad;

namespace Galvilix.Interop
{
	public delegate void DeviceEventHandler (object sender, DeviceEventArgs args);

	/// <summary>
	/// Watches a window's WM_DEVICECHANGE messages and reports drives (volumes) arriving or
	/// leaving. Where the system sends no such messages (Mono) nothing is reported.
	/// </summary>
	public class DeviceEventWatcher : NativeWindow
	{
		const int WM_DEVICECHANGE = 0x0219;
		const int DBT_DEVICEARRIVAL = 0x8000;
		const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
		const int DBT_DEVTYP_VOLUME = 0x00000002;

		[StructLayout(LayoutKind.Sequential)]
		struct DEV_BROADCAST_VOLUME
		{
			public int dbcv_size;
			public int dbcv_devicetype;
			public int dbcv_reserved;
			public int dbcv_unitmask;
			public short dbcv_flags;
		}

		public event DeviceEventHandler Notify;

		protected override void WndProc (ref Message m)
		{
			if (m.Msg == WM_DEVICECHANGE && m.LParam != IntPtr.Zero) {
				int code = m.WParam.ToInt32();
				if ((code == DBT_DEVICEARRIVAL || code == DBT_DEVICEREMOVECOMPLETE) &&
					Marshal.ReadInt32(m.LParam, 4) == DBT_DEVTYP_VOLUME) {
					DEV_BROADCAST_VOLUME vol = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_VOLUME));
					for (int i = 0; i < 26; i++) {
						if ((vol.dbcv_unitmask & (1 << i)) != 0 && Notify != null) {
							DeviceEventArgs args = new DeviceEventArgs();
							args.DriveName = ((char)('A' + i)).ToString() + ":\\";
							args.Arrived = code == DBT_DEVICEARRIVAL;
							Notify(this, args);
						}
					}
				}
			}
			base.WndProc(ref m);
		}
	}
}
