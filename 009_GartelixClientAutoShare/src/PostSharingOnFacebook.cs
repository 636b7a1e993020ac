using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Tells the user, before the main window's Facebook item opens the sharing circle in the
	/// browser, that the posting to Facebook goes on there; offers not to say it again.
	/// </summary>
	public class PostSharingOnFacebook : DevComponents.DotNetBar.Office2007Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox mDontShowCheckBox;
		private System.Windows.Forms.Button mOKButton;
		private System.Windows.Forms.Button mCancelButton;
		private System.Windows.Forms.PictureBox mLogoPic;

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.mDontShowCheckBox = new System.Windows.Forms.CheckBox();
			this.mOKButton = new System.Windows.Forms.Button();
			this.mCancelButton = new System.Windows.Forms.Button();
			this.mLogoPic = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(80, 18);
			this.label1.Size = new System.Drawing.Size(296, 60);
			this.label1.Text = "Your sharing circle opens in your web browser. Sign in there to post it on Facebook; sharing goes on in the background.";
			this.mDontShowCheckBox.AutoSize = true;
			this.mDontShowCheckBox.Location = new System.Drawing.Point(12, 101);
			this.mDontShowCheckBox.Text = "Do not show this message again";
			this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOKButton.Location = new System.Drawing.Point(219, 97);
			this.mOKButton.Size = new System.Drawing.Size(75, 23);
			this.mOKButton.Text = "OK";
			this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancelButton.Location = new System.Drawing.Point(304, 97);
			this.mCancelButton.Size = new System.Drawing.Size(75, 23);
			this.mCancelButton.Text = "Cancel";
			this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
			this.mLogoPic.Image = global::Gartelix.Client.AutoShare.FormStrings.facebook_16x16;
			this.mLogoPic.Location = new System.Drawing.Point(12, 18);
			this.mLogoPic.Size = new System.Drawing.Size(48, 48);
			this.mLogoPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.AcceptButton = this.mOKButton;
			this.CancelButton = this.mCancelButton;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(396, 137);
			this.Controls.Add(this.mLogoPic);
			this.Controls.Add(this.mCancelButton);
			this.Controls.Add(this.mOKButton);
			this.Controls.Add(this.mDontShowCheckBox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PostSharingOnFacebook";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Facebook";
			((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public PostSharingOnFacebook()
		{
			InitializeComponent();
		}

		/// <summary>Whether the user asked not to see this message again.</summary>
		public bool DontShow
		{
			get { return mDontShowCheckBox.Checked; }
		}
	}
}
