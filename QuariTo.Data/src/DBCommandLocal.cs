/*
 * Runs one serializable command against an ESENT database: the enum picks the operation, the
 * fields carry the table, index, key values and row data, and Request carries it out. Request
 * takes a pooled session from the session manager and opens the named table. It selects the index
 * the operation needs, then hands the table to one private helper. The helpers build the search
 * key, seek or walk the cursor, and change records inside an ESENT transaction. GetRecord and
 * SetRecordField convert between column values and the dictionary rows that callers exchange.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.Data
{
    [Serializable]
    public enum DBCommandTypeEnum
    {
        Fill = 0,
        GetById = 1,
        GetByIndex = 2,
        Insert = 3,
        Update = 4,
        Delete = 5,
        DeleteAll = 6,
        Defragment = 7,
        GetByRowNo = 8,
        GetByRowNoIndex = 9,
        Backup = 10,
        Restore = 11
    }

    [Serializable]
    public class DBCommandLocal
    {
        public DBCommandTypeEnum command;
        public string tableName;
        public string indexName;
        /// <summary>
        /// Key column values in index order; the first starts a new search key and each later one
        /// is appended to it.
        /// </summary>
        public List<DBIndexValueDefinition> indexValue;
        /// <summary>
        /// Column name to value for Insert and Update; names that match no table column are
        /// ignored.
        /// </summary>
        public Dictionary<string, object> newRow;
        /// <summary>
        /// When true, Insert and Update commit with LazyFlush instead of waiting for the log to be
        /// flushed.
        /// </summary>
        public bool lazyFlush = false;

        #region constructors
        /// <summary>
        /// Leaves indexValue and newRow null, so it suits only commands that use neither, such as
        /// Fill, DeleteAll or Defragment.
        /// </summary>
        public DBCommandLocal(DBCommandTypeEnum command, string tableName)
        {
            this.command = command;
            this.tableName = tableName;
        }
        /// <summary>
        /// Every other constructor chains here, so they all start with an empty key list.
        /// </summary>
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, bool lazyFlush)
        {
            this.command = command;
            this.tableName = tableName;
            this.lazyFlush = lazyFlush;
            this.indexValue = new List<DBIndexValueDefinition>();
        }
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, Dictionary<string, object> row,
            bool lazyFlush) : this(command, tableName, lazyFlush)
        {
            this.newRow = row;
            this.lazyFlush = lazyFlush;
        }
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, string indexName, int id, bool lazyFlush) :
            this(command, tableName, lazyFlush)
        {
            this.indexName = indexName;
            indexValue.Add(new DBIndexValueDefinition(typeof(int), id));
        }
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, string indexName, short id,
            bool lazyFlush) : this(command, tableName, lazyFlush)
        {
            this.indexName = indexName;
            indexValue.Add(new DBIndexValueDefinition(typeof(short), id));
        }
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, string indexName, string value,
            Encoding encoding, bool lazyFlush) : this(command, tableName, lazyFlush)
        {
            this.indexName = indexName;
            indexValue.Add(new DBIndexValueDefinition(typeof(string), value, encoding));
        }
        /// <summary>
        /// Stores the caller's list reference in place of the empty one, so later changes to that
        /// list affect this command.
        /// </summary>
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, string indexName,
            List<DBIndexValueDefinition> indexes, bool lazyFlush) :
            this(command, tableName, lazyFlush)
        {
            this.indexName = indexName;
            this.indexValue = indexes;
        }
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, string indexName,
            List<DBIndexValueDefinition> indexes, Dictionary<string, object> row, bool lazyFlush) :
            this(command, tableName, lazyFlush)
        {
            this.indexName = indexName;
            this.indexValue = indexes;
            this.newRow = row;
        }

        /// <summary>
        /// Chains through the int constructor, so the key is a single int value and the row is
        /// added on top, as an update by id needs.
        /// </summary>
        public DBCommandLocal(DBCommandTypeEnum command, string tableName, string indexName, int id,
            Dictionary<string, object> row, bool lazyFlush) :
            this(command, tableName, indexName, id, lazyFlush)
        {
            this.newRow = row;
        }
        #endregion

        #region Request
        /// <summary>
        /// Returns a row list for Fill and GetByIndex, a single row or null for GetById, a bool for
        /// Update, Delete, DeleteAll, Backup and Restore, the new autoincrement value or null for
        /// Insert, and numPasses for Defragment. Commands with no case here, such as GetByRowNo,
        /// return null. The table named in tableName is opened for every command, including Backup
        /// and Restore.
        /// </summary>
        public object Request(IDataSessionManager dsm)
        {
            object retval = null;

            using (IDataSession ds = dsm.GetSession())
            {
                using (IDataTable dt = ds.GetTable(tableName))
                {
                    switch (command)
                    {
                        case DBCommandTypeEnum.Fill:
                            // A null index name selects the primary index, so rows come back in
                            // primary key order.
                            Api.JetSetCurrentIndex(ds.Id, dt.Id, null);
                            retval = GetRows(dt);
                            break;
                        case DBCommandTypeEnum.GetById:
                            Api.JetSetCurrentIndex(ds.Id, dt.Id, indexName);
                            retval = GetRowByIndex(dt, indexValue);
                            break;
                        case DBCommandTypeEnum.GetByIndex:
                            Api.JetSetCurrentIndex(ds.Id, dt.Id, indexName);
                            retval = GetRowsByIndex(dt, indexValue);
                            break;
                        case DBCommandTypeEnum.Insert:
                            retval = AddRow(dt);
                            break;
                        case DBCommandTypeEnum.Update:
                            Api.JetSetCurrentIndex(ds.Id, dt.Id, indexName);
                            retval = UpdateRow(dt, indexValue);
                            break;
                        case DBCommandTypeEnum.Delete:
                            Api.JetSetCurrentIndex(ds.Id, dt.Id, indexName);
                            retval = DeleteRowByIndex(dt, indexValue);
                            break;
                        case DBCommandTypeEnum.DeleteAll:
                            Api.JetSetCurrentIndex(ds.Id, dt.Id, null);
                            retval = DeleteAll(dt);
                            break;
                        case DBCommandTypeEnum.Defragment:
                            int numPasses = 100;
                            int numSeconds = -1;
                            // Returns whatever JetDefragment writes back into numPasses.
                            Api.JetDefragment(ds.Id, ds.DbId, tableName, ref numPasses, ref numSeconds, DefragGrbit.BatchStart);
                            retval = numPasses;
                            break;
                        case DBCommandTypeEnum.Backup:
                            // indexName carries the backup target path here, not an index name.
                            Api.JetBackupInstance(dsm.Instance, indexName, BackupGrbit.None, null);
                            retval = true;
                            break;
                        case DBCommandTypeEnum.Restore:
                            // indexName is the restore source and the first key value, turned into
                            // a string, is the destination, so indexValue must hold at least one
                            // entry.
                            Api.JetRestoreInstance(dsm.Instance, indexName, indexValue[0].Value.ToString(), null);
                            retval = true;
                            break;
                    }
                }
            }

            return retval;
        }

        private List<Dictionary<string, object>> GetRows(IDataTable dt)
        {
            List<Dictionary<string, object>> retval = new List<Dictionary<string, object>>();

            // The loop runs only if a first record exists, so an empty table gives an empty list
            // rather than null.
            if (Api.TryMoveFirst(dt.Session.Id, dt.Id)) do
            {
                retval.Add(GetRecord(dt));
            }
            while (Api.TryMoveNext(dt.Session.Id, dt.Id));

            return retval;
        }

        /// <summary>
        /// Builds the key from every entry and seeks an exact match; returns null when none is
        /// found. With values [5, "x"] on a two-column index, 5 starts the key and "x" is appended.
        /// An empty list throws on indexValue[0].
        /// </summary>
        private Dictionary<string, object> GetRowByIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue)
        {
            Dictionary<string, object> retval = null;

            indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
            for (int i = 1; i < indexValue.Count; i++) indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
            if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ)) retval = GetRecord(dt);

            return retval;
        }

        /// <summary>
        /// Returns every record whose key equals the given values, in index order, or an empty list
        /// when none match.
        /// </summary>
        private List<Dictionary<string, object>> GetRowsByIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue)
        {
            List<Dictionary<string, object>> retval = new List<Dictionary<string, object>>();

            indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
            for (int i = 1; i < indexValue.Count; i++) indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
            if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ | SeekGrbit.SetIndexRange))
            {
                // The key is built again so the upper limit set next is the same key that was
                // sought.
                indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
                for (int i = 1; i < indexValue.Count; i++) indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
                // An inclusive upper limit at that key makes TryMoveNext return false once the
                // cursor passes the last matching record.
                Api.JetSetIndexRange(dt.Session.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);
                do
                {
                    retval.Add(GetRecord(dt));
                }
                while (Api.TryMoveNext(dt.Session.Id, dt.Id));
            }

            return retval;
        }

        /// <summary>
        /// Deletes only the record the seek lands on, even when the index holds several with the
        /// same key. Returns false when nothing matches. Commits with no LazyFlush whatever
        /// lazyFlush says.
        /// </summary>
        private bool DeleteRowByIndex(IDataTable dt, List<DBIndexValueDefinition> indexValue)
        {
            bool retval = false;

            indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
            for (int i = 1; i < indexValue.Count; i++) indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
            if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ))
            {
                using (var transaction = new Transaction(dt.Session.Id))
                {
                    Api.JetDelete(dt.Session.Id, dt.Id);
                    transaction.Commit(CommitTransactionGrbit.None);
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Walks the current index from the first record and deletes each one in one transaction,
        /// so an exception before Commit leaves the table unchanged when the Transaction is
        /// disposed. Returns false for an empty table.
        /// </summary>
        private bool DeleteAll(IDataTable dt)
        {
            bool retval = false;
            if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
            {
                using (var transaction = new Transaction(dt.Session.Id))
                {
                    do
                    {
                        Api.JetDelete(dt.Session.Id, dt.Id);
                    }
                    while (Api.TryMoveNext(dt.Session.Id, dt.Id));
                    transaction.Commit(CommitTransactionGrbit.None);
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Overwrites only the columns whose names are keys in newRow; a key mapped to null clears
        /// that column. If nothing matches the key, no transaction is opened and false is returned.
        /// Disposing the Update without Save cancels the change.
        /// </summary>
        private bool UpdateRow(IDataTable dt, List<DBIndexValueDefinition> indexValue)
        {
            bool retval = false;
            indexValue[0].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.NewKey);
            for (int i = 1; i < indexValue.Count; i++) indexValue[i].MakeKey(dt.Session.Id, dt.Id, MakeKeyGrbit.None);
            if (Api.TrySeek(dt.Session.Id, dt.Id, SeekGrbit.SeekEQ))
            {
                using (var transaction = new Transaction(dt.Session.Id))
                {
                    using (var update = new Update(dt.Session.Id, dt.Id, JET_prep.Replace))
                    {
                        foreach (var colInfo in dt.ColunmInfo)
                        {
                            // newRow must be set, or this throws once the seek has succeeded.
                            if (newRow.ContainsKey(colInfo.Name)) SetRecordField(dt, colInfo, newRow[colInfo.Name]);
                        }
                        update.Save();
                    }
                    transaction.Commit(lazyFlush ? CommitTransactionGrbit.LazyFlush : CommitTransactionGrbit.None);
                }
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Inserts newRow as a new record and returns the autoincrement value it receives, or null
        /// when the table has no such column.
        /// </summary>
        private int? AddRow(IDataTable dt)
        {
            int? retval = null;
            using (var transaction = new Transaction(dt.Session.Id))
            {
                using (var update = new Update(dt.Session.Id, dt.Id, JET_prep.Insert))
                {
                    foreach (var colInfo in dt.ColunmInfo)
                    {
                        // Reads the autoincrement value from the copy buffer before Save, which is
                        // the value the new record will keep; with more than one such column the
                        // last one read wins.
                        if ((colInfo.Grbit & ColumndefGrbit.ColumnAutoincrement) > 0) retval = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, colInfo.Columnid, RetrieveColumnGrbit.RetrieveCopy);
                        // Unlike UpdateRow, null values are skipped, so those columns keep their
                        // default rather than being cleared.
                        if (newRow.ContainsKey(colInfo.Name) && newRow[colInfo.Name] != null)
                            SetRecordField(dt, colInfo, newRow[colInfo.Name]);

                    }
                    update.Save();
                }
                transaction.Commit(lazyFlush ? CommitTransactionGrbit.LazyFlush : CommitTransactionGrbit.None);
            }

            return retval;
        }

        /// <summary>
        /// Copies the current record into a dictionary keyed by column name. Column types without a
        /// case below are stored as null, as are empty columns.
        /// </summary>
        private Dictionary<string, object> GetRecord(IDataTable dt)
        {
            Dictionary<string, object> retval = new Dictionary<string, object>();
            foreach (var colInfo in dt.ColunmInfo)
            {
                object value = null;

                // Note: not all types are handled
                switch (colInfo.Coltyp)
                {
                    case JET_coltyp.Binary:
                        value = Api.RetrieveColumn(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.LongBinary:
                        try
                        {
                            // Long binary columns hold a serialized .NET object; if it fails to
                            // deserialize the value becomes null rather than failing the whole
                            // read.
                            value = Api.DeserializeObjectFromColumn(dt.Session.Id, dt.Id, colInfo.Columnid);
                        }
                        catch
                        {
                            value = null;
                        }
                        break;
                    case JET_coltyp.Bit:
                        value = Api.RetrieveColumnAsBoolean(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.DateTime:
                        value = Api.RetrieveColumnAsDateTime(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.IEEEDouble:
                        value = Api.RetrieveColumnAsDouble(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.IEEESingle:
                        value = Api.RetrieveColumnAsFloat(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.Long:
                        value = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.Text:
                    case JET_coltyp.LongText:
                        // The code page picks the decoding: Unicode columns are read as UTF-16,
                        // all others as ASCII.
                        value = Api.RetrieveColumnAsString(dt.Session.Id, dt.Id, colInfo.Columnid,
                            (colInfo.Cp == JET_CP.Unicode) ? System.Text.Encoding.Unicode : System.Text.Encoding.ASCII);
                        break;
                    case JET_coltyp.Short:
                        value = Api.RetrieveColumnAsInt16(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                    case JET_coltyp.UnsignedByte:
                        value = Api.RetrieveColumnAsByte(dt.Session.Id, dt.Id, colInfo.Columnid);
                        break;
                }
                retval.Add(colInfo.Name, value);
            }
            return retval;
        }

        /// <summary>
        /// Writes one column of the record being prepared. The unbox must match the column type
        /// exactly: a boxed long 5L given for a Long column throws InvalidCastException, not a
        /// conversion. Column types with no case are left unwritten.
        /// </summary>
        private void SetRecordField(IDataTable dt, ColumnInfo colInfo, object val)
        {
            if (val == null)
                Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, null);
            else
            {
                switch (colInfo.Coltyp)
                {
                    case JET_coltyp.Binary:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (byte[])val);
                        break;
                    case JET_coltyp.LongBinary:
                        Api.SerializeObjectToColumn(dt.Session.Id, dt.Id, colInfo.Columnid, val);
                        break;
                    case JET_coltyp.Bit:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (bool)val);
                        break;
                    case JET_coltyp.DateTime:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (DateTime)val);
                        break;
                    case JET_coltyp.IEEEDouble:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Double)val);
                        break;
                    case JET_coltyp.IEEESingle:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (float)val);
                        break;
                    case JET_coltyp.Long:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (Int32)val);
                        break;
                    case JET_coltyp.Text:
                    case JET_coltyp.LongText:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (String)val,
                            (colInfo.Cp == JET_CP.Unicode) ? System.Text.Encoding.Unicode : System.Text.Encoding.ASCII);
                        break;
                    case JET_coltyp.Short:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (short)val);
                        break;
                    case JET_coltyp.UnsignedByte:
                        Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (byte)val);
                        break;
                }
            }
        }

        #endregion
    }
}
