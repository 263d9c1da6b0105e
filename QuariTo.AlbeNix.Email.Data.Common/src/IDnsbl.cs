/*
 * DNS blocklist entry in an admin folder, with order, type, scope, enable, process-next and log
 * switches, a host and credentials. LookupString turns an IP address into the text to query, and
 * IDnsblReturn records link its answers to actions.
 */
using System.Net;

using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IDnsbl : ITableRecord
    {
        IInstallation Installation { get; }

        IAdminFolder Folder { get; set; }

        int OrderId { get; set; }

        string Name { get; set; }

        string Description { get; set; }

        DnsblTypeEnum Type { get; set; }

        DnsblScopeEnum Scope { get; set; }

        bool Enabled { get; set; }

        bool ProcessNext { get; set; }

        string Host { get; set; }

        /// <summary>
        /// Fully qualified because System.Net, also imported, declares its own ICredentials, which
        /// would make the bare name ambiguous.
        /// </summary>
        QuariTo.Common.ICredentials Credentials { get; set; }

        bool Log { get; set; }

        IUserModification Created { get; }

        IUserModification LastModified { get; }
        
        string LookupString(IPAddress ipAddress);
    }
}
