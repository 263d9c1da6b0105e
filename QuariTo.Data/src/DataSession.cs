/*
 * Wraps an ESENT session and an open database handle, and caches table objects by name so repeated
 * GetTable calls return the same instance. The first constructor opens its own session from the
 * manager's instance, then attaches and opens the file; the second wraps an existing session and
 * database id with no manager. Dispose closes the cached tables, then returns the session to the
 * manager's pool if one was given.
 */
using System;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;

namespace QuariTo.Data
{
	public class DataSession : IDataSession
	{
		private IDataSessionManager _dsm;
		private Microsoft.Isam.Esent.Interop.Session _session;
		private Microsoft.Isam.Esent.Interop.JET_DBID _dbId;
		private Dictionary<String, IDataTable> _tableList = new Dictionary<string, IDataTable>();

		public DataSession(IDataSessionManager dsm, string fileName)
		{
			_dsm = dsm;
			_session = new Microsoft.Isam.Esent.Interop.Session(_dsm.Instance);
			Microsoft.Isam.Esent.Interop.Api.JetAttachDatabase(_session, fileName, AttachDatabaseGrbit.None);
			Microsoft.Isam.Esent.Interop.Api.JetOpenDatabase(_session, fileName, null, out _dbId, OpenDatabaseGrbit.None);
		}

		public DataSession(Microsoft.Isam.Esent.Interop.Session session, JET_DBID dbId)
		{
			_session = session;
			_dbId = dbId;
		}

		#region IDataSession Members
		public void Dispose()
		{
			//Close open tables.
			foreach (KeyValuePair<String, IDataTable> kvp in _tableList) Microsoft.Isam.Esent.Interop.Api.JetCloseTable(_session, kvp.Value.Id);
			// Clearing after closing makes a reused pooled session open fresh tables through
			// GetTable instead of returning closed handles.
			_tableList.Clear();

			//Keep the underlying session from being finalised.
			GC.SuppressFinalize(_session);

			//Return session to the pool.
			if (_dsm != null) (_dsm as DataSessionManager).ReturnSession(this);
		}

		public Microsoft.Isam.Esent.Interop.Session Id
		{
			get { return _session; }
		}

		public Microsoft.Isam.Esent.Interop.JET_DBID DbId
		{
			get { return _dbId; }
		}

		public IDataTable GetTable(String tableName)
		{
			if (!_tableList.ContainsKey(tableName))
			{
				// Dispose here closes every cached table itself, which pairs with the
				// DontCloseTableOnDispose option.
				DataTable dt = new QuariTo.Data.DataTable(this, tableName, DataTableCacheEnum.DontCloseTableOnDispose);
				_tableList.Add(tableName, dt);
			}
			return _tableList[tableName];
		}
		#endregion
	}
}
