/*
 * Modal prompt that offers to install an update, in one of two modes. The parameterless
 * constructor keeps direct-download mode, where Yes ends every running GartelixShare process,
 * waits three seconds and starts the file named by Program.UpdatePath. The two-argument
 * constructor can switch Yes to opening a URL in the browser instead. Remind me later only logs
 * and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using Galvilix.Utility;

namespace ElneRel
{
	public class UpdateForm : Form
	{
		private System.ComponentModel.IContainer components;
		private Button mYesButton;
		private Button mLaterButton;
		private Label mUpdateDescLabel;

        private string mProductName = String.Empty;

        private bool mDirectDownload = true;
        private string mUrl = String.Empty;

		public UpdateForm()
		{
			InitializeComponent();		// initialize the form
            DoBranding();               // apply the branding preferences to the form
		}

		/// <summary>
		/// Chains to the parameterless constructor, so the controls and branding exist before the
		/// mode and URL are stored.
		/// </summary>
		public UpdateForm( bool directDownload, string url ) : this()
		{
            this.mDirectDownload = directDownload;
            this.mUrl = url;
		}
    
    private void DoBranding()
    {
			Branding branding = Branding.Instance;

			//
			// set the icon for the window
			//

			branding.SetWindowIcon( this );

			//
			// the background for the window
			//

			bool backgndSet = branding.SetWindowBackground( this );

			//
			// if we set the background we'll need
			// to adjust the color of some of the components
			//

			if ( backgndSet )
			{
				branding.SetRegularTextColor( mUpdateDescLabel );
			}
			branding.SetButton( mYesButton );
			branding.SetButton( mLaterButton );

			this.mProductName = branding.GetName(Branding.NameType.ProductName);
			// The label text set in InitializeComponent holds a {0} placeholder, which is why
			// branding must run after it.
			this.mUpdateDescLabel.Text = String.Format(mUpdateDescLabel.Text, mProductName);
    }

		private void button1_Click(object sender, EventArgs e)
		{
			if (! this.mDirectDownload)
			{
				InternetBrowser.LaunchBrowser(mUrl);
				this.Close();
				return;
			}
			try
			{
				Process[] procs = Process.GetProcessesByName("GartelixShare");
				if (procs!=null)
				{
					foreach (Process proc in procs)
					{
						proc.Kill();
					}
				}
				Thread.Sleep(3000);
				Process.Start(Program.UpdatePath);
				DBG.INFO("The latest update has been successfully installed.");
				this.Close();
			}
			catch(Exception ex)
			{
				// On any failure the form stays open, so the user can press Yes again or choose
				// later.
				DBG.ERROR(ex.ToString());
			}
		}

		private void button2_Click(object sender, EventArgs e)
		{
            DBG.INFO("The latest update couldn't be installed, because user click \"Remind me later\" button.");
            this.Close();
		}
        
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateForm));
            this.mYesButton = new System.Windows.Forms.Button();
            this.mLaterButton = new System.Windows.Forms.Button();
            this.mUpdateDescLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // mYesButton
            // 
            this.mYesButton.Font = new System.Drawing.Font("Arial", 9F);
            this.mYesButton.Location = new System.Drawing.Point(67, 52);
            this.mYesButton.Name = "mYesButton";
            this.mYesButton.Size = new System.Drawing.Size(92, 27);
            this.mYesButton.TabIndex = 1;
            this.mYesButton.Text = "Yes";
            this.mYesButton.UseVisualStyleBackColor = true;
            this.mYesButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // mLaterButton
            // 
            this.mLaterButton.Font = new System.Drawing.Font("Arial", 9F);
            this.mLaterButton.Location = new System.Drawing.Point(165, 52);
            this.mLaterButton.Name = "mLaterButton";
            this.mLaterButton.Size = new System.Drawing.Size(140, 27);
            this.mLaterButton.TabIndex = 2;
            this.mLaterButton.Text = "Remind me later";
            this.mLaterButton.UseVisualStyleBackColor = true;
            this.mLaterButton.Click += new System.EventHandler(this.button2_Click);
            // 
            // mUpdateDescLabel
            // 
            this.mUpdateDescLabel.Font = new System.Drawing.Font("Arial", 9F);
            this.mUpdateDescLabel.Location = new System.Drawing.Point(12, 9);
            this.mUpdateDescLabel.Name = "mUpdateDescLabel";
            this.mUpdateDescLabel.Size = new System.Drawing.Size(293, 35);
            this.mUpdateDescLabel.TabIndex = 3;
            this.mUpdateDescLabel.Text = "Do you wish to install a new version of {0}?";
            // 
            // UpdateForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(317, 85);
            this.Controls.Add(this.mUpdateDescLabel);
            this.Controls.Add(this.mLaterButton);
            this.Controls.Add(this.mYesButton);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updates are available";
            this.TopMost = true;
            this.ResumeLayout(false);

		}
		#endregion

    }
}
