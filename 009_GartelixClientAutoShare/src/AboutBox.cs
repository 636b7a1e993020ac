/*
 * Shows a branded About dialog. The constructor sets the UI culture from the app settings before
 * building the controls, so localized resources load in that culture. It then applies branding,
 * fills in the version text and sets the server label's text. One OK button is both the accept and
 * the cancel button, so Enter or Esc closes the dialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Configuration;
using System.Threading;
using System.Resources;
using System.Globalization;
using DevComponents.DotNetBar;
using Galvilix.Utility;

namespace Gartelix.Client.AutoShare {
	///<summary>Displays Branded About Box</summary>
	public class AboutBox : Office2007Form {
		private System.ComponentModel.Container components;
		private System.Windows.Forms.PictureBox mLogoPic;
		private System.Windows.Forms.Label mProductName;
		private System.Windows.Forms.Label mCopyright;
		private System.Windows.Forms.Label mVersion;
		private System.Windows.Forms.PictureBox mPoweredByGartelixPic;
		private System.Windows.Forms.Label mServer;
		private ButtonX mOKBtn;

		/// <summary>
		/// The version format string comes from here and is looked up in the current UI culture.
		/// </summary>
		private ResourceManager resourcesFormStrings = new ResourceManager("Gartelix.Client.AutoShare.FormStrings", Assembly.GetExecutingAssembly());

		#region Windows Form Designer generated code
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing ) {
			if(disposing && (components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Required method for Designer support - do not modify the contents of this method with the code editor</summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
			this.mOKBtn = new ButtonX();
			this.mLogoPic = new System.Windows.Forms.PictureBox();
			this.mProductName = new System.Windows.Forms.Label();
			this.mCopyright = new System.Windows.Forms.Label();
			this.mVersion = new System.Windows.Forms.Label();
			this.mPoweredByGartelixPic = new System.Windows.Forms.PictureBox();
			this.mServer = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredByGartelixPic)).BeginInit();
			this.SuspendLayout();
			// 
			// mOKBtn
			// 
			resources.ApplyResources(this.mOKBtn, "mOKBtn");
			this.mOKBtn.BackColor = System.Drawing.SystemColors.Control;
			this.mOKBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mOKBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mOKBtn.Name = "mOKBtn";
			// 
			// mLogoPic
			// 
			this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
			this.mLogoPic.ErrorImage = null;
			resources.ApplyResources(this.mLogoPic, "mLogoPic");
			this.mLogoPic.Image = FormStrings.ElvaRo48x48;
			this.mLogoPic.InitialImage = null;
			this.mLogoPic.Name = "mLogoPic";
			this.mLogoPic.TabStop = false;
			// 
			// mProductName
			// 
			this.mProductName.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mProductName, "mProductName");
			this.mProductName.Name = "mProductName";
			// 
			// mCopyright
			// 
			resources.ApplyResources(this.mCopyright, "mCopyright");
			this.mCopyright.BackColor = System.Drawing.Color.Transparent;
			this.mCopyright.Name = "mCopyright";
			// 
			// mVersion
			// 
			resources.ApplyResources(this.mVersion, "mVersion");
			this.mVersion.BackColor = System.Drawing.Color.Transparent;
			this.mVersion.Name = "mVersion";
			// 
			// mPoweredByGartelixPic
			// 
			this.mPoweredByGartelixPic.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.mPoweredByGartelixPic, "mPoweredByGartelixPic");
			this.mPoweredByGartelixPic.Name = "mPoweredByGartelixPic";
			this.mPoweredByGartelixPic.TabStop = false;
			// 
			// mServer
			// 
			resources.ApplyResources(this.mServer, "mServer");
			this.mServer.Name = "mServer";
			// 
			// AboutBox
			// 
			this.AcceptButton = this.mOKBtn;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.CancelButton = this.mOKBtn;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.mServer);
			this.Controls.Add(this.mPoweredByGartelixPic);
			this.Controls.Add(this.mVersion);
			this.Controls.Add(this.mCopyright);
			this.Controls.Add(this.mProductName);
			this.Controls.Add(this.mOKBtn);
			this.Controls.Add(this.mLogoPic);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutBox";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mPoweredByGartelixPic)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>Construct an About box for ElvaRo</summary>
		public AboutBox() {
			// This must run before InitializeComponent so that ApplyResources picks this culture.
			Thread.CurrentThread.CurrentUICulture = new CultureInfo(ConfigurationManager.AppSettings["CurrentUICulture"]);
			InitializeComponent();
			DoBranding();
			mVersion.Text = string.Format(resourcesFormStrings.GetString("AboutMessageVersion.Text"), VersionInfo.GetBuildVersion());
			mServer.Visible = false;
			// The label stays hidden either way; its text comes from the settings manager, or else
			// from the client config, which defaults to empty.
			if (AutoShareSettingsManager.Instance.ServerUrl != string.Empty) {
				mServer.Text = AutoShareSettingsManager.Instance.ServerUrl;
			} else {
				mServer.Text = ConfigManager.Instance.GetSettingStr(Galvilix.Utility.ConfigManager.ConfigFile.Client, "AutoShareSettings", "ServerUrl", "");
			}
		}

		/// <summary>Handles branding</summary>
		private void DoBranding() {
			Branding branding = Galvilix.Utility.Branding.Instance;
			branding.SetWindowName(this, Branding.NameType.PRODUCT_NAME);
			branding.SetWindowIcon(this);

			// Text colours are applied only when a branded background was set.
			if (branding.SetWindowBackground(this)) {
				branding.SetRegularTextColor(mProductName);
				branding.SetRegularTextColor(mCopyright);
				branding.SetRegularTextColor(mVersion);
			}

			branding.SetImage(mLogoPic, Branding.ImageType.LOGO_SPLASH);
			branding.SetImage(mPoweredByGartelixPic, Branding.ImageType.POWERED_BY_GARTELIX);

			// Assigning Text after SetWindowName means this name is the caption the window ends
			// with.
			Text = mProductName.Text = branding.GetName(Branding.NameType.PRODUCT_NAME);
			mCopyright.Text = branding.GetName(Branding.NameType.COPYRIGHT_NOTICE);
		}
	}
}
