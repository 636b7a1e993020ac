using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>The dialog shown when the gallery server cannot do what was asked (down for maintenance or unreachable).</summary>
	public class MaintenanceMessage : Form
	{
		public MaintenanceMessage()
		{
			Text = Branding.Instance.GetName(Branding.NameType.ProductName);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(380, 120);
			Label message = new Label();
			message.Text = "The sharing service is not available at the moment, possibly for maintenance. Please try again later.";
			message.SetBounds(12, 12, 356, 60);
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.SetBounds(292, 84, 76, 26);
			Controls.Add(message);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}
