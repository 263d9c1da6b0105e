using System;
using System.Collections.Generic;

namespace QuariTo.Data.Common
{
    public enum TableModeEnum
    {
        NamedPipes = 0,
        Local = 1,
        Pipe = NamedPipes,
        // In-process access straight to the database (and its cache), where index look-ups are cheap.
        Database = Local,
        Cache = Local,
        Reading = Local
    }

    /// <summary>
    /// Defines an EWS Table object
    /// </summary>
    public interface IEWSTable : IDisposable
    {
        TableModeEnum Mode { get; }
        string Name { get; }
        bool LazyFlush { get; set; }
        List<Dictionary<string, object>> Rows { get; }

        Dictionary<string, object> GetByID(int id);
        void FlushCache();
        void Defragment();
        void Backup(string location);
        void Restore(string source, string destination);
    }
}
