/*
 * Shows a borderless dialog that collects a six-part product key, an email address and three
 * option checkboxes. The OK handler joins the six key boxes with dashes and validates the result
 * against the publisher key, first as typed and then upper-cased. On success it copies the inputs
 * into fields behind the read-only properties and sets DialogResult to OK. On failure it shows an
 * error and sets a flag that Register_Closing uses to cancel one close. Branding runs after
 * InitializeComponent, and a left mouse-down on the background, header picture or title label
 * drags the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Globalization;
using System.Threading;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;
using Galvilix.Utility;
using NameType = Galvilix.Utility.Branding.NameType;
using IconType = Galvilix.Utility.Branding.IconType;
using TextType = Galvilix.Utility.Branding.TextType;
using ColorType = Galvilix.Utility.Branding.ColorType;

namespace Gartelix.Client.Gallery
{
	/// <summary>
	/// Summary description for RegisterEmailFormEx.
	/// </summary>
	public class RegisterEmailFormEx : System.Windows.Forms.Form
	{
	    private String mProductName;
	
		private String mCompanyName;
	    private System.Windows.Forms.TextBox mSerialTextBox1;
	    private System.Windows.Forms.TextBox mSerialTextBox2;
	    private System.Windows.Forms.TextBox mSerialTextBox3;
	    private System.Windows.Forms.TextBox mSerialTextBox4;
	    private System.Windows.Forms.TextBox mSerialTextBox6;
	    private System.Windows.Forms.TextBox mSerialTextBox5;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Supplies the localized message-box strings and the AutoSync icon, resolved under the UI
		/// culture the constructor sets.
		/// </summary>
		private System.Resources.ResourceManager resourcesFormStrings = new System.Resources.ResourceManager("Gartelix.Client.Gallery.Resource", System.Reflection.Assembly.GetExecutingAssembly());

		private System.Windows.Forms.Label mEmailAddrLabel;
		private System.Windows.Forms.CheckBox mUpdate;
		private System.Windows.Forms.CheckBox mBusinessUse;
		private System.Windows.Forms.TextBox mEmailAddr;
		private System.Windows.Forms.CheckBox mPersonalUse;
		private NameType mNameType = NameType.Product;
        private bool mPersonalUseChecked = false;
        private bool mBusinessUseChecked = false;
        /// <summary>
        /// One-shot flag: a failed OK sets it, and Register_Closing cancels the next close and then
        /// clears it.
        /// </summary>
        private bool mCancelClosing = false;
		private String mPublisherKey = String.Empty;
        private string mSerialNumber = String.Empty;
        private string mEmail = String.Empty;
        /// <summary>
        /// Starts true to match the checkbox's designer default, and keeps that value if OK never
        /// succeeds.
        /// </summary>
        private bool mUpdateChecked = true;
	    private Panel panel2;
	    private SpecialButton mCancelButton1;
	    private SpecialButton mCancelButton;
	    private SpecialButton mOKButton;
	    private Panel panel1;
	    private EmbosedLabel embosedLabel4;
	    private EmbosedLabel embosedLabel3;
	    private EmbosedLabel embosedLabel2;
	    private EmbosedLabel embosedLabel1;
	    private PictureBox pictureBox1;
	    private EmbosedLabel embosedLabel5;

        // Public get properties
	    public string SerialNumber
	    {
            get
            {
                // Assigned on every OK click, even when validation fails, so only a DialogResult
                // of OK means it holds a validated key.
                return mSerialNumber;
            }
	    }

	    public string Email
	    {
            get
            {
                // The email box text, untrimmed, copied only after the key validates.
                return mEmail;
            }
	    }

	    public bool UpdateChecked
	    {
            get
            {
                return mUpdateChecked;
            }
	    }

        public bool PersonalUseChecked
        {
            get
            {
                return mPersonalUseChecked;
            }
        }

        public bool BusinessUseChecked
        {
            get
            {
                return mBusinessUseChecked;
            }
        }

		// Has to initialize components BEFORE getting user settings.
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterEmailFormEx));
		    this.mSerialTextBox1 = new System.Windows.Forms.TextBox();
		    this.mSerialTextBox2 = new System.Windows.Forms.TextBox();
		    this.mSerialTextBox3 = new System.Windows.Forms.TextBox();
		    this.mSerialTextBox4 = new System.Windows.Forms.TextBox();
		    this.mSerialTextBox6 = new System.Windows.Forms.TextBox();
		    this.mSerialTextBox5 = new System.Windows.Forms.TextBox();
		    this.mEmailAddrLabel = new System.Windows.Forms.Label();
		    this.mUpdate = new System.Windows.Forms.CheckBox();
		    this.mBusinessUse = new System.Windows.Forms.CheckBox();
		    this.mEmailAddr = new System.Windows.Forms.TextBox();
		    this.mPersonalUse = new System.Windows.Forms.CheckBox();
		    this.panel2 = new System.Windows.Forms.Panel();
		    this.mOKButton = new SpecialButton(this.components);
		    this.mCancelButton1 = new SpecialButton(this.components);
		    this.mCancelButton = new SpecialButton(this.components);
		    this.panel1 = new System.Windows.Forms.Panel();
		    this.pictureBox1 = new System.Windows.Forms.PictureBox();
		    this.embosedLabel5 = new EmbosedLabel();
		    this.embosedLabel4 = new EmbosedLabel();
		    this.embosedLabel3 = new EmbosedLabel();
		    this.embosedLabel2 = new EmbosedLabel();
		    this.embosedLabel1 = new EmbosedLabel();
		    this.panel2.SuspendLayout();
		    this.panel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
		    this.SuspendLayout();
		    // 
		    // mSerialTextBox1
		    // 
		    resources.ApplyResources(this.mSerialTextBox1, "mSerialTextBox1");
		    this.mSerialTextBox1.Name = "mSerialTextBox1";
		    this.mSerialTextBox1.TextChanged += new System.EventHandler(this.mSerialTextBox_TextChanged);
		    // 
		    // mSerialTextBox2
		    // 
		    resources.ApplyResources(this.mSerialTextBox2, "mSerialTextBox2");
		    this.mSerialTextBox2.Name = "mSerialTextBox2";
		    this.mSerialTextBox2.TextChanged += new System.EventHandler(this.mSerialTextBox_TextChanged);
		    // 
		    // mSerialTextBox3
		    // 
		    resources.ApplyResources(this.mSerialTextBox3, "mSerialTextBox3");
		    this.mSerialTextBox3.Name = "mSerialTextBox3";
		    this.mSerialTextBox3.TextChanged += new System.EventHandler(this.mSerialTextBox_TextChanged);
		    // 
		    // mSerialTextBox4
		    // 
		    resources.ApplyResources(this.mSerialTextBox4, "mSerialTextBox4");
		    this.mSerialTextBox4.Name = "mSerialTextBox4";
		    this.mSerialTextBox4.TextChanged += new System.EventHandler(this.mSerialTextBox_TextChanged);
		    // 
		    // mSerialTextBox6
		    // 
		    resources.ApplyResources(this.mSerialTextBox6, "mSerialTextBox6");
		    this.mSerialTextBox6.Name = "mSerialTextBox6";
		    this.mSerialTextBox6.TextChanged += new System.EventHandler(this.mSerialTextBox_TextChanged);
		    // 
		    // mSerialTextBox5
		    // 
		    resources.ApplyResources(this.mSerialTextBox5, "mSerialTextBox5");
		    this.mSerialTextBox5.Name = "mSerialTextBox5";
		    this.mSerialTextBox5.TextChanged += new System.EventHandler(this.mSerialTextBox_TextChanged);
		    // 
		    // mEmailAddrLabel
		    // 
		    this.mEmailAddrLabel.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.mEmailAddrLabel, "mEmailAddrLabel");
		    this.mEmailAddrLabel.Name = "mEmailAddrLabel";
		    // 
		    // mUpdate
		    // 
		    resources.ApplyResources(this.mUpdate, "mUpdate");
		    this.mUpdate.BackColor = System.Drawing.Color.Transparent;
		    this.mUpdate.Checked = true;
		    this.mUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.mUpdate.Name = "mUpdate";
		    this.mUpdate.UseVisualStyleBackColor = false;
		    // 
		    // mBusinessUse
		    // 
		    this.mBusinessUse.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.mBusinessUse, "mBusinessUse");
		    this.mBusinessUse.Name = "mBusinessUse";
		    this.mBusinessUse.UseVisualStyleBackColor = false;
		    // 
		    // mEmailAddr
		    // 
		    resources.ApplyResources(this.mEmailAddr, "mEmailAddr");
		    this.mEmailAddr.Name = "mEmailAddr";
		    // 
		    // mPersonalUse
		    // 
		    this.mPersonalUse.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.mPersonalUse, "mPersonalUse");
		    this.mPersonalUse.Name = "mPersonalUse";
		    this.mPersonalUse.UseVisualStyleBackColor = false;
		    // 
		    // panel2
		    // 
		    this.panel2.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_bottom;
		    this.panel2.Controls.Add(this.mOKButton);
		    this.panel2.Controls.Add(this.mCancelButton1);
		    this.panel2.Controls.Add(this.mCancelButton);
		    resources.ApplyResources(this.panel2, "panel2");
		    this.panel2.Name = "panel2";
		    this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
		    // 
		    // mOKButton
		    // 
		    this.mOKButton.ActiveControl = null;
		    this.mOKButton.BackColor = System.Drawing.Color.Transparent;
		    this.mOKButton.ButtonState = SpecialButtonState.Normal;
		    this.mOKButton.CheckState = false;
		    this.mOKButton.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.mOKButton.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
		    this.mOKButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("mOKButton.DisabledImage")));
		    resources.ApplyResources(this.mOKButton, "mOKButton");
		    this.mOKButton.ForeColor = System.Drawing.Color.White;
		    this.mOKButton.HoverImage = ((System.Drawing.Image)(resources.GetObject("mOKButton.HoverImage")));
		    this.mOKButton.LabelText = "OK";
		    this.mOKButton.Name = "mOKButton";
		    this.mOKButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("mOKButton.NormalImage")));
		    this.mOKButton.SelectedImage = ((System.Drawing.Image)(resources.GetObject("mOKButton.SelectedImage")));
		    this.mOKButton.Click += new System.EventHandler(this.mOKButton_Click);
		    // 
		    // mCancelButton1
		    // 
		    this.mCancelButton1.ActiveControl = null;
		    this.mCancelButton1.BackColor = System.Drawing.Color.Transparent;
		    this.mCancelButton1.ButtonState = SpecialButtonState.Normal;
		    this.mCancelButton1.CheckState = false;
		    this.mCancelButton1.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.mCancelButton1.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
		    this.mCancelButton1.DisabledImage = null;
		    this.mCancelButton1.ForeColor = System.Drawing.Color.White;
		    this.mCancelButton1.HoverImage = null;
		    this.mCancelButton1.LabelText = "OK";
		    resources.ApplyResources(this.mCancelButton1, "mCancelButton1");
		    this.mCancelButton1.Name = "mCancelButton1";
		    this.mCancelButton1.NormalImage = null;
		    this.mCancelButton1.SelectedImage = null;
		    // 
		    // mCancelButton
		    // 
		    this.mCancelButton.ActiveControl = null;
		    this.mCancelButton.BackColor = System.Drawing.Color.Transparent;
		    this.mCancelButton.ButtonState = SpecialButtonState.Normal;
		    this.mCancelButton.CheckState = false;
		    this.mCancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.mCancelButton.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
		    this.mCancelButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("mCancelButton.DisabledImage")));
		    resources.ApplyResources(this.mCancelButton, "mCancelButton");
		    this.mCancelButton.ForeColor = System.Drawing.Color.White;
		    this.mCancelButton.HoverImage = ((System.Drawing.Image)(resources.GetObject("mCancelButton.HoverImage")));
		    this.mCancelButton.LabelText = "Cancel";
		    this.mCancelButton.Name = "mCancelButton";
		    this.mCancelButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("mCancelButton.NormalImage")));
		    this.mCancelButton.SelectedImage = ((System.Drawing.Image)(resources.GetObject("mCancelButton.SelectedImage")));
		    this.mCancelButton.Click += new System.EventHandler(this.mCancelButton_Click);
		    // 
		    // panel1
		    // 
		    this.panel1.BackColor = System.Drawing.Color.Transparent;
		    this.panel1.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_top;
		    resources.ApplyResources(this.panel1, "panel1");
		    this.panel1.Controls.Add(this.pictureBox1);
		    this.panel1.Controls.Add(this.embosedLabel5);
		    this.panel1.Name = "panel1";
		    // 
		    // pictureBox1
		    // 
		    this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
		    this.pictureBox1.Image = global::Gartelix.Client.Gallery.Resource.gartelix_share_logo;
		    resources.ApplyResources(this.pictureBox1, "pictureBox1");
		    this.pictureBox1.Name = "pictureBox1";
		    this.pictureBox1.TabStop = false;
		    this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
		    // 
		    // embosedLabel5
		    // 
		    this.embosedLabel5.AlignmentHorizantal = System.Drawing.StringAlignment.Center;
		    this.embosedLabel5.AlignmentMode = TextAlignMode.Rectangle;
		    this.embosedLabel5.AlignmentVertical = System.Drawing.StringAlignment.Center;
		    this.embosedLabel5.AutoHeight = 19;
		    this.embosedLabel5.AutoScrollParent = false;
		    this.embosedLabel5.AutoWidth = false;
		    this.embosedLabel5.BackColor = System.Drawing.Color.Transparent;
		    resources.ApplyResources(this.embosedLabel5, "embosedLabel5");
		    this.embosedLabel5.EnableHyphen = false;
		    this.embosedLabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
		    this.embosedLabel5.FormatText = "";
		    this.embosedLabel5.IsField = false;
		    this.embosedLabel5.LabelText = "Enter Product Key";
		    this.embosedLabel5.LineColor1 = System.Drawing.Color.White;
		    this.embosedLabel5.LineColor2 = System.Drawing.Color.Black;
		    this.embosedLabel5.LinePosition = new System.Drawing.Point(0, 0);
		    this.embosedLabel5.LineThickness = 1;
		    this.embosedLabel5.Name = "embosedLabel5";
		    this.embosedLabel5.ShadowColor = System.Drawing.Color.White;
		    this.embosedLabel5.ShadowLeft = 1;
		    this.embosedLabel5.ShadowTop = 1;
		    this.embosedLabel5.ShowLine = false;
		    this.embosedLabel5.ShowShadow = true;
		    this.embosedLabel5.Tag = "off";
		    this.embosedLabel5.TextLeft = 0;
		    this.embosedLabel5.TextLeftOnRectangle = 1;
		    this.embosedLabel5.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
		    this.embosedLabel5.TextTop = 0;
		    this.embosedLabel5.TrimType = System.Drawing.StringTrimming.Character;
		    this.embosedLabel5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
		    // 
		    // embosedLabel4
		    // 
		    this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
		    this.embosedLabel4.AlignmentMode = TextAlignMode.Rectangle;
		    this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
		    this.embosedLabel4.AutoHeight = 14;
		    this.embosedLabel4.AutoScrollParent = false;
		    this.embosedLabel4.AutoWidth = false;
		    this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
		    this.embosedLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
		    this.embosedLabel4.EnableHyphen = false;
		    resources.ApplyResources(this.embosedLabel4, "embosedLabel4");
		    this.embosedLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(174)))), ((int)(((byte)(218)))));
		    this.embosedLabel4.FormatText = "";
		    this.embosedLabel4.IsField = false;
		    this.embosedLabel4.LabelText = "Customer Privacy Policy";
		    this.embosedLabel4.LineColor1 = System.Drawing.Color.White;
		    this.embosedLabel4.LineColor2 = System.Drawing.Color.Black;
		    this.embosedLabel4.LinePosition = new System.Drawing.Point(0, 0);
		    this.embosedLabel4.LineThickness = 1;
		    this.embosedLabel4.Name = "embosedLabel4";
		    this.embosedLabel4.ShadowColor = System.Drawing.Color.Black;
		    this.embosedLabel4.ShadowLeft = 1;
		    this.embosedLabel4.ShadowTop = 1;
		    this.embosedLabel4.ShowLine = false;
		    this.embosedLabel4.ShowShadow = true;
		    this.embosedLabel4.Tag = "off";
		    this.embosedLabel4.TextLeft = 0;
		    this.embosedLabel4.TextLeftOnRectangle = 1;
		    this.embosedLabel4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
		    this.embosedLabel4.TextTop = 0;
		    this.embosedLabel4.TrimType = System.Drawing.StringTrimming.Character;
		    this.embosedLabel4.Click += new System.EventHandler(this.embosedLabel4_Click);
		    // 
		    // embosedLabel3
		    // 
		    this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
		    this.embosedLabel3.AlignmentMode = TextAlignMode.Rectangle;
		    this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
		    this.embosedLabel3.AutoHeight = 14;
		    this.embosedLabel3.AutoScrollParent = false;
		    this.embosedLabel3.AutoWidth = false;
		    this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
		    this.embosedLabel3.EnableHyphen = false;
		    resources.ApplyResources(this.embosedLabel3, "embosedLabel3");
		    this.embosedLabel3.ForeColor = System.Drawing.Color.DimGray;
		    this.embosedLabel3.FormatText = "";
		    this.embosedLabel3.IsField = false;
		    this.embosedLabel3.LabelText = "(Note:  The product key contains the numbers \"1\" and \"0,\" but not the letters \"O\" " +
		        "or \"I.\")";
		    this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
		    this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
		    this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
		    this.embosedLabel3.LineThickness = 1;
		    this.embosedLabel3.Name = "embosedLabel3";
		    this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
		    this.embosedLabel3.ShadowLeft = 1;
		    this.embosedLabel3.ShadowTop = 1;
		    this.embosedLabel3.ShowLine = false;
		    this.embosedLabel3.ShowShadow = true;
		    this.embosedLabel3.Tag = "off";
		    this.embosedLabel3.TextLeft = 0;
		    this.embosedLabel3.TextLeftOnRectangle = 1;
		    this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
		    this.embosedLabel3.TextTop = 0;
		    this.embosedLabel3.TrimType = System.Drawing.StringTrimming.Character;
		    // 
		    // embosedLabel2
		    // 
		    this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
		    this.embosedLabel2.AlignmentMode = TextAlignMode.Rectangle;
		    this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
		    this.embosedLabel2.AutoHeight = 16;
		    this.embosedLabel2.AutoScrollParent = false;
		    this.embosedLabel2.AutoWidth = false;
		    this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
		    this.embosedLabel2.EnableHyphen = false;
		    resources.ApplyResources(this.embosedLabel2, "embosedLabel2");
		    this.embosedLabel2.ForeColor = System.Drawing.Color.Gray;
		    this.embosedLabel2.FormatText = "";
		    this.embosedLabel2.IsField = false;
		    this.embosedLabel2.LabelText = "Enter product key to register Gartelix Share:";
		    this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
		    this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
		    this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
		    this.embosedLabel2.LineThickness = 1;
		    this.embosedLabel2.Name = "embosedLabel2";
		    this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
		    this.embosedLabel2.ShadowLeft = 1;
		    this.embosedLabel2.ShadowTop = 1;
		    this.embosedLabel2.ShowLine = false;
		    this.embosedLabel2.ShowShadow = true;
		    this.embosedLabel2.Tag = "off";
		    this.embosedLabel2.TextLeft = 0;
		    this.embosedLabel2.TextLeftOnRectangle = 1;
		    this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
		    this.embosedLabel2.TextTop = 0;
		    this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
		    // 
		    // embosedLabel1
		    // 
		    this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
		    this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
		    this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
		    this.embosedLabel1.AutoHeight = 35;
		    this.embosedLabel1.AutoScrollParent = false;
		    this.embosedLabel1.AutoWidth = false;
		    this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
		    this.embosedLabel1.EnableHyphen = false;
		    resources.ApplyResources(this.embosedLabel1, "embosedLabel1");
		    this.embosedLabel1.ForeColor = System.Drawing.Color.DarkGray;
		    this.embosedLabel1.FormatText = "";
		    this.embosedLabel1.IsField = false;
		    this.embosedLabel1.LabelText = "If you already have a Gartelix Share product key, enter it below.  Otherwise, click " +
		        "cancel then click \"Upgrade to Premium\" instead.";
		    this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
		    this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
		    this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
		    this.embosedLabel1.LineThickness = 1;
		    this.embosedLabel1.Name = "embosedLabel1";
		    this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
		    this.embosedLabel1.ShadowLeft = 1;
		    this.embosedLabel1.ShadowTop = 1;
		    this.embosedLabel1.ShowLine = false;
		    this.embosedLabel1.ShowShadow = true;
		    this.embosedLabel1.Tag = "off";
		    this.embosedLabel1.TextLeft = 0;
		    this.embosedLabel1.TextLeftOnRectangle = 1;
		    this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
		    this.embosedLabel1.TextTop = 0;
		    this.embosedLabel1.TrimType = System.Drawing.StringTrimming.None;
		    // 
		    // RegisterEmailFormEx
		    // 
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
		    this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
		    resources.ApplyResources(this, "$this");
		    this.Controls.Add(this.embosedLabel4);
		    this.Controls.Add(this.embosedLabel3);
		    this.Controls.Add(this.embosedLabel2);
		    this.Controls.Add(this.embosedLabel1);
		    this.Controls.Add(this.panel2);
		    this.Controls.Add(this.panel1);
		    this.Controls.Add(this.mSerialTextBox6);
		    this.Controls.Add(this.mSerialTextBox5);
		    this.Controls.Add(this.mSerialTextBox4);
		    this.Controls.Add(this.mSerialTextBox3);
		    this.Controls.Add(this.mSerialTextBox1);
		    this.Controls.Add(this.mSerialTextBox2);
		    this.Controls.Add(this.mUpdate);
		    this.Controls.Add(this.mEmailAddr);
		    this.Controls.Add(this.mBusinessUse);
		    this.Controls.Add(this.mPersonalUse);
		    this.Controls.Add(this.mEmailAddrLabel);
		    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		    this.MaximizeBox = false;
		    this.MinimizeBox = false;
		    this.Name = "RegisterEmailFormEx";
		    this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
		    this.Closing += new System.ComponentModel.CancelEventHandler(this.Register_Closing);
		    this.panel2.ResumeLayout(false);
		    this.panel1.ResumeLayout(false);
		    this.panel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
		    this.ResumeLayout(false);
		    this.PerformLayout();
		}

        public RegisterEmailFormEx( string publisherKey )
		{
            // The culture must be set before InitializeComponent so that ApplyResources loads
            // localized layout and text; new CultureInfo throws if the setting is missing.
            Thread.CurrentThread.CurrentUICulture =
                new CultureInfo( ConfigurationManager.AppSettings[ "CurrentUICulture" ] );
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Fixed to AutoSync, so DoBranding takes the default-icon branch, because only
            // AutoUpdate loads the resource icon.
            mNameType = NameType.AutoSync;
            DoBranding();
            mPublisherKey = publisherKey;
		}

		public RegisterEmailFormEx( string publisherKey, NameType nType )
		{
			Thread.CurrentThread.CurrentUICulture = 
				new CultureInfo( ConfigurationManager.AppSettings[ "CurrentUICulture" ] );
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			// The caller's name type selects both the product name and the icon branch in
			// DoBranding.
			mNameType = nType;
			DoBranding();
			mPublisherKey = publisherKey;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container also disposes the SpecialButtons that were constructed with it.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			
			// Exceptions from base disposal are logged and swallowed.
			try
			{
				base.Dispose(disposing); 
			}
			catch(Exception e)
			{
				DBG.ERROR( e.ToString() );
			}
		}

		#region Private methods

		#region Branding
		/// <summary>
		/// Needs the controls to exist already, and must run only once, because mUpdate.Text is
		/// used as a format string whose {0} becomes the company name.
		/// </summary>
		private void DoBranding()
		{
			Branding cBrand = Galvilix.Utility.Branding.Instance;
            if( mNameType == NameType.AutoUpdate )
            {
                System.Drawing.Icon cIcon = (System.Drawing.Icon) this.resourcesFormStrings.GetObject("AutoSyncIcon.Image");
                cBrand.SetWindowIcon( this, IconType.EvnoNia, cIcon );

                Bitmap cBitmap = (Bitmap) this.resourcesFormStrings.GetObject("AutoSync48.Image");
            }
            else
            {
                cBrand.SetWindowIcon( this );
            }

			bool bTrue = cBrand.SetWindowBackground( this );
            // The label and checkbox text colors change only when the brand background was
            // applied.
            if( bTrue )
            {
				cBrand.SetRegularTextColor( this.mEmailAddrLabel );
                cBrand.SetRegularTextColor(this.mPersonalUse);
                cBrand.SetRegularTextColor(this.mBusinessUse);
                cBrand.SetRegularTextColor(this.mUpdate);
            }

			mProductName = cBrand.GetName( mNameType );

			string s = cBrand.GetValue( TextType.ProductAutoUpdateSetPrivacyPolicyLink );

			mCompanyName = cBrand.GetName( NameType.Company );
			mUpdate.Text = string.Format( mUpdate.Text, mCompanyName );

			Color nLinkColor = cBrand.GetColor( ColorType.Hyperlink );
		}
		#endregion

		#region Event handlers
		private void mOKButton_Click(object sender, System.EventArgs e)
		{
            // Check if product key accurate
            string sProdKey = String.Empty;

			this.mSerialNumber = this.ConstructSerialNumberFromInput();
			if (this.mSerialNumber.Length > 0)
			{
				// The first attempt uses the key exactly as typed.
				if (Galvilix.Utility.eSellerateWebHelper.ValidateSerialNumber(mSerialNumber, string.Empty, string.Empty, this.mPublisherKey))
				{
					sProdKey = this.mSerialNumber;
				}

				// The upper-cased retry runs only after the first attempt fails; the upper-cased
				// form stays in mSerialNumber whether or not it validates.
				if (sProdKey == string.Empty)
				{
					this.mSerialNumber = this.mSerialNumber.ToUpper();
					if (Galvilix.Utility.eSellerateWebHelper.ValidateSerialNumber(mSerialNumber, string.Empty, string.Empty, this.mPublisherKey))
					{
						sProdKey = this.mSerialNumber;
					}
				}
			}


			if (sProdKey == null || sProdKey.Trim().Length == 0 )
			{
				DBG.ERROR( "RegisterEmailFormEx - Invalid product key entered" );
			    MessageBoxEx.ShowDialog( this,
                	resourcesFormStrings.GetString("MessageBoxInvalidSerialNoCaption.Text"), string.Empty, 
                	resourcesFormStrings.GetString("MessageBoxInvalidSerialNo.Text"), 
			        MessageBoxDefaultButton.Button1,
			        MessageBoxButtons.OK, MessageBoxIcon.Stop,
			        new Size( 450, 150 ) );
			    // If a close follows this click, the flag cancels it so the dialog stays open;
			    // focus then returns to the first box with its text selected.
			    this.mCancelClosing = true;
			    this.mSerialTextBox1.Focus();
			    this.mSerialTextBox1.SelectAll();
			    return;
			}

		    // The inputs are copied before DialogResult is set, because setting it closes the
		    // modal form and the caller reads the properties afterwards.
		    this.mEmail = this.mEmailAddr.Text;
		    this.mUpdateChecked = mUpdate.Checked;
            this.mPersonalUseChecked = mPersonalUse.Checked;
		    this.mBusinessUseChecked = mBusinessUse.Checked;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

        private void Register_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if( this.mCancelClosing )
            {
                e.Cancel = true;
                this.mCancelClosing = false;
            }
        }

		private void mSerialTextBox_TextChanged(object sender, System.EventArgs e)
		{
		    // OK is enabled as soon as any of the six boxes holds at least one character.
		    int i = mSerialTextBox1.Text.Length +
		            mSerialTextBox2.Text.Length +
		            mSerialTextBox3.Text.Length +
		            mSerialTextBox4.Text.Length +
		            mSerialTextBox5.Text.Length +
		            mSerialTextBox6.Text.Length;
            if( i >= 1 )
            {
                mOKButton.Enabled = true;
            }
            else
            {
                mOKButton.Enabled = false;
            }

			TextBox cTextBox = ( TextBox ) sender;
			// When a box reaches its MaxLength, which comes from the resources, focus moves
			// forward along the tab order and wraps around.
			if (cTextBox.Text.Length == cTextBox.MaxLength)
			{
				SelectNextControl(cTextBox, true, true, true, true);
			}
		}

        private void mPrivacyLink_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            Galvilix.Utility.Landing.DoRedirectLanding( Galvilix.Utility.Landing.PageType.PrivacyPolicy );
        }

		#endregion

        private string ConstructSerialNumberFromInput()
        {
            StringBuilder sb = new StringBuilder();
            string delimiter = "-";
            // Example: boxes AB, CD, EF, GH, IJ, KL give AB-CD-EF-GH-IJ-KL; with all boxes empty
            // the result is five dashes, never an empty string.
            sb.AppendFormat("{0}{5}{1}{5}{2}{5}{3}{5}{4}{5}{6}",
                mSerialTextBox1.Text, 
                mSerialTextBox2.Text,
                mSerialTextBox3.Text,
                mSerialTextBox4.Text,
                mSerialTextBox5.Text,
                delimiter,
                mSerialTextBox6.Text);
            return sb.ToString();
        }
        #region Email Address validation methods
        private bool isValidEmail(String sEmail)
        {
            bool bValid = false;
            sEmail = sEmail.Trim();
            string strRegex = 
                @"^([a-zA-Z0-9_\-\.]+)@((\[[0-9]{1,3}" +
                @"\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([a-zA-Z0-9\-]+\" +
                @".)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$";
            Regex reg = new Regex(strRegex);
            if (reg.IsMatch(sEmail))
            {
                bValid = true;
            }
            return bValid;
        }
        #endregion

		private void embosedLabel4_Click(object sender, EventArgs e)
		{
			Landing.DoRedirectLanding(Landing.PageType.PrivacyPolicy);
		}

		private void mCancelButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#region Move Window methods

		/// <summary>
		/// Releasing capture and sending a caption-area left-button-down hands the drag to Windows,
		/// which moves the borderless form.
		/// </summary>
		private void MoveWindow()
		{
			Win32Util.ReleaseCapture();
			Win32Util.SendMessage(Handle, Win32Util.WM_NCLBUTTONDOWN, Win32Util.HTCAPTION, 0);
		}


		private void Control_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				this.MoveWindow();
			}
		}
		#endregion
		#endregion

		}
		
}
