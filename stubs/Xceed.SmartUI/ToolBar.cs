// Stand-in for Xceed.SmartUI (not served by any registry): SmartToolBar and its tools, shown by a
// Windows Forms ToolStrip and its ToolStripItems. Written from the callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.ToolBar
{
	public class SmartToolBar : SmartControl
	{
		public SmartToolBar() : base(new ToolStrip { GripStyle = ToolStripGripStyle.Hidden }) { Dock = DockStyle.Top; }
		public SmartToolBar(IContainer container) : this() { if (container != null) container.Add(this); }
	}

	public class Tool : SmartItem
	{
		public Tool() : this(-1) { }
		public Tool(int imageIndex) : this("", imageIndex) { }
		public Tool(string text) : this(text, -1) { }
		public Tool(string text, int imageIndex) : base(text, imageIndex) { Bind(CreateNative()); }

		public Cursor Cursor { get; set; }

		internal virtual ToolStripItem CreateNative() { return new ToolStripButton(); }
	}

	public class SeparatorTool : Tool
	{
		internal override ToolStripItem CreateNative() { return new ToolStripSeparator(); }
	}

	public class LabelTool : Tool
	{
		public LabelTool() { }
		public LabelTool(string text) : base(text) { }

		public int TextWidth { get { return Width; } set { Width = value; } }

		internal override ToolStripItem CreateNative() { return new ToolStripLabel(); }
	}

	public class CheckTool : Tool
	{
		bool check;

		public CheckTool() { }
		public CheckTool(int imageIndex) : base(imageIndex) { }
		public CheckTool(string text) : base(text) { }

		public bool Grouped { get; set; }
		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return check; }
			set
			{
				if (check == value) return;
				check = value;
				Sync();
				if (value && Grouped && owner != null)
					foreach (SmartItem i in owner)
						if (i != this && i is CheckTool && ((CheckTool)i).Grouped) ((CheckTool)i).Checked = false;
				if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
			}
		}

		internal override ToolStripItem CreateNative()
		{
			ToolStripButton b = new ToolStripButton { CheckOnClick = true };
			b.CheckedChanged += delegate { Checked = b.Checked; };
			return b;
		}

		internal override void Sync()
		{
			base.Sync();
			if (tsi != null) ((ToolStripButton)tsi).Checked = check;
		}
	}

	public class ComboBoxItem : SmartItem
	{
		public ComboBoxItem() { }
		public ComboBoxItem(string text) : base(text) { }

		internal override void Sync() { if (ParentItem is ComboBoxTool) ParentItem.ChildrenChanged(); }
	}

	/// <summary>A drop-down list of ComboBoxItem; the visible items are shown.</summary>
	public class ComboBoxTool : Tool
	{
		bool filling;

		public ComboBoxTool() { }
		public ComboBoxTool(string text) : base(text) { }

		public ImageList ItemsImageList { get; set; }
		public event EventHandler SelectedItemChanged;

		ToolStripComboBox Combo { get { return (ToolStripComboBox)tsi; } }

		public SmartItem SelectedItem
		{
			get { return Combo.SelectedItem as SmartItem; }
			set { Combo.SelectedItem = value; }
		}

		internal override ToolStripItem CreateNative()
		{
			ToolStripComboBox c = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
			// Mono's finalizer of a tool strip host disposes its combo box on the finalizer thread,
			// where the tool strip's layout throws and ends the process: the strip disposes it instead.
			GC.SuppressFinalize(c);
			c.SelectedIndexChanged += delegate { if (!filling && SelectedItemChanged != null) SelectedItemChanged(this, EventArgs.Empty); };
			return c;
		}

		internal override SmartItem CreateChild(string text) { return new ComboBoxItem(text); }

		internal override void ChildrenChanged()
		{
			if (tsi == null) return;
			object selected = Combo.SelectedItem;
			filling = true;
			Combo.Items.Clear();
			foreach (SmartItem i in Items) if (i.Visible) Combo.Items.Add(i);
			Combo.SelectedItem = selected;
			filling = false;
		}
	}

	public class MenuTool : Tool
	{
		internal override ToolStripItem CreateNative() { return new ToolStripDropDownButton(); }
	}

	/// <summary>A button with a drop-down list of menu items.</summary>
	public class MixedTool : Tool
	{
		public MixedTool() { }
		public MixedTool(int imageIndex) : base(imageIndex) { }

		public void OpenDropDown() { ((ToolStripDropDownItem)tsi).ShowDropDown(); }

		internal override ToolStripItem CreateNative() { return new ToolStripSplitButton(); }
	}
}
