using System;
using System.Collections.Generic;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Editors;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
    #region Xceed Utils

    /// <summary>
    /// This class provides utilities functions for Xceed controls.
    /// </summary>
    public static class XceedUtils
    {
        /// <summary>
        /// Gets a list of objects for the specified column. Gets all displayed items,
        /// or all items if hidden items are included.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="columnName">The column name.</param>
        public static List<Object> GetAllRowsColumn(DataRowList rows, String columnName, Boolean includeHidden)
        {
            // Collects one entry per row that passes the visibility filter, in row order;
            // duplicate values are kept. A null columnName collects each row's Tag instead of a
            // cell value.
            List<Object> list = new List<Object>();

            foreach (DataRow dr in rows)
            {
                // Hidden rows are skipped unless includeHidden is true. With includeHidden true,
                // every row is returned.
                if (dr.Visible || includeHidden)
                {
                    if (columnName == null)
                    {
                        list.Add(dr.Tag);
                    }
                    else
                    {
                        list.Add(dr.Cells[columnName].Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets a list of objects for the specified column from the selected rows.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="columnName">The column name.</param>
        public static List<Object> GetAllRowsColumn(SelectedRowList rows, String columnName, Boolean includeHidden)
        {
            List<Object> list = new List<Object>();

            // Same as the DataRowList overload, but only for selected rows. A selected row that is
            // hidden is still left out unless includeHidden is true.
            foreach (DataRow dr in rows)
            {
                if (dr.Visible || includeHidden)
                {
                    if (columnName == null)
                    {
                        list.Add(dr.Tag);
                    }
                    else
                    {                      
                        list.Add(dr.Cells[columnName].Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets a list of objects for the specified column from the list of rows.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="columnName">The column name.</param>
        public static List<Object> GetAllRowsColumn(List<DataRow> rows, String columnName, Boolean includeHidden)
        {
            List<Object> list = new List<Object>();

            // Same filtering as the grid overloads, for a caller-built row list. Rows need not
            // belong to any grid selection.
            foreach (DataRow dr in rows)
            {
                if (dr.Visible || includeHidden)
                {
                    if (columnName == null)
                    {
                        list.Add(dr.Tag);
                    }
                    else
                    {
                        list.Add(dr.Cells[columnName].Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets a list of strings for the specified column. Gets all displayed items.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="columnName">The column name.</param>
        public static List<String> GetAllRowsColumnString(DataRowList rows, String columnName, Boolean includeHidden)
        {
            List<String> list = new List<String>();

            foreach (DataRow dr in rows)
            {
                if (dr.Visible || includeHidden)
                {
                    if (columnName == null)
                    {
                        // This is a direct cast, so a Tag or cell value that is not a String
                        // throws InvalidCastException. A null value is added as a null entry.
                        list.Add((String)dr.Tag);
                    }
                    else
                    {
                        list.Add((String)dr.Cells[columnName].Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Gets a list of strings for the specified column from the selected rows.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="columnName">The column name.</param>
        public static List<String> GetAllRowsColumnString(SelectedRowList rows, String columnName, Boolean includeHidden)
        {
            List<String> list = new List<String>();

            foreach (DataRow dr in rows)
            {
                if (dr.Visible || includeHidden)
                {
                    if (columnName == null)
                    {
                        list.Add((String)dr.Tag);
                    }
                    else
                    {
                        list.Add((String)dr.Cells[columnName].Value);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Counts the number of rows that have a column's value equal to the specified column's value. The columnValue comparison is a string comparison.
        /// </summary>
        /// <param name="rows">The rows.</param>
        /// <param name="columnName">The column name.</param>
        /// <param name="columnValue">The column value.</param>
        /// <param name="ignoreCase">if set to <c>true</c> [ignore case].</param>
        /// <param name="includeHidden">if set to <c>true</c> [also count hidden rows].</param>
        public static Int32 CountAllRowColumnValue(DataRowList rows, String columnName, String columnValue, Boolean ignoreCase, Boolean includeHidden)
        {
            Int32 count = 0;

            foreach (DataRow dr in rows)
            {
                if (dr.Visible || includeHidden)
                {
                    // String.Compare treats two nulls as equal, so a null columnValue counts rows
                    // whose cell is null. The comparison uses the current culture. The cast throws
                    // if a cell holds a non-string value.
                    if (String.Compare((String)dr.Cells[columnName].Value, columnValue, ignoreCase) == 0)
                    {
                        count++;
                    }
                }
            }

            return count;
        }

        /// <summary>
        /// Shows all rows.
        /// </summary>
        /// <param name="rows">The rows.</param>
        public static void ShowAllRows(DataRowList rows)
        {
            foreach (DataRow dr in rows)
            {
                // Only hidden rows are changed. On a list where every row is already visible, the
                // method changes nothing.
                if (dr.Visible == false)
                {
                    dr.Visible = true;
                }
            }
        }

        /// <summary>
        /// Selects the combo index based on the value.
        /// </summary>
        /// <param name="combo">The combo.</param>
        /// <param name="valueIndex">Index of the value.</param>
        /// <param name="value">The value.</param>
        /// <param name="setToZeroIfNotFound">if set to <c>true</c> [set to zero if not found].</param>
        /// <returns></returns>
        public static bool SetCombo(WinComboBox combo, Int32 valueIndex, String value, Boolean setToZeroIfNotFound)
        {
            // The first item whose element at valueIndex equals value is selected, and later
            // matches are ignored. Equals compares by type as well, so a stored non-string value
            // never matches a string.
            foreach (ComboBoxItem item in combo.Items)
            {
                if (((Object[])item.Values)[valueIndex].Equals(value))
                {
                    combo.SelectedItem = item;
                    return true;
                }
            }

            // The false return still stands when the fallback selects the first item. Callers can
            // tell that no match was found even though a selection was made.
            if (setToZeroIfNotFound)
            {
                combo.SelectedIndex = 0;
            }

            return false;
        }
    }

    #endregion
}
