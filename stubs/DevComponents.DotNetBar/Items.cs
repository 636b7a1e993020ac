// Stands in for the DevComponents DotNetBar library: the items (BaseItem, ButtonItem, LabelItem, ...).
// Each item is shown through a Windows Forms ToolStripItem: a ButtonItem is a menu item whose sub-items
// form its drop-down, so menus, pop-ups and explorer-bar links show and raise Click for real.
namespace DevComponents.DotNetBar
{
	using System;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public abstract class BaseItem : Component
	{
		internal readonly ToolStripItem Item;
		private bool mVisible = true;
		// The BaseItem or Control whose collection holds this item.
		internal object Owner;
		// Set when the item is registered with a manager as a pop-up.
		internal DotNetBarManager Manager;

		protected BaseItem(ToolStripItem item)
		{
			Item = item;
			SubItems = new SubItemsCollection(this, OnSubItemsChanged);
			Item.Click += delegate
			{
				OnClick();
			};
		}

		public string Name { get { return Item.Name; } set { Item.Name = value; } }
		public string Text { get { return Item.Text; } set { Item.Text = value; } }
		public bool Enabled { get { return Item.Enabled; } set { Item.Enabled = value; } }
		public string Tooltip { get { return Item.ToolTipText; } set { Item.ToolTipText = value; } }
		public object Tag { get; set; }
		public Cursor Cursor { get; set; }
		public string GlobalName { get; set; }
		public SubItemsCollection SubItems { get; }

		public bool Visible
		{
			get { return mVisible; }
			set
			{
				mVisible = value;
				UpdateAvailable();
			}
		}

		public event EventHandler Click;

		/// <summary>Shown when Visible and not inside a collapsed explorer-bar group.</summary>
		internal void UpdateAvailable()
		{
			ExplorerBarGroupItem group = Owner as ExplorerBarGroupItem;
			Item.Available = mVisible && (group == null || group.Expanded);
		}

		internal virtual void OnSubItemsChanged()
		{
		}

		protected virtual void OnClick()
		{
			Click?.Invoke(this, EventArgs.Empty);
			FindManager()?.RaiseItemClick(this);
		}

		/// <summary>The manager of the bar (or pop-up) the item belongs to, or null.</summary>
		internal DotNetBarManager FindManager()
		{
			if (Manager != null)
				return Manager;
			BaseItem parent = Owner as BaseItem;
			if (parent != null)
				return parent.FindManager();
			Bar bar = Owner as Bar;
			return bar?.Manager;
		}

		/// <summary>This item or one of its sub-items (at any depth) with the given name, or null.</summary>
		internal BaseItem Find(string name)
		{
			if (Name == name)
				return this;
			return SubItems.Find(name);
		}
	}

	/// <summary>The sub-items of an item, or the items of a bar or explorer bar.</summary>
	public class SubItemsCollection : Collection<BaseItem>
	{
		private readonly object mOwner;
		private readonly Action mChanged;

		internal SubItemsCollection(object owner, Action changed)
		{
			mOwner = owner;
			mChanged = changed;
		}

		public BaseItem this[string name]
		{
			get
			{
				foreach (BaseItem item in this)
					if (item.Name == name)
						return item;
				return null;
			}
		}

		public void AddRange(BaseItem[] items)
		{
			foreach (BaseItem item in items)
				base.InsertItem(Count, Adopt(item));
			mChanged();
		}

		internal BaseItem Find(string name)
		{
			foreach (BaseItem item in this)
			{
				BaseItem found = item.Find(name);
				if (found != null)
					return found;
			}
			return null;
		}

		private BaseItem Adopt(BaseItem item)
		{
			item.Owner = mOwner;
			item.UpdateAvailable();
			return item;
		}

		protected override void InsertItem(int index, BaseItem item)
		{
			base.InsertItem(index, Adopt(item));
			mChanged();
		}

		protected override void SetItem(int index, BaseItem item)
		{
			base.SetItem(index, Adopt(item));
			mChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			mChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			mChanged();
		}
	}

	/// <summary>A button, menu item or pop-up menu; its sub-items are its drop-down.</summary>
	public class ButtonItem : BaseItem
	{
		private readonly ToolStripMenuItem mMenuItem;

		public ButtonItem() : this(new ToolStripMenuItem())
		{
		}

		public ButtonItem(string name) : this()
		{
			Name = name;
		}

		private ButtonItem(ToolStripMenuItem item) : base(item)
		{
			mMenuItem = item;
			mMenuItem.DropDown.Opening += delegate
			{
				FindManager()?.RaisePopupShowing(this);
			};
		}

		public Image Image { get { return Item.Image; } set { Item.Image = value; } }
		public Color ForeColor { get { return Item.ForeColor; } set { Item.ForeColor = value; } }
		public bool Checked { get { return mMenuItem.Checked; } set { mMenuItem.Checked = value; } }

		public bool FontBold
		{
			get { return Item.Font.Bold; }
			set { Item.Font = new Font(Item.Font, value ? FontStyle.Bold : FontStyle.Regular); }
		}

		public eButtonStyle ButtonStyle { get; set; }
		public eButtonColor ColorTable { get; set; }
		public Color HotForeColor { get; set; }
		public bool HotFontUnderline { get; set; }
		public eHotTrackingStyle HotTrackingStyle { get; set; }
		public int ImagePaddingHorizontal { get; set; }
		public int ImagePaddingVertical { get; set; }
		public ePopupSide PopupSide { get; set; }
		public eDotNetBarStyle Style { get; set; }

		/// <summary>Shows the sub-items as a pop-up menu at a point on the screen.</summary>
		public void PopupMenu(Point screenPoint)
		{
			mMenuItem.DropDown.Show(screenPoint);
		}

		internal void ShowDropDown(Control control, Point point)
		{
			mMenuItem.DropDown.Show(control, point);
		}

		internal override void OnSubItemsChanged()
		{
			mMenuItem.DropDownItems.Clear();
			foreach (BaseItem item in SubItems)
				mMenuItem.DropDownItems.Add(item.Item);
		}
	}

	public class LabelItem : BaseItem
	{
		public LabelItem() : base(new ToolStripLabel())
		{
		}

		public Image Image { get { return Item.Image; } set { Item.Image = value; } }
		public Color ForeColor { get { return Item.ForeColor; } set { Item.ForeColor = value; } }
	}

	/// <summary>A tab of a dock bar; it shows its text.</summary>
	public class DockContainerItem : BaseItem
	{
		public DockContainerItem() : base(new ToolStripLabel())
		{
		}
	}

	/// <summary>A group of an ExplorerBar: a bold title that expands or collapses its sub-items when clicked.</summary>
	public class ExplorerBarGroupItem : BaseItem
	{
		private bool mExpanded;

		public ExplorerBarGroupItem() : base(new ToolStripLabel())
		{
			Item.Font = new Font(Item.Font, FontStyle.Bold);
		}

		public bool Expanded
		{
			get { return mExpanded; }
			set
			{
				if (mExpanded == value)
					return;
				mExpanded = value;
				foreach (BaseItem item in SubItems)
					item.UpdateAvailable();
				ExpandChange?.Invoke(this, EventArgs.Empty);
			}
		}

		public Image Image { get { return Item.Image; } set { Item.Image = value; } }
		public ElementStyle BackStyle { get; } = new ElementStyle();
		public ElementStyle TitleStyle { get; } = new ElementStyle();
		public ElementStyle TitleHotStyle { get; } = new ElementStyle();
		public bool CanCustomize { get; set; }
		public bool DropShadow { get; set; }
		public Color ExpandBackColor { get; set; }
		public Color ExpandBorderColor { get; set; }
		public Color ExpandForeColor { get; set; }
		public Color ExpandHotBackColor { get; set; }
		public Color ExpandHotBorderColor { get; set; }
		public Color ExpandHotForeColor { get; set; }
		public int SubItemsMargin { get; set; }

		public event EventHandler ExpandChange;

		protected override void OnClick()
		{
			Expanded = !Expanded;
			base.OnClick();
		}

		internal override void OnSubItemsChanged()
		{
			(Owner as ExplorerBar)?.RecalcLayout();
		}
	}
}
