/*
 * Provides type-ahead search over an Xceed grid. Each key given to DoSearch is lowercased and
 * added to a running prefix. The first sorted row whose search-column value starts with that
 * prefix, ignoring case, becomes the only selected row, the current row and the top visible row. A
 * one-second timer clears the prefix.
 */
using System;
using Xceed.Grid;
using System.Windows.Forms;

namespace QuariTo.AlbeNix.Signatures.Admin.Common
{
	public class XceedGridSearch
	{
		GridControl grid;
		string searchCol = "";
		string searchString = "";
		Timer resetTimer;

		public XceedGridSearch(GridControl Grid, string SearchColumn)
		{
			grid = Grid;
			searchCol = SearchColumn;
			resetTimer = new Timer();
			resetTimer.Interval = 1000;
			resetTimer.Tick += new EventHandler(resetTimer_Tick);
			resetTimer.Enabled = true;
		}

		void resetTimer_Tick(object sender, EventArgs e)
		{
			searchString = "";
		}

		public string SearchString
		{
			get { return searchString; }
		}

		public void DoSearch(char newKey)
		{
			// DoSearch restarts the timer on each key, so typing "a" then "b" within a second
			// searches for "ab", while a longer pause starts a new prefix.
			resetTimer.Stop();

			searchString += newKey.ToString().ToLower();

			Xceed.Grid.Collections.ReadOnlyDataRowList DataRows = grid.GetSortedDataRows(false);

			foreach (DataRow dr in DataRows)
			{
				if (dr.Cells[searchCol].Value != null && dr.Cells[searchCol].Value.ToString().ToLower().StartsWith(searchString))
				{
					grid.BeginInit();
					grid.SelectedRows.Clear();
					grid.SelectedRows.Add(dr);
					grid.CurrentRow = dr;
					grid.FirstVisibleRow = dr;
					grid.EndInit();

					grid.Width += 1;
					break;
				}
			}

			resetTimer.Start();
		}
	}
}
