/*
 * Shows a borderless About dialog. The constructor first sets the UI culture from the app
 * settings, then builds the controls and applies branding (window name, icon, background, logo
 * images, text colours). It then fills in the version text it was given and the server address.
 * The OK button, the Escape key and the left-button drag handlers on the title, logo and panels
 * are the only interactions. Both the OK button and Escape close the form with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Galvilix.Utility;


namespace Gartelix.Client.Gallery
{
    public class AboutBoxEx : Office2007Form
    {
        #region Constructors
        public AboutBoxEx( string versionText )
        {
            // This runs before InitializeComponent so that ApplyResources there picks resources
            // for this culture. If the "CurrentUICulture" key is missing, null reaches the
            // CultureInfo constructor, which throws.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(System.Configuration.ConfigurationManager.AppSettings["CurrentUICulture"]);
            // Required designer support. 
            InitializeComponent();
            DoBranding();

            // Set any version info.
            mVersion.Text = versionText;

            // Server
            mServer.Visible = false;
            // The label is hidden, but its text is still set. The live settings value wins, and
            // the client config entry is read only when that value equals string.Empty. The config
            // read itself falls back to string.Empty.
            if (AutoShareSettingsManager.Instance.ServerUrl != string.Empty)
                mServer.Text = AutoShareSettingsManager.Instance.ServerUrl;
            else
                mServer.Text = Galvilix.Utility.ConfigManager.Instance.GetSettingStr(
                    ConfigManager.ConfigFile.Client, "AutoShareSettings", "ServerUrl", string.Empty);
        }
        #endregion

        #region Non-Override/protected/override-protected Methods
        /// <summary>
        /// Frees the designer container, which holds btnOK because it was built with
        /// this.components, and then lets the base form dispose the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void DoBranding()
        {
            Branding b = Branding.Instance;
            b.SetWindowName( this, Galvilix.Utility.Branding.NameType.AUTO_SHARE_NAME );
            b.SetWindowIcon( this );
            // The designer paints these labels white. When a branded background is applied, they
            // are switched to the branding's regular text colour so they stay readable. mServer is
            // not recoloured.
            bool branded = b.SetWindowBackground( this );  // Branded generally means not plain black
            if( branded )
            {
                // On certain backgrounds, we need to change some fonts to be black instead of white
                b.SetRegularTextColor( mProductName );
                b.SetRegularTextColor( mCopyright );
                b.SetRegularTextColor( mVersion );
            }
            b.SetImage( mLogoPic, Branding.ImageType.LOGO_OUTLOOK_JOIN_32 );
            b.SetImage( mPoweredByGartelixPic, Branding.ImageType.POWERED_BY_GARTELIX );

            // The window caption and the product-name label both get the same branded name.
            this.Text /* same as mProductName.Text */ = mProductName.Text = b.GetName( Branding.NameType.AUTO_SHARE_NAME );
            mCopyright.Text = b.GetName( Branding.NameType.COPYRIGHT );
        }
        #endregion
        #region Event Handlers
        #region component events
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close lets a ShowDialog caller read OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        #endregion

        #region private methods
        private void MoveWindow()
        {
            // Called from each left-button press on the title, logo and panels of this border-less
            // form. It releases the capture held by the pressed control, then sends the message to
            // the form's own handle.
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, 0xa1, 0x2, 0);
        }
        #endregion

        #region window Form move handle
        private void embosedLabel1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        private void panel2_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        private void panel3_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }
        #endregion

        #region keyboard event
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // This acts only when the message id is 0x100 and the key is Escape, closing with OK
            // like the button. The base handler still runs afterwards, and its result is returned
            // either way.
            if (msg.Msg == 0x100 && keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion
        #endregion
        #region Fields
        /// <summary>
        /// A resource manager over the named FormStrings resources in the executing assembly. It is
        /// created when the form is constructed.
        /// </summary>
        private System.Resources.ResourceManager resourcesFormStrings = new System.Resources.ResourceManager("Gartelix.Client.AutoShare.FormStrings", System.Reflection.Assembly.GetExecutingAssembly());
        private Panel panel1;
        private Panel panel2;
        private Panel panel3;
        private Label mServer;
        private PictureBox mPoweredByGartelixPic;
        private Label mVersion;
        private Label mCopyright;
        private Label mProductName;
        private PictureBox mLogoPic;
        private PictureBox pictureBox1;
        private EmbosedLabel embosedLabel1;
        private SpecialButton btnOK;
        private IContainer components;
        private Panel panelLeftBorder;
        private Panel panelRighttBorder;
        #endregion
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutBoxEx));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnOK = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.mServer = new System.Windows.Forms.Label();
            this.mPoweredByGartelixPic = new System.Windows.Forms.PictureBox();
            this.mVersion = new System.Windows.Forms.Label();
            this.mCopyright = new System.Windows.Forms.Label();
            this.mProductName = new System.Windows.Forms.Label();
            this.mLogoPic = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPoweredByGartelixPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panelLeftBorder, "panelLeftBorder");
            this.panelLeftBorder.Name = "panelLeftBorder";
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.panelRighttBorder, "panelRighttBorder");
            this.panelRighttBorder.Name = "panelRighttBorder";
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_top;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.embosedLabel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.gartelix_share_logo;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 19;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.embosedLabel1, "embosedLabel1");
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "About";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.White;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 35;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.embosedLabel1_MouseDown);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_bottom;
            this.panel2.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            // 
            // btnOK
            // 
            this.btnOK.ActiveControl = null;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.btnOK.CheckState = false;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnOK.DisabledImage = ((System.Drawing.Image)(resources.GetObject("btnOK.DisabledImage")));
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.HoverImage = ((System.Drawing.Image)(resources.GetObject("btnOK.HoverImage")));
            this.btnOK.LabelText = "OK";
            this.btnOK.Name = "btnOK";
            this.btnOK.NormalImage = ((System.Drawing.Image)(resources.GetObject("btnOK.NormalImage")));
            this.btnOK.SelectedImage = ((System.Drawing.Image)(resources.GetObject("btnOK.SelectedImage")));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.mServer);
            this.panel3.Controls.Add(this.mPoweredByGartelixPic);
            this.panel3.Controls.Add(this.mVersion);
            this.panel3.Controls.Add(this.mCopyright);
            this.panel3.Controls.Add(this.mProductName);
            this.panel3.Controls.Add(this.mLogoPic);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            // 
            // mServer
            // 
            resources.ApplyResources(this.mServer, "mServer");
            this.mServer.ForeColor = System.Drawing.Color.White;
            this.mServer.Name = "mServer";
            // 
            // mPoweredByGartelixPic
            // 
            this.mPoweredByGartelixPic.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mPoweredByGartelixPic, "mPoweredByGartelixPic");
            this.mPoweredByGartelixPic.Name = "mPoweredByGartelixPic";
            this.mPoweredByGartelixPic.TabStop = false;
            // 
            // mVersion
            // 
            resources.ApplyResources(this.mVersion, "mVersion");
            this.mVersion.BackColor = System.Drawing.Color.Transparent;
            this.mVersion.ForeColor = System.Drawing.Color.White;
            this.mVersion.Name = "mVersion";
            // 
            // mCopyright
            // 
            resources.ApplyResources(this.mCopyright, "mCopyright");
            this.mCopyright.BackColor = System.Drawing.Color.Transparent;
            this.mCopyright.ForeColor = System.Drawing.Color.White;
            this.mCopyright.Name = "mCopyright";
            // 
            // mProductName
            // 
            this.mProductName.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.mProductName, "mProductName");
            this.mProductName.ForeColor = System.Drawing.Color.White;
            this.mProductName.Name = "mProductName";
            // 
            // mLogoPic
            // 
            this.mLogoPic.BackColor = System.Drawing.Color.Transparent;
            this.mLogoPic.ErrorImage = null;
            resources.ApplyResources(this.mLogoPic, "mLogoPic");
            this.mLogoPic.Image = global::Gartelix.Client.Gallery.Resource.button_share;
            this.mLogoPic.InitialImage = null;
            this.mLogoPic.Name = "mLogoPic";
            this.mLogoPic.TabStop = false;
            // 
            // AboutBoxEx
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(96)))), ((int)(((byte)(96)))));
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxEx";
            this.ShowInTaskbar = false;
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPoweredByGartelixPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLogoPic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
