using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>
	/// One row of a ListBoxImage: a picture at the left, a bold title and a line of details under it.
	/// </summary>
	public class ListBoxImageItem
	{
		private int mId;
		private string mTitle;
		private string mDetails;
		private Image mImage;
		private Color mTitleColor;
		private Color mDetailsColor;
		private bool mClickEnabled;
		private string mToolTip = string.Empty;
		private object mTag;

		public ListBoxImageItem(int id, string title, string details, Image image, Color titleColor, Color detailsColor)
		{
			mId = id;
			mTitle = title;
			mDetails = details;
			mImage = image;
			mTitleColor = titleColor;
			mDetailsColor = detailsColor;
		}

		public int Id { get { return mId; } }
		public string Title { get { return mTitle; } }
		public string Details { get { return mDetails; } set { mDetails = value; } }
		public Image Image { get { return mImage; } }
		public Color TitleColor { get { return mTitleColor; } }
		public Color DetailsColor { get { return mDetailsColor; } }
		/// <summary>Whether a single click acts on the row (else only a double click does).</summary>
		public bool ClickEnabled { get { return mClickEnabled; } set { mClickEnabled = value; } }
		public string ToolTip { get { return mToolTip; } set { mToolTip = value; } }
		public object Tag { get { return mTag; } set { mTag = value; } }

		public override string ToString()
		{
			return mTitle;
		}
	}

	/// <summary>
	/// An owner-drawn list box of ListBoxImageItem rows; the row under the mouse shows its tooltip.
	/// </summary>
	public class ListBoxImage : ListBox
	{
		private ToolTip mToolTip = new ToolTip();
		private int mToolTipIndex = -1;

		public ListBoxImage()
		{
			DrawMode = DrawMode.OwnerDrawVariable;
		}

		protected override void OnMeasureItem(MeasureItemEventArgs e)
		{
			e.ItemHeight = Math.Max(ItemHeight, 40);
			base.OnMeasureItem(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
			{
				ListBoxImageItem item = Items[e.Index] as ListBoxImageItem;
				if (item == null)
				{
					TextRenderer.DrawText(e.Graphics, Items[e.Index].ToString(), Font, e.Bounds, e.ForeColor, TextFormatFlags.Left);
				}
				else
				{
					int left = e.Bounds.Left + 4;
					int imageSide = e.Bounds.Height - 8;
					if (item.Image != null)
					{
						e.Graphics.DrawImage(item.Image, new Rectangle(left, e.Bounds.Top + 4, imageSide, imageSide));
					}
					left += imageSide + 6;
					Rectangle text = new Rectangle(left, e.Bounds.Top + 4, e.Bounds.Right - left - 2, e.Bounds.Height - 8);
					using (Font bold = new Font(Font, FontStyle.Bold))
					{
						TextRenderer.DrawText(e.Graphics, item.Title, bold, text, item.TitleColor, TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
						text.Y += bold.Height;
						text.Height -= bold.Height;
					}
					TextRenderer.DrawText(e.Graphics, item.Details, Font, text, item.DetailsColor, TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
				}
			}
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int index = IndexFromPoint(e.Location);
			if (index != mToolTipIndex)
			{
				mToolTipIndex = index;
				ListBoxImageItem item = (index >= 0 && index < Items.Count) ? Items[index] as ListBoxImageItem : null;
				mToolTip.SetToolTip(this, item != null ? item.ToolTip : string.Empty);
			}
		}
	}
}
