// Stand-in for Microsoft.Isam.Esent.Interop (ManagedEsent, the managed interop of the Windows ESENT
// engine esent.dll; neither is served here). Handles, enums, grbits, column and index descriptions
// and the exceptions, in the public API's shape, for the small engine in Engine.cs.
using System;

namespace Microsoft.Isam.Esent.Interop
{
    public struct JET_INSTANCE { public IntPtr Value; public override string ToString() { return "JET_INSTANCE(" + Value + ")"; } }
    public struct JET_SESID { public IntPtr Value; public override string ToString() { return "JET_SESID(" + Value + ")"; } }
    public struct JET_TABLEID { public IntPtr Value; public override string ToString() { return "JET_TABLEID(" + Value + ")"; } }
    public struct JET_DBID { public uint Value; public override string ToString() { return "JET_DBID(" + Value + ")"; } }
    public struct JET_COLUMNID { public uint Value; public override string ToString() { return "JET_COLUMNID(" + Value + ")"; } }

    public enum JET_coltyp { Nil = 0, Bit = 1, UnsignedByte = 2, Short = 3, Long = 4, Currency = 5, IEEESingle = 6, IEEEDouble = 7, DateTime = 8, Binary = 9, Text = 10, LongBinary = 11, LongText = 12 }
    public enum JET_CP { None = 0, Unicode = 1200, ASCII = 1252 }
    public enum JET_prep { Insert = 0, Replace = 2, Cancel = 3, ReplaceNoLock = 4 }
    public enum JET_SNP { Restore = 8, Backup = 11 }
    public enum JET_SNT { Begin = 5, Progress = 0, Complete = 6 }
    public delegate JET_err JET_PFNSTATUS(JET_SESID sesid, JET_SNP snp, JET_SNT snt, object data);

    [Flags] public enum ColumndefGrbit { None = 0, ColumnFixed = 0x1, ColumnTagged = 0x2, ColumnNotNULL = 0x4, ColumnVersion = 0x8, ColumnAutoincrement = 0x10 }
    [Flags] public enum CreateIndexGrbit { None = 0, IndexUnique = 0x1, IndexPrimary = 0x2, IndexDisallowNull = 0x4, IndexIgnoreNull = 0x8, IndexIgnoreAnyNull = 0x20 }
    [Flags] public enum MakeKeyGrbit { None = 0, NewKey = 0x1 }
    [Flags] public enum SeekGrbit { SeekEQ = 0x1, SeekLT = 0x2, SeekLE = 0x4, SeekGE = 0x8, SeekGT = 0x10, SetIndexRange = 0x20 }
    [Flags] public enum SetIndexRangeGrbit { None = 0, RangeInclusive = 0x1, RangeUpperLimit = 0x2, RangeInstantDuration = 0x4, RangeRemove = 0x8 }
    [Flags] public enum CommitTransactionGrbit { None = 0, LazyFlush = 0x1, WaitLastLevel0Commit = 0x2 }
    [Flags] public enum RollbackTransactionGrbit { None = 0, RollbackAll = 0x1 }
    [Flags] public enum RetrieveColumnGrbit { None = 0, RetrieveCopy = 0x1 }
    [Flags] public enum DefragGrbit { BatchStart = 0x1, BatchStop = 0x2 }
    [Flags] public enum BackupGrbit { None = 0, Incremental = 0x1, Atomic = 0x4 }
    [Flags] public enum OpenTableGrbit { None = 0, DenyWrite = 0x1, DenyRead = 0x2, ReadOnly = 0x4, Updatable = 0x8 }
    [Flags] public enum OpenDatabaseGrbit { None = 0, ReadOnly = 0x1, Exclusive = 0x2 }
    [Flags] public enum AttachDatabaseGrbit { None = 0, ReadOnly = 0x1 }
    [Flags] public enum CreateDatabaseGrbit { None = 0, OverwriteExisting = 0x200 }
    [Flags] public enum CloseDatabaseGrbit { None = 0 }
    [Flags] public enum EndSessionGrbit { None = 0 }

    public enum JET_err
    {
        Success = 0, InvalidParameter = -1003, InvalidDatabaseId = -1010, RecordDeleted = -1017, NotInitialized = -1029,
        InvalidBufferSize = -1047, NotInTransaction = -1054, InvalidSesid = -1104, DatabaseDuplicate = -1201,
        DatabaseNotFound = -1203, DatabaseCorrupted = -1206, TableDuplicate = -1303, ObjectNotFound = -1305,
        InvalidTableId = -1310, IndexHasPrimary = -1400, IndexDuplicate = -1403, IndexNotFound = -1404,
        IndexInvalidDef = -1406, NullInvalid = -1504, ColumnTooBig = -1506, ColumnNotFound = -1507,
        ColumnDuplicate = -1508, InvalidColumnType = -1511, RecordNotFound = -1601, NoCurrentRecord = -1603,
        KeyDuplicate = -1605, AlreadyPrepared = -1607, KeyNotMade = -1608, UpdateNotPrepared = -1609, FileNotFound = -1811
    }

    public class JET_COLUMNDEF
    {
        public JET_coltyp coltyp { get; set; }
        public JET_CP cp { get; set; }
        public int cbMax { get; set; }
        public ColumndefGrbit grbit { get; set; }
        public JET_COLUMNID columnid { get; internal set; }
    }

    public sealed class ColumnInfo
    {
        internal ColumnInfo(Column c)
        {
            Name = c.Name; Columnid = new JET_COLUMNID { Value = (uint)c.Id }; Coltyp = c.Type; Cp = c.Cp; MaxLength = c.Max; Grbit = c.Grbit;
        }
        public string Name { get; private set; }
        public JET_COLUMNID Columnid { get; private set; }
        public JET_coltyp Coltyp { get; private set; }
        public JET_CP Cp { get; private set; }
        public int MaxLength { get; private set; }
        public ColumndefGrbit Grbit { get; private set; }
        public override string ToString() { return Name; }
    }

    public sealed class IndexInfo
    {
        internal IndexInfo(Index i) { Name = i.Name; Grbit = i.Grbit; }
        public string Name { get; private set; }
        public CreateIndexGrbit Grbit { get; private set; }
        public override string ToString() { return Name; }
    }

    [Serializable]
    public class EsentException : Exception
    {
        public EsentException() { }
        public EsentException(string message) : base(message) { }
    }

    [Serializable]
    public class EsentErrorException : EsentException
    {
        public EsentErrorException(string message, JET_err err) : base(message) { Error = err; }
        public JET_err Error { get; private set; }

        internal static EsentErrorException Create(JET_err err, string what)
        {
            string m = err + (what == null ? "" : ": " + what);
            switch (err)
            {
                case JET_err.KeyDuplicate: return new EsentKeyDuplicateException(m);
                case JET_err.RecordNotFound: return new EsentRecordNotFoundException(m);
                case JET_err.NoCurrentRecord: return new EsentNoCurrentRecordException(m);
                case JET_err.ObjectNotFound: return new EsentObjectNotFoundException(m);
                case JET_err.ColumnNotFound: return new EsentColumnNotFoundException(m);
                case JET_err.IndexNotFound: return new EsentIndexNotFoundException(m);
                case JET_err.TableDuplicate: return new EsentTableDuplicateException(m);
                case JET_err.DatabaseDuplicate: return new EsentDatabaseDuplicateException(m);
                case JET_err.FileNotFound: return new EsentFileNotFoundException(m);
                case JET_err.NullInvalid: return new EsentNullInvalidException(m);
                case JET_err.ColumnTooBig: return new EsentColumnTooBigException(m);
                default: return new EsentErrorException(m, err);
            }
        }
    }

    [Serializable] public class EsentKeyDuplicateException : EsentErrorException { public EsentKeyDuplicateException(string m) : base(m, JET_err.KeyDuplicate) { } }
    [Serializable] public class EsentRecordNotFoundException : EsentErrorException { public EsentRecordNotFoundException(string m) : base(m, JET_err.RecordNotFound) { } }
    [Serializable] public class EsentNoCurrentRecordException : EsentErrorException { public EsentNoCurrentRecordException(string m) : base(m, JET_err.NoCurrentRecord) { } }
    [Serializable] public class EsentObjectNotFoundException : EsentErrorException { public EsentObjectNotFoundException(string m) : base(m, JET_err.ObjectNotFound) { } }
    [Serializable] public class EsentColumnNotFoundException : EsentErrorException { public EsentColumnNotFoundException(string m) : base(m, JET_err.ColumnNotFound) { } }
    [Serializable] public class EsentIndexNotFoundException : EsentErrorException { public EsentIndexNotFoundException(string m) : base(m, JET_err.IndexNotFound) { } }
    [Serializable] public class EsentTableDuplicateException : EsentErrorException { public EsentTableDuplicateException(string m) : base(m, JET_err.TableDuplicate) { } }
    [Serializable] public class EsentDatabaseDuplicateException : EsentErrorException { public EsentDatabaseDuplicateException(string m) : base(m, JET_err.DatabaseDuplicate) { } }
    [Serializable] public class EsentFileNotFoundException : EsentErrorException { public EsentFileNotFoundException(string m) : base(m, JET_err.FileNotFound) { } }
    [Serializable] public class EsentNullInvalidException : EsentErrorException { public EsentNullInvalidException(string m) : base(m, JET_err.NullInvalid) { } }
    [Serializable] public class EsentColumnTooBigException : EsentErrorException { public EsentColumnTooBigException(string m) : base(m, JET_err.ColumnTooBig) { } }
}
