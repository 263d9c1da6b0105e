/*
 * Tests SQL Server connectivity, looks up names in system catalog tables and runs GO-separated
 * scripts from disk, plus a keystroke-driven incremental search for an Xceed grid. Each SQL method
 * strips any "provider=...;" part from the connection string, then opens and disposes its own
 * connection. The script runners execute their batches in file order on one connection. The grid
 * search builds a typed prefix that a one-second timer clears.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Grid.Collections;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	/// <summary>
	/// This class contains provides utils for SQL functions.
	/// </summary>
	public class SQLUtils
	{
		public static bool CheckSQLConnection(string ConnectionString, out string ErrorMessage)
		{
			ErrorMessage = "";

			try
			{
				// SqlConnection does not accept the OLE DB Provider keyword, so it is removed
				// first: "Provider=SQLOLEDB;Data Source=srv;" becomes "Data Source=srv;". A
				// failure to open goes to the catch, and its message is returned.
				using (SqlConnection sqlconn = 
						   new SqlConnection(Regex.Replace(ConnectionString, "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
				{			
					sqlconn.Open();			

				}
			} 
			catch (Exception e)
			{
				ErrorMessage = e.Message;
				return false;
			}

			return true;
		}

		public static bool SQLDatabaseInstanceExists(string ConnectionString, string DatabaseName)
		{
			try
			{
				using (SqlConnection sqlconn = 
						   new SqlConnection(Regex.Replace(ConnectionString, "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
				{			
					sqlconn.Open();			

					// A null name is sent as empty text, which matches no row.
					using (SqlCommand sqlcmd = new SqlCommand("SELECT NAME FROM SYSDATABASES WHERE NAME = @name", sqlconn))
					{
						sqlcmd.Parameters.AddWithValue("@name", DatabaseName ?? string.Empty);

						using (SqlDataReader dr = sqlcmd.ExecuteReader())
						{
							return dr.HasRows;
						}
					}
				}
			} 
			catch
			{
			}

			// This line is reached only when the connection or the query threw, so an unreachable
			// server gives the same result as a missing database.
			return false;
		}

		public static bool CreateSQLDatabaseInstance(string ConnectionString, string Filename, string Name, out string ErrorMessage)
		{
			ErrorMessage = "";

			try
			{
				using (SqlConnection sqlconn = 
						   new SqlConnection(Regex.Replace(ConnectionString, "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
				{			
					sqlconn.Open();			

					if (File.Exists(Filename))
					{
						// Only a GO on its own CRLF-terminated line separates batches. For
						// example, "A\r\nGO\r\nB\r\nGO\r\n" becomes "A|B|", which splits into "A",
						// "B" and an empty piece that the next check skips.
						string Command = File.ReadAllText(Filename).Replace("\r\nGO\r\n", "|");

						foreach (string batch in Command.Split("|".ToCharArray()))
						{
							// Batches run in file order. The first batch that fails throws to the
							// catch, so later batches never run and earlier ones have already
							// executed.
							if ((batch.Trim().Length > 0) && (!batch.Trim().Equals("GO")))
							{
								using (SqlCommand sqlcmd = new SqlCommand(ReplaceScriptFieldCodes(batch, Name), sqlconn))
								{
									sqlcmd.ExecuteNonQuery();
								}
							}
						}
					} 
					else
					{
						ErrorMessage = "SQL script not found (" + Filename + ")";
						return false;
					}
				}
			} 
			catch (Exception e)
			{
				ErrorMessage = e.Message;
				return false;
			}

			return true;
		}

		private static string ReplaceScriptFieldCodes (string Input, string Name)
		{

			string Output = Input;
						
			Output = Output.Replace("%DBNAME%", Name);
						
			return Output;
		}

		public static bool SQLDatabaseExists(string ConnectionString, string TableName)
		{
			try
			{
				using (SqlConnection sqlconn = 
						   new SqlConnection(Regex.Replace(ConnectionString, "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
				{			
					sqlconn.Open();			

					// Any SYSOBJECTS entry with that name counts as found, whatever its object
					// type.
					using (SqlCommand sqlcmd = new SqlCommand("SELECT * FROM SYSOBJECTS WHERE NAME = @name", sqlconn))
					{
						sqlcmd.Parameters.AddWithValue("@name", TableName ?? string.Empty);

						using (SqlDataReader dr = sqlcmd.ExecuteReader())
						{
							return dr.HasRows;
						}
					}
				}
			} 
			catch
			{
			}

			return false;
		}

		/// <summary>
		/// Runs a script the same way as CreateSQLDatabaseInstance, but sends each batch unchanged,
		/// with no token substitution.
		/// </summary>
		public static bool CreateSQLDatabase(string ConnectionString, string Filename, out string ErrorMessage)
		{
			ErrorMessage = "";

			try
			{
				using (SqlConnection sqlconn = 
						   new SqlConnection(Regex.Replace(ConnectionString, "provider=[^;]+;", "", RegexOptions.IgnoreCase)))
				{			
					sqlconn.Open();			

					if (File.Exists(Filename))
					{
                        string Command = File.ReadAllText(Filename).Replace("\r\nGO\r\n", "|");

						foreach (string batch in Command.Split("|".ToCharArray()))
						{
							if ((batch.Trim().Length > 0) && (!batch.Trim().Equals("GO")))
							{
								using (SqlCommand sqlcmd = new SqlCommand(batch, sqlconn))
								{
									sqlcmd.ExecuteNonQuery();
								}
							}
						}
					} 
					else
					{
						ErrorMessage = "SQL script not found (" + Filename + ")";
						return false;
					}
				}
			} 
			catch (Exception e)
			{
				ErrorMessage = e.Message;
				return false;
			}

			return true;
		}
		
	}

	#region Supporting Classes

	/// <summary>
	/// This class contains logic for a supplemental Xceed grid search
	/// </summary>
	public class XceedGridSearch
	{
		private GridControl grid;
		/// <summary>
		/// Fires once a second while enabled. DoSearch stops and restarts it, so the typed prefix
		/// is cleared about one second after the last key.
		/// </summary>
		private Timer resetTimer;
		private string searchCol = "";
		private string searchString = "";

		public XceedGridSearch(GridControl Grid, string SearchColumn)
		{
			grid = Grid;
			searchCol = SearchColumn;
			
			resetTimer = new Timer();
			resetTimer.Interval = 1000;
			resetTimer.Tick +=new EventHandler(resetTimer_Tick);
			resetTimer.Enabled = true;
		}

		private void resetTimer_Tick(object sender, EventArgs e)
		{
			searchString = "";
		}

		public string SearchString
		{
			get{return searchString;}
		}

		public void DoSearch(char newKey)
		{
			resetTimer.Stop();

			// Keys build up in lower case: typing "A" then "b" within a second searches for values
			// that start with "ab".
			searchString += newKey.ToString().ToLower();
            // Rows are scanned in the grid's current sort order and the search stops at the first
            // match.
            ReadOnlyDataRowList dr = grid.GetSortedDataRows(false);

			foreach (Xceed.Grid.DataRow row in dr)
			{
				if (row.Cells[searchCol].Value.ToString().ToLower().StartsWith(searchString))
				{
					grid.BeginInit();

					grid.SelectedRows.Clear();
					grid.SelectedRows.Add(row);

					grid.CurrentRow = row;
					grid.FirstVisibleRow = row;
			
					grid.EndInit();				
				
					// Force repaint as Xceed has a display bug
					grid.Width +=1;
				
					break;
				}
			}

			resetTimer.Start();
		}
	}

	#endregion
}
