using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.Utility
{
	/// <summary>
	/// A ListView that raises ItemHover when the mouse rests on another cell, telling whether the
	/// cell's text is cut off by its column.
	/// </summary>
	public class ListViewItemHover : ListView
	{
		public class ItemHoverEventArgs : EventArgs
		{
			private int mItem;
			private int mSubItem;
			private bool mItemTextInvisible;

			public ItemHoverEventArgs(int item, int subItem, bool itemTextInvisible)
			{
				mItem = item;
				mSubItem = subItem;
				mItemTextInvisible = itemTextInvisible;
			}

			/// <summary>Index of the hovered item in Items.</summary>
			public int Item { get { return mItem; } }
			/// <summary>Index of the hovered cell in the item's SubItems.</summary>
			public int SubItem { get { return mSubItem; } }
			/// <summary>True when the cell's text is wider than its column.</summary>
			public bool ItemTextInvisible { get { return mItemTextInvisible; } }
		}

		public delegate void ItemHoverEventHandler(object sender, ItemHoverEventArgs e);

		public event ItemHoverEventHandler ItemHover;

		private int mLastItem = -1;
		private int mLastSubItem = -1;

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			ListViewHitTestInfo hit = HitTest(e.Location);
			if (hit.Item == null || hit.SubItem == null)
			{
				mLastItem = mLastSubItem = -1;
				return;
			}
			int item = hit.Item.Index;
			int subItem = hit.Item.SubItems.IndexOf(hit.SubItem);
			if (item == mLastItem && subItem == mLastSubItem)
			{
				return;
			}
			mLastItem = item;
			mLastSubItem = subItem;
			if (ItemHover != null && subItem >= 0 && subItem < Columns.Count)
			{
				int textWidth = TextRenderer.MeasureText(hit.SubItem.Text, Font).Width;
				ItemHover(this, new ItemHoverEventArgs(item, subItem, textWidth > Columns[subItem].Width));
			}
		}
	}

	/// <summary>Orders ListView items by the text of one column, ascending or descending.</summary>
	public class ErrorLogColumnSorter : System.Collections.IComparer
	{
		private int mSortColumn;
		private SortOrder mOrder = SortOrder.None;

		public int SortColumn { get { return mSortColumn; } set { mSortColumn = value; } }
		public SortOrder Order { get { return mOrder; } set { mOrder = value; } }

		public int Compare(object x, object y)
		{
			ListViewItem a = (ListViewItem)x;
			ListViewItem b = (ListViewItem)y;
			string textA = mSortColumn < a.SubItems.Count ? a.SubItems[mSortColumn].Text : string.Empty;
			string textB = mSortColumn < b.SubItems.Count ? b.SubItems[mSortColumn].Text : string.Empty;
			int result = string.Compare(textA, textB, StringComparison.CurrentCultureIgnoreCase);
			if (mOrder == SortOrder.Descending)
			{
				return -result;
			}
			return mOrder == SortOrder.Ascending ? result : 0;
		}
	}
}
