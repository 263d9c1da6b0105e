/*
 * Builds the local ESENT databases that hold event records and mail history records. Both methods
 * follow the same steps: create the database file if it is absent, then create one table, its
 * columns and two indexes only when that table does not yet exist. Every call goes through the
 * QuariTo.Data `Database` helper and passes the file name along. Because an existing table is left
 * exactly as it is, a column or index added here reaches only databases created afterwards. Either
 * method can therefore run on every start without harming data already stored.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	using System;
	using QuariTo.Data;

	#region AlbeNixDB

	/// <summary>
	/// Creation of the local ESENT event and history databases
	/// </summary>
	public static partial class AlbeNixDB
	{
		#region Methods

			#region Public

				/// <summary>
				/// Creates the Event database.
				/// </summary>
				/// <param name="fileName">Name of the file.</param>
				public static void CreateEventDatabase(string fileName)
				{
					// An existing file is reused rather than recreated, so calling this method
					// repeatedly keeps the events already recorded.
					if (!Database.Exists(fileName)) Database.Create(fileName);

					string tableName = "Events";
					// When the table already exists, the whole block is skipped and its columns
					// and indexes are not compared with this schema or changed.
					if (!Database.TableExists(fileName, tableName))
					{
						Database.CreateTable(fileName, tableName, 16, 0);

						// `JET_coltyp.Long` is ESENT's 32-bit signed integer, and fixed-size types
						// take 0 as their length. EventId carries no `ColumnNotNULL` flag, unlike
						// most columns in this table.
						Database.CreateTableColumn(fileName, tableName, "EventId", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Long, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "InstallationId", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Long, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						Database.CreateTableColumn(fileName, tableName, "Date", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.DateTime, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						// Component and Type are 16-bit `Short` columns, so any value written to
						// them must fit that range.
						Database.CreateTableColumn(fileName, tableName, "Component", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Short, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						Database.CreateTableColumn(fileName, tableName, "Type", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Short, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						// `JET_CP.Unicode` stores the text as UTF-16, while the ASCII columns
						// below store one byte per character.
						Database.CreateTableColumn(fileName, tableName, "Description", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 255, Microsoft.Isam.Esent.Interop.JET_CP.Unicode, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						// Data is the one optional column here; `LongBinary` is a long-value
						// column whose size has no cap in this definition.
						Database.CreateTableColumn(fileName, tableName, "Data", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.LongBinary, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						// 36 ASCII characters fit a GUID in its hyphenated text form: 32 hex
						// digits plus 4 hyphens.
						Database.CreateTableColumn(fileName, tableName, "DynamicUpdateGuid", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 36, Microsoft.Isam.Esent.Interop.JET_CP.ASCII, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);

						// An ESENT key string lists each column with a '+' for ascending order,
						// separates them with '\0' and ends with a double '\0'. Here the primary
						// key is EventId then InstallationId, so one EventId may repeat across
						// installations, but each pair must be unique.
						Database.CreateTableIndex(fileName, tableName, "PK", "+EventId\0+InstallationId\0\0", Microsoft.Isam.Esent.Interop.CreateIndexGrbit.IndexPrimary, 100);
						// This secondary ascending index on Date has no unique flag, so many
						// events may share the same timestamp.
						Database.CreateTableIndex(fileName, tableName, "DATE", "+Date\0\0", Microsoft.Isam.Esent.Interop.CreateIndexGrbit.None, 100);
					}
				}

				/// <summary>
				/// Creates the History database.
				/// </summary>
				/// <param name="fileName">Name of the file.</param>
				public static void CreateHistoryDatabase(string fileName)
				{
					// The same create-if-absent step as for the event database; both methods may
					// be given one file name, since each checks for its own table separately.
					if (!Database.Exists(fileName)) Database.Create(fileName);

					string tableName = "History";
					if (!Database.TableExists(fileName, tableName))
					{
						Database.CreateTable(fileName, tableName, 16, 0);

						// HistoryId, like EventId, is a 32-bit `Long` without `ColumnNotNULL` and
						// forms the first part of the primary key below.
						Database.CreateTableColumn(fileName, tableName, "HistoryId", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Long, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "InstallationId", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Long, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						Database.CreateTableColumn(fileName, tableName, "Date", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.DateTime, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						Database.CreateTableColumn(fileName, tableName, "ProcessTime", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Long, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						// IpAddress is optional ASCII text with a length of 100.
						Database.CreateTableColumn(fileName, tableName, "IpAddress", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 100, Microsoft.Isam.Esent.Interop.JET_CP.ASCII, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "Sender", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 255, Microsoft.Isam.Esent.Interop.JET_CP.Unicode, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						// Recipients uses `LongText` with length 0, so unlike the 255-long Subject
						// and Sender columns it has no size cap in this definition.
						Database.CreateTableColumn(fileName, tableName, "Recipients", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.LongText, 0, Microsoft.Isam.Esent.Interop.JET_CP.Unicode, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "Subject", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 255, Microsoft.Isam.Esent.Interop.JET_CP.Unicode, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "Size", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Long, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						// FromAction and ToAction are required 16-bit values; their optional
						// companion text columns follow each of them.
						Database.CreateTableColumn(fileName, tableName, "FromAction", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Short, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						Database.CreateTableColumn(fileName, tableName, "FromActionData", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 255, Microsoft.Isam.Esent.Interop.JET_CP.Unicode, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "ToAction", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Short, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.ColumnNotNULL), null);
						Database.CreateTableColumn(fileName, tableName, "ToActionData", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 255, Microsoft.Isam.Esent.Interop.JET_CP.Unicode, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						// Categories is optional ASCII text with a length of 100.
						Database.CreateTableColumn(fileName, tableName, "Categories", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.Text, 100, Microsoft.Isam.Esent.Interop.JET_CP.ASCII, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);
						Database.CreateTableColumn(fileName, tableName, "Data", Database.CreateColumnDefinition(Microsoft.Isam.Esent.Interop.JET_coltyp.LongBinary, 0, Microsoft.Isam.Esent.Interop.JET_CP.None, Microsoft.Isam.Esent.Interop.ColumndefGrbit.None), null);

						// As in the event table, history rows are keyed by the pair HistoryId and
						// InstallationId, in ascending order.
						Database.CreateTableIndex(fileName, tableName, "PK", "+HistoryId\0+InstallationId\0\0", Microsoft.Isam.Esent.Interop.CreateIndexGrbit.IndexPrimary, 100);
						// This non-unique Date index mirrors the one on the event table.
						Database.CreateTableIndex(fileName, tableName, "DATE", "+Date\0\0", Microsoft.Isam.Esent.Interop.CreateIndexGrbit.None, 100);
					}
				}

			#endregion

		#endregion
	}

	#endregion
}
