using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using QuariTo.AlbeNix.Archiver;

namespace QuariTo.Utils
{
    /// <summary>
    /// Reads the archiver's objects (RES-PPA-* classes and attributes), computers, users, groups
    /// and Exchange mailboxes from the directory over LDAP. The registry values LdapServer
    /// (host[:port]) and LdapBaseDN under the archiver key name the server and the naming
    /// context where the default binding (the machine's domain) can't be used.
    /// </summary>
    public static class ADAccess
    {
        private static readonly TimeSpan CacheTime = new TimeSpan(0, 5, 0);
        private static string _myDN;
        private static string _baseDN;

        private static string Server
        {
            get { return RegistryAccess.GetPPAString("LdapServer", ""); }
        }

        /// <summary>
        /// An ADSI path (LDAP://[server/]DN) for a DN or a path.
        /// </summary>
        public static string FormatPath(string path)
        {
            if (path == null || path.StartsWith("LDAP://", StringComparison.OrdinalIgnoreCase))
                return path;
            string server = Server;
            return "LDAP://" + (server.Length > 0 ? server + "/" : "") + path;
        }

        private static string BaseDN
        {
            get
            {
                if (_baseDN == null)
                {
                    string dn = RegistryAccess.GetPPAString("LdapBaseDN", "");
                    if (dn.Length == 0)
                    {
                        using (DirectoryEntry root = new DirectoryEntry(FormatPath("RootDSE")))
                        {
                            object nc = root.Properties["defaultNamingContext"].Value;
                            if (nc == null && root.Properties["namingContexts"].Count > 0)
                                nc = root.Properties["namingContexts"][0];
                            dn = Convert.ToString(nc);
                        }
                    }
                    _baseDN = dn;
                }
                return _baseDN;
            }
        }

        /// <summary>
        /// True (and the timestamp renewed) when a value cached at timestamp is older than the
        /// cache time.
        /// </summary>
        public static bool isExpired(ref DateTime timestamp)
        {
            if (DateTime.Now - timestamp < CacheTime)
                return false;
            timestamp = DateTime.Now;
            return true;
        }

        public static List<DirectoryEntry> Find(string filter)
        {
            return Find(BaseDN, filter);
        }

        private static List<DirectoryEntry> Find(string baseDN, string filter)
        {
            List<DirectoryEntry> result = new List<DirectoryEntry>();
            // Not disposed: under Mono that disconnects the connection the found entries share.
            DirectorySearcher searcher = new DirectorySearcher(new DirectoryEntry(FormatPath(baseDN)), filter);
            searcher.SearchScope = SearchScope.Subtree;
            using (SearchResultCollection results = searcher.FindAll())
                foreach (SearchResult sr in results)
                    result.Add(sr.GetDirectoryEntry());
            return result;
        }

        private static DirectoryEntry FindOne(string filter)
        {
            List<DirectoryEntry> l = Find(filter);
            return l.Count > 0 ? l[0] : null;
        }

        private static string Escape(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? "")
            {
                if (c == '\\' || c == '*' || c == '(' || c == ')' || c == '\0')
                    sb.AppendFormat("\\{0:x2}", (int)c);
                else
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private static string Escape(Guid guid)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in guid.ToByteArray())
                sb.AppendFormat("\\{0:x2}", b);
            return sb.ToString();
        }

        private static string DN(DirectoryEntry de)
        {
            object dn = de.Properties["distinguishedName"].Value;
            return dn != null ? dn.ToString() : Regex.Replace(de.Path, @"^LDAP://([^/]+/)?", "", RegexOptions.IgnoreCase);
        }

        private static Guid GuidOf(DirectoryEntry de)
        {
            if (de == null)
                return Guid.Empty;
            object v = de.Properties["objectGUID"].Value;
            if (v is byte[] && ((byte[])v).Length == 16)
                return new Guid((byte[])v);
            Guid g;
            return v != null && Guid.TryParse(v.ToString(), out g) ? g : Guid.Empty;
        }

        /// <summary>
        /// The DN of this computer's object.
        /// </summary>
        public static string MyDistinguishedName
        {
            get
            {
                if (_myDN == null)
                {
                    DirectoryEntry de = FindOne(string.Format("(&(objectClass=computer)(cn={0}))", Escape(Environment.MachineName)));
                    if (de != null)
                        _myDN = DN(de);
                }
                return _myDN;
            }
        }

        private static DirectoryEntry GetService(string objectClass, string hostDN)
        {
            return FindOne(string.Format("(&(objectClass={0})({1}={2}))", objectClass, Constants.adHostAttribute, Escape(hostDN)));
        }

        public static DirectoryEntry GetArchiver(string hostDN)
        {
            return GetService(Constants.adArchiverObjectClass, hostDN);
        }

        public static string GetArchiverPath(string hostDN)
        {
            DirectoryEntry de = GetArchiver(hostDN);
            return de == null ? "" : de.Path;
        }

        public static DirectoryEntry GetMonitor(string hostDN)
        {
            return GetService(Constants.adMonitorServiceObjectClass, hostDN);
        }

        public static DirectoryEntry GetISService(string hostDN)
        {
            return GetService(Constants.adISServiceObjectClass, hostDN);
        }

        /// <summary>
        /// The anti-virus client of the host named serviceName, else the host's only one.
        /// </summary>
        public static DirectoryEntry GetAVService(string hostDN, string serviceName)
        {
            DirectoryEntry de = FindOne(string.Format("(&(objectClass={0})({1}={2})(cn={3}))", Constants.adAVClientObjectClass, Constants.adHostAttribute, Escape(hostDN), Escape(serviceName)));
            return de ?? GetService(Constants.adAVClientObjectClass, hostDN);
        }

        public static List<DirectoryEntry> AllArchivers
        {
            get { return Find("(objectClass=" + Constants.adArchiverObjectClass + ")"); }
        }

        public static List<DirectoryEntry> AllISServices
        {
            get { return Find("(objectClass=" + Constants.adISServiceObjectClass + ")"); }
        }

        public static List<DirectoryEntry> AllFSServices
        {
            get { return Find("(objectClass=" + Constants.adFSServiceObjectClass + ")"); }
        }

        public static List<DirectoryEntry> AllPstProcessors
        {
            get { return Find("(objectClass=" + Constants.adPstServiceObjectClass + ")"); }
        }

        /// <summary>
        /// The archivers listed on the object (RES-PPA-archiverList), else all archivers.
        /// </summary>
        public static List<DirectoryEntry> SelectedArchivers(string path)
        {
            List<DirectoryEntry> result = new List<DirectoryEntry>();
            PropertyValueCollection values;
            if (GetProperty(path, Constants.adArchiversAttribute, out values))
            {
                foreach (object dn in values)
                    result.Add(new DirectoryEntry(FormatPath(dn.ToString())));
            }
            return result.Count > 0 ? result : AllArchivers;
        }

        public static string GetAnyWebInterfacePath()
        {
            DirectoryEntry de = FindOne("(objectClass=" + Constants.adWebInterfaceObjectClass + ")");
            return de == null ? null : de.Path;
        }

        /// <summary>
        /// The values of an attribute, or null when the object or attribute is missing.
        /// </summary>
        public static PropertyValueCollection GetProperty(string path, string name)
        {
            try
            {
                DirectoryEntry de = new DirectoryEntry(FormatPath(path));
                PropertyValueCollection values = de.Properties[name];
                return values != null && values.Count > 0 ? values : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static bool GetProperty(string path, string name, out PropertyValueCollection values)
        {
            values = GetProperty(path, name);
            return values != null;
        }

        public static string GetPropertyString(string path, string name)
        {
            PropertyValueCollection values = GetProperty(path, name);
            return values == null ? "" : values[0].ToString();
        }

        public static int GetPropertyInt(string path, string name)
        {
            PropertyValueCollection values = GetProperty(path, name);
            int i;
            return values != null && int.TryParse(values[0].ToString(), out i) ? i : 0;
        }

        public static bool GetPropertyBytes(string path, string name, out byte[] data)
        {
            PropertyValueCollection values = GetProperty(path, name);
            data = values == null ? null : values[0] as byte[];
            if (data == null && values != null && values[0] is string)
                data = Encoding.UTF8.GetBytes((string)values[0]);
            return data != null;
        }

        /// <summary>
        /// The licence serial numbers stored on an archiver or agent object.
        /// </summary>
        public static List<string> GetAlbeNixSerialNumbers(string path)
        {
            List<string> result = new List<string>();
            PropertyValueCollection values = GetProperty(path, Constants.adLicenseKeyAttribute);
            if (values != null)
            {
                foreach (object v in values)
                    result.Add(v.ToString());
            }
            return result;
        }

        /// <summary>
        /// The DNS name (else the name) of a computer, of an Exchange server, or of the host
        /// (RES-PPA-hostDN) of an archiver object.
        /// </summary>
        public static bool GetComputerName(string dnOrPath, out string computerName)
        {
            computerName = "";
            if (string.IsNullOrEmpty(dnOrPath))
                return false;
            string host = GetPropertyString(dnOrPath, Constants.adHostAttribute);
            string path = host.Length > 0 ? host : dnOrPath;
            computerName = GetPropertyString(path, "dNSHostName");
            if (computerName.Length == 0)
            {
                Match m = Regex.Match(GetPropertyString(path, "networkAddress"), @"ncacn_ip_tcp:(.+)", RegexOptions.IgnoreCase);
                computerName = m.Success ? m.Groups[1].Value : GetPropertyString(path, "cn");
            }
            return computerName.Length > 0;
        }

        public static string GetComputerName(string dn)
        {
            string name;
            GetComputerName(dn, out name);
            return name;
        }

        public static string GetHostName(IPAddress address)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (Exception)
            {
                return address.ToString();
            }
        }

        public static Guid GetAdminGroupGUID(UserTypeEnum userType)
        {
            string group;
            switch (userType)
            {
                case UserTypeEnum.Auditor: group = Constants.adminGroupNameAuditors; break;
                case UserTypeEnum.ComplianceOfficer: group = Constants.adminGroupNameComplianceOfficers; break;
                case UserTypeEnum.Superuser: group = Constants.adminGroupNameAdministrators; break;
                default: group = Constants.adminGroupNameUsers; break;
            }
            return GuidOf(FindOne(string.Format("(&(objectClass=group)(cn={0}))", Escape(group))));
        }

        private static DirectoryEntry FindUser(string userName)
        {
            string account = userName.Substring(userName.IndexOf('\\') + 1);
            return FindOne(string.Format("(&(objectClass=user)(sAMAccountName={0}))", Escape(account)));
        }

        private static DirectoryEntry FindUser(Guid guid)
        {
            return FindOne(string.Format("(objectGUID={0})", Escape(guid)));
        }

        /// <summary>
        /// The GUID of a user given as DOMAIN\account or account.
        /// </summary>
        public static bool GetUserGUID(string userName, out Guid guid)
        {
            guid = GuidOf(FindUser(userName));
            return guid != Guid.Empty;
        }

        public static Guid GetUserGUID(string userName)
        {
            Guid guid;
            GetUserGUID(userName, out guid);
            return guid;
        }

        public static string GetUserName(Guid guid)
        {
            DirectoryEntry de = FindUser(guid);
            if (de == null)
                return "";
            string name = Convert.ToString(de.Properties["displayName"].Value);
            return name.Length > 0 ? name : Convert.ToString(de.Properties["cn"].Value);
        }

        public static bool GetManagerGUID(Guid userGuid, out Guid managerGuid)
        {
            managerGuid = Guid.Empty;
            DirectoryEntry de = FindUser(userGuid);
            object manager = de == null ? null : de.Properties["manager"].Value;
            if (manager != null)
                managerGuid = GuidOf(new DirectoryEntry(FormatPath(manager.ToString())));
            return managerGuid != Guid.Empty;
        }

        public static bool UserIsMemberOfGroup(string userName, string groupName)
        {
            DirectoryEntry user = FindUser(userName);
            DirectoryEntry group = FindOne(string.Format("(&(objectClass=group)(cn={0}))", Escape(groupName)));
            if (user == null || group == null)
                return false;
            string userDN = DN(user);
            foreach (object member in group.Properties["member"])
            {
                if (string.Equals(member.ToString(), userDN, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The mailbox part of an item URL (file://./backofficestorage/domain/MBX/nickname/...).
        /// </summary>
        public static string GetMailboxUrl(string url)
        {
            Match m = Regex.Match(url ?? "", @"^(.*?/MBX/[^/]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : url;
        }

        public static string GetConnectionUrl(string url)
        {
            return GetMailboxUrl(url);
        }

        public static string GetMailNickname(string url)
        {
            Match m = Regex.Match(url ?? "", @"/MBX/([^/]+)", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value : "";
        }

        /// <summary>
        /// The DN of the Exchange server holding the mailbox: its store (homeMDB) less the store,
        /// storage group and InformationStore parts.
        /// </summary>
        public static string GetMailboxServerDN(string mailNickname)
        {
            DirectoryEntry de = FindOne(string.Format("(&(objectClass=user)(mailNickname={0}))", Escape(mailNickname)));
            string store = de == null ? "" : Convert.ToString(de.Properties["homeMDB"].Value);
            Match m = Regex.Match(store, @"^(?:(?:[^,\\]|\\.)+,){3}(.+)$");
            return m.Success ? m.Groups[1].Value : "";
        }

        public static bool GetMailboxStorePaths(string serverDN, out List<string> storePaths)
        {
            storePaths = new List<string>();
            try
            {
                foreach (DirectoryEntry de in Find(serverDN, "(objectClass=msExchPrivateMDB)"))
                    storePaths.Add(DN(de));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The DNs of the mailboxes in a store.
        /// </summary>
        public static bool GetMailboxes(string storePath, out List<string> mailboxes)
        {
            mailboxes = new List<string>();
            try
            {
                foreach (DirectoryEntry de in Find(string.Format("(homeMDB={0})", Escape(storePath))))
                    mailboxes.Add(DN(de));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
