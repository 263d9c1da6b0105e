/*
 * Reads and writes admin folder rows through the BaseTable helpers AddRow, UpdateRow, DeleteRow,
 * GetByID and the Rows dictionaries, and turns each row into the nested AdminFolder object.
 * Folders form a tree through ParentAdminFolderId, and every mapped folder carries its whole
 * ancestor chain, built by calling GetAdminFolderByID once per level. List queries walk
 * AdminFolders, which holds only rows whose InstallationId equals CurrentInstallation.Id.
 * AddAdminFolder can also give the Everyone admin user a permission on the new folder through
 * TableAdminPermission and TableAdminUser opened from this table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Data.OleDb;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    [Serializable]
    public class TableAdminFolder : BaseTable
    {
        #region members
        /// <summary>
        /// Table name handed to BaseTable by every constructor.
        /// </summary>
        private const string constTableName = "AdminFolder";
        #endregion

        #region constructors
        public TableAdminFolder(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }
        public TableAdminFolder(BaseTable bt)
            : base(bt, constTableName)
        {
        }
        public TableAdminFolder(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }
        #endregion

        #region methods
        /// <summary>
        /// Stores a new folder and returns it as read back from the table. Both stamp pairs take
        /// the caller's name and DateTime.Now; the time is read twice, so CDate and LMDate can
        /// differ by a few ticks.
        /// </summary>
        public IAdminFolder AddAdminFolder(IUser user, IAdminFolder parent, string component, string name, string description, bool createSubFolder, bool createEveryonePermissions)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values["InstallationId"] = CurrentInstallation.Id;
            // ParentAdminFolderId is set only for a child folder; the readers treat a null value
            // there as a top-level folder.
            if (parent != null)
            {
                values["ParentAdminFolderId"] = parent.Id;
            }
            values["Component"] = component;
            values["Name"] = name;
            values["Description"] = description;
            values["CreateSubFolder"] = createSubFolder;
            values["CDate"] = DateTime.Now;
            values["CUser"] = user.Name;
            values["LMDate"] = DateTime.Now;
            values["LMUser"] = user.Name;
            // AddRow gives the new key, or null when no row was made; a null key becomes a
            // DataAccessException naming the table.
            int? insertId = AddRow(values);
            if (!insertId.HasValue)
            {
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
            }
            // Reading the row back builds the same object the other queries return, including its
            // parent chain.
            IAdminFolder newAdminFolder = GetAdminFolderByID(insertId.Value);
            // The folder row is already stored at this point, so an exception while adding the
            // permission leaves the folder in place without it. The using blocks dispose both
            // helper tables, and the user table is opened from the permission table.
            if (createEveryonePermissions)
            {
                using (TableAdminPermission tableAdminPermission = new TableAdminPermission(this))
                {
                    using (TableAdminUser tableAdminUser = new TableAdminUser(tableAdminPermission))
                    {
                        IAdminUser everyoneAdminUser = tableAdminUser.GetEveryoneAdminUser();
                        tableAdminPermission.AddAdminPermission(user, newAdminFolder, everyoneAdminUser, true, true, true, true, true);
                    }
                }
            }
            return newAdminFolder;
        }
        /// <summary>
        /// Deletes only this folder's row; child folders and permissions are not touched here, and
        /// HasChildAdminFolder is the separate check for children.
        /// </summary>
        public bool DeleteAdminFolder(IAdminFolder folder)
        {
            return DeleteRow(folder.Id);
        }
        /// <summary>
        /// Writes only Name, Description and the last-modified stamp; parent, component and
        /// CreateSubFolder keep their stored values. The object passed in keeps its old
        /// LastModified until it is read again.
        /// </summary>
        public bool UpdateAdminFolder(IUser user, IAdminFolder folder)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            values["Name"] = folder.Name;
            values["Description"] = folder.Description;
            values["LMDate"] = DateTime.Now;
            values["LMUser"] = user.Name;
            return UpdateRow(folder.Id, values);
        }
        /// <summary>
        /// Scans raw rows instead of AdminFolders, so no folder objects or parent chains are built.
        /// A row counts when it belongs to the current installation and its parent id is not null
        /// and equals folder.Id. The id columns must hold boxed ints for the casts to succeed.
        /// </summary>
        public bool HasChildAdminFolder(IAdminFolder folder)
        {
            foreach (Dictionary<string, object> recordValues in Rows)
            {
                if ((int)recordValues["InstallationId"] == CurrentInstallation.Id && recordValues["ParentAdminFolderId"] != null && (int)recordValues["ParentAdminFolderId"] == folder.Id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// A case-insensitive name check among siblings only. A null parent means the top-level
        /// folders; otherwise the check covers folders whose parent has the same Id. With a null
        /// parent, "sales" matches a top-level "Sales" but not one inside another folder.
        /// </summary>
        public bool AdminFolderExists(IAdminFolder parentFolder, string name)
        {
            foreach (IAdminFolder checkFolder in AdminFolders)
            {
                if ((parentFolder == null && checkFolder.Parent == null) ||
                    (parentFolder != null && checkFolder.Parent != null && parentFolder.Id == checkFolder.Parent.Id))
                {
                    if (string.Compare(checkFolder.Name, name, true) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Returns null when GetByID finds no row. The parent is built by calling this method again
        /// with the parent id, so a folder with two ancestors costs three GetByID calls, and the
        /// parent links must not form a loop.
        /// </summary>
        public IAdminFolder GetAdminFolderByID(int id)
        {
            Dictionary<string, object> values = GetByID(id);
            if (values != null)
            {
                return new AdminFolder(CurrentInstallation, 
                    (values["ParentAdminFolderId"] != null) ? GetAdminFolderByID((int)values["ParentAdminFolderId"]) : null,
                    (int)values["AdminFolderId"], (string)values["Name"], (string)values["Description"], (string)values["Component"], (bool)values["CreateSubFolder"],
                    new UserModification(new User((string)values["CUser"]), (DateTime)values["CDate"]),
                    new UserModification(new User((string)values["LMUser"]), (DateTime)values["LMDate"]));
            }
            return null;
        }
        /// <summary>
        /// Returns the direct children of folder id in row order; a top-level folder has no parent
        /// and so never appears. Unless includeHidden is true, names starting with "%" are left
        /// out.
        /// </summary>
        public List<IAdminFolder> GetAdminFolderByParentId(int id, bool includeHidden)
        {
            List<IAdminFolder> returnValues = new List<IAdminFolder>();
            foreach (IAdminFolder folder in AdminFolders)
            {
                if (folder.Parent != null && folder.Parent.Id == id)
                {
                    if (includeHidden || (!includeHidden && !folder.Name.StartsWith("%")))
                    {
                        returnValues.Add(folder);
                    }
                }
            }
            return returnValues;
        }
        /// <summary>
        /// With a parent, only its direct children are searched. With a null parent, folders at
        /// every level are searched, unlike AdminFolderExists, and the first case-insensitive match
        /// in row order is returned.
        /// </summary>
        public IAdminFolder GetAdminFolderByName(IAdminFolder parentFolder, string name)
        {
            foreach (IAdminFolder folder in AdminFolders)
            {
                if (parentFolder == null || (folder.Parent != null && parentFolder.Id == folder.Parent.Id))
                {
                    if (string.Compare(folder.Name, name, true) == 0)
                    {
                        return folder;
                    }
                }
            }
            return null;
        }
        #endregion

        #region properties
        /// <summary>
        /// Builds a fresh list of new objects on every read, mapping each row of the current
        /// installation with its full parent chain, so a loop should read it once. Changes made to
        /// these objects are not saved until UpdateAdminFolder.
        /// </summary>
        public List<IAdminFolder> AdminFolders
        {
            get
            {
                List<IAdminFolder> returnValue = new List<IAdminFolder>();
                foreach (Dictionary<string, object> values in Rows)
                {
                    if ((int)values["InstallationId"] == CurrentInstallation.Id)
                    {
                        returnValue.Add(ToObject(values));
                    }
                }
                return returnValue;
            }
        }
        #endregion

        #region object mapping
        /// <summary>
        /// Same mapping as GetAdminFolderByID: a null ParentAdminFolderId means a top-level folder.
        /// Every other column is cast directly, so it must hold exactly the int, string, bool or
        /// DateTime it is cast to.
        /// </summary>
        private IAdminFolder ToObject(Dictionary<string, object> row)
        {
            return new AdminFolder(CurrentInstallation, 
                (row["ParentAdminFolderId"] != null) ? GetAdminFolderByID((int)row["ParentAdminFolderId"]) : null, 
                (int)row["AdminFolderId"], (string)row["Name"], (string)row["Description"], 
                (string)row["Component"], (bool)row["CreateSubFolder"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
        #endregion
        #region object
        /// <summary>
        /// A plain holder built by this table's mapping code; only Name and Description can be
        /// changed. NewRecord, ChangedRecord and DeleteRecord start false and nothing in this table
        /// sets them; changing Name does not set ChangedRecord either.
        /// </summary>
        public class AdminFolder : IAdminFolder
        {
            #region members
            private IInstallation _installation;
            private int _id;
            private IAdminFolder _parent;
            private string _name;
            private string _description;
            private string _componentName;
            private bool _createSubFolder;
            private IUserModification _created;
            private IUserModification _lastModified;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            #endregion

            #region constructors
            public AdminFolder(IInstallation installation, IAdminFolder parent, int id, string name, string description, string componentName,
                bool createSubFolder, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _parent = parent;
                _id = id;
                _name = name;
                _description = description;
                _componentName = componentName;
                _createSubFolder = createSubFolder;
                _created = created;
                _lastModified = lastModified;
            }
            #endregion

            #region readonly properties
            public IInstallation Installation
            {
                get
                {
                    return _installation;
                }
            }
            public IAdminFolder Parent
            {
                get
                {
                    return _parent;
                }
            }
            public int Id
            {
                get
                {
                    return _id;
                }
            }
            public string ComponentName
            {
                get
                {
                    return _componentName;
                }
            }
            public bool CreateSubFolder
            {
                get
                {
                    return _createSubFolder;
                }
            }
            public IUserModification Created
            {
                get
                {
                    return _created;
                }
            }
            public IUserModification LastModified
            {
                get
                {
                    return _lastModified;
                }
            }
            #endregion

            #region properties
            public string Name
            {
                get
                {
                    return _name;
                }
                set
                {
                    _name = value;
                }
            }
            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    _description = value;
                }
            }
            #endregion

            #region ITableRecord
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
    }
}
