// Stand-in for Xceed.Grid (not served by any registry): cells and columns. A cell holds its
// value; the grid shows it and raises the cell's events. Written from the callers only.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace Xceed.Grid
{
	public class Cell : VisualGridElement
	{
		object value;
		Row parentRow;

		public string FieldName { get; private set; }
		public void Initialize(string fieldName) { FieldName = fieldName; }

		public Row ParentRow { get { return parentRow; } internal set { parentRow = value; } }
		internal override GridControl ParentGrid { get { return parentRow?.ParentGrid; } set { } }
		public Column ParentColumn => ParentGrid?.Columns[FieldName];

		public object Value { get { return value; } set { SetValue(value, true); } }
		internal void SetValue(object v, bool raise)
		{
			if (Equals(v, value)) return;
			value = v;
			if (raise) ValueChanged?.Invoke(this, EventArgs.Empty);
			Changed(ParentGrid != null && ParentGrid.IsSortedBy(FieldName) && parentRow is DataRow);
		}

		public bool CanBeCurrent { get; set; } = true;
		public string NullText { get; set; }
		public ICellEditor CellEditor { get; set; }
		public ICellViewer CellViewer { get; set; }
		public CellEditorManager CellEditorManager { get; set; }
		public CellViewerManager CellViewerManager { get; set; }

		public bool IsBeingEdited => ParentGrid != null && ParentGrid.EditingCell == this;
		public void EnterEdit() => ParentGrid?.BeginCellEdit(this);
		public void LeaveEdit(bool commit) { if (IsBeingEdited) { if (commit) ParentGrid.CommitCellEdit(); else ParentGrid.CancelCellEdit(); } }

		public override Rectangle DisplayRectangle => ParentGrid == null ? Rectangle.Empty : ParentGrid.GetCellRectangle(this);

		public event EventHandler ValueChanged;
		public event EventHandler Click;
		public event EventHandler DoubleClick;
		public event MouseEventHandler MouseDown;
		public event MouseEventHandler MouseUp;
		public event MouseEventHandler MouseMove;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;
		public event KeyEventHandler KeyDown;
		public event KeyEventHandler KeyUp;
		public event KeyPressEventHandler KeyPress;
		public event EnteringEditEventHandler EnteringEdit;
		public event LeavingEditEventHandler LeavingEdit;
		public event EditLeftEventHandler EditLeft;

		internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
		internal void OnDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
		internal void OnMouseDown(MouseEventArgs e) => MouseDown?.Invoke(this, e);
		internal void OnMouseUp(MouseEventArgs e) => MouseUp?.Invoke(this, e);
		internal void OnMouseMove(MouseEventArgs e) => MouseMove?.Invoke(this, e);
		internal void OnMouseEnter() => MouseEnter?.Invoke(this, EventArgs.Empty);
		internal void OnMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);
		internal void OnKeyDown(KeyEventArgs e) => KeyDown?.Invoke(this, e);
		internal void OnKeyUp(KeyEventArgs e) => KeyUp?.Invoke(this, e);
		internal void OnKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(this, e);
		internal bool OnEnteringEdit() { var e = new EnteringEditEventArgs(); EnteringEdit?.Invoke(this, e); return !e.Cancel; }
		internal LeavingEditEventArgs OnLeavingEdit(object newValue) { var e = new LeavingEditEventArgs(newValue); LeavingEdit?.Invoke(this, e); return e; }
		internal void OnEditLeft(bool commit) => EditLeft?.Invoke(this, new EditLeftEventArgs(commit));

		/// <summary>Takes the settings and handlers of a template cell.</summary>
		internal void CopyFrom(Cell t)
		{
			FieldName = t.FieldName; value = t.value;
			BackColor = t.BackColor; ForeColor = t.ForeColor; Font = t.Font; WordWrap = t.WordWrap; Trimming = t.Trimming;
			HorizontalAlignment = t.HorizontalAlignment; Visible = t.Visible; Tag = t.Tag;
			ReadOnly = t.ReadOnly; CanBeCurrent = t.CanBeCurrent; NullText = t.NullText;
			CellEditor = t.CellEditor; CellViewer = t.CellViewer; CellEditorManager = t.CellEditorManager; CellViewerManager = t.CellViewerManager;
			ValueChanged = t.ValueChanged; Click = t.Click; DoubleClick = t.DoubleClick; MouseDown = t.MouseDown; MouseUp = t.MouseUp;
			MouseMove = t.MouseMove; MouseEnter = t.MouseEnter; MouseLeave = t.MouseLeave; KeyDown = t.KeyDown; KeyUp = t.KeyUp;
			KeyPress = t.KeyPress; EnteringEdit = t.EnteringEdit; LeavingEdit = t.LeavingEdit; EditLeft = t.EditLeft;
		}

		internal bool IsReadOnly
		{
			get
			{
				Column c = ParentColumn;
				return ReadOnly || (parentRow != null && parentRow.ReadOnly) || (c != null && c.ReadOnly)
					|| (ParentGrid != null && ParentGrid.ReadOnly && !(parentRow is InsertionRow) && !(parentRow is ValueRow));
			}
		}
		internal ICellEditor Editor { get { Column c = ParentColumn; return CellEditor ?? CellEditorManager ?? c?.CellEditor ?? c?.CellEditorManager; } }
		internal ICellViewer Viewer { get { Column c = ParentColumn; return CellViewer ?? CellViewerManager ?? c?.CellViewer ?? c?.CellViewerManager; } }
	}

	public class ValueCell : Cell { }
	public class DataCell : ValueCell { }
	public class InsertionCell : ValueCell { }
	public class ColumnManagerCell : Cell { }

	public class Column : VisualGridElement
	{
		string title;
		int width = 75, visibleIndex = -1;
		SortDirection sortDirection;

		public Column() { }
		public Column(string fieldName, Type dataType) { Initialize(fieldName, dataType); }
		public void Initialize(string fieldName, Type dataType) { FieldName = fieldName; DataType = dataType; }

		public string FieldName { get; private set; }
		public Type DataType { get; private set; }
		public string Title { get { return title ?? FieldName; } set { title = value; Changed(true); } }
		public int Width
		{
			get { return width; }
			set { if (width == value) return; width = value; Changed(true); WidthChanged?.Invoke(this, EventArgs.Empty); }
		}
		public int MinWidth { get; set; }
		public int MaxWidth { get; set; }
		public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value; Changed(true); } }
		internal int VisibleIndexNoSync { set { visibleIndex = value; } }
		public int Index => ParentGrid == null ? -1 : ParentGrid.Columns.IndexOf(this);
		public bool Fixed { get; set; }
		public bool CanBeSorted { get; set; } = true;
		public bool CanBeGrouped { get; set; } = true;
		public string NullText { get; set; }
		public string FormatSpecifier { get; set; }
		public IFormatProvider FormatProvider { get; set; }
		public IComparer DataComparer { get; set; }
		public string DataMember { get; set; }
		public ICellEditor CellEditor { get; set; }
		public ICellViewer CellViewer { get; set; }
		public CellEditorManager CellEditorManager { get; set; }
		public CellViewerManager CellViewerManager { get; set; }

		/// <summary>Setting a direction makes the column a sort key of its grid; None removes it.</summary>
		public SortDirection SortDirection
		{
			get { return sortDirection; }
			set
			{
				sortDirection = value;
				if (ParentGrid == null) return;
				if (value == SortDirection.None) ParentGrid.SortedColumns.Remove(this);
				else if (!ParentGrid.SortedColumns.Contains(this)) ParentGrid.SortedColumns.Add(this);
				ParentGrid.RowsChanged();
			}
		}
		internal void SetSortDirection(SortDirection value) { sortDirection = value; }

		public event EventHandler WidthChanged;
		internal void SetWidth(int value) { if (width == value) return; width = value; WidthChanged?.Invoke(this, EventArgs.Empty); }
	}
}
