/*
 * Reads and writes named settings of the current installation in the Settings table, using the
 * inherited row methods and the INSTALLATION_NAME index, which is keyed by installation id and
 * name. A setting's data object is binary-serialized into the Data column on write and turned back
 * into an object on read. UpdateSetting inserts or updates by name and then rereads the record.
 * The XML entry points wrap their output in a Result element, read incoming records through
 * DeserializeItems and write them with a lazily built XmlDataRecordSerializer. The nested Setting
 * class is one record with its own XML form, and SettingDataBinder limits the types that base64
 * setting data read from XML may create.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    #region Table Class
    
    [Serializable]
    public class TableSettings : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "Settings";
        /// <summary>
        /// Created on first use by the XmlSerializer property and then kept for the table's
        /// lifetime.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer = null;

        /// <summary>
        /// Both constructors bind the table to one installation and to the Settings table; they
        /// differ only in whether the connection comes as a pipe string or a session manager.
        /// </summary>
        public TableSettings(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableSettings(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        #region Methods

        /// <summary>
        /// Updates a setting in the AlbeNixEmail database. If the setting does not exist
        /// insert it, otherwise update it.
        /// </summary>
        /// <param name="user">User account used to make the update.</param>
        /// <param name="type">Type of setting.</param>
        /// <param name="name">Name of the setting.</param>
        /// <param name="version">version of setting.</param>
        /// <param name="data">Data for the setting.</param>
        /// <returns>The updated setting.</returns>
        public ISetting UpdateSetting(IAdminUser user, SettingTypeEnum type, string name, SettingVersionEnum version, object data)
        {
            // The overload below reads user.Name, so the user must not come out of this cast as
            // null.
            return UpdateSetting(user as IUser, type, name, version, data);
        }
        /// <summary>
        /// Inserts when no setting of that name exists in the current installation and updates it
        /// otherwise. InstallationId is set only on insert, so an update leaves the row's owner
        /// unchanged. The final reread by name makes the returned setting carry the id the table
        /// assigned on insert and the values as stored.
        /// </summary>
        public ISetting UpdateSetting(IUser user, SettingTypeEnum type, string name, SettingVersionEnum version, object data)
        {
            Dictionary<string, object> newSetting = new Dictionary<string, object>();

            ISetting setting = GetSettingByName(name);
            if (setting == null)
                newSetting["InstallationId"] = CurrentInstallation.Id;

            newSetting["Type"] = (short)type;
            newSetting["Name"] = name;
            newSetting["Version"] = (short)version;
            // Null data becomes a null column; anything else must be binary-serializable, and
            // ToObject reverses it on read.
            newSetting["Data"] = data != null ? BinarySerialize.ToBuffer(data) : null;
            // Local time of the change, stored beside the user's name as the last-modified stamp.
            newSetting["LMDate"] = DateTime.Now;
            newSetting["LMUser"] = user.Name;

            if (setting == null)
            {
                AddRow(newSetting);
            }
            else
            {
                UpdateRow(setting.Id, newSetting);
            }
            setting = GetSettingByName(name);

            return setting;
        }

        /// <summary>
        /// Used to delete a setting.
        /// </summary>
        /// <param name="name">Setting itemname</param>
        public void DeleteSettingByName(string name)
        {
            // Looks the name up the same way as GetSettingByName and deletes only the first record
            // found; an unknown name deletes nothing.
            if(Mode==TableModeEnum.Reading)
            {
                // reading from installation
                List<DBIndexValueDefinition> names = new List<DBIndexValueDefinition>();
                names.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
                // The index key is the installation id followed by the name encoded as ASCII, so
                // both parts must match.
                names.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.ASCII));

                List<Dictionary<string, object>> recs = GetByIndex("INSTALLATION_NAME", names);
                if (recs.Count>0)
                    DeleteRow((int)recs[0]["SettingId"]);
            }
            else
            {
                List<DBIndexValueDefinition> names = new List<DBIndexValueDefinition>();
                names.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
                names.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.ASCII));

                List<Dictionary<string, object>> recs = GetByIndex("INSTALLATION_NAME", names);
                if (recs.Count>0)
                    DeleteRow((int)recs[0]["SettingId"]);
            }
        }

        /// <summary>
        /// Find a configuration by the name and retrieves it.
        /// </summary>
        /// <param name="name">Name of the configuration.</param>
        /// <returns>If the configuration was found, return a reference to that object, else null.</returns>
        public ISetting GetSettingByName(string name)
        {
            // Returns the first record the index gives for this installation and name, converted
            // by ToObject, or null when there is none.
            if (Mode == TableModeEnum.Reading)
            {
                // reading from installation
                List<DBIndexValueDefinition> names = new List<DBIndexValueDefinition>();
                names.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
                names.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.ASCII));

                List<Dictionary<string, object>> recs = GetByIndex("INSTALLATION_NAME", names);
                if (recs.Count > 0)
                    return ToObject(recs[0]);
            }
            else
            {
                List<DBIndexValueDefinition> names = new List<DBIndexValueDefinition>();
                names.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
                names.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.ASCII));

                List<Dictionary<string, object>> recs = GetByIndex("INSTALLATION_NAME", names);
                if (recs.Count > 0)
                    return ToObject(recs[0]);
            }
            return null;
        }

        /// <summary>
        /// Retrieves a setting based on the id. 
        /// </summary>
        /// <param name="id">Id of setting.</param>
        /// <returns>The setting object.</returns>
        public ISetting GetSettingById(int id)
        {
            // Linear scan over every setting of the current installation, each rebuilt from its
            // row; null when no id matches.
            foreach (ISetting setting in Settings)
                if (setting.Id == id)
                    return setting;
            return null;
        }

		public bool DeleteSetting(ISetting setting)
		{
            // Deletes by id only; nothing else on the passed setting is looked at, and the result
            // is whatever DeleteRow returns.
            return DeleteRow(setting.Id);
		}
        #endregion

        #region Private Properites/Methods
        /// <summary>
        /// Retrieve all the settings for the current installation.
        /// </summary>
        public List<ISetting> Settings
        {
            get
            {
                List<ISetting> list = new List<ISetting>();
                foreach (Dictionary<string,object> row in Rows)
                {
                    // Rows holds rows of every installation, so this filter keeps only the current
                    // one; a new Setting is built for each match on every read.
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                        list.Add(ToObject(row));
                }
                return list;
            }
        }

        private ISetting ToObject(Dictionary<string, object> row)
        {
            // Type and Version are stored as short, and a boxed short must be unboxed as short
            // before widening; casting it straight to int would throw InvalidCastException. A null
            // Data column yields null data, and the stamp is rebuilt from LMUser and LMDate.
            return new Setting(CurrentInstallation,
                (int)row["SettingId"],
                (SettingTypeEnum)(int)(short)row["Type"],
                (string)row["Name"],
                (SettingVersionEnum)(int)(short)row["Version"],
                row["Data"] != null ? BinarySerialize.ToObject((byte[])row["Data"]) : null,
                new UserModification(
                    new User((string)row["LMUser"]),
                    (DateTime)row["LMDate"]));
        }
        #endregion

        #region XML Methods and Properties

        // override XML properties
        private Type XmlSerializationType { get { return typeof(Setting); } }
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
        /// Each incoming setting is looked up by id and written before it is deleted, so the
        /// response holds the full stored record, not the one sent in.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");

                foreach (ISetting i in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xcw, GetSettingById(i.Id));
                    // 2 passes because we still need to send back a full object
                    DeleteSetting(i);
                }
                xcw.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer)
        {
            // An id of -1 makes the id overload write every setting of the current installation.
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn must name a public property of Setting. Values are compared with
        /// object.Equals on boxed values, so their types must match: a findValue of 5 as int
        /// matches an Id of 5, but 5 as long does not.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");

                foreach (ISetting setting in Settings)
                {
                    if (Equals(pi.GetValue(setting, null), findValue))
                        XmlSerializer.Serialize(xcw, setting);
                }
                xcw.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");

                foreach (ISetting setting in Settings)
                {
                    // -1 writes all settings; any other id writes at most the one setting with
                    // that id.
                    if (id == -1 || setting.Id == id)
                        XmlSerializer.Serialize(writer, setting);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Goes through UpdateSetting, which works by name, so inserting a name that already exists
        /// updates that setting. Any incoming Id is ignored, and the response holds the reread
        /// record.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");

                ISetting setting;
                foreach (ISetting i in DeserializeItems(reader))
                {
                    setting = UpdateSetting(user, i.Type, i.Name, i.Version, i.Data);
                    XmlSerializer.Serialize(writer, setting);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Same path as InsertRowsXml: records are matched by name, not by Id, and a name not yet
        /// stored is inserted.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");

                ISetting setting;
                foreach (ISetting i in DeserializeItems(reader))
                {
                    setting = UpdateSetting(user, i.Type, i.Name, i.Version, i.Data);
                    XmlSerializer.Serialize(writer, setting);
                }
                xcw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the wrapper element's children. Those whose element name equals this table's Name
        /// are deserialized as Setting, with this table passed so InstallationId can be resolved;
        /// any other node is stepped past with a single Read. Input that does not start with an
        /// element returns an empty list.
        /// </summary>
        private List<ISetting> DeserializeItems(XmlReader reader)
        {
            List<ISetting> list = new List<ISetting>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xcr = new XmlChunkReader(reader)) 
                {
                    while (xcr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xcr.Name == Name)
                            list.Add((ISetting)XmlSerializer.Deserialize(xcr, this));
                        else
                            xcr.Read();
                    }
                    // Consumes the wrapper's end tag so the reader sits after the whole request.
                    xcr.ReadEndElement();
                }
            }
            return list;
        }

        #endregion

        #region Setting Class
        /// <summary>
        /// One stored setting. Its values are read-only apart from the three action flags and are
        /// set either by the full constructor or by ReadXml.
        /// </summary>
        public class Setting : ISetting, IXmlDataRecordSerializable
        {
            #region Member Variables
            private IInstallation _installation;
            private int _id;
            private SettingTypeEnum _type;
            private string _name;
            private SettingVersionEnum _version;
            private object _data;
            private IUserModification _lastModified;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            #endregion
            
            #region Constructors
            /// <summary>
            /// Parameterless form used when reading XML: no installation, id -1, type User, an
            /// empty name, and null data and stamp.
            /// </summary>
            public Setting() : this(null, -1, SettingTypeEnum.User, "", SettingVersionEnum.AlbeNixEmail8, null, null)
            { 
            }
            public Setting(IInstallation installation, int id, SettingTypeEnum type, string name, SettingVersionEnum version, object data, IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _type = type;
                _name = name;
                _version = version;
                _data = data;
                _lastModified = lastModified;
            }
            #endregion
            
            #region Public Methods/Properties
            public IInstallation Installation { get { return _installation; } }
            public int Id { get { return _id; } }
            public SettingTypeEnum Type { get { return _type; } }
            public string Name { get { return _name; } }
            public SettingVersionEnum Version { get { return _version; } }
            public object Data { get { return _data; } }
            public IUserModification LastModified { get { return _lastModified; } }
            #endregion
            #region Action Flags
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

            public void ReadXml(System.Xml.XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Walks the record's child elements in any order, setting the matching field and
            /// skipping unknown ones. Type and Version are parsed by enum name, the form WriteXml
            /// writes with ToString; Enum.Parse also accepts a numeric string.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
            {
                if(reader.MoveToContent()==XmlNodeType.Element)
                {
                    using(XmlChunkReader xcr = new XmlChunkReader(reader))
                    {
                        while (xcr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch(xcr.Name)
                            {
                                case "InstallationId":
                                    // The installation is looked up through a TableInstallation
                                    // opened on the table's Computer and Pipe only when a table is
                                    // given; otherwise the value is still read so the reader moves
                                    // past it.
                                    if(table !=null)
                                    {
                                        using (TableInstallation tableInstallation = new TableInstallation(table.Computer, table.Pipe))
                                            _installation = tableInstallation.GetInstallationByID(XmlConvert.ToInt32(xcr.ReadElementContentAsString()));
                                    }
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(xcr.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    _type = (SettingTypeEnum)Enum.Parse(typeof(SettingTypeEnum),xcr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xcr.ReadElementContentAsString();
                                    break;
                                case "Version":
                                    _version = (SettingVersionEnum)Enum.Parse(typeof(SettingVersionEnum),xcr.ReadElementContentAsString());
                                    break;
                                case "Data":
                                    throw new Exception("NOT IMPLEMENTED");
                                case "DataStr":
                                    _data = xcr.ReadElementContentAsString();
                                    break;
                                case "DataObj":
                                    // The base64 text is decoded and binary-deserialized through
                                    // SettingDataBinder, so only the types it allows can be
                                    // created.
                                    _data = BinarySerialize.ToObject(Convert.FromBase64String(xcr.ReadElementContentAsString()), new SettingDataBinder());
                                    break;
                                case "LastModified":
                                    // After the optional UserModification child, ReadEndElement
                                    // closes LastModified.
                                    if(xcr.ReadToDescendant("UserModification"))
                                        _lastModified = (IUserModification)(new XmlSerializer(typeof(UserModification))).Deserialize(xcr);
                                    xcr.ReadEndElement();
                                    break;
                                default:
                                    xcr.Skip();
                                    break;
                            }
                        }
                        // Closes the record element so the caller's reader continues with the next
                        // sibling.
                        xcr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the fields as child elements. Installation must be set, because its Id is
            /// written first.
            /// </summary>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                using(XmlChunkWriter xcw = new XmlChunkWriter(writer))
                {
                    xcw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    xcw.WriteElementString("Id", XmlConvert.ToString(Id));
                    xcw.WriteElementString("Type", Type.ToString());
                    xcw.WriteElementString("Name", Name);
                    xcw.WriteElementString("Version", Version.ToString());

                    // Data gets a type attribute holding its runtime type name. IXmlSerializable
                    // values are nested as XML; strings, booleans, shorts and ints are written as
                    // text; anything else is written as base64 of its binary form.
                    if (Data != null)
                    {
                        xcw.WriteStartElement("Data");
                        xcw.WriteAttributeString("type", Data.GetType().ToString());
                        if (Data is IXmlSerializable)
                            (new XmlSerializer(Data.GetType())).Serialize(xcw, Data);
                        else if (Data is String)
                            xcw.WriteValue((String)Data);
                        else if (Data is Boolean)
                            xcw.WriteValue((Boolean)Data);
                        else if (Data is Int16)
                            xcw.WriteValue((Int16)Data);
                        else if (Data is Int32)
                            xcw.WriteValue((Int32)Data);
                        else if (Data is Nullable<Int32>)
                            xcw.WriteValue((Nullable<Int32>)Data);
                        else
                            xcw.WriteValue(Convert.ToBase64String(BinarySerialize.ToBuffer(Data)));

                        xcw.WriteEndElement();
                    }

                    // The stamp is written through XmlSerializer as a UserModification element
                    // inside LastModified, the shape ReadXml looks for.
                    xcw.WriteStartElement("LastModified");
                    (new XmlSerializer(typeof(UserModification))).Serialize(xcw, LastModified);
                    xcw.WriteEndElement();
                }
            }

            #endregion
        }
        #endregion

        #region SettingDataBinder Class
        /// <summary>
        /// Lets through, where a setting's data object is read from XML, only what setting data is
        /// made of: the product's own types (none built on another framework class, such as a
        /// DataSet), primitives, enums, strings, dates, Guids, IP addresses, URIs and the generic
        /// collections. Any other type stops the read with a SerializationException.
        /// </summary>
        internal sealed class SettingDataBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the type by assembly-qualified name without throwing, so an unknown
                // type and a disallowed one are both rejected with SerializationException.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Type not allowed in setting data: " + typeName);
                return type;
            }

            private static bool IsAllowed(Type type)
            {
                // Arrays are judged by element type, and generic types by every argument and then
                // by their definition. List<int> passes on int and then on List<>, which comes
                // from the core library's System.Collections.Generic; Dictionary<string, DataSet>
                // fails on DataSet.
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    foreach (Type arg in type.GetGenericArguments())
                        if (!IsAllowed(arg))
                            return false;
                    type = type.GetGenericTypeDefinition();
                }
                string assembly = type.Assembly.GetName().Name;
                // Product types count when their assembly name starts with QuariTo or AlbeNix. and
                // they are interfaces, enums, or classes and structs whose base chain reaches
                // object or ValueType through allowed types. A product class derived from DataSet
                // fails, because DataSet is checked against the list below.
                if (assembly.StartsWith("QuariTo") || assembly.StartsWith("AlbeNix."))
                    return type.IsInterface || type.IsEnum || type.BaseType == typeof(object) || type.BaseType == typeof(ValueType) || IsAllowed(type.BaseType);
                // Nullable<> is listed because a type such as int? has already been reduced to its
                // definition above. System.Collections.Generic types pass only when they come from
                // the core library.
                return type.IsPrimitive || type.IsEnum || type == typeof(object) || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan)
                    || type == typeof(Guid) || type == typeof(Nullable<>) || type == typeof(IPAddress) || type == typeof(Uri)
                    || (type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic");
            }
        }
        #endregion
    }

    #endregion
}
