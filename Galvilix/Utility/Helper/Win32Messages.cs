namespace Galvilix.Utility.Helper
{
	/// <summary>Window message numbers that forms compare in ProcessCmdKey and WndProc.</summary>
	public enum Win32Messages
	{
		WM_KEYDOWN = 0x0100,
		WM_KEYUP = 0x0101,
		WM_SYSKEYDOWN = 0x0104,
	}
}
