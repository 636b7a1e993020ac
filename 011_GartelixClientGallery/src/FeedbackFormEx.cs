/*
 * Shows a borderless feedback dialog that collects a subject, a problem description and an
 * optional email address into an ErrorReport, which is exposed through Report. Both constructors
 * set the UI culture from configuration, build the controls and apply branding, then create the
 * report. The parameterless constructor makes a user-feedback report whose target comes from app
 * settings, while the string constructor makes a crash report. Send validates the email before
 * closing with OK, and Don't Send closes with Cancel. A left-button press on the form, the header
 * panel, the bottom panel, the logo or the title label drags the window.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Permissions;
using System.Text;
using Microsoft.Win32;

using System.Threading;
using System.Configuration;
using System.Globalization;
using System.Resources;



using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
	[PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust")]
	public class FeedbackFormEx : Office2007Form
	{
        #region Member
        /// <summary>
        /// Created by whichever constructor runs; Send and the preview label copy the form's text
        /// fields into it.
        /// </summary>
        private ErrorReport mErrorReport;
        /// <summary>
        /// Filled by DoBranding and used as the format argument for the window title.
        /// </summary>
        private string mProductName;
        private string mCompanyName;
        private TextBox mEmailTextBox;
        private Panel panel1;
        private Label label1;

        private TextBox mSubjectTextBox;
        private Panel panel2;
        private EmbosedLabel embosedLabel1;
        private EmbosedLabel embosedLabel2;
        private TextBoxX mProblemDescriptionTextBox;
        private SpecialButton mDontSendButton;
        private SpecialButton mSendButton;
        private EmbosedLabel embosedLabel3;
        private EmbosedLabel mProductKeyLink;
        private EmbosedLabel embosedLabel4;
        private PictureBox pictureBox1;
        private EmbosedLabel embosedLabel5;
        private System.ComponentModel.IContainer components;
        public Galvilix.Utility.ErrorReport Report
        {
            get
            {
                return this.mErrorReport;
            }
            set
            {
                this.mErrorReport = value;
            }
        }
        #endregion

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FeedbackFormEx));
            LableTextEx lableTextEx1 = new LableTextEx();
            LableTextEx lableTextEx2 = new LableTextEx();
            this.mEmailTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel5 = new EmbosedLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.mSubjectTextBox = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mSendButton = new SpecialButton(this.components);
            this.mDontSendButton = new SpecialButton(this.components);
            this.embosedLabel1 = new EmbosedLabel();
            this.embosedLabel2 = new EmbosedLabel();
            this.mProblemDescriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.embosedLabel3 = new EmbosedLabel();
            this.mProductKeyLink = new EmbosedLabel();
            this.embosedLabel4 = new EmbosedLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mEmailTextBox
            // 
            resources.ApplyResources(this.mEmailTextBox, "mEmailTextBox");
            this.mEmailTextBox.Name = "mEmailTextBox";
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
            this.embosedLabel5.LabelText = "Gartelix Share Feedback";
            this.embosedLabel5.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel5.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel5.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel5.LineThickness = ((short)(1));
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
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // mSubjectTextBox
            // 
            resources.ApplyResources(this.mSubjectTextBox, "mSubjectTextBox");
            this.mSubjectTextBox.Name = "mSubjectTextBox";
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Gartelix.Client.Gallery.Resource.login_bottom;
            this.panel2.Controls.Add(this.mSendButton);
            this.panel2.Controls.Add(this.mDontSendButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            // 
            // mSendButton
            // 
            this.mSendButton.ActiveControl = null;
            this.mSendButton.BackColor = System.Drawing.Color.Transparent;
            this.mSendButton.ButtonState = SpecialButtonState.Normal;
            this.mSendButton.CheckState = false;
            this.mSendButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mSendButton.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.mSendButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("mSendButton.DisabledImage")));
            resources.ApplyResources(this.mSendButton, "mSendButton");
            this.mSendButton.ForeColor = System.Drawing.Color.White;
            this.mSendButton.HoverImage = ((System.Drawing.Image)(resources.GetObject("mSendButton.HoverImage")));
            this.mSendButton.LabelText = "Send";
            this.mSendButton.Name = "mSendButton";
            this.mSendButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("mSendButton.NormalImage")));
            this.mSendButton.SelectedImage = ((System.Drawing.Image)(resources.GetObject("mSendButton.SelectedImage")));
            this.mSendButton.Click += new System.EventHandler(this.mSendButton_Click);
            // 
            // mDontSendButton
            // 
            this.mDontSendButton.ActiveControl = null;
            this.mDontSendButton.BackColor = System.Drawing.Color.Transparent;
            this.mDontSendButton.ButtonState = SpecialButtonState.Normal;
            this.mDontSendButton.CheckState = false;
            this.mDontSendButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mDontSendButton.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.mDontSendButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("mDontSendButton.DisabledImage")));
            resources.ApplyResources(this.mDontSendButton, "mDontSendButton");
            this.mDontSendButton.ForeColor = System.Drawing.Color.White;
            this.mDontSendButton.HoverImage = ((System.Drawing.Image)(resources.GetObject("mDontSendButton.HoverImage")));
            this.mDontSendButton.LabelText = "Don\'t Send";
            this.mDontSendButton.Name = "mDontSendButton";
            this.mDontSendButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("mDontSendButton.NormalImage")));
            this.mDontSendButton.SelectedImage = ((System.Drawing.Image)(resources.GetObject("mDontSendButton.SelectedImage")));
            this.mDontSendButton.Click += new System.EventHandler(this.mDontSendButton_Click);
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
            this.embosedLabel1.EnableHyphen = false;
            resources.ApplyResources(this.embosedLabel1, "embosedLabel1");
            this.embosedLabel1.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Thank you for sending feedback to Gartelix.";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = ((short)(1));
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
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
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
            this.embosedLabel2.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "Subject:";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = ((short)(1));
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
            // mProblemDescriptionTextBox
            // 
            // 
            // 
            // 
            this.mProblemDescriptionTextBox.Border.Class = "TextBoxBorder";
            resources.ApplyResources(this.mProblemDescriptionTextBox, "mProblemDescriptionTextBox");
            this.mProblemDescriptionTextBox.Name = "mProblemDescriptionTextBox";

            this.mProblemDescriptionTextBox.WatermarkFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel3.AutoHeight = 16;
            this.embosedLabel3.AutoScrollParent = false;
            this.embosedLabel3.AutoWidth = false;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.EnableHyphen = false;
            resources.ApplyResources(this.embosedLabel3, "embosedLabel3");
            this.embosedLabel3.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "Email address (optional): ";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel3.LineThickness = ((short)(1));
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
            // mProductKeyLink
            // 
            this.mProductKeyLink.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mProductKeyLink.AlignmentMode = TextAlignMode.Rectangle;
            this.mProductKeyLink.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mProductKeyLink.AutoHeight = 14;
            this.mProductKeyLink.AutoScrollParent = false;
            this.mProductKeyLink.AutoWidth = false;
            this.mProductKeyLink.BackColor = System.Drawing.Color.Transparent;
            this.mProductKeyLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mProductKeyLink.EnableHyphen = false;
            resources.ApplyResources(this.mProductKeyLink, "mProductKeyLink");
            this.mProductKeyLink.ForeColor = System.Drawing.Color.Gray;
            this.mProductKeyLink.FormatText = "";
            this.mProductKeyLink.IsField = false;
            this.mProductKeyLink.LabelText = "In order to help you, we will also collect information about your configuration." +
                " ";
            this.mProductKeyLink.LineColor1 = System.Drawing.Color.White;
            this.mProductKeyLink.LineColor2 = System.Drawing.Color.Black;
            this.mProductKeyLink.LinePosition = new System.Drawing.Point(0, 0);
            this.mProductKeyLink.LineThickness = ((short)(1));
            this.mProductKeyLink.Name = "mProductKeyLink";
            this.mProductKeyLink.ShadowColor = System.Drawing.Color.Black;
            this.mProductKeyLink.ShadowLeft = 1;
            this.mProductKeyLink.ShadowTop = 1;
            this.mProductKeyLink.ShowLine = false;
            this.mProductKeyLink.ShowShadow = true;
            this.mProductKeyLink.Tag = "off";
            this.mProductKeyLink.TextLeft = 0;
            this.mProductKeyLink.TextLeftOnRectangle = 1;
            this.mProductKeyLink.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mProductKeyLink.TextTop = 0;
            this.mProductKeyLink.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel4
            // 
            this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel4.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel4.AutoHeight = 18;
            this.embosedLabel4.AutoScrollParent = false;
            this.embosedLabel4.AutoWidth = false;
            this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.embosedLabel4.EnableHyphen = false;
            resources.ApplyResources(this.embosedLabel4, "embosedLabel4");
            this.embosedLabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(174)))), ((int)(((byte)(218)))));
            this.embosedLabel4.FormatText = "";
            this.embosedLabel4.IsField = false;
            this.embosedLabel4.LabelText = "defult";
            lableTextEx1.LabelText = "To see what this configuration report contains,";
            lableTextEx1.LeftPadding = 0;
            lableTextEx1.Parent = null;
            lableTextEx1.ShadowColor = System.Drawing.Color.Black;
            lableTextEx1.ShowShadow = true;
            lableTextEx1.TextColor = System.Drawing.Color.Gray;
            lableTextEx1.TextFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lableTextEx1.TextTop = 0;
            lableTextEx1.TopPadding = 0;
            lableTextEx2.LabelText = "Click here.";
            lableTextEx2.LeftPadding = 5;
            lableTextEx2.Parent = null;
            lableTextEx2.ShadowColor = System.Drawing.Color.Black;
            lableTextEx2.ShowShadow = true;
            lableTextEx2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(174)))), ((int)(((byte)(218)))));
            lableTextEx2.TextFont = new System.Drawing.Font("Arial", 9F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lableTextEx2.TextTop = 0;
            lableTextEx2.TopPadding = 0;
            this.embosedLabel4.LabelTextList.AddRange(new LableTextEx[] {
            lableTextEx1,
            lableTextEx2});
            this.embosedLabel4.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel4.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel4.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel4.LineThickness = ((short)(1));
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
            // FeedbackFormEx
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.Controls.Add(this.embosedLabel4);
            this.Controls.Add(this.mProductKeyLink);
            this.Controls.Add(this.embosedLabel3);
            this.Controls.Add(this.mProblemDescriptionTextBox);
            this.Controls.Add(this.embosedLabel2);
            this.Controls.Add(this.embosedLabel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.mSubjectTextBox);
            this.Controls.Add(this.mEmailTextBox);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeedbackFormEx";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Control_MouseDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        //Use your own language attached rescsource file
        System.Globalization.CultureInfo ci = new
        CultureInfo(ConfigurationManager.AppSettings["CurrentCulture"], false);
        /// <summary>
        /// These field initializers run before any constructor body, so ci exists when the
        /// constructors assign it to the thread. CultureInfo rejects a null name, so a missing
        /// CurrentCulture setting fails construction here. This manager supplies the Sync icon and
        /// the title format string.
        /// </summary>
        System.Resources.ResourceManager resourcesFormStrings = new
        ResourceManager("Gartelix.Client.Gallery.Resource", Assembly.GetExecutingAssembly());

        /// <summary>
        /// The UI culture must be set before InitializeComponent, because ApplyResources looks up
        /// localized values using the current UI culture.
        /// </summary>
        public FeedbackFormEx()
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture =
            ci;
            InitializeComponent();
            DoBranding();
            // The title embeds DateTime.Now formatted by the current culture, so each opening gets
            // a distinct report name.
            mErrorReport = new ErrorReport("User Feedback " + DateTime.Now);
            mErrorReport.PostUrl = System.Configuration.ConfigurationManager.AppSettings["ErrorReportURL"];
            mErrorReport.Project = System.Configuration.ConfigurationManager.AppSettings["FB_Suggestions_Project"];
            mErrorReport.Area = System.Configuration.ConfigurationManager.AppSettings["FB_Suggestions_Area"];
            mErrorReport.ForceNewBug = true;
            FixReportLink();
        }
        /// <summary>
        /// Passing null gives a report built with ErrorReport's parameterless constructor instead
        /// of a named one.
        /// </summary>
        public FeedbackFormEx(string s) 
        {
            Init(s);

        }
        public void Init(String s)
        {
            System.Threading.Thread.CurrentThread.CurrentUICulture =
           ci;
            InitializeComponent();
            DoBranding();
            if (s != null)
            {
                mErrorReport = new Galvilix.Utility.ErrorReport(s);
            }
            else
            {
                mErrorReport = new Galvilix.Utility.ErrorReport();
            }
            mErrorReport.PostUrl = System.Configuration.ConfigurationManager.AppSettings["ErrorReportURL"];
            // Crash reports use a fixed project and area, unlike the feedback constructor, which
            // reads both from app settings.
            mErrorReport.Project = "Crash Report";
            mErrorReport.Area = "Gartelix Share Windows";
            mErrorReport.ForceNewBug = true;
            FixReportLink();

        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Private Routine
        /// <summary>
        /// Picks the icon, logo and product name by whether ProductType is "Sync". label1 is
        /// recolored only when the branding actually changed the window background.
        /// </summary>
        private void DoBranding()
        {
            Branding cBranding = Branding.Instance;
            if (ConfigManager.Instance.ProductType == "Sync")
            {
                Icon cIcon = (System.Drawing.Icon)resourcesFormStrings.GetObject("AutoSyncIcon.Image");
                cBranding.SetWindowIcon(this, Branding.IconType.SmallIcon, cIcon);
                mProductName = cBranding.GetName(Branding.NameType.AppProduct);

            }
            else
            {
                cBranding.SetWindowIcon(this);
                mProductName = cBranding.GetName(Branding.NameType.BackupProduct);
            }
            bool bSetColor = cBranding.SetWindowBackground(this);
            if (bSetColor == true)
            {
                cBranding.SetRegularTextColor(this.label1);
            }
            cBranding.SetImage(panel1, Branding.ImageType.DialogHeaderImage);
            if (ConfigManager.Instance.ProductType == "Sync")
            {
                cBranding.SetAppLogo(pictureBox1, Branding.ImageType.GartelixDSLogoImage);
            }
            else
            {
                cBranding.SetAppLogo(pictureBox1);
            }
            // The localized title acts as a format string. For example, "{0} Feedback" with
            // product name "X" becomes "X Feedback". A title without {0} is left unchanged.
            this.Text = string.Format(this.Text, mProductName);
            mCompanyName = cBranding.GetName(Branding.NameType.ExeCompany);
            Color cShadowColor = cBranding.GetColor(Branding.ColorType.LinkLabelShadowColor);
        }


        private void mReportLinkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            mErrorReport.UserDescription = mProblemDescriptionTextBox.Text;
            mErrorReport.UserEmail = mEmailTextBox.Text;
            GenericTextFormEx cGenericTextForm = new GenericTextFormEx();
            cGenericTextForm.Text = string.Format(resourcesFormStrings.GetString("FeedbackFormEx.Text"), mProductName);
            cGenericTextForm.Message = mErrorReport.ToString();
            cGenericTextForm.ShowDialog(this);
        }

        /// <summary>
        /// There are three outcomes. An empty email is accepted without storing an address. A
        /// non-empty invalid email shows a warning, refocuses the box and keeps the dialog open. A
        /// valid email is stored. Setting DialogResult is what closes the modal dialog.
        /// </summary>
        private void mSendButton_Click(object sender, System.EventArgs e)
        {
            if (!ValidateEmail.isValid(mEmailTextBox.Text))
            {
                // This branch is reached only when the validator rejects the text, so an empty box
                // is treated here as "no email given" rather than as an error.
                if (string.IsNullOrEmpty(mEmailTextBox.Text))
                {
                    // An empty subject leaves whatever UserDescription already holds.
                    if (mSubjectTextBox.Text.Length > 0)
                        mErrorReport.UserDescription = mSubjectTextBox.Text;

                    mErrorReport.ProblemDescription = mProblemDescriptionTextBox.Text;

                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    MessageBox.Show("Your E-mail format is incorrect. Please try again.", "Incorrect Email Address", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    mEmailTextBox.Focus();
                }
            }
            else
            {
                if (mSubjectTextBox.Text.Length > 0)
                    mErrorReport.UserDescription = mSubjectTextBox.Text;

                mErrorReport.ProblemDescription = mProblemDescriptionTextBox.Text;
                mErrorReport.UserEmail = mEmailTextBox.Text;
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closes without writing anything into the report.
        /// </summary>
        private void mDontSendButton_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        #endregion

        /// <summary>
        /// Forwards to the report. It is usable right after construction because both constructors
        /// create mErrorReport.
        /// </summary>
        public void AddInfo(string field, string info)
        {
            mErrorReport.AddInfo(field, info);
        }

        private void FixReportLink()
        {
        }

        /// <summary>
        /// Copies the current description and email first, so the preview reflects unsent edits.
        /// This puts the description into UserDescription, which Send replaces with the subject
        /// when one is entered.
        /// </summary>
        private void embosedLabel4_Click(object sender, EventArgs e)
        {
            mErrorReport.UserDescription = mProblemDescriptionTextBox.Text;
            mErrorReport.UserEmail = mEmailTextBox.Text;
            GenericTextFormEx cGenericTextForm = new GenericTextFormEx();
            cGenericTextForm.Text = "Feedback Form";
            cGenericTextForm.Message = mErrorReport.ToString();
            cGenericTextForm.ShowDialog(this);
        }

        /// <summary>
        /// Releasing the mouse capture and then posting a caption button-down lets the system run
        /// its normal window drag on this borderless form.
        /// </summary>
        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, Win32Util.WM_NCLBUTTONDOWN, Win32Util.HT_CAPTION, 0);
        }
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }
    }

}
