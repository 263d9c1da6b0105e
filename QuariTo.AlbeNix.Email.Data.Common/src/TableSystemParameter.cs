/*
 * Maps rows of the "SystemParameters" table to name/value parameter objects scoped to the current
 * installation, and exposes them both as typed add, read, update and delete calls and as XML batch
 * operations. Writes build a column dictionary that includes audit columns (creating and
 * last-modifying user and time) and pass it to the base table's row methods. Reads turn each row
 * dictionary back into a nested SystemParameter through ToObject. The XML operations wrap their
 * output in a "Result" element, read incoming items through a lazily created record serializer,
 * and call the typed methods once per item.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableSystemParameter : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Table name handed to both base constructors and quoted in the insert failure message.
        /// </summary>
        private const string constTableName = "SystemParameters";

        /// <summary>
        /// In-memory form of one row: Id, Installation and the audit values are set only by the
        /// constructor or ReadXml, while Name and Value can be edited before the object is passed
        /// to UpdateSystemParameter.
        /// </summary>
        public class SystemParameter : ISystemParameter
        {
            private IInstallation _installation;
            private int _id;
            private string _name;
            private string _value;
            private IUserModification _created;
            private IUserModification _lastModified;

            /// <summary>
            /// The three record-state flags are only stored and returned here; nothing else in this
            /// file reads or sets them.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            
            /// <summary>
            /// Blank instance for ReadXml to fill: Id starts at -1, name and value as empty
            /// strings, installation and audit values as null.
            /// </summary>
            public SystemParameter()
                : this(null, -1, "", "", null, null)
            {
            }

            public SystemParameter(IInstallation installation, int id, string name, string value, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _name = name;
                _value = value;
                _created = created;
                _lastModified = lastModified;
            }


            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public string Name { get { return _name; } set { _name = value; } }
            public string Value { get { return _value; } set { _value = value; } }
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }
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

            #region IXmlSerializable Members

            /// <summary>
            /// No schema is supplied; the element layout is fixed by ReadXml and WriteXml.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(System.Xml.XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Child elements may come in any order and unknown ones are skipped. The table
            /// argument supplies Computer and Pipe for the installation lookup; without it the
            /// InstallationId text is still consumed so the reader advances, but _installation
            /// keeps its earlier value.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
            {
                // If the reader is not on an element, nothing is read and every field stays as it
                // was.
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xmlReader = new XmlChunkReader(reader))
                    {
                        // The loop ends when the next content is not an element, normally the
                        // record's own end tag, which is consumed after the loop.
                        while (xmlReader.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xmlReader.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                    {
                                        // A fresh installation table is opened for each lookup and
                                        // disposed as soon as the id is resolved.
                                        using (TableInstallation tableInstallation = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = tableInstallation.GetInstallationByID(XmlConvert.ToInt32(xmlReader.ReadElementContentAsString()));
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
                                case "Value":
                                    _value = xmlReader.ReadElementContentAsString();
                                    break;
                                case "Created":
                                    // Created wraps a nested UserModification element; if none is
                                    // found, the field keeps its earlier value, and ReadEndElement
                                    // then closes the Created wrapper either way.
                                    if (xmlReader.ReadToDescendant("UserModification"))
                                    {
                                        _created = (IUserModification)new System.Xml.Serialization.XmlSerializer(typeof(UserModification)).Deserialize(xmlReader);
                                    }
                                    xmlReader.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xmlReader.ReadToDescendant("UserModification"))
                                    {
                                        _lastModified = (IUserModification)new System.Xml.Serialization.XmlSerializer(typeof(UserModification)).Deserialize(xmlReader);
                                    }
                                    xmlReader.ReadEndElement();
                                    break;
                                default:
                                    // Unknown elements are skipped whole and their
                                    // content is ignored.
                                    xmlReader.Skip();
                                    break;
                            }
                        }
                        // Consumes the record's closing tag so the caller's reader is left just
                        // past this record.
                        xmlReader.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the same element names ReadXml accepts, in a fixed order. Installation must
            /// be set, because its Id is read; each audit value is serialized as a UserModification
            /// inside its wrapper element.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
                {
                    xmlWriter.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    xmlWriter.WriteElementString("Id", XmlConvert.ToString(Id));
                    xmlWriter.WriteElementString("Name", Name);
                    xmlWriter.WriteElementString("Value", Value);
                    xmlWriter.WriteStartElement("Created");
                    new System.Xml.Serialization.XmlSerializer(typeof(UserModification)).Serialize(xmlWriter, Created);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteStartElement("LastModified");
                    new System.Xml.Serialization.XmlSerializer(typeof(UserModification)).Serialize(xmlWriter, LastModified);
                    xmlWriter.WriteEndElement();
                }
            }

            #endregion
        }

        /// <summary>
        /// Created on first use by the XmlSerializer property and reused afterwards.
        /// </summary>
        private QuariTo.Data.XmlDataRecordSerializer _xmlSerializer;

        public TableSystemParameter(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableSystemParameter(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        /// <summary>
        /// Forwards to the IUser overload so both user kinds share one insert path.
        /// </summary>
        public ISystemParameter AddSystemParameter(IAdminUser user, string name, string value)
        {
            return AddSystemParameter((IUser)user, name, value);
        }

        /// <summary>
        /// Creation and last-modified columns both get this user's name and the local time;
        /// DateTime.Now is read twice, so the two stamps can differ slightly. The new row is then
        /// read back by its id, so the result carries the stored values, including the generated
        /// SystemParameterId.
        /// </summary>
        public ISystemParameter AddSystemParameter(IUser user, string name, string value)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["InstallationId"] = CurrentInstallation.Id;
            row["Name"] = name;
            row["Value"] = value;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            int? id = AddRow(row);
            // A null id from AddRow is treated as a failed insert and raised as a
            // DataAccessException naming the table.
            if (id == null)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }
            return GetSystemParameterByID((int)id);
        }

        /// <summary>
        /// Only the Id of the given parameter is used; its other fields are ignored.
        /// </summary>
        public bool DeleteSystemParameter(ISystemParameter sysParam)
        {
            return DeleteRow(sysParam.Id);
        }

        public bool UpdateSystemParameter(IAdminUser user, ISystemParameter sysParam)
        {
            return UpdateSystemParameter((IUser)user, sysParam);
        }

        /// <summary>
        /// Writes only Name, Value and the last-modified columns; InstallationId and the creation
        /// columns are left untouched. The result is whatever UpdateRow reports.
        /// </summary>
        public bool UpdateSystemParameter(IUser user, ISystemParameter sysParam)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Name"] = sysParam.Name;
            row["Value"] = sysParam.Value;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            return UpdateRow(sysParam.Id, row);
        }

        /// <summary>
        /// Loads every parameter of the current installation and compares names case-insensitively,
        /// so "MailHost" matches an existing "mailhost".
        /// </summary>
        public bool SystemParameterExists(string name)
        {
            foreach (ISystemParameter sysParam in SystemParameters)
            {
                if (string.Compare(sysParam.Name, name, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public ISystemParameter GetSystemParameterByName(string name)
        {
            // Index key values in order: installation id, then the name encoded as ASCII.
            List<DBIndexValueDefinition> indexValues = new List<DBIndexValueDefinition>();
            indexValues.Add(new DBIndexValueDefinition(typeof(Int32), CurrentInstallation.Id));
            indexValues.Add(new DBIndexValueDefinition(typeof(String), name, Encoding.ASCII));

            List<Dictionary<string, object>> rows = GetByIndex("INSTALLATION_NAME", indexValues);
            // If several rows match, the first one is returned; if none match, null is returned.
            if (rows.Count > 0)
            {
                return ToObject(rows[0]);
            }
            return null;
        }

        /// <summary>
        /// Returns null when no row has this id.
        /// </summary>
        public ISystemParameter GetSystemParameterByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
            {
                return ToObject(row);
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on every access by scanning all Rows and keeping those whose
        /// InstallationId equals the current installation's. Edits to the returned objects are not
        /// stored until UpdateSystemParameter is called.
        /// </summary>
        public List<ISystemParameter> SystemParameters
        {
            get
            {
                List<ISystemParameter> list = new List<ISystemParameter>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                    {
                        list.Add(ToObject(row));
                    }
                }
                return list;
            }
        }

        #region Private

        /// <summary>
        /// Installation is taken from CurrentInstallation rather than looked up from the row, and
        /// each audit user is rebuilt from the stored name alone. A DBNull or a value of another
        /// type in any of these columns makes its cast throw.
        /// </summary>
        private ISystemParameter ToObject(Dictionary<string, object> row)
        {
            return new SystemParameter(CurrentInstallation,
                (int)row["SystemParameterId"],
                (string)row["Name"],
                (string)row["Value"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }

        #endregion

        #region IXmlTableSerializable Members

        /// <summary>
        /// Type whose public properties GetRowsXml searches by name and which the record serializer
        /// reads and writes.
        /// </summary>
        private Type XmlSerializationType
        {
            get
            {
                return typeof(SystemParameter);
            }
        }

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
        /// Each stored record is serialized before it is deleted, so the result lists what was
        /// removed; only the Id of each incoming item is used.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISystemParameter row in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xw, GetSystemParameterByID(row.Id));
                    DeleteSystemParameter(row);
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 selects every parameter of the current installation.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn names a public property of SystemParameter, matched case-sensitively by
        /// GetProperty. Values are compared with object.Equals, so the type must match: for "Id",
        /// the int 5 matches but the string "5" does not.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo property = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISystemParameter row in SystemParameters)
                {
                    if (Equals(property.GetValue(row, null), findValue))
                    {
                        XmlSerializer.Serialize(xw, row);
                    }
                }
                xw.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISystemParameter row in SystemParameters)
                {
                    // With -1 every row passes; otherwise only the row with that exact id.
                    if (id == -1 || row.Id == id)
                    {
                        XmlSerializer.Serialize(writer, row);
                    }
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Only Name and Value are taken from each incoming item; id, installation and audit values
        /// come from the insert itself. Each stored record is written back as it was read after the
        /// insert.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISystemParameter item in DeserializeItems(reader))
                {
                    ISystemParameter sysParam = AddSystemParameter(user, item.Name, item.Value);
                    XmlSerializer.Serialize(writer, sysParam);
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Each item is updated and then read back, so the output shows the stored state with the
        /// new last-modified stamp.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISystemParameter row in DeserializeItems(reader))
                {
                    UpdateSystemParameter(user, row);
                    XmlSerializer.Serialize(writer, GetSystemParameterByID(row.Id));
                }
                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the children of the current wrapper element. Children whose name equals this
        /// table's Name are deserialized with this table passed along so the installation can be
        /// resolved. Any other node is stepped past one Read at a time. The whole input is
        /// collected before the callers change any row.
        /// </summary>
        private List<ISystemParameter> DeserializeItems(XmlReader reader)
        {
            List<ISystemParameter> items = new List<ISystemParameter>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xr = new XmlChunkReader(reader))
                {
                    while (xr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xr.Name == Name)
                        {
                            items.Add((ISystemParameter)XmlSerializer.Deserialize(xr, this));
                        }
                        else
                        {
                            xr.Read();
                        }
                    }
                    // Consumes the wrapper's end tag so the reader sits past the batch.
                    xr.ReadEndElement();
                }
            }
            return items;
        }
        #endregion
    }
}
