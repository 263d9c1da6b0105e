/*
 * Provides static helpers for Xceed grids and combo boxes. They collect one column's values, or
 * each row's Tag, from a list of rows; count rows whose string cell matches a value; make hidden
 * rows visible; and select a combo item by one of its values. Every row helper includes a row only
 * if it is visible or includeHidden is true.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Editors;
using Xceed.Grid.Editors;
using Xceed.Grid.Viewers;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
    public static class XceedUtils
    {
        /// <summary>
        /// A null columnName collects each row's Tag instead of a cell value. The result keeps row
        /// order and may contain nulls. For example, with rows A, hidden B and C and includeHidden
        /// false, the result is A and C.
        /// </summary>
        public static List<object> GetAllRowsColumn(DataRowList rows, string columnName, bool includeHidden)
        {
            List<object> result = new List<object>();

            foreach (DataRow dataRow in rows)
            {
                if (dataRow.Visible || includeHidden)
                {
                    if (columnName == null)
                        result.Add(dataRow.Tag);
                    else
                        result.Add(dataRow.Cells[columnName].Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Has the same rules as the DataRowList overload, applied to the selected rows.
        /// </summary>
        public static List<object> GetAllRowsColumn(SelectedRowList rows, string columnName, bool includeHidden)
        {
            List<object> result = new List<object>();

            foreach (DataRow dataRow in rows)
            {
                if (dataRow.Visible || includeHidden)
                {
                    if (columnName == null)
                        result.Add(dataRow.Tag);
                    else
                        result.Add(dataRow.Cells[columnName].Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Has the same rules again, applied to a plain list of rows.
        /// </summary>
        public static List<object> GetAllRowsColumn(List<DataRow> rows, string columnName, bool includeHidden)
        {
            List<object> result = new List<object>();

            foreach (DataRow dataRow in rows)
            {
                if (dataRow.Visible || includeHidden)
                {
                    if (columnName == null)
                        result.Add(dataRow.Tag);
                    else
                        result.Add(dataRow.Cells[columnName].Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Each value is cast to string, so a non-string cell or Tag throws InvalidCastException,
        /// while a null value stays null.
        /// </summary>
        public static List<string> GetAllRowsColumnString(DataRowList rows, string columnName, bool includeHidden)
        {
            List<string> result = new List<string>();

            foreach (DataRow dataRow in rows)
            {
                if (dataRow.Visible || includeHidden)
                {
                    if (columnName == null)
                        result.Add((string) dataRow.Tag);
                    else
                        result.Add((string) dataRow.Cells[columnName].Value);
                }
            }

            return result;
        }

        public static List<string> GetAllRowsColumnString(SelectedRowList rows, string columnName, bool includeHidden)
        {
            List<string> result = new List<string>();

            foreach (DataRow dataRow in rows)
            {
                if (dataRow.Visible || includeHidden)
                {
                    if (columnName == null)
                        result.Add((string)dataRow.Tag);
                    else
                        result.Add((string) dataRow.Cells[columnName].Value);
                }
            }

            return result;
        }

        /// <summary>
        /// String.Compare treats two nulls as equal, so a null columnValue counts the rows whose
        /// cell is null.
        /// </summary>
        public static int CountAllRowColumnValue(DataRowList rows, string columnName, string columnValue, bool ignoreCase, bool includeHidden)
        {
            int count = 0;

            foreach (DataRow dataRow in rows)
            {
                if (dataRow.Visible || includeHidden)
                {
                    if (String.Compare((string)dataRow.Cells[columnName].Value, columnValue, ignoreCase) == 0)
                        count++;
                }
            }

            return count;
        }

        public static void ShowAllRows(DataRowList rows)
        {
            foreach (DataRow dataRow in rows)
            {
                // Only hidden rows are changed; rows that are already visible are left untouched.
                if (!dataRow.Visible)
                    dataRow.Visible = true;
            }
        }

        public static bool SetCombo(WinComboBox combo, int valueIndex, string value, bool setToZeroIfNotFound)
        {
            foreach (ComboBoxItem comboBoxItem in combo.Items)
            {
                // Uses object.Equals, so a non-string entry such as the int 5 never matches "5".
                // The first matching item wins.
                if (((object[])comboBoxItem.Values)[valueIndex].Equals(value))
                {
                    combo.SelectedItem = comboBoxItem;
                    return true;
                }
            }

            // The method returns false even after falling back to the first item, so callers can
            // tell that the value was not found.
            if (setToZeroIfNotFound)
                combo.SelectedIndex = 0;

            return false;
        }

    }

    /// <summary>
    /// None is 0, RunConfigurationWizard is 1 and Connect is 2.
    /// </summary>
    public enum ConnectionOptionsEnum : int
    {
        None = 0,
        RunConfigurationWizard = 1,
        Connect = 2,
    }
}
