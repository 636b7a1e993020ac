/*
 * Shows a sharing circle's title, a transfer status line with a progress bar, and an owner-drawn
 * list of activity entries. The constructor lays out the child controls, and the Load handler then
 * fills the list with two sample entries. The title, status text and progress value are fixed when
 * the controls are built, and nothing shown here changes them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Galvilix.Utility;
using DevComponents.DotNetBar.Controls;

namespace Gartelix.Client.AutoShare.New_UI
{
    public class CircleInformation : System.Windows.Forms.UserControl
    {
        private ImageList itemsImageList;
        private ListBoxImage mCirclesListBoxImage;
        private PanelEx mStatusPanelEx;
        private ProgressBarX progressBarX1;
        private LabelX labelX1;

        private System.ComponentModel.IContainer components;

        private LabelX mTitleLabelX;
        private PanelEx mTitlePanelEx;

        public CircleInformation()
        {
            // Adds the list box first and the title panel last, so with reverse-order docking the
            // title sits on top, the status panel sits below it, and the list fills the rest.
            InitializeComponent();
        }

        private void CircleInformation_Load(object sender, EventArgs e)
        {
            // Adding sender / recipient list items
            System.Drawing.Image UserImage = Image.FromFile(@"c:\maintenance_icon_48x48.png");
            // If the image file is missing, Image.FromFile throws before any item is added, so the
            // list stays empty.
            ListBoxImageItem ItemOne = new ListBoxImageItem(1, "Some user name", "Has joined thui circle  -  Nov 21 at 04:20 PM", UserImage, Color.WhiteSmoke, Color.LightGray);
            Image UserImageTwo = Image.FromFile(@"c:\maintenance_icon_48x48.png");
            ListBoxImageItem ItemTwo = new ListBoxImageItem(1, "Some other user name", "Uploaded 10 photos - Sep 06 at 10:08 AM", UserImage, Color.WhiteSmoke, Color.LightGray);
            mCirclesListBoxImage.Items.Add(ItemOne);
            mCirclesListBoxImage.Items.Add(ItemTwo);
        }

        private void listBoxImage1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposing the container also releases itemsImageList, because that list was
                // created inside it.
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
            this.components = new System.ComponentModel.Container();
            this.mTitleLabelX = new DevComponents.DotNetBar.LabelX();
            this.mTitlePanelEx = new DevComponents.DotNetBar.PanelEx();
            this.itemsImageList = new System.Windows.Forms.ImageList(this.components);
            this.mCirclesListBoxImage = new Galvilix.Utility.ListBoxImage();
            this.mStatusPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.mTitlePanelEx.SuspendLayout();
            this.mStatusPanelEx.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitleLabelX
            // 
            this.mTitleLabelX.BackgroundStyle.BackColor = System.Drawing.Color.DimGray;
            this.mTitleLabelX.BackgroundStyle.BackColor2 = System.Drawing.Color.DimGray;
            this.mTitleLabelX.BackColor = System.Drawing.Color.DimGray;
            this.mTitleLabelX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mTitleLabelX.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.mTitleLabelX.ForeColor = System.Drawing.Color.White;
            this.mTitleLabelX.Location = new System.Drawing.Point(0, 0);
            this.mTitleLabelX.Name = "mTitleLabelX";
            this.mTitleLabelX.Size = new System.Drawing.Size(414, 96);
            this.mTitleLabelX.TabIndex = 0;
            this.mTitleLabelX.Text = "<font color=\"White\" size=\"24\">Name of Sharing Circle</font><br/><font color=\"Gray\"" +
                " size=\"14\">by Circle Creator</font>";
            // 
            // mTitlePanelEx
            // 
            this.mTitlePanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mTitlePanelEx.Controls.Add(this.mTitleLabelX);
            this.mTitlePanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.mTitlePanelEx.Location = new System.Drawing.Point(0, 0);
            this.mTitlePanelEx.Name = "mTitlePanelEx";
            this.mTitlePanelEx.Size = new System.Drawing.Size(414, 96);
            this.mTitlePanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mTitlePanelEx.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.mTitlePanelEx.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.mTitlePanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mTitlePanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mTitlePanelEx.Style.GradientAngle = 90;
            this.mTitlePanelEx.TabIndex = 1;
            this.mTitlePanelEx.Text = "TitlePanel";
            // 
            // itemsImageList
            // 
            this.itemsImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.itemsImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.itemsImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // mCirclesListBoxImage
            // 
            this.mCirclesListBoxImage.BackColor = System.Drawing.Color.DimGray;
            this.mCirclesListBoxImage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.mCirclesListBoxImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCirclesListBoxImage.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.mCirclesListBoxImage.FormattingEnabled = true;
            this.mCirclesListBoxImage.ItemHeight = 54;
            this.mCirclesListBoxImage.Location = new System.Drawing.Point(0, 153);
            this.mCirclesListBoxImage.Name = "mCirclesListBoxImage";
            this.mCirclesListBoxImage.Size = new System.Drawing.Size(414, 251);
            this.mCirclesListBoxImage.TabIndex = 2;
            this.mCirclesListBoxImage.SelectedIndexChanged += new System.EventHandler(this.listBoxImage1_SelectedIndexChanged);
            // 
            // mStatusPanelEx
            // 
            this.mStatusPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.mStatusPanelEx.Controls.Add(this.labelX1);
            this.mStatusPanelEx.Controls.Add(this.progressBarX1);
            this.mStatusPanelEx.Dock = System.Windows.Forms.DockStyle.Top;
            this.mStatusPanelEx.Location = new System.Drawing.Point(0, 96);
            this.mStatusPanelEx.Name = "mStatusPanelEx";
            this.mStatusPanelEx.Size = new System.Drawing.Size(414, 57);
            this.mStatusPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mStatusPanelEx.Style.BackColor1.Color = System.Drawing.Color.DimGray;
            this.mStatusPanelEx.Style.BackColor2.Color = System.Drawing.Color.DimGray;
            this.mStatusPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.mStatusPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.mStatusPanelEx.Style.GradientAngle = 90;
            this.mStatusPanelEx.TabIndex = 3;
            // 
            // labelX1
            // 
            this.labelX1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.labelX1.Location = new System.Drawing.Point(3, 29);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(408, 22);
            this.labelX1.TabIndex = 1;
            this.labelX1.Text = "<font size=\"12\" color=\"LightGray\">Receiving \"IMG00123.JPG\"</font>";
            // 
            // progressBarX1
            // 
            this.progressBarX1.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.progressBarX1.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.progressBarX1.BackgroundStyle.BackColor2 = System.Drawing.Color.Transparent;
            this.progressBarX1.Location = new System.Drawing.Point(3, 6);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(408, 17);
            this.progressBarX1.TabIndex = 0;
            this.progressBarX1.Text = "mDownloadProgressBarX";
            this.progressBarX1.Value = 75;
            // 
            // CircleInformation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mCirclesListBoxImage);
            this.Controls.Add(this.mStatusPanelEx);
            this.Controls.Add(this.mTitlePanelEx);
            this.Name = "CircleInformation";
            this.Size = new System.Drawing.Size(414, 404);
            this.Load += new System.EventHandler(this.CircleInformation_Load);
            this.mTitlePanelEx.ResumeLayout(false);
            this.mStatusPanelEx.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
