// Stand-in for Microsoft.Isam.Esent.Interop (ManagedEsent over the Windows-only esent.dll): the small
// engine behind Api. Tables hold typed columns as bytes, indexes are sorted entry lists (segments
// ascending or descending, unique and primary checks), cursors walk them, and a session's
// transactions keep undo actions so a rollback really undoes. One lock serialises every call.
// Each database lives in memory, shared by path within the process, and is written whole to its
// .edb file (this engine's own format, not ESENT's) on commit, soon after a lazy commit, and on
// detach, term and process exit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

// esentutl (stubs/esentutl) repairs a database file through Db.Load and Db.Save.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("esentutl")]

namespace Microsoft.Isam.Esent.Interop
{
    internal sealed class Column
    {
        public string Name; public int Id; public JET_coltyp Type; public int Max; public JET_CP Cp; public ColumndefGrbit Grbit; public byte[] Default;
        public bool Auto { get { return (Grbit & ColumndefGrbit.ColumnAutoincrement) != 0; } }
    }

    internal sealed class Row { public long Id; public byte[][] Values; public bool Deleted; }

    internal sealed class Entry { public object[] Key; public Row Row; }

    internal sealed class Index
    {
        public string Name, Keys; public CreateIndexGrbit Grbit; public Column[] Cols; public bool[] Desc;
        public List<Entry> Entries = new List<Entry>();

        bool Primary { get { return (Grbit & CreateIndexGrbit.IndexPrimary) != 0; } }
        bool Unique { get { return Cols.Length > 0 && (Grbit & (CreateIndexGrbit.IndexUnique | CreateIndexGrbit.IndexPrimary)) != 0; } }

        public object[] KeyOf(byte[][] vals)
        {
            var k = new object[Cols.Length];
            for (int i = 0; i < k.Length; i++) k[i] = Engine.Norm(Cols[i], Engine.Value(vals, Cols[i]));
            return k;
        }

        bool Skips(object[] k)
        {
            if (Primary || k.Length == 0) return false;
            if ((Grbit & CreateIndexGrbit.IndexIgnoreAnyNull) != 0) return k.Any(v => v == null);
            if ((Grbit & CreateIndexGrbit.IndexIgnoreNull) != 0) return k.All(v => v == null);
            return false;
        }

        public int Compare(object[] a, object[] b, int n)
        {
            for (int i = 0; i < n; i++)
            {
                int c = Engine.Cmp(a[i], b[i]);
                if (c != 0) return Desc[i] ? -c : c;
            }
            return 0;
        }

        public int Full(Entry e, object[] k, long id)
        {
            int c = Compare(e.Key, k, Cols.Length);
            return c != 0 ? c : e.Row.Id.CompareTo(id);
        }

        // First entry for which f is >= 0 (or > 0 when upper).
        public int Bound(Func<Entry, int> f, bool upper)
        {
            int lo = 0, hi = Entries.Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2, c = f(Entries[mid]);
                if (upper ? c <= 0 : c < 0) lo = mid + 1; else hi = mid;
            }
            return lo;
        }

        public void Add(Row r)
        {
            var k = KeyOf(r.Values);
            if (!Skips(k)) Entries.Insert(Bound(e => Full(e, k, r.Id), true), new Entry { Key = k, Row = r });
        }

        public void Remove(Row r)
        {
            var k = KeyOf(r.Values);
            if (Skips(k)) return;
            int i = Bound(e => Full(e, k, r.Id), false);
            if (i < Entries.Count && Entries[i].Row == r) Entries.RemoveAt(i);
        }

        public bool Conflict(Row r, byte[][] vals)
        {
            if (!Unique) return false;
            var k = KeyOf(vals);
            if (Skips(k)) return false;
            for (int i = Bound(e => Compare(e.Key, k, Cols.Length), false); i < Entries.Count && Compare(Entries[i].Key, k, Cols.Length) == 0; i++)
                if (Entries[i].Row != r) return true;
            return false;
        }

        public void Rebuild(IEnumerable<Row> rows)
        {
            var list = rows.Select(r => new Entry { Key = KeyOf(r.Values), Row = r }).Where(e => !Skips(e.Key)).ToList();
            list.Sort((a, b) => { int c = Compare(a.Key, b.Key, Cols.Length); return c != 0 ? c : a.Row.Id.CompareTo(b.Row.Id); });
            if (Unique)
                for (int i = 1; i < list.Count; i++)
                    if (Compare(list[i - 1].Key, list[i].Key, Cols.Length) == 0) throw Engine.Err(JET_err.KeyDuplicate, Name);
            Entries = list;
        }
    }

    internal sealed class Table
    {
        public string Name; public long NextAuto = 1, NextRow = 1;
        public List<Column> Columns = new List<Column>();
        public List<Index> Indexes = new List<Index>();
        readonly Index clustered = new Index { Cols = new Column[0], Desc = new bool[0], Grbit = CreateIndexGrbit.IndexPrimary };

        public Table(string name) { Name = name; }

        // Without a declared primary index the rows are kept in insertion order, as ESENT does.
        public Index Primary { get { return Indexes.FirstOrDefault(i => (i.Grbit & CreateIndexGrbit.IndexPrimary) != 0) ?? clustered; } }
        public IEnumerable<Index> All { get { var p = Primary; return p == clustered ? Indexes.Concat(new[] { p }) : Indexes; } }
        public List<Row> Rows { get { return Primary.Entries.Select(e => e.Row).ToList(); } }

        public Column Col(string name)
        {
            var c = Columns.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (c == null) throw Engine.Err(JET_err.ColumnNotFound, name);
            return c;
        }

        public Column Col(JET_COLUMNID id)
        {
            if (id.Value < 1 || id.Value > Columns.Count) throw Engine.Err(JET_err.ColumnNotFound, id.ToString());
            return Columns[(int)id.Value - 1];
        }

        public Index Idx(string name)
        {
            if (string.IsNullOrEmpty(name)) return Primary;
            var i = Indexes.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
            if (i == null) throw Engine.Err(JET_err.IndexNotFound, Name + "." + name);
            return i;
        }

        // Key strings look like "+col1\0-col2\0\0": '+' ascending, '-' descending.
        public Index CreateIndex(string name, CreateIndexGrbit grbit, string keys)
        {
            if (Indexes.Any(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase))) throw Engine.Err(JET_err.IndexDuplicate, name);
            if ((grbit & CreateIndexGrbit.IndexPrimary) != 0 && Primary != clustered) throw Engine.Err(JET_err.IndexHasPrimary, name);
            var segs = (keys ?? "").Split('\0').Where(s => s.Length > 0).ToArray();
            if (segs.Length == 0) throw Engine.Err(JET_err.IndexInvalidDef, name);
            var ix = new Index
            {
                Name = name, Keys = keys, Grbit = grbit,
                Cols = segs.Select(s => Col(s[0] == '+' || s[0] == '-' ? s.Substring(1) : s)).ToArray(),
                Desc = segs.Select(s => s[0] == '-').ToArray()
            };
            ix.Rebuild(Rows);
            Indexes.Add(ix);
            return ix;
        }
    }

    internal sealed class Db
    {
        const string Magic = "QuariTo ESENT stand-in database 1";
        public string Path; public int Refs, Gen; public bool Dirty;
        public Dictionary<string, Table> Tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);

        public Table Table(string name)
        {
            Table t;
            if (name == null || !Tables.TryGetValue(name, out t)) throw Engine.Err(JET_err.ObjectNotFound, name);
            return t;
        }

        static void WriteBytes(BinaryWriter w, byte[] b)
        {
            w.Write(b == null ? -1 : b.Length);
            if (b != null) w.Write(b);
        }

        static byte[] ReadBytes(BinaryReader r)
        {
            int n = r.ReadInt32();
            return n < 0 ? null : r.ReadBytes(n);
        }

        public void Save()
        {
            string tmp = Path + ".tmp";
            using (var w = new BinaryWriter(File.Create(tmp), Encoding.UTF8))
            {
                w.Write(Magic);
                w.Write(Tables.Count);
                foreach (var t in Tables.Values)
                {
                    w.Write(t.Name); w.Write(t.NextAuto); w.Write(t.Columns.Count);
                    foreach (var c in t.Columns)
                    {
                        w.Write(c.Name); w.Write((int)c.Type); w.Write(c.Max); w.Write((int)c.Cp); w.Write((int)c.Grbit); WriteBytes(w, c.Default);
                    }
                    w.Write(t.Indexes.Count);
                    foreach (var i in t.Indexes) { w.Write(i.Name); w.Write((int)i.Grbit); w.Write(i.Keys); }
                    var rows = t.Rows;
                    w.Write(rows.Count);
                    foreach (var r in rows) foreach (var c in t.Columns) WriteBytes(w, Engine.Value(r.Values, c));
                }
            }
            File.Copy(tmp, Path, true);
            File.Delete(tmp);
            Dirty = false;
        }

        public static Db Load(string path)
        {
            var db = new Db { Path = path };
            using (var r = new BinaryReader(File.OpenRead(path), Encoding.UTF8))
            {
                try
                {
                    if (r.ReadString() != Magic) throw new InvalidDataException();
                    for (int n = r.ReadInt32(); n > 0; n--)
                    {
                        var t = new Table(r.ReadString()) { NextAuto = r.ReadInt64() };
                        for (int i = 0, cols = r.ReadInt32(); i < cols; i++)
                            t.Columns.Add(new Column { Name = r.ReadString(), Id = i + 1, Type = (JET_coltyp)r.ReadInt32(), Max = r.ReadInt32(), Cp = (JET_CP)r.ReadInt32(), Grbit = (ColumndefGrbit)r.ReadInt32(), Default = ReadBytes(r) });
                        var defs = new List<Tuple<string, CreateIndexGrbit, string>>();
                        for (int i = r.ReadInt32(); i > 0; i--) defs.Add(Tuple.Create(r.ReadString(), (CreateIndexGrbit)r.ReadInt32(), r.ReadString()));
                        var rows = new List<Row>();
                        for (int i = r.ReadInt32(); i > 0; i--)
                            rows.Add(new Row { Id = t.NextRow++, Values = t.Columns.Select(c => ReadBytes(r)).ToArray() });
                        t.Primary.Entries = rows.Select(x => new Entry { Key = new object[0], Row = x }).ToList();
                        foreach (var d in defs) t.CreateIndex(d.Item1, d.Item2, d.Item3);
                        db.Tables[t.Name] = t;
                    }
                }
                catch (EsentErrorException) { throw; }
                catch (Exception) { throw Engine.Err(JET_err.DatabaseCorrupted, path); }
            }
            return db;
        }
    }

    internal sealed class InstanceState
    {
        public string Name; public bool Inited;
        public Dictionary<string, Db> Dbs = new Dictionary<string, Db>();
        public List<SessionState> Sessions = new List<SessionState>();
    }

    internal sealed class SessionState
    {
        public InstanceState Inst; public long Handle;
        public List<List<Action>> Tx = new List<List<Action>>();
        public HashSet<Db> TxDbs = new HashSet<Db>();
        public List<Cursor> Cursors = new List<Cursor>();
    }

    internal sealed class Cursor
    {
        public SessionState S; public Db Db; public Table T; public Index Idx; public long Handle;
        int gen;
        // 0 before first, 1 on the record at pos, 2 after last, 3 just before pos, 4 just after pos.
        int state; Row cur; object[] posKey; long posId;
        readonly List<byte[]> key = new List<byte[]>();
        object[] range; int rangeN; bool rangeUpper, rangeIncl, hasRange;
        JET_prep? prep; byte[][] copy; Row copyRow;

        public Cursor(SessionState s, Db db, Table t) { S = s; Db = db; T = t; Idx = t.Primary; gen = db.Gen; }

        // After a restore, or a change of indexes, the cursor finds its table and index again.
        public void Check()
        {
            if (gen == Db.Gen) return;
            var t = Db.Table(T.Name);
            string name = Idx.Name;
            T = t;
            Idx = name == null ? t.Primary : (t.Indexes.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase)) ?? t.Primary);
            gen = Db.Gen; state = 0; cur = null; hasRange = false; prep = null;
        }

        public void CancelUpdate() { prep = null; copy = null; copyRow = null; }

        public void SetIndex(string name)
        {
            Idx = T.Idx(name);
            key.Clear(); hasRange = false; state = 0; cur = null;
            if (Idx.Entries.Count > 0) Go(0);
        }

        void Go(int i)
        {
            var e = Idx.Entries[i];
            cur = e.Row; posKey = e.Key; posId = e.Row.Id; state = 1;
        }

        bool InRange(object[] k)
        {
            if (!hasRange) return true;
            int c = Idx.Compare(k, range, rangeN);
            return rangeUpper ? (rangeIncl ? c <= 0 : c < 0) : (rangeIncl ? c >= 0 : c > 0);
        }

        int Pos(bool upper) { return Idx.Bound(e => Idx.Full(e, posKey, posId), upper); }

        // dir: 1 next, -1 previous, 2 first, -2 last.
        public bool Move(int dir)
        {
            var E = Idx.Entries;
            int i;
            if (dir == 2 || dir == -2) { hasRange = false; i = dir == 2 ? 0 : E.Count - 1; }
            else if (dir == 1) i = state == 0 ? 0 : state == 2 ? E.Count : Pos(state != 3);
            else i = state == 0 ? -1 : state == 2 ? E.Count - 1 : Pos(state == 4) - 1;
            if (i >= 0 && i < E.Count && InRange(E[i].Key)) { Go(i); return true; }
            cur = null;
            if (i >= 0 && i < E.Count) { posKey = E[i].Key; posId = E[i].Row.Id; state = dir > 0 ? 3 : 4; }
            else state = dir == 1 || dir == 2 ? 2 : 0;
            return false;
        }

        public void BeforeFirst() { state = 0; cur = null; hasRange = false; }
        public void AfterLast() { state = 2; cur = null; hasRange = false; }

        public void MakeKey(byte[] data, MakeKeyGrbit grbit)
        {
            if ((grbit & MakeKeyGrbit.NewKey) != 0) key.Clear();
            else if (key.Count == 0) throw Engine.Err(JET_err.KeyNotMade, "the first MakeKey needs NewKey");
            if (key.Count >= Idx.Cols.Length) throw Engine.Err(JET_err.InvalidParameter, "more key columns than index " + Idx.Name + " has");
            key.Add(data);
        }

        object[] Key()
        {
            if (key.Count == 0) throw Engine.Err(JET_err.KeyNotMade, null);
            return key.Select((b, i) => Engine.Norm(Idx.Cols[i], b)).ToArray();
        }

        // A key with fewer columns than the index matches on those columns alone.
        public bool Seek(SeekGrbit g)
        {
            var k = Key();
            int n = k.Length, i;
            Func<Entry, int> f = e => Idx.Compare(e.Key, k, n);
            bool ok;
            if ((g & SeekGrbit.SeekEQ) != 0) { i = Idx.Bound(f, false); ok = i < Idx.Entries.Count && f(Idx.Entries[i]) == 0; }
            else if ((g & SeekGrbit.SeekGE) != 0) { i = Idx.Bound(f, false); ok = i < Idx.Entries.Count; }
            else if ((g & SeekGrbit.SeekGT) != 0) { i = Idx.Bound(f, true); ok = i < Idx.Entries.Count; }
            else if ((g & SeekGrbit.SeekLE) != 0) { i = Idx.Bound(f, true) - 1; ok = i >= 0; }
            else { i = Idx.Bound(f, false) - 1; ok = i >= 0; }
            if (!ok) return false;
            hasRange = false;
            Go(i);
            if ((g & SeekGrbit.SetIndexRange) != 0) { range = k; rangeN = n; rangeUpper = rangeIncl = hasRange = true; }
            return true;
        }

        public bool SetRange(SetIndexRangeGrbit g)
        {
            if ((g & SetIndexRangeGrbit.RangeRemove) != 0) { hasRange = false; return true; }
            range = Key(); rangeN = range.Length;
            rangeUpper = (g & SetIndexRangeGrbit.RangeUpperLimit) != 0;
            rangeIncl = (g & SetIndexRangeGrbit.RangeInclusive) != 0;
            hasRange = true;
            if (state == 1 && InRange(posKey)) return true;
            hasRange = false;
            return false;
        }

        Row Record()
        {
            if (state != 1 || cur == null) throw Engine.Err(JET_err.NoCurrentRecord, T.Name);
            if (cur.Deleted) throw Engine.Err(JET_err.RecordDeleted, T.Name);
            return cur;
        }

        public byte[] Retrieve(JET_COLUMNID id, RetrieveColumnGrbit g)
        {
            var c = T.Col(id);
            if ((g & RetrieveColumnGrbit.RetrieveCopy) != 0 && prep != null) return Engine.Value(copy, c);
            return Engine.Value(Record().Values, c);
        }

        public void Set(JET_COLUMNID id, byte[] v)
        {
            if (prep == null) throw Engine.Err(JET_err.UpdateNotPrepared, T.Name);
            var c = T.Col(id);
            Engine.CheckSize(c, v);
            if (copy.Length < T.Columns.Count) Array.Resize(ref copy, T.Columns.Count);
            copy[c.Id - 1] = v;
        }

        public void Prepare(JET_prep p)
        {
            if (p == JET_prep.Cancel) { CancelUpdate(); return; }
            if (prep != null) throw Engine.Err(JET_err.AlreadyPrepared, T.Name);
            if (p == JET_prep.Insert)
            {
                copy = T.Columns.Select(c => c.Default).ToArray();
                copyRow = null;
                foreach (var c in T.Columns.Where(c => c.Auto))
                {
                    long v = T.NextAuto++;
                    copy[c.Id - 1] = c.Type == JET_coltyp.Currency ? BitConverter.GetBytes(v) : BitConverter.GetBytes((int)v);
                }
            }
            else
            {
                copyRow = Record();
                copy = T.Columns.Select(c => Engine.Value(copyRow.Values, c)).ToArray();
            }
            prep = p;
        }

        public void Update()
        {
            if (prep == null) throw Engine.Err(JET_err.UpdateNotPrepared, T.Name);
            var vals = copy;
            foreach (var c in T.Columns)
            {
                var v = Engine.Value(vals, c);
                if (v == null && (c.Grbit & ColumndefGrbit.ColumnNotNULL) != 0) throw Engine.Err(JET_err.NullInvalid, T.Name + "." + c.Name);
                if (v != null && c.Auto) T.NextAuto = Math.Max(T.NextAuto, Engine.Int(v) + 1);
            }
            var t = T;
            var r = copyRow ?? new Row { Id = t.NextRow, Values = vals };
            if (r.Deleted) throw Engine.Err(JET_err.RecordDeleted, t.Name);
            foreach (var ix in t.All) if (ix.Conflict(r, vals)) throw Engine.Err(JET_err.KeyDuplicate, t.Name + "." + ix.Name);
            if (copyRow == null)
            {
                t.NextRow++;
                foreach (var ix in t.All) ix.Add(r);
                Engine.Log(this, () => { foreach (var ix in t.All) ix.Remove(r); r.Deleted = true; });
            }
            else
            {
                var old = r.Values;
                Action<byte[][]> put = v => { foreach (var ix in t.All) ix.Remove(r); r.Values = v; foreach (var ix in t.All) ix.Add(r); };
                put(vals);
                Engine.Log(this, () => put(old));
                if (state == 1 && cur == r) posKey = Idx.KeyOf(r.Values);
            }
            CancelUpdate();
        }

        public void Delete()
        {
            var r = Record();
            var t = T;
            foreach (var ix in t.All) ix.Remove(r);
            r.Deleted = true;
            Engine.Log(this, () => { r.Deleted = false; foreach (var ix in t.All) ix.Add(r); });
        }
    }

    internal static class Engine
    {
        public static readonly object Sync = new object();
        static readonly Dictionary<long, object> handles = new Dictionary<long, object>();
        static long nextHandle = 1;
        static readonly Dictionary<string, Db> open = new Dictionary<string, Db>();
        static readonly HashSet<Db> pending = new HashSet<Db>();
        static Timer timer;

        static Engine() { AppDomain.CurrentDomain.ProcessExit += (s, e) => FlushPending(); }

        public static EsentErrorException Err(JET_err e, string what) { return EsentErrorException.Create(e, what); }

        public static long Add(object o) { handles[nextHandle] = o; return nextHandle++; }
        public static void Free(long h) { handles.Remove(h); }

        public static T Get<T>(long h, JET_err err) where T : class
        {
            object o;
            if (handles.TryGetValue(h, out o) && o is T) return (T)o;
            throw Err(err, null);
        }

        public static byte[] Value(byte[][] vals, Column c) { return c.Id <= vals.Length ? vals[c.Id - 1] : c.Default; }

        public static long Int(byte[] b)
        {
            switch (b.Length)
            {
                case 1: return b[0];
                case 2: return BitConverter.ToInt16(b, 0);
                case 4: return BitConverter.ToInt32(b, 0);
                case 8: return BitConverter.ToInt64(b, 0);
                default: throw Err(JET_err.InvalidBufferSize, b.Length + " bytes");
            }
        }

        public static double Real(byte[] b) { return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0); }

        public static Encoding Enc(Column c) { return c.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.ASCII; }

        // A column value as a comparable key part. Text compares without case, as ESENT's
        // default normalisation does.
        public static object Norm(Column c, byte[] b)
        {
            if (b == null) return null;
            switch (c.Type)
            {
                case JET_coltyp.Bit: return b.Length > 0 && b[0] != 0 ? 1L : 0L;
                case JET_coltyp.UnsignedByte: case JET_coltyp.Short: case JET_coltyp.Long: case JET_coltyp.Currency: return Int(b);
                case JET_coltyp.IEEESingle: case JET_coltyp.IEEEDouble: case JET_coltyp.DateTime: return Real(b);
                case JET_coltyp.Text: case JET_coltyp.LongText: return Enc(c).GetString(b);
                default: return b;
            }
        }

        public static int Cmp(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is long && b is long) return ((long)a).CompareTo((long)b);
            if (a is string || b is string) return string.Compare(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);
            if (a is byte[] && b is byte[])
            {
                byte[] x = (byte[])a, y = (byte[])b;
                for (int i = 0; i < x.Length && i < y.Length; i++) if (x[i] != y[i]) return x[i].CompareTo(y[i]);
                return x.Length.CompareTo(y.Length);
            }
            return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
        }

        public static void CheckSize(Column c, byte[] v)
        {
            if (v == null) return;
            int fixedSize = 0;
            switch (c.Type)
            {
                case JET_coltyp.Bit: case JET_coltyp.UnsignedByte: fixedSize = 1; break;
                case JET_coltyp.Short: fixedSize = 2; break;
                case JET_coltyp.Long: case JET_coltyp.IEEESingle: fixedSize = 4; break;
                case JET_coltyp.Currency: case JET_coltyp.IEEEDouble: case JET_coltyp.DateTime: fixedSize = 8; break;
            }
            if (fixedSize > 0 && v.Length != fixedSize) throw Err(JET_err.InvalidBufferSize, c.Name + " takes " + fixedSize + " bytes, not " + v.Length);
            int max = c.Max > 0 ? c.Max : (c.Type == JET_coltyp.Text || c.Type == JET_coltyp.Binary ? 255 : int.MaxValue);
            if (fixedSize == 0 && v.Length > max) throw Err(JET_err.ColumnTooBig, c.Name + " holds at most " + max + " bytes, not " + v.Length);
        }

        // A change outside a transaction is committed at once (lazily); inside one it waits for
        // the outermost commit, and rollback runs the undo actions backwards.
        public static void Log(Cursor c, Action undo)
        {
            Touch(c.S, c.Db);
            if (c.S.Tx.Count > 0) c.S.Tx[c.S.Tx.Count - 1].Add(undo);
        }

        public static void Touch(SessionState s, Db db)
        {
            db.Dirty = true;
            if (s.Tx.Count > 0) s.TxDbs.Add(db); else Flush(db, true);
        }

        public static void Commit(SessionState s, bool lazy)
        {
            if (s.Tx.Count == 0) throw Err(JET_err.NotInTransaction, null);
            var top = s.Tx[s.Tx.Count - 1];
            s.Tx.RemoveAt(s.Tx.Count - 1);
            if (s.Tx.Count > 0) { s.Tx[s.Tx.Count - 1].AddRange(top); return; }
            foreach (var db in s.TxDbs) Flush(db, lazy);
            s.TxDbs.Clear();
        }

        public static void Rollback(SessionState s, bool all)
        {
            if (s.Tx.Count == 0) throw Err(JET_err.NotInTransaction, null);
            do
            {
                var top = s.Tx[s.Tx.Count - 1];
                s.Tx.RemoveAt(s.Tx.Count - 1);
                for (int i = top.Count - 1; i >= 0; i--) top[i]();
            } while (all && s.Tx.Count > 0);
            foreach (var c in s.Cursors) c.CancelUpdate();
            if (s.Tx.Count > 0) return;
            foreach (var db in s.TxDbs) Flush(db, true);
            s.TxDbs.Clear();
        }

        public static void Flush(Db db, bool lazy)
        {
            if (!lazy) { pending.Remove(db); if (db.Dirty) db.Save(); return; }
            if (pending.Add(db) && pending.Count == 1)
            {
                if (timer == null) timer = new Timer(_ => FlushPending(), null, 500, Timeout.Infinite);
                else timer.Change(500, Timeout.Infinite);
            }
        }

        static void FlushPending()
        {
            lock (Sync)
            {
                foreach (var db in pending) if (db.Dirty) try { db.Save(); } catch (IOException) { }
                pending.Clear();
            }
        }

        public static Db Attach(InstanceState inst, string path)
        {
            string full = Path.GetFullPath(path);
            Db db;
            if (inst.Dbs.TryGetValue(full, out db)) return db;
            if (!open.TryGetValue(full, out db))
            {
                if (!File.Exists(full)) throw Err(JET_err.FileNotFound, path);
                open[full] = db = Db.Load(full);
            }
            db.Refs++;
            return inst.Dbs[full] = db;
        }

        public static Db Create(InstanceState inst, string path, bool overwrite)
        {
            string full = Path.GetFullPath(path);
            Db db;
            if (!overwrite && (File.Exists(full) || open.ContainsKey(full))) throw Err(JET_err.DatabaseDuplicate, path);
            if (open.TryGetValue(full, out db)) { db.Tables.Clear(); db.Gen++; }
            else open[full] = db = new Db { Path = full };
            string dir = Path.GetDirectoryName(full);
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            db.Save();
            if (!inst.Dbs.ContainsKey(full)) { db.Refs++; inst.Dbs[full] = db; }
            return db;
        }

        public static void Detach(InstanceState inst, string path)
        {
            foreach (var full in inst.Dbs.Keys.Where(k => path == null || k == Path.GetFullPath(path)).ToList())
            {
                var db = inst.Dbs[full];
                inst.Dbs.Remove(full);
                Flush(db, false);
                if (--db.Refs <= 0) open.Remove(full);
            }
        }

        // Backup copies each attached database file into the folder and notes where it came from.
        public static void Backup(InstanceState inst, string destination)
        {
            Directory.CreateDirectory(destination);
            var list = new List<string>();
            foreach (var db in inst.Dbs.Values)
            {
                Flush(db, false);
                if (!File.Exists(db.Path)) db.Save();
                File.Copy(db.Path, Path.Combine(destination, Path.GetFileName(db.Path)), true);
                list.Add(Path.GetFileName(db.Path) + "\t" + db.Path);
            }
            File.WriteAllLines(Path.Combine(destination, "backup.lst"), list);
        }

        // Restore copies the files back: into destination (a folder, or a file when only one was
        // backed up), else where they came from. A database open in this process is reloaded.
        public static void Restore(string source, string destination)
        {
            string lst = Path.Combine(source, "backup.lst");
            var from = File.Exists(lst) ? File.ReadAllLines(lst).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            var files = from.Count > 0 ? from.Keys.Select(f => Path.Combine(source, f)).ToArray() : Directory.GetFiles(source, "*.edb");
            if (files.Length == 0) throw Err(JET_err.FileNotFound, source);
            foreach (var file in files)
            {
                string name = Path.GetFileName(file), target;
                if (string.IsNullOrEmpty(destination)) { if (!from.TryGetValue(name, out target)) throw Err(JET_err.InvalidParameter, "no destination for " + name); }
                else if (Directory.Exists(destination) || files.Length > 1 || Path.GetExtension(destination) == "") target = Path.Combine(destination, name);
                else target = destination;
                target = Path.GetFullPath(target);
                string dir = Path.GetDirectoryName(target);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                File.Copy(file, target, true);
                Db db;
                if (open.TryGetValue(target, out db)) { db.Tables = Db.Load(target).Tables; db.Dirty = false; db.Gen++; pending.Remove(db); }
            }
        }
    }
}
