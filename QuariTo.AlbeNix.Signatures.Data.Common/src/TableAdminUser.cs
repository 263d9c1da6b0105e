using System;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    /// <summary>
    /// Admin console users of an installation. Each row keeps the name and the administrator flag
    /// in one encrypted descriptor; the entry with an empty name stands for Everyone.
    /// </summary>
    [Serializable]
    public class TableAdminUser : BaseTable
    {
        [Serializable]
        public class AdminUser : IAdminUser
        {
            private IInstallation _installation;
            private int _id;
            private string _name;
            private bool _isAdministrator;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            public AdminUser(IInstallation installation, int id, string name, bool isAdministrator)
            {
                _installation = installation;
                _id = id;
                _name = name;
                _isAdministrator = isAdministrator;
            }

            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public string Name { get { return _name; } }
            public int Hash { get { return StringUtils.GetHashCode32(_name.ToLower()); } }
            public bool IsAdministrator { get { return _isAdministrator; } set { _isAdministrator = value; } }
            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
        }

        private const string constTableName = "AdminUser";
        private const string constAdminMarker = "%ADMIN%";

        public TableAdminUser(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableAdminUser(BaseTable bt) : base(bt, constTableName) { }
        public TableAdminUser(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public IAdminUser AddUser(IUser user, string name, bool isAdministrator)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["InstallationId"] = CurrentInstallation.Id;
            row["Descriptor"] = CreateDescriptor(name, isAdministrator);
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetAdminUserByID(id.Value);
        }

        public IAdminUser GetAdminUserByID(int id)
        {
            foreach (IAdminUser adminUser in Users)
                if (adminUser.Id == id)
                    return adminUser;
            return null;
        }

        public IAdminUser GetAdminUserByName(string name)
        {
            foreach (IAdminUser adminUser in Users)
                if (String.Compare(adminUser.Name, name, true) == 0)
                    return adminUser;
            return null;
        }

        /// <summary>
        /// The Everyone entry, created on first use.
        /// </summary>
        public IAdminUser GetEveryoneAdminUser()
        {
            IAdminUser everyone = GetAdminUserByName(String.Empty);
            return everyone ?? AddUser(new User("AlbeNix"), String.Empty, false);
        }

        /// <summary>
        /// True when no user other than Everyone is listed.
        /// </summary>
        public bool UserlistIsEmpty()
        {
            foreach (IAdminUser adminUser in Users)
                if (!String.IsNullOrEmpty(adminUser.Name))
                    return false;
            return true;
        }

        public List<IAdminUser> Users
        {
            get
            {
                List<IAdminUser> users = new List<IAdminUser>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((int)row["InstallationId"] != CurrentInstallation.Id)
                        continue;
                    string descriptor = Encryption.DecryptString((string)row["Descriptor"]);
                    if (descriptor.Length < 100)
                        continue;
                    users.Add(new AdminUser(CurrentInstallation, (int)row["AdminUserId"], descriptor.Substring(0, 100).Trim(),
                        descriptor.IndexOf(constAdminMarker, 100) != -1));
                }
                return users;
            }
        }

        // The name padded to 100 characters, then the administrator marker, padded to 120.
        private static string CreateDescriptor(string name, bool isAdministrator)
        {
            string descriptor = name.PadRight(100) + (isAdministrator ? constAdminMarker : "");
            return Encryption.EncryptString(descriptor.PadRight(120));
        }
    }
}
