/*
 * Maps folder records between the base table's dictionary rows, AdminFolder objects and XML,
 * scoped to the current installation. ToObject and GetAdminFolderByID turn a row into an object
 * and rebuild its Parent by looking up the parent id again, so each object carries its whole
 * ancestor chain. The list, lookup and existence methods work either from the AdminFolders list or
 * directly from the raw Rows. Add, update and delete write column dictionaries through the base
 * table's row methods, and adding can also grant the Everyone admin user a permission on the new
 * folder. The XML methods read a wrapper of records through DeserializeItems, apply one operation
 * per record, and write each resulting record inside a Result element using a single lazily
 * created serializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Table accessor for the "AdminFolder" table. Every query here keeps only rows whose
    /// InstallationId equals CurrentInstallation.Id, except the single-row lookup by id.
    /// </summary>
    [Serializable()]
    public class TableAdminFolder : BaseTable, IXmlDataTableSerializable
    {
        #region TableName

        private const string constTableName = "AdminFolder";

        #endregion

        #region Public Serialization Objects

        /// <summary>
        /// One folder record. Only Name and Description have setters, and they are the only fields
        /// UpdateAdminFolder writes back. Installation, Parent, Created and LastModified are object
        /// references that the table resolves from stored ids and user/date columns.
        /// </summary>
        [Serializable()]
        public class AdminFolder : IAdminFolder, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            #region Private Members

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

            #region Constructors

            /// <summary>
            /// Parameterless constructor for XmlSerializer, which requires one for IXmlSerializable
            /// types. Id -1 and null references mark a record whose fields ReadXml has not filled
            /// yet.
            /// </summary>
            public AdminFolder()
                : this(null, null, -1, "", "", "", false, null, null)
            {
            }

            public AdminFolder(IInstallation installation, IAdminFolder parent, int id, string name, string description,
                string componentName, bool createSubFolder, IUserModification created, IUserModification lastModified)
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

            #region IAdminFolder Members

            public IInstallation Installation
            {
                get { return _installation; }
            }

            public IAdminFolder Parent
            {
                get { return _parent; }
            }

            public int Id
            {
                get { return _id; }
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public string ComponentName
            {
                get { return _componentName; }
            }

            public bool CreateSubFolder
            {
                get { return _createSubFolder; }
            }

            public IUserModification Created
            {
                get { return _created; }
            }

            public IUserModification LastModified
            {
                get { return _lastModified; }
            }

            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }

            #endregion

            #region IXmlSerializable Members

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads one record element into this object. With a null table, InstallationId and
            /// ParentId are consumed but ignored, so Installation and Parent keep their constructed
            /// values (null for the parameterless constructor). With a table, both are resolved
            /// into live objects through database lookups.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    // Child elements are handled one at a time in any order until the reader
                    // reaches the record's end tag, which is consumed after the loop.
                    using (XmlChunkReader xmlReader = new XmlChunkReader(reader))
                    {
                        while (xmlReader.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xmlReader.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                    {
                                        // The installation table is opened with the same Computer
                                        // and Pipe as the calling table and is disposed right
                                        // after the single lookup.
                                        using (TableInstallation tableInstallation =
                                            new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = tableInstallation.GetInstallationByID(
                                                XmlConvert.ToInt32(xmlReader.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        xmlReader.ReadElementContentAsString();
                                    }
                                    break;

                                case "Id":
                                    _id = XmlConvert.ToInt32(xmlReader.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xmlReader.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = xmlReader.ReadElementContentAsString();
                                    break;
                                case "ParentId":
                                    if (table != null)
                                    {
                                        // The parent is resolved through a new folder table built
                                        // from the calling table. GetAdminFolderByID then also
                                        // resolves the parent's own ancestors, so deep trees cost
                                        // one lookup per level.
                                        using (TableAdminFolder tableAdminFolder = new TableAdminFolder(table))
                                        {
                                            _parent =
                                                tableAdminFolder.GetAdminFolderByID(
                                                    XmlConvert.ToInt32(xmlReader.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        xmlReader.ReadElementContentAsString();
                                    }
                                    break;
                                case "Component":
                                    _componentName = xmlReader.ReadElementContentAsString();
                                    break;
                                case "CreateSubFolder":
                                    _createSubFolder = XmlConvert.ToBoolean(xmlReader.ReadElementContentAsString());
                                    break;
                                case "Created":
                                    // ReadToDescendant moves onto the nested UserModification
                                    // element so the serializer sees its root. ReadEndElement then
                                    // consumes the closing Created tag left after deserialization.
                                    if (xmlReader.ReadToDescendant("UserModification"))
                                    {
                                        _created =
                                            (IUserModification)
                                            new XmlSerializer(typeof (UserModification)).Deserialize(xmlReader);
                                    }
                                    xmlReader.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xmlReader.ReadToDescendant("UserModification"))
                                    {
                                        _lastModified =
                                            (IUserModification)
                                            new XmlSerializer(typeof (UserModification)).Deserialize(xmlReader);
                                    }
                                    xmlReader.ReadEndElement();
                                    break;

                                // Unknown elements are skipped whole so newer or
                                // foreign fields do not stop the read.
                                default:
                                    xmlReader.Skip();
                                    break;
                            }
                        }

                        xmlReader.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the fields as child elements in the same names ReadXml expects. ParentId is
            /// omitted for a top-level folder, and ReadXml then leaves Parent null. Created and
            /// LastModified are each wrapped around a serialized UserModification element.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
                {
                    xmlWriter.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    xmlWriter.WriteElementString("Id", XmlConvert.ToString(Id));
                    xmlWriter.WriteElementString("Name", Name);
                    xmlWriter.WriteElementString("Description", Description);
                    if (Parent != null)
                    {
                        xmlWriter.WriteElementString("ParentId", XmlConvert.ToString(Parent.Id));
                    }
                    xmlWriter.WriteElementString("Component", ComponentName);
                    xmlWriter.WriteElementString("CreateSubFolder", XmlConvert.ToString(CreateSubFolder));
                    xmlWriter.WriteStartElement("Created");
                    new XmlSerializer(typeof (UserModification)).Serialize(xmlWriter, Created);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("LastModified");
                    new XmlSerializer(typeof (UserModification)).Serialize(xmlWriter, LastModified);
                    xmlWriter.WriteEndElement();
                }
            }

            #endregion
        }

        #endregion

        #region TableAdminFolder Constructor

        /// <summary>
        /// The three constructors only differ in how the base table gets its installation and data
        /// access; each binds to the "AdminFolder" table name.
        /// </summary>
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

        #region TableAdminFolder Methods

        #region Data Methods

        public IAdminFolder AddAdminFolder(IAdminUser user, IAdminFolder parent, string component, string name,
            string description, bool createSubFolder, bool createEveryonePermissions)
        {
            // The cast binds the call to the IUser overload. Without it the call would resolve to
            // this same method and recurse.
            return AddAdminFolder((IUser) user, parent, component, name, description, createSubFolder,
                createEveryonePermissions);
        }

        /// <summary>
        /// Inserts a folder row, re-reads it as an object and optionally grants Everyone a
        /// permission on it. The creating user is stored as both creator and last modifier.
        /// </summary>
        public IAdminFolder AddAdminFolder(IUser user, IAdminFolder parent, string component, string name,
            string description, bool createSubFolder, bool createEveryonePermissions)
        {
            Dictionary<string, object> column = new Dictionary<string, object>();
            column["InstallationId"] = CurrentInstallation.Id;
            // When parent is null, no ParentAdminFolderId is set, so the row reads back with a
            // null parent and counts as a top-level folder.
            if (parent != null)
            {
                column["ParentAdminFolderId"] = parent.Id;
            }
            column["Component"] = component;
            column["Name"] = name;
            column["Description"] = description;
            column["CreateSubFolder"] = createSubFolder;
            // CDate and LMDate come from two separate DateTime.Now calls, so they can differ by a
            // few ticks.
            column["CDate"] = DateTime.Now;
            column["CUser"] = user.Name;
            column["LMDate"] = DateTime.Now;
            column["LMUser"] = user.Name;

            // A null id from AddRow is treated as a failed insert and turned into a
            // DataAccessException before anything else is written.
            int? newRowID = AddRow(column);
            if (newRowID == null)
            {
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
            }

            // Re-reading by the new id gives the caller the stored values, including the generated
            // AdminFolderId and a parent resolved from the table rather than the passed object.
            IAdminFolder folder = GetAdminFolderByID(newRowID.Value);

            // add the "Everyone" permissions
            if (createEveryonePermissions)
            {
                // The permission table is built from this table and the user table from the
                // permission table, so all three are created from the same base.
                using (TableAdminPermission ta = new TableAdminPermission(this))
                {
                    using (TableAdminUser tu = new TableAdminUser(ta))
                    {
                        IAdminUser everyone = tu.GetEveryoneAdminUser();

                        // The NullIfNotFound lookup ensures Everyone gets at most one permission
                        // row for this folder. An existing one is left unchanged.
                        if (ta.GetAdminPermissionsByFolderIDAndAdminUserId(folder.Id, everyone.Id,
                            AdminPermissionOptionsEnum.NullIfNotFound) == null)
                        {
                            ta.AddAdminPermission(user, folder, everyone, true, true, true, true, true);
                        }
                    }
                }
            }
            return folder;
        }

        public bool DeleteAdminFolder(IAdminFolder folder)
        {
            // Only the folder's Id is used, and the base's DeleteRow result is returned. Child
            // folders and permissions are not touched by this method.
            return DeleteRow(folder.Id);
        }

        /// <summary>
        /// Persists only Name, Description and the last-modified stamp. Changes to any other
        /// property of the passed folder are not written, and the created columns stay as they
        /// were.
        /// </summary>
        public bool UpdateAdminFolder(IUser user, IAdminFolder folder)
        {
            Dictionary<string, object> column = new Dictionary<string, object>();
            column["Name"] = folder.Name;
            column["Description"] = folder.Description;
            column["LMDate"] = DateTime.Now;
            column["LMUser"] = user.Name;

            return UpdateRow(folder.Id, column);
        }

        #endregion

        /// <summary>
        /// Scans raw rows instead of AdminFolders, so no objects or parent chains are built. The
        /// null check comes before the cast, because a top-level row has a null
        /// ParentAdminFolderId.
        /// </summary>
        public bool HasChildAdminFolder(IAdminFolder folder)
        {
            foreach (Dictionary<string, object> row in Rows)
            {
                if (((int) row["InstallationId"] == CurrentInstallation.Id) &&
                    (row["ParentAdminFolderId"] != null) &&
                    ((int) row["ParentAdminFolderId"] == folder.Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks for a sibling with the same name, ignoring case. A null parentFolder matches only
        /// top-level folders. For example, with "Inbox" under folder 7, checking (folder 7,
        /// "INBOX") returns true, and checking (null, "INBOX") does not.
        /// </summary>
        public bool AdminFolderExists(IAdminFolder parentFolder, string name)
        {
            foreach (IAdminFolder f in AdminFolders)
            {
                if ((parentFolder == null && f.Parent == null) ||
                    ((parentFolder != null && f.Parent != null) && (parentFolder.Id == f.Parent.Id)))
                {
                    if (string.Compare(f.Name, name, true) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when no row has that id. Otherwise it builds the folder and recursively
        /// builds its parent from ParentAdminFolderId. A folder three levels deep therefore costs
        /// three GetByID calls, and each call yields fresh ancestor objects.
        /// </summary>
        public IAdminFolder GetAdminFolderByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);

            if (row != null)
            {
                return new AdminFolder(CurrentInstallation,
                    row["ParentAdminFolderId"] != null ? GetAdminFolderByID((int) row["ParentAdminFolderId"]) : null,
                    (int) row["AdminFolderId"],
                    (string) row["Name"],
                    (string) row["Description"],
                    (string) row["Component"],
                    (bool) row["CreateSubFolder"],
                    new UserModification(new User((string) row["CUser"]), (DateTime) row["CDate"]),
                    new UserModification(new User((string) row["LMUser"]), (DateTime) row["LMDate"]));
            }

            return null;
        }

        /// <summary>
        /// Returns only direct children of the given id. Top-level folders are never included
        /// because their Parent is null. Names starting with "%" are treated as hidden and left out
        /// unless includeHidden is true.
        /// </summary>
        public List<IAdminFolder> GetAdminFolderByParentId(int id, bool includeHidden)
        {
            List<IAdminFolder> folderList = new List<IAdminFolder>();

            foreach (IAdminFolder f in AdminFolders)
            {
                if ((f.Parent != null) && (f.Parent.Id == id))
                {
                    if ((includeHidden) || (!includeHidden && !f.Name.StartsWith("%")))
                        folderList.Add(f);
                }
            }

            return folderList;
        }

        /// <summary>
        /// Unlike AdminFolderExists, a null parentFolder here matches a folder with the name at any
        /// level. The first match in row order is returned, and the comparison ignores case.
        /// </summary>
        public IAdminFolder GetAdminFolderByName(IAdminFolder parentFolder, string name)
        {
            foreach (IAdminFolder f in AdminFolders)
            {
                if ((parentFolder == null) || (f.Parent != null && parentFolder.Id == f.Parent.Id))
                {
                    if (string.Compare(f.Name, name, true) == 0)
                    {
                        return f;
                    }
                }
            }

            return null;
        }

        #endregion

        #region TableAdminFolder Methods / Properties

        #region List Data Methods

        /// <summary>
        /// Builds a new list on every access by converting each row of the current installation.
        /// Callers that loop over it, such as AdminFolderExists, pay for one full conversion each
        /// time, including every folder's parent chain.
        /// </summary>
        public List<IAdminFolder> AdminFolders
        {
            get
            {
                List<IAdminFolder> retVal = new List<IAdminFolder>();

                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((int) row["InstallationId"] == CurrentInstallation.Id)
                    {
                        retVal.Add(ToObject(row));
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Maps columns to constructor arguments in the same way as GetAdminFolderByID:
        /// AdminFolderId to Id, ParentAdminFolderId to Parent, CUser and CDate to Created, and
        /// LMUser and LMDate to LastModified.
        /// </summary>
        private IAdminFolder ToObject(Dictionary<string, object> row)
        {
            return new AdminFolder(CurrentInstallation,
                row["ParentAdminFolderId"] != null ? GetAdminFolderByID((int) row["ParentAdminFolderId"]) : null,
                (int) row["AdminFolderId"],
                (string) row["Name"],
                (string) row["Description"],
                (string) row["Component"],
                (bool) row["CreateSubFolder"],
                new UserModification(new User((string) row["CUser"]), (DateTime) row["CDate"]),
                new UserModification(new User((string) row["LMUser"]), (DateTime) row["LMDate"]));
        }

        #endregion

        #region Xml Serialization Methods

        /// <summary>
        /// The nested record type is used both to build the record serializer and to look up
        /// properties by name in GetRowsXml.
        /// </summary>
        private Type XmlSerializationType
        {
            get { return typeof (AdminFolder); }
        }

        private XmlDataRecordSerializer _xmlSerializer;

        /// <summary>
        /// Created on first use and then kept for the lifetime of this table instance.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                {
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
                }
                return _xmlSerializer;
            }
        }

        /// <summary>
        /// For each record read, the stored state is serialized before the row is deleted, so
        /// Result reports what was removed. After deletion, GetAdminFolderByID would return null.
        /// Only the Id of each input record is used.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IAdminFolder folder in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xmlWriter, GetAdminFolderByID(folder.Id));
                    DeleteAdminFolder(folder);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 is the value the id overload treats as "all folders".
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// Filters by a property of AdminFolder named by findColumn, matched exactly and
        /// case-sensitively. Values are compared with object.Equals, so the boxed types must agree:
        /// for findColumn "Id", findValue 5 as an int matches folder 5, but 5L does not.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo p = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IAdminFolder folder in AdminFolders)
                {
                    if (object.Equals(p.GetValue(folder, null), findValue))
                        XmlSerializer.Serialize(xmlWriter, folder);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes every folder of the current installation when id is -1. Otherwise it writes only
        /// the folder with that Id, so at most one record appears inside Result.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IAdminFolder folder in AdminFolders)
                {
                    if ((id == -1) || folder.Id == id)
                        XmlSerializer.Serialize(writer, folder);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Each incoming record creates a new row, with the given user as creator and Everyone
        /// permissions always requested. The incoming Id and dates are ignored. The echoed record
        /// is the newly stored folder with its generated Id.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IAdminFolder folder in DeserializeItems(reader))
                {
                    // folder.Parent was resolved by ReadXml through the table passed in
                    // DeserializeItems. It is null when the record had no ParentId, in which case
                    // the new folder is top-level.
                    IAdminFolder newFolder = AddAdminFolder(user, folder.Parent, folder.ComponentName, folder.Name,
                        folder.Description,
                        folder.CreateSubFolder, true);
                    XmlSerializer.Serialize(writer, newFolder);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Applies each record's Name and Description through UpdateAdminFolder, then echoes the
        /// row as re-read after the update, not the incoming record.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IAdminFolder folder in DeserializeItems(reader))
                {
                    UpdateAdminFolder(user, folder);
                    XmlSerializer.Serialize(writer, GetAdminFolderByID(folder.Id));
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the children of the current wrapper element and returns one folder per child whose
        /// element name equals this table's Name. The result is empty if the reader is not
        /// positioned on an element.
        /// </summary>
        private List<IAdminFolder> DeserializeItems(XmlReader reader)
        {
            List<IAdminFolder> retVal = new List<IAdminFolder>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xmlChunk = new XmlChunkReader(reader))
                {
                    while (xmlChunk.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xmlChunk.Name == Name)
                        {
                            // Passing this table along lets each record's ReadXml resolve
                            // InstallationId and ParentId into objects instead of discarding them.
                            retVal.Add((IAdminFolder) XmlSerializer.Deserialize(xmlChunk, this));
                        }
                        else
                        {
                            // Other nodes are stepped past one Read at a time, so the loop moves
                            // through them rather than stopping.
                            xmlChunk.Read();
                        }
                    }
                    xmlChunk.ReadEndElement();
                }
            }

            return retVal;
        }

        #endregion

        #endregion
    }
}
