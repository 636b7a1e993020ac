using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.DataClad.UI
{
	/// <summary>
	/// A scrolling list of panels stacked from the top, each in a slot Border pixels wider on
	/// every side; a click on a panel selects it.
	/// </summary>
	public partial class PanelListBox : Panel
	{
		protected int mSelectedPanelIndex = -1;
		protected bool mDrawBorder = true;
		protected Brush mSelectedBrush = SystemBrushes.Highlight;
		protected Pen mBlackPen = Pens.Black;
		private int mBorder;

		public event EventHandler SelectedIndexChanged;

		public PanelListBox()
		{
			AutoScroll = true;
		}

		/// <summary>Pixels around each panel.</summary>
		public int Border
		{
			get { return mBorder; }
			set { mBorder = value; ArrangePanels(); }
		}

		public int SelectedIndex
		{
			get { return mSelectedPanelIndex; }
			set
			{
				mSelectedPanelIndex = value;
				Invalidate();
				if (SelectedIndexChanged != null)
				{
					SelectedIndexChanged(this, EventArgs.Empty);
				}
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Click += new EventHandler(Panel_Click);
			ArrangePanels();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			e.Control.Click -= new EventHandler(Panel_Click);
			ArrangePanels();
		}

		private void Panel_Click(object sender, EventArgs e)
		{
			SelectedIndex = Controls.IndexOf((Control)sender);
		}

		private void ArrangePanels()
		{
			int y = AutoScrollPosition.Y;
			foreach (Control c in Controls)
			{
				c.Location = new Point(mBorder, y + mBorder);
				y += c.Height + mBorder * 2;
			}
			Invalidate();
		}
	}
}
