/*
 * Read-only dynamic update record: where it fetches from (host, proxy type and credentials), how
 * often it runs (UpdateInterval), and how its last run went (LastUpdated, LastResult, LastError).
 * Without System.Net imported, ICredentials here is the QuariTo.Common type.
 */
using System;

using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IDynamicUpdate : ITableRecord
    {
        IInstallation Installation { get; }

        string Name { get; }

        string Description { get; }

        DynamicUpdateTypeEnum Type { get; }

        bool Enabled { get; }

        string Component { get; }

        string Host { get; }

        ProxyTypeEnum ProxyType { get; }

        ICredentials ProxyCredentials { get; }

        TimeSpan UpdateInterval { get; }

        DateTime LastUpdated { get; }

        DynamicUpdateResultEnum LastResult { get; }

        string LastError { get; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
    }
}
