using System;
using System.Configuration;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Galvilix.Utility;

namespace Gartelix.Client.AutoShare
{
    /// <summary>
    /// Represents the evaluation dialog box.
    /// </summary>
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
	[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.InheritanceDemand, Name="FullTrust")]
    public class EvalForm : DevComponents.DotNetBar.Office2007Form
    {
        // Member variables
		private AutoShareMonitorShell mShell;
		private string mProductName;
		private string mCompany;
        private System.Windows.Forms.Label mThankYouLabel;
        private System.Windows.Forms.Label mNoticeDisplayLabel;
        private System.Windows.Forms.Label mEvaluationVersionLabel;
        private System.Windows.Forms.Button mBuyNowBtn;
        private System.Windows.Forms.Button mEnterSerialBtn;
        private System.Windows.Forms.Button mCenterBtn;
        private System.Windows.Forms.PictureBox mLogoPic;
        private System.Windows.Forms.Label mBuyNowOrUseTrialLabel;
        private System.Windows.Forms.Label mEnterProductKeyLabel;
		private System.ComponentModel.Container components = null;
		private ResourceManager resourcesFormStrings = new ResourceManager("Gartelix.Client.AutoShare.FormStrings", Assembly.GetExecutingAssembly());

		// Component members
		#region WinformUIDesigner generated code
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EvalForm));
            this.mThankYouLabel = new System.Windows.Forms.Label();
            this.mEnterProductKeyLabel = new System.Windows.Forms.Label();
            this.mBuyNowOrUseTrialLabel = new System.Windows.Forms.Label();
            this.mNoticeDisplayLabel = new System.Windows.Forms.Label();
            this.mEvaluationVersionLabel = new System.Windows.Forms.Label();
            this.mBuyNowBtn = new System.Windows.Forms.Button();
            this.mCenterBtn = new System.Windows.Forms.Button();
            this.mEnterSerialBtn = new System.Windows.Forms.Button();
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // mThankYouLabel
            // 
            this.mThankYouLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mThankYouLabel, "mThankYouLabel");
            this.mThankYouLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.mThankYouLabel.Name = "mThankYouLabel";
            // 
            // mEnterProductKeyLabel
            // 
            this.mEnterProductKeyLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mEnterProductKeyLabel, "mEnterProductKeyLabel");
            this.mEnterProductKeyLabel.Name = "mEnterProductKeyLabel";
            // 
            // mBuyNowOrUseTrialLabel
            // 
            this.mBuyNowOrUseTrialLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mBuyNowOrUseTrialLabel, "mBuyNowOrUseTrialLabel");
            this.mBuyNowOrUseTrialLabel.Name = "mBuyNowOrUseTrialLabel";
            // 
            // mNoticeDisplayLabel
            // 
            this.mNoticeDisplayLabel.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mNoticeDisplayLabel, "mNoticeDisplayLabel");
            this.mNoticeDisplayLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.mNoticeDisplayLabel.Name = "mNoticeDisplayLabel";
            // 
            // mEvaluationVersionLabel
            // 
            this.mEvaluationVersionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(204)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.mEvaluationVersionLabel, "mEvaluationVersionLabel");
            this.mEvaluationVersionLabel.ForeColor = System.Drawing.Color.White;
            this.mEvaluationVersionLabel.Name = "mEvaluationVersionLabel";
            // 
            // mBuyNowBtn
            // 
            this.mBuyNowBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mBuyNowBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mBuyNowBtn.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mBuyNowBtn, "mBuyNowBtn");
            this.mBuyNowBtn.Name = "mBuyNowBtn";
            this.mBuyNowBtn.UseVisualStyleBackColor = false;
            this.mBuyNowBtn.Click += new System.EventHandler(this.mBuyNowBtn_Click);
            // 
            // mCenterBtn
            // 
            this.mCenterBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mCenterBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mCenterBtn.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mCenterBtn, "mCenterBtn");
            this.mCenterBtn.Name = "mCenterBtn";
            this.mCenterBtn.UseVisualStyleBackColor = false;
            this.mCenterBtn.Click += new System.EventHandler(this.mCenterBtn_Click);
            // 
            // mEnterSerialBtn
            // 
            this.mEnterSerialBtn.BackColor = System.Drawing.SystemColors.Control;
            this.mEnterSerialBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mEnterSerialBtn.FlatAppearance.BorderSize = 0;
            resources.ApplyResources(this.mEnterSerialBtn, "mEnterSerialBtn");
            this.mEnterSerialBtn.Name = "mEnterSerialBtn";
            this.mEnterSerialBtn.UseVisualStyleBackColor = false;
            this.mEnterSerialBtn.Click += new System.EventHandler(this.mEnterSerialBtn_Click);
            // 
            // mLogoPic
            // 
            this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPic.ErrorImage = null;
            this.mLogoPic.Image = global::Gartelix.Client.AutoShare.FormStrings.ElvaRo48x48;
            resources.ApplyResources(this.mLogoPic, "mLogoPic");
            this.mLogoPic.InitialImage = null;
            this.mLogoPic.Name = "mLogoPic";
            this.mLogoPic.TabStop = false;
            // 
            // EvalForm
            // 
            this.AcceptButton = this.mCenterBtn;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mLogoPic);
            this.Controls.Add(this.mEnterSerialBtn);
            this.Controls.Add(this.mCenterBtn);
            this.Controls.Add(this.mBuyNowBtn);
            this.Controls.Add(this.mEvaluationVersionLabel);
            this.Controls.Add(this.mNoticeDisplayLabel);
            this.Controls.Add(this.mBuyNowOrUseTrialLabel);
            this.Controls.Add(this.mEnterProductKeyLabel);
            this.Controls.Add(this.mThankYouLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EvalForm";
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		// Constructors and destructors
		#region Constructors & Destructors
		/// <summary>
		/// Initializes a new instance of the EvalForm class using the 
		/// specified instance of an AutoShareMonitorShell class designated
		/// as the dialog box's owner.
		/// </summary>
		/// <param name="shell">An AutoShareMonitorShell class instance
		/// that is designated as the owner or parent object of the new
		/// instance.</param>
		public EvalForm( AutoShareMonitorShell shell )
		{
			// Set before InitializeComponent so ApplyResources loads texts for the configured
			// culture. If the setting is missing, the CultureInfo constructor throws.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);
			InitializeComponent();
			// DoBranding must follow InitializeComponent because it formats the resource texts
			// with the product and company names. It does not use mShell, which is assigned after
			// it.
			DoBranding();
			mShell = shell;
			// This replaces the evaluation label text loaded from resources. Branding only changes
			// that label's colors.
			SetExpiredPeriod();
		}
		#endregion

		#region Protected members
		/// <summary>
		/// Dispose of unmanaged resources used by this object.
		/// </summary>
		/// <param name="disposing">True to release both managed
		/// and unmanaged resources; false to release only unmanaged
		/// resources.
		/// </param>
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
		#endregion

		#region Private members
		/// <summary>
		/// Do all branding:
		/// Set icon, text, image, style, logo, location, colors, bitmaps, 
		/// buttons, (name: company, product, mba)
		/// </summary>
		private void DoBranding()
		{
			Branding branding = Branding.Instance;

			// Set branded icon
            branding.SetWindowIcon(this, Branding.IconType.Default);

			// Set branded brackground
			bool foundImage = branding.SetWindowBackground( this );

			// If a background image is found then use a text color
			// contrasting with white.
			if( foundImage )
			{
				// Set branded text color
				branding.SetRegularTextColor( mThankYouLabel );
				branding.SetRegularTextColor( mEnterProductKeyLabel );
				branding.SetRegularTextColor( mBuyNowOrUseTrialLabel );
				branding.SetRegularTextColor( mNoticeDisplayLabel );
			}

			// Set branded logo
			branding.SetImage( mLogoPic, Branding.ImageType.Desktop );

			// Set branded colors
			foundImage = branding.SetBackColor( mEvaluationVersionLabel, Branding.ColorType.PaleHighlight );
			if( foundImage )
			{
				branding.SetTextColor( mEvaluationVersionLabel, Branding.ColorType.DarkHighlight );
			}

			// Set branded buttons
			branding.SetButton( mEnterSerialBtn );
			branding.SetButton( mBuyNowBtn );
			branding.SetButton( mCenterBtn );

			// Set name where ever necessary (product, company, ...)
			// Set branded product name
			mProductName = branding.GetName( Branding.NameType.Product );
			// Text and the label texts below must have no stray braces and no placeholder beyond
			// {0}, or string.Format throws a FormatException.
			Text = string.Format( Text, mProductName );
			// Set first name
			mThankYouLabel.Text = string.Format( mThankYouLabel.Text, mProductName );
			// Second name
			mBuyNowOrUseTrialLabel.Text = string.Format( mBuyNowOrUseTrialLabel.Text, mProductName );
			// Set branded company name
			mCompany = branding.GetName( Branding.NameType.Company );
			// Second name
			mEnterProductKeyLabel.Text = string.Format( mEnterProductKeyLabel.Text, mCompany );
		}
		#endregion

		// Event handlers
		#region Event handlers
		private void mBuyNowBtn_Click(object sender, System.EventArgs e)
		{
			// Buy function defined in shell, subroutine
			if( mShell.DoPurchase() )
			{
				// The form stays open when DoPurchase returns false, so another option can still
				// be chosen.
				Close();
			}
		}

		private void mCenterBtn_Click(object sender, System.EventArgs e)
		{
			// This is the AcceptButton, so pressing Enter also shows the sync monitor and closes
			// the form.
			mShell.ShowSyncMonitor();
			Close();
		}

		private void mEnterSerialBtn_Click(object sender, System.EventArgs e)
		{
			// Activate function defined in shell, subroutine
			if( mShell.DoRegister() )
			{
				Close();
			}
		}
		#endregion

		// Methods
		#region Public
		/// <summary>
		/// Set the first label to the desired text and optionally set it to a large 
		/// customized font size or default to a "small" font size.
		/// </summary>
		/// <param name="text">A string to replace the first lable's text.</param>
		/// <param name="largeFont">True to use the large font size; false to use the 
		/// small font size.</param>
		public void SetLabel1( string text, bool largeFont )
		{
			// Replaces the text set by DoBranding, so callers must format any names into the text
			// themselves.
			mEnterProductKeyLabel.Text = text;

			// Support custom reset of font size.
			// Default to small font size, 11.
			float fontSize = 11.0F;
			// Override for large font size, e.g. 16.
			if( largeFont )
			{
				fontSize = 16.0F;
			}
			// Make font of settable size using same font-family and
			// style as default.
			mEnterProductKeyLabel.Font = new System.Drawing.Font(mEnterProductKeyLabel.Font.Name,
				fontSize, mEnterProductKeyLabel.Font.Style);
		}

		/// <summary>
		/// Set the second label to the desired text and optionally set it to a large 
		/// customized font size or default to a "small" font size.
		/// </summary>
		public void SetLabel2( string text, bool largeFont )
		{
			// Same rules as SetLabel1: the branded text is replaced and the font is rebuilt at 11
			// or 16 points.
			mBuyNowOrUseTrialLabel.Text = text;

			// Support custom reset of font size.
			// Default to small font size, 11.
			float fontSize = 11.0F;
			// Override for large font size, e.g. 16.
			if( largeFont )
			{
				fontSize = 16.0F;
			}
			// Make font of settable size using same font-family and
			// style as default.
			mBuyNowOrUseTrialLabel.Font = new System.Drawing.Font(mBuyNowOrUseTrialLabel.Font.Name,
				fontSize, mBuyNowOrUseTrialLabel.Font.Style);
		}

		/// <summary>
		/// Set the text of the center button.
		/// </summary>
		public void SetCenterButton( string text )
		{
			mCenterBtn.Text = text;
		}
		#endregion
		#region Private
		/// <summary>
		/// Set expiration time in the evaluation dialog.
		/// </summary>
		private void SetExpiredPeriod()
		{
			// The end date comes from TimeBomb.DecryptKey applied to the configured value.
			// DateTime.Now below is local time.
			DateTime end = TimeBomb.DecryptKey( ConfigurationManager.AppSettings["Gartelix.RegistryBase"] );
			TimeSpan span = end - DateTime.Now;
			// Days truncates toward zero. With 1 day 20 hours left it gives 1, but with 20 hours
			// left it gives 0, which already shows the expired text. End dates in the past give
			// negative values and also land here.
			if( span.Days <= 0 )
			{
				mEvaluationVersionLabel.Text = string.Format( resourcesFormStrings.GetString("EvaluationPeriodExpired.Text") ) ;
			}
			else
			{
				// This branch has Days of at least 1, so the singular word is used only for
				// exactly 1.
				string days = ( span.Days < 2 ) ? resourcesFormStrings.GetString("Day.Text") : resourcesFormStrings.GetString("Days.Text");
				// The resource takes the day count as {0} and the word as {1}. With 5 days left,
				// it is formatted with 5 and the Days.Text string.
				mEvaluationVersionLabel.Text = string.Format( resourcesFormStrings.GetString("EvaluationPeriodRemaining.Text"), 
					span.Days, days );
			}
		}
		#endregion
	}
}
