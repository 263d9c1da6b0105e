// Stand-in for Xceed.Grid.Viewers (not served by any registry): cell viewers. Written from the
// callers only.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid.Viewers
{
	/// <summary>Shows a cell's value as text (the grid paints it) unless a subclass paints it.</summary>
	public class CellViewerManager : ICellViewer
	{
		public CellViewerManager() { }
		public CellViewerManager(Control control, string propertyName) { Control = control; PropertyName = propertyName; }
		internal Control Control { get; }
		internal string PropertyName { get; }

		public virtual int GetFittedHeight(Cell cell, AutoHeightMode mode) => -1;
		public virtual int GetFittedWidth(Cell cell) => -1;
		public virtual bool PaintCellValue(GridPaintEventArgs e, Cell cell) => false;
	}

	public class NumericViewer : CellViewerManager { }
	public class DateViewer : CellViewerManager { }

	public class CheckBoxViewer : CellViewerManager
	{
		public override bool PaintCellValue(GridPaintEventArgs e, Cell cell) => PaintCheck(e, cell);

		/// <summary>Draws a check box in the middle of the cell, checked when the value is true.</summary>
		internal static bool PaintCheck(GridPaintEventArgs e, Cell cell)
		{
			Rectangle r = e.DisplayRectangle;
			int size = Math.Min(13, Math.Min(r.Width, r.Height));
			var box = new Rectangle(r.X + (r.Width - size) / 2, r.Y + (r.Height - size) / 2, size, size);
			bool on = cell.Value is bool && (bool)cell.Value;
			ControlPaint.DrawCheckBox(e.Graphics, box, (on ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
			return true;
		}
	}
}
