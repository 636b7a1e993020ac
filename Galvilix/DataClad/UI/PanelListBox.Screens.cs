using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galvilix.DataClad.UI
{
	/// <summary>The list members the client's older windows use (009's MainForm2 and MiniMainForm).</summary>
	public partial class PanelListBox
	{
		public delegate void SelectionChangedEventHandler(object sender, EventArgs args);

		private bool mFillPanel;

		/// <summary>Raised when another panel becomes the selected one (SelectedIndexChanged under its older name).</summary>
		public event SelectionChangedEventHandler SelectionChanged
		{
			add { SelectedIndexChanged += new EventHandler(value); }
			remove { SelectedIndexChanged -= new EventHandler(value); }
		}

		/// <summary>Whether panels other than the selected one get an outline.</summary>
		public bool DrawBorder
		{
			get { return mDrawBorder; }
			set { mDrawBorder = value; Invalidate(); }
		}

		/// <summary>Whether each panel added is widened to the list's width.</summary>
		public bool FillPanel
		{
			get { return mFillPanel; }
			set { mFillPanel = value; }
		}

		/// <summary>The colour behind the selected panel.</summary>
		public Color SelectColor
		{
			get { SolidBrush brush = mSelectedBrush as SolidBrush; return brush == null ? Color.Empty : brush.Color; }
			set { mSelectedBrush = new SolidBrush(value); Invalidate(); }
		}

		public void AddPanel(Control panel)
		{
			if (mFillPanel)
			{
				panel.Width = ClientSize.Width - Border * 2;
			}
			Controls.Add(panel);
		}

		public void RemovePanel(Control panel)
		{
			int index = Controls.IndexOf(panel);
			Controls.Remove(panel);
			if (index >= 0 && index <= mSelectedPanelIndex)
			{
				SelectedIndex = Math.Min(mSelectedPanelIndex, Controls.Count - 1);
			}
		}

		public void SelectPanel(Control panel)
		{
			SelectedIndex = Controls.IndexOf(panel);
		}

		/// <summary>The selected panel, or null when none is.</summary>
		public Control GetSelectedPanel()
		{
			return mSelectedPanelIndex >= 0 && mSelectedPanelIndex < Controls.Count ? Controls[mSelectedPanelIndex] : null;
		}
	}
}
