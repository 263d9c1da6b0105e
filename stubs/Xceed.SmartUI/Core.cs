// Stand-in for Xceed.SmartUI (not served by any registry): the item model shared by the SmartUI
// controls. Written from the callers; each item drives a real Windows Forms object (ToolStripItem,
// TreeNode or TabPage) that its control shows.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.SmartUI.UIStyle
{
	public enum UIStyle
	{
		System, Custom, Explorer, Flat, MSOffice2000, MSOffice2003, Microsoft, Office2003, Office2003ExGreen,
		Office2007, Office2007Silver, OfficeXP, OutlookXP, Phosphorus, Professional, Standard, Standard2003,
		VisualStudio, VisualStudio2005, Windows, WindowsClassic, WindowsXP, XP, XPTheme
	}
}

namespace Xceed.SmartUI
{
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	public delegate void SmartItemClickEventHandler(object sender, SmartItemClickEventArgs e);
	public delegate void SmartItemEventHandler(object sender, SmartItemEventArgs e);
	public delegate void SmartItemPaintEventHandler(object sender, SmartItemPaintEventArgs e);

	public class SmartItemEventArgs : EventArgs
	{
		public SmartItemEventArgs(SmartItem item) { Item = item; }
		public SmartItem Item { get; private set; }
	}

	public class SmartItemClickEventArgs : SmartItemEventArgs
	{
		public SmartItemClickEventArgs(SmartItem item) : base(item) { }
	}

	public class SmartPainter
	{
		readonly Graphics g;
		public SmartPainter(Graphics g) { this.g = g; }
		public void DrawRectangle(Color color, Rectangle rect) { using (Pen p = new Pen(color)) g.DrawRectangle(p, rect); }
	}

	public class SmartItemPaintEventArgs : SmartItemEventArgs
	{
		public SmartItemPaintEventArgs(SmartItem item, Graphics g, Rectangle bounds) : base(item)
		{
			Graphics = g; Bounds = bounds; SmartPaint = new SmartPainter(g);
		}
		public Graphics Graphics { get; private set; }
		public Rectangle Bounds { get; private set; }
		public SmartPainter SmartPaint { get; private set; }
	}

	/// <summary>An item of a SmartUI control; the native object it drives is one of tsi, tn or tp.</summary>
	public class SmartItem
	{
		internal ToolStripItem tsi;
		internal TreeNode tn;
		internal TabPage tp;
		internal SmartItemCollection owner;
		string text = "", toolTip;
		Image image;
		int imageIndex = -1, width = -1, height = -1;
		bool visible = true, enabled = true;
		Font font;
		Image shownImage;
		int shownIndex;

		public SmartItem() { Items = new SmartItemCollection(this, null); }
		public SmartItem(string text) : this() { Text = text; }
		public SmartItem(int imageIndex) : this() { ImageIndex = imageIndex; }
		public SmartItem(string text, int imageIndex) : this(text) { ImageIndex = imageIndex; }

		internal void Bind(ToolStripItem item)
		{
			tsi = item; item.Tag = this;
			item.Click += delegate { if (!(item is ToolStripSplitButton)) PerformClick(); };
			if (item is ToolStripSplitButton) ((ToolStripSplitButton)item).ButtonClick += delegate { PerformClick(); };
			item.Paint += delegate(object s, PaintEventArgs e) {
				if (Paint != null) Paint(this, new SmartItemPaintEventArgs(this, e.Graphics, new Rectangle(Point.Empty, item.Size)));
			};
			Sync();
		}

		internal void Bind(TreeNode node) { tn = node; node.Tag = this; Sync(); }
		internal void Bind(TabPage page) { tp = page; page.Tag = this; Sync(); }

		public string Name { get; set; }
		public object Tag { get; set; }
		public bool UseMnemonic { get; set; }
		public bool FitHeightToLayout { get; set; }
		public bool FitWidthToLayout { get; set; }
		public virtual string Text { get { return text; } set { text = value ?? ""; Sync(); } }
		public string ToolTipText { get { return toolTip; } set { toolTip = value; Sync(); } }
		public Image Image { get { return image; } set { image = value; Sync(); } }
		public int ImageIndex { get { return imageIndex; } set { imageIndex = value; Sync(); } }
		public bool Visible { get { return visible; } set { visible = value; Sync(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; Sync(); } }
		public Font Font { get { return font ?? (ParentSmartControl != null ? ParentSmartControl.Font : Control.DefaultFont); } set { font = value; Sync(); } }
		public int Width
		{
			get { return tsi != null ? tsi.Width : tn != null ? tn.Bounds.Width : width; }
			set { width = value; Sync(); }
		}
		public int Height
		{
			get { return tsi != null ? tsi.Height : tn != null ? tn.Bounds.Height : height; }
			set { height = value; Sync(); }
		}

		public Rectangle Bounds { get { return tsi != null ? tsi.Bounds : tn != null ? tn.Bounds : tp != null ? tp.Bounds : Rectangle.Empty; } }

		public SmartItemCollection Items { get; private set; }
		public SmartItem ParentItem { get { return owner != null ? owner.ownerItem : null; } }
		public SmartControl ParentSmartControl
		{
			get { return owner == null ? null : owner.ownerControl ?? (owner.ownerItem != null ? owner.ownerItem.ParentSmartControl : null); }
		}
		public int Index
		{
			get { return owner != null ? owner.IndexOf(this) : -1; }
			set
			{
				SmartItemCollection c = owner;
				if (c == null || value < 0 || value >= c.Count || value == c.IndexOf(this)) return;
				c.Remove(this);
				c.Insert(value, this);
			}
		}

		public bool Selected
		{
			get
			{
				if (tn != null) return tn.TreeView != null && tn.TreeView.SelectedNode == tn;
				return ParentSmartControl != null && ParentSmartControl.SelectedItem == this;
			}
			set { if (value && ParentSmartControl != null) ParentSmartControl.SelectedItem = this; }
		}

		public void Select() { Selected = true; }

		public event SmartItemClickEventHandler Click;
		public event SmartItemPaintEventHandler Paint;

		internal void PerformClick()
		{
			SmartItemClickEventArgs e = new SmartItemClickEventArgs(this);
			OnClick(e);
			SmartControl c = ParentSmartControl;
			if (c != null) c.OnItemClick(e);
		}

		protected virtual void OnClick(SmartItemClickEventArgs e) { if (Click != null) Click(this, e); }

		/// <summary>Copies the item's state to its native object.</summary>
		internal virtual void Sync()
		{
			if (tsi != null)
			{
				if (!(tsi is ToolStripControlHost)) tsi.Text = text;
				tsi.ToolTipText = toolTip;
				tsi.Available = visible;
				tsi.Enabled = enabled;
				if (font != null) tsi.Font = font;
				if (image != null || imageIndex < 0) tsi.Image = image;
				else tsi.ImageIndex = imageIndex;
				if (width >= 0 || height >= 0)
				{
					tsi.AutoSize = false;
					tsi.Size = new Size(width >= 0 ? width : tsi.Width, height >= 0 ? height : tsi.Height);
				}
			}
			if (tn != null)
			{
				tn.Text = text;
				tn.ToolTipText = toolTip;
				tn.NodeFont = font;
				if (image != null && tn.TreeView != null && shownImage != image)
				{
					if (tn.TreeView.ImageList == null) tn.TreeView.ImageList = new ImageList();
					tn.TreeView.ImageList.Images.Add(image);
					shownImage = image;
					shownIndex = tn.TreeView.ImageList.Images.Count - 1;
				}
				int idx = image != null && shownImage == image ? shownIndex : imageIndex;
				if (idx >= 0) { tn.ImageIndex = idx; tn.SelectedImageIndex = idx; }
				foreach (SmartItem child in Items) if (child.tn != null) child.Sync();
			}
			if (tp != null)
			{
				tp.Text = text;
				tp.ToolTipText = toolTip;
				tp.ImageIndex = imageIndex;
				tp.Enabled = enabled;
			}
		}

		internal virtual SmartItem CreateChild(string text) { return new SmartItem(text); }
		internal virtual void ChildrenChanged() { }

		public override string ToString() { return text; }
	}

	public class SmartItemCollection : IEnumerable
	{
		internal readonly SmartItem ownerItem;
		internal readonly SmartControl ownerControl;
		readonly ArrayList list = new ArrayList();

		internal SmartItemCollection(SmartItem ownerItem, SmartControl ownerControl)
		{
			this.ownerItem = ownerItem; this.ownerControl = ownerControl;
		}

		public int Count { get { return list.Count; } }
		public SmartItem this[int index] { get { return (SmartItem)list[index]; } }
		public int IndexOf(SmartItem item) { return list.IndexOf(item); }
		public bool Contains(SmartItem item) { return list.Contains(item); }
		public IEnumerator GetEnumerator() { return ((ArrayList)list.Clone()).GetEnumerator(); }

		public int Add(SmartItem item) { Insert(list.Count, item); return list.Count - 1; }

		public int Add(string text) { return Add(ownerItem != null ? ownerItem.CreateChild(text) : new SmartItem(text)); }

		public int Add(string text, int imageIndex) { int i = Add(text); this[i].ImageIndex = imageIndex; return i; }

		public void AddRange(object[] items) { foreach (SmartItem item in items) Add(item); }

		public void Insert(int index, SmartItem item)
		{
			list.Insert(index, item);
			item.owner = this;
			IList natives = Natives(item);
			object n = Native(item);
			if (natives != null && n != null)
			{
				if (item.tsi != null && item.tsi.Owner != null) item.tsi.Owner.Items.Remove(item.tsi);
				else if (item.tn != null && (item.tn.Parent != null || item.tn.TreeView != null)) item.tn.Remove();
				else if (item.tp != null && item.tp.Parent is TabControl) ((TabControl)item.tp.Parent).TabPages.Remove(item.tp);
				if (index >= natives.Count) natives.Add(n);
				else if (natives is TabControl.TabPageCollection) ((TabControl.TabPageCollection)natives).Insert(index, (TabPage)n);
				else natives.Insert(index, n);
			}
			item.Sync();
			if (ownerItem != null) ownerItem.ChildrenChanged();
		}

		public void Remove(SmartItem item)
		{
			if (!list.Contains(item)) return;
			list.Remove(item);
			Detach(item);
		}

		public void RemoveAt(int index) { Remove(this[index]); }

		public void Clear()
		{
			foreach (SmartItem item in list.ToArray()) Remove(item);
		}

		public void SelectFirstItem() { if (list.Count > 0) this[0].Select(); }

		void Detach(SmartItem item)
		{
			IList natives = Natives(item);
			object n = Native(item);
			if (natives != null && n != null && natives.Contains(n)) natives.Remove(n);
			if (item.owner == this) item.owner = null;
			if (ownerItem != null) ownerItem.ChildrenChanged();
		}

		static object Native(SmartItem item) { return (object)item.tsi ?? (object)item.tn ?? item.tp; }

		/// <summary>The native list that shows this collection's items of the given kind.</summary>
		IList Natives(SmartItem item)
		{
			if (ownerItem != null)
			{
				if (item.tn != null && ownerItem.tn != null) return ownerItem.tn.Nodes;
				if (item.tsi != null && ownerItem.tsi is ToolStripDropDownItem) return ((ToolStripDropDownItem)ownerItem.tsi).DropDownItems;
				return null;
			}
			return ownerControl != null ? ownerControl.NativeItems(item) : null;
		}
	}

	/// <summary>Base of the SmartUI controls: a container that shows one real Windows Forms control.</summary>
	public class SmartControl : Control, ISupportInitialize
	{
		internal readonly Control inner;
		ImageList imageList;
		SmartItem selected;
		int updateLevel;

		internal SmartControl(Control inner)
		{
			this.inner = inner;
			Items = new SmartItemCollection(null, this);
			inner.Dock = DockStyle.Fill;
			Controls.Add(inner);
			inner.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
			inner.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
			inner.MouseMove += delegate(object s, MouseEventArgs e) { OnMouseMove(e); };
			inner.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
			inner.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
			inner.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
			inner.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
		}

		public SmartItemCollection Items { get; private set; }
		public Xceed.SmartUI.UIStyle.UIStyle UIStyle { get; set; }

		public ImageList ItemsImageList
		{
			get { return imageList; }
			set
			{
				imageList = value;
				if (inner is ToolStrip) ((ToolStrip)inner).ImageList = value;
				else if (inner is System.Windows.Forms.TreeView) ((System.Windows.Forms.TreeView)inner).ImageList = value;
				else if (inner is TabControl) ((TabControl)inner).ImageList = value;
			}
		}

		public virtual SmartItem SelectedItem
		{
			get { return selected; }
			set { if (selected != value) { selected = value; OnSelectedItemChanged(EventArgs.Empty); } }
		}

		public event EventHandler SelectedItemChanged;
		public event SmartItemClickEventHandler ItemClick;
		public event SmartItemEventHandler ItemDoubleClick;

		protected virtual void OnSelectedItemChanged(EventArgs e) { if (SelectedItemChanged != null) SelectedItemChanged(this, e); }
		internal void OnItemClick(SmartItemClickEventArgs e) { if (ItemClick != null) ItemClick(this, e); }
		internal void OnItemDoubleClick(SmartItemEventArgs e) { if (ItemDoubleClick != null) ItemDoubleClick(this, e); }

		public void SuspendUpdate() { if (updateLevel++ == 0) inner.SuspendLayout(); }
		public void ResumeUpdate() { if (updateLevel > 0 && --updateLevel == 0) { inner.ResumeLayout(); inner.Invalidate(); } }

		public virtual SmartItem GetItemAtPoint(Point pt)
		{
			if (inner is ToolStrip) { ToolStripItem i = ((ToolStrip)inner).GetItemAt(pt); return i != null ? i.Tag as SmartItem : null; }
			if (inner is System.Windows.Forms.TreeView) { TreeNode n = ((System.Windows.Forms.TreeView)inner).GetNodeAt(pt); return n != null ? n.Tag as SmartItem : null; }
			return null;
		}

		internal IList NativeItems(SmartItem item)
		{
			if (item.tsi != null && inner is ToolStrip) return ((ToolStrip)inner).Items;
			if (item.tn != null && inner is System.Windows.Forms.TreeView) return ((System.Windows.Forms.TreeView)inner).Nodes;
			if (item.tp != null && inner is TabControl) return ((TabControl)inner).TabPages;
			return null;
		}

		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); inner.Font = Font; }
		protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); inner.BackColor = BackColor; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
