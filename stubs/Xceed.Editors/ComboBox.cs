// Stand-in for Xceed.Editors (not served by any registry): the multi-column combo box, a text
// editor whose drop-down is a Windows Forms ListBox of ComboBoxItems. Written from the callers only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Xceed.Editors
{
	public class ColumnInfo
	{
		public ColumnInfo(string name, Type dataType, int width, int index, ColumnSortDirection sortDirection, bool visible)
		{
			Name = name; DataType = dataType; Width = width; Index = index; SortDirection = sortDirection; Visible = visible;
		}
		public string Name { get; set; }
		public Type DataType { get; set; }
		public int Width { get; set; }
		public int Index { get; set; }
		public ColumnSortDirection SortDirection { get; set; }
		public bool Visible { get; set; }
	}

	public class ColumnInfoCollection : List<ColumnInfo>
	{
	}

	public class ComboBoxItem
	{
		internal WinComboBox Owner;

		public ComboBoxItem(params object[] values) { Values = values ?? new object[0]; }

		public object[] Values { get; set; }
		public object Tag { get; set; }
		public object this[int index]
		{
			get { return Values[index]; }
			set { Values[index] = value; }
		}

		/// <summary>The text shown for the item: the combo's DisplayFormat filled with its values, else the first value.</summary>
		public string Text => Owner != null ? Owner.FormatItem(this) : (Values.Length > 0 ? Convert.ToString(Values[0]) : "");

		public override string ToString() => Text;
	}

	public class ComboBoxItemCollection : IEnumerable<ComboBoxItem>
	{
		readonly WinComboBox owner;
		readonly List<ComboBoxItem> items = new List<ComboBoxItem>();

		internal ComboBoxItemCollection(WinComboBox owner) { this.owner = owner; }

		public int Count => items.Count;
		public ComboBoxItem this[int index] => items[index];

		public ComboBoxItem Add(ComboBoxItem item)
		{
			item.Owner = owner;
			items.Add(item);
			owner.ItemsChanged();
			return item;
		}
		public ComboBoxItem Add(params object[] values) => Add(new ComboBoxItem(values));
		public void Clear() { items.Clear(); owner.ItemsChanged(); }
		public void Remove(ComboBoxItem item) { items.Remove(item); owner.ItemsChanged(); }
		public void RemoveAt(int index) { items.RemoveAt(index); owner.ItemsChanged(); }
		public int IndexOf(ComboBoxItem item) => items.IndexOf(item);
		public IEnumerator<ComboBoxItem> GetEnumerator() => items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
	}

	public class ComboBoxTextBoxArea : TextBoxArea
	{
	}

	/// <summary>The height of the rows of the drop-down list.</summary>
	public class ComboBoxRowTemplate
	{
		readonly ListBox list;
		internal ComboBoxRowTemplate(ListBox list) { this.list = list; }
		public int Height
		{
			get { return list.ItemHeight; }
			set { list.ItemHeight = value; }
		}
	}

	/// <summary>The drop-down list of a WinComboBox.</summary>
	public class ComboBoxDropDown : ListBox, ISupportInitialize
	{
		public ComboBoxDropDown()
		{
			IntegralHeight = false;
			DataRowTemplate = new ComboBoxRowTemplate(this);
		}
		public ComboBoxRowTemplate DataRowTemplate { get; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class WinComboBox : WinTextBox
	{
		readonly ComboBoxItemCollection items;
		readonly ColumnInfoCollection columns = new ColumnInfoCollection();
		int selectedIndex = -1;
		bool allowFreeText = true;
		string displayFormat;

		public WinComboBox()
		{
			items = new ComboBoxItemCollection(this);
			DropDownControl.Click += (s, e) => PickFromList();
			DropDownControl.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) PickFromList(); else if (e.KeyCode == Keys.Escape) DroppedDown = false; };
			TextBoxArea.KeyDown += AreaKeyDown;
		}

		protected override TextBoxArea CreateTextBoxArea() => new ComboBoxTextBoxArea();
		protected override Control CreateDropDownControl() => new ComboBoxDropDown();

		public new ComboBoxTextBoxArea TextBoxArea => (ComboBoxTextBoxArea)base.TextBoxArea;
		public new ComboBoxDropDown DropDownControl => (ComboBoxDropDown)base.DropDownControl;
		public ComboBoxItemCollection Items => items;
		public ColumnInfoCollection Columns => columns;

		public bool AllowFreeText
		{
			get { return allowFreeText; }
			set { allowFreeText = value; TextBoxArea.ReadOnly = !value; }
		}

		public string DisplayFormat
		{
			get { return displayFormat; }
			set { displayFormat = value; ItemsChanged(); }
		}

		/// <summary>The name of the column whose value stands for the selected item.</summary>
		public string DataMember { get; set; }

		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedItemChanged;

		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				if (value < -1 || value >= items.Count) throw new ArgumentOutOfRangeException(nameof(value));
				bool changed = value != selectedIndex;
				selectedIndex = value;
				base.Text = value < 0 ? (allowFreeText ? base.Text : "") : FormatItem(items[value]);
				if (changed)
				{
					SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
					SelectedItemChanged?.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public ComboBoxItem SelectedItem
		{
			get { return selectedIndex < 0 ? null : items[selectedIndex]; }
			set { SelectedIndex = value == null ? -1 : items.IndexOf(value); }
		}

		public override string Text
		{
			get { return base.Text; }
			set
			{
				int i = 0;
				foreach (ComboBoxItem item in items) { if (FormatItem(item) == value) { SelectedIndex = i; return; } i++; }
				base.Text = value;
			}
		}

		internal string FormatItem(ComboBoxItem item)
		{
			if (string.IsNullOrEmpty(displayFormat))
			{
				for (int i = 0; i < item.Values.Length; i++)
					if ((i >= columns.Count || columns[i].Visible) && !(item.Values[i] is Image)) return Convert.ToString(item.Values[i]);
				return "";
			}
			return Regex.Replace(displayFormat, "%([^%]+)%", m =>
			{
				int i = columns.FindIndex(c => string.Equals(c.Name, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
				return i >= 0 && i < item.Values.Length ? Convert.ToString(item.Values[i]) : m.Value;
			});
		}

		internal void ItemsChanged()
		{
			ComboBoxDropDown list = DropDownControl;
			list.BeginUpdate();
			list.Items.Clear();
			foreach (ComboBoxItem item in items) list.Items.Add(item);
			list.EndUpdate();
			if (selectedIndex >= items.Count) SelectedIndex = -1;
			else if (selectedIndex >= 0) base.Text = FormatItem(items[selectedIndex]);
		}

		protected override void OnDroppedDownChanged(EventArgs e)
		{
			if (DroppedDown && selectedIndex < DropDownControl.Items.Count) DropDownControl.SelectedIndex = selectedIndex;
			base.OnDroppedDownChanged(e);
		}

		void PickFromList()
		{
			if (DropDownControl.SelectedIndex >= 0) SelectedIndex = DropDownControl.SelectedIndex;
			DroppedDown = false;
			TextBoxArea.Focus();
		}

		void AreaKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)) DroppedDown = !DroppedDown;
			else if (e.KeyCode == Keys.Down && selectedIndex < items.Count - 1) SelectedIndex = selectedIndex + 1;
			else if (e.KeyCode == Keys.Up && selectedIndex > 0) SelectedIndex = selectedIndex - 1;
			else return;
			e.Handled = true;
		}
	}
}
