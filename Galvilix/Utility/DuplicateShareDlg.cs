using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>A small dialog that tells the user why files could not be added to a share, with an OK button.</summary>
	public class DuplicateShareDlg : Form
	{
		public DuplicateShareDlg (string message)
		{
			this.Text = Branding.Instance.GetName(Branding.NameType.ProductName);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(340, 110);
			Label label = new Label();
			label.Text = message;
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			this.AcceptButton = ok;
			this.Controls.Add(label);
			this.Controls.Add(ok);
		}
	}
}
