using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Galvilix.DataClad.UI
{
	/// <summary>A panel whose background runs from Color1 at the top to Color2 at the bottom.</summary>
	public class GradientPanel : Panel
	{
		private Color mColor1 = SystemColors.Control;
		private Color mColor2 = SystemColors.Control;

		public GradientPanel()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
		}

		public Color Color1
		{
			get { return mColor1; }
			set { mColor1 = value; Invalidate(); }
		}

		public Color Color2
		{
			get { return mColor2; }
			set { mColor2 = value; Invalidate(); }
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			if (ClientRectangle.Width > 0 && ClientRectangle.Height > 0)
			{
				using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, mColor1, mColor2, LinearGradientMode.Vertical))
				{
					e.Graphics.FillRectangle(brush, ClientRectangle);
				}
			}
		}
	}
}
