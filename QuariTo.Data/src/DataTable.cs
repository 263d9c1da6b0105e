/*
 * Opens one ESENT table on a session's database in the constructor and exposes its cursor and
 * column metadata. Dispose closes the table only in CloseTableOnDispose mode; otherwise it stays
 * open on the session.
 */
using System;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;

namespace QuariTo.Data
{
    public class DataTable : IDataTable
    {
        private string _tableName;
        private DataTableCacheEnum _cacheMode;

        private IDataSession _ds;
        public IDataSession Session { get { return _ds; } }

        private JET_TABLEID _id;
        public JET_TABLEID Id { get { return _id; } }

        public DataTable(IDataSession ds, string tableName, DataTableCacheEnum cacheMode)
        {
            _tableName = tableName;
            _ds = ds;
            Api.JetOpenTable(ds.Id, ds.DbId, tableName, null, 0, OpenTableGrbit.None, out _id);
            _cacheMode = cacheMode;
        }

        public void Dispose()
        {
            if (_cacheMode == DataTableCacheEnum.CloseTableOnDispose) Api.JetCloseTable(_ds.Id, _id);
        }

        /// <summary>
        /// Reads the column list from the database on every access.
        /// </summary>
        public IEnumerable<ColumnInfo> ColunmInfo
        {
            get
            {
                return Api.GetTableColumns(_ds.Id, _id);
            }
        }

        public ColumnInfo GetColumnByName(string name)
        {
            // Name matching is ordinal and case-sensitive; null means no such column.
            foreach (var col in ColunmInfo) if(col.Name.Equals(name)) return col;
            return null;
        }

    }
}
