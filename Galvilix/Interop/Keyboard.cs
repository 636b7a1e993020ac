using System.Windows.Forms;

namespace Galvilix.Interop
{
	/// <summary>Which modifier keys are held down now.</summary>
	public static class Keyboard
	{
		public static bool ShiftKey
		{
			get { return (Control.ModifierKeys & Keys.Shift) == Keys.Shift; }
		}

		public static bool AltKey
		{
			get { return (Control.ModifierKeys & Keys.Alt) == Keys.Alt; }
		}

		public static bool ControlKey
		{
			get { return (Control.ModifierKeys & Keys.Control) == Keys.Control; }
		}
	}
}
