/*
 * Describes an open ESENT table tied to the session that opened it, with its column metadata and a
 * lookup of one column by name.
 */
using System;
using System.Collections.Generic;
using Microsoft.Isam.Esent.Interop;

namespace QuariTo.Data.Common
{
    public interface IDataTable : IDisposable
    {
        IDataSession Session { get; }
        JET_TABLEID Id { get; }
        IEnumerable<ColumnInfo> ColunmInfo { get; }

        ColumnInfo GetColumnByName(string name);
    }
}
