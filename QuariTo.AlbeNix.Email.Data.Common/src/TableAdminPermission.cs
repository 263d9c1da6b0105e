/*
 * Stores admin folder permissions as rows of the AdminPermissions table and converts between those
 * rows, permission objects and XML. Each row keeps the five flags view, create, edit, delete and
 * owner packed into one encrypted Permission string. CreateAdminPermission builds that string on
 * write, and GetAdminPermission unpacks it inside ToObject, which also loads the row's folder and
 * admin user through tables built from this one. The folder-and-user lookup merges an everyone row
 * with a user-specific row and falls back to a default chosen by the caller's options. The XML
 * methods parse incoming items with DeserializeItems, call the add, update and delete methods, and
 * write each affected record inside a Result element.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Data;
using QuariTo.Common;
using QuariTo.Data.Common;
using System.Reflection;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableAdminPermission : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "AdminPermissions";

        public TableAdminPermission(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        { }

        public TableAdminPermission(BaseTable bt)
            : base(bt, constTableName)
        { }

        public TableAdminPermission(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        { }

        /// <summary>
        /// Hands the same user on as the performing user. The cast to IUser makes the call bind to
        /// the IUser overload; without it, overload resolution would pick this method again and
        /// recurse.
        /// </summary>
        public IAdminPermission AddAdminPermission(IAdminUser user, IAdminFolder folder, IAdminUser adminUser, bool view, bool create, bool edit, bool delete, bool owner)
        {
            return AddAdminPermission((IUser)user, folder, adminUser, view, create, edit, delete, owner);
        }

        public IAdminPermission AddAdminPermission(IUser user, IAdminFolder folder, IAdminUser adminUser, bool view, bool create, bool edit, bool delete, bool owner)
        {
            // the user in this case is just used to supply the performing user information and does not have a relationship with the new record
            Dictionary<string, object> fields = new Dictionary<string, object>();

            // Creation and last-modified stamps are set to the same user. They come from two
            // separate DateTime.Now reads, so the two dates can differ slightly.
            fields.Add("AdminUserId", adminUser.Id);
            fields.Add("AdminFolderId", folder.Id);
            // Each call gets a fresh random prefix, so two rows with identical flags still hold
            // different stored strings. Stored Permission values therefore cannot be compared
            // directly to match permissions.
            fields.Add("Permission", SimpleAdminPermission.CreateAdminPermission(view, create, edit, delete, owner));
            fields.Add("CDate", DateTime.Now);
            fields.Add("CUser", user.Name);
            fields.Add("LMDate", DateTime.Now);
            fields.Add("LMUser", user.Name);
            // AddRow gives the new key, or null when no row was created; the null case is turned
            // into a DataAccessException.
            int? id = AddRow(fields);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));

            // Re-reading the row gives the caller the database Id plus the resolved folder and
            // user. This also returns null if the stored Permission fails to decode.
            return GetAdminPermissionsByID(id.Value);
        }

        public bool DeleteAdminPermission(IAdminPermission permission)
        {
            return DeleteRow(permission.Id);
        }

        /// <summary>
        /// Only the flags and the last-modified stamp are rewritten; the record's folder and user
        /// stay as stored. The Permission string is re-encrypted with a new random prefix on every
        /// update.
        /// </summary>
        public bool UpdateAdminPermission(IUser user, IAdminPermission permission)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();
            fields.Add("Permission", SimpleAdminPermission.CreateAdminPermission(permission.View, permission.Create, permission.Edit, permission.Delete, permission.Owner));
            fields.Add("LMDate", DateTime.Now);
            fields.Add("LMUser", user.Name);

            return UpdateRow(permission.Id, fields);
        }

        /// <summary>
        /// Returns null both when no row has this id and when its Permission string does not
        /// decode.
        /// </summary>
        public IAdminPermission GetAdminPermissionsByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
                return ToObject(row);
            else
                return null;
        }

        public List<IAdminPermission> GetAdminPermissionsByFolderID(int folderId)
        {
            List<IAdminPermission> permissions = new List<IAdminPermission>();
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
            {
                IAdminPermission ap = ToObject(row);
                if (ap != null) permissions.Add(ap);
            }
            return permissions;
        }

        /// <summary>
        /// Resolves the effective permission of one admin user on one folder. A row whose user has
        /// an empty name applies to everyone and is taken only while nothing has been found yet. A
        /// row for this user overwrites whatever was found before. Example: rows [everyone: view
        /// only, user 7: all] give user 7 all flags in either order. If user 7's row comes first,
        /// the later everyone row is ignored because permission is already set.
        /// </summary>
        public ISimpleAdminPermission GetAdminPermissionsByFolderIDAndAdminUserId(int folderId, int adminUserId, AdminPermissionOptionsEnum options)
        {
            ISimpleAdminPermission permission = null;
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folderId))
            {
                IAdminPermission p = ToObject(row);
                if (p != null && p.User != null)
                {
                    if (permission == null && String.IsNullOrEmpty(p.User.Name))
                    {
                        // everyone gets these permissions
                        permission = new SimpleAdminPermission(p.View, p.Create, p.Edit, p.Delete, p.Owner);
                    }
                    else if (p.User != null && p.User.Id == adminUserId)
                    {
                        // user specific permissions trump all else
                        permission = new SimpleAdminPermission(p.View, p.Create, p.Edit, p.Delete, p.Owner);
                    }
                }
            }


            // With no matching row, AllowIfNotFound grants all five flags, DenyIfNotFound grants
            // none, and any other option returns null.
            if (permission == null)
            {
                switch (options)
                {
                    case AdminPermissionOptionsEnum.AllowIfNotFound:
                        permission = new SimpleAdminPermission(true);
                        break;
                    case AdminPermissionOptionsEnum.DenyIfNotFound:
                        permission = new SimpleAdminPermission(false);
                        break;
                    default:
                        break;
                }
            }

            return permission;
        }

        /// <summary>
        /// Builds a new list from every row on each access, dropping rows whose Permission does not
        /// decode; callers that loop over it pay for a full pass plus the folder and user lookups
        /// per row.
        /// </summary>
        public List<IAdminPermission> AdminPermissions
        {
            get
            {
                List<IAdminPermission> adminPermissions = new List<IAdminPermission>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    IAdminPermission ap = ToObject(row);
                    if (ap != null) adminPermissions.Add(ap);
                }
                return adminPermissions;
            }
        }

        /// <summary>
        /// Turns a raw row into an AdminPermission. The row must hold Permission as a string and
        /// AdminFolderId, AdminUserId and AdminPermissionId as ints, or the casts throw. Each call
        /// creates a folder table and a user table from this one and performs one lookup in each.
        /// </summary>
        private IAdminPermission ToObject(Dictionary<string, object> row)
        {
            bool view;
            bool create;
            bool edit;
            bool delete;
            bool owner;

            // A Permission value that does not decode gives null rather than an exception;
            // AdminPermissions and the folder lookups skip such rows.
            if (!SimpleAdminPermission.GetAdminPermission((string)row["Permission"], out view, out create, out edit, out delete, out owner))
                return null;

            return new AdminPermission(CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((int)row["AdminFolderId"]), new TableAdminUser(this).GetAdminUserByID((int)row["AdminUserId"]), (int)row["AdminPermissionId"], view, create, edit, delete, owner);
        }

        /// <summary>
        /// Value holder for the five flags without a folder, user or id; it is the result type of
        /// the folder-and-user lookup.
        /// </summary>
        [Serializable]
        public class SimpleAdminPermission : ISimpleAdminPermission, IXmlSerializable
        {
            private bool _view;
            private bool _create;
            private bool _edit;
            private bool _delete;
            private bool _owner;

            /// <summary>
            /// The parameterless form denies everything, the same as passing false for allowAll.
            /// </summary>
            public SimpleAdminPermission()
                : this(false)
            { }

            public SimpleAdminPermission(bool allowAll)
            {
                this._view = allowAll;
                this._create = allowAll;
                this._edit = allowAll;
                this._delete = allowAll;
                this._owner = allowAll;
            }

            public SimpleAdminPermission(bool view, bool create, bool edit, bool delete, bool owner)
            {
                this._view = view;
                this._create = create;
                this._edit = edit;
                this._delete = delete;
                this._owner = owner;
            }

            // Public properties

            public bool View
            {
                get { return _view; }
                set { _view = value; }
            }

            public bool Create
            {
                get { return _create; }
                set { _create = value; }
            }

            public bool Edit
            {
                get { return _edit; }
                set { _edit = value; }
            }

            public bool Delete
            {
                get { return _delete; }
                set { _delete = value; }
            }

            public bool Owner
            {
                get { return _owner; }
                set { _owner = value; }
            }

            // static functions
            public static string CreateAdminPermission(bool view, bool create, bool edit, bool delete, bool owner)
            {
                string permission = StringUtils.RandomString(10);
                permission += view ? "1" : "0";
                permission += create ? "1" : "0";
                permission += edit ? "1" : "0";
                permission += delete ? "1" : "0";
                permission += owner ? "1" : "0";
                permission += "11111";
                return Encryption.EncryptString(permission);
            }

            /// <summary>
            /// Reverses CreateAdminPermission by decrypting and reading the characters at positions
            /// 10 to 14. All flags start false, so a false return always leaves them false. Any
            /// character other than "1" at a flag position counts as false.
            /// </summary>
            public static bool GetAdminPermission(string permission, out bool view, out bool create, out bool edit, out bool delete, out bool owner)
            {
                view = false;
                create = false;
                edit = false;
                delete = false;
                owner = false;

                permission = Encryption.DecryptString(permission);

                // Fewer than 15 decrypted characters means the flag positions are missing. The
                // trailing fixed characters and the random prefix are never checked.
                if (permission.Length < 15)
                    return false;

                view = permission.Substring(10, 1).Equals("1");
                create = permission.Substring(11, 1).Equals("1");
                edit = permission.Substring(12, 1).Equals("1");
                delete = permission.Substring(13, 1).Equals("1");
                owner = permission.Substring(14, 1).Equals("1");

                return true;
            }

            // IXmlSerializable

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                // Fills the properties from the reader through the shared utility; WriteXml below
                // writes only the five flag elements.
                XmlSerializationUtils.PopulateObject(reader, this);
            }
            
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xml = new XmlChunkWriter(writer))
                {
                    xml.WriteElementString("View", XmlConvert.ToString(this.View));
                    xml.WriteElementString("Create", XmlConvert.ToString(this.Create));
                    xml.WriteElementString("Edit", XmlConvert.ToString(this.Edit));
                    xml.WriteElementString("Delete", XmlConvert.ToString(this.Delete));
                    xml.WriteElementString("Owner", XmlConvert.ToString(this.Owner));
                }
            }
        }

        /// <summary>
        /// Full permission record with its folder, user and database id. The constructor keeps only
        /// the references it is given, and the shown code never sets the three record-state flags.
        /// </summary>
        [Serializable]
        public class AdminPermission : IAdminPermission, IXmlSerializable, ITableRecord, IXmlDataRecordSerializable
        {
            private IInstallation _installation;
            private IAdminFolder _folder;
            private IAdminUser _user;
            private int _id;
            private bool _view;
            private bool _create;
            private bool _edit;
            private bool _delete;
            private bool _owner;

            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// The parameterless form exists for deserialization. It starts with id -1 and null
            /// installation, folder and user until ReadXml fills them.
            /// </summary>
            public AdminPermission()
                : this(null, null, null, -1, false, false, false, false, false)
            { }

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

            // Public properties

            public IInstallation Installation
            {
                get { return _installation; }
            }

            public IAdminFolder Folder
            {
                get { return _folder; }
            }

            public IAdminUser User
            {
                get { return _user; }
            }

            // Interface IAdminPermission

            public int Id
            {
                get { return _id; }
            }

            public bool View
            {
                get { return _view; }
                set { _view = value; }
            }

            public bool Create
            {
                get { return _create; }
                set { _create = value; }
            }

            public bool Edit
            {
                get { return _edit; }
                set { _edit = value; }
            }

            public bool Delete
            {
                get { return _delete; }
                set { _delete = value; }
            }

            public bool Owner
            {
                get { return _owner; }
                set { _owner = value; }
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

            // IXmlSerializable

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads child elements until the wrapper's end. With a table given, the
            /// InstallationId, FolderId and UserId values are resolved into objects through lookup
            /// tables. Without one, those values are read and discarded, so the references keep
            /// their previous values (null after the parameterless constructor).
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() != XmlNodeType.Element)
                    return;

                using (XmlChunkReader xml = new XmlChunkReader(reader))
                {
                    while (xml.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (xml.Name)
                        {
                            case "InstallationId":
                                if (table != null)
                                {
                                    // The installation table is built from the computer and pipe
                                    // of the given table rather than from the table itself.
                                    using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                        this._installation = ti.GetInstallationByID(XmlConvert.ToInt32(xml.ReadElementContentAsString()));
                                }
                                else
                                    xml.ReadElementContentAsString();
                                break;
                            case "FolderId":
                                if (table != null)
                                {
                                    using (TableAdminFolder taf = new TableAdminFolder(table))
                                        this._folder = taf.GetAdminFolderByID(XmlConvert.ToInt32(xml.ReadElementContentAsString()));
                                }
                                else
                                    xml.ReadElementContentAsString();
                                break;
                            case "UserId":
                                if (table != null)
                                {
                                    using (TableAdminUser tau = new TableAdminUser(table))
                                        this._user = tau.GetAdminUserByID(XmlConvert.ToInt32(xml.ReadElementContentAsString()));
                                }
                                else
                                    xml.ReadElementContentAsString();
                                break;
                            case "Id":
                                this._id = XmlConvert.ToInt32(xml.ReadElementContentAsString());
                                break;
                            case "View":
                                this._view = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "Create":
                                this._create = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "Edit":
                                this._edit = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "Delete":
                                this._delete = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            case "Owner":
                                this._owner = XmlConvert.ToBoolean(xml.ReadElementContentAsString());
                                break;
                            // An unknown element is skipped by advancing one node, and the loop
                            // then continues with the next content node.
                            default:
                                xml.Read();
                                break;
                        }
                    }
                    // Consumes the wrapper element's end tag so the caller's reader is positioned
                    // after this record.
                    xml.ReadEndElement();
                }
            }
            
            /// <summary>
            /// Writes the ids of the installation, folder and user, so all three must be set. A
            /// record built by ReadXml without a table has none of them.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xml = new XmlChunkWriter(writer))
                {
                    xml.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    xml.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xml.WriteElementString("FolderId", XmlConvert.ToString(this.Folder.Id));
                    xml.WriteElementString("UserId", XmlConvert.ToString(this.User.Id));
                    xml.WriteElementString("View", XmlConvert.ToString(this.View));
                    xml.WriteElementString("Create", XmlConvert.ToString(this.Create));
                    xml.WriteElementString("Edit", XmlConvert.ToString(this.Edit));
                    xml.WriteElementString("Delete", XmlConvert.ToString(this.Delete));
                    xml.WriteElementString("Owner", XmlConvert.ToString(this.Owner));
                }
            }
        }

        /// <summary>
        /// Created on first use by the XmlSerializer property and then reused for the life of this
        /// table object.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer;

        private Type XmlSerializationType
        {
            get { return typeof(AdminPermission); }
        }

        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);

                return _xmlSerializer;
            }
        }

        /// <summary>
        /// Each item is serialized from its stored state before the delete, so the Result shows
        /// what was removed. Only the Id of each incoming item is used.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IAdminPermission ap in DeserializeItems(reader))
                {
                    // Reading the record before DeleteAdminPermission is required; after the
                    // delete the lookup would find no row.
                    XmlSerializer.Serialize(xml, GetAdminPermissionsByID(ap.Id));

                    DeleteAdminPermission(ap);
                }
                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Id -1 is the value the int overload treats as all rows.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// Filters by reflection on the AdminPermission property whose name is findColumn. Values
        /// are compared with object.Equals on boxed values, so the types must match exactly.
        /// Example: findColumn "View" with findValue true matches granted rows, while findValue 1
        /// matches none because a boxed int never equals a boxed bool.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo candidate = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IAdminPermission ap in this.AdminPermissions)
                {
                    if (object.Equals(candidate.GetValue(ap, null), findValue))
                        XmlSerializer.Serialize(xml, ap);
                }
                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes every record when id is -1; otherwise it writes only the record with that Id.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IAdminPermission ap in this.AdminPermissions)
                {
                    if (id == -1 || ap.Id == id)
                        XmlSerializer.Serialize(writer, ap);
                }
                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Each incoming item's folder, user and flags become a new row, with user recorded as the
        /// creator. Any Id in the input is ignored, and the output carries the Id given by the
        /// database.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");

                foreach (IAdminPermission ap in DeserializeItems(reader))
                {
                    // The item's Folder and User must be filled in, which needs the resolution
                    // done while deserializing; AddAdminPermission reads both of their Ids.
                    IAdminPermission ap1 = AddAdminPermission(user, ap.Folder, ap.User, ap.View, ap.Create, ap.Edit, ap.Delete, ap.Owner);
                    XmlSerializer.Serialize(writer, ap1);
                }

                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Updates each item by its Id and then writes the record as re-read from the table, so the
        /// output reflects the stored state after the change.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                
                foreach (IAdminPermission ap in DeserializeItems(reader))
                {
                    UpdateAdminPermission(user, ap);
                    XmlSerializer.Serialize(writer, GetAdminPermissionsByID(ap.Id));
                }

                xml.WriteEndElement();
            }
        }

        /// <summary>
        /// Collects records from the children of the current element whose name equals this table's
        /// Name. Other elements are skipped one node at a time. If the reader is not on an element,
        /// the result is an empty list and nothing is read.
        /// </summary>
        private List<IAdminPermission> DeserializeItems(XmlReader reader)
        {
            List<IAdminPermission> items = new List<IAdminPermission>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xml = new XmlChunkReader(reader))
                {
                    while (xml.MoveToContent() == XmlNodeType.Element)
                    {
                        // Passing this table to Deserialize gives the deserializer access to this
                        // table while each record is read.
                        if (xml.Name == this.Name)
                            items.Add((IAdminPermission)XmlSerializer.Deserialize(xml, this));
                        else
                            xml.Read();
                    }
                    xml.ReadEndElement();
                }
            }

            return items;
        }

    }
}
