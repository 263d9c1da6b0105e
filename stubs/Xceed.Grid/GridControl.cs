// Stand-in for Xceed.Grid (not served by any registry): the grid control. It keeps its columns,
// rows and cells itself and shows them in a Windows Forms DataGridView in virtual mode: header
// rows (insertion and value rows) on top, then the visible data rows in sort order. Cells are
// edited with the editor's control placed over the cell. Written from the callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xceed.Editors;
using Xceed.Grid.Collections;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace Xceed.Grid
{
	public class GridControl : Control, ISupportInitialize
	{
		readonly DataGridView view;
		readonly List<Column> viewCols = new List<Column>();
		readonly List<Row> viewRows = new List<Row>();
		readonly TextEditor defaultEditor = new TextEditor();
		DataRow dataRowTemplate;
		bool rowsDirty, colsDirty, syncPosted, syncing, committing;
		int initCount, headerCount;
		Row lastCurrentRow;
		Cell editingCell, mouseCell;
		Control editControl;
		ICellEditor editingEditor;
		Color gridLineColor = SystemColors.ControlLight;

		/// <summary>Gives the grid the Enter, Tab and Escape keys before the view moves the current cell.</summary>
		sealed class View : DataGridView
		{
			internal GridControl Owner;
			protected override bool ProcessDialogKey(Keys keyData) => Owner.DialogKey(keyData) || base.ProcessDialogKey(keyData);
		}

		public GridControl()
		{
			view = new View { Owner = this };
			Columns = new ColumnList(this, ColumnsChanged);
			DataRows = new DataRowList(this);
			SortedColumns = new SortedColumnList(this, RowsChanged);
			SelectedRows = new SelectedRowList(SelectionChangedByCode) { Grid = this };
			FixedHeaderRows = new RowList(ColumnsChanged) { Grid = this };
			HeaderRows = new RowList(ColumnsChanged) { Grid = this };
			FooterRows = new RowList(ColumnsChanged) { Grid = this };
			FixedFooterRows = new RowList(ColumnsChanged) { Grid = this };
			GroupTemplates = new GroupList(RowsChanged);
			DataRowTemplateStyles = new VisualGridElementStyleList(Repaint);
			RowSelectorPane = new RowSelectorPane { ParentGrid = this };

			view.Dock = DockStyle.Fill;
			view.VirtualMode = true;
			view.ReadOnly = true;
			view.EditMode = DataGridViewEditMode.EditProgrammatically;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.AllowUserToOrderColumns = true;
			view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			view.MultiSelect = false;
			view.RowHeadersWidth = 20;
			view.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			view.BackgroundColor = SystemColors.Window;
			view.BorderStyle = System.Windows.Forms.BorderStyle.None;
			view.StandardTab = true;
			view.CellValueNeeded += ViewCellValueNeeded;
			view.CellFormatting += ViewCellFormatting;
			view.CellPainting += ViewCellPainting;
			view.ColumnHeaderMouseClick += ViewColumnHeaderMouseClick;
			view.SelectionChanged += ViewSelectionChanged;
			view.CurrentCellChanged += ViewCurrentCellChanged;
			view.CellMouseDown += ViewCellMouseDown;
			view.CellMouseUp += (s, e) => CellAt(e.RowIndex, e.ColumnIndex)?.OnMouseUp(e);
			view.CellMouseMove += (s, e) => CellAt(e.RowIndex, e.ColumnIndex)?.OnMouseMove(e);
			view.CellMouseEnter += (s, e) => { mouseCell = CellAt(e.RowIndex, e.ColumnIndex); mouseCell?.OnMouseEnter(); };
			view.CellMouseLeave += (s, e) => { mouseCell?.OnMouseLeave(); mouseCell = null; };
			view.CellClick += ViewCellClick;
			view.CellDoubleClick += (s, e) => CellAt(e.RowIndex, e.ColumnIndex)?.OnDoubleClick();
			view.ColumnWidthChanged += (s, e) => { if (!syncing && e.Column.Tag is Column) ((Column)e.Column.Tag).SetWidth(e.Column.Width); };
			view.ColumnDisplayIndexChanged += ViewColumnDisplayIndexChanged;
			view.Scroll += (s, e) => CommitCellEdit();
			view.DataError += (s, e) => e.ThrowException = false;
			view.KeyDown += ViewKeyDown;
			view.KeyUp += (s, e) => { CurrentCell?.OnKeyUp(e); OnKeyUp(e); };
			view.KeyPress += ViewKeyPress;
			view.PreviewKeyDown += (s, e) => OnPreviewKeyDown(e);
			view.MouseDown += (s, e) => OnMouseDown(ToGrid(e));
			view.MouseUp += (s, e) => OnMouseUp(ToGrid(e));
			view.MouseMove += (s, e) => OnMouseMove(ToGrid(e));
			view.Click += (s, e) => OnClick(e);
			view.DoubleClick += (s, e) => OnDoubleClick(e);
			view.Enter += (s, e) => OnEnter(e);
			view.Leave += (s, e) => OnLeave(e);
			Controls.Add(view);
			defaultEditor.TemplateControl.BorderStyle = EnhancedBorderStyle.None;
		}

		#region Properties the callers set

		public ColumnList Columns { get; }
		public DataRowList DataRows { get; }
		public SortedColumnList SortedColumns { get; }
		public SelectedRowList SelectedRows { get; }
		public RowList FixedHeaderRows { get; }
		public RowList HeaderRows { get; }
		public RowList FooterRows { get; }
		public RowList FixedFooterRows { get; }
		public GroupList GroupTemplates { get; }
		public DetailGridList DetailGridTemplates { get; } = new DetailGridList();
		public VisualGridElementStyleList DataRowTemplateStyles { get; }
		public RowSelectorPane RowSelectorPane { get; }
		public FixedColumnSplitter FixedColumnSplitter { get; } = new FixedColumnSplitter();

		public DataRow DataRowTemplate
		{
			get { return dataRowTemplate; }
			set { dataRowTemplate = value; RowsChanged(); }
		}

		public bool ReadOnly { get; set; }
		public bool AllowCellNavigation { get; set; } = true;
		public bool SingleClickEdit { get; set; }
		public bool WordWrap { get; set; }
		public StringTrimming Trimming { get; set; }
		public bool ShowFocusRectangle { get; set; } = true;
		public bool SynchronizeDetailGrids { get; set; }
		public bool ShowTreeLines { get; set; }
		public Xceed.UI.UIStyle UIStyle { get; set; }
		public Color GridLineBackColor { get; set; }

		public bool HideSelection
		{
			get { return hideSelection; }
			set { hideSelection = value; view.Invalidate(); }
		}
		bool hideSelection;

		public System.Windows.Forms.BorderStyle BorderStyle
		{
			get { return view.BorderStyle; }
			set { view.BorderStyle = value; }
		}

		public Color GridLineColor
		{
			get { return gridLineColor; }
			set
			{
				gridLineColor = value;
				if (value.A == 0) view.CellBorderStyle = DataGridViewCellBorderStyle.None;
				else { view.CellBorderStyle = DataGridViewCellBorderStyle.Single; view.GridColor = value; }
			}
		}

		public SelectionMode SelectionMode
		{
			get { return selectionMode; }
			set { selectionMode = value; view.MultiSelect = value == SelectionMode.MultiExtended || value == SelectionMode.MultiSimple; }
		}
		SelectionMode selectionMode = SelectionMode.One;

		public event EventHandler SelectedRowsChanged;
		public event EventHandler Sorted;
		public event AddingDataRowEventHandler AddingDataRow;

		protected override void OnContextMenuStripChanged(EventArgs e) { base.OnContextMenuStripChanged(e); view.ContextMenuStrip = ContextMenuStrip; }
		protected override void OnContextMenuChanged(EventArgs e) { base.OnContextMenuChanged(e); view.ContextMenu = ContextMenu; }
		protected override void OnBackColorChanged(EventArgs e) { base.OnBackColorChanged(e); view.BackgroundColor = BackColor; }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); view.Focus(); }

		public void BeginInit() { initCount++; }
		public void EndInit() { if (initCount > 0 && --initCount == 0) ColumnsChanged(); }

		#endregion

		#region Rows, current row and cell

		/// <summary>The visible data rows in the order they are shown.</summary>
		public ReadOnlyDataRowList GetSortedDataRows(bool recursive) => new ReadOnlyDataRowList(SortRows());

		public Row CurrentRow
		{
			get { EnsureSynced(); int r = view.CurrentCell == null ? -1 : view.CurrentCell.RowIndex; return r >= 0 && r < viewRows.Count ? viewRows[r] : null; }
			set
			{
				EnsureSynced();
				int r = viewRows.IndexOf(value);
				if (r >= 0 && viewCols.Count > 0) SetViewCurrent(r, view.CurrentCell != null ? view.CurrentCell.ColumnIndex : FirstColumn());
			}
		}

		public Cell CurrentCell
		{
			get { EnsureSynced(); DataGridViewCell c = view.CurrentCell; return c == null ? null : CellAt(c.RowIndex, c.ColumnIndex); }
			set
			{
				EnsureSynced();
				if (value == null) return;
				int r = viewRows.IndexOf(value.ParentRow), c = viewCols.IndexOf(value.ParentColumn);
				if (r >= 0 && c >= 0) SetViewCurrent(r, c);
			}
		}

		public Row FirstVisibleRow
		{
			get
			{
				EnsureSynced();
				int r = view.FirstDisplayedScrollingRowIndex;
				if (r < headerCount) r = headerCount;
				return r < viewRows.Count ? viewRows[r] : null;
			}
			set
			{
				EnsureSynced();
				int r = viewRows.IndexOf(value);
				if (r >= headerCount) view.FirstDisplayedScrollingRowIndex = r;
			}
		}

		public void Scroll(ScrollDirection direction)
		{
			EnsureSynced();
			if (view.RowCount == 0) return;
			int first = Math.Max(view.FirstDisplayedScrollingRowIndex, headerCount), page = Math.Max(1, view.DisplayedRowCount(false) - headerCount);
			switch (direction)
			{
				case ScrollDirection.Left: view.HorizontalScrollingOffset = Math.Max(0, view.HorizontalScrollingOffset - 20); return;
				case ScrollDirection.Right: view.HorizontalScrollingOffset += 20; return;
				case ScrollDirection.Up: first--; break;
				case ScrollDirection.Down: first++; break;
				case ScrollDirection.PageUp: first -= page; break;
				case ScrollDirection.PageDown: first += page; break;
				case ScrollDirection.End: first = view.RowCount - 1; break;
				default: first = headerCount; break;
			}
			first = Math.Max(headerCount, Math.Min(first, view.RowCount - 1));
			if (first >= 0 && first < view.RowCount) view.FirstDisplayedScrollingRowIndex = first;
		}

		internal void BringIntoView(Row row)
		{
			EnsureSynced();
			int r = viewRows.IndexOf(row);
			if (r < headerCount || view.Rows[r].Displayed) return;
			view.FirstDisplayedScrollingRowIndex = r;
		}

		internal DataRow CreateDataRow()
		{
			var row = new DataRow();
			DataRow t = dataRowTemplate;
			if (t != null) row.CopyFrom(t);
			foreach (Column col in Columns)
			{
				var cell = new DataCell();
				Cell tc = t?.Cells[col.FieldName];
				if (tc != null) cell.CopyFrom(tc); else cell.Initialize(col.FieldName);
				row.Cells.Add(cell);
			}
			return row;
		}

		internal void OnAddingDataRow(DataRow row) => AddingDataRow?.Invoke(this, new AddingDataRowEventArgs(row));

		internal void OnDataRowRemoved(DataRow row)
		{
			if (editingCell != null && editingCell.ParentRow == row) CancelCellEdit();
			if (SelectedRows.Items.Remove(row)) SelectedRowsChanged?.Invoke(this, EventArgs.Empty);
			row.ParentGrid = null;
		}

		internal bool IsSortedBy(string fieldName) => SortKeys().Any(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

		internal Rectangle GetRowRectangle(Row row)
		{
			EnsureSynced();
			int r = viewRows.IndexOf(row);
			return r < 0 ? Rectangle.Empty : ToGrid(view.GetRowDisplayRectangle(r, false));
		}

		internal Rectangle GetCellRectangle(Cell cell)
		{
			EnsureSynced();
			int r = viewRows.IndexOf(cell.ParentRow), c = viewCols.IndexOf(cell.ParentColumn);
			return r < 0 || c < 0 ? Rectangle.Empty : ToGrid(view.GetCellDisplayRectangle(c, r, false));
		}

		Rectangle ToGrid(Rectangle r) => RectangleToClient(view.RectangleToScreen(r));
		MouseEventArgs ToGrid(MouseEventArgs e)
		{
			Point p = PointToClient(view.PointToScreen(e.Location));
			return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
		}

		Cell CellAt(int r, int c)
		{
			if (r < 0 || c < 0 || r >= viewRows.Count || c >= viewCols.Count) return null;
			return viewRows[r].Cells[viewCols[c].FieldName];
		}

		int FirstColumn() => Math.Max(0, viewCols.FindIndex(c => c.Visible));

		void SetViewCurrent(int r, int c)
		{
			bool was = syncing;
			syncing = true;
			try { view.CurrentCell = view[c, r]; }
			finally { syncing = was; }
			ApplySelection();
			TrackCurrentRow();
		}

		#endregion

		#region Keeping the view in step

		internal void ColumnsChanged() { colsDirty = true; rowsDirty = true; PostSync(); }
		internal void RowsChanged() { rowsDirty = true; PostSync(); }
		internal void Repaint() { if (!rowsDirty) view.Invalidate(); }
		internal void LayoutView() { view.RowHeadersVisible = RowSelectorPane.Visible; }

		void PostSync()
		{
			if (initCount > 0 || syncPosted || !IsHandleCreated) return;
			syncPosted = true;
			BeginInvoke((MethodInvoker)Sync);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Sync();
		}

		void EnsureSynced() { if ((rowsDirty || colsDirty) && initCount == 0) Sync(); }

		void Sync()
		{
			syncPosted = false;
			if (syncing) return;
			if (colsDirty) SyncColumns();
			if (rowsDirty) SyncRows();
		}

		void SyncColumns()
		{
			colsDirty = false;
			CommitCellEdit();
			syncing = true;
			try
			{
				viewCols.Clear();
				viewCols.AddRange(Columns.Where(c => c.Visible).Select((c, i) => new { c, i })
					.OrderBy(x => x.c.VisibleIndex < 0 ? int.MaxValue : x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c));
				view.Rows.Clear();
				view.Columns.Clear();
				foreach (Column c in viewCols)
				{
					var vc = new DataGridViewTextBoxColumn
					{
						HeaderText = c.Title, Tag = c, SortMode = DataGridViewColumnSortMode.Programmatic,
						MinimumWidth = Math.Max(2, c.MinWidth), Width = Math.Max(Math.Max(2, c.MinWidth), c.Width), Frozen = c.Fixed,
					};
					if (c.ReadOnly || c.HorizontalAlignment != HorizontalAlignment.Left)
						vc.DefaultCellStyle.Alignment = c.HorizontalAlignment == HorizontalAlignment.Center ? DataGridViewContentAlignment.MiddleCenter
							: c.HorizontalAlignment == HorizontalAlignment.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
					view.Columns.Add(vc);
				}
				ColumnManagerRow header = FixedHeaderRows.Concat(HeaderRows).OfType<ColumnManagerRow>().FirstOrDefault();
				view.ColumnHeadersVisible = header != null && header.Visible;
				if (header != null)
				{
					view.ColumnHeadersHeight = Math.Max(4, header.Height);
					view.AllowUserToResizeColumns = header.AllowColumnResize;
					view.AllowUserToOrderColumns = header.AllowColumnReorder;
				}
				LayoutView();
			}
			finally { syncing = false; }
		}

		IEnumerable<Column> SortKeys()
		{
			foreach (Group g in GroupTemplates)
			{
				Column c = g.GroupBy == null ? null : Columns[g.GroupBy];
				if (c != null) yield return c;
			}
			foreach (Column c in SortedColumns) yield return c;
			foreach (Column c in Columns) if (c.SortDirection != SortDirection.None && !SortedColumns.Contains(c)) yield return c;
		}

		List<DataRow> SortRows()
		{
			List<Column> keys = SortKeys().ToList();
			IEnumerable<DataRow> rows = DataRows.Where(r => r.Visible);
			if (keys.Count > 0) rows = rows.OrderBy(r => r, Comparer<DataRow>.Create((a, b) => CompareRows(a, b, keys)));
			return rows.ToList();
		}

		static int CompareRows(DataRow a, DataRow b, List<Column> keys)
		{
			foreach (Column k in keys)
			{
				object x = a.Cells[k.FieldName]?.Value, y = b.Cells[k.FieldName]?.Value;
				int cmp = k.DataComparer != null ? k.DataComparer.Compare(x, y) : CompareValues(x, y);
				if (cmp != 0) return k.SortDirection == SortDirection.Descending ? -cmp : cmp;
			}
			return 0;
		}

		static int CompareValues(object x, object y)
		{
			if (x is DBNull) x = null;
			if (y is DBNull) y = null;
			if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
			if (x.GetType() == y.GetType() && x is IComparable) return ((IComparable)x).CompareTo(y);
			double dx, dy;
			if (x is IConvertible && y is IConvertible && !(x is string) && !(y is string)
				&& double.TryParse(Convert.ToString(x, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out dx)
				&& double.TryParse(Convert.ToString(y, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out dy))
				return dx.CompareTo(dy);
			return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		static bool IsCellRow(Row r) => r.Visible && !(r is ColumnManagerRow) && !(r is GroupManagerRow) && !(r is TextRow);

		void SyncRows()
		{
			rowsDirty = false;
			Row current = CurrentRow;
			int top = view.FirstDisplayedScrollingRowIndex;
			int currentCol = view.CurrentCell != null ? view.CurrentCell.ColumnIndex : -1;
			if (editingCell != null) CommitCellEdit();
			if (editingCell != null) CancelCellEdit();
			syncing = true;
			try
			{
				viewRows.Clear();
				viewRows.AddRange(FixedHeaderRows.Concat(HeaderRows).Where(IsCellRow));
				headerCount = viewRows.Count;
				viewRows.AddRange(SortRows());
				viewRows.AddRange(FooterRows.Concat(FixedFooterRows).Where(IsCellRow));
				view.RowTemplate.Height = Math.Max(4, dataRowTemplate != null ? dataRowTemplate.Height : 18);
				view.Rows.Clear();
				if (view.ColumnCount > 0 && viewRows.Count > 0)
				{
					view.RowCount = viewRows.Count;
					for (int i = 0; i < viewRows.Count; i++)
					{
						if (viewRows[i].Height != view.RowTemplate.Height) view.Rows[i].Height = Math.Max(4, viewRows[i].Height);
						if (i < headerCount) view.Rows[i].Frozen = true;
					}
				}
				foreach (DataGridViewColumn vc in view.Columns)
				{
					Column c = (Column)vc.Tag;
					vc.HeaderCell.SortGlyphDirection = c.SortDirection == SortDirection.Ascending ? SortOrder.Ascending
						: c.SortDirection == SortDirection.Descending ? SortOrder.Descending : SortOrder.None;
				}
				if (top > headerCount && top < view.RowCount) view.FirstDisplayedScrollingRowIndex = top;
				int r = viewRows.IndexOf(current);
				if (r >= 0 && currentCol >= 0 && currentCol < view.ColumnCount) view.CurrentCell = view[currentCol, r];
				else if (view.CurrentCell != null && !(view.CurrentCell.RowIndex >= headerCount && SelectedRows.Count > 0)) view.CurrentCell = null;
			}
			finally { syncing = false; }
			foreach (Row sel in SelectedRows.ToArray()) if (!(sel is DataRow) || sel.ParentGrid != this) SelectedRows.Items.Remove(sel);
			ApplySelection();
			lastCurrentRow = CurrentRow;
			view.Invalidate();
		}

		/// <summary>Runs a change of the view's children, which may reset its selection, and restores the selection.</summary>
		void Quietly(Action action)
		{
			bool was = syncing;
			syncing = true;
			try { action(); }
			finally { syncing = was; }
			ApplySelection();
		}

		void ApplySelection()
		{
			bool was = syncing;
			syncing = true;
			try
			{
				view.ClearSelection();
				foreach (Row row in SelectedRows)
				{
					int r = viewRows.IndexOf(row);
					if (r >= 0) view.Rows[r].Selected = true;
				}
			}
			finally { syncing = was; }
		}

		void SelectionChangedByCode()
		{
			if (!rowsDirty && !syncing) ApplySelection();
			SelectedRowsChanged?.Invoke(this, EventArgs.Empty);
		}

		void ViewSelectionChanged(object sender, EventArgs e)
		{
			if (syncing) return;
			var rows = view.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(i => i >= 0 && i < viewRows.Count)
				.OrderBy(i => i).Select(i => viewRows[i]).Where(r => r is DataRow && r.CanBeSelected).ToList();
			if (rows.SequenceEqual(SelectedRows)) return;
			SelectedRows.Items.Clear();
			SelectedRows.Items.AddRange(rows);
			SelectedRowsChanged?.Invoke(this, EventArgs.Empty);
		}

		void ViewCurrentCellChanged(object sender, EventArgs e)
		{
			if (syncing) return;
			TrackCurrentRow();
		}

		/// <summary>Leaving an insertion row that is being edited inserts its row.</summary>
		void TrackCurrentRow()
		{
			Row now = CurrentRow, before = lastCurrentRow;
			lastCurrentRow = now;
			if (before != null && before != now && before is InsertionRow && before.IsBeingEdited) before.EndEdit();
		}

		#endregion

		#region Showing cells

		void ViewCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			Cell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null || !cell.Visible) { e.Value = ""; return; }
			object v = cell.Value;
			Column col = viewCols[e.ColumnIndex];
			if (v == null || v is DBNull) e.Value = cell.NullText ?? col.NullText ?? "";
			else if (v is IFormattable && !string.IsNullOrEmpty(col.FormatSpecifier)) e.Value = ((IFormattable)v).ToString(col.FormatSpecifier, col.FormatProvider);
			else if (v is Editors.GridComboBox || v is Image) e.Value = "";
			else e.Value = v.ToString();
		}

		void ViewCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= viewRows.Count || e.ColumnIndex < 0 || e.ColumnIndex >= viewCols.Count) return;
			Row row = viewRows[e.RowIndex];
			Cell cell = CellAt(e.RowIndex, e.ColumnIndex);
			Column col = viewCols[e.ColumnIndex];
			VisualGridElementStyle style = row is DataRow && DataRowTemplateStyles.Count > 0
				? DataRowTemplateStyles[(e.RowIndex - headerCount) % DataRowTemplateStyles.Count] : null;
			Color back = First(cell?.BackColor, row.BackColor, style?.BackColor, col.BackColor);
			Color fore = First(cell?.ForeColor, row.ForeColor, style?.ForeColor, col.ForeColor);
			Font font = cell?.Font ?? row.Font ?? style?.Font ?? col.Font;
			if (!back.IsEmpty && back.A > 0) e.CellStyle.BackColor = back;
			else if (!(row is DataRow)) e.CellStyle.BackColor = SystemColors.Info;
			if (!fore.IsEmpty) e.CellStyle.ForeColor = fore;
			if (font != null) e.CellStyle.Font = font;
			if (cell != null && (cell.WordWrap || WordWrap)) e.CellStyle.WrapMode = DataGridViewTriState.True;
			if (hideSelection && !view.Focused) { e.CellStyle.SelectionBackColor = e.CellStyle.BackColor; e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor; }
		}

		static Color First(params Color?[] colors)
		{
			foreach (Color? c in colors) if (c.HasValue && !c.Value.IsEmpty) return c.Value;
			return Color.Empty;
		}

		void ViewCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.RowIndex >= viewRows.Count) return;
			ICellViewer viewer;
			Cell cell;
			if (e.ColumnIndex < 0)
			{
				if (!viewRows[e.RowIndex].RowSelector.RaisePaint(new GridPaintEventArgs(e.Graphics, e.CellBounds))) return;
				e.Handled = true;
				return;
			}
			cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			if (editingCell == cell) { e.PaintBackground(e.ClipBounds, false); e.Handled = true; return; }
			viewer = cell.Viewer;
			if (viewer == null && (cell.Value is bool || IsCheckEditor(cell.Editor))) viewer = checkViewer;
			if (viewer == null || !cell.Visible) return;
			e.PaintBackground(e.ClipBounds, (e.State & DataGridViewElementStates.Selected) != 0);
			GraphicsState state = e.Graphics.Save();
			bool painted;
			try
			{
				e.Graphics.SetClip(e.CellBounds);
				e.Graphics.TranslateTransform(e.CellBounds.X, e.CellBounds.Y);
				painted = viewer.PaintCellValue(new GridPaintEventArgs(e.Graphics, new Rectangle(0, 0, e.CellBounds.Width - 1, e.CellBounds.Height - 1)), cell);
			}
			finally { e.Graphics.Restore(state); }
			if (!painted) e.PaintContent(e.ClipBounds);
			e.Handled = true;
		}
		readonly CheckBoxViewer checkViewer = new CheckBoxViewer();

		void ViewColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left || e.ColumnIndex < 0 || e.ColumnIndex >= viewCols.Count) return;
			Column col = viewCols[e.ColumnIndex];
			ColumnManagerRow header = FixedHeaderRows.Concat(HeaderRows).OfType<ColumnManagerRow>().FirstOrDefault();
			if (!col.CanBeSorted || (header != null && !header.AllowSort)) return;
			CommitCellEdit();
			SortDirection dir = SortedColumns.Count == 1 && SortedColumns[0] == col && col.SortDirection == SortDirection.Ascending
				? SortDirection.Descending : SortDirection.Ascending;
			if ((ModifierKeys & Keys.Shift) == 0)
			{
				foreach (Column c in Columns) if (c != col && c.SortDirection != SortDirection.None) c.SortDirection = SortDirection.None;
				SortedColumns.Clear();
			}
			col.SortDirection = dir;
			Sync();
			Sorted?.Invoke(this, EventArgs.Empty);
		}

		void ViewColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
		{
			if (syncing) return;
			foreach (DataGridViewColumn vc in view.Columns) if (vc.Tag is Column) ((Column)vc.Tag).VisibleIndexNoSync = vc.DisplayIndex;
		}

		#endregion

		#region Editing

		internal Cell EditingCell => editingCell;

		static bool IsCheckEditor(ICellEditor editor) => editor is CheckBoxEditor || editor is GridCheckBox;

		void ViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			Cell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (editingCell != null && editingCell != cell) CommitCellEdit();
			cell?.OnMouseDown(e);
		}

		void ViewCellClick(object sender, DataGridViewCellEventArgs e)
		{
			Cell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null) return;
			cell.OnClick();
			if (cell.IsReadOnly || !cell.CanBeCurrent) return;
			bool again = cell == lastClicked;
			lastClicked = cell;
			if (SingleClickEdit || again || !(cell.ParentRow is DataRow) || IsCheckEditor(cell.Editor) || cell.Value is bool) BeginCellEdit(cell);
		}
		Cell lastClicked;

		void ViewKeyDown(object sender, KeyEventArgs e)
		{
			Cell cell = CurrentCell;
			cell?.OnKeyDown(e);
			OnKeyDown(e);
			if (e.Handled || cell == null) return;
			if (e.KeyCode == Keys.F2 || (e.KeyCode == Keys.Space && (cell.Value is bool || IsCheckEditor(cell.Editor)))) { BeginCellEdit(cell); e.Handled = true; }
		}

		/// <summary>Enter or Tab commits the edited cell, Escape cancels it; Enter on an insertion row inserts it;
		/// Tab (Shift+Tab) then edits the row's next (previous) cell that can be edited.</summary>
		bool DialogKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			if (key != Keys.Enter && key != Keys.Tab && key != Keys.Escape) return false;
			Cell cell = editingCell ?? CurrentCell;
			if (editingCell != null)
			{
				if ((editControl as WinTextBoxBase)?.DroppedDown == true || (editControl as ComboBox)?.DroppedDown == true) return false;
				if (key == Keys.Escape) CancelCellEdit(); else CommitCellEdit();
				if (editingCell == null && key == Keys.Enter && cell.ParentRow is InsertionRow) cell.ParentRow.EndEdit();
				if (editingCell == null && key == Keys.Tab)
				{
					int step = (keyData & Keys.Shift) != 0 ? -1 : 1;
					for (int c = viewCols.IndexOf(cell.ParentColumn) + step; c >= 0 && c < viewCols.Count; c += step)
					{
						Cell next = cell.ParentRow.Cells[viewCols[c].FieldName];
						if (next == null || !next.Visible || next.IsReadOnly || !next.CanBeCurrent) continue;
						BeginCellEdit(next);
						break;
					}
				}
				return true;
			}
			if (key != Keys.Enter || !(cell?.ParentRow is InsertionRow) || !cell.ParentRow.IsBeingEdited) return false;
			cell.ParentRow.EndEdit();
			return true;
		}

		void ViewKeyPress(object sender, KeyPressEventArgs e)
		{
			Cell cell = CurrentCell;
			cell?.OnKeyPress(e);
			OnKeyPress(e);
			if (e.Handled || cell == null || char.IsControl(e.KeyChar) || cell.IsReadOnly || cell.Value is bool) return;
			BeginCellEdit(cell);
			if (editingCell == cell && editControl is WinTextBoxBase && !(editControl is WinNumericTextBox) && !(editControl is WinComboBox))
			{
				TextBoxArea area = ((WinTextBoxBase)editControl).TextBoxArea;
				area.Text = e.KeyChar.ToString();
				area.SelectionStart = area.Text.Length;
				e.Handled = true;
			}
		}

		internal void BeginCellEdit(Cell cell)
		{
			EnsureSynced();
			if (editingCell == cell) return;
			CommitCellEdit();
			if (editingCell != null || cell.IsReadOnly || !cell.CanBeCurrent) return;
			int r = viewRows.IndexOf(cell.ParentRow), c = viewCols.IndexOf(cell.ParentColumn);
			if (r < 0 || c < 0) return;
			if (view.CurrentCell == null || view.CurrentCell.RowIndex != r || view.CurrentCell.ColumnIndex != c) SetViewCurrent(r, c);
			if (!cell.OnEnteringEdit()) return;
			if (cell.ParentRow is InsertionRow) cell.ParentRow.BeginEdit();
			ICellEditor editor = cell.Editor;
			if (IsCheckEditor(editor) || (editor == null && cell.Value is bool))
			{
				object nv = !(cell.Value is bool && (bool)cell.Value);
				LeavingEditEventArgs le = cell.OnLeavingEdit(nv);
				if (!le.Cancel) { cell.Value = le.NewValue; cell.OnEditLeft(true); }
				return;
			}
			if (!(editor is CellEditorManager) && !(editor is Control)) editor = defaultEditor;
			Control ctl = editor is CellEditorManager ? ((CellEditorManager)editor).EditControl : (Control)editor;
			if (editor is CellEditorManager) ((CellEditorManager)editor).EditValue = cell.Value;
			else if (ctl is ComboBox) { var cb = (ComboBox)ctl; cb.SelectedIndex = cb.FindStringExact(Convert.ToString(cell.Value)); }
			else ctl.Text = Convert.ToString(cell.Value);
			editingCell = cell;
			editingEditor = editor;
			editControl = ctl;
			ctl.Bounds = view.GetCellDisplayRectangle(c, r, false);
			if (ctl.Parent != view) Quietly(() => view.Controls.Add(ctl));
			ctl.Visible = true;
			ctl.BringToFront();
			Hook(ctl, true);
			ctl.Focus();
			view.InvalidateCell(c, r);
		}

		void Hook(Control ctl, bool on)
		{
			if (on) ctl.Leave += EditLeave; else ctl.Leave -= EditLeave;
		}

		void EditLeave(object sender, EventArgs e)
		{
			if ((editControl as WinTextBoxBase)?.DroppedDown == true) return;
			CommitCellEdit();
		}

		object EditorValue()
		{
			if (editingEditor is CellEditorManager) return ((CellEditorManager)editingEditor).EditValue;
			if (editControl is ComboBox) return ((ComboBox)editControl).SelectedItem?.ToString() ?? editControl.Text;
			return editControl.Text;
		}

		/// <summary>Turns the editor's value into the column's data type; the old value stays when it can't.</summary>
		static object ToColumnType(object value, Cell cell)
		{
			Type type = cell.ParentColumn?.DataType;
			if (value is DBNull) value = null;
			if (type == null || type == typeof(object) || (value != null && type.IsInstanceOfType(value))) return value;
			if (type == typeof(string)) return value == null ? "" : Convert.ToString(value);
			if (value == null || (value is string && ((string)value).Trim().Length == 0)) return null;
			try { return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.CurrentCulture); }
			catch (Exception) { return cell.Value; }
		}

		internal void CommitCellEdit()
		{
			if (editingCell == null || committing) return;
			committing = true;
			try
			{
				Cell cell = editingCell;
				if (editingEditor is CellEditorManager && !((CellEditorManager)editingEditor).OnValidating(cell)) return;
				LeavingEditEventArgs e = cell.OnLeavingEdit(ToColumnType(EditorValue(), cell));
				if (e.Cancel) { if (editControl != null && !editControl.ContainsFocus) editControl.Focus(); return; }
				CloseEditor();
				cell.Value = e.NewValue;
				cell.OnEditLeft(true);
			}
			finally { committing = false; }
		}

		internal void CancelCellEdit()
		{
			if (editingCell == null) return;
			Cell cell = editingCell;
			CloseEditor();
			cell.OnEditLeft(false);
		}

		void CloseEditor()
		{
			Control ctl = editControl;
			Hook(ctl, false);
			editingCell = null;
			editingEditor = null;
			editControl = null;
			bool focused = ctl.ContainsFocus;
			ctl.Visible = false;
			Quietly(() => view.Controls.Remove(ctl));
			if (focused) view.Focus();
			view.Invalidate();
		}

		#endregion
	}
}
