using System;
using System.IO;
using System.Linq;
using Microsoft.Isam.Esent.Interop;

namespace QuariTo.Data
{
	/// <summary>
	/// Schema helper for ESENT database files. Each call attaches the file in a short-lived
	/// instance of its own, does its work and detaches again, so it may run before or beside the
	/// data session managers that use the file.
	/// </summary>
	public static class Database
	{
		public static bool Exists(string fileName)
		{
			return File.Exists(fileName);
		}

		public static void Create(string fileName)
		{
			WithSession(null, session =>
			{
				JET_DBID dbid;
				Api.JetCreateDatabase(session, fileName, null, out dbid, CreateDatabaseGrbit.None);
				Api.JetCloseDatabase(session, dbid, CloseDatabaseGrbit.None);
				Api.JetDetachDatabase(session, fileName);
			});
		}

		public static bool TableExists(string fileName, string tableName)
		{
			bool exists = false;
			Run(fileName, (session, dbid) => exists = Api.GetTableNames(session, dbid).Contains(tableName, StringComparer.OrdinalIgnoreCase));
			return exists;
		}

		public static void CreateTable(string fileName, string tableName)
		{
			CreateTable(fileName, tableName, 0, 100);
		}

		public static void CreateTable(string fileName, string tableName, int pages, int density)
		{
			Run(fileName, (session, dbid) =>
			{
				JET_TABLEID tableid;
				Api.JetCreateTable(session, dbid, tableName, pages, density, out tableid);
				Api.JetCloseTable(session, tableid);
			});
		}

		public static void DeleteTable(string fileName, string tableName)
		{
			Run(fileName, (session, dbid) => Api.JetDeleteTable(session, dbid, tableName));
		}

		public static JET_COLUMNDEF CreateColumnDefinition(JET_coltyp type, int maxLength, JET_CP codePage, ColumndefGrbit grbit)
		{
			return new JET_COLUMNDEF { coltyp = type, cbMax = maxLength, cp = codePage, grbit = grbit };
		}

		public static void CreateTableColumn(string fileName, string tableName, string columnName, JET_COLUMNDEF columnDef)
		{
			CreateTableColumn(fileName, tableName, columnName, columnDef, null);
		}

		public static void CreateTableColumn(string fileName, string tableName, string columnName, JET_COLUMNDEF columnDef, byte[] defaultValue)
		{
			OnTable(fileName, tableName, (session, tableid) =>
			{
				JET_COLUMNID columnid;
				Api.JetAddColumn(session, tableid, columnName, columnDef, defaultValue, defaultValue == null ? 0 : defaultValue.Length, out columnid);
			});
		}

		/// <param name="key">ESENT key description, such as "+Col1\0-Col2\0\0"</param>
		public static void CreateTableIndex(string fileName, string tableName, string indexName, string key, CreateIndexGrbit grbit, int density)
		{
			OnTable(fileName, tableName, (session, tableid) => Api.JetCreateIndex(session, tableid, indexName, grbit, key, key.Length, density));
		}

		private static void OnTable(string fileName, string tableName, Action<Session, JET_TABLEID> action)
		{
			Run(fileName, (session, dbid) =>
			{
				JET_TABLEID tableid;
				Api.JetOpenTable(session, dbid, tableName, null, 0, OpenTableGrbit.None, out tableid);
				try
				{
					action(session, tableid);
				}
				finally
				{
					Api.JetCloseTable(session, tableid);
				}
			});
		}

		private static void Run(string fileName, Action<Session, JET_DBID> action)
		{
			WithSession(fileName, session =>
			{
				JET_DBID dbid;
				Api.JetOpenDatabase(session, fileName, null, out dbid, OpenDatabaseGrbit.None);
				try
				{
					action(session, dbid);
				}
				finally
				{
					Api.JetCloseDatabase(session, dbid, CloseDatabaseGrbit.None);
				}
			});
		}

		private static void WithSession(string fileName, Action<Session> action)
		{
			using (Instance instance = new Instance("QuariTo.Data.Database." + Guid.NewGuid().ToString("N")))
			{
				instance.Parameters.Recovery = false;
				instance.Parameters.CircularLog = true;
				instance.Init();
				using (Session session = new Session(instance))
				{
					if (fileName == null)
					{
						action(session);
						return;
					}
					Api.JetAttachDatabase(session, fileName, AttachDatabaseGrbit.None);
					try
					{
						action(session);
					}
					finally
					{
						Api.JetDetachDatabase(session, fileName);
					}
				}
			}
		}
	}
}
