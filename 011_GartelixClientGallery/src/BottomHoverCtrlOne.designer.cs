using System;
using DevComponents.DotNetBar;

namespace Gartelix.Client.Gallery
{
    partial class BottomHoverCtrlOne
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.mGalleryInfoPanel = new DevComponents.DotNetBar.PanelEx();
            this.lblFilesCountInfo = new DevComponents.DotNetBar.LabelX();
            this.btnShareType = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnShareAccess = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.mSliderPanel = new DevComponents.DotNetBar.PanelEx();
            this.mGallerySlider = new DevComponents.DotNetBar.Controls.Slider();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.mGalleryInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareAccess)).BeginInit();
            this.mSliderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mGalleryInfoPanel
            // 
            this.mGalleryInfoPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.mGalleryInfoPanel.Controls.Add(this.lblFilesCountInfo);
            this.mGalleryInfoPanel.Controls.Add(this.btnShareType);
            this.mGalleryInfoPanel.Controls.Add(this.panel2);
            this.mGalleryInfoPanel.Controls.Add(this.btnShareAccess);
            this.mGalleryInfoPanel.Controls.Add(this.panel1);
            this.mGalleryInfoPanel.Controls.Add(this.mSliderPanel);
            this.mGalleryInfoPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mGalleryInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.mGalleryInfoPanel.Name = "mGalleryInfoPanel";
            this.mGalleryInfoPanel.Size = new System.Drawing.Size(493, 30);
            this.mGalleryInfoPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mGalleryInfoPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.mGalleryInfoPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(29)))), ((int)(((byte)(29)))), ((int)(((byte)(29)))));
            this.mGalleryInfoPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.mGalleryInfoPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.mGalleryInfoPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.mGalleryInfoPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mGalleryInfoPanel.Style.GradientAngle = 90;
            this.mGalleryInfoPanel.TabIndex = 2;
            // 
            // lblFilesCountInfo
            // 
            this.lblFilesCountInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblFilesCountInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFilesCountInfo.ForeColor = System.Drawing.Color.Silver;
            this.lblFilesCountInfo.Location = new System.Drawing.Point(64, 0);
            this.lblFilesCountInfo.Name = "lblFilesCountInfo";
            this.lblFilesCountInfo.Size = new System.Drawing.Size(323, 30);
            this.lblFilesCountInfo.TabIndex = 23;
            this.lblFilesCountInfo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // btnShareType
            // 
            this.btnShareType.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShareType.Image = global::Gartelix.Client.Gallery.Resource.key_1;
            this.btnShareType.Location = new System.Drawing.Point(41, 0);
            this.btnShareType.Name = "btnShareType";
            this.btnShareType.Size = new System.Drawing.Size(23, 30);
            this.btnShareType.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.superTooltip1.SetSuperTooltip(this.btnShareType, new DevComponents.DotNetBar.SuperTooltipInfo("Sharing Circle is Private", "", "Only invited members can view items", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            this.btnShareType.TabIndex = 22;
            this.btnShareType.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(36, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(5, 30);
            this.panel2.TabIndex = 21;
            // 
            // btnShareAccess
            // 
            this.btnShareAccess.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnShareAccess.Image = global::Gartelix.Client.Gallery.Resource.lock_1;
            this.btnShareAccess.Location = new System.Drawing.Point(13, 0);
            this.btnShareAccess.Name = "btnShareAccess";
            this.btnShareAccess.Size = new System.Drawing.Size(23, 30);
            this.btnShareAccess.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.superTooltip1.SetSuperTooltip(this.btnShareAccess, new DevComponents.DotNetBar.SuperTooltipInfo("Sharing Circle is Locked", "", "Only the owner can add items", null, null, DevComponents.DotNetBar.eTooltipColor.Lemon));
            this.btnShareAccess.TabIndex = 20;
            this.btnShareAccess.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(13, 30);
            this.panel1.TabIndex = 15;
            // 
            // mSliderPanel
            // 
            this.mSliderPanel.CanvasColor = System.Drawing.Color.Transparent;
            this.mSliderPanel.Controls.Add(this.mGallerySlider);
            this.mSliderPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mSliderPanel.Location = new System.Drawing.Point(387, 0);
            this.mSliderPanel.Name = "mSliderPanel";
            this.mSliderPanel.Size = new System.Drawing.Size(106, 30);
            this.mSliderPanel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.mSliderPanel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBorder;
            this.mSliderPanel.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Top;
            this.mSliderPanel.Style.BorderWidth = 0;
            this.mSliderPanel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.mSliderPanel.Style.GradientAngle = 90;
            this.mSliderPanel.TabIndex = 9;
            // 
            // mGallerySlider
            // 
            this.mGallerySlider.LabelVisible = false;
            this.mGallerySlider.Location = new System.Drawing.Point(6, 3);
            this.mGallerySlider.Maximum = 3;
            this.mGallerySlider.Minimum = 1;
            this.mGallerySlider.Name = "mGallerySlider";
            this.mGallerySlider.Size = new System.Drawing.Size(91, 23);
            this.mGallerySlider.TabIndex = 7;
            this.mGallerySlider.Value = 2;
            this.mGallerySlider.ValueChanged += new System.EventHandler(this.mGallerySlider_ValueChanged);
            // 
            // superTooltip1
            // 
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superTooltip1.PositionBelowControl = false;
            this.superTooltip1.ShowTooltipImmediately = true;
            // 
            // BottomHoverCtrlOne
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mGalleryInfoPanel);
            this.Name = "BottomHoverCtrlOne";
            this.Size = new System.Drawing.Size(493, 30);
            this.mGalleryInfoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnShareType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShareAccess)).EndInit();
            this.mSliderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx mGalleryInfoPanel;
        private DevComponents.DotNetBar.PanelEx mSliderPanel;
        private DevComponents.DotNetBar.Controls.Slider mGallerySlider;
        private System.Windows.Forms.Panel panel1;
        private DevComponents.DotNetBar.LabelX lblFilesCountInfo;
        private System.Windows.Forms.PictureBox btnShareType;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.PictureBox btnShareAccess;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
    }
}
