// Stand-in for Xceed.Grid (not served by any registry): the collections of columns, rows and
// cells. Written from the callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xceed.Grid.Collections
{
	/// <summary>A list that tells its owner when it changes.</summary>
	public class GridList<T> : IList, IEnumerable<T>
	{
		internal readonly List<T> Items = new List<T>();
		internal Action Changed;

		internal GridList() { }
		internal GridList(Action changed) { Changed = changed; }

		public int Count => Items.Count;
		public T this[int index] => Items[index];
		public bool Contains(T item) => Items.Contains(item);
		public int IndexOf(T item) => Items.IndexOf(item);
		public T[] ToArray() => Items.ToArray();
		public virtual void Add(T item) { OnAdding(item); Items.Add(item); Changed?.Invoke(); }
		public void AddRange(T[] items) { foreach (T item in items) { OnAdding(item); Items.Add(item); } Changed?.Invoke(); }
		public virtual void Insert(int index, T item) { OnAdding(item); Items.Insert(index, item); Changed?.Invoke(); }
		public virtual void Remove(T item) { if (Items.Remove(item)) { OnRemoved(item); Changed?.Invoke(); } }
		public void RemoveAt(int index) => Remove(Items[index]);
		public virtual void Clear() { T[] old = Items.ToArray(); Items.Clear(); foreach (T item in old) OnRemoved(item); Changed?.Invoke(); }
		internal virtual void OnAdding(T item) { }
		internal virtual void OnRemoved(T item) { }
		public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();

		object IList.this[int index] { get { return Items[index]; } set { throw new NotSupportedException(); } }
		bool IList.IsReadOnly => false;
		bool IList.IsFixedSize => false;
		int IList.Add(object value) { Add((T)value); return Count - 1; }
		bool IList.Contains(object value) => value is T && Contains((T)value);
		int IList.IndexOf(object value) => value is T ? IndexOf((T)value) : -1;
		void IList.Insert(int index, object value) => Insert(index, (T)value);
		void IList.Remove(object value) { if (value is T) Remove((T)value); }
		void ICollection.CopyTo(Array array, int index) => ((ICollection)Items).CopyTo(array, index);
		bool ICollection.IsSynchronized => false;
		object ICollection.SyncRoot => Items;
	}

	public class ColumnList : GridList<Column>
	{
		readonly GridControl grid;
		internal ColumnList(GridControl grid, Action changed) : base(changed) { this.grid = grid; }
		public Column this[string fieldName] => Items.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
		internal override void OnAdding(Column item) { if (grid != null) item.ParentGrid = grid; }
	}

	/// <summary>The sort keys of a grid: a column in the list sorts ascending unless it says otherwise.</summary>
	public class SortedColumnList : ColumnList
	{
		internal SortedColumnList(GridControl grid, Action changed) : base(grid, changed) { }
		public void Add(Column column, bool ascending)
		{
			column.SetSortDirection(ascending ? SortDirection.Ascending : SortDirection.Descending);
			if (Contains(column)) Changed?.Invoke(); else Add(column);
		}
		internal override void OnAdding(Column item) { if (item.SortDirection == SortDirection.None) item.SetSortDirection(SortDirection.Ascending); }
		internal override void OnRemoved(Column item) { item.SetSortDirection(SortDirection.None); }
	}

	public class CellList : GridList<Cell>
	{
		readonly Row row;
		internal CellList(Row row) { this.row = row; }
		/// <summary>The cell of the named column; null when the row has none.</summary>
		public Cell this[string fieldName] => Items.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));
		public Cell this[Column column] => column == null ? null : this[column.FieldName];
		internal override void OnAdding(Cell item) { item.ParentRow = row; }
	}

	public class RowList : GridList<Row>
	{
		internal RowList(Action changed) : base(changed) { }
		internal GridControl Grid;
		internal override void OnAdding(Row item) { if (Grid != null && item.ParentGrid == null) item.ParentGrid = Grid; }
	}

	/// <summary>The selected rows, in the order they were selected.</summary>
	public class SelectedRowList : RowList
	{
		internal SelectedRowList(Action changed) : base(changed) { }
		public override void Add(Row item) { if (!Contains(item)) base.Add(item); }
		public static explicit operator Xceed.Utils.Collections.ListBase(SelectedRowList rows) => new RowListBase(rows);
		class RowListBase : Xceed.Utils.Collections.ListBase
		{
			readonly SelectedRowList rows;
			public RowListBase(SelectedRowList rows) { this.rows = rows; }
			public override int Count => rows.Count;
			public override IEnumerator GetEnumerator() => rows.Items.GetEnumerator();
		}
	}

	public class DataRowList : GridList<DataRow>
	{
		readonly GridControl grid;
		internal DataRowList(GridControl grid) : base(grid.RowsChanged) { this.grid = grid; }
		/// <summary>Adds a row made from the grid's DataRowTemplate; it stays in edit until EndEdit.</summary>
		public DataRow AddNew()
		{
			DataRow row = grid.CreateDataRow();
			Add(row);
			row.BeginEdit();
			return row;
		}
		internal override void OnAdding(DataRow item) { item.ParentGrid = grid; grid.OnAddingDataRow(item); }
		internal override void OnRemoved(DataRow item) { grid.OnDataRowRemoved(item); }
	}

	public class ReadOnlyDataRowList : IEnumerable<DataRow>
	{
		readonly List<DataRow> rows;
		internal ReadOnlyDataRowList(List<DataRow> rows) { this.rows = rows; }
		public int Count => rows.Count;
		public DataRow this[int index] => rows[index];
		public int IndexOf(DataRow row) => rows.IndexOf(row);
		public bool Contains(DataRow row) => rows.Contains(row);
		public IEnumerator<DataRow> GetEnumerator() => rows.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => rows.GetEnumerator();
	}

	public class GroupList : GridList<Group> { internal GroupList(Action changed) : base(changed) { } }
	public class DetailGridList : GridList<DetailGrid> { internal DetailGridList() { } }
	public class VisualGridElementStyleList : GridList<VisualGridElementStyle> { internal VisualGridElementStyleList(Action changed) : base(changed) { } }
}
