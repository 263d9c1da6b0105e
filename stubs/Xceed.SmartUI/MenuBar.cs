// Stand-in for Xceed.SmartUI (not served by any registry): SmartMenuBar and its menu items, shown by
// a Windows Forms MenuStrip and its ToolStripMenuItems. Written from the callers.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.MenuBar
{
	public class SmartMenuBar : SmartControl
	{
		public SmartMenuBar() : base(new MenuStrip()) { Dock = DockStyle.Top; }
		public SmartMenuBar(IContainer container) : this() { if (container != null) container.Add(this); }
	}

	public class MenuItem : SmartItem
	{
		public MenuItem() { Bind(new ToolStripMenuItem()); }
		public MenuItem(string text) : base(text) { Bind(new ToolStripMenuItem()); }

		public bool Checked
		{
			get { return ((ToolStripMenuItem)tsi).Checked; }
			set { ((ToolStripMenuItem)tsi).Checked = value; }
		}
	}

	public class MainMenuItem : MenuItem
	{
		public MainMenuItem() { }
		public MainMenuItem(string text) : base(text) { }
	}

	public class PopupMenuItem : MenuItem
	{
		public PopupMenuItem() { }
		public PopupMenuItem(string text) : base(text) { }

		/// <summary>Shows the item's list at the location of its menu bar (the callers place the bar first).</summary>
		public void OpenDropDown()
		{
			SmartControl bar = ParentSmartControl;
			Point pt = bar == null ? Cursor.Position
				: bar.Parent != null ? bar.Parent.PointToScreen(bar.Location) : bar.PointToScreen(Point.Empty);
			// The items are lent to a context menu while it is open: the item's own drop-down
			// needs a shown owner, which a hidden bar does not have.
			ToolStripMenuItem m = (ToolStripMenuItem)tsi;
			ToolStripItem[] items = new ToolStripItem[m.DropDownItems.Count];
			m.DropDownItems.CopyTo(items, 0);
			ContextMenuStrip menu = new ContextMenuStrip();
			menu.Items.AddRange(items);
			menu.Closed += delegate
			{
				EventHandler back = null;
				back = delegate
				{
					Application.Idle -= back;
					foreach (ToolStripItem i in items) if (menu.Items.Contains(i)) m.DropDownItems.Add(i);
					menu.Dispose();
				};
				Application.Idle += back;
			};
			menu.Show(pt);
		}
	}

	public class SeparatorMenuItem : SmartItem
	{
		public SeparatorMenuItem() { Bind(new ToolStripSeparator()); }
	}
}
