/*
 * A borderless WinForms message dialog with a header label, up to three body labels, a "do not
 * show again" checkbox and an OK button. The constructor builds the controls, then applies
 * branding, which puts the product name into any {0} placeholders in the caption and in labels 1
 * and 3. Before showing the dialog, callers may replace texts, hide or bold labels, or resize it
 * for two-label or scanning layouts. OK closes it with DialogResult.OK, and DontShow reports the
 * checkbox afterwards.
 */
#region using statements

using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using System.Drawing;

using Galvilix.Utility;

#endregion using statements

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// This form is one of the first implementations of the contemporary form controls.  It does not require
    /// the user to interact with the form.  It only needs them to click on OK button to move on.
    /// </summary>
    public class TallyMessageEx : Form
    {
        /// <summary>
        /// Read only through DontShow, so its state still counts after the dialog closes.
        /// </summary>
        private CheckBox mDontShowCheckBox;
        private Panel panel2;
        private SpecialButton mOkButton;
        private Panel panel1;
        private PictureBox pictureBox1;
        private EmbosedLabel embosedLabel5;
        private EmbosedLabel embosedLabel1;
        private EmbosedLabel embosedLabel2;
        private EmbosedLabel embosedLabel3;
        /// <summary>
        /// Holds the OK button, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        #region public properties

        /// <summary>
        /// This property gets the state of the "Do not show this message again" checkbox.
        /// </summary>
        public bool DontShow { get { return mDontShowCheckBox.Checked; } }

        #endregion public properties

        #region constructor

        /// <summary>
        /// TallyMessageEx Ctor
        /// </summary>
        public TallyMessageEx()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because branding formats the texts the designer
            // code sets.
            DoBranding();
        }

        /// <summary>
        /// Cleans up used resources.
        /// </summary>
        /// <param name="disposing">Set to <c>true</c> to releases all resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion constructor

        #region implementation

        private void DoBranding()
        {
            var lBrand = Galvilix.Utility.Branding.Instance;

            lBrand.SetWindowIcon(this);
            var canShowImage = lBrand.SetWindowBackground(this);

            String lProductName = lBrand.GetName(Galvilix.Utility.Branding.NameType.Name);

            this.Text = string.Format(this.Text, lProductName);
            // Formats the already formatted caption, so the header label ends up matching the
            // window caption and its designer text is replaced.
            this.embosedLabel5.LabelText = string.Format(this.Text, lProductName);

            this.embosedLabel1.LabelText = string.Format(this.embosedLabel1.LabelText, lProductName);

            // Label 2 is never formatted, so braces in its text show as written.
            this.embosedLabel3.LabelText = string.Format(this.embosedLabel3.LabelText, lProductName);
        }

        /// <summary>
        /// Call this after construction: it overrides the branded caption and keeps the header
        /// label in step with it.
        /// </summary>
        public void SetTitle(string text)
        {
            this.Text = text;
            this.embosedLabel5.LabelText = text;
        }

        public void SetLabel1(string text)
        {
            this.embosedLabel1.LabelText = text;
        }

        public void SetLabel2(string text)
        {
            this.embosedLabel2.LabelText = text;
        }

        public void SetLabel3(string text)
        {
            this.embosedLabel3.LabelText = text;
        }

        /// <summary>
        /// Write-only, and it changes only visibility: the form keeps its height, unlike
        /// ShowTwoLabelsOnly.
        /// </summary>
        public bool EnableLabel2
        {
            set
            {
                this.embosedLabel2.Visible = value;
            }
        }

        public bool EnableLabel3
        {
            set
            {
                this.embosedLabel3.Visible = value;
            }
        }

        public void BoldLabel1()
        {
            this.embosedLabel1.Font = new Font(embosedLabel1.Font.FontFamily, embosedLabel1.Font.SizeInPoints, FontStyle.Bold);
        }

        /// <summary>
        /// The visibility is not checked first, so each call shrinks the form again; for example, a
        /// 200-pixel form with a 30-pixel label becomes 170, then 140.
        /// </summary>
        public void ShowTwoLabelsOnly()
        {
            this.embosedLabel3.Visible = false;
            this.Height = this.Height - this.embosedLabel3.Height;
        }

        /// <summary>
        /// Sets a fixed height of 220 whatever the earlier size, but moves the label up 20 pixels
        /// on every call.
        /// </summary>
        public void ShowForScanningTagMessage()
        {
            this.embosedLabel3.Visible = true;
            this.Height = 220;
            this.embosedLabel3.Location = new Point(this.embosedLabel3.Location.X, this.embosedLabel3.Location.Y - 20);
        }

        #endregion implementation

        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TallyMessageEx));
            this.mDontShowCheckBox = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mOkButton = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel5 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel1 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel2 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.embosedLabel3 = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // mDontShowCheckBox
            // 
            resources.ApplyResources(this.mDontShowCheckBox, "mDontShowCheckBox");
            this.mDontShowCheckBox.BackColor = System.Drawing.Color.Transparent;
            this.mDontShowCheckBox.Name = "mDontShowCheckBox";
            this.mDontShowCheckBox.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = Resource.login_bottom;
            this.panel2.Controls.Add(this.mOkButton);
            this.panel2.Controls.Add(this.mDontShowCheckBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // mOkButton
            // 
            this.mOkButton.ActiveControl = null;
            this.mOkButton.BackColor = System.Drawing.Color.Transparent;
            this.mOkButton.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.mOkButton.CheckState = false;
            this.mOkButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mOkButton.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.mOkButton.DisabledImage = ((System.Drawing.Image)(resources.GetObject("mOkButton.DisabledImage")));
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.ForeColor = System.Drawing.Color.White;
            this.mOkButton.HoverImage = ((System.Drawing.Image)(resources.GetObject("mOkButton.HoverImage")));
            this.mOkButton.LabelText = "OK";
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.NormalImage = ((System.Drawing.Image)(resources.GetObject("mOkButton.NormalImage")));
            this.mOkButton.SelectedImage = ((System.Drawing.Image)(resources.GetObject("mOkButton.SelectedImage")));
            this.mOkButton.Click += new System.EventHandler(this.mOkButton_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = Resource.login_top;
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
            // 
            // embosedLabel5
            // 
            this.embosedLabel5.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel5.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel5.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel5.AutoHeight = 19;
            this.embosedLabel5.AutoScrollParent = false;
            this.embosedLabel5.AutoWidth = false;
            this.embosedLabel5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.embosedLabel5, "embosedLabel5");
            this.embosedLabel5.EnableHyphen = false;
            this.embosedLabel5.ForeColor = System.Drawing.Color.Black;
            this.embosedLabel5.FormatText = "";
            this.embosedLabel5.IsField = false;
            this.embosedLabel5.LabelText = "Uploading will continue in the background";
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
            this.embosedLabel5.TextLeft = 10;
            this.embosedLabel5.TextLeftOnRectangle = 40;
            this.embosedLabel5.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel5.TextTop = 0;
            this.embosedLabel5.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 16;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.EnableHyphen = false;
            resources.ApplyResources(this.embosedLabel1, "embosedLabel1");
            this.embosedLabel1.ForeColor = System.Drawing.Color.White;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Downloading will now continue in the background";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = false;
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
            this.embosedLabel2.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AutoHeight = 47;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.EnableHyphen = false;
            resources.ApplyResources(this.embosedLabel2, "embosedLabel2");
            this.embosedLabel2.ForeColor = System.Drawing.Color.White;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = resources.GetString("embosedLabel2.LabelText");
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = false;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 10;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.None;
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AutoHeight = 32;
            this.embosedLabel3.AutoScrollParent = false;
            this.embosedLabel3.AutoWidth = false;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.EnableHyphen = false;
            resources.ApplyResources(this.embosedLabel3, "embosedLabel3");
            this.embosedLabel3.ForeColor = System.Drawing.Color.White;
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "{0} will monitor all items you designated in the Backup Items list.  You can star" +
    "t to work immediately upon completion of your setup.";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel3.LineThickness = 1;
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowLine = false;
            this.embosedLabel3.ShowShadow = false;
            this.embosedLabel3.Tag = "off";
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 1;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.None;
            // 
            // TallyMessageEx
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(33)))), ((int)(((byte)(33)))));
            this.Controls.Add(this.embosedLabel3);
            this.Controls.Add(this.embosedLabel2);
            this.Controls.Add(this.embosedLabel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TallyMessageEx";
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog return OK.
        /// </summary>
        private void mOkButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
