/*
 * Static helpers that open a fresh OLE DB connection on each call, then either test it, look up a
 * name in the server's system tables, or run a SQL script file batch by batch. Both script runners
 * split the file on GO lines and run each remaining non-empty piece in order on one connection.
 * One of them first replaces %DBNAME% with a given name. The test and the runners report failure
 * as false with the exception message in an out parameter, while the lookups swallow errors and
 * return false.
 */
using System;
using System.IO;
using System.Data.OleDb;

namespace QuariTo.AlbeNix.Email.Admin.Common
{
	public class OleDbUtils
	{
        public static Boolean CheckOleDbConnection(String ConnectionString, out String ErrorMessage)
		{
            ErrorMessage = "";
			
			try
			{
				using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
				{
					Connection.Open();
				}
			}
			catch(Exception ex)
			{
				ErrorMessage = ex.Message;

				return (false);
			}
			
			return (true);
		}


        /// <summary>
        /// Returns true when SYSDATABASES has a row with this name, and a null name is sent as an
        /// empty string. Any failure, including a connection that will not open, also yields false,
        /// so false does not prove the database is absent.
        /// </summary>
        public static Boolean OleDbDatabaseInstanceExists(String ConnectionString, String DatabaseName)
		{
            try
			{
				using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
				{
					Connection.Open();

                    using (OleDbCommand Command =
                        new OleDbCommand("SELECT NAME FROM SYSDATABASES WHERE NAME = ?", Connection))
					{
						Command.Parameters.AddWithValue("@Name", DatabaseName ?? String.Empty);

						using(OleDbDataReader Reader = Command.ExecuteReader())
						{
							return (Reader.HasRows);
						}
					}
				}
			}
			catch
			{
			}		
			
			return (false);
		}


        public static Boolean CreateOleDbDatabaseInstance(String ConnectionString, String Filename, String Name, out String ErrorMessage)
		{
			ErrorMessage = "";

			try
			{
				using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
				{
					Connection.Open();

					if (File.Exists(Filename))
					{
						// Only GO lines with CRLF on both sides become separators, so
						// "A\r\nGO\r\nB" gives batches A and B. A GO at the very start or end of
						// the file, or one with other line endings, stays inside a batch.
						String Script = File.ReadAllText(Filename).Replace( "\r\nGO\r\n", "|" );
						
						foreach (String Segment in Script.Split( "|".ToCharArray() ))
						{
							if (Segment.Trim().Length > 0 && !Segment.Trim().Equals( "GO" )) 
							{
                                using (OleDbCommand Command = new OleDbCommand(ReplaceScriptFieldCodes(Segment, Name), Connection))
								{
									// Batches run in file order with no transaction, so a failure
									// leaves the earlier batches applied.
									Command.ExecuteNonQuery();
								}
							}
						}
					}
					else
					{
						ErrorMessage = "SQL script not found (" + Filename + ")";

						return(false);
					}
				}
			}
			catch(Exception ex)
			{
				ErrorMessage = ex.Message;
				
				return(false);
			}	

			return (true);
		}

        private static String ReplaceScriptFieldCodes(String Input, String Name)
		{
			String Text = Input;
			
			Text = Text.Replace( "%DBNAME%", Name );

			return (Text);
		}


        /// <summary>
        /// The name is matched against SYSOBJECTS, which covers any object with that name, not only
        /// tables. Errors give false.
        /// </summary>
        public static Boolean OleDbDatabaseExists(String ConnectionString, String TableName)
		{
            try
			{
				using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
				{
					Connection.Open();

                    using (OleDbCommand Command =
                        new OleDbCommand("SELECT * FROM SYSOBJECTS WHERE NAME = ?", Connection))
					{
						Command.Parameters.AddWithValue("@Name", TableName ?? String.Empty);

						using(OleDbDataReader Reader = Command.ExecuteReader())
						{
							return (Reader.HasRows);
						}
					}
				}
			}
			catch
			{
			}		
			
			return (false);
		}


        public static Boolean CreateOleDbDatabase(String ConnectionString, String Filename, out String ErrorMessage)
		{
			ErrorMessage = "";

			try
			{
				using (OleDbConnection Connection = new OleDbConnection(ConnectionString))
				{
					Connection.Open();

					if (File.Exists(Filename))
					{
						String Script = File.ReadAllText(Filename).Replace( "\r\nGO\r\n", "|" );
						
						foreach (String Segment in Script.Split( "|".ToCharArray() ))
						{
							if (Segment.Trim().Length > 0 && !Segment.Trim().Equals( "GO" )) 
							{
								using (OleDbCommand Command = new OleDbCommand(Segment, Connection))
								{
									Command.ExecuteNonQuery();
								}
							}
						}
					}
					else
					{
						ErrorMessage = "SQL script not found (" + Filename + ")";

						return(false);
					}
				}
			}
			catch(Exception ex)
			{
				ErrorMessage = ex.Message;
				
				return(false);
			}	

			return (true);
		}
	}
}
