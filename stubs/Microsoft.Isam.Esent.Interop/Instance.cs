// Stand-in for Microsoft.Isam.Esent.Interop (ManagedEsent): the helper classes Instance, Session,
// Transaction and Update, and the engine parameters, which are kept but steer nothing here.
using System;

namespace Microsoft.Isam.Esent.Interop
{
    public static class SystemParameters
    {
        public static int CacheSize { get; set; }
        public static int CacheSizeMax { get; set; }
        public static int CacheSizeMin { get; set; }
        public static int DatabasePageSize { get; set; }
        public static int MaxInstances { get; set; }
    }

    public class InstanceParameters
    {
        public bool CircularLog { get; set; }
        public bool Recovery { get; set; }
        public string LogFileDirectory { get; set; }
        public string TempDirectory { get; set; }
        public string SystemDirectory { get; set; }
        public string EventSource { get; set; }
        public int MaxVerPages { get; set; }
        public int LogBuffers { get; set; }
        public int LogFileSize { get; set; }
        public int MaxCursors { get; set; }
        public int MaxOpenTables { get; set; }
        public int MaxSessions { get; set; }
        public int MaxTemporaryTables { get; set; }
        public int PageTempDBMin { get; set; }
    }

    public class Instance : IDisposable
    {
        JET_INSTANCE instance;
        bool terminated;

        public Instance(string name) : this(name, name) { }

        public Instance(string name, string displayName)
        {
            Api.JetCreateInstance(out instance, name);
            Parameters = new InstanceParameters { Recovery = true };
        }

        public InstanceParameters Parameters { get; private set; }
        public JET_INSTANCE JetInstance { get { return instance; } }

        public void Init() { Api.JetInit(ref instance); }

        public void Term()
        {
            if (terminated) return;
            terminated = true;
            Api.JetTerm(instance);
        }

        public void Close() { Term(); }
        public void Dispose() { Term(); }

        public static implicit operator JET_INSTANCE(Instance instance) { return instance.JetInstance; }
    }

    public class Session : IDisposable
    {
        JET_SESID sesid;
        bool ended;

        public Session(JET_INSTANCE instance) { Api.JetBeginSession(instance, out sesid, "", ""); }

        public JET_SESID JetSesid { get { return sesid; } }

        public void End()
        {
            if (ended) return;
            ended = true;
            Api.JetEndSession(sesid, EndSessionGrbit.None);
        }

        public void Dispose() { End(); }

        public static implicit operator JET_SESID(Session session) { return session.JetSesid; }
    }

    public class Transaction : IDisposable
    {
        readonly JET_SESID sesid;

        public Transaction(JET_SESID sesid)
        {
            this.sesid = sesid;
            Begin();
        }

        public bool IsInTransaction { get; private set; }

        public void Begin()
        {
            if (IsInTransaction) throw new InvalidOperationException("Already in a transaction");
            Api.JetBeginTransaction(sesid);
            IsInTransaction = true;
        }

        public void Commit(CommitTransactionGrbit grbit)
        {
            if (!IsInTransaction) throw new InvalidOperationException("Not in a transaction");
            Api.JetCommitTransaction(sesid, grbit);
            IsInTransaction = false;
        }

        public void Rollback()
        {
            if (!IsInTransaction) throw new InvalidOperationException("Not in a transaction");
            Api.JetRollback(sesid, RollbackTransactionGrbit.None);
            IsInTransaction = false;
        }

        public void Dispose() { if (IsInTransaction) Rollback(); }
    }

    public class Update : IDisposable
    {
        readonly JET_SESID sesid;
        readonly JET_TABLEID tableid;
        bool prepared;

        public Update(JET_SESID sesid, JET_TABLEID tableid, JET_prep prep)
        {
            this.sesid = sesid;
            this.tableid = tableid;
            Api.JetPrepareUpdate(sesid, tableid, prep);
            prepared = true;
        }

        public void Save()
        {
            if (!prepared) throw new InvalidOperationException("No update is prepared");
            Api.JetUpdate(sesid, tableid);
            prepared = false;
        }

        public void Cancel()
        {
            if (!prepared) throw new InvalidOperationException("No update is prepared");
            Api.JetPrepareUpdate(sesid, tableid, JET_prep.Cancel);
            prepared = false;
        }

        public void Dispose() { if (prepared) Cancel(); }
    }
}
