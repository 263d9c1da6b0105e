// Stand-in for Xceed.Grid.Editors (not served by any registry): cell editors. Each editor
// manager edits with its TemplateControl, an Xceed.Editors control that the grid places over the
// cell being edited. Written from the callers only.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Xceed.Editors;

namespace Xceed.Grid.Controls
{
	public class ThemedComboBox : ComboBox
	{
	}
}

namespace Xceed.Grid.Editors
{
	public class ValidatingEditorEventArgs : CancelEventArgs
	{
		public ValidatingEditorEventArgs(Control control, Cell cell) { Control = control; Cell = cell; }
		public Control Control { get; }
		public Cell Cell { get; }
	}
	public delegate void ValidatingEditorEventHandler(object sender, ValidatingEditorEventArgs e);

	/// <summary>Edits a cell with a control: the grid shows EditControl over the cell.</summary>
	public abstract class CellEditorManager : ICellEditor
	{
		internal abstract Control EditControl { get; }
		internal abstract object EditValue { get; set; }

		public event ValidatingEditorEventHandler Validating;
		internal bool OnValidating(Cell cell)
		{
			var e = new ValidatingEditorEventArgs(EditControl, cell);
			Validating?.Invoke(this, e);
			return !e.Cancel;
		}
	}

	public class TextEditor : CellEditorManager
	{
		public TextEditor() : this(new WinTextBox()) { }
		public TextEditor(WinTextBox templateControl) { TemplateControl = templateControl; }
		public WinTextBox TemplateControl { get; }
		internal override Control EditControl => TemplateControl;
		internal override object EditValue { get { return TemplateControl.Text; } set { TemplateControl.Text = Convert.ToString(value); } }
	}

	public class NumericEditor : CellEditorManager
	{
		public NumericEditor() { TemplateControl = new WinNumericTextBox(); }
		public WinNumericTextBox TemplateControl { get; }
		internal override Control EditControl => TemplateControl;
		internal override object EditValue { get { return TemplateControl.Value; } set { TemplateControl.Value = value; } }
	}

	public class DateEditor : CellEditorManager
	{
		public DateEditor() { TemplateControl = new WinDatePicker(); }
		public WinDatePicker TemplateControl { get; }
		internal override Control EditControl => TemplateControl;
		internal override object EditValue { get { return TemplateControl.Value; } set { TemplateControl.Value = value; } }
	}

	/// <summary>Toggles a boolean cell; the grid flips the value on a click instead of showing the control.</summary>
	public class CheckBoxEditor : CellEditorManager
	{
		public CheckBoxEditor() { TemplateControl = new WinCheckBox(); }
		public WinCheckBox TemplateControl { get; }
		internal override Control EditControl => TemplateControl;
		internal override object EditValue { get { return TemplateControl.Checked; } set { TemplateControl.Checked = value is bool && (bool)value; } }
	}

	/// <summary>Picks the cell's value from a list; the value is the text of the chosen item.</summary>
	public class ComboBoxEditor : CellEditorManager
	{
		public ComboBoxEditor() { TemplateControl = new WinComboBox(); }
		public WinComboBox TemplateControl { get; }
		public ComboBoxItemCollection Items => TemplateControl.Items;
		internal override Control EditControl => TemplateControl;
		internal override object EditValue
		{
			get { return TemplateControl.Text; }
			set { TemplateControl.SelectedIndex = -1; TemplateControl.Text = Convert.ToString(value); }
		}

		/// <summary>Fills the items from a list, or from the named column of a table.</summary>
		public void SetDataBinding(object dataSource, string dataMember)
		{
			Items.Clear();
			if (dataSource is IListSource) dataSource = ((IListSource)dataSource).GetList();
			if (!(dataSource is IEnumerable)) return;
			foreach (object item in (IEnumerable)dataSource)
			{
				object v = item;
				if (!string.IsNullOrEmpty(dataMember) && item != null)
					v = TypeDescriptor.GetProperties(item)[dataMember]?.GetValue(item) ?? item;
				Items.Add(new ComboBoxItem(v));
			}
		}
	}

	/// <summary>A check box used as the editor and viewer of boolean cells.</summary>
	public class GridCheckBox : CheckBox, ICellEditor, ICellViewer
	{
		int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode) => 16;
		int ICellViewer.GetFittedWidth(Cell cell) => 16;
		bool ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell) => Viewers.CheckBoxViewer.PaintCheck(e, cell);
	}

	/// <summary>A combo box used as the editor of a cell; the value is the chosen item's text.</summary>
	public class GridComboBox : Xceed.Grid.Controls.ThemedComboBox, ICellEditor
	{
	}
}
