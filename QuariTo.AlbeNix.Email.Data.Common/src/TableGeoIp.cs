/*
 * Maps rows of the GeoIp table to GeoIp record objects and back, limited to the current
 * installation's rows. Inserts and updates build a column-name dictionary and hand it to the base
 * AddRow or UpdateRow, then reload the stored row by id. Reads go through Rows, keep only rows
 * whose InstallationId matches, and pass each through ToObject, which resolves folder and generic
 * action ids into objects through their own tables. The XML methods wrap their output in a Result
 * element. Insert, update and delete read their input records through DeserializeItems and the
 * lazily built XmlDataRecordSerializer, then run the table operation and write the affected
 * records back out. The nested GeoIp class holds one record and reads and writes its own child
 * elements, turning ids back into objects only when a table is passed in.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableGeoIp : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Every constructor passes constTableName, so all base row operations on this instance
        /// work on the GeoIp table.
        /// </summary>
        public TableGeoIp(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName) { }

        public TableGeoIp(BaseTable bt)
            : base(bt, constTableName) { }

        public TableGeoIp(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName) { }

        /// <summary>
        /// Also used in the error text when AddRow returns no id.
        /// </summary>
        private const string constTableName = "GeoIp";

        /// <summary>
        /// Casts to IUser and delegates, so admin and plain users share one insert path and produce
        /// identical rows.
        /// </summary>
        public IGeoIp AddGeoIp(IAdminUser user, int orderId, IAdminFolder folder, GeoIpTypeEnum type, GeoIpScopeEnum scope, string name, string description, bool enabled, bool processNext, IGenericAction action, Guid dynamicUpdateGuid, bool log)
        {
            return AddGeoIp((IUser)user, orderId, folder, type, scope, name, description, enabled, processNext, action, dynamicUpdateGuid, log);
        }

        /// <summary>
        /// Folder and action are stored only by their Id, so both must be non-null. The creation
        /// and last-modified columns get the same user name and a DateTime.Now timestamp each. The
        /// new row is reloaded by the id AddRow returns, so the result carries the store-assigned
        /// GeoIpId rather than anything the caller supplied.
        /// </summary>
        public IGeoIp AddGeoIp(IUser user, int orderId, IAdminFolder folder, GeoIpTypeEnum type, GeoIpScopeEnum scope, string name, string description, bool enabled, bool processNext, IGenericAction action, Guid dynamicUpdateGuid, bool log)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["InstallationId"] = this.CurrentInstallation.Id;
            row["FolderId"] = folder.Id;
            row["OrderId"] = orderId;
            // Enums are stored as short, and ToObject unboxes them as short before casting back.
            // The column's runtime type must therefore be exactly short.
            row["Type"] = (short)type;
            row["Scope"] = (short)scope;
            row["Name"] = name;
            row["Description"] = description;
            row["Enable"] = enabled;
            row["ProcNext"] = processNext;
            row["GenericActionId"] = action.Id;
            // Stored as text and parsed back in ToObject with new Guid(string), so the column must
            // hold a valid Guid string.
            row["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();
            row["Log"] = log;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            // A null id means no row was created, and this is turned into a DataAccessException
            // instead of returning null.
            int? val = AddRow(row);
            if (val == null)
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
            return GetGeoIpByID(val.Value);
        }

        public bool UpdateGeoIp(IAdminUser user, IGeoIp geoIp)
        {
            return UpdateGeoIp((IUser)user, geoIp);
        }

        /// <summary>
        /// Writes only the editable columns plus LMDate and LMUser. InstallationId,
        /// DynamicUpdateGuid, CDate and CUser are not in the dictionary, so the stored values of
        /// those columns stay as they are. The row is addressed by geoIp.Id, and UpdateRow's result
        /// is returned unchanged.
        /// </summary>
        public bool UpdateGeoIp(IUser user, IGeoIp geoIp)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderId"] = geoIp.Folder.Id;
            row["OrderId"] = geoIp.OrderId;
            row["Type"] = (short)geoIp.Type;
            row["Scope"] = (short)geoIp.Scope;
            row["Name"] = geoIp.Name;
            row["Description"] = geoIp.Description;
            row["Enable"] = geoIp.Enabled;
            row["ProcNext"] = geoIp.ProcessNext;
            row["GenericActionId"] = geoIp.GenericAction.Id;
            row["Log"] = geoIp.Log;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return UpdateRow(geoIp.Id, row);
        }

        /// <summary>
        /// Only geoIp.Id is used, so any other field values on the passed object do not affect
        /// which row is removed.
        /// </summary>
        public bool DeleteGeoIp(IGeoIp geoIp)
        {
            return DeleteRow(geoIp.Id);
        }

        /// <summary>
        /// Returns null rather than throwing when GetByID finds no row. Unlike GeoIps, this lookup
        /// does not filter by InstallationId.
        /// </summary>
        public IGeoIp GetGeoIpByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
                return (ToObject(row));
            return null;
        }

        public bool GeoIpExists(string name)
        {
            return (GeoIpExists(name, null));
        }

        /// <summary>
        /// Compares names ignoring case, and only among the current installation's records. The
        /// exclude argument lets an edited record keep its own name. For example, with a stored
        /// "Spam" of Id 5, GeoIpExists("spam", recordWithId5) returns false, while
        /// GeoIpExists("spam") returns true. Each call builds the full GeoIps list, including the
        /// folder and action lookups.
        /// </summary>
        public bool GeoIpExists(string name, IGeoIp exclude)
        {
            foreach (IGeoIp gi in this.GeoIps)
            {
                if (string.Compare(gi.Name, name, true) == 0)
                {
                    if (exclude == null || exclude.Id != gi.Id)
                        return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Returns one more than the highest OrderId in this installation. For example, OrderIds 3,
        /// 7 and 2 give 8. Because maxId starts at 0, an empty table or only zero or negative
        /// OrderIds give 1.
        /// </summary>
        public int NextOrderId
        {
            get
            {
                int maxId = 0;
                foreach (IGeoIp gi in this.GeoIps)
                {
                    if (gi.OrderId > maxId)
                        maxId = gi.OrderId;
                }
                return (++maxId);
            }
        }

        /// <summary>
        /// Rebuilt from Rows on every access, with one ToObject call, and so a folder and action
        /// lookup, per matching row. Callers get a new list, so changing it does not change the
        /// table.
        /// </summary>
        public List<IGeoIp> GeoIps
        {
            get
            {
                List<IGeoIp> giCol = new List<IGeoIp>();
                foreach (Dictionary<string, object> row in this.Rows)
                {
                    // This unboxing cast requires InstallationId to be held as a boxed int.
                    // Another numeric type or DBNull throws InvalidCastException.
                    if ((int)row["InstallationId"] == this.CurrentInstallation.Id)
                        giCol.Add(ToObject(row));
                }
                return (giCol);
            }
        }

        /// <summary>
        /// The GeoIpId column becomes the record's Id. Every value is unboxed with an exact-type
        /// cast (int, short, string, bool, DateTime), so a column holding DBNull or a different
        /// numeric type throws InvalidCastException. Folder and generic action are looked up
        /// through new table objects built from this one. Created and LastModified are rebuilt from
        /// the stored user names and dates.
        /// </summary>
        private IGeoIp ToObject(Dictionary<string, object> row)
        {
            return (new GeoIp(this.CurrentInstallation,
                (new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"])),
                (int)row["GeoIpId"],
                (int)row["OrderId"],
                (GeoIpTypeEnum)(short)row["Type"],
                (GeoIpScopeEnum)(short)row["Scope"],
                (string)row["Name"],
                (string)row["Description"],
                (bool)row["Enable"],
                (bool)row["ProcNext"],
                (new TableGenericAction(this).GetGenericActionByID((int)row["GenericActionId"])),
                (new Guid((string)row["DynamicUpdateGuid"])),
                (bool)row["Log"],
                (new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"])),
                (new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]))
                ));
        }

        /// <summary>
        /// The nested GeoIp class is what the record serializer reads and writes, and the type
        /// GetRowsXml searches for a matching property name.
        /// </summary>
        private Type XmlSerializationType { get { return typeof(TableGeoIp.GeoIp); } }

        private XmlDataRecordSerializer _xmlSerializer = null;

        /// <summary>
        /// Created on first use and then reused for every later XML call on this table instance.
        /// </summary>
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
        /// For each input record, the stored version is fetched by Id and written out before the
        /// row is deleted, so the result shows the state just before deletion. Swapping the two
        /// steps would make GetGeoIpByID run after the row is gone.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (IGeoIp gip in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xcw, GetGeoIpByID(gip.Id));
                    DeleteGeoIp(gip);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Passing -1 tells the id overload to write every record of the current installation.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn is matched against a property name of the nested GeoIp class,
        /// case-sensitively, not against a database column. An unknown name makes GetProperty
        /// return null, and the first GetValue call then throws NullReferenceException.
        /// object.Equals compares boxed values, so findValue must have the property's exact type.
        /// For example, int 3 matches OrderId 3, but 3L or "3" matches nothing.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo searchProp = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (IGeoIp gip in GeoIps)
                {
                    if (object.Equals(searchProp.GetValue(gip, null), findValue))
                        XmlSerializer.Serialize(xcw, gip);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 writes every record of the current installation. Any other value writes only
        /// the records whose Id equals it.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (IGeoIp gip in GeoIps)
                {
                    if (id == -1 || gip.Id == id)
                        XmlSerializer.Serialize(writer, gip);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// The Id and the Created and LastModified values in the input are not passed on. AddGeoIp
        /// assigns a new id and stamps both modifications with the given user and the current time.
        /// Folder and GenericAction come from ReadXml with this table, so they must have resolved
        /// to objects, because AddGeoIp reads their Id. Each newly stored record is written to the
        /// output.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (IGeoIp gip in DeserializeItems(reader))
                {
                    IGeoIp id = AddGeoIp(user, gip.OrderId, gip.Folder, gip.Type, gip.Scope, gip.Name, gip.Description, gip.Enabled, gip.ProcessNext, gip.GenericAction, gip.DynamicUpdateGuid, gip.Log);
                    XmlSerializer.Serialize(writer, id);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Each record is written back after the update by reloading it, so the output carries the
        /// stored state, including the fresh LMDate and LMUser.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (IGeoIp gip in DeserializeItems(reader))
                {
                    UpdateGeoIp(user, gip);
                    XmlSerializer.Serialize(writer, GetGeoIpByID(gip.Id));
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Returns an empty list when the reader is not on an element. Otherwise it walks the
        /// children of the wrapper element. Children named like this table are deserialized with
        /// this table passed, so folder, action and installation ids resolve. Other nodes are
        /// stepped past with Read. The final ReadEndElement consumes the wrapper's closing tag.
        /// </summary>
        private List<IGeoIp> DeserializeItems(XmlReader reader)
        {
            List<IGeoIp> gipCol = new List<IGeoIp>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xcr = new XmlChunkReader(reader))
                {
                    while (xcr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xcr.Name == this.Name)
                            gipCol.Add((IGeoIp)XmlSerializer.Deserialize(xcr, this));
                        else
                            xcr.Read();
                    }
                    xcr.ReadEndElement();
                }
            }
            return (gipCol);
        }

        /// <summary>
        /// Holds one record. Installation, Id, Created and LastModified are read-only and are set
        /// only by the constructor or by ReadXml. The other fields are settable, so callers can
        /// edit a record before passing it to UpdateGeoIp.
        /// </summary>
        public class GeoIp : IGeoIp
        {
            /// <summary>
            /// Needed by the XML serializer. It starts with Id and OrderId at -1, type Standard,
            /// scope Both, empty strings, Guid.Empty and null references, which ReadXml then
            /// overwrites field by field.
            /// </summary>
            public GeoIp()
                : this(null, null, -1, -1, GeoIpTypeEnum.Standard, GeoIpScopeEnum.Both, "", "", false, false, null, Guid.Empty, false, null, null) { }

            public GeoIp(IInstallation installation, IAdminFolder folder, int id, int orderId, GeoIpTypeEnum type, GeoIpScopeEnum scope, string name, string description, bool enabled, bool processNext, IGenericAction action, Guid dynamicUpdateGuid, bool log, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _orderId = orderId;
                _type = type;
                _scope = scope;
                _name = name;
                _description = description;
                _enabled = enabled;
                _processNext = processNext;
                _action = action;
                _dynamicUpdateGuid = dynamicUpdateGuid;
                _log = log;
                _created = created;
                _lastModified = lastModified;
            }

            #region ITableRecord Members

            private IInstallation _installation;

            public IInstallation Installation { get { return (_installation); } }

            private IAdminFolder _folder;

            public IAdminFolder Folder
            {
                get { return (_folder); }
                set { _folder = value; }
            }

            private int _id;

            public int Id { get { return (_id); } }

            #endregion

            #region IGeoIp Members

            private int _orderId;

            public int OrderId
            {
                get { return (_orderId); }
                set { _orderId = value; }
            }

            private string _name;

            public string Name
            {
                get { return (_name); }
                set { _name = value; }
            }

            private string _description;

            public string Description
            {
                get { return (_description); }
                set { _description = value; }
            }

            private GeoIpTypeEnum _type;

            public GeoIpTypeEnum Type
            {
                get { return (_type); }
                set { _type = value; }
            }

            private GeoIpScopeEnum _scope;

            public GeoIpScopeEnum Scope
            {
                get { return (_scope); }
                set { _scope = value; }
            }

            private bool _enabled;

            public bool Enabled
            {
                get { return (_enabled); }
                set { _enabled = value; }
            }

            private bool _processNext;

            public bool ProcessNext
            {
                get { return (_processNext); }
                set { _processNext = value; }
            }

            private IGenericAction _action;

            public IGenericAction GenericAction
            {
                get { return (_action); }
                set { _action = value; }
            }

            private Guid _dynamicUpdateGuid;

            public Guid DynamicUpdateGuid
            {
                get { return (_dynamicUpdateGuid); }
                set { _dynamicUpdateGuid = value; }
            }

            private bool _log;

            public bool Log
            {
                get { return (_log); }
                set { _log = value; }
            }

            private IUserModification _created;

            public IUserModification Created { get { return (_created); } }

            private IUserModification _lastModified;

            public IUserModification LastModified { get { return (_lastModified); } }

            #endregion

            #region IExtendedDataRecord Members

            private bool _newRecord;

            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            private bool _changedRecord;

            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            private bool _deleteRecord;

            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }

            #endregion

            #region IXmlSerializable Members

            /// <summary>
            /// Returning null is the usual IXmlSerializable answer when no schema is provided.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// With no table, the InstallationId, FolderId and ActionId elements are read and
            /// discarded, so those references keep their previous values.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Children may arrive in any order and are matched by element name. These names differ
            /// from the database columns, for example Enabled rather than Enable and ActionId
            /// rather than GenericActionId. Any element absent from the XML leaves its field at its
            /// current value. Each lookup table opened for an id is disposed right after the
            /// lookup.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xcr = new XmlChunkReader(reader))
                    {
                        while (xcr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xcr.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                    {
                                        // The installation table is built from the given table's
                                        // Computer and Pipe, unlike the folder and action lookups,
                                        // which are built from the table itself.
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                            _installation = ti.GetInstallationByID(XmlConvert.ToInt32(xcr.ReadElementContentAsString()));
                                    }
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;
                                case "FolderId":
                                    if (table != null)
                                    {
                                        using (TableAdminFolder taf = new TableAdminFolder(table))
                                            _folder = taf.GetAdminFolderByID(XmlConvert.ToInt32(xcr.ReadElementContentAsString()));
                                    }
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(xcr.ReadElementContentAsString());
                                    break;
                                case "OrderId":
                                    _orderId = XmlConvert.ToInt32(xcr.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Parses the enum name written by WriteXml. Enum.Parse is
                                    // case-sensitive here, and an unknown name throws
                                    // ArgumentException.
                                    _type = (GeoIpTypeEnum)Enum.Parse(typeof(GeoIpTypeEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Scope":
                                    _scope = (GeoIpScopeEnum)Enum.Parse(typeof(GeoIpScopeEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xcr.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = xcr.ReadElementContentAsString();
                                    break;
                                case "Enabled":
                                    // XmlConvert.ToBoolean accepts "true", "false", "1" and "0",
                                    // which covers what XmlConvert.ToString writes.
                                    _enabled = XmlConvert.ToBoolean(xcr.ReadElementContentAsString());
                                    break;
                                case "ProcessNext":
                                    _processNext = XmlConvert.ToBoolean(xcr.ReadElementContentAsString());
                                    break;
                                case "ActionId":
                                    if (table != null)
                                    {
                                        using (TableGenericAction tga = new TableGenericAction(table))
                                            _action = tga.GetGenericActionByID(XmlConvert.ToInt32(xcr.ReadElementContentAsString()));
                                    }
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;
                                case "Log":
                                    _log = XmlConvert.ToBoolean(xcr.ReadElementContentAsString());
                                    break;
                                // Expects a UserModification element inside Created, in the shape
                                // WriteXml produces. ReadEndElement then closes the Created
                                // element.
                                case "Created":
                                    if (xcr.ReadToDescendant("UserModification"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                                        _created = (IUserModification)xs.Deserialize(xcr);
                                    }
                                    xcr.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xcr.ReadToDescendant("UserModification"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                                        _lastModified = (IUserModification)xs.Deserialize(xcr);
                                    }
                                    xcr.ReadEndElement();
                                    break;
                                // Unknown elements are skipped whole, content included, so newer
                                // or extra fields in the XML do not stop the read.
                                default:
                                    xcr.Skip();
                                    break;
                            }
                        }
                        // Consumes the closing tag of the record element so the caller's reader
                        // sits after this record.
                        xcr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the children in a fixed order under the same names ReadXml matches.
            /// Installation, Folder and GenericAction must be non-null, because their Id is read.
            /// The type and scope enums are written by name. Each modification is wrapped in its
            /// own element and serialized as UserModification, so the stored objects must be of
            /// that type for XmlSerializer to accept them.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
                {
                    xcw.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    xcw.WriteElementString("FolderId", XmlConvert.ToString(this.Folder.Id));
                    xcw.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xcw.WriteElementString("OrderId", XmlConvert.ToString(this.OrderId));
                    xcw.WriteElementString("Type", this.Type.ToString());
                    xcw.WriteElementString("Scope", this.Scope.ToString());
                    xcw.WriteElementString("Name", this.Name);
                    xcw.WriteElementString("Description", this.Description);
                    xcw.WriteElementString("Enabled", XmlConvert.ToString(this.Enabled));
                    xcw.WriteElementString("ProcessNext", XmlConvert.ToString(this.ProcessNext));
                    xcw.WriteElementString("ActionId", XmlConvert.ToString(this.GenericAction.Id));
                    xcw.WriteElementString("Log", XmlConvert.ToString(this.Log));
                    xcw.WriteStartElement("Created");
                    XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                    xs.Serialize(xcw, this.Created);
                    xcw.WriteEndElement();
                    xcw.WriteStartElement("LastModified");
                    xs = new XmlSerializer(typeof(UserModification));
                    xs.Serialize(xcw, this.LastModified);
                    xcw.WriteEndElement();
                }
            }

            #endregion
        }
    }
}
