/*
 * Stores Surbl entries as dictionary rows in a BaseTable-backed table, turns those rows into Surbl
 * objects, and reads and writes them as XML for bulk operations. Rows map to objects through
 * ToObject. Add and update go the other way, building column dictionaries whose keys (ProcNext,
 * CDate, LMUser and so on) differ from the property names. Surbls is the entry point for every
 * listing and lookup, and it keeps only rows of the current installation. The XML methods take a
 * stream of Surbl elements from DeserializeItems, apply one table operation per item, and echo
 * each affected record inside a single "Result" element.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Security.Permissions;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using System.Xml;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    #region TableSurbl
    /// <summary>
    /// Table class for Surbl records; every read goes through the BaseTable rows and every write
    /// goes through AddRow, UpdateRow or DeleteRow keyed on the record id.
    /// </summary>
    [Serializable]
    public class TableSurbl : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// In-memory record of one table row, also used as the XML element type for import and
        /// export.
        /// </summary>
        public class Surbl : ISurbl, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            #region Constructors
            /// <summary>
            /// Parameterless form needed by XML deserialization; ids start at -1, strings start
            /// empty, and the null descriptor leaves Credentials null until ReadXml fills fields
            /// in.
            /// </summary>
            public Surbl() : this (null, null, -1, -1, SurblTypeEnum.Standard, SurblScopeEnum.Standard, "", "", false, false, "", null, false, null, null) { }
            public Surbl(IInstallation installation, IAdminFolder folder, int id, int orderId, SurblTypeEnum type, SurblScopeEnum scope, string name, string description, bool enabled, bool processNext, string host, string descriptor, bool log, IUserModification created, IUserModification lastModified)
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
                _host = host;
                // Credentials are only built from a non-empty descriptor, so a missing or empty
                // descriptor leaves _credentials null.
                if (!string.IsNullOrEmpty(descriptor)) { _credentials = QuariTo.Common.Credentials.GetCredentials(descriptor); }
                _log = log;
                _created = created;
                _lastModified = lastModified;
            }
            #endregion

            #region Public Members
            IInstallation _installation;
            public IInstallation Installation { get { return _installation; } }

            IAdminFolder _folder;
            public IAdminFolder Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            int _id;
            public int Id { get { return _id; } }

            int _orderId;
            public int OrderId
            {
                get { return _orderId; }
                set { _orderId = value; }
            }

            string _name;
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            string _description;
            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            SurblTypeEnum _type;
            public SurblTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            SurblScopeEnum _scope;
            public SurblScopeEnum Scope
            {
                get { return _scope; }
                set { _scope = value; }
            }

            bool _enabled;
            public bool Enabled
            {
                get { return _enabled; }
                set { _enabled = value; }
            }

            bool _processNext;
            public bool ProcessNext
            {
                get { return _processNext; }
                set { _processNext = value; }
            }

            string _host;
            public string Host
            {
                get { return _host; }
                set { _host = value; }
            }

            ICredentials _credentials;
            public ICredentials Credentials
            {
                get { return _credentials; }
                set { _credentials = value; }
            }

            bool _log;
            public bool Log
            {
                get { return _log; }
                set { _log = value; }
            }


            IUserModification _created;
            public IUserModification Created { get { return _created; } }

            IUserModification _lastModified;
            public IUserModification LastModified { get { return _lastModified; } }
            #endregion

            #region ITableRecord Members

            /// <summary>
            /// Record-state flags required by ITableRecord; the table methods here only store them
            /// and never read them.
            /// </summary>
            bool _newRecord;
            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            bool _changedRecord;
            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            bool _deleteRecord;
            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }
            #endregion

            #region ISurbl Members
            /// <summary>
            /// Appends the host as the last label to the formatted link; if FormatLookupUrl
            /// returned "a.b" and Host is "h.test", the result is "a.b.h.test".
            /// </summary>
            public string LookupString(string link)
            {
                return string.Format("{0}.{1}", UrlUtils.FormatLookupUrl(link), _host);
            }

            #endregion

            #region IXmlSerializable Members

            /// <summary>
            /// IXmlSerializable expects null here; the element layout is defined by ReadXml and
            /// WriteXml, not by a schema.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                //must return null
                return null;
            }

            /// <summary>
            /// Reads without a table, so InstallationId and FolderId are consumed but not resolved,
            /// and Installation and Folder keep their earlier values (null after the default
            /// constructor).
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader)
            {
                ((IXmlDataRecordSerializable)this).ReadXml(reader, null);
            }

            #endregion

            #region IXmlDataRecordSerializable Members

            /// <summary>
            /// Children may come in any order, and unknown elements are skipped. Fields with no
            /// matching element keep their constructor defaults. The table is only needed to turn
            /// the installation and folder ids back into objects.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader readerChunk = new XmlChunkReader(reader))
                    {
                        while (readerChunk.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (readerChunk.Name)
                            {
                                case "InstallationId":
                                    // With no table there is nothing to look the id up in, but the
                                    // element content must still be read so the reader moves on to
                                    // the next sibling.
                                    if (table != null)
                                    {
                                        // A TableInstallation is opened on the table's Computer
                                        // and Pipe for each InstallationId element and disposed
                                        // right after the lookup.
                                        using (TableInstallation tableInstallation = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = tableInstallation.GetInstallationByID(XmlConvert.ToInt32(readerChunk.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        readerChunk.ReadElementContentAsString();
                                    break;
                                case "FolderId":
                                    if (table != null)
                                    {
                                        // Folder lookup reuses the passed table to build a
                                        // TableAdminFolder, the same way ToObject does.
                                        using (TableAdminFolder tableFolder = new TableAdminFolder(table))
                                        {
                                            _folder = tableFolder.GetAdminFolderByID(XmlConvert.ToInt32(readerChunk.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        readerChunk.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    // XmlConvert.ToInt32 throws a FormatException for text that is
                                    // not a valid integer, which ends the whole read.
                                    _id = XmlConvert.ToInt32(readerChunk.ReadElementContentAsString());
                                    break;
                                case "OrderId":
                                    _orderId = XmlConvert.ToInt32(readerChunk.ReadElementContentAsString());;
                                    break;
                                case "Type":
                                    // Enum.Parse accepts the member names that WriteXml produces
                                    // with ToString, and also numeric text; an unknown name throws
                                    // an ArgumentException.
                                    _type = (SurblTypeEnum)Enum.Parse(typeof(SurblTypeEnum), readerChunk.ReadElementContentAsString());
                                    break;
                                case "Scope":
                                    _scope = (SurblScopeEnum)Enum.Parse(typeof(SurblScopeEnum), readerChunk.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = readerChunk.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = readerChunk.ReadElementContentAsString();
                                    break;
                                // The element is named "Enable", not "Enabled", to match WriteXml
                                // and the table column.
                                case "Enable":
                                    _enabled = XmlConvert.ToBoolean(readerChunk.ReadElementContentAsString());
                                    break;
                                case "ProcessNext":
                                    _processNext = XmlConvert.ToBoolean(readerChunk.ReadElementContentAsString());
                                    break;
                                case "Host":
                                    _host = readerChunk.ReadElementContentAsString();
                                    break;
                                case "Credentials":
                                    // The wrapper element holds an inner Credentials element.
                                    // ReadToDescendant moves onto that inner element so the
                                    // XmlSerializer can read it, and ReadEndElement then consumes
                                    // the wrapper's end tag.
                                    if (readerChunk.ReadToDescendant("Credentials"))
                                    {
                                        _credentials = (ICredentials)new XmlSerializer(typeof(Credentials)).Deserialize(readerChunk);
                                    }
                                    readerChunk.ReadEndElement();
                                    break;
                                case "Log":
                                    _log = XmlConvert.ToBoolean(readerChunk.ReadElementContentAsString());
                                    break;
                                case "Created":
                                    // Same wrapper pattern as Credentials: an outer Created
                                    // element around a serialized UserModification.
                                    if (readerChunk.ReadToDescendant("UserModification"))
                                    {
                                        _created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(readerChunk);
                                    }
                                    readerChunk.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (readerChunk.ReadToDescendant("UserModification"))
                                    {
                                        _lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(readerChunk);
                                    }
                                    readerChunk.ReadEndElement();
                                    break;
                                default:
                                    readerChunk.Skip();
                                    break;
                            }
                        }

                        // Consumes the end tag of the record element so the caller's reader sits
                        // after this record.
                        readerChunk.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the elements in the order ReadXml can read back. Installation, Folder,
            /// Created and LastModified are dereferenced or serialized without null checks, so a
            /// record being written needs them set. Credentials is the only optional element.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter data = new XmlChunkWriter(writer))
                {
                    // Only the installation and folder ids are written; ReadXml resolves them back
                    // to objects when it is given a table.
                    data.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    data.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
                    data.WriteElementString("Id", XmlConvert.ToString(Id));
                    data.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
                    data.WriteElementString("Type", Type.ToString());
                    data.WriteElementString("Scope", Scope.ToString());
                    data.WriteElementString("Name", Name);
                    data.WriteElementString("Description", Description);
                    data.WriteElementString("Enable", XmlConvert.ToString(Enabled));
                    data.WriteElementString("ProcessNext", XmlConvert.ToString(ProcessNext));
                    data.WriteElementString("Host", Host);
                    // Credentials is left out entirely when null, so ReadXml leaves the field at
                    // its default on the way back in.
                    if (Credentials != null)
                    {
                        data.WriteStartElement("Credentials");
                        new XmlSerializer(typeof(Credentials)).Serialize(data, Credentials);
                        data.WriteEndElement();
                    }
                    data.WriteElementString("Log", XmlConvert.ToString(Log));
                    data.WriteStartElement("Created");
                    new XmlSerializer(typeof(UserModification)).Serialize(data, Created);
                    data.WriteEndElement();
                    data.WriteStartElement("LastModified");
                    new XmlSerializer(typeof(UserModification)).Serialize(data, LastModified);
                    data.WriteEndElement();
                }
            }
            #endregion
        }

        //this is required when deriving from the BaseTable class or adding columns
        private const string constTableName = "Surbl";

        #region Constructor
        /// <summary>
        /// Each constructor passes constTableName to BaseTable so all row operations target the
        /// Surbl table.
        /// </summary>
        public TableSurbl(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        public TableSurbl(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }
        /// <summary>
        /// Builds on an existing BaseTable instance.
        /// </summary>
        public TableSurbl(BaseTable bt) : base(bt, constTableName) { }
        #endregion

        #region Public Members
        /// <summary>
        /// Admin users are cast to IUser and handled by the general overload.
        /// </summary>
        public ISurbl AddSurbl(IAdminUser user, int orderId, IAdminFolder folder, SurblTypeEnum type, SurblScopeEnum scope, string name, string description, bool enabled, bool processNext, string host, QuariTo.Common.ICredentials credentials, bool log)
        {
            return AddSurbl((IUser)user, orderId, folder, type, scope, name, description, enabled, processNext, host, credentials, log);
        }

        /// <summary>
        /// Builds a column dictionary and inserts it. The stored row is then read back, so the
        /// caller gets the new id and the values as stored. If AddRow returns no id, a
        /// DataAccessException is thrown and nothing is returned.
        /// </summary>
        public ISurbl AddSurbl(IUser user, int orderId, IAdminFolder folder, SurblTypeEnum type, SurblScopeEnum scope, string name, string description, bool enabled, bool processNext, string host, QuariTo.Common.ICredentials credentials, bool log)
        {
            //add row
            Dictionary<string, object> addRow = new Dictionary<string, object>();
            // The installation always comes from the table's CurrentInstallation, never from the
            // caller, so records are added to the installation the table was opened for.
            addRow["InstallationId"] = CurrentInstallation.Id;
            addRow["FolderId"] = folder.Id;
            addRow["OrderId"] = orderId;
            // Type and Scope are stored as short; ToObject unboxes them as short before converting
            // back to the enums.
            addRow["Type"] = (short)type;
            addRow["Scope"] = (short)scope;
            addRow["Name"] = name;
            addRow["Description"] = description;
            addRow["Enable"] = enabled;
            addRow["ProcNext"] = processNext;
            addRow["Host"] = host;
            
            // Without credentials the Descriptor column is not set at all, so ToObject later gets
            // whatever the table stores by default.
            if (credentials != null)
            {
                addRow["Descriptor"] = credentials.Descriptor;
            }

            addRow["Log"] = log;

            // Creation and last-modified stamps come from two separate DateTime.Now calls, so they
            // can differ by a few ticks.
            addRow["CDate"] = DateTime.Now;
            addRow["CUser"] = user.Name;
            addRow["LMDate"] = DateTime.Now;
            addRow["LMUser"] = user.Name;
            
            //try adding
            int? id = AddRow(addRow);

            //check result
            if (!id.HasValue) { throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName)); }

            //return the requested surbl
            return GetSurblByID(id.Value);
        }

        /// <summary>
        /// Admin users are cast to IUser and handled by the general overload.
        /// </summary>
        public bool UpdateSurbl(IAdminUser user, ISurbl surbl)
        {
            return UpdateSurbl((IUser)user, surbl);
        }

        /// <summary>
        /// Rewrites every editable column of the row with the record's Id. InstallationId and the
        /// creation stamp are not touched, so an update never moves a record to another
        /// installation. Surbl.Folder must be set because its Id is read. Returns the result of
        /// UpdateRow.
        /// </summary>
        public bool UpdateSurbl(IUser user, ISurbl surbl)
        {
            //create dictionary of information to update
            Dictionary<string, object> updateRow = new Dictionary<string, object>();
            updateRow["FolderId"] = surbl.Folder.Id;
            updateRow["OrderId"] = surbl.OrderId;
            updateRow["Type"] = (short)surbl.Type;
            updateRow["Scope"] = (short)surbl.Scope;
            updateRow["Name"] = surbl.Name;
            updateRow["Description"] = surbl.Description;
            updateRow["Enable"] = surbl.Enabled;
            updateRow["ProcNext"] = surbl.ProcessNext;
            updateRow["Host"] = surbl.Host;
            // Unlike AddSurbl, a null Credentials writes an explicit null Descriptor, which clears
            // any stored credentials.
            updateRow["Descriptor"] = surbl.Credentials != null ? surbl.Credentials.Descriptor : null;
            updateRow["Log"] = surbl.Log;
            updateRow["LMDate"] = DateTime.Now;
            updateRow["LMUser"] = user.Name;

            //try updating the record
            return UpdateRow(surbl.Id, updateRow);
        }

        /// <summary>
        /// Only the Id of the passed record is used; its other fields are ignored.
        /// </summary>
        public bool DeleteSurbl(ISurbl surbl)
        {
            return DeleteRow(surbl.Id);
        }

        /// <summary>
        /// Returns null when GetByID finds no row for the id; otherwise the row goes through
        /// ToObject.
        /// </summary>
        public ISurbl GetSurblByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);

            if (row != null)
            {
                return ToObject(row);
            }

            return null;
        }

        //checks whether a surbl with this name exists
        public bool SurblExists(string name)
        {
            return (SurblExists(name, null));
        }

        //checks whether a surbl with this name exists, ignoring the excluded one
        public bool SurblExists(string name, ISurbl exclude)
        {
            // Only records of the current installation take part, because Surbls filters by
            // installation.
            foreach (ISurbl surbl in Surbls)
            {
                // Case-insensitive match: "Main" and "main" count as the same name.
                if (string.Compare(surbl.Name, name, true) == 0)
                {
                    // The exclusion matches by Id, so a fresh object with the same Id is excluded
                    // too.
                    if ((exclude == null || exclude.Id != surbl.Id))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// One more than the largest OrderId in the current installation. Order ids 3 and 7 give 8,
        /// and an empty table gives 1 because the search starts at 0, which also means zero or
        /// negative order ids never lower the result.
        /// </summary>
        public int NextOrderId
        {
            get
            {
                int orderId = 0;

                foreach (ISurbl surbl in Surbls)
                {
                    if (surbl.OrderId > orderId)
                    {
                        orderId = surbl.OrderId;
                    }
                }

                return orderId += 1;
            }
        }

        /// <summary>
        /// Builds a new list with new Surbl objects on each access by scanning every row. Callers
        /// that loop over it, such as NextOrderId and SurblExists, pay a full scan each time.
        /// </summary>
        public List<ISurbl> Surbls
        {
            get
            {
                List<ISurbl> list = new List<ISurbl>();

                foreach (Dictionary<string, object> row in Rows)
                {
                    // Unboxing needs InstallationId to be stored as an int; rows of other
                    // installations are skipped.
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                    {
                        list.Add(ToObject(row));
                    }
                }

                return list;
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Converts a raw row into a Surbl. The unboxing casts need the exact stored types: Type
        /// and Scope as short, the ids as int. The installation is taken from the table, not from
        /// the row. Each call opens a TableAdminFolder to resolve the folder, and the user names
        /// are wrapped in new User objects inside the modification stamps.
        /// </summary>
        private ISurbl ToObject(Dictionary<string, object> row)
        {
            return new Surbl(CurrentInstallation,
                            new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
                            (int)row["SurblId"],
                            (int)row["OrderId"],
                            (SurblTypeEnum)(int)(short)row["Type"],
                            (SurblScopeEnum)(int)(short)row["Scope"],
                            (string)row["Name"],
                            (string)row["Description"],
                            (bool)row["Enable"],
                            (bool)row["ProcNext"],
                            (string)row["Host"],
                            (string)row["Descriptor"],
                            (bool)row["Log"],
                            new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                            new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }


        #endregion

        #region IXmlDataTableSerializable
        /// <summary>
        /// Element type the XML record serializer reads and writes for this table.
        /// </summary>
        private Type XmlSerializationType { get { return typeof(Surbl); } }
        XmlDataRecordSerializer _xmlSerializer;
        /// <summary>
        /// The serializer is built on first use and then reused for every later XML operation on
        /// this table instance.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer { get { if (_xmlSerializer == null) { _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType); } return _xmlSerializer; } }

        /// <summary>
        /// For each Surbl read from the input, the stored version is written to the output and then
        /// the row is deleted. Only each input item's Id is used, so the echoed record shows what
        /// was removed, not what was sent.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter writerChunk = new XmlChunkWriter(writer))
            {
                writerChunk.WriteStartElement("Result");

                foreach (ISurbl surbl in DeserializeItems(reader))
                {
                    //write row
                    XmlSerializer.Serialize(writerChunk, GetSurblByID(surbl.Id));
                    DeleteSurbl(surbl);
                }

                writerChunk.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 means no id filter, so every record of the current installation is written.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// Filters by reflection: findColumn is a Surbl property name, and the property's value is
        /// compared with object.Equals. The boxed types must match, so an int 5 is not equal to a
        /// long 5.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo findColumnInfo = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter writerChunk = new XmlChunkWriter(writer))
            {
                writerChunk.WriteStartElement("Result");

                foreach (ISurbl surbl in Surbls)
                {
                    if (object.Equals(findColumnInfo.GetValue(surbl, null), findValue))
                    {
                        XmlSerializer.Serialize(writerChunk, surbl);
                    }
                }

                writerChunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes every record of the current installation when id is -1, otherwise only the record
        /// with that Id.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter writerChunk = new XmlChunkWriter(writer))
            {
                writerChunk.WriteStartElement("Result");

                foreach (ISurbl surbl in Surbls)
                {
                    if (id == -1 || surbl.Id == id)
                    {
                        XmlSerializer.Serialize(writer, surbl);
                    }
                }

                writerChunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Adds one new record per input item. The incoming Id is ignored and a fresh one is
        /// assigned. Folder and installation come from the ids resolved during deserialization.
        /// Each new record is written back as stored, including its new id.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter writerChunk = new XmlChunkWriter(writer))
            {
                writerChunk.WriteStartElement("Result");

                foreach (ISurbl surbl in DeserializeItems(reader))
                {
                    ISurbl surblNew = AddSurbl(user, surbl.OrderId, surbl.Folder, surbl.Type,
                        surbl.Scope, surbl.Name, surbl.Description, surbl.Enabled, surbl.ProcessNext, surbl.Host, surbl.Credentials, surbl.Log);

                    XmlSerializer.Serialize(writer, surblNew);
                }

                writerChunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Updates each input item by its Id and then writes back the record as re-read from the
        /// table, so the output shows the stored state after the update.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter writerChunk = new XmlChunkWriter(writer))
            {
                writerChunk.WriteStartElement("Result");

                foreach (ISurbl surbl in DeserializeItems(reader))
                {
                    //update this surbl
                    UpdateSurbl(user, surbl);

                    XmlSerializer.Serialize(writer, GetSurblByID(surbl.Id));
                }

                writerChunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the child elements of the current root element. Children whose name equals the
        /// table's Name are deserialized with this table, so their installation and folder ids
        /// become objects. Any other node is stepped past with Read. An input whose first content
        /// is not an element gives an empty list.
        /// </summary>
        private List<ISurbl> DeserializeItems(XmlReader reader)
        {
            List<ISurbl> list = new List<ISurbl>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader readerChunk = new XmlChunkReader(reader))
                {

                    while (readerChunk.MoveToContent() == XmlNodeType.Element)
                    {
                        //found matching tag, deserialize the row and add to the table
                        if (readerChunk.Name == this.Name)
                            list.Add((ISurbl)XmlSerializer.Deserialize(readerChunk, this));
                        else
                            readerChunk.Read();
                    }

                    // Consumes the root's end tag so the caller's reader sits after the whole
                    // batch.
                    readerChunk.ReadEndElement();
                }
            }

            return list;
        }



        #endregion
    }

    #endregion
}
