/*
 * Describes an ESENT session bound to an open database that opens tables by name.
 */
using System;
using Microsoft.Isam.Esent.Interop;

namespace QuariTo.Data.Common
{
    public interface IDataSession : IDisposable
    {
        Session Id { get; }
        JET_DBID DbId { get; }

        IDataTable GetTable(string tableName);
    }
}
