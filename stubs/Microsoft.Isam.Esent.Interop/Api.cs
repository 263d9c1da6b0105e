// Stand-in for Microsoft.Isam.Esent.Interop (ManagedEsent): the static Api over the engine in
// Engine.cs, with the members the QuariTo code calls, in the public API's shape.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Microsoft.Isam.Esent.Interop
{
    public static class Api
    {
        static T Run<T>(Func<T> f) { lock (Engine.Sync) return f(); }
        static void Run(Action f) { lock (Engine.Sync) f(); }

        static InstanceState Inst(JET_INSTANCE i) { return Engine.Get<InstanceState>((long)i.Value, JET_err.InvalidParameter); }
        static SessionState Ses(JET_SESID s) { return Engine.Get<SessionState>((long)s.Value, JET_err.InvalidSesid); }
        static Db Dbid(JET_DBID d) { return Engine.Get<Db>(d.Value, JET_err.InvalidDatabaseId); }

        static Cursor Cur(JET_SESID s, JET_TABLEID t)
        {
            Ses(s);
            var c = Engine.Get<Cursor>((long)t.Value, JET_err.InvalidTableId);
            c.Check();
            return c;
        }

        static JET_TABLEID OpenCursor(SessionState s, Db db, Table t)
        {
            var c = new Cursor(s, db, t);
            s.Cursors.Add(c);
            c.Handle = Engine.Add(c);
            return new JET_TABLEID { Value = (IntPtr)c.Handle };
        }

        static JET_DBID DbHandle(Db db) { return new JET_DBID { Value = (uint)Engine.Add(db) }; }

        #region Instances, sessions, databases

        public static void JetCreateInstance(out JET_INSTANCE instance, string name)
        {
            instance = Run(() => new JET_INSTANCE { Value = (IntPtr)Engine.Add(new InstanceState { Name = name }) });
        }

        public static void JetInit(ref JET_INSTANCE instance)
        {
            var i = instance;
            Run(() => Inst(i).Inited = true);
        }

        public static void JetTerm(JET_INSTANCE instance)
        {
            Run(() =>
            {
                var i = Inst(instance);
                foreach (var s in i.Sessions.ToList()) EndSession(s);
                Engine.Detach(i, null);
                Engine.Free((long)instance.Value);
            });
        }

        public static void JetBeginSession(JET_INSTANCE instance, out JET_SESID sesid, string username, string password)
        {
            sesid = Run(() =>
            {
                var i = Inst(instance);
                if (!i.Inited) throw Engine.Err(JET_err.NotInitialized, i.Name);
                var s = new SessionState { Inst = i };
                i.Sessions.Add(s);
                s.Handle = Engine.Add(s);
                return new JET_SESID { Value = (IntPtr)s.Handle };
            });
        }

        static void EndSession(SessionState s)
        {
            if (s.Tx.Count > 0) Engine.Rollback(s, true);
            foreach (var c in s.Cursors) Engine.Free(c.Handle);
            s.Cursors.Clear();
            s.Inst.Sessions.Remove(s);
            Engine.Free(s.Handle);
        }

        public static void JetEndSession(JET_SESID sesid, EndSessionGrbit grbit) { Run(() => EndSession(Ses(sesid))); }

        public static void JetCreateDatabase(JET_SESID sesid, string database, string connect, out JET_DBID dbid, CreateDatabaseGrbit grbit)
        {
            dbid = Run(() => DbHandle(Engine.Create(Ses(sesid).Inst, database, (grbit & CreateDatabaseGrbit.OverwriteExisting) != 0)));
        }

        public static void JetAttachDatabase(JET_SESID sesid, string database, AttachDatabaseGrbit grbit)
        {
            Run(() => Engine.Attach(Ses(sesid).Inst, database));
        }

        public static void JetOpenDatabase(JET_SESID sesid, string database, string connect, out JET_DBID dbid, OpenDatabaseGrbit grbit)
        {
            dbid = Run(() =>
            {
                Db db;
                if (!Ses(sesid).Inst.Dbs.TryGetValue(Path.GetFullPath(database), out db)) throw Engine.Err(JET_err.DatabaseNotFound, database);
                return DbHandle(db);
            });
        }

        public static void JetCloseDatabase(JET_SESID sesid, JET_DBID dbid, CloseDatabaseGrbit grbit)
        {
            Run(() => { Ses(sesid); Dbid(dbid); Engine.Free(dbid.Value); });
        }

        public static void JetDetachDatabase(JET_SESID sesid, string database)
        {
            Run(() =>
            {
                var i = Ses(sesid).Inst;
                if (database != null && !i.Dbs.ContainsKey(Path.GetFullPath(database))) throw Engine.Err(JET_err.DatabaseNotFound, database);
                Engine.Detach(i, database);
            });
        }

        /// <summary>Compaction belongs to the real engine; here there is nothing to compact.</summary>
        public static void JetDefragment(JET_SESID sesid, JET_DBID dbid, string tableName, ref int passes, ref int seconds, DefragGrbit grbit)
        {
            Run(() => { Ses(sesid); Dbid(dbid); });
        }

        public static void JetBackupInstance(JET_INSTANCE instance, string destination, BackupGrbit grbit, JET_PFNSTATUS statusCallback)
        {
            Run(() => Engine.Backup(Inst(instance), destination));
        }

        public static void JetRestoreInstance(JET_INSTANCE instance, string source, string destination, JET_PFNSTATUS statusCallback)
        {
            Run(() => { Inst(instance); Engine.Restore(source, destination); });
        }

        #endregion

        #region Tables, columns, indexes

        public static void JetCreateTable(JET_SESID sesid, JET_DBID dbid, string table, int pages, int density, out JET_TABLEID tableid)
        {
            tableid = Run(() =>
            {
                var s = Ses(sesid);
                var db = Dbid(dbid);
                if (db.Tables.ContainsKey(table)) throw Engine.Err(JET_err.TableDuplicate, table);
                var t = db.Tables[table] = new Table(table);
                Engine.Touch(s, db);
                return OpenCursor(s, db, t);
            });
        }

        public static void JetOpenTable(JET_SESID sesid, JET_DBID dbid, string tablename, byte[] parameters, int parametersLength, OpenTableGrbit grbit, out JET_TABLEID tableid)
        {
            tableid = Run(() =>
            {
                var db = Dbid(dbid);
                return OpenCursor(Ses(sesid), db, db.Table(tablename));
            });
        }

        public static void JetCloseTable(JET_SESID sesid, JET_TABLEID tableid)
        {
            Run(() =>
            {
                var c = Engine.Get<Cursor>((long)tableid.Value, JET_err.InvalidTableId);
                c.S.Cursors.Remove(c);
                Engine.Free(c.Handle);
            });
        }

        public static void JetDeleteTable(JET_SESID sesid, JET_DBID dbid, string table)
        {
            Run(() =>
            {
                var db = Dbid(dbid);
                db.Table(table);
                db.Tables.Remove(table);
                db.Gen++;
                Engine.Touch(Ses(sesid), db);
            });
        }

        public static IEnumerable<string> GetTableNames(JET_SESID sesid, JET_DBID dbid)
        {
            return Run(() => { Ses(sesid); return Dbid(dbid).Tables.Keys.ToList(); });
        }

        public static void JetAddColumn(JET_SESID sesid, JET_TABLEID tableid, string column, JET_COLUMNDEF columndef, byte[] defaultValue, int defaultValueSize, out JET_COLUMNID columnid)
        {
            columnid = Run(() =>
            {
                var c = Cur(sesid, tableid);
                var t = c.T;
                if (t.Columns.Any(x => string.Equals(x.Name, column, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(JET_err.ColumnDuplicate, column);
                bool text = columndef.coltyp == JET_coltyp.Text || columndef.coltyp == JET_coltyp.LongText;
                if ((columndef.grbit & ColumndefGrbit.ColumnAutoincrement) != 0 && columndef.coltyp != JET_coltyp.Long && columndef.coltyp != JET_coltyp.Currency)
                    throw Engine.Err(JET_err.InvalidColumnType, column);
                var col = new Column
                {
                    Name = column, Id = t.Columns.Count + 1, Type = columndef.coltyp, Max = columndef.cbMax, Grbit = columndef.grbit,
                    Cp = text ? (columndef.cp == JET_CP.Unicode ? JET_CP.Unicode : JET_CP.ASCII) : JET_CP.None,
                    Default = defaultValue == null ? null : defaultValue.Take(defaultValueSize).ToArray()
                };
                Engine.CheckSize(col, col.Default);
                t.Columns.Add(col);
                Engine.Touch(c.S, c.Db);
                return columndef.columnid = new JET_COLUMNID { Value = (uint)col.Id };
            });
        }

        public static void JetCreateIndex(JET_SESID sesid, JET_TABLEID tableid, string indexName, CreateIndexGrbit grbit, string keyDescription, int keyDescriptionLength, int density)
        {
            Run(() =>
            {
                var c = Cur(sesid, tableid);
                c.T.CreateIndex(indexName, grbit, keyDescription.Substring(0, Math.Min(keyDescription.Length, keyDescriptionLength)));
                if ((grbit & CreateIndexGrbit.IndexPrimary) != 0) c.Db.Gen++;
                Engine.Touch(c.S, c.Db);
            });
        }

        public static void JetDeleteIndex(JET_SESID sesid, JET_TABLEID tableid, string index)
        {
            Run(() =>
            {
                var c = Cur(sesid, tableid);
                var ix = c.T.Idx(index ?? "");
                var rows = c.T.Rows;
                c.T.Indexes.Remove(ix);
                c.T.Primary.Rebuild(rows);
                c.Db.Gen++;
                Engine.Touch(c.S, c.Db);
            });
        }

        public static IEnumerable<ColumnInfo> GetTableColumns(JET_SESID sesid, JET_TABLEID tableid)
        {
            return Run(() => Cur(sesid, tableid).T.Columns.Select(x => new ColumnInfo(x)).ToList());
        }

        public static IDictionary<string, JET_COLUMNID> GetColumnDictionary(JET_SESID sesid, JET_TABLEID tableid)
        {
            return Run(() => (IDictionary<string, JET_COLUMNID>)Cur(sesid, tableid).T.Columns.ToDictionary(x => x.Name, x => new JET_COLUMNID { Value = (uint)x.Id }, StringComparer.OrdinalIgnoreCase));
        }

        public static IEnumerable<IndexInfo> GetTableIndexes(JET_SESID sesid, JET_TABLEID tableid)
        {
            return Run(() => Cur(sesid, tableid).T.Indexes.Select(x => new IndexInfo(x)).ToList());
        }

        #endregion

        #region Transactions

        public static void JetBeginTransaction(JET_SESID sesid) { Run(() => Ses(sesid).Tx.Add(new List<Action>())); }

        public static void JetCommitTransaction(JET_SESID sesid, CommitTransactionGrbit grbit)
        {
            Run(() => Engine.Commit(Ses(sesid), (grbit & CommitTransactionGrbit.LazyFlush) != 0));
        }

        public static void JetRollback(JET_SESID sesid, RollbackTransactionGrbit grbit)
        {
            Run(() => Engine.Rollback(Ses(sesid), (grbit & RollbackTransactionGrbit.RollbackAll) != 0));
        }

        #endregion

        #region Navigation

        public static void JetSetCurrentIndex(JET_SESID sesid, JET_TABLEID tableid, string index) { Run(() => Cur(sesid, tableid).SetIndex(index)); }

        static void Key(JET_SESID sesid, JET_TABLEID tableid, byte[] data, MakeKeyGrbit grbit) { Run(() => Cur(sesid, tableid).MakeKey(data, grbit)); }

        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, byte[] data, MakeKeyGrbit grbit) { Key(sesid, tableid, data, grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, string data, Encoding encoding, MakeKeyGrbit grbit) { Key(sesid, tableid, data == null ? null : encoding.GetBytes(data), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, bool data, MakeKeyGrbit grbit) { Key(sesid, tableid, new[] { data ? (byte)0xff : (byte)0 }, grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, byte data, MakeKeyGrbit grbit) { Key(sesid, tableid, new[] { data }, grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, short data, MakeKeyGrbit grbit) { Key(sesid, tableid, BitConverter.GetBytes(data), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, int data, MakeKeyGrbit grbit) { Key(sesid, tableid, BitConverter.GetBytes(data), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, long data, MakeKeyGrbit grbit) { Key(sesid, tableid, BitConverter.GetBytes(data), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, float data, MakeKeyGrbit grbit) { Key(sesid, tableid, BitConverter.GetBytes(data), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, double data, MakeKeyGrbit grbit) { Key(sesid, tableid, BitConverter.GetBytes(data), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, DateTime data, MakeKeyGrbit grbit) { Key(sesid, tableid, BitConverter.GetBytes(data.ToOADate()), grbit); }
        public static void MakeKey(JET_SESID sesid, JET_TABLEID tableid, Guid data, MakeKeyGrbit grbit) { Key(sesid, tableid, data.ToByteArray(), grbit); }

        public static bool TrySeek(JET_SESID sesid, JET_TABLEID tableid, SeekGrbit grbit) { return Run(() => Cur(sesid, tableid).Seek(grbit)); }

        public static void JetSeek(JET_SESID sesid, JET_TABLEID tableid, SeekGrbit grbit)
        {
            if (!TrySeek(sesid, tableid, grbit)) throw Engine.Err(JET_err.RecordNotFound, null);
        }

        public static bool TrySetIndexRange(JET_SESID sesid, JET_TABLEID tableid, SetIndexRangeGrbit grbit) { return Run(() => Cur(sesid, tableid).SetRange(grbit)); }

        public static void JetSetIndexRange(JET_SESID sesid, JET_TABLEID tableid, SetIndexRangeGrbit grbit)
        {
            if (!TrySetIndexRange(sesid, tableid, grbit)) throw Engine.Err(JET_err.NoCurrentRecord, null);
        }

        public static bool TryMoveFirst(JET_SESID sesid, JET_TABLEID tableid) { return Run(() => Cur(sesid, tableid).Move(2)); }
        public static bool TryMoveLast(JET_SESID sesid, JET_TABLEID tableid) { return Run(() => Cur(sesid, tableid).Move(-2)); }
        public static bool TryMoveNext(JET_SESID sesid, JET_TABLEID tableid) { return Run(() => Cur(sesid, tableid).Move(1)); }
        public static bool TryMovePrevious(JET_SESID sesid, JET_TABLEID tableid) { return Run(() => Cur(sesid, tableid).Move(-1)); }
        public static void MoveBeforeFirst(JET_SESID sesid, JET_TABLEID tableid) { Run(() => Cur(sesid, tableid).BeforeFirst()); }
        public static void MoveAfterLast(JET_SESID sesid, JET_TABLEID tableid) { Run(() => Cur(sesid, tableid).AfterLast()); }

        #endregion

        #region Updates

        public static void JetPrepareUpdate(JET_SESID sesid, JET_TABLEID tableid, JET_prep prep) { Run(() => Cur(sesid, tableid).Prepare(prep)); }
        public static void JetUpdate(JET_SESID sesid, JET_TABLEID tableid) { Run(() => Cur(sesid, tableid).Update()); }
        public static void JetDelete(JET_SESID sesid, JET_TABLEID tableid) { Run(() => Cur(sesid, tableid).Delete()); }

        static void Set(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, byte[] data) { Run(() => Cur(sesid, tableid).Set(columnid, data)); }

        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, byte[] data) { Set(sesid, tableid, columnid, data); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, string data, Encoding encoding) { Set(sesid, tableid, columnid, data == null ? null : encoding.GetBytes(data)); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, bool data) { Set(sesid, tableid, columnid, new[] { data ? (byte)0xff : (byte)0 }); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, byte data) { Set(sesid, tableid, columnid, new[] { data }); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, short data) { Set(sesid, tableid, columnid, BitConverter.GetBytes(data)); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, int data) { Set(sesid, tableid, columnid, BitConverter.GetBytes(data)); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, long data) { Set(sesid, tableid, columnid, BitConverter.GetBytes(data)); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, float data) { Set(sesid, tableid, columnid, BitConverter.GetBytes(data)); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, double data) { Set(sesid, tableid, columnid, BitConverter.GetBytes(data)); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, DateTime data) { Set(sesid, tableid, columnid, BitConverter.GetBytes(data.ToOADate())); }
        public static void SetColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, Guid data) { Set(sesid, tableid, columnid, data.ToByteArray()); }

        /// <summary>Stores the object in the column with the BinaryFormatter; null clears it.</summary>
        public static void SerializeObjectToColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, object value)
        {
            byte[] data = null;
            if (value != null)
                using (var ms = new MemoryStream())
                {
                    new BinaryFormatter().Serialize(ms, value);
                    data = ms.ToArray();
                }
            Set(sesid, tableid, columnid, data);
        }

        #endregion

        #region Retrieval

        public static byte[] RetrieveColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumn(sesid, tableid, columnid, RetrieveColumnGrbit.None); }

        public static byte[] RetrieveColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit)
        {
            var b = Run(() => Cur(sesid, tableid).Retrieve(columnid, grbit));
            return b == null ? null : (byte[])b.Clone();
        }

        public static string RetrieveColumnAsString(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsString(sesid, tableid, columnid, Encoding.Unicode, RetrieveColumnGrbit.None); }
        public static string RetrieveColumnAsString(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, Encoding encoding) { return RetrieveColumnAsString(sesid, tableid, columnid, encoding, RetrieveColumnGrbit.None); }

        public static string RetrieveColumnAsString(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, Encoding encoding, RetrieveColumnGrbit grbit)
        {
            var b = RetrieveColumn(sesid, tableid, columnid, grbit);
            return b == null ? null : encoding.GetString(b);
        }

        static T? Get<T>(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit, Func<byte[], T> convert) where T : struct
        {
            var b = RetrieveColumn(sesid, tableid, columnid, grbit);
            return b == null || b.Length == 0 ? (T?)null : convert(b);
        }

        public static bool? RetrieveColumnAsBoolean(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsBoolean(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static bool? RetrieveColumnAsBoolean(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, b => b[0] != 0); }
        public static byte? RetrieveColumnAsByte(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsByte(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static byte? RetrieveColumnAsByte(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, b => (byte)Engine.Int(b)); }
        public static short? RetrieveColumnAsInt16(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsInt16(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static short? RetrieveColumnAsInt16(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, b => (short)Engine.Int(b)); }
        public static int? RetrieveColumnAsInt32(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsInt32(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static int? RetrieveColumnAsInt32(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, b => (int)Engine.Int(b)); }
        public static long? RetrieveColumnAsInt64(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsInt64(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static long? RetrieveColumnAsInt64(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, Engine.Int); }
        public static float? RetrieveColumnAsFloat(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsFloat(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static float? RetrieveColumnAsFloat(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, b => (float)Engine.Real(b)); }
        public static double? RetrieveColumnAsDouble(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsDouble(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static double? RetrieveColumnAsDouble(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, Engine.Real); }
        public static DateTime? RetrieveColumnAsDateTime(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return RetrieveColumnAsDateTime(sesid, tableid, columnid, RetrieveColumnGrbit.None); }
        public static DateTime? RetrieveColumnAsDateTime(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit) { return Get(sesid, tableid, columnid, grbit, b => DateTime.FromOADate(Engine.Real(b))); }
        public static Guid? RetrieveColumnAsGuid(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return Get(sesid, tableid, columnid, RetrieveColumnGrbit.None, b => new Guid(b)); }

        public static object DeserializeObjectFromColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid) { return DeserializeObjectFromColumn(sesid, tableid, columnid, RetrieveColumnGrbit.None); }

        public static object DeserializeObjectFromColumn(JET_SESID sesid, JET_TABLEID tableid, JET_COLUMNID columnid, RetrieveColumnGrbit grbit)
        {
            var b = RetrieveColumn(sesid, tableid, columnid, grbit);
            if (b == null || b.Length == 0) return null;
            using (var ms = new MemoryStream(b)) return new BinaryFormatter().Deserialize(ms);
        }

        #endregion
    }
}
