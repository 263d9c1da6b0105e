using System;
using System.DirectoryServices;
using QuariTo.Common;

namespace QuariTo.ActiveDirectory
{
    /// <summary>
    /// A directory object: its ADs path and the credentials to bind with.
    /// </summary>
    public interface ILdapObject
    {
        /// <summary>The path as given; for a custom query "&lt;path&gt;;filter[;scope]".</summary>
        string RawPath { get; }
        /// <summary>The ADs path, "LDAP://[server/]dn".</summary>
        string Path { get; }
        /// <summary>The part of the path after the provider and server: a DN or "&lt;GUID=...&gt;".</summary>
        string PathSuffix { get; }
        /// <summary>The provider and server, "LDAP://server/" (or "LDAP://"): PathPrefix + DN is a path.</summary>
        string PathPrefix { get; }
        /// <summary>The server part of the path, or null for a serverless path.</summary>
        string Server { get; }
        ILdapCredentials Credentials { get; }
        DirectoryEntry GetDirectoryEntry();
        DirectorySearcher GetDirectorySearcher(string path, string filter);
    }

    [Serializable]
    public class LdapObject : ILdapObject
    {
        private readonly string _rawPath;
        private readonly string _provider;
        private readonly string _server;
        private readonly string _suffix;
        private readonly ILdapCredentials _credentials;

        public LdapObject(string path)
            : this(path, null)
        {
        }

        /// <summary>A path ("LDAP://server/dn", "GC://...", a bare DN, or a custom query).</summary>
        public LdapObject(string path, ILdapCredentials credentials)
        {
            _rawPath = path ?? "";
            _credentials = credentials;
            string p = _rawPath;
            if (p.IndexOf(';') >= 0)
                p = p.Substring(0, p.IndexOf(';')).Trim("<> ".ToCharArray());
            int i = p.IndexOf("://", StringComparison.Ordinal);
            _provider = i > 0 ? p.Substring(0, i).ToUpperInvariant() : "LDAP";
            if (i > 0)
                p = p.Substring(i + 3);
            // "server/dn", "server" or a serverless "dn" (a DN always holds '=')
            int slash = p.IndexOf('/');
            string first = slash >= 0 ? p.Substring(0, slash) : p;
            if (i > 0 && first.IndexOf('=') < 0 && !first.StartsWith("<") && first.Length > 0)
            {
                _server = first;
                _suffix = slash >= 0 ? p.Substring(slash + 1) : "";
            }
            else
            {
                _suffix = p;
            }
        }

        /// <summary>An object on the same server, with the same credentials, as parent.</summary>
        public LdapObject(ILdapObject parent, string pathOrDn)
            : this(Combine(parent, pathOrDn), parent.Credentials)
        {
        }

        /// <summary>The default naming context of a domain controller (null: the default domain).</summary>
        public LdapObject(IComputer computer, ILdapCredentials credentials)
            : this(ActiveDirectoryAccess.GetNamingContext(computer, credentials), credentials)
        {
        }

        private static string Combine(ILdapObject parent, string pathOrDn)
        {
            if (pathOrDn.IndexOf("://", StringComparison.Ordinal) > 0)
                return pathOrDn;
            LdapObject p = parent as LdapObject;
            string provider = p != null ? p._provider : "LDAP";
            return parent.Server != null
                ? String.Format("{0}://{1}/{2}", provider, parent.Server, pathOrDn)
                : String.Format("{0}://{1}", provider, pathOrDn);
        }

        public string RawPath { get { return _rawPath; } }

        public string Path
        {
            get
            {
                string server = _server ?? ActiveDirectoryAccess.DefaultServer;
                return _suffix.Length == 0 && server != null ? String.Format("{0}://{1}", _provider, server) : PathPrefix + _suffix;
            }
        }

        public string PathPrefix
        {
            get
            {
                string server = _server ?? ActiveDirectoryAccess.DefaultServer;
                return server == null ? _provider + "://" : String.Format("{0}://{1}/", _provider, server);
            }
        }

        public string PathSuffix { get { return _suffix; } }

        public string Server { get { return _server; } }

        public ILdapCredentials Credentials { get { return _credentials; } }

        public DirectoryEntry GetDirectoryEntry()
        {
            return ActiveDirectoryAccess.CreateEntry(Path, _credentials);
        }

        public DirectorySearcher GetDirectorySearcher(string path, string filter)
        {
            return new DirectorySearcher(ActiveDirectoryAccess.CreateEntry(path, _credentials), filter);
        }

        /// <summary>Two objects are equal when they name the same DN (or GUID), ignoring case and server.</summary>
        public override bool Equals(object obj)
        {
            ILdapObject o = obj as ILdapObject;
            return o != null && String.Equals(_suffix, o.PathSuffix, StringComparison.OrdinalIgnoreCase);
        }

        public override int GetHashCode()
        {
            return _suffix.ToLowerInvariant().GetHashCode();
        }

        public override string ToString()
        {
            return Path;
        }
    }
}
