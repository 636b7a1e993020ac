/*
 * Builds one comment entry from a GalleryCommentInfo. The constructor fills the two text segments
 * of lblUserName with the user name and a formatted timestamp, and puts the comment text in
 * lblComment. It loads the avatar from a file path into the round image and falls back to the
 * missing-image resource. MouseMove records the pointer position in mSelectedPoint, and MouseHover
 * shows the comment as a tooltip at that recorded point.
 */
namespace Gartelix.Client.Gallery
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Imaging;
  using System.IO;
  using System.Windows.Forms;

  using DevComponents.DotNetBar;
  using DevComponents.DotNetBar.Bookmark;

  using Gartelix;
  using Galvilix.Utility;

  /// <summary>
  /// Control to display the file comment item.
  /// </summary>
  public class FileCommentItemCtrlEx : UserControl
  {
    /// <summary>
    /// selection point for show tooltip.
    /// </summary>
    private Point mSelectedPoint = new Point(0, 32);

    /// <summary>
    /// Initializes a new instance of the <see cref="FileCommentItemCtrlEx" /> class
    /// </summary>
    public FileCommentItemCtrlEx(GalleryCommentInfo info)
    {
      InitializeComponent();
      
      // Indexes 0 and 1 are the two LableTextEx segments added in InitializeComponent, so this
      // must run after it or the list is empty.
      this.lblUserName.LabelTextList[0].LabelText = info.UserName;
      string timestampstr = info.Timestamp;
      int testvalidity = 0;
      // The int parse is only a check. Non-numeric text, or a value beyond int range such as
      // "3000000000", fails it and the raw string is shown as is.
      if (int.TryParse(info.Timestamp, out testvalidity))
      {
          long timesStamp = Convert.ToInt64(info.Timestamp);
          // Seconds since 1 Jan 1970 UTC, shifted by the local offset in effect on that date: 86400
          // with offset 5 gives "02 Jan 70, 05:00 AM".
          DateTime dtResult = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timesStamp);
          dtResult = dtResult.ToLocalTime();
          timestampstr = dtResult.ToString("dd MMM yy, hh:mm tt");
      }
      this.lblUserName.LabelTextList[1].LabelText = timestampstr;
      this.lblComment.LabelText = info.Commenttext;

      try
      {
          // A missing file or null path skips loading and uses the placeholder image.
          if (File.Exists(info.AvatarPath))
          {
              FileStream loadStream = new FileStream(info.AvatarPath, FileMode.Open, FileAccess.Read);
              this.roundImageCtrl1.Image = Image.FromStream(loadStream);
              loadStream.Close();
          }
          else
          {
              roundImageCtrl1.Image = Gartelix.Client.Gallery.Resource.missing;
          }
      }
      catch (Exception ex)
      {
          // Any failure opening or decoding the avatar file also shows the placeholder, and the
          // message is logged.
          this.roundImageCtrl1.Image = Gartelix.Client.Gallery.Resource.missing;
          Galvilix.Utility.DBG.ERROR(ex.Message);
      }
    }


    /// <summary>
    /// fires the mousehover event
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">event args</param>
    private void Window_MouseHover(object sender, EventArgs e)
    {
      try
      {
        toolTip1.ToolTipTitle = this.lblUserName.LabelText;
        // Shows the comment for 2000 ms at the last recorded pointer position relative to the
        // sender. Before any mouse move, that position is (0, 32).
        toolTip1.Show(this.lblComment.LabelText, (Control)sender, mSelectedPoint, 2000);
      }
      catch (Exception exp)
      {
          Galvilix.Utility.DBG.ERROR(exp.Message);
      }
    }

    /// <summary>
    /// fires the mouse move event
    /// </summary>
    /// <param name="sender">sender object</param>
    /// <param name="e">event args</param>
    private void Window_MouseMove(object sender, MouseEventArgs e)
    {
        // Coordinates are relative to the control that raised the event, which matches the control
        // the hover handler passes to Show.
        mSelectedPoint.X = e.X;
        mSelectedPoint.Y = e.Y;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        // components owns toolTip1, so disposing the container also releases the tooltip.
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      LableTextEx lableTextEx1 = new LableTextEx();
      LableTextEx lableTextEx2 = new LableTextEx();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.shapeControl1 = new ShapeControl();
      this.roundImageCtrl1 = new RoundImageCtrl();
      this.lblComment = new EmbosedLabel();
      this.lblUserName = new EmbosedLabel();
      this.shapeControl1.SuspendLayout();
      this.SuspendLayout();
      // 
      // shapeControl1
      // 
      this.shapeControl1.ActiveControl = null;
      this.shapeControl1.AutoHeight = 30;
      this.shapeControl1.AutoWidth = false;
      this.shapeControl1.BorderColor = System.Drawing.Color.Black;
      this.shapeControl1.Controls.Add(this.roundImageCtrl1);
      this.shapeControl1.Controls.Add(this.lblComment);
      this.shapeControl1.Controls.Add(this.lblUserName);
      this.shapeControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.shapeControl1.FillColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.shapeControl1.IsClickEnabled = false;
      this.shapeControl1.IsSelected = false;
      this.shapeControl1.LabelText = "";
      this.shapeControl1.Location = new System.Drawing.Point(0, 0);
      this.shapeControl1.Name = "shapeControl1";
      this.shapeControl1.Radius = 15;
      this.shapeControl1.SelectedFillColor = System.Drawing.Color.Yellow;
      this.shapeControl1.ShadowBorderColor = System.Drawing.Color.White;
      this.shapeControl1.ShadowFillColor = System.Drawing.Color.FromArgb(76, 76, 76);
      this.shapeControl1.ShadowSize = 1;
      this.shapeControl1.ShowBorder = false;
      this.shapeControl1.ShowShadow = false;
      this.shapeControl1.ShowShadowBorder = true;
      this.shapeControl1.ShowTextShadow = false;
      this.shapeControl1.Size = new System.Drawing.Size(326, 82);
      this.shapeControl1.TabIndex = 0;
      this.shapeControl1.Text = "shapeControl1";
      this.shapeControl1.TextShadowColor = System.Drawing.Color.Black;
      this.shapeControl1.TextShadowSize = 1;
      // 
      // roundImageCtrl1
      // 
      this.roundImageCtrl1.BackColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.roundImageCtrl1.BlendDepth = 0.3F;
      this.roundImageCtrl1.BlendWidth = 5;
      this.roundImageCtrl1.BorderColor = System.Drawing.Color.Gray;
      this.roundImageCtrl1.BorderWidth = 2F;
      this.roundImageCtrl1.CornerRadius = 6;
      this.roundImageCtrl1.FillColor = System.Drawing.Color.FromArgb(66, 66, 66);
      this.roundImageCtrl1.FrameColor1 = System.Drawing.Color.Silver;
      this.roundImageCtrl1.FrameColor2 = System.Drawing.Color.Gray;
      this.roundImageCtrl1.Image = Resource.sample;
      this.roundImageCtrl1.ImageHeight = 50;
      this.roundImageCtrl1.ImageLeft = 0;
      this.roundImageCtrl1.ImageTop = 0;
      this.roundImageCtrl1.ImageWidth = 50;
      this.roundImageCtrl1.Location = new System.Drawing.Point(3, 6);
      this.roundImageCtrl1.Name = "roundImageCtrl1";
      this.roundImageCtrl1.Size = new System.Drawing.Size(50, 50);
      this.roundImageCtrl1.TabIndex = 15;
      this.roundImageCtrl1.Text = "roundImageCtrl1";
      // 
      // lblComment
      // 
      this.lblComment.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
      this.lblComment.AlignmentMode = TextAlignMode.Rectangle;
      this.lblComment.AlignmentVertical = System.Drawing.StringAlignment.Near;
      this.lblComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblComment.AutoHeight = 12;
      this.lblComment.AutoScrollParent = false;
      this.lblComment.AutoWidth = false;
      this.lblComment.BackColor = System.Drawing.Color.Transparent;
      this.lblComment.EnableHyphen = false;
      this.lblComment.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblComment.ForeColor = System.Drawing.Color.White;
      this.lblComment.FormatText = "";
      this.lblComment.IsField = false;
      this.lblComment.LabelText = "";
      this.lblComment.LineColor1 = System.Drawing.Color.White;
      this.lblComment.LineColor2 = System.Drawing.Color.Black;
      this.lblComment.LinePosition = new System.Drawing.Point(0, 0);
      this.lblComment.LineThickness = 1;
      this.lblComment.Location = new System.Drawing.Point(55, 26);
      this.lblComment.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.lblComment.Name = "lblComment";
      this.lblComment.ShadowColor = System.Drawing.Color.Black;
      this.lblComment.ShadowLeft = 1;
      this.lblComment.ShadowTop = 1;
      this.lblComment.ShowLine = false;
      this.lblComment.ShowShadow = false;
      this.lblComment.Size = new System.Drawing.Size(265, 50);
      this.lblComment.TabIndex = 14;
      this.lblComment.Tag = "off";
      this.lblComment.TextLeft = 0;
      this.lblComment.TextLeftOnRectangle = 1;
      this.lblComment.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
      this.lblComment.TextTop = 0;
      this.lblComment.TrimType = System.Drawing.StringTrimming.None;
      // 
      // lblUserName
      // 
      this.lblUserName.AlignmentHorizantal = System.Drawing.StringAlignment.Near;
      this.lblUserName.AlignmentMode = TextAlignMode.Rectangle;
      this.lblUserName.AlignmentVertical = System.Drawing.StringAlignment.Center;
      this.lblUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblUserName.AutoHeight = 0;
      this.lblUserName.AutoScrollParent = false;
      this.lblUserName.AutoWidth = false;
      this.lblUserName.BackColor = System.Drawing.Color.Transparent;
      this.lblUserName.EnableHyphen = false;
      this.lblUserName.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(238, 136, 136);
      this.lblUserName.FormatText = "";
      this.lblUserName.IsField = false;
      this.lblUserName.LabelText = "default";
      lableTextEx1.LabelText = "";
      lableTextEx1.LeftPadding = 0;
      lableTextEx1.Parent = null;
      lableTextEx1.ShadowColor = System.Drawing.Color.Black;
      lableTextEx1.ShowShadow = false;
      lableTextEx1.TextColor = System.Drawing.Color.FromArgb(238, 136, 136);
      lableTextEx1.TextFont = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lableTextEx1.TextTop = 0;
      lableTextEx1.TopPadding = 0;
      lableTextEx2.LabelText = "";
      lableTextEx2.LeftPadding = 5;
      lableTextEx2.Parent = null;
      lableTextEx2.ShadowColor = System.Drawing.Color.Black;
      lableTextEx2.ShowShadow = false;
      lableTextEx2.TextColor = System.Drawing.Color.Silver;
      lableTextEx2.TextFont = new System.Drawing.Font("Verdana", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      lableTextEx2.TextTop = 0;
      lableTextEx2.TopPadding = 2;
      this.lblUserName.LabelTextList.AddRange(new LableTextEx[] {
            lableTextEx1,
            lableTextEx2});
      this.lblUserName.LineColor1 = System.Drawing.Color.White;
      this.lblUserName.LineColor2 = System.Drawing.Color.Black;
      this.lblUserName.LinePosition = new System.Drawing.Point(0, 0);
      this.lblUserName.LineThickness = 1;
      this.lblUserName.Location = new System.Drawing.Point(55, 7);
      this.lblUserName.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
      this.lblUserName.Name = "lblUserName";
      this.lblUserName.ShadowColor = System.Drawing.Color.Black;
      this.lblUserName.ShadowLeft = 1;
      this.lblUserName.ShadowTop = 1;
      this.lblUserName.ShowLine = false;
      this.lblUserName.ShowShadow = true;
      this.lblUserName.Size = new System.Drawing.Size(265, 20);
      this.lblUserName.TabIndex = 4;
      this.lblUserName.Tag = "off";
      this.lblUserName.TextLeft = 0;
      this.lblUserName.TextLeftOnRectangle = 1;
      this.lblUserName.TextRenderingType = System.Drawing.Text.TextRenderingHint.AntiAlias;
      this.lblUserName.TextTop = 0;
      this.lblUserName.TrimType = System.Drawing.StringTrimming.EllipsisCharacter;
      // 
      // FileCommentItemCtrlEx
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.FromArgb(60, 60, 60);
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.Controls.Add(this.shapeControl1);
      this.DoubleBuffered = true;
      this.Name = "FileCommentItemCtrlEx";
      this.Size = new System.Drawing.Size(326, 82);
      this.shapeControl1.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.ComponentModel.IContainer components;
    private ShapeControl shapeControl1;
    private EmbosedLabel lblUserName;
    private EmbosedLabel lblComment;
    private System.Windows.Forms.ToolTip toolTip1;
    private RoundImageCtrl roundImageCtrl1;
  }
}
