// Stand-in for Xceed.Grid (not served by any registry): the enums, event arguments, delegates,
// viewer and editor interfaces and the Licenser of the grid. Written from the callers only.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Xceed.Grid
{
	public enum SortDirection { None, Ascending, Descending }
	public enum AutoHeightMode { None, FixedHeight, AllContent }
	public enum ScrollDirection
	{
		Top, VerticalTop = Top, Home = Top, CtrlHome = Top, FirstPage = Top, First = Top,
		PageUp, Up, Previous = Up, Down, PageDown,
		End, Bottom = End, EndOfFile = End, Final = End, Last = End, ToLast = End,
		Left, Right
	}
	public enum HorizontalAlignment { Left, Near = Left, Center, Right, Far = Right }
	public enum ShowPlusMinus { WhenRequired, HasChildrenRows, Always, Never, WhenChildrenPresent = HasChildrenRows }
	public enum ShowFixedColumnSplitter { WhenFixedColumns, Never, Always }

	/// <summary>Paints the value of a cell; returns false to let the grid paint the text.</summary>
	public interface ICellViewer
	{
		int GetFittedHeight(Cell cell, AutoHeightMode mode);
		int GetFittedWidth(Cell cell);
		bool PaintCellValue(GridPaintEventArgs e, Cell cell);
	}

	/// <summary>A control that edits a cell: it is shown over the cell while the cell is edited.</summary>
	public interface ICellEditor
	{
	}

	/// <summary>Graphics translated to the painted element: DisplayRectangle starts at 0,0.</summary>
	public class GridPaintEventArgs : EventArgs
	{
		public GridPaintEventArgs(Graphics graphics, Rectangle displayRectangle)
		{
			Graphics = graphics;
			DisplayRectangle = displayRectangle;
		}
		public Graphics Graphics { get; }
		public Rectangle DisplayRectangle { get; }
		public Rectangle ClipRectangle => DisplayRectangle;
	}
	public delegate void GridPaintEventHandler(object sender, GridPaintEventArgs e);

	public class LeavingEditEventArgs : CancelEventArgs
	{
		public LeavingEditEventArgs(object newValue) { NewValue = newValue; }
		public object NewValue { get; set; }
	}
	public delegate void LeavingEditEventHandler(object sender, LeavingEditEventArgs e);

	public class EditLeftEventArgs : EventArgs
	{
		public EditLeftEventArgs(bool commit) { Commit = commit; }
		public bool Commit { get; }
	}
	public delegate void EditLeftEventHandler(object sender, EditLeftEventArgs e);

	public class EnteringEditEventArgs : CancelEventArgs
	{
	}
	public delegate void EnteringEditEventHandler(object sender, EnteringEditEventArgs e);

	public class RowInsertedEventArgs : EventArgs
	{
		public RowInsertedEventArgs(DataRow dataRow) { DataRow = dataRow; }
		public DataRow DataRow { get; }
	}
	public delegate void RowInsertedEventHandler(object sender, RowInsertedEventArgs e);

	public class AddingDataRowEventArgs : EventArgs
	{
		public AddingDataRowEventArgs(DataRow dataRow) { DataRow = dataRow; }
		public DataRow DataRow { get; }
	}
	public delegate void AddingDataRowEventHandler(object sender, AddingDataRowEventArgs e);

	/// <summary>Holds the key the application sets; the stand-in checks nothing.</summary>
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}
}
