#define TRACE

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gartelix.Client.AutoShare
{
	public class MiniMainForm : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.PanelEx mPanelEx1;
		private Gartelix.Client.AutoShare.JobPanelListBox mJobPanelListBox;
		private Gartelix.Client.AutoShare.AutoShareMonitorShell mShell;
		protected override void Dispose( bool disposing )
		{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MiniMainForm));
            this.mPanelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.mJobPanelListBox = new Gartelix.Client.AutoShare.JobPanelListBox();
            this.mPanelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mPanelEx1
            // 
            this.mPanelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.mPanelEx1.Controls.Add(this.mJobPanelListBox);
            this.mPanelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mPanelEx1.Location = new System.Drawing.Point(0, 0);
            this.mPanelEx1.Name = "mPanelEx1";
            this.mPanelEx1.Size = new System.Drawing.Size(114, 348);
            this.mPanelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mPanelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mPanelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mPanelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mPanelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mPanelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mPanelEx1.Style.GradientAngle = 90;
            this.mPanelEx1.TabIndex = 0;
            this.mPanelEx1.Text = "panelEx1";
            // 
            // mJobPanelListBox
            // 
            this.mJobPanelListBox.AutoScroll = true;
            this.mJobPanelListBox.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.mJobPanelListBox.BackColor = System.Drawing.Color.DarkGray;
            this.mJobPanelListBox.Border = 2;
            this.mJobPanelListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mJobPanelListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mJobPanelListBox.DrawBorder = true;
            this.mJobPanelListBox.FillPanel = false;
            this.mJobPanelListBox.Location = new System.Drawing.Point(0, 0);
            this.mJobPanelListBox.Name = "mJobPanelListBox";
            this.mJobPanelListBox.SelectColor = System.Drawing.Color.Black;
            this.mJobPanelListBox.Size = new System.Drawing.Size(114, 348);
            this.mJobPanelListBox.TabIndex = 0;
            // 
            // MiniMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(114, 348);
            this.Controls.Add(this.mPanelEx1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(130, 36);
            this.Name = "MiniMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ElvaRo";
            this.Load += new System.EventHandler(this.MiniMainForm_Load);
            this.Resize += new System.EventHandler(this.MiniMainForm_Resize);
            this.mPanelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		private System.Resources.ResourceManager resourcesFormStrings =
			new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", 
			System.Reflection.Assembly.GetExecutingAssembly() );

		private System.Globalization.CultureInfo ci = 
			new System.Globalization.CultureInfo ( 
			System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"] );

		public MiniMainForm(Gartelix.Client.AutoShare.AutoShareMonitorShell shell)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			mShell = shell;
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black);

		}

		private void MiniMainForm_Load(object sender, System.EventArgs e)
		{
			LoadJobs();
		}

		private void LoadJobs()
		{
			try
			{
				JobInfo[] jobs = AutoShareShell.Instance.Facade.EnumJobs(
					Galvilix.DataClad.ProviderType.InboundShare);
				foreach( JobInfo ji in jobs )
				{
					AddJob( ji );
				}
			}
			catch( Exception ex )
			{
				Galvilix.Utility.DBG.ERROR (ex.ToString ());	
			}
		}

		private void AddJob( JobInfo job)
		{
			try
			{
                MiniSharePlanPanel p = new MiniSharePlanPanel(this);
				p.Initialize (job.Controller);
				AddPanel (p);

			}
			catch( Exception ex)
			{
				Galvilix.Utility.DBG.ERROR ("AddJob: " + ex.ToString ());
			}
		}

		private void AddPanel( MiniSharePlanPanel p)
		{
			try
			{
				mJobPanelListBox.AddPanel ( p);
				mJobPanelListBox.SelectPanel ( p );
			}
			catch( Exception ex)
			{
				Galvilix.Utility.DBG.ERROR ("AddPanel: " + ex.ToString ());
			}
		}

		public AutoShareMonitorShell Shell
		{
			get
			{
				return mShell;
			}
		}

		private void MiniMainForm_Resize(object sender, System.EventArgs e)
		{
			System.Console.WriteLine ( "MiniMainForm_Resize");
			if( WindowState == FormWindowState.Maximized)
			{
				System.Console.WriteLine ( "MiniMainForm_Resize - FormWindowState.Maximized");
			}
		}

	}
}
