/*
 * Shows fixed explanatory labels above two text boxes, each set inside a panel with a background
 * image, plus a fixed check-mark icon with the text "Valid webmail address". Nothing here
 * validates input or handles events. Callers read the entered values through GetEmail and
 * GetPassword, which return the text box contents unchanged, including empty strings.
 */
namespace Gartelix.Client.Gallery
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Rendering;
    using Gartelix;
    using DevComponents.DotNetBar.Bookmark;
    using System.Net.Sockets;
    using Galvilix.Utility;

    public class EmailLoginCtrl : UserControl
    {
        public EmailLoginCtrl()
        {
            InitializeComponent();
        }

        public string GetEmail()
        {
            return textBox1.Text;
        }

        public string GetPassword()
        {
            // The '*' PasswordChar only masks the display, so the actual typed characters are
            // returned.
            return textBox2.Text;
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.embosedLabel5 = new EmbosedLabel();
            this.embosedLabel4 = new EmbosedLabel();
            this.embosedLabel3 = new EmbosedLabel();
            this.embosedLabel2 = new EmbosedLabel();
            this.embosedLabel1 = new EmbosedLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.embosedLabel2);
            this.panel1.Controls.Add(this.embosedLabel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(438, 74);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.panel4);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 74);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(438, 108);
            this.panel2.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.embosedLabel3);
            this.panel5.Controls.Add(this.pictureBox1);
            this.panel5.Location = new System.Drawing.Point(242, 20);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(185, 22);
            this.panel5.TabIndex = 4;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBox1.Image = Resource.small_check;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 22);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel4.BackgroundImage = Resource.text_bg_3;
            this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel4.Controls.Add(this.textBox2);
            this.panel4.Location = new System.Drawing.Point(21, 64);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(212, 22);
            this.panel4.TabIndex = 3;
            // 
            // textBox2
            // 
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.ForeColor = System.Drawing.Color.Gray;
            this.textBox2.Location = new System.Drawing.Point(6, 5);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(199, 13);
            this.textBox2.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel3.BackgroundImage = Resource.text_bg_3;
            this.panel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Location = new System.Drawing.Point(21, 21);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(212, 22);
            this.panel3.TabIndex = 2;
            // 
            // textBox1
            // 
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.ForeColor = System.Drawing.Color.Gray;
            this.textBox1.Location = new System.Drawing.Point(6, 5);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(199, 13);
            this.textBox1.TabIndex = 1;
            // 
            // embosedLabel5
            // 
            this.embosedLabel5.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel5.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel5.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel5.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel5.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel5.LabelText = "without your permission";
            this.embosedLabel5.Location = new System.Drawing.Point(17, 204);
            this.embosedLabel5.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel5.Name = "embosedLabel5";
            this.embosedLabel5.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel5.ShadowLeft = 1;
            this.embosedLabel5.ShadowTop = 1;
            this.embosedLabel5.ShowShadow = true;
            this.embosedLabel5.Size = new System.Drawing.Size(236, 20);
            this.embosedLabel5.TabIndex = 3;
            this.embosedLabel5.TextLeft = 0;
            this.embosedLabel5.TextLeftOnRectangle = 1;
            this.embosedLabel5.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel5.TextTop = 0;
            this.embosedLabel5.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // embosedLabel4
            // 
            this.embosedLabel4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel4.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel4.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel4.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel4.LabelText = "Note: We will not store your information";
            this.embosedLabel4.Location = new System.Drawing.Point(17, 188);
            this.embosedLabel4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel4.Name = "embosedLabel4";
            this.embosedLabel4.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel4.ShadowLeft = 1;
            this.embosedLabel4.ShadowTop = 1;
            this.embosedLabel4.ShowShadow = true;
            this.embosedLabel4.Size = new System.Drawing.Size(236, 20);
            this.embosedLabel4.TabIndex = 2;
            this.embosedLabel4.TextLeft = 0;
            this.embosedLabel4.TextLeftOnRectangle = 1;
            this.embosedLabel4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel4.TextTop = 0;
            this.embosedLabel4.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // embosedLabel3
            // 
            this.embosedLabel3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel3.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel3.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel3.ForeColor = System.Drawing.Color.FromArgb(198, 223, 155);
            this.embosedLabel3.LabelText = "Valid webmail address";
            this.embosedLabel3.Location = new System.Drawing.Point(26, 0);
            this.embosedLabel3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel3.Name = "embosedLabel3";
            this.embosedLabel3.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel3.ShadowLeft = 1;
            this.embosedLabel3.ShadowTop = 1;
            this.embosedLabel3.ShowShadow = true;
            this.embosedLabel3.Size = new System.Drawing.Size(159, 22);
            this.embosedLabel3.TabIndex = 2;
            this.embosedLabel3.TextLeft = 0;
            this.embosedLabel3.TextLeftOnRectangle = 1;
            this.embosedLabel3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel3.TextTop = 0;
            this.embosedLabel3.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // embosedLabel2
            // 
            this.embosedLabel2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel2.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel2.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel2.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel2.LabelText = "people you email.";
            this.embosedLabel2.Location = new System.Drawing.Point(18, 42);
            this.embosedLabel2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel2.Name = "embosedLabel2";
            this.embosedLabel2.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel2.ShadowLeft = 1;
            this.embosedLabel2.ShadowTop = 1;
            this.embosedLabel2.ShowShadow = true;
            this.embosedLabel2.Size = new System.Drawing.Size(121, 21);
            this.embosedLabel2.TabIndex = 1;
            this.embosedLabel2.TextLeft = 0;
            this.embosedLabel2.TextLeftOnRectangle = 1;
            this.embosedLabel2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel2.TextTop = 0;
            this.embosedLabel2.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // embosedLabel1
            // 
            this.embosedLabel1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.embosedLabel1.AlignmentMode = TextAlignMode.Rectangle;
            this.embosedLabel1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.embosedLabel1.BackColor = System.Drawing.Color.Transparent;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.DarkGray;
            this.embosedLabel1.LabelText = "Searching your webmail is the fastest and most effective way to find";
            this.embosedLabel1.Location = new System.Drawing.Point(18, 24);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.Black;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(420, 21);
            this.embosedLabel1.TabIndex = 0;
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 1;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // EmailLoginCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(39, 39, 39);
            this.Controls.Add(this.embosedLabel5);
            this.Controls.Add(this.embosedLabel4);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "EmailLoginCtrl";
            this.Size = new System.Drawing.Size(438, 325);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private EmbosedLabel embosedLabel1;
        private EmbosedLabel embosedLabel2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private EmbosedLabel embosedLabel3;
        private EmbosedLabel embosedLabel4;
        private EmbosedLabel embosedLabel5;
    }
}
