// Stand-in for Xceed.SmartUI (not served by any registry): SmartTreeView, Node and the option list
// (SmartOptionList, its category Node and CheckBoxNode), shown by a Windows Forms TreeView.
// Written from the callers.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.SmartUI.Controls.TreeView
{
	internal class NativeTree : System.Windows.Forms.TreeView
	{
		bool doubleClick;
		internal bool programmatic, checking;

		public NativeTree() { HideSelection = false; }

		// A double click only raises ItemDoubleClick: the callers decide whether a node toggles.
		protected override void OnMouseDown(MouseEventArgs e) { doubleClick = e.Clicks >= 2; base.OnMouseDown(e); }
		protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); doubleClick = false; }
		protected override void OnBeforeExpand(TreeViewCancelEventArgs e) { if (doubleClick && !programmatic) e.Cancel = true; base.OnBeforeExpand(e); }
		protected override void OnBeforeCollapse(TreeViewCancelEventArgs e) { if (doubleClick && !programmatic) e.Cancel = true; base.OnBeforeCollapse(e); }
	}

	public class SmartTreeView : SmartControl
	{
		public SmartTreeView() : base(new NativeTree())
		{
			NativeTree t = Tree;
			t.AfterSelect += delegate { OnSelectedItemChanged(EventArgs.Empty); };
			t.NodeMouseClick += delegate(object s, TreeNodeMouseClickEventArgs e) { SmartItem i = e.Node.Tag as SmartItem; if (i != null) i.PerformClick(); };
			t.NodeMouseDoubleClick += delegate(object s, TreeNodeMouseClickEventArgs e)
			{
				SmartItem i = e.Node.Tag as SmartItem;
				if (i == null) return;
				if (i is Node) ((Node)i).OnDoubleClick();
				OnItemDoubleClick(new SmartItemEventArgs(i));
			};
			t.AfterExpand += delegate(object s, TreeViewEventArgs e) { Node n = e.Node.Tag as Node; if (n != null) n.NativeExpanded(true); };
			t.AfterCollapse += delegate(object s, TreeViewEventArgs e) { Node n = e.Node.Tag as Node; if (n != null) n.NativeExpanded(false); };
			t.AfterCheck += delegate(object s, TreeViewEventArgs e)
			{
				if (t.checking) return;
				Xceed.SmartUI.Controls.OptionList.CheckBoxNode c = e.Node.Tag as Xceed.SmartUI.Controls.OptionList.CheckBoxNode;
				if (c != null) c.Checked = e.Node.Checked;
				else if (e.Node.Checked) { t.checking = true; e.Node.Checked = false; t.checking = false; }
			};
		}

		public SmartTreeView(IContainer container) : this() { if (container != null) container.Add(this); }

		internal NativeTree Tree { get { return (NativeTree)inner; } }

		public override SmartItem SelectedItem
		{
			get { return Tree.SelectedNode != null ? Tree.SelectedNode.Tag as SmartItem : null; }
			set { Tree.SelectedNode = value != null ? value.tn : null; }
		}
	}

	public class Node : SmartItem
	{
		bool expanded;

		public Node() { Bind(new TreeNode()); }
		public Node(string text) : this() { Text = text; }
		public Node(string text, int imageIndex) : this(text) { ImageIndex = imageIndex; }

		public int OverImageIndex { get; set; }
		// The image list of the node's tree (one is created when the tree has none yet).
		public ImageList ImageList
		{
			get
			{
				SmartControl c = ParentSmartControl;
				if (c != null && c.ItemsImageList == null) c.ItemsImageList = new ImageList();
				return c != null ? c.ItemsImageList : null;
			}
		}
		public event EventHandler ExpandedChanged;
		public event EventHandler DoubleClick;

		public bool Expanded
		{
			get { return expanded; }
			set
			{
				if (expanded == value) return;
				expanded = value;
				Sync();
				if (ExpandedChanged != null) ExpandedChanged(this, EventArgs.Empty);
			}
		}

		internal void NativeExpanded(bool value)
		{
			if (expanded == value) return;
			expanded = value;
			if (ExpandedChanged != null) ExpandedChanged(this, EventArgs.Empty);
		}

		internal void OnDoubleClick() { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); }

		internal override void Sync()
		{
			base.Sync();
			if (tn == null || tn.TreeView == null || tn.IsExpanded == expanded) return;
			NativeTree t = tn.TreeView as NativeTree;
			if (t != null) t.programmatic = true;
			if (expanded) tn.Expand(); else tn.Collapse();
			if (t != null) t.programmatic = false;
		}
	}
}

namespace Xceed.SmartUI.Controls.OptionList
{
	/// <summary>A tree whose CheckBoxNode items carry check boxes; other nodes group them.</summary>
	public class SmartOptionList : Xceed.SmartUI.Controls.TreeView.SmartTreeView
	{
		public SmartOptionList() { Tree.CheckBoxes = true; }
		public SmartOptionList(IContainer container) : this() { if (container != null) container.Add(this); }
	}

	public class Node : Xceed.SmartUI.Controls.TreeView.Node
	{
		public Node() { }
		public Node(string text) : base(text) { }
	}

	public class CheckBoxNode : SmartItem
	{
		bool check;

		public CheckBoxNode() { Bind(new TreeNode()); }
		public CheckBoxNode(string text) : this() { Text = text; }

		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return check; }
			set
			{
				if (check == value) return;
				check = value;
				Sync();
				if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
			}
		}

		internal override void Sync()
		{
			base.Sync();
			if (tn.Checked == check) return;
			Xceed.SmartUI.Controls.TreeView.NativeTree t = tn.TreeView as Xceed.SmartUI.Controls.TreeView.NativeTree;
			if (t != null) t.checking = true;
			tn.Checked = check;
			if (t != null) t.checking = false;
		}
	}
}
