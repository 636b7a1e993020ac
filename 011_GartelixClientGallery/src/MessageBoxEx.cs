/*
 * Shows a borderless, skinned replacement for the standard message box and returns a DialogResult
 * like MessageBox.Show. Each static ShowDialog overload builds a private instance, fills in the
 * three labels, picks an icon, relabels or hides the three fixed buttons for the requested
 * MessageBoxButtons, applies the caller's size and runs the form modally. Each button's click
 * handler maps that button's current LabelText back to a DialogResult, so the label strings
 * written in ShowDialog and the strings matched in the handlers must stay identical. The second
 * overload also shows a "Do not show this again" checkbox and passes its state in and out through
 * a ref parameter. Dragging any background panel or label moves the window, since the form has no
 * system title bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Galvilix.Utility;
using Galvilix.DataClad;
using Galvilix.DataClad.DataAccess;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using Galvilix.Interop;
using Microsoft.Win32;
using Gartelix;

namespace Gartelix.Client.Gallery
{
    /// <summary>
    /// Button1, Button2 and Button3 sit in fixed slots anchored bottom-right, with Button3 furthest
    /// right, so hiding Button1 or Button2 leaves the remaining buttons against the right edge in
    /// their designer positions.
    /// </summary>
    public class MessageBoxEx : Form
    {
        /// <summary>
        /// The SpecialButtons are constructed with this container, so disposing it in Dispose
        /// releases them along with the form.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        private Panel panel2;
        private Panel mBottomPanel;
        private Panel mTopPanel;
        private PictureBox btnClose;
        private Panel mIconPanel;
        private SplitContainer splitContainer1;
        private EmbosedLabel mMsgCaption;
        private Panel panel3;
        private EmbosedLabel mMsgText;
        private Panel panel4;
        private EmbosedLabel mMsgWindowCaption;
        /// <summary>
        /// Designer x positions are 392, 313 and 234 for Button3, Button2 and Button1, each 70
        /// pixels wide with 9 pixels between them.
        /// </summary>
        private SpecialButton Button3;
        private SpecialButton Button2;
        private SpecialButton Button1;
        private EmbosedLabel lblDontShow;
        private CheckBox chkDontShow;
        /// <summary>
        /// Mirrors chkDontShow.Checked; it is kept in step by the checkbox and label handlers.
        /// </summary>
        private bool _isDontShowChecked = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls claim edges in reverse order of Controls.Add, so panel1 and panel2,
        /// added last, become full-height 1-pixel black borders. The 56-pixel bottom bar, 25-pixel
        /// top bar and 120-pixel icon column are placed next, and splitContainer1, added first,
        /// fills the rest. The checkbox and its label start hidden until EnableDontShowOption runs.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MessageBoxEx));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.lblDontShow = new Gartelix.Client.Gallery.EmbosedLabel();
            this.chkDontShow = new System.Windows.Forms.CheckBox();
            this.Button3 = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.Button2 = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.Button1 = new Gartelix.Client.Gallery.SpecialButton(this.components);
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.mMsgWindowCaption = new Gartelix.Client.Gallery.EmbosedLabel();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.mIconPanel = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.mMsgCaption = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mMsgText = new Gartelix.Client.Gallery.EmbosedLabel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.mBottomPanel.SuspendLayout();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 200);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(479, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 200);
            this.panel2.TabIndex = 1;
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackColor = System.Drawing.Color.Transparent;
            this.mBottomPanel.BackgroundImage = Gartelix.Client.Gallery.Resource.dialog_bottom1;
            this.mBottomPanel.Controls.Add(this.lblDontShow);
            this.mBottomPanel.Controls.Add(this.chkDontShow);
            this.mBottomPanel.Controls.Add(this.Button3);
            this.mBottomPanel.Controls.Add(this.Button2);
            this.mBottomPanel.Controls.Add(this.Button1);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 144);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(478, 56);
            this.mBottomPanel.TabIndex = 4;
            this.mBottomPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // lblDontShow
            // 
            this.lblDontShow.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.lblDontShow.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.lblDontShow.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.lblDontShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDontShow.AutoHeight = 13;
            this.lblDontShow.AutoScrollParent = false;
            this.lblDontShow.AutoWidth = false;
            this.lblDontShow.BackColor = System.Drawing.Color.Transparent;
            this.lblDontShow.EnableHyphen = false;
            this.lblDontShow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDontShow.FormatText = "";
            this.lblDontShow.IsField = false;
            this.lblDontShow.LabelText = "Do not show this again";
            this.lblDontShow.LineColor1 = System.Drawing.Color.White;
            this.lblDontShow.LineColor2 = System.Drawing.Color.Black;
            this.lblDontShow.LinePosition = new System.Drawing.Point(0, 0);
            this.lblDontShow.LineThickness = 1;
            this.lblDontShow.Location = new System.Drawing.Point(27, 10);
            this.lblDontShow.Name = "lblDontShow";
            this.lblDontShow.ShadowColor = System.Drawing.Color.Black;
            this.lblDontShow.ShadowLeft = 1;
            this.lblDontShow.ShadowTop = 1;
            this.lblDontShow.ShowLine = false;
            this.lblDontShow.ShowShadow = false;
            this.lblDontShow.Size = new System.Drawing.Size(146, 36);
            this.lblDontShow.TabIndex = 14;
            this.lblDontShow.Tag = "off";
            this.lblDontShow.TextLeft = 0;
            this.lblDontShow.TextLeftOnRectangle = 1;
            this.lblDontShow.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblDontShow.TextTop = 0;
            this.lblDontShow.TrimType = System.Drawing.StringTrimming.Character;
            this.lblDontShow.Visible = false;
            this.lblDontShow.Click += new System.EventHandler(this.lblDontShow_Click);
            // 
            // chkDontShow
            // 
            this.chkDontShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkDontShow.AutoSize = true;
            this.chkDontShow.Location = new System.Drawing.Point(11, 21);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Size = new System.Drawing.Size(15, 14);
            this.chkDontShow.TabIndex = 13;
            this.chkDontShow.UseVisualStyleBackColor = true;
            this.chkDontShow.Visible = false;
            this.chkDontShow.CheckedChanged += new System.EventHandler(this.chkDontShow_CheckedChanged);
            // 
            // Button3
            // 
            this.Button3.ActiveControl = null;
            this.Button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button3.BackColor = System.Drawing.Color.Transparent;
            this.Button3.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.Button3.CheckState = false;
            this.Button3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button3.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.Button3.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button3.DisabledImage")));
            this.Button3.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button3.ForeColor = System.Drawing.Color.White;
            this.Button3.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button3.HoverImage")));
            this.Button3.LabelText = "Cancel";
            this.Button3.Location = new System.Drawing.Point(392, 16);
            this.Button3.Name = "Button3";

            this.Button3.NormalImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button3.NormalImage")));
            this.Button3.SelectedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button3.SelectedImage")));
            this.Button3.Size = new System.Drawing.Size(70, 28);
            this.Button3.TabIndex = 12;
            this.Button3.Click += new System.EventHandler(this.Button3_Click);
            // 
            // Button2
            // 
            this.Button2.ActiveControl = null;
            this.Button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button2.BackColor = System.Drawing.Color.Transparent;
            this.Button2.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.Button2.CheckState = false;
            this.Button2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button2.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.Button2.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button2.DisabledImage")));
            this.Button2.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button2.ForeColor = System.Drawing.Color.White;
            this.Button2.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button2.HoverImage")));
            this.Button2.LabelText = "No";
            this.Button2.Location = new System.Drawing.Point(313, 16);
            this.Button2.Name = "Button2";

            this.Button2.NormalImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button2.NormalImage")));
            this.Button2.SelectedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button2.SelectedImage")));
            this.Button2.Size = new System.Drawing.Size(70, 28);
            this.Button2.TabIndex = 11;
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            // 
            // Button1
            // 
            this.Button1.ActiveControl = null;
            this.Button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button1.BackColor = System.Drawing.Color.Transparent;
            this.Button1.ButtonState = Gartelix.Client.Gallery.SpecialButtonState.Normal;
            this.Button1.CheckState = false;
            this.Button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button1.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.Button1.DisabledImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button1.DisabledImage")));
            this.Button1.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Button1.ForeColor = System.Drawing.Color.White;
            this.Button1.HoverImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button1.HoverImage")));
            this.Button1.LabelText = "Yes";
            this.Button1.Location = new System.Drawing.Point(234, 16);
            this.Button1.Name = "Button1";

            this.Button1.NormalImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button1.NormalImage")));
            this.Button1.SelectedImage = ((System.Drawing.Image)(componentResourceManager.GetObject("Button1.SelectedImage")));
            this.Button1.Size = new System.Drawing.Size(70, 28);
            this.Button1.TabIndex = 10;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = Gartelix.Client.Gallery.Resource.bg_1;
            this.mTopPanel.Controls.Add(this.mMsgWindowCaption);
            this.mTopPanel.Controls.Add(this.btnClose);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(478, 25);
            this.mTopPanel.TabIndex = 6;
            this.mTopPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // mMsgWindowCaption
            // 
            this.mMsgWindowCaption.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mMsgWindowCaption.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.mMsgWindowCaption.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mMsgWindowCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mMsgWindowCaption.AutoHeight = 18;
            this.mMsgWindowCaption.AutoScrollParent = false;
            this.mMsgWindowCaption.AutoWidth = false;
            this.mMsgWindowCaption.BackColor = System.Drawing.Color.Transparent;
            this.mMsgWindowCaption.EnableHyphen = false;
            this.mMsgWindowCaption.Font = new System.Drawing.Font("Verdana", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMsgWindowCaption.ForeColor = System.Drawing.Color.White;
            this.mMsgWindowCaption.FormatText = "";
            this.mMsgWindowCaption.IsField = false;
            this.mMsgWindowCaption.LabelText = "Default MessageBoxEx Caption";
            this.mMsgWindowCaption.LineColor1 = System.Drawing.Color.White;
            this.mMsgWindowCaption.LineColor2 = System.Drawing.Color.Black;
            this.mMsgWindowCaption.LinePosition = new System.Drawing.Point(0, 0);
            this.mMsgWindowCaption.LineThickness = 1;
            this.mMsgWindowCaption.Location = new System.Drawing.Point(2, 3);
            this.mMsgWindowCaption.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mMsgWindowCaption.Name = "mMsgWindowCaption";
            this.mMsgWindowCaption.ShadowColor = System.Drawing.Color.Black;
            this.mMsgWindowCaption.ShadowLeft = 1;
            this.mMsgWindowCaption.ShadowTop = 1;
            this.mMsgWindowCaption.ShowLine = false;
            this.mMsgWindowCaption.ShowShadow = false;
            this.mMsgWindowCaption.Size = new System.Drawing.Size(447, 19);
            this.mMsgWindowCaption.TabIndex = 14;
            this.mMsgWindowCaption.Tag = "off";
            this.mMsgWindowCaption.TextLeft = 0;
            this.mMsgWindowCaption.TextLeftOnRectangle = 1;
            this.mMsgWindowCaption.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mMsgWindowCaption.TextTop = 0;
            this.mMsgWindowCaption.TrimType = System.Drawing.StringTrimming.None;
            this.mMsgWindowCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.BackColor = System.Drawing.Color.White;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = Gartelix.Client.Gallery.Resource.btnRemove;
            this.btnClose.Location = new System.Drawing.Point(456, 3);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(21, 20);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.btnClose.TabIndex = 6;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // mIconPanel
            // 
            this.mIconPanel.BackgroundImage = Gartelix.Client.Gallery.Resource.button_share;
            this.mIconPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.mIconPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.mIconPanel.Location = new System.Drawing.Point(1, 25);
            this.mIconPanel.Name = "mIconPanel";
            this.mIconPanel.Size = new System.Drawing.Size(120, 119);
            this.mIconPanel.TabIndex = 7;
            this.mIconPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(121, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.mMsgCaption);
            this.splitContainer1.Panel1.Controls.Add(this.panel3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.mMsgText);
            this.splitContainer1.Panel2.Controls.Add(this.panel4);
            this.splitContainer1.Size = new System.Drawing.Size(358, 119);
            this.splitContainer1.SplitterDistance = 52;
            this.splitContainer1.TabIndex = 8;
            // 
            // mMsgCaption
            // 
            this.mMsgCaption.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mMsgCaption.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.mMsgCaption.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mMsgCaption.AutoHeight = 16;
            this.mMsgCaption.AutoScrollParent = false;
            this.mMsgCaption.AutoWidth = false;
            this.mMsgCaption.BackColor = System.Drawing.Color.Transparent;
            this.mMsgCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMsgCaption.EnableHyphen = false;
            this.mMsgCaption.Font = new System.Drawing.Font("Verdana", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMsgCaption.FormatText = "";
            this.mMsgCaption.IsField = false;
            this.mMsgCaption.LabelText = "Default MessageBoxEx Title";
            this.mMsgCaption.LineColor1 = System.Drawing.Color.White;
            this.mMsgCaption.LineColor2 = System.Drawing.Color.Black;
            this.mMsgCaption.LinePosition = new System.Drawing.Point(0, 0);
            this.mMsgCaption.LineThickness = 1;
            this.mMsgCaption.Location = new System.Drawing.Point(0, 0);
            this.mMsgCaption.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mMsgCaption.Name = "mMsgCaption";
            this.mMsgCaption.ShadowColor = System.Drawing.Color.Black;
            this.mMsgCaption.ShadowLeft = 1;
            this.mMsgCaption.ShadowTop = 1;
            this.mMsgCaption.ShowLine = false;
            this.mMsgCaption.ShowShadow = false;
            this.mMsgCaption.Size = new System.Drawing.Size(338, 52);
            this.mMsgCaption.TabIndex = 12;
            this.mMsgCaption.Tag = "off";
            this.mMsgCaption.TextLeft = 0;
            this.mMsgCaption.TextLeftOnRectangle = 1;
            this.mMsgCaption.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mMsgCaption.TextTop = 0;
            this.mMsgCaption.TrimType = System.Drawing.StringTrimming.None;
            this.mMsgCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(338, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(20, 52);
            this.panel3.TabIndex = 0;
            this.panel3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // mMsgText
            // 
            this.mMsgText.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mMsgText.AlignmentMode = Gartelix.Client.Gallery.TextAlignMode.Rectangle;
            this.mMsgText.AlignmentVertical = System.Drawing.StringAlignment.Near;
            this.mMsgText.AutoHeight = 16;
            this.mMsgText.AutoScrollParent = false;
            this.mMsgText.AutoWidth = false;
            this.mMsgText.BackColor = System.Drawing.Color.Transparent;
            this.mMsgText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMsgText.EnableHyphen = false;
            this.mMsgText.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mMsgText.FormatText = "";
            this.mMsgText.IsField = false;
            this.mMsgText.LabelText = "Default MessageBoxEx Text";
            this.mMsgText.LineColor1 = System.Drawing.Color.White;
            this.mMsgText.LineColor2 = System.Drawing.Color.Black;
            this.mMsgText.LinePosition = new System.Drawing.Point(0, 0);
            this.mMsgText.LineThickness = 1;
            this.mMsgText.Location = new System.Drawing.Point(0, 0);
            this.mMsgText.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mMsgText.Name = "mMsgText";
            this.mMsgText.ShadowColor = System.Drawing.Color.Black;
            this.mMsgText.ShadowLeft = 1;
            this.mMsgText.ShadowTop = 1;
            this.mMsgText.ShowLine = false;
            this.mMsgText.ShowShadow = false;
            this.mMsgText.Size = new System.Drawing.Size(338, 63);
            this.mMsgText.TabIndex = 14;
            this.mMsgText.Tag = "off";
            this.mMsgText.TextLeft = 0;
            this.mMsgText.TextLeftOnRectangle = 1;
            this.mMsgText.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mMsgText.TextTop = 0;
            this.mMsgText.TrimType = System.Drawing.StringTrimming.None;
            this.mMsgText.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(338, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(20, 63);
            this.panel4.TabIndex = 0;
            this.panel4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // MessageBoxEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(480, 200);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.mIconPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MessageBoxEx";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MessageBoxEx";
            this.mBottomPanel.ResumeLayout(false);
            this.mBottomPanel.PerformLayout();
            this.mTopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Setting this does not move the checkbox; ShowDialog sets both separately.
        /// </summary>
        public bool IsDontShowChecked
        {
            get { return _isDontShowChecked; }
            set
            {
                this._isDontShowChecked = value;
            }
        }

        /// <summary>
        /// Private, so instances are only created inside the ShowDialog overloads. The window
        /// caption label is cleared and then immediately set to the caller's text.
        /// </summary>
        private MessageBoxEx(string windowtitle, string title, string message)
        {
            InitializeComponent();
            // Make sure nothing is shown here since it will
            // be replaced immediately afterwards!
            this.mMsgWindowCaption.LabelText = String.Empty;
            // Replace caption now!
            this.mMsgWindowCaption.LabelText = windowtitle;
            // Goes in the upper pane of splitContainer1, 52 pixels high by default.
            this.mMsgCaption.LabelText = title;
            // Goes in the lower pane, aligned to the top-left so long text grows downward.
            this.mMsgText.LabelText = message;
        }

        /// <summary>
        /// Returns the DialogResult set by whichever button was clicked, or Cancel from the close
        /// button or Esc. The form is disposed by the using block before the caller sees the
        /// result.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string windowtitle, string title, string message, MessageBoxDefaultButton defaultButton, MessageBoxButtons buttons, MessageBoxIcon msgIcon, Size msgboxSize)
        {
            using (MessageBoxEx msgbox = new MessageBoxEx(windowtitle, title, message))
            {
                Image _icon = null;
                // Information, Warning, Error and Stop share the values of Asterisk, Exclamation
                // and Hand, so they match these same branches; the first matching branch decides
                // the image. MessageBoxIcon.None, or any value not tested here, falls through to
                // the resource image in the else branch.
                if (msgIcon == MessageBoxIcon.Asterisk)
                {
                    // Information
                    _icon = Bitmap.FromHicon(SystemIcons.Information.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Exclamation)
                {
                    _icon = Bitmap.FromHicon(SystemIcons.Warning.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Question)
                {
                    _icon = Bitmap.FromHicon(SystemIcons.Question.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Hand)
                {
                    _icon = Bitmap.FromHicon(SystemIcons.Error.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Asterisk)
                {
                    _icon = Bitmap.FromHicon(SystemIcons.Asterisk.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Hand)
                {
                    _icon =Bitmap.FromHicon(SystemIcons.Error.Handle); 
                }
                else if (msgIcon == MessageBoxIcon.Exclamation)
                {
                    _icon = Bitmap.FromHicon(SystemIcons.Exclamation.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Hand)
                {
                    _icon = Bitmap.FromHicon(SystemIcons.Hand.Handle);
                }
                else 
                {
                    _icon = Gartelix.Client.Gallery.Resource.button_share;
                }
                
                // The chosen image is drawn at its own size onto a transparent 32x32 canvas at the
                // origin, so anything beyond 32 pixels wide or high is cut off, and a smaller
                // image leaves a transparent margin on the right and bottom.
                Bitmap tempIcon = new Bitmap(32, 32); 
                using (Graphics g = Graphics.FromImage(tempIcon))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    g.Clear(Color.Transparent);
                    g.DrawImage(_icon, 0, 0);
                    g.Save();
                }

                // The designer sets this panel's layout to Center, so the 32x32 canvas is centered
                // in the 120-pixel-wide column.
                msgbox.mIconPanel.BackgroundImage = tempIcon;

                // Both LabelText and Text are set, but only LabelText is read by the click
                // handlers. Example: YesNo hides Button1 and makes Button2 "Yes" and Button3 "No",
                // so clicking Button3 runs Button3_Click, matches "No" and returns
                // DialogResult.No. For a value not listed, the designer labels Yes, No and Cancel
                // remain.
                switch (buttons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        msgbox.Button1.LabelText = "Abort";
                        msgbox.Button2.LabelText = "Retry";
                        msgbox.Button3.LabelText = "Ignore";
                        msgbox.Button1.Text = "Abort";
                        msgbox.Button2.Text = "Retry";
                        msgbox.Button3.Text = "Ignore";
                        break;
                    case MessageBoxButtons.OK:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.Visible = false;
                        msgbox.Button3.LabelText = "OK";
                        msgbox.Button3.Text = "OK";
                        break;
                    case MessageBoxButtons.OKCancel:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.LabelText = "OK";
                        msgbox.Button3.LabelText = "Cancel";
                        msgbox.Button2.Text = "OK";
                        msgbox.Button3.Text = "Cancel";
                        break;
                    case MessageBoxButtons.RetryCancel:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.LabelText = "Retry";
                        msgbox.Button3.LabelText = "Cancel";
                        msgbox.Button2.Text = "Retry";
                        msgbox.Button3.Text = "Cancel";
                        break;
                    case MessageBoxButtons.YesNo:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.LabelText = "Yes";
                        msgbox.Button3.LabelText = "No";
                        msgbox.Button2.Text = "Yes";
                        msgbox.Button3.Text = "No";
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        msgbox.Button1.LabelText = "Yes";
                        msgbox.Button2.LabelText = "No";
                        msgbox.Button3.LabelText = "Cancel";
                        msgbox.Button1.Text = "Yes";
                        msgbox.Button2.Text = "No";
                        msgbox.Button3.Text = "Cancel";
                        break;
                }
                switch (defaultButton)
                {
                    case MessageBoxDefaultButton.Button1:
                        {
                            break;
                        }
                    case MessageBoxDefaultButton.Button2:
                        {
                            break;
                        }

                }
                // Applied after all settings; anchors keep the buttons at bottom-right and the
                // caption stretched across the top when the size differs from the 480x200 designer
                // size.
                msgbox.Size = msgboxSize;
                // Blocks until a handler assigns DialogResult or the form closes; the owner is
                // disabled meanwhile and the form is centered on it.
                DialogResult dr = msgbox.ShowDialog(owner);
                return dr;
            }
        }

        /// <summary>
        /// Same as the other overload, plus the optional checkbox: isDontShowChecked seeds the
        /// checkbox before showing and receives its final state afterward. The icon is assigned
        /// directly without the 32x32 canvas, and when no branch matches, the designer's background
        /// image stays in place.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, string windowtitle, string title, string message, MessageBoxDefaultButton defaultButton, MessageBoxButtons buttons, MessageBoxIcon msgIcon, Size msgboxSize, bool enableDontShow, ref bool isDontShowChecked)
        {
            using (MessageBoxEx msgbox = new MessageBoxEx(windowtitle, title, message))
            {
                if (enableDontShow)
                {
                    // Without this call the checkbox stays hidden, but its state is still seeded
                    // and read back, so the ref value passes through unchanged.
                    msgbox.EnableDontShowOption();
                }
                msgbox.Focus();
                msgbox.Activate();
                // Setting Checked raises CheckedChanged when the value changes, which also updates
                // IsDontShowChecked; the next line covers the case where the value is unchanged.
                msgbox.chkDontShow.Checked = isDontShowChecked;
                msgbox.IsDontShowChecked = isDontShowChecked;

                if (msgIcon == MessageBoxIcon.Asterisk)
                {
                    // Information
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Information.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Exclamation)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Warning.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Question)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Question.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Hand)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Error.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Asterisk)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Asterisk.Handle); 
                }
                else if (msgIcon == MessageBoxIcon.Hand)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Error.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Exclamation)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Exclamation.Handle);
                }
                else if (msgIcon == MessageBoxIcon.Hand)
                {
                    msgbox.mIconPanel.BackgroundImage = Bitmap.FromHicon(SystemIcons.Hand.Handle);
                }

                switch (buttons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        msgbox.Button1.LabelText = "Abort";
                        msgbox.Button2.LabelText = "Retry";
                        msgbox.Button3.LabelText = "Ignore";
                        msgbox.Button1.Text = "Abort";
                        msgbox.Button2.Text = "Retry";
                        msgbox.Button3.Text = "Ignore";
                        break;
                    case MessageBoxButtons.OK:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.Visible = false;
                        msgbox.Button3.LabelText = "OK";
                        msgbox.Button3.Text = "OK";
                        break;
                    case MessageBoxButtons.OKCancel:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.LabelText = "OK";
                        msgbox.Button3.LabelText = "Cancel";
                        msgbox.Button2.Text = "OK";
                        msgbox.Button3.Text = "Cancel";
                        break;
                    case MessageBoxButtons.RetryCancel:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.LabelText = "Retry";
                        msgbox.Button3.LabelText = "Cancel";
                        msgbox.Button2.Text = "Retry";
                        msgbox.Button3.Text = "Cancel";
                        break;
                    case MessageBoxButtons.YesNo:
                        msgbox.Button1.Visible = false;
                        msgbox.Button2.LabelText = "Yes";
                        msgbox.Button3.LabelText = "No";
                        msgbox.Button2.Text = "Yes";
                        msgbox.Button3.Text = "No";
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        msgbox.Button1.LabelText = "Yes";
                        msgbox.Button2.LabelText = "No";
                        msgbox.Button3.LabelText = "Cancel";
                        msgbox.Button1.Text = "Yes";
                        msgbox.Button2.Text = "No";
                        msgbox.Button3.Text = "Cancel";
                        break;
                }
                switch (defaultButton)
                {
                    case MessageBoxDefaultButton.Button1:
                        {
                            break;
                        }
                    case MessageBoxDefaultButton.Button2:
                        {
                            break;
                        }
                }

                msgbox.Size = msgboxSize;
                DialogResult dr = msgbox.ShowDialog(owner);
                // Read after the modal loop ends but before the using block disposes the form,
                // while the checkbox still holds the user's choice.
                isDontShowChecked = msgbox.chkDontShow.Checked;
                return dr;
            }
        }

        /// <summary>
        /// Shows both parts of the option; the label is clickable as well as the checkbox.
        /// </summary>
        private void EnableDontShowOption()
        {
            lblDontShow.Visible = true;
            chkDontShow.Visible = true;
        }

        /// <summary>
        /// Hides the form first, then assigning DialogResult ends the modal ShowDialog call. Only
        /// "Abort" and "Yes" are mapped, matching the labels ShowDialog gives Button1.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            this.Hide();

            switch (Button1.LabelText)
            {
                case "Abort":
                    {
                        this.DialogResult = DialogResult.Abort;
                        break;
                    }
                case "Yes":
                    {
                        this.DialogResult = DialogResult.Yes;
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps Button2's label to a result; these four strings are the only ones ShowDialog
        /// assigns to Button2, plus the designer default "No".
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            this.Hide();

            switch (Button2.LabelText)
            {
                case "Retry":
                    {
                        this.DialogResult = DialogResult.Retry;
                        break;
                    }
                case "OK":
                    {
                        this.DialogResult = DialogResult.OK;
                        break;
                    }
                case "Yes":
                    {
                        this.DialogResult = DialogResult.Yes;
                        break;
                    }
                case "No":
                    {
                        this.DialogResult = DialogResult.No;
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps Button3's label to a result; changing any label text in ShowDialog requires the
        /// same change here.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            this.Hide();

            switch (Button3.LabelText)
            {
                case "Ignore":
                    {
                        this.DialogResult = DialogResult.Ignore;
                        break;
                    }
                case "OK":
                    {
                        this.DialogResult = DialogResult.OK;
                        break;
                    }
                case "Cancel":
                    {
                        this.DialogResult = DialogResult.Cancel;
                        break;
                    }
                case "No":
                    {
                        this.DialogResult = DialogResult.No;
                        break;
                    }
            }
        }
        /// <summary>
        /// Releases mouse capture and sends a non-client left-button-down with a caption hit-test,
        /// so Windows runs its normal title-bar drag loop on this borderless form.
        /// </summary>
        private void MoveWindow()
        {
            Win32Util.ReleaseCapture();
            Win32Util.SendMessage(this.Handle, Win32Util.WM_NCLBUTTONDOWN, Win32Util.HT_CAPTION, 0);
        }
        /// <summary>
        /// Wired to every background panel and text label, so a left-button press anywhere except
        /// the buttons and close image starts a drag.
        /// </summary>
        private void Window_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                MoveWindow();
            }
        }

        /// <summary>
        /// Esc takes the same path as the close image, so the dialog returns Cancel whatever
        /// buttons are shown.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // close on Esc
            if (msg.Msg == 256 && keyData == Keys.Escape)
            {
                btnClose_Click(this, new EventArgs());
                return false;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Gives Cancel even for button sets without a Cancel button, such as YesNo or OK.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Hide();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Keeps the property in step when the checkbox itself is clicked or set in code.
        /// </summary>
        private void chkDontShow_CheckedChanged(object sender, EventArgs e)
        {
            IsDontShowChecked = chkDontShow.Checked;
        }

        /// <summary>
        /// Lets a click on the caption text toggle the checkbox; the Checked assignment raises
        /// CheckedChanged, so the property is also updated there.
        /// </summary>
        private void lblDontShow_Click(object sender, EventArgs e)
        {
            if (chkDontShow.Checked)
                chkDontShow.Checked = false;
            else
                chkDontShow.Checked = true;

            IsDontShowChecked = chkDontShow.Checked;
        }
    }
}
