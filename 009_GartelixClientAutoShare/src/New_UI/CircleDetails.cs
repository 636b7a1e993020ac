/*
 * Builds a panel with a dark header label, four count labels in two columns and a Join button; the
 * header's paint handler draws a gradient line under its text.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gartelix.Client.AutoShare.New_UI{
	public class CircleDetails :  System.Windows.Forms.UserControl {
		private IContainer components = null;
		private PanelEx mCircleTitlePanelEx;
		private ButtonX mJoinButtonX;
		private LabelX mPhotosLabelX;
		private LabelX labelX5;
		private LabelX mMembersLabelX;
		private LabelX mVideosLabelX;
		private LabelX mViewsLabelX;

		public CircleDetails(){
			this.InitializeComponent();
		}



		// Event handler for click event for videos label . Not in use right now. 
		private void mVideosLabelX_Click(object sender, System.EventArgs e){
		}

		// This paint event draws a horizontal line and then calls the base class's OnPaint event to finish further painting. 
		private void labelX5_Paint(object sender, System.Windows.Forms.PaintEventArgs e){
			// The line's y is the height of the raw markup text measured in a 25-point font, not
			// the label's own font.
			int num = (int)e.Graphics.MeasureString(this.labelX5.Text, new Font("MicrosoftSansSerif", 25f)).Height;
			Point point = new Point(0, num);
			Point point2 = new Point(this.labelX5.Width, num);
			Pen pen = new Pen(new LinearGradientBrush(point, point2, Color.LightGray, Color.DimGray));
			e.Graphics.DrawLine(pen, point, point2);
			base.OnPaint(e);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			// components is never assigned in this class, so only the base disposal runs unless it
			// is set elsewhere.
			if(disposing && components!=null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The counts and header text are fixed literal values; the header panel docks to the top
		/// at 51 pixels high.
		/// </summary>
		private void InitializeComponent(){
			this.mCircleTitlePanelEx = new PanelEx();
			this.mJoinButtonX = new ButtonX();
			this.mPhotosLabelX = new LabelX();
			this.mMembersLabelX = new LabelX();
			this.mVideosLabelX = new LabelX();
			this.mViewsLabelX = new LabelX();
			this.labelX5 = new LabelX();
			this.mCircleTitlePanelEx.SuspendLayout();
			base.SuspendLayout();
			this.mCircleTitlePanelEx.CanvasColor = SystemColors.Control;
			this.mCircleTitlePanelEx.Controls.Add(this.labelX5);
			this.mCircleTitlePanelEx.Dock = DockStyle.Top;
			this.mCircleTitlePanelEx.Location = new Point(0, 0);
			this.mCircleTitlePanelEx.Name = "mCircleTitlePanelEx";
			this.mCircleTitlePanelEx.Size = new Size(635, 0x33);
			this.mCircleTitlePanelEx.Style.Alignment = StringAlignment.Center;
			this.mCircleTitlePanelEx.Style.BackColor1.Color = Color.DimGray;
			this.mCircleTitlePanelEx.Style.BackColor2.Color = Color.DimGray;
			this.mCircleTitlePanelEx.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.mCircleTitlePanelEx.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.mCircleTitlePanelEx.Style.GradientAngle = 90;
			this.mCircleTitlePanelEx.TabIndex = 0;
			this.mJoinButtonX.AccessibleRole = AccessibleRole.PushButton;
			this.mJoinButtonX.ColorTable = eButtonColor.OrangeWithBackground;
			this.mJoinButtonX.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.mJoinButtonX.Location = new Point(0x146, 0x45);
			this.mJoinButtonX.Name = "mJoinButtonX";
			this.mJoinButtonX.Size = new Size(0x4b, 0x17);
			this.mJoinButtonX.TabIndex = 1;
			this.mJoinButtonX.Text = "Join";
			this.mPhotosLabelX.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.mPhotosLabelX.ForeColor = Color.DarkGray;
			this.mPhotosLabelX.Location = new Point(3, 0x39);
			this.mPhotosLabelX.Name = "mPhotosLabelX";
			this.mPhotosLabelX.Size = new Size(0xa4, 0x17);
			this.mPhotosLabelX.TabIndex = 2;
			this.mPhotosLabelX.Text = "13 Photos";
			this.mMembersLabelX.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.mMembersLabelX.ForeColor = Color.DarkGray;
			this.mMembersLabelX.Location = new Point(3, 0x56);
			this.mMembersLabelX.Name = "mMembersLabelX";
			this.mMembersLabelX.Size = new Size(0xa4, 0x17);
			this.mMembersLabelX.TabIndex = 3;
			this.mMembersLabelX.Text = "2 Members";
			this.mVideosLabelX.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.mVideosLabelX.ForeColor = Color.DarkGray;
			this.mVideosLabelX.Location = new Point(0xb8, 0x39);
			this.mVideosLabelX.Name = "mVideosLabelX";
			this.mVideosLabelX.Size = new Size(0x88, 0x17);
			this.mVideosLabelX.TabIndex = 4;
			this.mVideosLabelX.Text = "0 Videos";
			this.mVideosLabelX.Click += new EventHandler(this.mVideosLabelX_Click);
			this.mViewsLabelX.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold, GraphicsUnit.Point, 238);
			this.mViewsLabelX.ForeColor = Color.DarkGray;
			this.mViewsLabelX.Location = new Point(0xb8, 0x56);
			this.mViewsLabelX.Name = "mViewsLabelX";
			this.mViewsLabelX.Size = new Size(0x88, 0x17);
			this.mViewsLabelX.TabIndex = 5;
			this.mViewsLabelX.Text = "4 Views";
			this.labelX5.Dock = DockStyle.Fill;
			this.labelX5.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular, GraphicsUnit.Point, 238);
			this.labelX5.Location = new Point(0, 0);
			this.labelX5.Name = "labelX5";
			this.labelX5.Size = new Size(635, 0x33);
			this.labelX5.TabIndex = 0;
			this.labelX5.Text = "<font color=\"WhiteSmoke\" size=\"12\">Circle Name</font> <br/><font color=\"LightGray\" size=\"10\">Apr 11,08 03:32 PM</font>";
			this.labelX5.Paint += new PaintEventHandler(this.labelX5_Paint);
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.mViewsLabelX);
			this.Controls.Add(this.mVideosLabelX);
			this.Controls.Add(this.mMembersLabelX);
			this.Controls.Add(this.mPhotosLabelX);
			this.Controls.Add(this.mJoinButtonX);
			this.Controls.Add(this.mCircleTitlePanelEx);
			base.Name = "CircleDetails";
			base.Size = new Size(635, 0x71);
			this.mCircleTitlePanelEx.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
