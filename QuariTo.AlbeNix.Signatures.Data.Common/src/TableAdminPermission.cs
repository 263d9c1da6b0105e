/*
 * Stores folder-level admin permissions in the AdminPermissions table and turns its rows back into
 * objects. Each row links an admin user and an admin folder. It holds the five flags (view,
 * create, edit, delete, owner) as one encrypted string, which
 * SimpleAdminPermission.CreateAdminPermission builds and GetAdminPermission reads back. Writes go
 * through BaseTable's AddRow, UpdateRow and DeleteRow. Reads go through GetByID, GetByIndex or
 * Rows and then ToObject, which decodes the flags and loads the linked folder and user. A row
 * whose flag string decodes to fewer than 15 characters yields null instead of an object.
 */
using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    [Serializable()]
    public class TableAdminPermission : BaseTable
    {
        /// <summary>
        /// The table name is passed to every base constructor and also appears in the error text
        /// raised by AddAdminPermission.
        /// </summary>
        private const string constTableName = "AdminPermissions";

        public TableAdminPermission(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableAdminPermission(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        public TableAdminPermission(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        /// <summary>
        /// Inserts a row for the given folder and admin user, stamping the created and
        /// last-modified fields with the acting user's name and the local time, then reads the row
        /// back by its new id. The two DateTime.Now calls are separate, so CDate and LMDate can
        /// differ slightly. The result is null if the stored flag string fails to decode on the way
        /// back.
        /// </summary>
        public IAdminPermission AddAdminPermission(IUser user, IAdminFolder folder, IAdminUser adminUser, bool view, bool create, bool edit, bool delete, bool owner)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values["AdminUserId"] = adminUser.Id;
            values["AdminFolderId"] = folder.Id;
            values["Permission"] = SimpleAdminPermission.CreateAdminPermission(view, create, edit, delete, owner);
            values["CDate"] = DateTime.Now;
            values["CUser"] = user.Name;
            values["LMDate"] = DateTime.Now;
            values["LMUser"] = user.Name;

            int? id = this.AddRow(values);

            // A null id from AddRow means no row was produced, so a failed insert surfaces as a
            // DataAccessException rather than as a null result.
            if (id == null)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }

            return GetAdminPermissionsByID((int)id);
        }

        /// <summary>
        /// The row is removed by the permission's Id alone; the result is whatever
        /// BaseTable.DeleteRow reports.
        /// </summary>
        public bool DeleteAdminPermission(IAdminPermission permission)
        {
            return this.DeleteRow(permission.Id);
        }

        /// <summary>
        /// Rewrites only the permission flags and the last-modified stamp. The folder and user of
        /// the row never change here.
        /// </summary>
        public bool UpdateAdminPermission(IUser user, IAdminPermission permission)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            // The flag string is rebuilt from scratch, so its random prefix is new on every update
            // even when no flag changed.
            values["Permission"] = SimpleAdminPermission.CreateAdminPermission(permission.View, permission.Create, permission.Edit, permission.Delete, permission.Owner);
            values["LMDate"] = DateTime.Now;
            values["LMUser"] = user.Name;

            return this.UpdateRow(permission.Id, values);
        }

        /// <summary>
        /// Returns null when no row has this id. A row whose flags cannot be decoded also gives
        /// null, through ToObject.
        /// </summary>
        public IAdminPermission GetAdminPermissionsByID(int id)
        {
            Dictionary<string, object> values = this.GetByID(id);

            if (values != null)
            {
                return ToObject(values);
            }

            return null;
        }

        /// <summary>
        /// Reads every row under the FOLDER index for this folder. Unlike AdminPermissions, null
        /// results from ToObject are added as they are, so the list can hold null entries.
        /// </summary>
        public List<IAdminPermission> GetAdminPermissionsByFolderID(int folderId)
        {
            List<IAdminPermission> permissions = new List<IAdminPermission>();
            List<Dictionary<string, object>> values = this.GetByIndex("FOLDER", folderId);

            foreach (Dictionary<string, object> row in values)
            {
                permissions.Add(ToObject(row));
            }

            return permissions;
        }

        /// <summary>
        /// Resolves one user's rights on a folder. Among the folder's rows, the first whose user
        /// has an empty name serves as a default. A row whose user Id equals adminUserId replaces
        /// whatever was found, and because the loop keeps going, the last such row wins. Example:
        /// for rows A (user name empty) then B (user Id 7), adminUserId 7 gives B and adminUserId 9
        /// gives A.
        /// </summary>
        public ISimpleAdminPermission GetAdminPermissionsByFolderIDAndAdminUserId(int folderId, int adminUserId, AdminPermissionOptionsEnum options)
        {
            ISimpleAdminPermission simpleAdminPermission = null;
            List<Dictionary<string, object>> values = this.GetByIndex("FOLDER", folderId);

            foreach (Dictionary<string, object> row in values)
            {
                IAdminPermission ap = ToObject(row);

                if (ap == null)
                {
                    continue;
                }

                // This branch only fills an empty slot, so a default never overrides a user match
                // found earlier.
                if (simpleAdminPermission == null && (ap.User != null) && String.IsNullOrEmpty(ap.User.Name))
                {
                    simpleAdminPermission = ap;
                    continue;
                }

                if ((ap.User != null) && (ap.User.Id == adminUserId))
                {
                    simpleAdminPermission = ap;
                    continue;
                }
            }

            // With neither a default nor a match, AllowIfNotFound grants all five flags and
            // DenyIfNotFound grants none. Any other option value leaves the result null.
            if (simpleAdminPermission == null)
            {
                switch (options)
                {
                    case AdminPermissionOptionsEnum.AllowIfNotFound:
                        simpleAdminPermission = new SimpleAdminPermission(true);
                        break;
                    case AdminPermissionOptionsEnum.DenyIfNotFound:
                        simpleAdminPermission = new SimpleAdminPermission(false);
                        break;
                }
            }

            return simpleAdminPermission;
        }

        /// <summary>
        /// Decodes every row of the table on each access into a new list, skipping rows whose flags
        /// cannot be decoded.
        /// </summary>
        public List<IAdminPermission> AdminPermissions
        {
            get
            {
                List<IAdminPermission> permissions = new List<IAdminPermission>();
                IAdminPermission adminPermission;

                foreach (Dictionary<string, object> row in this.Rows)
                {
                    adminPermission = ToObject(row);
                    
                    if (adminPermission != null)
                    {
                        permissions.Add(adminPermission);
                    }
                }

                return permissions;
            }
        }

        /// <summary>
        /// Decodes the Permission column first; only on success are the folder and user looked up
        /// by their ids. Each lookup goes through a new table object built from this one, so every
        /// converted row costs two further lookups. The casts expect the columns as string and int,
        /// and other types throw.
        /// </summary>
        private IAdminPermission ToObject(Dictionary<string, object> row)
        {
            bool view = false;
            bool create = false;
            bool edit = false;
            bool delete = false;
            bool owner = false;

            if (SimpleAdminPermission.GetAdminPermission((string)row["Permission"], out view, out create, out edit, out delete, out owner))
            {
                return new AdminPermission(
                    this.CurrentInstallation,
                    new TableAdminFolder(this).GetAdminFolderByID((int)row["AdminFolderId"]),
                    new TableAdminUser(this).GetAdminUserByID((int)row["AdminUserId"]),
                    (int)row["AdminPermissionId"],
                    view,
                    create,
                    edit,
                    delete,
                    owner);
            }

            return null;
        }

        #region Nested type: AdminPermission

        /// <summary>
        /// Holds a stored permission row with its resolved folder and user. Id and the links are
        /// read-only, while the five flags can be changed in memory and saved with
        /// UpdateAdminPermission.
        /// </summary>
        [Serializable()]
        public class AdminPermission : IAdminPermission, ISimpleAdminPermission, ITableRecord
        {
            private IAdminFolder _folder;
            private int _id;
            private IInstallation _installation;
            private IAdminUser _user;
            private bool _view;
            private bool _create;
            private bool _edit;
            private bool _delete;
            private bool _owner;
            /// <summary>
            /// These record-state flags serve ITableRecord. The constructor leaves them false, and
            /// this class never sets them itself.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            public AdminPermission(IInstallation installation, IAdminFolder folder, IAdminUser user, int id, bool view, bool create, bool edit, bool delete, bool owner)
            {
                _installation = installation;
                _folder = folder;
                _user = user;
                _id = id;
                _view = view;
                _create = create;
                _edit = edit;
                _delete = delete;
                _owner = owner;
            }

            #region IAdminPermission Members

            public IInstallation Installation
            {
                get
                {
                    return _installation;
                }
            }

            public IAdminFolder Folder
            {
                get
                {
                    return _folder;
                }
            }

            public IAdminUser User
            {
                get
                {
                    return _user;
                }
            }

            #endregion

            #region ISimpleAdminPermission Members

            public int Id
            {
                get
                {
                    return _id;
                }
            }

            public bool View
            {
                get
                {
                    return _view;
                }
                set
                {
                    _view = value;
                }
            }

            public bool Create
            {
                get
                {
                    return _create;
                }
                set
                {
                    _create = value;
                }
            }

            public bool Edit
            {
                get
                {
                    return _edit;
                }
                set
                {
                    _edit = value;
                }
            }

            public bool Delete
            {
                get
                {
                    return _delete;
                }
                set
                {
                    _delete = value;
                }
            }

            public bool Owner
            {
                get
                {
                    return _owner;
                }
                set
                {
                    _owner = value;
                }
            }
            #endregion

            #region ITableRecord Members

            public bool NewRecord
            {
                get
                {
                    return _newRecord;
                }
                set
                {
                    _newRecord = value;
                }
            }

            public bool ChangedRecord
            {
                get
                {
                    return _changedRecord;
                }
                set
                {
                    _changedRecord = value;
                }
            }

            public bool DeleteRecord
            {
                get
                {
                    return _deleteRecord;
                }
                set
                {
                    _deleteRecord = value;
                }
            }

            #endregion
        }
        #endregion

        #region Nested type: SimpleAdminPermission

        /// <summary>
        /// Holds a bare set of the five flags with no row behind it. It supplies the fallback
        /// results of the folder-and-user lookup and hosts the encode and decode helpers.
        /// </summary>
        [Serializable()]
        public class SimpleAdminPermission : ISimpleAdminPermission
        {
            private bool _view;
            private bool _create;
            private bool _edit;
            private bool _delete;
            private bool _owner;

            /// <summary>
            /// A single switch sets all five flags alike; the lookup uses true for
            /// allow-if-not-found and false for deny.
            /// </summary>
            public SimpleAdminPermission(bool allowAll)
            {
                _view = allowAll;
                _create = allowAll;
                _edit = allowAll;
                _delete = allowAll;
                _owner = allowAll;
            }

            public SimpleAdminPermission(bool view, bool create, bool edit, bool delete, bool owner)
            {
                _view = view;
                _create = create;
                _edit = edit;
                _delete = delete;
                _owner = owner;
            }

            #region ISimpleAdminPermission Members

            public bool View
            {
                get
                {
                    return _view;
                }
                set
                {
                    _view = value;
                }
            }

            public bool Create
            {
                get
                {
                    return _create;
                }
                set
                {
                    _create = value;
                }
            }

            public bool Edit
            {
                get
                {
                    return _edit;
                }
                set
                {
                    _edit = value;
                }
            }

            public bool Delete
            {
                get
                {
                    return _delete;
                }
                set
                {
                    _delete = value;
                }
            }

            public bool Owner
            {
                get
                {
                    return _owner;
                }
                set
                {
                    _owner = value;
                }
            }
            #endregion

            /// <summary>
            /// Builds the plain string from a prefix from RandomString(10), the five flags as '1'
            /// or '0' in the order view, create, edit, delete, owner, and a fixed tail of five
            /// '1's, then encrypts it. Example: with view and edit only, the ten random characters
            /// are followed by 10100 and then 11111.
            /// </summary>
            public static string CreateAdminPermission(bool view, bool create, bool edit, bool delete, bool owner)
            {
                string rand = StringUtils.RandomString(10);
                rand += view ? "1" : "0";
                rand += create ? "1" : "0";
                rand += edit ? "1" : "0";
                rand += delete ? "1" : "0";
                rand += owner ? "1" : "0";
                rand += "11111";

                return Encryption.EncryptString(rand);
            }

            /// <summary>
            /// Reverses CreateAdminPermission: it decrypts, then reads the flags at indexes 10
            /// through 14, so the prefix must stay ten characters long. Any character other than
            /// '1' reads as false, and the trailing five characters are not checked.
            /// </summary>
            public static bool GetAdminPermission(string permission, out bool view, out bool create, out bool edit, out bool delete, out bool owner)
            {
                view = false;
                create = false;
                edit = false;
                delete = false;
                owner = false;

                permission = Encryption.DecryptString(permission);

                // A decrypted string shorter than 15 characters cannot hold all five flags. The
                // method then returns false with every flag still false, and ToObject turns that
                // into null.
                if (permission.Length < 15)
                {
                    return false;
                }

                view = permission.Substring(10, 1).Equals("1");
                create = permission.Substring(11, 1).Equals("1");
                edit = permission.Substring(12, 1).Equals("1");
                delete = permission.Substring(13, 1).Equals("1");
                owner = permission.Substring(14, 1).Equals("1");

                return true;
            }
        }
        #endregion
    }
}
