namespace Gartelix.Client.Gallery
{
    partial class SharePermissionsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            LableTextEx lableTextEx1 = new LableTextEx();
            LableTextEx lableTextEx2 = new LableTextEx();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SharePermissionsForm));
            this.panelLeftBorder = new System.Windows.Forms.Panel();
            this.panelRighttBorder = new System.Windows.Forms.Panel();
            this.mTopPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.embosedLabel1 = new EmbosedLabel();
            this.mBottomPanel = new System.Windows.Forms.Panel();
            this.btnCancel = new SpecialButton(this.components);
            this.btnSave = new SpecialButton(this.components);
            this.mMiddlePanel = new System.Windows.Forms.Panel();
            this.lblNote = new EmbosedLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.mLabelOption4 = new EmbosedLabel();
            this.mLabelOption3 = new EmbosedLabel();
            this.mRadioButton4 = new System.Windows.Forms.RadioButton();
            this.mRadioButton3 = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mLabelOption2 = new EmbosedLabel();
            this.mLabelOption1 = new EmbosedLabel();
            this.mRadioButton2 = new System.Windows.Forms.RadioButton();
            this.mRadioButton1 = new System.Windows.Forms.RadioButton();
            this.mLabelOptionTitle2 = new EmbosedLabel();
            this.mLabelOptionTitle1 = new EmbosedLabel();
            this.mTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.mBottomPanel.SuspendLayout();
            this.mMiddlePanel.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeftBorder
            // 
            this.panelLeftBorder.BackColor = System.Drawing.Color.Black;
            this.panelLeftBorder.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftBorder.Location = new System.Drawing.Point(0, 0);
            this.panelLeftBorder.Name = "panelLeftBorder";
            this.panelLeftBorder.Size = new System.Drawing.Size(1, 374);
            this.panelLeftBorder.TabIndex = 0;
            // 
            // panelRighttBorder
            // 
            this.panelRighttBorder.BackColor = System.Drawing.Color.Black;
            this.panelRighttBorder.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRighttBorder.Location = new System.Drawing.Point(547, 0);
            this.panelRighttBorder.Name = "panelRighttBorder";
            this.panelRighttBorder.Size = new System.Drawing.Size(1, 374);
            this.panelRighttBorder.TabIndex = 0;
            // 
            // mTopPanel
            // 
            this.mTopPanel.BackgroundImage = Resource.login_top;
            this.mTopPanel.Controls.Add(this.pictureBox1);
            this.mTopPanel.Controls.Add(this.embosedLabel1);
            this.mTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTopPanel.Location = new System.Drawing.Point(1, 0);
            this.mTopPanel.Name = "mTopPanel";
            this.mTopPanel.Size = new System.Drawing.Size(546, 72);
            this.mTopPanel.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Resource.gartelix_share_logo;
            this.pictureBox1.Location = new System.Drawing.Point(435, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(89, 39);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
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
            this.embosedLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.embosedLabel1.EnableHyphen = false;
            this.embosedLabel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.embosedLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.embosedLabel1.FormatText = "";
            this.embosedLabel1.IsField = false;
            this.embosedLabel1.LabelText = "Sharing Circle Permission";
            this.embosedLabel1.LineColor1 = System.Drawing.Color.White;
            this.embosedLabel1.LineColor2 = System.Drawing.Color.Black;
            this.embosedLabel1.LinePosition = new System.Drawing.Point(0, 0);
            this.embosedLabel1.LineThickness = 1;
            this.embosedLabel1.Location = new System.Drawing.Point(0, 0);
            this.embosedLabel1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.embosedLabel1.Name = "embosedLabel1";
            this.embosedLabel1.ShadowColor = System.Drawing.Color.White;
            this.embosedLabel1.ShadowLeft = 1;
            this.embosedLabel1.ShadowTop = 1;
            this.embosedLabel1.ShowLine = false;
            this.embosedLabel1.ShowShadow = true;
            this.embosedLabel1.Size = new System.Drawing.Size(546, 72);
            this.embosedLabel1.TabIndex = 3;
            this.embosedLabel1.Tag = "off";
            this.embosedLabel1.TextLeft = 0;
            this.embosedLabel1.TextLeftOnRectangle = 32;
            this.embosedLabel1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.embosedLabel1.TextTop = 0;
            this.embosedLabel1.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
            this.embosedLabel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // mBottomPanel
            // 
            this.mBottomPanel.BackgroundImage = Resource.login_bottom;
            this.mBottomPanel.Controls.Add(this.btnCancel);
            this.mBottomPanel.Controls.Add(this.btnSave);
            this.mBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mBottomPanel.Location = new System.Drawing.Point(1, 305);
            this.mBottomPanel.Name = "mBottomPanel";
            this.mBottomPanel.Size = new System.Drawing.Size(546, 69);
            this.mBottomPanel.TabIndex = 1;
            this.mBottomPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.ActiveControl = null;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonState = SpecialButtonState.Normal;
            this.btnCancel.CheckState = false;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.LabelText = "Close";
            this.btnCancel.Location = new System.Drawing.Point(438, 24);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.ActiveControl = null;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.ButtonState = SpecialButtonState.Normal;
            this.btnSave.CheckState = false;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledForeColor = System.Drawing.Color.WhiteSmoke;
            this.btnSave.Font = new System.Drawing.Font("Tahoma", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.LabelText = "Save";
            this.btnSave.Location = new System.Drawing.Point(339, 24);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.TabIndex = 12;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // mMiddlePanel
            // 
            this.mMiddlePanel.Controls.Add(this.lblNote);
            this.mMiddlePanel.Controls.Add(this.panel2);
            this.mMiddlePanel.Controls.Add(this.panel1);
            this.mMiddlePanel.Controls.Add(this.mLabelOptionTitle2);
            this.mMiddlePanel.Controls.Add(this.mLabelOptionTitle1);
            this.mMiddlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mMiddlePanel.Location = new System.Drawing.Point(1, 72);
            this.mMiddlePanel.Name = "mMiddlePanel";
            this.mMiddlePanel.Size = new System.Drawing.Size(546, 233);
            this.mMiddlePanel.TabIndex = 2;
            this.mMiddlePanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Window_MouseDown);
            // 
            // lblNote
            // 
            this.lblNote.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.lblNote.AlignmentMode = TextAlignMode.Rectangle;
            this.lblNote.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.lblNote.AutoHeight = 16;
            this.lblNote.AutoScrollParent = false;
            this.lblNote.AutoWidth = false;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.EnableHyphen = false;
            this.lblNote.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNote.ForeColor = System.Drawing.Color.White;
            this.lblNote.FormatText = "";
            this.lblNote.IsField = false;
            this.lblNote.LabelText = "default";
            lableTextEx1.LabelText = "Note:";
            lableTextEx1.LeftPadding = 0;
            lableTextEx1.Parent = null;
            lableTextEx1.ShadowColor = System.Drawing.Color.Black;
            lableTextEx1.ShowShadow = true;
            lableTextEx1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            lableTextEx1.TextFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lableTextEx1.TextTop = 0;
            lableTextEx1.TopPadding = 0;
            lableTextEx2.LabelText = "Only the owner of this Sharing Circle has permission to modify these settings.";
            lableTextEx2.LeftPadding = 10;
            lableTextEx2.Parent = null;
            lableTextEx2.ShadowColor = System.Drawing.Color.Black;
            lableTextEx2.ShowShadow = false;
            lableTextEx2.TextColor = System.Drawing.Color.White;
            lableTextEx2.TextFont = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lableTextEx2.TextTop = 0;
            lableTextEx2.TopPadding = 0;
            this.lblNote.LabelTextList.AddRange(new LableTextEx[] {
            lableTextEx1,
            lableTextEx2});
            this.lblNote.LineColor1 = System.Drawing.Color.White;
            this.lblNote.LineColor2 = System.Drawing.Color.Black;
            this.lblNote.LinePosition = new System.Drawing.Point(0, 0);
            this.lblNote.LineThickness = 1;
            this.lblNote.Location = new System.Drawing.Point(32, 212);
            this.lblNote.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lblNote.Name = "lblNote";
            this.lblNote.ShadowColor = System.Drawing.Color.DimGray;
            this.lblNote.ShadowLeft = 1;
            this.lblNote.ShadowTop = 1;
            this.lblNote.ShowLine = false;
            this.lblNote.ShowShadow = false;
            this.lblNote.Size = new System.Drawing.Size(492, 18);
            this.lblNote.TabIndex = 15;
            this.lblNote.Tag = "off";
            this.lblNote.TextLeft = 0;
            this.lblNote.TextLeftOnRectangle = 1;
            this.lblNote.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblNote.TextTop = 0;
            this.lblNote.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.mLabelOption4);
            this.panel2.Controls.Add(this.mLabelOption3);
            this.panel2.Controls.Add(this.mRadioButton4);
            this.panel2.Controls.Add(this.mRadioButton3);
            this.panel2.Location = new System.Drawing.Point(32, 139);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(491, 60);
            this.panel2.TabIndex = 14;
            // 
            // mLabelOption4
            // 
            this.mLabelOption4.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mLabelOption4.AlignmentMode = TextAlignMode.Rectangle;
            this.mLabelOption4.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mLabelOption4.AutoHeight = 16;
            this.mLabelOption4.AutoScrollParent = false;
            this.mLabelOption4.AutoWidth = false;
            this.mLabelOption4.BackColor = System.Drawing.Color.Transparent;
            this.mLabelOption4.EnableHyphen = false;
            this.mLabelOption4.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabelOption4.FormatText = "";
            this.mLabelOption4.IsField = false;
            this.mLabelOption4.LabelText = "Only you";
            this.mLabelOption4.LineColor1 = System.Drawing.Color.White;
            this.mLabelOption4.LineColor2 = System.Drawing.Color.Black;
            this.mLabelOption4.LinePosition = new System.Drawing.Point(0, 0);
            this.mLabelOption4.LineThickness = 1;
            this.mLabelOption4.Location = new System.Drawing.Point(34, 32);
            this.mLabelOption4.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mLabelOption4.Name = "mLabelOption4";
            this.mLabelOption4.ShadowColor = System.Drawing.Color.DimGray;
            this.mLabelOption4.ShadowLeft = 1;
            this.mLabelOption4.ShadowTop = 1;
            this.mLabelOption4.ShowLine = false;
            this.mLabelOption4.ShowShadow = false;
            this.mLabelOption4.Size = new System.Drawing.Size(350, 20);
            this.mLabelOption4.TabIndex = 11;
            this.mLabelOption4.Tag = "off";
            this.mLabelOption4.TextLeft = 0;
            this.mLabelOption4.TextLeftOnRectangle = 1;
            this.mLabelOption4.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mLabelOption4.TextTop = 0;
            this.mLabelOption4.TrimType = System.Drawing.StringTrimming.Character;
            this.mLabelOption4.Click += new System.EventHandler(this.LabelOption4_Click);
            // 
            // mLabelOption3
            // 
            this.mLabelOption3.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mLabelOption3.AlignmentMode = TextAlignMode.Rectangle;
            this.mLabelOption3.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mLabelOption3.AutoHeight = 16;
            this.mLabelOption3.AutoScrollParent = false;
            this.mLabelOption3.AutoWidth = false;
            this.mLabelOption3.BackColor = System.Drawing.Color.Transparent;
            this.mLabelOption3.EnableHyphen = false;
            this.mLabelOption3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabelOption3.ForeColor = System.Drawing.Color.White;
            this.mLabelOption3.FormatText = "";
            this.mLabelOption3.IsField = false;
            this.mLabelOption3.LabelText = "Anyone Invited to your Sharing Circle";
            this.mLabelOption3.LineColor1 = System.Drawing.Color.White;
            this.mLabelOption3.LineColor2 = System.Drawing.Color.Black;
            this.mLabelOption3.LinePosition = new System.Drawing.Point(0, 0);
            this.mLabelOption3.LineThickness = 1;
            this.mLabelOption3.Location = new System.Drawing.Point(34, 9);
            this.mLabelOption3.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mLabelOption3.Name = "mLabelOption3";
            this.mLabelOption3.ShadowColor = System.Drawing.Color.DimGray;
            this.mLabelOption3.ShadowLeft = 1;
            this.mLabelOption3.ShadowTop = 1;
            this.mLabelOption3.ShowLine = false;
            this.mLabelOption3.ShowShadow = false;
            this.mLabelOption3.Size = new System.Drawing.Size(350, 20);
            this.mLabelOption3.TabIndex = 10;
            this.mLabelOption3.Tag = "off";
            this.mLabelOption3.TextLeft = 0;
            this.mLabelOption3.TextLeftOnRectangle = 1;
            this.mLabelOption3.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mLabelOption3.TextTop = 0;
            this.mLabelOption3.TrimType = System.Drawing.StringTrimming.Character;
            this.mLabelOption3.Click += new System.EventHandler(this.LabelOption3_Click);
            // 
            // mRadioButton4
            // 
            this.mRadioButton4.AutoSize = true;
            this.mRadioButton4.Location = new System.Drawing.Point(13, 35);
            this.mRadioButton4.Name = "mRadioButton4";
            this.mRadioButton4.Size = new System.Drawing.Size(14, 13);
            this.mRadioButton4.TabIndex = 9;
            this.mRadioButton4.UseVisualStyleBackColor = true;
            this.mRadioButton4.Click += new System.EventHandler(this.mRadioButton4_Click);
            // 
            // mRadioButton3
            // 
            this.mRadioButton3.AutoSize = true;
            this.mRadioButton3.Checked = true;
            this.mRadioButton3.Location = new System.Drawing.Point(13, 12);
            this.mRadioButton3.Name = "mRadioButton3";
            this.mRadioButton3.Size = new System.Drawing.Size(14, 13);
            this.mRadioButton3.TabIndex = 8;
            this.mRadioButton3.TabStop = true;
            this.mRadioButton3.UseVisualStyleBackColor = true;
            this.mRadioButton3.Click += new System.EventHandler(this.mRadioButton3_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.mLabelOption2);
            this.panel1.Controls.Add(this.mLabelOption1);
            this.panel1.Controls.Add(this.mRadioButton2);
            this.panel1.Controls.Add(this.mRadioButton1);
            this.panel1.Location = new System.Drawing.Point(32, 43);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(491, 60);
            this.panel1.TabIndex = 13;
            // 
            // mLabelOption2
            // 
            this.mLabelOption2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mLabelOption2.AlignmentMode = TextAlignMode.Rectangle;
            this.mLabelOption2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mLabelOption2.AutoHeight = 16;
            this.mLabelOption2.AutoScrollParent = false;
            this.mLabelOption2.AutoWidth = false;
            this.mLabelOption2.BackColor = System.Drawing.Color.Transparent;
            this.mLabelOption2.EnableHyphen = false;
            this.mLabelOption2.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabelOption2.FormatText = "";
            this.mLabelOption2.IsField = false;
            this.mLabelOption2.LabelText = "Anyone";
            this.mLabelOption2.LineColor1 = System.Drawing.Color.White;
            this.mLabelOption2.LineColor2 = System.Drawing.Color.Black;
            this.mLabelOption2.LinePosition = new System.Drawing.Point(0, 0);
            this.mLabelOption2.LineThickness = 1;
            this.mLabelOption2.Location = new System.Drawing.Point(34, 31);
            this.mLabelOption2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mLabelOption2.Name = "mLabelOption2";
            this.mLabelOption2.ShadowColor = System.Drawing.Color.DimGray;
            this.mLabelOption2.ShadowLeft = 1;
            this.mLabelOption2.ShadowTop = 1;
            this.mLabelOption2.ShowLine = false;
            this.mLabelOption2.ShowShadow = false;
            this.mLabelOption2.Size = new System.Drawing.Size(350, 20);
            this.mLabelOption2.TabIndex = 6;
            this.mLabelOption2.Tag = "off";
            this.mLabelOption2.TextLeft = 0;
            this.mLabelOption2.TextLeftOnRectangle = 1;
            this.mLabelOption2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mLabelOption2.TextTop = 0;
            this.mLabelOption2.TrimType = System.Drawing.StringTrimming.Character;
            this.mLabelOption2.Click += new System.EventHandler(this.LabelOption2_Click);
            // 
            // mLabelOption1
            // 
            this.mLabelOption1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mLabelOption1.AlignmentMode = TextAlignMode.Rectangle;
            this.mLabelOption1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mLabelOption1.AutoHeight = 16;
            this.mLabelOption1.AutoScrollParent = false;
            this.mLabelOption1.AutoWidth = false;
            this.mLabelOption1.BackColor = System.Drawing.Color.Transparent;
            this.mLabelOption1.EnableHyphen = false;
            this.mLabelOption1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabelOption1.ForeColor = System.Drawing.Color.White;
            this.mLabelOption1.FormatText = "";
            this.mLabelOption1.IsField = false;
            this.mLabelOption1.LabelText = "Anyone invited to your Sharing Circle";
            this.mLabelOption1.LineColor1 = System.Drawing.Color.White;
            this.mLabelOption1.LineColor2 = System.Drawing.Color.Black;
            this.mLabelOption1.LinePosition = new System.Drawing.Point(0, 0);
            this.mLabelOption1.LineThickness = 1;
            this.mLabelOption1.Location = new System.Drawing.Point(34, 9);
            this.mLabelOption1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.mLabelOption1.Name = "mLabelOption1";
            this.mLabelOption1.ShadowColor = System.Drawing.Color.DimGray;
            this.mLabelOption1.ShadowLeft = 1;
            this.mLabelOption1.ShadowTop = 1;
            this.mLabelOption1.ShowLine = false;
            this.mLabelOption1.ShowShadow = false;
            this.mLabelOption1.Size = new System.Drawing.Size(350, 20);
            this.mLabelOption1.TabIndex = 5;
            this.mLabelOption1.Tag = "off";
            this.mLabelOption1.TextLeft = 0;
            this.mLabelOption1.TextLeftOnRectangle = 1;
            this.mLabelOption1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mLabelOption1.TextTop = 0;
            this.mLabelOption1.TrimType = System.Drawing.StringTrimming.Character;
            this.mLabelOption1.Click += new System.EventHandler(this.LabelOption1_Click);
            // 
            // mRadioButton2
            // 
            this.mRadioButton2.AutoSize = true;
            this.mRadioButton2.Checked = true;
            this.mRadioButton2.Location = new System.Drawing.Point(13, 33);
            this.mRadioButton2.Name = "mRadioButton2";
            this.mRadioButton2.Size = new System.Drawing.Size(14, 13);
            this.mRadioButton2.TabIndex = 4;
            this.mRadioButton2.TabStop = true;
            this.mRadioButton2.UseVisualStyleBackColor = true;
            this.mRadioButton2.Click += new System.EventHandler(this.RadioButton2_Click);
            // 
            // mRadioButton1
            // 
            this.mRadioButton1.AutoSize = true;
            this.mRadioButton1.Location = new System.Drawing.Point(13, 11);
            this.mRadioButton1.Name = "mRadioButton1";
            this.mRadioButton1.Size = new System.Drawing.Size(14, 13);
            this.mRadioButton1.TabIndex = 3;
            this.mRadioButton1.UseVisualStyleBackColor = true;
            this.mRadioButton1.Click += new System.EventHandler(this.RadioButton1_Click);
            // 
            // mLabelOptionTitle2
            // 
            this.mLabelOptionTitle2.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mLabelOptionTitle2.AlignmentMode = TextAlignMode.Rectangle;
            this.mLabelOptionTitle2.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mLabelOptionTitle2.AutoHeight = 18;
            this.mLabelOptionTitle2.AutoScrollParent = false;
            this.mLabelOptionTitle2.AutoWidth = false;
            this.mLabelOptionTitle2.BackColor = System.Drawing.Color.Transparent;
            this.mLabelOptionTitle2.EnableHyphen = false;
            this.mLabelOptionTitle2.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabelOptionTitle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.mLabelOptionTitle2.FormatText = "";
            this.mLabelOptionTitle2.IsField = false;
            this.mLabelOptionTitle2.LabelText = "Who can add Photos and Videos to this Sharing Circle?";
            this.mLabelOptionTitle2.LineColor1 = System.Drawing.Color.White;
            this.mLabelOptionTitle2.LineColor2 = System.Drawing.Color.Black;
            this.mLabelOptionTitle2.LinePosition = new System.Drawing.Point(0, 0);
            this.mLabelOptionTitle2.LineThickness = 1;
            this.mLabelOptionTitle2.Location = new System.Drawing.Point(32, 117);
            this.mLabelOptionTitle2.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.mLabelOptionTitle2.Name = "mLabelOptionTitle2";
            this.mLabelOptionTitle2.ShadowColor = System.Drawing.Color.Black;
            this.mLabelOptionTitle2.ShadowLeft = 1;
            this.mLabelOptionTitle2.ShadowTop = 1;
            this.mLabelOptionTitle2.ShowLine = false;
            this.mLabelOptionTitle2.ShowShadow = true;
            this.mLabelOptionTitle2.Size = new System.Drawing.Size(446, 27);
            this.mLabelOptionTitle2.TabIndex = 12;
            this.mLabelOptionTitle2.Tag = "off";
            this.mLabelOptionTitle2.TextLeft = 0;
            this.mLabelOptionTitle2.TextLeftOnRectangle = 1;
            this.mLabelOptionTitle2.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mLabelOptionTitle2.TextTop = 0;
            this.mLabelOptionTitle2.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // mLabelOptionTitle1
            // 
            this.mLabelOptionTitle1.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
            this.mLabelOptionTitle1.AlignmentMode = TextAlignMode.Rectangle;
            this.mLabelOptionTitle1.AlignmentVertical = System.Drawing.StringAlignment.Center;
            this.mLabelOptionTitle1.AutoHeight = 18;
            this.mLabelOptionTitle1.AutoScrollParent = false;
            this.mLabelOptionTitle1.AutoWidth = false;
            this.mLabelOptionTitle1.BackColor = System.Drawing.Color.Transparent;
            this.mLabelOptionTitle1.EnableHyphen = false;
            this.mLabelOptionTitle1.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mLabelOptionTitle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.mLabelOptionTitle1.FormatText = "";
            this.mLabelOptionTitle1.IsField = false;
            this.mLabelOptionTitle1.LabelText = "Who can see content in this Sharing Circle?";
            this.mLabelOptionTitle1.LineColor1 = System.Drawing.Color.White;
            this.mLabelOptionTitle1.LineColor2 = System.Drawing.Color.Black;
            this.mLabelOptionTitle1.LinePosition = new System.Drawing.Point(0, 0);
            this.mLabelOptionTitle1.LineThickness = 1;
            this.mLabelOptionTitle1.Location = new System.Drawing.Point(32, 21);
            this.mLabelOptionTitle1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.mLabelOptionTitle1.Name = "mLabelOptionTitle1";
            this.mLabelOptionTitle1.ShadowColor = System.Drawing.Color.Black;
            this.mLabelOptionTitle1.ShadowLeft = 1;
            this.mLabelOptionTitle1.ShadowTop = 1;
            this.mLabelOptionTitle1.ShowLine = false;
            this.mLabelOptionTitle1.ShowShadow = true;
            this.mLabelOptionTitle1.Size = new System.Drawing.Size(446, 27);
            this.mLabelOptionTitle1.TabIndex = 7;
            this.mLabelOptionTitle1.Tag = "off";
            this.mLabelOptionTitle1.TextLeft = 0;
            this.mLabelOptionTitle1.TextLeftOnRectangle = 1;
            this.mLabelOptionTitle1.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.mLabelOptionTitle1.TextTop = 0;
            this.mLabelOptionTitle1.TrimType = System.Drawing.StringTrimming.Character;
            // 
            // SharePermissionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(58)))), ((int)(((byte)(58)))), ((int)(((byte)(58)))));
            this.BottomLeftCornerSize = 0;
            this.BottomRightCornerSize = 0;
            this.ClientSize = new System.Drawing.Size(548, 374);
            this.Controls.Add(this.mMiddlePanel);
            this.Controls.Add(this.mBottomPanel);
            this.Controls.Add(this.mTopPanel);
            this.Controls.Add(this.panelRighttBorder);
            this.Controls.Add(this.panelLeftBorder);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SharePermissionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Automatically Download:";
            this.TopLeftCornerSize = 0;
            this.TopRightCornerSize = 0;
            this.mTopPanel.ResumeLayout(false);
            this.mTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.mBottomPanel.ResumeLayout(false);
            this.mMiddlePanel.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel mTopPanel;
        private System.Windows.Forms.Panel mBottomPanel;
        private System.Windows.Forms.Panel mMiddlePanel;
        private System.Windows.Forms.Panel panelLeftBorder;
        private System.Windows.Forms.Panel panelRighttBorder;
        private System.Windows.Forms.RadioButton mRadioButton1;
        private System.Windows.Forms.RadioButton mRadioButton2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private EmbosedLabel embosedLabel1;
        private EmbosedLabel mLabelOption1;
        private EmbosedLabel mLabelOption2;
        private EmbosedLabel mLabelOptionTitle1;
        private EmbosedLabel mLabelOptionTitle2;
        private EmbosedLabel mLabelOption4;
        private EmbosedLabel mLabelOption3;
        private System.Windows.Forms.RadioButton mRadioButton4;
        private System.Windows.Forms.RadioButton mRadioButton3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private SpecialButton btnCancel;
        private SpecialButton btnSave;
        private EmbosedLabel lblNote;
    }
}
