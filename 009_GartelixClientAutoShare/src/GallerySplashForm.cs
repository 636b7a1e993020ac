using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// The start-up window: the product's version and the step the start has reached, with a
	/// progress bar (OnSetStatusMessage is the shell's OnSetStatusToSplashWindow handler).
	/// </summary>
	public class GallerySplashForm : Form
	{
		private Label mVersionLabel;
		private Label mStatusLabel;
		private ProgressBar mProgressBar;

		public GallerySplashForm(string version)
		{
			InitializeComponent();
			mVersionLabel.Text = version;
		}

		private void InitializeComponent()
		{
			this.mVersionLabel = new Label();
			this.mStatusLabel = new Label();
			this.mProgressBar = new ProgressBar();
			this.SuspendLayout();
			this.mVersionLabel.Location = new Point(16, 16);
			this.mVersionLabel.Size = new Size(368, 40);
			this.mVersionLabel.Font = new Font(FontFamily.GenericSansSerif, 11F, FontStyle.Bold);
			this.mStatusLabel.Location = new Point(16, 92);
			this.mStatusLabel.Size = new Size(368, 20);
			this.mProgressBar.Location = new Point(16, 116);
			this.mProgressBar.Size = new Size(368, 16);
			this.mProgressBar.Maximum = 100;
			this.BackColor = Color.White;
			this.ClientSize = new Size(400, 150);
			this.Controls.AddRange(new Control[] { mVersionLabel, mStatusLabel, mProgressBar });
			this.FormBorderStyle = FormBorderStyle.None;
			this.Name = "GallerySplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);
		}

		/// <summary>The current step: its text and how far of total the start is.</summary>
		public void OnSetStatusMessage(string message, object obj, int current, int total)
		{
			mStatusLabel.Text = message;
			if (total > 0)
			{
				mProgressBar.Maximum = total;
				mProgressBar.Value = Math.Max(0, Math.Min(current, total));
			}
			mStatusLabel.Refresh();
			mProgressBar.Refresh();
		}

		/// <summary>The status shown now.</summary>
		public string StatusText
		{
			get { return mStatusLabel.Text; }
		}
	}
}
