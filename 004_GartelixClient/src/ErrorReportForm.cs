using System;
using System.Drawing;
using System.Windows.Forms;

using Galvilix.Utility;

namespace Gartelix.Client
{
	/// <summary>
	/// Asks the user whether to send a report of an unhandled exception (ClientShell's handlers).
	/// OK sends it; the user's words go into the report's problem description.
	/// </summary>
	public class ErrorReportForm : Form
	{
		private ErrorReport mReport;
		private Label mMessageLabel;
		private TextBox mDetailsTextBox;
		private Label mDescriptionLabel;
		private TextBox mDescriptionTextBox;
		private Button mSendButton;
		private Button mDontSendButton;

		/// <summary>
		/// The report to send
		/// </summary>
		public ErrorReport Report
		{
			get { return mReport; }
		}

		public ErrorReportForm(Exception e)
		{
			InitializeComponent();
			mReport = new ErrorReport(e);
			mReport.PostUrl = System.Configuration.ConfigurationManager.AppSettings["ErrorReportURL"];
			mReport.Project = "Crash Report";
			mReport.Area = "Gartelix Share Windows";
			mDetailsTextBox.Text = mReport.Description;
		}

		private void InitializeComponent()
		{
			this.mMessageLabel = new Label();
			this.mDetailsTextBox = new TextBox();
			this.mDescriptionLabel = new Label();
			this.mDescriptionTextBox = new TextBox();
			this.mSendButton = new Button();
			this.mDontSendButton = new Button();
			this.SuspendLayout();
			this.mMessageLabel.Location = new Point(12, 9);
			this.mMessageLabel.Size = new Size(456, 32);
			this.mMessageLabel.Text = "The program has met a problem it did not expect. Please send this report so that we can mend it.";
			this.mDetailsTextBox.Location = new Point(12, 44);
			this.mDetailsTextBox.Size = new Size(456, 120);
			this.mDetailsTextBox.Multiline = true;
			this.mDetailsTextBox.ReadOnly = true;
			this.mDetailsTextBox.ScrollBars = ScrollBars.Both;
			this.mDescriptionLabel.Location = new Point(12, 172);
			this.mDescriptionLabel.Size = new Size(456, 18);
			this.mDescriptionLabel.Text = "What were you doing when this happened?";
			this.mDescriptionTextBox.Location = new Point(12, 192);
			this.mDescriptionTextBox.Size = new Size(456, 60);
			this.mDescriptionTextBox.Multiline = true;
			this.mSendButton.Location = new Point(268, 262);
			this.mSendButton.Size = new Size(96, 26);
			this.mSendButton.Text = "Send";
			this.mSendButton.DialogResult = DialogResult.OK;
			this.mSendButton.Click += new EventHandler(mSendButton_Click);
			this.mDontSendButton.Location = new Point(372, 262);
			this.mDontSendButton.Size = new Size(96, 26);
			this.mDontSendButton.Text = "Don't Send";
			this.mDontSendButton.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.mSendButton;
			this.CancelButton = this.mDontSendButton;
			this.ClientSize = new Size(480, 300);
			this.Controls.AddRange(new Control[] { mMessageLabel, mDetailsTextBox, mDescriptionLabel, mDescriptionTextBox, mSendButton, mDontSendButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Error Report";
			this.ResumeLayout(false);
		}

		private void mSendButton_Click(object sender, EventArgs e)
		{
			mReport.ProblemDescription = mDescriptionTextBox.Text;
		}
	}
}
