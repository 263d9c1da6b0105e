// Stand-in for Xceed.Grid (not served by any registry): the grid elements and rows (data rows,
// the insertion row, value rows, the column headers), groups and detail grids. Written from the
// callers only.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid.Collections;

namespace Xceed.Grid
{
	public abstract class GridElement
	{
		bool visible = true;
		GridControl grid;
		internal virtual GridControl ParentGrid { get { return grid; } set { grid = value; } }

		public object Tag { get; set; }
		public bool ReadOnly { get; set; }
		public GridControl GridControl => ParentGrid;
		public virtual void Remove() { }
		public virtual bool Visible
		{
			get { return visible; }
			set { if (visible != value) { visible = value; Changed(true); } }
		}
		/// <summary>Tells the grid that the element changed; layout when rows or columns move.</summary>
		internal void Changed(bool layout)
		{
			if (ParentGrid == null) return;
			if (this is Column) ParentGrid.ColumnsChanged();
			else if (layout) ParentGrid.RowsChanged(); else ParentGrid.Repaint();
		}
	}

	public class VisualGridElementStyle
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Font Font { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
	}

	public abstract class VisualGridElement : GridElement
	{
		Color backColor, foreColor;
		Font font;

		public Color BackColor { get { return backColor; } set { backColor = value; Changed(false); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(false); } }
		public Font Font { get { return font; } set { font = value; Changed(false); } }
		public Image BackgroundImage { get; set; }
		public ContentAlignment BackgroundImageAlignment { get; set; }
		public bool WordWrap { get; set; }
		public StringTrimming Trimming { get; set; }
		public HorizontalAlignment HorizontalAlignment { get; set; }
		/// <summary>The area of the element in the grid's client coordinates; empty when not shown.</summary>
		public virtual Rectangle DisplayRectangle => Rectangle.Empty;
		public Point PointToScreen(Point p)
		{
			Rectangle r = DisplayRectangle;
			return ParentGrid == null ? p : ParentGrid.PointToScreen(new Point(r.X + p.X, r.Y + p.Y));
		}
	}

	/// <summary>The selector at the left of a row.</summary>
	public class RowSelector : VisualGridElement
	{
		public int CurrentImageIndex { get; set; }
		public int DefaultImageIndex { get; set; }
		public int EditImageIndex { get; set; }
		public int ErrorImageIndex { get; set; }
		public event GridPaintEventHandler Paint;
		internal bool RaisePaint(GridPaintEventArgs e) { if (Paint == null) return false; Paint(this, e); return true; }
	}

	public class RowSelectorPane : VisualGridElement
	{
		public override bool Visible { get { return base.Visible; } set { base.Visible = value; ParentGrid?.LayoutView(); } }
	}

	public class FixedColumnSplitter : VisualGridElement
	{
	}

	public class Row : VisualGridElement, ISupportInitialize
	{
		int height = 18;
		bool beingEdited;

		public Row()
		{
			Cells = new CellList(this);
			RowSelector = new RowSelector();
		}

		public CellList Cells { get; }
		public RowSelector RowSelector { get; }
		public int Height { get { return height; } set { height = value; Changed(true); } }
		public bool CanBeCurrent { get; set; } = true;
		public bool CanBeSelected { get; set; } = true;
		public bool AllowCellNavigation { get; set; } = true;
		public bool ShowTreeLine { get; set; }
		public ShowPlusMinus ShowPlusMinus { get; set; }
		public bool IsBeingEdited => beingEdited;

		public bool IsSelected
		{
			get { return ParentGrid != null && ParentGrid.SelectedRows.Contains(this); }
			set
			{
				if (ParentGrid == null || value == IsSelected) return;
				if (value) ParentGrid.SelectedRows.Add(this); else ParentGrid.SelectedRows.Remove(this);
			}
		}

		/// <summary>The position of the row in the grid's DataRows; -1 for other rows.</summary>
		public int Index => ParentGrid != null && this is DataRow ? ParentGrid.DataRows.IndexOf((DataRow)this) : -1;

		public event EventHandler EditBegun;
		public event CancelEventHandler EndingEdit;
		public event EventHandler EditEnded;

		public virtual void BeginEdit()
		{
			if (beingEdited) return;
			beingEdited = true;
			EditBegun?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Commits the row: EndingEdit may cancel it, which keeps the row in edit.</summary>
		public virtual void EndEdit()
		{
			if (!beingEdited) return;
			ParentGrid?.CommitCellEdit();
			var e = new CancelEventArgs();
			EndingEdit?.Invoke(this, e);
			if (e.Cancel) return;
			beingEdited = false;
			OnEditCommitted();
			EditEnded?.Invoke(this, EventArgs.Empty);
			Changed(false);
		}

		public virtual void CancelEdit()
		{
			if (!beingEdited) return;
			ParentGrid?.CancelCellEdit();
			beingEdited = false;
			EditEnded?.Invoke(this, EventArgs.Empty);
		}

		internal virtual void OnEditCommitted() { }

		public override void Remove()
		{
			if (ParentGrid == null) return;
			if (this is DataRow) ParentGrid.DataRows.Remove((DataRow)this);
			else { ParentGrid.FixedHeaderRows.Remove(this); ParentGrid.HeaderRows.Remove(this); ParentGrid.FooterRows.Remove(this); ParentGrid.FixedFooterRows.Remove(this); }
		}

		public void BringIntoView() => ParentGrid?.BringIntoView(this);

		public override Rectangle DisplayRectangle => ParentGrid == null ? Rectangle.Empty : ParentGrid.GetRowRectangle(this);

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Takes the settings and handlers of a template row.</summary>
		internal void CopyFrom(Row template)
		{
			BackColor = template.BackColor; ForeColor = template.ForeColor; Font = template.Font;
			Height = template.Height; ReadOnly = template.ReadOnly; CanBeCurrent = template.CanBeCurrent;
			CanBeSelected = template.CanBeSelected; AllowCellNavigation = template.AllowCellNavigation;
			EditBegun = template.EditBegun; EndingEdit = template.EndingEdit; EditEnded = template.EditEnded;
		}
	}

	public class CellRow : Row
	{
	}

	public class DataRow : CellRow
	{
		public DetailGridList DetailGrids { get; } = new DetailGridList();
		public bool Expanded { get; set; }
	}

	public class ValueRow : CellRow
	{
	}

	/// <summary>An empty row at the top of the grid: ending its edit adds a DataRow with its values.</summary>
	public class InsertionRow : CellRow
	{
		public event RowInsertedEventHandler RowInserted;

		internal override void OnEditCommitted()
		{
			GridControl grid = ParentGrid;
			if (grid == null) return;
			DataRow row = grid.CreateDataRow();
			foreach (Cell cell in Cells)
			{
				Cell target = row.Cells[cell.FieldName];
				if (target != null) target.SetValue(cell.Value, false);
			}
			grid.DataRows.Add(row);
			foreach (Cell cell in Cells) cell.SetValue(null, false);
			RowInserted?.Invoke(this, new RowInsertedEventArgs(row));
		}
	}

	/// <summary>The row of column titles; shown as the column headers.</summary>
	public class ColumnManagerRow : CellRow
	{
		public bool AllowColumnReorder { get; set; } = true;
		public bool AllowColumnResize { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public AutoHeightMode AutoHeightMode { get; set; }
		public ShowFixedColumnSplitter ShowFixedColumnSplitter { get; set; }
	}

	public class TextRow : Row
	{
		public string Text { get; set; }
	}

	public class GroupManagerRow : CellRow
	{
	}

	/// <summary>The margin drawn beside the rows of a group.</summary>
	public class GroupMargin : VisualGridElement { }

	/// <summary>A grouping template: rows are kept together by the value of GroupBy.</summary>
	public class Group : GridElement
	{
		public string GroupBy { get; set; }
		public string GroupByRowTitle { get; set; }
		public GroupMargin SideMargin { get; } = new GroupMargin();
		public bool Collapsed { get; set; }
		public RowList HeaderRows { get; } = new RowList(null);
		public RowList FooterRows { get; } = new RowList(null);
	}

	/// <summary>A template of the child grid of a data row; the stand-in keeps its settings.</summary>
	public class DetailGrid : GridElement, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
		public ColumnList Columns { get; } = new ColumnList(null, null);
		public DataRow DataRowTemplate { get; set; }
		public RowList HeaderRows { get; } = new RowList(null);
		public ColumnList SortedColumns { get; } = new ColumnList(null, null);
		public FixedColumnSplitter FixedColumnSplitter { get; } = new FixedColumnSplitter();
		public bool AllowCellNavigation { get; set; }
		public bool Collapsed { get; set; }
		public bool WordWrap { get; set; }
	}
}
