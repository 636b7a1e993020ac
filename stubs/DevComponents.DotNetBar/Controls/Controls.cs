// Stands in for the DevComponents DotNetBar library: the controls of DevComponents.DotNetBar.Controls,
// each a thin subclass of the Windows Forms control it resembles.
namespace DevComponents.DotNetBar.Controls
{
	using System.Drawing;
	using System.Windows.Forms;

	public class ProgressBarX : ProgressBar
	{
		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
	}

	public class TextBoxX : TextBox
	{
		public ElementStyle Border { get; } = new ElementStyle();
		public Font WatermarkFont { get; set; }
	}

	/// <summary>Shows its image centred (the reflection is not drawn).</summary>
	public class ReflectionImage : PictureBox
	{
		public ReflectionImage()
		{
			SizeMode = PictureBoxSizeMode.CenterImage;
		}

		public ElementStyle BackgroundStyle { get; } = new ElementStyle();
	}

	public class Slider : TrackBar
	{
		public Slider()
		{
			AutoSize = false;
			TickStyle = TickStyle.None;
		}

		public bool LabelVisible { get; set; }
	}

	/// <summary>The images a RatingStar draws for rated and unrated stars.</summary>
	public class RatingImages
	{
		public Image AverageRated { get; set; }
		public Image Rated { get; set; }
		public Image RatedMouseOver { get; set; }
		public Image Unrated { get; set; }
		public Image UnratedMouseOver { get; set; }
	}

	/// <summary>Five stars; clicking the n-th star sets Rating to n before Click is raised.</summary>
	public class RatingStar : Control
	{
		private const int StarCount = 5;
		private int mRating;

		public RatingStar()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
				ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
			BackColor = Color.Transparent;
		}

		public RatingImages CustomImages { get; } = new RatingImages();
		public Color TextColor { get; set; }
		public bool TextVisible { get; set; }

		public int Rating
		{
			get { return mRating; }
			set
			{
				mRating = value;
				Invalidate();
			}
		}

		private int StarWidth => Height > 0 ? Height : 16;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && e.X < StarCount * StarWidth)
				Rating = e.X / StarWidth + 1;
			base.OnMouseDown(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			int size = StarWidth;
			for (int i = 0; i < StarCount; i++)
			{
				Rectangle r = new Rectangle(i * size, 0, size, size);
				Image image = i < mRating ? CustomImages.Rated : CustomImages.Unrated;
				if (image != null)
					e.Graphics.DrawImage(image, r);
				else
					TextRenderer.DrawText(e.Graphics, i < mRating ? "\u2605" : "\u2606", Font, r, Enabled ? Color.Goldenrod : SystemColors.GrayText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
			}
			base.OnPaint(e);
		}
	}
}
