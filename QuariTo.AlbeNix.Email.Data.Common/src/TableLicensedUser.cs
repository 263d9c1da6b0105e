using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;
using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// The users, groups and addresses that hold a licence of an installation. Only entries with
    /// a real address count against the licence (see UserLicensing in the engine).
    /// </summary>
    [Serializable]
    public class TableLicensedUser : BaseTable
    {
        private const string constTableName = "LicensedUser";

        [Serializable]
        public class LicensedUser : ILicensedUserEx
        {
            private IInstallation _installation;
            private int _id;
            private Guid _guid;
            private UserPathTypeEnum _pathType;
            private IUserModification _created;
            private IUserModification _lastModified;

            public LicensedUser(IInstallation installation, IAdminFolder folder, int id, UserTypeEnum type, string name, Guid guid, string emailAddress, string accountName,
                UserPathTypeEnum pathType, ILdapCredentials credentials, string path, UserOptionsEnum options, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                Folder = folder;
                _id = id;
                Type = type;
                Name = name;
                _guid = guid;
                EmailAddress = emailAddress;
                AccountName = accountName;
                _pathType = pathType;
                Credentials = credentials;
                Path = path;
                Options = options;
                _created = created;
                _lastModified = lastModified;
            }

            /// <summary>A new (unsaved) entry read from a directory object.</summary>
            public LicensedUser(IUser user, IInstallation installation, IAdminFolder folder, UserPathTypeEnum pathType, ILdapObject ldapObject)
                : this(installation, folder, -1, UserTypeEnum.User, null, Guid.Empty, null, null, pathType, ldapObject.Credentials, ldapObject.Path, UserOptionsEnum.None,
                       new UserModification(user), new UserModification(user))
            {
                NewRecord = true;
                DirectoryEntry entry = ldapObject.GetDirectoryEntry();
                try
                {
                    Name = ActiveDirectoryAccess.GetObjectName(entry);
                    Type = GetType(entry);
                    ActiveDirectoryAccess.TryGetObjectGuid(ldapObject, out _guid);
                    string mail;
                    if (ActiveDirectoryAccess.TryGetObjectMail(ldapObject, out mail)) EmailAddress = mail;
                    AccountName = ActiveDirectoryAccess.GetObjectAccountName(ldapObject, false);
                }
                catch (Exception) { Name = null; }
            }

            /// <summary>The entry type of a directory object (engine auto-licensing).</summary>
            public static UserTypeEnum GetType(DirectoryEntry entry)
            {
                string cls = ActiveDirectoryAccess.GetObjectClass(entry);
                return cls == "group" ? UserTypeEnum.Group : cls == "contact" ? UserTypeEnum.Contact : cls == "publicFolder" ? UserTypeEnum.PublicFolder : UserTypeEnum.User;
            }

            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public IAdminFolder Folder { get; set; }
            public UserTypeEnum Type { get; set; }
            public string Name { get; set; }
            public string TypeString { get { return Type.ToString(); } }
            public string PreWin2000Name { get { return AccountName; } }
            public string AccountName { get; set; }
            public Guid Guid { get { return _guid; } }
            public string EmailAddress { get; set; }
            public UserPathTypeEnum PathType { get { return _pathType; } }
            public ILdapCredentials Credentials { get; set; }
            public string Path { get; set; }
            public UserOptionsEnum Options { get; set; }
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }
            public string OrganizationalUnit
            {
                get
                {
                    int i = Path == null ? -1 : Path.IndexOf(",OU=", StringComparison.OrdinalIgnoreCase);
                    return i < 0 ? "" : Path.Substring(i + 1);
                }
            }
            public bool NewRecord { get; set; }
            public bool ChangedRecord { get; set; }
            public bool DeleteRecord { get; set; }

            /// <summary>An entry stands for a licensed mailbox when it carries a real address.</summary>
            public bool IsLicensedUser
            {
                get { return IsLicensedAddress(EmailAddress); }
            }

            public DirectoryEntry GetDirectoryEntry() { return GetLdapObject().GetDirectoryEntry(); }

            public ILdapObject GetLdapObject() { return new LdapObject(Path, Credentials); }

            public bool TryGetProxyAddresses(out IRecipientList proxyAddresses)
            {
                proxyAddresses = null;
                try { proxyAddresses = GetProxyAddresses(); return true; }
                catch (Exception) { return false; }
            }

            /// <summary>The SMTP proxy addresses of the directory object, the main address included.</summary>
            public IRecipientList GetProxyAddresses()
            {
                RecipientList list = new RecipientList();
                if (!String.IsNullOrEmpty(EmailAddress)) list.Add(new QuariTo.Common.EmailAddress(EmailAddress));
                if (PathType == UserPathTypeEnum.Manual || String.IsNullOrEmpty(Path)) return list;
                foreach (string proxy in ActiveDirectoryAccess.GetObjectProxyAddresses(GetLdapObject(), true))
                {
                    if (!proxy.StartsWith("smtp:", StringComparison.OrdinalIgnoreCase)) continue;
                    QuariTo.Common.EmailAddress a = new QuariTo.Common.EmailAddress(proxy.Substring(5));
                    if (!list.Exists(a)) list.Add(a);
                }
                return list;
            }

            public IRecipientList GetProxyAddressesSafe()
            {
                IRecipientList list;
                return TryGetProxyAddresses(out list) ? list : new RecipientList();
            }

            /// <summary>The members of a directory group (and of its sub-groups when recursive).</summary>
            public List<ILicensedUser> GetMembers(bool recursive)
            {
                List<ILicensedUser> members = new List<ILicensedUser>();
                AddMembers(GetLdapObject(), recursive, members, new List<string>());
                return members;
            }

            public List<ILicensedUser> GetMembersSafe(bool recursive)
            {
                try { return GetMembers(recursive); }
                catch (Exception) { return new List<ILicensedUser>(); }
            }

            private void AddMembers(ILdapObject group, bool recursive, List<ILicensedUser> members, List<string> seen)
            {
                DirectoryEntry entry = group.GetDirectoryEntry();
                foreach (object dn in entry.Properties["member"])
                {
                    if (seen.Contains(dn.ToString())) continue;
                    seen.Add(dn.ToString());
                    LdapObject child = new LdapObject(group, dn.ToString());
                    LicensedUser member = new LicensedUser(_lastModified == null ? null : _lastModified.User, _installation, Folder, PathType, child);
                    if (member.Type == UserTypeEnum.Group) { if (recursive) AddMembers(child, true, members, seen); }
                    else members.Add(member);
                }
            }
        }

        public class FindLicensedUser
        {
            private int _findId;

            public FindLicensedUser(ILicensedUser findUser) { _findId = findUser.Id; }
            public bool FindLicensedUserPredicate(ILicensedUser u) { return u.Id == _findId; }
        }

        public TableLicensedUser(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableLicensedUser(BaseTable bt) : base(bt, constTableName) { }
        public TableLicensedUser(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        /// <summary>
        /// An address counts for the licence when it is a real mailbox address: no wildcard, no
        /// postmaster "&lt;&gt;" and no LDAP query.
        /// </summary>
        public static bool IsLicensedAddress(string email)
        {
            return !String.IsNullOrEmpty(email) && email.Contains("@") && !email.Contains("*") && !email.Contains("?")
                && !email.Contains("<>") && !email.StartsWith("<LDAP://");
        }

        /// <summary>An entry added by the engine or a migration, in no admin folder.</summary>
        public ILicensedUser AddLicensedUser(IUser user, UserTypeEnum type, string name, Guid guid, string emailAddress, string accountName,
            UserPathTypeEnum pathType, ILdapCredentials credentials, string path, UserOptionsEnum options)
        {
            return AddLicensedUser(user, null, type, name, guid, emailAddress, accountName, pathType, credentials, path, options);
        }

        public ILicensedUser AddLicensedUser(IUser user, IAdminFolder folder, UserTypeEnum type, string name, Guid guid, string emailAddress, string accountName,
            UserPathTypeEnum pathType, ILdapCredentials credentials, string path, UserOptionsEnum options)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["InstallationId"] = CurrentInstallation.Id;
            row["FolderId"] = folder == null ? 0 : folder.Id;
            row["Type"] = (short)type;
            row["Name"] = name ?? "";
            row["Guid"] = guid.ToString();
            row["Email"] = emailAddress ?? "";
            row["AccountName"] = accountName ?? "";
            row["PathType"] = (short)pathType;
            row["Descriptor"] = credentials != null ? credentials.Descriptor : null;
            row["Path"] = path ?? "";
            row["Options"] = (short)options;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetLicensedUserByID(id.Value);
        }

        public bool UpdateLicensedUser(IUser user, ILicensedUser licensedUser)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderId"] = licensedUser.Folder.Id;
            row["Type"] = (short)licensedUser.Type;
            row["Name"] = licensedUser.Name ?? "";
            row["Email"] = licensedUser.EmailAddress ?? "";
            row["AccountName"] = licensedUser.AccountName ?? "";
            row["Descriptor"] = licensedUser.Credentials != null ? licensedUser.Credentials.Descriptor : null;
            row["Path"] = licensedUser.Path ?? "";
            row["Options"] = (short)licensedUser.Options;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return UpdateRow(licensedUser.Id, row);
        }

        /// <summary>Deletes the entry and its proxy addresses.</summary>
        public bool DeleteLicensedUser(ILicensedUser licensedUser)
        {
            using (TableLicensedUserProxy proxies = new TableLicensedUserProxy(this)) proxies.DeleteAllLicensedUserProxy(licensedUser);
            return DeleteRow(licensedUser.Id);
        }

        public ILicensedUser GetLicensedUserByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            return row == null ? null : ToObject(row);
        }

        public ILicensedUser GetLicensedUserByGuid(Guid guid)
        {
            return First("INSTALLATION_GUID", guid.ToString(), Encoding.ASCII);
        }

        public ILicensedUser GetLicensedUserByAccountName(string accountName)
        {
            return First("INSTALLATION_ACCOUNT", accountName, Encoding.Unicode);
        }

        public ILicensedUser GetLicensedUserByEmail(string emailAddress)
        {
            return GetLicensedUserByEmail(emailAddress, false);
        }

        /// <summary>
        /// The entry with this address (ignoring case); with checkProxies also the entry that holds
        /// it as a proxy address.
        /// </summary>
        public ILicensedUser GetLicensedUserByEmail(string emailAddress, bool checkProxies)
        {
            if (String.IsNullOrEmpty(emailAddress)) return null;
            ILicensedUser found = First("INSTALLATION_EMAIL", emailAddress, Encoding.Unicode);
            if (found == null)
                foreach (ILicensedUser lu in LicensedUsers)
                    if (String.Compare(lu.EmailAddress, emailAddress, true) == 0) return lu;
            if (found == null && checkProxies)
                using (TableLicensedUserProxy proxies = new TableLicensedUserProxy(this))
                {
                    ILicensedUserProxy proxy = proxies.GetLicensedUserProxyByEmail(emailAddress);
                    if (proxy != null) found = proxy.User;
                }
            return found;
        }

        public List<ILicensedUser> LicensedUsers
        {
            get
            {
                List<ILicensedUser> list = new List<ILicensedUser>();
                foreach (Dictionary<string, object> row in GetByIndex("INSTALLATION", CurrentInstallation.Id)) list.Add(ToObject(row));
                return list;
            }
        }

        /// <summary>Reads the installation's next batch of up to readMax users; false once a batch is empty.</summary>
        public bool ReadNext(int readMax, out List<ILicensedUser> rows)
        {
            rows = new List<ILicensedUser>();
            List<Dictionary<string, object>> rowsRead = null;
            if (ReadNext("INSTALLATION", CurrentInstallation.Id, readMax, out rowsRead))
                foreach (Dictionary<string, object> row in rowsRead) rows.Add(ToObject(row));
            return rows.Count > 0;
        }

        /// <summary>The number of entries that use a licence.</summary>
        public int LicensedUserCount
        {
            get
            {
                int count = 0;
                foreach (Dictionary<string, object> row in GetByIndex("INSTALLATION", CurrentInstallation.Id))
                    if (IsLicensedAddress((string)row["Email"])) count++;
                return count;
            }
        }

        /// <summary>The entries by their pre-Windows 2000 account name, upper case.</summary>
        public Dictionary<string, ILicensedUser> DomainNameTranslationList
        {
            get
            {
                Dictionary<string, ILicensedUser> list = new Dictionary<string, ILicensedUser>();
                foreach (ILicensedUser lu in LicensedUsers)
                    if (!String.IsNullOrEmpty(lu.AccountName) && !list.ContainsKey(lu.AccountName.ToUpperInvariant())) list.Add(lu.AccountName.ToUpperInvariant(), lu);
                return list;
            }
        }

        private ILicensedUser First(string index, string value, Encoding encoding)
        {
            if (String.IsNullOrEmpty(value)) return null;
            List<DBIndexValueDefinition> idx = new List<DBIndexValueDefinition>();
            idx.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
            idx.Add(new DBIndexValueDefinition(typeof(string), value, encoding));
            List<Dictionary<string, object>> rows = GetByIndex(index, idx);
            return rows.Count == 0 ? null : ToObject(rows[0]);
        }

        private ILicensedUser ToObject(Dictionary<string, object> row)
        {
            string descriptor = (string)row["Descriptor"];
            return new LicensedUser(CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]), (int)row["LicensedUserId"],
                (UserTypeEnum)(short)row["Type"], (string)row["Name"], new Guid((string)row["Guid"]), (string)row["Email"], (string)row["AccountName"],
                (UserPathTypeEnum)(short)row["PathType"], String.IsNullOrEmpty(descriptor) ? null : LdapCredentials.GetCredentials(descriptor),
                (string)row["Path"], (UserOptionsEnum)(short)row["Options"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]), new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
    }
}
