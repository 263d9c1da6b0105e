using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.Text;
using QuariTo.Common;

namespace QuariTo.ActiveDirectory
{
    /// <summary>
    /// Look-ups in Active Directory (or any LDAP directory) through System.DirectoryServices.
    /// Methods with a throwOnError flag return null, an empty value or an empty list on failure
    /// when it is false.
    /// </summary>
    public static class ActiveDirectoryAccess
    {
        private static readonly bool _isMono = Type.GetType("Mono.Runtime") != null;

        /// <summary>
        /// Server used for paths that name none. Windows binds serverless to the machine's domain;
        /// Mono cannot, so there it is Mono's own default LDAP host (the AppDomain data
        /// "System.DirectoryServices.DefaultLdapHost"/"...DefaultLdapPort" or the
        /// "mainsoft.directoryservices/settings" section, else localhost).
        /// </summary>
        internal static string DefaultServer
        {
            get
            {
                if (!_isMono)
                    return null;
                NameValueCollection settings = null;
                try { settings = ConfigurationManager.GetSection("mainsoft.directoryservices/settings") as NameValueCollection; }
                catch (ConfigurationException) { }
                string host = AppDomain.CurrentDomain.GetData("System.DirectoryServices.DefaultLdapHost") as string
                    ?? (settings != null ? settings["servername"] : null) ?? "localhost";
                string port = AppDomain.CurrentDomain.GetData("System.DirectoryServices.DefaultLdapPort") as string
                    ?? (settings != null ? settings["port"] : null);
                return String.IsNullOrEmpty(port) || port == "389" ? host : host + ":" + port;
            }
        }

        /// <summary>NetBIOS name of the domain of the current user.</summary>
        public static string DomainName
        {
            get { return Environment.UserDomainName; }
        }

        /// <summary>True when the default directory answers.</summary>
        public static bool Exists
        {
            get
            {
                try
                {
                    return !String.IsNullOrEmpty(GetNamingContext());
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        internal static DirectoryEntry CreateEntry(string path, ILdapCredentials credentials)
        {
            if (credentials == null)
                return new DirectoryEntry(path);
            if (String.IsNullOrEmpty(credentials.UserName))
                return new DirectoryEntry(path, null, null, credentials.Authentication);
            return new DirectoryEntry(path, credentials.UserName, credentials.Password, credentials.Authentication);
        }

        #region Naming contexts

        /// <summary>ADs path of the default naming context of the default domain.</summary>
        public static string GetNamingContext()
        {
            return GetNamingContext(null, null);
        }

        public static string GetNamingContext(IComputer computer)
        {
            return GetNamingContext(computer, null);
        }

        /// <summary>
        /// ADs path ("LDAP://server/DC=...") of the default naming context of a domain controller,
        /// or of the default domain when computer is null.
        /// </summary>
        public static string GetNamingContext(IComputer computer, ILdapCredentials credentials)
        {
            return ReadRootDse(computer != null ? computer.Name : null, credentials, "defaultNamingContext");
        }

        /// <summary>ADs path of the configuration naming context.</summary>
        public static string GetConfigurationNamingContext(IComputer computer)
        {
            return ReadRootDse(computer != null ? computer.Name : null, null, "configurationNamingContext");
        }

        private static string ReadRootDse(string server, ILdapCredentials credentials, string attribute)
        {
            if (String.IsNullOrEmpty(server))
                server = DefaultServer;
            string prefix = server != null ? "LDAP://" + server + "/" : "LDAP://";
            using (DirectoryEntry rootDse = CreateEntry(prefix + "RootDSE", credentials))
            {
                // binds the entry; Mono reads the root DSE's attributes only when bound this way
                string name = rootDse.Name;
                object dn = rootDse.Properties[attribute].Value;
                // directories other than Active Directory list their naming contexts only
                if (dn == null && attribute == "defaultNamingContext")
                {
                    PropertyValueCollection contexts = rootDse.Properties["namingContexts"];
                    dn = contexts.Count > 0 ? contexts[0] : null;
                }
                if (dn == null)
                    throw new InvalidOperationException(String.Format("The directory {0} has no {1}", server ?? "of this domain", attribute));
                return prefix + dn;
            }
        }

        public static DirectoryContext GetDirectoryContext(DirectoryContextType type, IComputer computer, ILdapCredentials credentials)
        {
            string name = computer != null ? computer.Name : DefaultServer;
            if (credentials != null && !String.IsNullOrEmpty(credentials.UserName))
                return name != null ? new DirectoryContext(type, name, credentials.UserName, credentials.Password) : new DirectoryContext(type, credentials.UserName, credentials.Password);
            return name != null ? new DirectoryContext(type, name) : new DirectoryContext(type);
        }

        #endregion

        #region Object properties

        public static string GetObjectName(string path)
        {
            return GetObjectName(new LdapObject(path), true);
        }

        public static string GetObjectName(string path, ILdapCredentials credentials, AuthenticationTypes authentication)
        {
            ILdapCredentials c = credentials != null ? new LdapCredentials(credentials.UserName, credentials.Password, authentication) : null;
            return GetObjectName(new LdapObject(path, c), true);
        }

        public static string GetObjectName(ILdapObject ldapObject)
        {
            return GetObjectName(ldapObject, true);
        }

        public static string GetObjectName(ILdapObject ldapObject, bool throwOnError)
        {
            return Read(ldapObject, throwOnError, null, GetObjectName);
        }

        /// <summary>The display name of an entry: its cn, else its name, else the value of its RDN.</summary>
        public static string GetObjectName(DirectoryEntry entry)
        {
            string name = First(entry, "cn") ?? First(entry, "name") ?? First(entry, "displayName");
            if (name != null)
                return name;
            string rdn = entry.Name ?? "";
            int i = rdn.IndexOf('=');
            return i >= 0 ? rdn.Substring(i + 1) : rdn;
        }

        public static Guid GetObjectGuid(string path)
        {
            return GetObjectGuid(new LdapObject(path), true);
        }

        public static Guid GetObjectGuid(ILdapObject ldapObject)
        {
            return GetObjectGuid(ldapObject, true);
        }

        public static Guid GetObjectGuid(ILdapObject ldapObject, bool throwOnError)
        {
            return Read(ldapObject, throwOnError, Guid.Empty, GetObjectGuid);
        }

        public static bool TryGetObjectGuid(ILdapObject ldapObject, out Guid guid)
        {
            guid = GetObjectGuid(ldapObject, false);
            return guid != Guid.Empty;
        }

        /// <summary>objectGUID (Active Directory) or entryUUID (other LDAP directories).</summary>
        private static Guid GetObjectGuid(DirectoryEntry entry)
        {
            object value = entry.Properties["objectGUID"].Value;
            if (value is byte[])
                return new Guid((byte[])value);
            if (value == null)
            {
                entry.RefreshCache(new string[] { "entryUUID" });
                value = entry.Properties["entryUUID"].Value;
            }
            return value != null ? new Guid(value.ToString()) : entry.Guid;
        }

        public static string GetObjectMail(ILdapObject ldapObject)
        {
            return GetObjectMail(ldapObject, true);
        }

        public static string GetObjectMail(ILdapObject ldapObject, bool throwOnError)
        {
            return Read(ldapObject, throwOnError, null, e => First(e, "mail"));
        }

        public static bool TryGetObjectMail(ILdapObject ldapObject, out string mail)
        {
            mail = GetObjectMail(ldapObject, false);
            return !String.IsNullOrEmpty(mail);
        }

        /// <summary>sAMAccountName (Active Directory) or uid (other LDAP directories).</summary>
        public static string GetObjectAccountName(ILdapObject ldapObject)
        {
            return GetObjectAccountName(ldapObject, true);
        }

        public static string GetObjectAccountName(ILdapObject ldapObject, bool throwOnError)
        {
            return Read(ldapObject, throwOnError, null, e => First(e, "sAMAccountName") ?? First(e, "uid"));
        }

        public static bool TryGetMailNickname(ILdapObject ldapObject, out string mailNickname)
        {
            mailNickname = Read(ldapObject, false, null, e => First(e, "mailNickname"));
            return !String.IsNullOrEmpty(mailNickname);
        }

        /// <summary>The most specific object class of an entry (its last objectClass value), e.g. "user", "group", "contact".</summary>
        public static string GetObjectClass(DirectoryEntry entry)
        {
            PropertyValueCollection classes = entry.Properties["objectClass"];
            return classes.Count > 0 ? classes[classes.Count - 1].ToString() : entry.SchemaClassName;
        }

        /// <summary>The first value of a property as text, or "" when the object has none.</summary>
        public static string GetPropertyString(ILdapObject ldapObject, string propertyName)
        {
            using (DirectoryEntry entry = ldapObject.GetDirectoryEntry())
            {
                return First(entry, propertyName) ?? "";
            }
        }

        /// <summary>The SMTP addresses among the object's proxyAddresses, without their "smtp:" prefix.</summary>
        public static List<string> GetObjectProxyAddresses(ILdapObject ldapObject, bool throwOnError)
        {
            return Read(ldapObject, throwOnError, new List<string>(), e =>
            {
                List<string> list = new List<string>();
                foreach (object o in e.Properties["proxyAddresses"])
                {
                    string s = o.ToString();
                    if (s.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase))
                        list.Add(s.Substring(5));
                }
                return list;
            });
        }

        /// <summary>
        /// The versionNumber of the Exchange server holding the object's mailbox (found through
        /// msExchHomeServerName in the configuration naming context); false when the object has
        /// no mailbox or the server cannot be read.
        /// </summary>
        public static bool TryGetExchangeVersion(ILdapObject ldapObject, out int version)
        {
            version = -1;
            try
            {
                string homeServer = Read(ldapObject, true, null, e => First(e, "msExchHomeServerName"));
                if (String.IsNullOrEmpty(homeServer))
                    return false;
                ILdapObject config = new LdapObject(ReadRootDse(ldapObject.Server, ldapObject.Credentials, "configurationNamingContext"), ldapObject.Credentials);
                ILdapObject server = Query(config, String.Format("(&(objectClass=msExchExchangeServer)(legacyExchangeDN={0}))", EscapeFilterValue(homeServer)), SearchScope.Subtree).Find(o => true);
                string number = server == null ? null : GetPropertyString(server, "versionNumber");
                return !String.IsNullOrEmpty(number) && Int32.TryParse(number, out version);
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Searches

        /// <summary>The values of one property of the objects the filter finds in the default domain.</summary>
        public static List<string> QueryString(string filter, SearchScope scope, string propertyName)
        {
            List<string> values = new List<string>();
            using (DirectoryEntry root = new DirectoryEntry(GetNamingContext()))
            using (DirectorySearcher searcher = new DirectorySearcher(root, filter, new string[] { propertyName }, scope))
            {
                searcher.PageSize = 1000;
                using (SearchResultCollection results = searcher.FindAll())
                {
                    foreach (SearchResult result in results)
                        foreach (object value in result.Properties[propertyName])
                            values.Add(value.ToString());
                }
            }
            return values;
        }

        /// <summary>
        /// The objects the filter finds under root. scope is a SearchScope or any enum with the
        /// same member names (Base, OneLevel, Subtree); other values search the subtree.
        /// </summary>
        public static bool TryQueryString(ILdapObject root, string filter, Enum scope, out List<ILdapObject> result)
        {
            SearchScope searchScope = SearchScope.Subtree;
            if (scope != null && Enum.IsDefined(typeof(SearchScope), scope.ToString()))
                searchScope = (SearchScope)Enum.Parse(typeof(SearchScope), scope.ToString(), true);
            else if (scope != null && String.Equals(scope.ToString(), "onelevel", StringComparison.OrdinalIgnoreCase))
                searchScope = SearchScope.OneLevel;
            try
            {
                result = Query(root, String.IsNullOrEmpty(filter) ? "(objectClass=*)" : filter, searchScope);
                return true;
            }
            catch (Exception)
            {
                result = new List<ILdapObject>();
                return false;
            }
        }

        private static List<ILdapObject> Query(ILdapObject root, string filter, SearchScope scope)
        {
            List<ILdapObject> list = new List<ILdapObject>();
            using (DirectoryEntry entry = root.GetDirectoryEntry())
            using (DirectorySearcher searcher = new DirectorySearcher(entry, filter, new string[] { "distinguishedName" }, scope))
            {
                searcher.PageSize = 1000;
                using (SearchResultCollection results = searcher.FindAll())
                {
                    foreach (SearchResult r in results)
                        list.Add(new LdapObject(root, r.Path));
                }
            }
            return list;
        }

        /// <summary>The groups the object is a member of (memberOf), with their own groups when recursive.</summary>
        public static List<ILdapObject> GetUserGroups(ILdapObject ldapObject, bool recursive, bool throwOnError)
        {
            List<ILdapObject> groups = new List<ILdapObject>();
            try
            {
                AddGroups(ldapObject, recursive, groups);
            }
            catch (Exception)
            {
                if (throwOnError)
                    throw;
            }
            return groups;
        }

        private static void AddGroups(ILdapObject ldapObject, bool recursive, List<ILdapObject> groups)
        {
            List<string> memberOf = new List<string>();
            using (DirectoryEntry entry = ldapObject.GetDirectoryEntry())
            {
                foreach (object dn in entry.Properties["memberOf"])
                    memberOf.Add(dn.ToString());
            }
            foreach (string dn in memberOf)
            {
                ILdapObject group = new LdapObject(ldapObject, dn);
                if (groups.Contains(group))
                    continue;
                groups.Add(group);
                if (recursive)
                    AddGroups(group, true, groups);
            }
        }

        /// <summary>
        /// The mailboxes the user has been given full access to (msExchDelegateListBL of the
        /// user's account in the default domain).
        /// </summary>
        public static List<ILdapObject> GetSharedMailboxes(IDomainUser user, bool throwOnError)
        {
            List<ILdapObject> list = new List<ILdapObject>();
            try
            {
                ILdapObject root = new LdapObject(GetNamingContext());
                foreach (ILdapObject account in Query(root, String.Format("(&(objectClass=user)(sAMAccountName={0}))", EscapeFilterValue(user.User)), SearchScope.Subtree))
                {
                    using (DirectoryEntry entry = account.GetDirectoryEntry())
                    {
                        foreach (object dn in entry.Properties["msExchDelegateListBL"])
                            list.Add(new LdapObject(account, dn.ToString()));
                    }
                }
            }
            catch (Exception)
            {
                if (throwOnError)
                    throw;
            }
            return list;
        }

        #endregion

        #region Helpers

        private static T Read<T>(ILdapObject ldapObject, bool throwOnError, T failed, Func<DirectoryEntry, T> read)
        {
            try
            {
                using (DirectoryEntry entry = ldapObject.GetDirectoryEntry())
                {
                    return read(entry);
                }
            }
            catch (Exception)
            {
                if (throwOnError)
                    throw;
                return failed;
            }
        }

        private static string First(DirectoryEntry entry, string propertyName)
        {
            PropertyValueCollection values = entry.Properties[propertyName];
            if (values == null || values.Count == 0 || values[0] == null)
                return null;
            object v = values[0];
            return v is byte[] ? Encoding.UTF8.GetString((byte[])v) : v.ToString();
        }

        /// <summary>Escapes a value for use inside an LDAP search filter (RFC 4515).</summary>
        private static string EscapeFilterValue(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': sb.Append("\\5c"); break;
                    case '*': sb.Append("\\2a"); break;
                    case '(': sb.Append("\\28"); break;
                    case ')': sb.Append("\\29"); break;
                    case '\0': sb.Append("\\00"); break;
                    default: sb.Append(c); break;
                }
            }
            return sb.ToString();
        }

        #endregion
    }
}
