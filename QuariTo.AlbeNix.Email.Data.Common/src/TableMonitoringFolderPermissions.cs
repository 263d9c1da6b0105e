using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Who may view, create, edit, delete or own the items of a monitoring folder: an
    /// administrator (the "everyone" administrator stands for all of them) or an e-mail address.
    /// </summary>
    [Serializable]
    public class TableMonitoringFolderPermissions : BaseTable
    {
        private const string constTableName = "MonitoringFolderPermissions";

        [Serializable]
        public class MonitoringFolderPermission : TableAdminPermission.SimpleAdminPermission, IMonitoringFolderPermission
        {
            private IInstallation _installation;
            private IMonitoringFolder _folder;
            private int _id;
            private MonitoringFolderPermissionUserTypeEnum _userType;
            private object _user;

            public MonitoringFolderPermission(IInstallation installation, IMonitoringFolder folder, int id, MonitoringFolderPermissionUserTypeEnum userType, object user, bool view, bool create, bool edit, bool delete, bool owner)
                : base(view, create, edit, delete, owner)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _userType = userType;
                _user = user;
            }

            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public MonitoringFolderPermissionUserTypeEnum UserType { get { return _userType; } set { _userType = value; } }
            public IMonitoringFolder Folder { get { return _folder; } }
            /// <summary>An <see cref="IAdminUser"/>, or the e-mail address as a string.</summary>
            public object User { get { return _user; } }
            public bool NewRecord { get; set; }
            public bool ChangedRecord { get; set; }
            public bool DeleteRecord { get; set; }
        }

        public TableMonitoringFolderPermissions(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableMonitoringFolderPermissions(BaseTable bt) : base(bt, constTableName) { }
        public TableMonitoringFolderPermissions(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        public IMonitoringFolderPermission AddMonitoringPermission(IUser user, IMonitoringFolder folder, object permissionUser, bool view, bool create, bool edit, bool delete, bool owner)
        {
            Dictionary<string, object> row = ToRow(user, permissionUser, view, create, edit, delete, owner);
            row["InstallationId"] = CurrentInstallation.Id;
            row["MonitoringFolderId"] = folder.Id;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetMonitoringPermissionByID(id.Value);
        }

        public bool UpdateMonitoringPermission(IUser user, IMonitoringFolderPermission permission)
        {
            return UpdateRow(permission.Id, ToRow(user, permission.User, permission.View, permission.Create, permission.Edit, permission.Delete, permission.Owner));
        }

        public bool DeleteMonitoringPermission(IMonitoringFolderPermission permission)
        {
            return DeleteRow(permission.Id);
        }

        public IMonitoringFolderPermission GetMonitoringPermissionByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            return row == null ? null : ToObject(row, null);
        }

        public List<IMonitoringFolderPermission> GetMonitoringPermissionsByFolderID(int folderId)
        {
            List<IMonitoringFolderPermission> list = new List<IMonitoringFolderPermission>();
            IMonitoringFolder folder = new TableMonitoringFolder(this).GetMonitoringFolderByID(folderId);
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
                list.Add(ToObject(row, folder));
            return list;
        }

        public bool HasEveryoneMonitoringPermissions(int folderId)
        {
            using (TableAdminUser tau = new TableAdminUser(this))
            {
                IAdminUser everyone = tau.GetEveryoneAdminUser();
                if (everyone == null) return false;
                foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
                    if (IsAdminRow(row, everyone.Id)) return true;
            }
            return false;
        }

        public ISimpleAdminPermission GetMonitoringPermissionsByFolderIDAndUser(int folderId, IAdminUser user, bool allowIfNotFound)
        {
            return GetMonitoringPermissionsByFolderIDAndUser(folderId, user.Id, allowIfNotFound);
        }

        /// <summary>
        /// The administrator's own row wins; else the "everyone" row; else all rights or none, as
        /// allowIfNotFound says.
        /// </summary>
        public ISimpleAdminPermission GetMonitoringPermissionsByFolderIDAndUser(int folderId, int adminUserId, bool allowIfNotFound)
        {
            IAdminUser everyone;
            using (TableAdminUser tau = new TableAdminUser(this)) everyone = tau.GetEveryoneAdminUser();
            ISimpleAdminPermission found = null;
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
            {
                if (IsAdminRow(row, adminUserId)) return ToPermission(row);
                if (found == null && everyone != null && IsAdminRow(row, everyone.Id)) found = ToPermission(row);
            }
            return found ?? new TableAdminPermission.SimpleAdminPermission(allowIfNotFound);
        }

        public ISimpleAdminPermission GetMonitoringPermissionsByFolderIDAndUser(int folderId, int? adminUserId, bool allowIfNotFound)
        {
            return adminUserId.HasValue ? GetMonitoringPermissionsByFolderIDAndUser(folderId, adminUserId.Value, allowIfNotFound) : new TableAdminPermission.SimpleAdminPermission(allowIfNotFound);
        }

        /// <summary>
        /// A web manager user: global admins have all rights, local admins those of their admin
        /// user, normal users those of their addresses.
        /// </summary>
        public ISimpleAdminPermission GetMonitoringPermissionsByFolderIDAndUser(int folderId, IWebManagerUserPermissions user, bool allowIfNotFound)
        {
            if (user.Type == AdminUserPermissionsTypeEnum.GlobalAdmin) return new TableAdminPermission.SimpleAdminPermission(true);
            if (user.Type == AdminUserPermissionsTypeEnum.LocalAdmin) return GetMonitoringPermissionsByFolderIDAndUser(folderId, user.AdminUserId, allowIfNotFound);
            return GetMonitoringPermissionsByFolderIDAndUser(folderId, user.EmailAddresses, allowIfNotFound);
        }

        /// <summary>
        /// A normal user gets the rights of the first row that names one of its addresses.
        /// </summary>
        public ISimpleAdminPermission GetMonitoringPermissionsByFolderIDAndUser(int folderId, IRecipientList emailAddresses, bool allowIfNotFound)
        {
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
            {
                if ((MonitoringFolderPermissionUserTypeEnum)(short)row["UserType"] != MonitoringFolderPermissionUserTypeEnum.EmailAddress) continue;
                foreach (IEmailAddress address in emailAddresses)
                    if (String.Compare(address.Address, (string)row["Email"], true) == 0) return ToPermission(row);
            }
            return new TableAdminPermission.SimpleAdminPermission(allowIfNotFound);
        }

        private static bool IsAdminRow(Dictionary<string, object> row, int adminUserId)
        {
            return (MonitoringFolderPermissionUserTypeEnum)(short)row["UserType"] == MonitoringFolderPermissionUserTypeEnum.AdminUser
                && row["AdminUserId"] != null && (int)row["AdminUserId"] == adminUserId;
        }

        private static ISimpleAdminPermission ToPermission(Dictionary<string, object> row)
        {
            bool view, create, edit, delete, owner;
            if (!TableAdminPermission.SimpleAdminPermission.GetAdminPermission((string)row["Permission"], out view, out create, out edit, out delete, out owner))
                return new TableAdminPermission.SimpleAdminPermission(false);
            return new TableAdminPermission.SimpleAdminPermission(view, create, edit, delete, owner);
        }

        private Dictionary<string, object> ToRow(IUser user, object permissionUser, bool view, bool create, bool edit, bool delete, bool owner)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            IAdminUser admin = permissionUser as IAdminUser;
            row["UserType"] = (short)(admin != null ? MonitoringFolderPermissionUserTypeEnum.AdminUser : MonitoringFolderPermissionUserTypeEnum.EmailAddress);
            row["AdminUserId"] = admin != null ? (object)admin.Id : null;
            row["Email"] = admin != null ? null : Convert.ToString(permissionUser);
            row["Permission"] = TableAdminPermission.SimpleAdminPermission.CreateAdminPermission(view, create, edit, delete, owner);
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return row;
        }

        private IMonitoringFolderPermission ToObject(Dictionary<string, object> row, IMonitoringFolder folder)
        {
            if (folder == null) folder = new TableMonitoringFolder(this).GetMonitoringFolderByID((int)row["MonitoringFolderId"]);
            MonitoringFolderPermissionUserTypeEnum type = (MonitoringFolderPermissionUserTypeEnum)(short)row["UserType"];
            object user = (string)row["Email"];
            if (type == MonitoringFolderPermissionUserTypeEnum.AdminUser)
                using (TableAdminUser tau = new TableAdminUser(this)) user = tau.GetAdminUserByID((int)row["AdminUserId"]);
            ISimpleAdminPermission p = ToPermission(row);
            return new MonitoringFolderPermission(CurrentInstallation, folder, (int)row["MonitoringFolderPermissionId"], type, user, p.View, p.Create, p.Edit, p.Delete, p.Owner);
        }
    }
}
