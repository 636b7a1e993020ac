using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;


using Galvilix.Utility;

namespace Gartelix.Client.Gallery
{
    partial class UserLoginCtrl
    {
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.embosedLabel4 = new EmbosedLabel();
            this.embosedLabel3 = new EmbosedLabel();
            this.embosedLabel2 = new EmbosedLabel();
            this.embosedLabel1 = new EmbosedLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.mTextPass = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mTextEmail = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = Resource.login_left;
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(183, 336);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(11)))), ((int)(((byte)(11)))));
            this.panel2.Controls.Add(this.linkLabel2);
            this.panel2.Controls.Add(this.linkLabel1);
            this.panel2.Controls.Add(this.embosedLabel4);
            this.panel2.Controls.Add(this.embosedLabel3);
            this.panel2.Controls.Add(this.embosedLabel2);
            this.panel2.Controls.Add(this.embosedLabel1);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(183, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(549, 336);
            this.panel2.TabIndex = 0;
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel2.LinkColor = System.Drawing.Color.LightSkyBlue;
            this.linkLabel2.Location = new System.Drawing.Point(145, 213);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(253, 14);
            this.linkLabel2.TabIndex = 4;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "New to Gartelix Share ? Create Account";
            this.linkLabel2.Click += new System.EventHandler(this.linkLabel2_Click);
            this.linkLabel2.Leave += new System.EventHandler(this.linkLabel2_Leave);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = System.Drawing.Color.LightSkyBlue;
            this.linkLabel1.Location = new System.Drawing.Point(145, 193);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(153, 14);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Forgot your password?";
            this.linkLabel1.Click += new System.EventHandler(this.linkLabel1_Click);
            this.linkLabel1.Leave += new System.EventHandler(this.linkLabel1_Leave);
            // 
            // embosedLabel4
            // 
            this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel4.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel4.AutoHeight = 16;
            this.embosedLabel4.AutoScrollParent = false;
            this.embosedLabel4.AutoWidth = false;
            this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel4.EnableHyphen = true;
            this.embosedLabel4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel4.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel4.FormatText = "";
            this.embosedLabel4.IsField = false;
            this.embosedLabel4.LabelText = "share your photos and videos with friends and family";
            this.embosedLabel4.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel4.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel4.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel4.LineThickness = 1;
            this.embosedLabel4.Location = new System.Drawing.Point(146, 269);
            this.embosedLabel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel4.Name = "embosedLabel4";
            this.embosedLabel4.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel4.ShadowLeft = 1;
            this.embosedLabel4.ShadowTop = 1;
            this.embosedLabel4.ShowLine = false;
            this.embosedLabel4.ShowShadow = true;
            this.embosedLabel4.Size = new System.Drawing.Size(338, 18);
            this.embosedLabel4.TabIndex = 0;
            this.embosedLabel4.TabStop = false;
            this.embosedLabel4.Tag = "off";
            this.embosedLabel4.TextLeft = 0;
            this.embosedLabel4.TextLeftOnRectangle = 1;
            this.embosedLabel4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel4.TextTop = 0;
            this.embosedLabel4.TrimType = System.Drawing.StringTrimming.Character;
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
            this.embosedLabel3.EnableHyphen = true;
            this.embosedLabel3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel3.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel3.FormatText = "";
            this.embosedLabel3.IsField = false;
            this.embosedLabel3.LabelText = "Login to your Gartelix Share account to easily";
            this.embosedLabel3.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel3.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel3.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel3.LineThickness = 1;
            this.embosedLabel3.Location = new System.Drawing.Point(146, 250);
            this.embosedLabel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowLine = false;
            this.embosedLabel3.ShowShadow = true;
            this.embosedLabel3.Size = new System.Drawing.Size(338, 19);
            this.embosedLabel3.TabIndex = 0;
            this.embosedLabel3.TabStop = false;
            this.embosedLabel3.Tag = "off";
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 1;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel2.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.AutoHeight = 16;
            this.embosedLabel2.AutoScrollParent = false;
            this.embosedLabel2.AutoWidth = false;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.EnableHyphen = true;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel2.FormatText = "";
            this.embosedLabel2.IsField = false;
            this.embosedLabel2.LabelText = "Password:";
            this.embosedLabel2.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel2.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel2.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel2.LineThickness = 1;
            this.embosedLabel2.Location = new System.Drawing.Point(54, 118);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowLine = false;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(83, 26);
            this.embosedLabel2.TabIndex = 0;
            this.embosedLabel2.TabStop = false;
            this.embosedLabel2.Tag = "off";
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Far;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.AutoHeight = 16;
            this.embosedLabel1.AutoScrollParent = false;
            this.embosedLabel1.AutoWidth = false;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.EnableHyphen = true;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "E-mail:";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(54, 74);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(83, 26);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.TabStop = false;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // panel4
            // 
            this.panel4.BackgroundImage = Resource.login_text;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Controls.Add(this.mTextPass);
            this.panel4.Location = new System.Drawing.Point(148, 118);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(338, 27);
            this.panel4.TabIndex = 2;
            // 
            // mTextPass
            // 
            this.mTextPass.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextPass.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextPass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextPass.ForeColor = System.Drawing.Color.LightGray;
            this.mTextPass.Location = new System.Drawing.Point(4, 3);
            this.mTextPass.Name = "mTextPass";
            this.mTextPass.PasswordChar = '*';
            this.mTextPass.Size = new System.Drawing.Size(331, 21);
            this.mTextPass.TabIndex = 0;
            this.mTextPass.TextChanged += new System.EventHandler(this.mTextPass_TextChanged);
            this.mTextPass.Leave += new System.EventHandler(this.mTextPass_Leave);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = Resource.login_text;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel3.Controls.Add(this.mTextEmail);
            this.panel3.Location = new System.Drawing.Point(148, 71);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(338, 27);
            this.panel3.TabIndex = 1;
            // 
            // mTextEmail
            // 
            this.mTextEmail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mTextEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mTextEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mTextEmail.ForeColor = System.Drawing.Color.LightGray;
            this.mTextEmail.Location = new System.Drawing.Point(4, 3);
            this.mTextEmail.Name = "mTextEmail";
            this.mTextEmail.Size = new System.Drawing.Size(331, 21);
            this.mTextEmail.TabIndex = 0;
            this.mTextEmail.TextChanged += new System.EventHandler(this.mTextEmail_TextChanged);
            this.mTextEmail.Click += new System.EventHandler(this.mTextEmail_Click);
            this.mTextEmail.Leave += new System.EventHandler(this.mTextEmail_Leave);
            this.mTextEmail.Enter += new System.EventHandler(this.mTextEmail_Enter);
            // 
            // UserLoginCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "UserLoginCtrl";
            this.Size = new System.Drawing.Size(732, 336);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private Panel panel4;
        private Panel panel3;
        private EmbosedLabel embosedLabel1, embosedLabel2, embosedLabel4, embosedLabel3;
        private LinkLabel linkLabel2, linkLabel1;
        public TextBox mTextEmail;
        public TextBox mTextPass;
    }
}
