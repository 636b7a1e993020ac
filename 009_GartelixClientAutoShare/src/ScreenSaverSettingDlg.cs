/*
 * Shows a fixed-size prompt offering to set up the screen saver. OK and Cancel end the modal
 * dialog with matching DialogResult values, and the caller reads the check box state through
 * DontShow after ShowDialog returns. Text and layout are set directly in InitializeComponent, and
 * only the icon comes from the resource file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using DevComponents.DotNetBar;

namespace Gartelix.Client.AutoShare
{
	/// <summary>
	/// Summary description for ScreenSaverSettingDlg.
	/// </summary>
	public class ScreenSaverSettingDlg : DevComponents.DotNetBar.Office2007Form
	{
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox mDontShowCheckBox;
		private System.Windows.Forms.Button mOKButton;
		private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.PictureBox mLogoPic;

		/// <summary>
		/// Required designer variable.
		/// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit Dispose, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScreenSaverSettingDlg));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mDontShowCheckBox = new System.Windows.Forms.CheckBox();
            this.mOKButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(80, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 33);
            this.label1.TabIndex = 0;
            this.label1.Text = "Did you know you can setup your screen saver to play these photos?";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(77, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(266, 18);
            this.label2.TabIndex = 1;
            this.label2.Text = "Click OK to configure your screen saver now.";
            // 
            // mDontShowCheckBox
            // 
            this.mDontShowCheckBox.AutoSize = true;
            this.mDontShowCheckBox.Location = new System.Drawing.Point(12, 101);
            this.mDontShowCheckBox.Name = "mDontShowCheckBox";
            this.mDontShowCheckBox.Size = new System.Drawing.Size(179, 17);
            this.mDontShowCheckBox.TabIndex = 2;
            this.mDontShowCheckBox.Text = "Do not show this message again";
            this.mDontShowCheckBox.UseVisualStyleBackColor = true;
            // 
            // mOKButton
            // 
            this.mOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOKButton.Location = new System.Drawing.Point(219, 97);
            this.mOKButton.Name = "mOKButton";
            this.mOKButton.Size = new System.Drawing.Size(75, 23);
            this.mOKButton.TabIndex = 3;
            this.mOKButton.Text = "OK";
            this.mOKButton.UseVisualStyleBackColor = true;
            this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(304, 97);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 4;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
            // 
            // mLogoPic
            // 
            this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPic.Image = global::Gartelix.Client.AutoShare.FormStrings.ElvaRo48x48;
            this.mLogoPic.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.mLogoPic.Location = new System.Drawing.Point(12, 18);
            this.mLogoPic.Name = "mLogoPic";
            this.mLogoPic.Size = new System.Drawing.Size(48, 48);
            this.mLogoPic.TabIndex = 20;
            this.mLogoPic.TabStop = false;
            // 
            // ScreenSaverSettingDlg
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(396, 137);
            this.Controls.Add(this.mLogoPic);
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOKButton);
            this.Controls.Add(this.mDontShowCheckBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScreenSaverSettingDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gartelix Screen Saver";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ScreenSaverSettingDlg_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public ScreenSaverSettingDlg()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void mOKButton_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, so ShowDialog returns OK.
			DialogResult = DialogResult.OK;
		}

		private void mCancelButton_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}
        /// <summary>
        /// Reports whether the box was ticked, whichever button closed the dialog.
        /// </summary>
        public bool DontShow
        {
            get
            {
                return mDontShowCheckBox.Checked;
            }
        }

        private void ScreenSaverSettingDlg_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
	}
}
