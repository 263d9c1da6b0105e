/*
 * Describes the owner of an ESENT instance that hands out sessions from it.
 */
using System;
using Microsoft.Isam.Esent.Interop;

namespace QuariTo.Data.Common
{
    public interface IDataSessionManager : IDisposable
    {
        Instance Instance { get; }

        IDataSession GetSession();
    }
}
