/*
 * Maps rows of the UserSelection table to UserSelection objects and back, and offers them both as
 * typed create, update and delete calls and as XML batch operations. The typed Add and Update
 * methods build a dictionary from column name to value and pass it to the base table's AddRow or
 * UpdateRow. Reads go the other way through ToObject, which casts each stored column back into an
 * enum, Guid, credentials object or modification stamp. The XML methods read a batch with
 * DeserializeItems, apply each item through the typed methods, and write each affected record,
 * re-read by id, inside one Result element. The nested UserSelection record holds one selection,
 * reads and writes its own XML, and turns its server, path and credentials into a DirectoryEntry.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Data;
using System.Reflection;
using System.DirectoryServices;
using QuariTo.Common;
using QuariTo.ActiveDirectory;
using QuariTo.Data.Common;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Typed access to the UserSelection table: the UserSelections list keeps only rows whose
    /// InstallationId matches CurrentInstallation, while lookup by id does not apply that filter.
    /// </summary>
    [Serializable()]
    public class TableUserSelection : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "UserSelection";

        /// <summary>
        /// Created on first use by the XmlSerializer property, then reused for every later
        /// serialize and deserialize call on this table instance.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer = null;

        #region Constructor
        /// <summary>
        /// Each of the three constructors passes the fixed table name to the base; they differ only
        /// in how the installation and connection context are supplied.
        /// </summary>
        public TableUserSelection(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableUserSelection(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        public TableUserSelection(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Casts the admin user to IUser and forwards; only the user's Name is used, for the audit
        /// columns.
        /// </summary>
        public int? AddUserSelection(IAdminUser user, UserSelectionTypeEnum type, UserSelectionScopeEnum scope, Guid guid, string server, UserPathTypeEnum pathType, string path, string filter, ILdapCredentials credentials, bool autoLicense)
        {
            return AddUserSelection((IUser)user, type, scope, guid, server, pathType, path, filter, credentials, autoLicense);
        }

        /// <summary>
        /// Builds one row keyed by column name and inserts it; the nullable int returned is what
        /// AddRow gives back, and InsertRowsXml treats it as the new record's id. The row is tied
        /// to CurrentInstallation, and both the creation and last-modified stamps get this user and
        /// the local time, read twice.
        /// </summary>
        public int? AddUserSelection(IUser user, UserSelectionTypeEnum type, UserSelectionScopeEnum scope, Guid guid, string server, UserPathTypeEnum pathType, string path, string filter, ILdapCredentials credentials, bool autoLicense)
        {
            var cols = new System.Collections.Generic.Dictionary<string, object>();

            cols["InstallationId"] = CurrentInstallation.Id;
            // Enums are stored as short, and ToObject casts the column to short before the enum,
            // so the stored type must stay short.
            cols["Type"] = (short)type;
            cols["Scope"] = (short)scope;
            // Stored as the Guid's string form and parsed back with new Guid in ToObject.
            cols["Guid"] = guid.ToString();
            cols["Server"] = server;
            cols["PathType"] = (short)pathType;
            cols["Path"] = path;
            cols["Filter"] = filter;
            // With no credentials the Descriptor key is left out of the dictionary, unlike
            // UpdateUserSelection, which writes null explicitly.
            if (credentials != null)
                cols["Descriptor"] = credentials.Descriptor;
            cols["Autolicense"] = autoLicense;
            cols["CDate"] = DateTime.Now;
            cols["CUser"] = user.Name;
            cols["LMDate"] = DateTime.Now;
            cols["LMUser"] = user.Name;
            return AddRow(cols);
        }

        public bool UpdateUserSelection(IAdminUser user, IUserSelection userSel)
        {
            return UpdateUserSelection((IUser)user, userSel);
        }

        /// <summary>
        /// Rewrites every editable column from the given record and stamps only LMDate and LMUser,
        /// so InstallationId and the creation stamp are not touched. The row is found by
        /// userSel.Id, so a record built with the parameterless constructor (Id -1) points at no
        /// stored row unless ReadXml filled in its Id.
        /// </summary>
        public bool UpdateUserSelection(IUser user, IUserSelection userSel)
        {
            var cols = new System.Collections.Generic.Dictionary<string, object>();

            cols["Type"] = (short)userSel.Type;
            cols["Scope"] = (short)userSel.Scope;
            cols["Guid"] = userSel.Guid.ToString();
            cols["Server"] = userSel.Server;
            cols["PathType"] = (short)userSel.PathType;
            cols["Path"] = userSel.Path;
            cols["Filter"] = userSel.Filter;
            // Writing null clears a stored descriptor when the record's credentials were removed.
            cols["Descriptor"] = userSel.Credentials == null ? null : userSel.Credentials.Descriptor;
            cols["Autolicense"] = userSel.AutoLicense;
            cols["LMDate"] = DateTime.Now;
            cols["LMUser"] = user.Name;
            return UpdateRow(userSel.Id, cols);
        }

        /// <summary>
        /// Only the record's Id is used; its other fields are ignored.
        /// </summary>
        public bool DeleteUserSelection(IUserSelection userSel)
        {
            return DeleteRow(userSel.Id);
        }

        /// <summary>
        /// Returns null rather than throwing when GetByID finds no row.
        /// </summary>
        public IUserSelection GetUserSelectionByID(int id)
        {
            var dr = GetByID(id);
            if (dr != null)
                return ToObject(dr);
            else
                return null;
        }

        /// <summary>
        /// Builds a new list on every access by scanning all rows and keeping those of the current
        /// installation, so each access pays a full scan and changes to the returned list do not
        /// reach the table.
        /// </summary>
        public System.Collections.Generic.List<IUserSelection> UserSelections
        {
            get
            {
                var list = new System.Collections.Generic.List<IUserSelection>();
                foreach (var row in Rows)
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                        list.Add(ToObject(row));
                return list;
            }
        }

        /// <summary>
        /// Reverses the column dictionaries built above. Each cast must match the stored type
        /// exactly (int id, short enums, string guid, bool flag, DateTime stamps), or an
        /// InvalidCastException is thrown. A null Descriptor gives null credentials; otherwise it
        /// is resolved by LdapCredentials.GetCredentials. Creator and modifier are rebuilt from the
        /// stored names alone.
        /// </summary>
        private IUserSelection ToObject(System.Collections.Generic.Dictionary<string, object> row)
        {
            return new UserSelection(CurrentInstallation,
                (int)row["UserSelectionId"],
                (UserSelectionTypeEnum)(short)row["Type"],
                (UserSelectionScopeEnum)(short)row["Scope"],
                new Guid((string)row["Guid"]),
                (string)row["Server"],
                (UserPathTypeEnum)(short)row["PathType"],
                (string)row["Path"],
                (string)row["Filter"],
                row["Descriptor"] == null ? null : LdapCredentials.GetCredentials((string)row["Descriptor"]),
                (bool)row["Autolicense"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
        #endregion

        #region XML Methods
        /// <summary>
        /// Used to build the serializer and, in the column-based GetRowsXml, to look up the
        /// property to compare.
        /// </summary>
        private Type XmlSerializationType { get { return typeof(UserSelection); } }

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
        /// For each incoming item the stored record is re-read by id and written out before its row
        /// is deleted, so Result holds the state that was removed. Items are matched on Id only.
        /// </summary>
        public void DeleteRowsXml(System.Xml.XmlReader reader, System.Xml.XmlWriter writer)
        {
            using (var xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (var item in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xcw, GetUserSelectionByID(item.Id));
                    DeleteUserSelection(item);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 is the wildcard id in the overload below, so this writes every selection of the
        /// current installation.
        /// </summary>
        public void GetRowsXml(System.Xml.XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn names a public property of UserSelection, not a database column. Each item's
        /// value is compared with findValue by object.Equals, so findValue must be of the
        /// property's exact type; for Type that means an enum value, since its number as a boxed
        /// int would not compare equal.
        /// </summary>
        public void GetRowsXml(System.Xml.XmlWriter writer, string findColumn, object findValue)
        {
            var pi = XmlSerializationType.GetProperty(findColumn);
            using (var xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (var item in UserSelections)
                    if (object.Equals(pi.GetValue(item, null), findValue))
                        XmlSerializer.Serialize(xcw, item);
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 selects every record; any other id selects at most the one record with that
        /// Id in the current installation.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (var xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (var item in UserSelections)
                    if (id == -1 || item.Id == id)
                        XmlSerializer.Serialize(writer, item);
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Each incoming item is inserted as a new row with the given user as creator, and its own
        /// Id and audit stamps are ignored. The new id is unwrapped with .Value, so a null return
        /// throws InvalidOperationException. The record written is re-read from the table, not
        /// echoed from the input.
        /// </summary>
        public void InsertRowsXml(System.Xml.XmlReader reader, System.Xml.XmlWriter writer, IUser user)
        {
            using (var xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (var item in DeserializeItems(reader))
                {
                    var id = AddUserSelection(user, item.Type, item.Scope, item.Guid, item.Server, item.PathType, item.Path, item.Filter, item.Credentials, item.AutoLicense).Value;
                    XmlSerializer.Serialize(writer, GetUserSelectionByID(id));
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Updates by each item's Id and then writes the record as re-read, so the output carries
        /// the new LMDate and LMUser stamps.
        /// </summary>
        public void UpdateRowsXml(System.Xml.XmlReader reader, System.Xml.XmlWriter writer, IUser user)
        {
            using (var xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (var item in DeserializeItems(reader))
                {
                    UpdateUserSelection(user, item);
                    XmlSerializer.Serialize(writer, GetUserSelectionByID(item.Id));
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Expects a wrapper element whose children are records. Only children named like this
        /// table's Name are deserialized, through the shared serializer with this table passed so
        /// ReadXml can resolve InstallationId; other nodes are stepped over with Read. If the
        /// content does not start with an element, the list is empty.
        /// </summary>
        private System.Collections.Generic.List<IUserSelection> DeserializeItems(XmlReader reader)
        {
            var list = new System.Collections.Generic.List<IUserSelection>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (var xcr = new XmlChunkReader(reader))
                {
                    while (xcr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xcr.Name == Name)
                            list.Add((IUserSelection)XmlSerializer.Deserialize(xcr, this));
                        else
                            xcr.Read();
                    }
                    // Consumes the wrapper's end tag so the reader is left after the batch.
                    xcr.ReadEndElement();
                }
            }
            return list;
        }
        #endregion

        #region User Selection
        /// <summary>
        /// One user selection: where users are taken from (server, path, filter, credentials) plus
        /// audit stamps and in-memory record-state flags.
        /// </summary>
        public class UserSelection : IUserSelection
        {
            private IInstallation _installation;
            private int _id;
            private UserSelectionTypeEnum _type;
            private UserSelectionScopeEnum _scope;
            private Guid _guid;
            private string _server;
            private UserPathTypeEnum _pathType;
            private string _path;
            private string _filter;
            private ILdapCredentials _credentials;
            private bool _autoLicense;
            private IUserModification _created;
            private IUserModification _lastModified;

            /// <summary>
            /// NonSerialized covers all three flags in this declaration, so runtime serialization
            /// neither writes nor restores them.
            /// </summary>
            [NonSerialized()]
            bool _newRecord, _changedRecord, _deleteRecord;

            #region Constructors
            /// <summary>
            /// Starts with Id -1, no installation and empty strings, for a record whose fields are
            /// filled in later, for example by ReadXml.
            /// </summary>
            public UserSelection()
                : this(null, -1, UserSelectionTypeEnum.All, UserSelectionScopeEnum.None, Guid.Empty, "", UserPathTypeEnum.Other, "", "", null, false, null, null)
            {
            }

            public UserSelection(IInstallation installation, int id, UserSelectionTypeEnum type, UserSelectionScopeEnum scope, Guid guid, string server, UserPathTypeEnum pathType, string path, string filter, ILdapCredentials credentials, bool autoLicense, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _type = type;
                _scope = scope;
                _guid = guid;
                _server = server;
                _pathType = pathType;
                _path = path;
                _filter = filter;
                _credentials = credentials;
                _autoLicense = autoLicense;
                _created = created;
                _lastModified = lastModified;
            }
            #endregion

            #region Public Properties
            public IInstallation Installation { get { return _installation; } }

            /// <summary>
            /// Id and Guid have no setters; they change only through the constructor or ReadXml.
            /// </summary>
            public int Id { get { return _id; } }

            public UserSelectionTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public UserSelectionScopeEnum Scope
            {
                get { return _scope; }
                set { _scope = value; }
            }

            public Guid Guid { get { return _guid; } }

            public string Server { get { return _server; } set { _server = value; } }
            
            public UserPathTypeEnum PathType { get { return _pathType; } set { _pathType = value; } }

            public string Path { get { return _path; } set { _path = value; } }

            public string Filter { get { return _filter; } set { _filter = value; } }

            public ILdapCredentials Credentials { get { return _credentials; } set { _credentials = value; } }

            public bool AutoLicense { get { return _autoLicense; } set { _autoLicense = value; } }
            #endregion

            #region ITableRecord Members
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }

            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
            #endregion

            #region Public Methods
            public DirectoryEntry GetDirectoryEntry()
            {
                var de = new DirectoryEntry();
                if (!string.IsNullOrEmpty(_server) && _server.Contains("/"))
                { // server: (LDAP://)?<server>(:port)?/dc=....
                    if (!Server.StartsWith("LDAP://")) 
                        de.Path = string.Format("LDAP://{0}", _server);
                    else
                        de.Path = _server;
                }
                else if (string.IsNullOrEmpty(_path))
                    de.Path = ActiveDirectoryAccess.GetNamingContext(string.IsNullOrEmpty(_server) ? null : new Computer(_installation.Computer.ProductType, _server, 0), _credentials);
                else
                    de.Path = _path;

                // Without credentials the entry keeps DirectoryEntry's default user, password and
                // authentication.
                if (_credentials != null)
                {
                    de.Username = _credentials.UserName;
                    de.Password = _credentials.Password;
                    de.AuthenticationType = _credentials.Authentication;
                }
                return de;
            }
            #endregion

            #region IXmlSerializable
            /// <summary>
            /// No schema is supplied for this record.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Without a table, InstallationId elements are read and discarded, so Installation
            /// stays as it was.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads child elements in any order, matched by name; unknown elements are skipped and
            /// absent ones keep their current values. Enum elements hold the names written by
            /// WriteXml and go through Enum.Parse, which throws on an unknown name. With a table,
            /// InstallationId is resolved through a temporary TableInstallation on the same
            /// computer and pipe.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader, QuariTo.Data.BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (var xcr = new XmlChunkReader(reader))
                    {
                        while (xcr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xcr.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                        using (var tableInstallation = new TableInstallation(table.Computer, table.Pipe))
                                            _installation = tableInstallation.GetInstallationByID(xcr.ReadElementContentAsInt());
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = xcr.ReadElementContentAsInt();
                                    break;
                                case "Type":
                                    _type = (UserSelectionTypeEnum)Enum.Parse(typeof(UserSelectionTypeEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Scope":
                                    _scope = (UserSelectionScopeEnum)Enum.Parse(typeof(UserSelectionScopeEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Guid":
                                    _guid = XmlConvert.ToGuid(xcr.ReadElementContentAsString());
                                    break;
                                case "Server":
                                    _server = xcr.ReadElementContentAsString();
                                    break;
                                case "PathType":
                                    _pathType = (UserPathTypeEnum)Enum.Parse(typeof(UserPathTypeEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Path":
                                    _path = xcr.ReadElementContentAsString();
                                    break;
                                case "Filter":
                                    _filter = xcr.ReadElementContentAsString();
                                    break;
                                case "Credentials":
                                    // The Credentials wrapper may hold an LdapCredentials element,
                                    // which is deserialized when present; ReadEndElement then
                                    // closes the wrapper. Created and LastModified follow the same
                                    // pattern with UserModification.
                                    if (xcr.ReadToDescendant("LdapCredentials"))
                                        _credentials = (ILdapCredentials)new XmlSerializer(typeof(LdapCredentials)).Deserialize(xcr);
                                    xcr.ReadEndElement();
                                    break;
                                case "AutoLicense":
                                    _autoLicense = xcr.ReadElementContentAsBoolean();
                                    break;
                                case "Created":
                                    if (xcr.ReadToDescendant("UserModification"))
                                        _created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xcr);
                                    xcr.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xcr.ReadToDescendant("UserModification"))
                                        _lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xcr);
                                    xcr.ReadEndElement();
                                    break;
                                default:
                                    xcr.Skip();
                                    break;
                            }
                        }
                        // Consumes the record's end tag so the caller's reader continues after
                        // this record.
                        xcr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes one child element per field, with enums as names for Enum.Parse and other
            /// values through XmlConvert. Installation must be set, as its Id is read directly.
            /// Credentials are written only when present, and ReadXml then leaves them as they
            /// were.
            /// </summary>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                using (var xcw = new XmlChunkWriter(writer))
                {
                    xcw.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    xcw.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xcw.WriteElementString("Type", this.Type.ToString());
                    xcw.WriteElementString("Scope", this.Scope.ToString());
                    xcw.WriteElementString("Guid", XmlConvert.ToString(this.Guid));
                    xcw.WriteElementString("Server", this.Server);
                    xcw.WriteElementString("PathType", this.PathType.ToString()); ;
                    xcw.WriteElementString("Path", this.Path);
                    xcw.WriteElementString("Filter", this.Filter);
                    if (this.Credentials != null)
                    {
                        xcw.WriteStartElement("Credentials");
                        new XmlSerializer(typeof(LdapCredentials)).Serialize(xcw, this.Credentials);
                        xcw.WriteEndElement();
                    }
                    xcw.WriteElementString("AutoLicense", XmlConvert.ToString(this.AutoLicense));
                    xcw.WriteStartElement("Created");
                    new XmlSerializer(typeof(UserModification)).Serialize(xcw, this.Created);
                    xcw.WriteEndElement();
                    xcw.WriteStartElement("LastModified");
                    new XmlSerializer(typeof(UserModification)).Serialize(xcw, this.LastModified);
                    xcw.WriteEndElement();
                }
            }
            #endregion
        }
        #endregion
    }
}
