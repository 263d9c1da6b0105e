/*
 * Maps auto-reply records between a BaseTable row store and AutoReply objects, and exchanges them
 * as XML. Add and update build a dictionary of column values from the caller's objects and stamp
 * the user and time. Reads go through AutoReplies or GetAutoReplyByID, which turn rows into
 * AutoReply instances by resolving folder, filter, schedule and template ids through their own
 * table classes. The XML methods read a batch with DeserializeItems, apply each record to the
 * store, and write the stored result inside a Result element. AutoReply does the per-record XML
 * reading and writing and resolves referenced ids only when it is given a table.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableAutoReplies : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Table name passed by all three constructors to BaseTable, so each form works on the same
        /// table.
        /// </summary>
        private const string constTableName = "AutoReply";

        public TableAutoReplies(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        /// <summary>
        /// Builds on an existing BaseTable. ToObject and ReadXml use this same pattern, passing an
        /// existing table, to open the folder, filter, schedule and template tables.
        /// </summary>
        public TableAutoReplies(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        public TableAutoReplies(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        /// <summary>
        /// Casts the admin user to QuariTo.Common.IUser and forwards the call, so both overloads
        /// write the same columns.
        /// </summary>
        public Int32? AddAutoReply(IAdminUser user, IAdminFolder folder, AutoReplyTypeEnum type, String name, String description, Boolean enable, IFilter filter, Boolean hasSchedule, ISchedule schedule, ITemplate template, String actionData)
        {
            return AddAutoReply((QuariTo.Common.IUser)user, folder, type, name, description, enable, filter, hasSchedule, schedule, template, actionData);
        }

        /// <summary>
        /// InstallationId comes from CurrentInstallation rather than from an argument, and the type
        /// is stored as Int16. ScheduleId is written only when hasSchedule is true, so schedule may
        /// be null otherwise; folder, filter, template and user are dereferenced and must be
        /// non-null. The creation and last-modified columns get the same user name, each with its
        /// own DateTime.Now call. The result is whatever AddRow returns, a nullable id.
        /// </summary>
        public Int32? AddAutoReply(QuariTo.Common.IUser user, IAdminFolder folder, AutoReplyTypeEnum type, String name, String description, Boolean enable, IFilter filter, Boolean hasSchedule, ISchedule schedule, ITemplate template, String actionData)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();

            fields["InstallationId"] = CurrentInstallation.Id;
            fields["FolderId"] = folder.Id;
            fields["Type"] = (Int16)type;
            fields["Name"] = name;
            fields["Description"] = description;
            fields["Enable"] = enable;
            fields["FilterId"] = filter.Id;
            fields["HasSchedule"] = hasSchedule;
            if (hasSchedule)
                fields["ScheduleId"] = schedule.Id;
            fields["TemplateId"] = template.Id;
            fields["ActionData"] = actionData;
            fields["CDate"] = DateTime.Now;
            fields["CUser"] = user.Name;
            fields["LMDate"] = DateTime.Now;
            fields["LMUser"] = user.Name;
            return AddRow(fields);
        }

        public Boolean DeleteAutoReply(IAutoReply autoReply)
        {
            return DeleteRow(autoReply.Id);
        }

        public Boolean UpdateAutoReply(IAdminUser user, IAutoReply autoReply)
        {
            return UpdateAutoReply((QuariTo.Common.IUser)user, autoReply);
        }

        /// <summary>
        /// Writes only the editable columns. InstallationId, Type and the creation stamp are not in
        /// the map, so this method cannot move a record to another installation or change its type.
        /// As in the add path, ScheduleId goes into the map only when HasSchedule is true. Folder,
        /// Filter and Template must be set, because their Ids are read.
        /// </summary>
        public Boolean UpdateAutoReply(QuariTo.Common.IUser user, IAutoReply autoReply)
        {
            Dictionary<string, object> fields = new Dictionary<string, object>();

            fields["FolderId"] = autoReply.Folder.Id;
            fields["Name"] = autoReply.Name;
            fields["Description"] = autoReply.Description;
            fields["Enable"] = autoReply.Enable;
            fields["FilterId"] = autoReply.Filter.Id;
            fields["HasSchedule"] = autoReply.HasSchedule;
            if (autoReply.HasSchedule)
                fields["ScheduleId"] = autoReply.Schedule.Id;
            fields["TemplateId"] = autoReply.Template.Id;
            fields["ActionData"] = autoReply.ActionData;
            fields["LMDate"] = DateTime.Now;
            fields["LMUser"] = user.Name;
            return UpdateRow(autoReply.Id, fields);
        }

        /// <summary>
        /// Forwards with no exclusion, so any record of the current installation with that name
        /// counts.
        /// </summary>
        public Boolean AutoReplyExists(String name)
        {
            return AutoReplyExists(name, null);
        }

        /// <summary>
        /// Name matching ignores case, so "Vacation" matches "VACATION". Pass the record being
        /// edited as exclude so that it does not match its own name; the exclusion compares by Id.
        /// Each call builds the full AutoReplies list, which resolves every related object of every
        /// record.
        /// </summary>
        public Boolean AutoReplyExists(String name, IAutoReply exclude)
        {
            foreach (IAutoReply autoReply in AutoReplies)
                if (String.Compare(autoReply.Name, name, true) == 0)
                    if (exclude == null || exclude.Id != autoReply.Id)
                        return true;

            return false;
        }

        /// <summary>
        /// Returns null when GetByID finds no row. Otherwise the row becomes an AutoReply with its
        /// related objects loaded.
        /// </summary>
        public IAutoReply GetAutoReplyByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);

            if (row != null)
                return ToObject(row);
            else
                return null;
        }

        /// <summary>
        /// Builds a new list on every read. Only rows whose InstallationId equals
        /// CurrentInstallation.Id are kept, and each is converted through ToObject, so each read
        /// does one lookup per related object per row.
        /// </summary>
        public List<IAutoReply> AutoReplies
        {
            get
            {
                List<IAutoReply> list = new List<IAutoReply>();

                foreach (Dictionary<String, Object> row in Rows)
                    if ((Int32)row["InstallationId"] == CurrentInstallation.Id)
                        list.Add(ToObject(row));

                return list;
            }
        }

        /// <summary>
        /// Reads columns by name with direct casts, so a column holding another type, such as Type
        /// stored as something other than Int16, throws InvalidCastException. Folder, filter and
        /// template are fetched by id through new table objects built on this table. The schedule
        /// is fetched only when HasSchedule is true and is null otherwise, and ScheduleId is not
        /// read in that case. Created and LastModified are rebuilt from the user-name and date
        /// columns.
        /// </summary>
        private IAutoReply ToObject(Dictionary<String, Object> row)
        {
            return new AutoReply(CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((Int32)row["FolderId"]), (Int32)row["AutoReplyId"], (AutoReplyTypeEnum)(Int16)row["Type"], (String)row["Name"], (String)row["Description"], (Boolean)row["Enable"], new TableFilter(this).GetFilterByID((Int32)row["FilterId"]), (Boolean)row["HasSchedule"], ((Boolean)row["HasSchedule"] == true ? new TableSchedule(this).GetScheduleByID((Int32)row["ScheduleId"]) : null), new TableTemplate(this).GetTemplateByID((Int32)row["TemplateId"]), (String)row["ActionData"], new UserModification(new User((String)row["CUser"]), (DateTime)row["CDate"]), new UserModification(new User((String)row["LMUser"]), (DateTime)row["LMDate"]));
        }

        #region IXmlDataTableSerializable Members

        /// <summary>
        /// Type shared by the XML record serializer and by the reflection lookup in the
        /// column-matching GetRowsXml.
        /// </summary>
        private Type XmlSerializationType
        {
            get
            {
                return typeof(AutoReply);
            }
        }

        private XmlDataRecordSerializer _xmlSerializer;
        /// <summary>
        /// Created on first use and then kept, so every XML method on this table object uses one
        /// serializer.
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
        /// For each input record, the stored record is read and written out before it is deleted,
        /// so Result shows each record as it was just before deletion. Swapping the two steps would
        /// make GetAutoReplyByID find nothing. Only the Id of each input record is used.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
            {
                chunkWriter.WriteStartElement("Result");

                foreach (IAutoReply autoReply in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(chunkWriter, GetAutoReplyByID(autoReply.Id));
                    DeleteAutoReply(autoReply);
                }

                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 is the id that the id overload treats as a match for every record.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn must name a public property of AutoReply, found by reflection. A name with no
        /// such property gives null, and the GetValue call then throws. Values are matched with
        /// Object.Equals on boxed values, so findValue must have the property's exact type: for Id,
        /// an Int32 5 matches but an Int64 5 does not. If nothing matches, an empty Result element
        /// is written.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, String findColumn, Object findValue)
        {
            PropertyInfo findColumnProperty = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
            {
                chunkWriter.WriteStartElement("Result");

                foreach (IAutoReply autoReply in AutoReplies)
                {
                    if (Object.Equals(findColumnProperty.GetValue(autoReply, null), findValue))
                        XmlSerializer.Serialize(chunkWriter, autoReply);

                }
                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes the record whose Id equals id, every record of the current installation when id
        /// is -1, and an empty Result when no Id matches.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, Int32 id)
        {
            using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
            {
                chunkWriter.WriteStartElement("Result");

                foreach (IAutoReply autoReply in AutoReplies)
                {
                    if ((id == -1) || (autoReply.Id == id))
                        XmlSerializer.Serialize(writer, autoReply);
                }

                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Adds each deserialized record through AddAutoReply. All values come from the input
        /// except the id and the audit stamps, which come from the store and from user. The new id
        /// is taken with .Value, which throws InvalidOperationException when AddAutoReply returns
        /// null; the loop then stops with earlier records already added. The output is the stored
        /// record, read again by the new id.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, QuariTo.Common.IUser user)
        {
            Int32 id;

            using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
            {
                chunkWriter.WriteStartElement("Result");

                foreach (IAutoReply autoReply in DeserializeItems(reader))
                {
                    id = AddAutoReply(user, autoReply.Folder, autoReply.Type, autoReply.Name, autoReply.Description, autoReply.Enable, autoReply.Filter, autoReply.HasSchedule, autoReply.Schedule, autoReply.Template, autoReply.ActionData).Value;

                    XmlSerializer.Serialize(writer, GetAutoReplyByID(id));
                }

                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Updates each record by its input Id, then reads it again and writes the stored version,
        /// so the output includes the new LMDate and LMUser.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, QuariTo.Common.IUser user)
        {
            using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
            {
                chunkWriter.WriteStartElement("Result");

                foreach (IAutoReply autoReply in DeserializeItems(reader))
                {
                    UpdateAutoReply(user, autoReply);
                    XmlSerializer.Serialize(writer, GetAutoReplyByID(autoReply.Id));
                }

                chunkWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Collects the records under the reader's current element. Child elements whose name
        /// equals this table's Name are deserialized with this table passed along, so
        /// AutoReply.ReadXml resolves folder, filter, schedule and template ids; any other element
        /// is passed with a single Read. If MoveToContent does not land on an element, an empty
        /// list is returned. Reading the whole batch first keeps the add, update and delete loops
        /// from interleaving with reading the input.
        /// </summary>
        private List<IAutoReply> DeserializeItems(XmlReader reader)
        {
            List<IAutoReply> items = new List<IAutoReply>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
                {
                    while (chunkReader.MoveToContent() == XmlNodeType.Element)
                    {
                        if (chunkReader.Name == this.Name)
                            items.Add((IAutoReply)XmlSerializer.Deserialize(chunkReader, this));
                        else
                            chunkReader.Read();
                    }

                    chunkReader.ReadEndElement();
                }
            }

            return items;
        }

        #endregion

        #region Sub-Classes

        /// <summary>
        /// Auto-reply record that also reads and writes itself as XML. Related objects are held as
        /// references, and the XML form stores only their ids.
        /// </summary>
        public class AutoReply : IAutoReply
        {
            private IInstallation _installation;
            private int _id;
            private IAdminFolder _folder;
            private AutoReplyTypeEnum _type;
            private string _name;
            private string _description;
            private bool _enable;
            private IFilter _filter;
            private bool _hasSchedule;
            private ISchedule _schedule;
            private ITemplate _template;
            private string _actionData;
            private IUserModification _created;
            private IUserModification _lastModified;

            /// <summary>
            /// Parameterless form for deserialization: id -1, type Normal, empty strings and null
            /// references until ReadXml fills them in.
            /// </summary>
            public AutoReply()
                : this(null, null, -1, AutoReplyTypeEnum.Normal, "", "", false, null, false, null, null, "", null, null)
            { }

            public AutoReply(IInstallation installation, IAdminFolder folder, int id, AutoReplyTypeEnum type, string name, string description, bool enable, IFilter filter, bool hasSchedule, ISchedule schedule, ITemplate template, string actionData, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _type = type;
                _name = name;
                _description = description;
                _enable = enable;
                _filter = filter;
                _hasSchedule = hasSchedule;
                _schedule = schedule;
                _template = template;
                _actionData = actionData;
                _created = created;
                _lastModified = lastModified;
            }

            #region ITableRecord Members

            public IInstallation Installation
            {
                get
                {
                    return _installation;
                }
            }

            #endregion

            #region IAutoReply Members

            public IAdminFolder Folder
            {
                get
                {
                    return _folder;
                }
                set
                {
                    _folder = value;
                }
            }

            /// <summary>
            /// Id and Type have no setter; they change only through the constructor or ReadXml.
            /// </summary>
            public Int32 Id
            {
                get
                {
                    return _id;
                }
            }

            public AutoReplyTypeEnum Type
            {
                get
                {
                    return _type;
                }
            }

            public String Name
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

            public String Description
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

            public Boolean Enable
            {
                get
                {
                    return _enable;
                }
                set
                {
                    _enable = value;
                }
            }

            public IFilter Filter
            {
                get
                {
                    return _filter;
                }
                set
                {
                    _filter = value;
                }
            }

            public Boolean HasSchedule
            {
                get
                {
                    return _hasSchedule;
                }
                set
                {
                    _hasSchedule = value;
                }
            }

            public ISchedule Schedule
            {
                get
                {
                    return _schedule;
                }
                set
                {
                    _schedule = value;
                }
            }

            public ITemplate Template
            {
                get
                {
                    return _template;
                }
                set
                {
                    _template = value;
                }
            }

            public String ActionData
            {
                get
                {
                    return _actionData;
                }
                set
                {
                    _actionData = value;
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
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            #endregion

            #region IXmlDataRecordSerializable Members

            /// <summary>
            /// No schema is supplied; the element layout is defined by ReadXml and WriteXml.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Without a table, the installation, folder, filter, schedule and template elements
            /// are consumed, but those references keep their current values.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads the child elements of the current element in any order and dispatches on their
            /// names. When table is given, each reference element becomes an object through a
            /// short-lived table that is disposed right after the lookup. The final ReadEndElement
            /// closes the record element and leaves the reader after it, ready for the next record.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                XmlSerializer serializer;

                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
                    {
                        while (chunkReader.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (chunkReader.Name)
                            {
                                case "InstallationId":
                                    // TableInstallation is built from the table's Computer and
                                    // Pipe instead of from the table itself.
                                    if (table != null)
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                            _installation = ti.GetInstallationByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
                                    else
                                        chunkReader.ReadElementContentAsString();
                                    break;
                                case "FolderId":
                                    if (table != null)
                                        using (TableAdminFolder ta = new TableAdminFolder(table))
                                            _folder = ta.GetAdminFolderByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
                                    else
                                        chunkReader.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Enum.Parse expects the member name that WriteXml writes with
                                    // ToString. It is case-sensitive, also accepts a numeric
                                    // string, and throws on any other text.
                                    _type = (AutoReplyTypeEnum)Enum.Parse(typeof(AutoReplyTypeEnum), chunkReader.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = chunkReader.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = chunkReader.ReadElementContentAsString();
                                    break;
                                case "Enable":
                                    _enable = XmlConvert.ToBoolean(chunkReader.ReadElementContentAsString());
                                    break;
                                case "FilterId":
                                    if (table != null)
                                        using (TableFilter tf = new TableFilter(table))
                                            _filter = tf.GetFilterByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
                                    else
                                        chunkReader.ReadElementContentAsString();
                                    break;
                                case "ScheduleId":
                                    if (table != null)
                                        using (TableSchedule ts = new TableSchedule(table))
                                            _schedule = ts.GetScheduleByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
                                    else
                                        chunkReader.ReadElementContentAsString();
                                    break;
                                case "TemplateId":
                                    if (table != null)
                                        using (TableTemplate tt = new TableTemplate(table))
                                            _template = tt.GetTemplateByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
                                    else
                                        chunkReader.ReadElementContentAsString();
                                    break;
                                case "ActionData":
                                    _actionData = chunkReader.ReadElementContentAsString();
                                    break;
                                case "Created":
                                    // ReadToDescendant moves to the UserModification child, the
                                    // XmlSerializer consumes it, and ReadEndElement then closes
                                    // the Created wrapper. If there is no such child, the field is
                                    // left unset.
                                    if (chunkReader.ReadToDescendant("UserModification"))
                                    {
                                        serializer = new XmlSerializer(typeof(UserModification));
                                        _created = (IUserModification)serializer.Deserialize(chunkReader);
                                    }
                                    chunkReader.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (chunkReader.ReadToDescendant("UserModification"))
                                    {
                                        serializer = new XmlSerializer(typeof(UserModification));
                                        _lastModified = (IUserModification)serializer.Deserialize(chunkReader);
                                    }
                                    chunkReader.ReadEndElement();
                                    break;
                                default:
                                    // An unknown element is skipped along with its content, so
                                    // reading continues at its next sibling.
                                    chunkReader.Skip();
                                    break;
                            }
                        }

                        chunkReader.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the children that ReadXml expects, inside whatever element the caller has
            /// already opened. References are written as ids, so Installation, Folder, Filter and
            /// Template must be set, and Schedule must be set too when HasSchedule is true.
            /// ScheduleId is left out when HasSchedule is false, which matches ToObject leaving
            /// Schedule null in that case.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                XmlSerializer serializer;

                using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
                {
                    chunkWriter.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    chunkWriter.WriteElementString("FolderId", XmlConvert.ToString(this.Folder.Id));
                    chunkWriter.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    chunkWriter.WriteElementString("Type", this.Type.ToString());
                    chunkWriter.WriteElementString("Name", this.Name);
                    chunkWriter.WriteElementString("Description", this.Description);
                    chunkWriter.WriteElementString("Enable", XmlConvert.ToString(this.Enable));
                    chunkWriter.WriteElementString("FilterId", XmlConvert.ToString(this.Filter.Id));
                    if (this.HasSchedule)
                        chunkWriter.WriteElementString("ScheduleId", XmlConvert.ToString(this.Schedule.Id));
                    chunkWriter.WriteElementString("TemplateId", XmlConvert.ToString(this.Template.Id));
                    chunkWriter.WriteElementString("ActionData", this.ActionData);

                    // Created and LastModified are each wrapped in a named element around the
                    // serialized UserModification, the layout that ReadXml unwraps with
                    // ReadToDescendant.
                    serializer = new XmlSerializer(typeof(UserModification));
                    chunkWriter.WriteStartElement("Created");
                    serializer.Serialize(chunkWriter, this.Created);
                    chunkWriter.WriteEndElement();

                    serializer = new XmlSerializer(typeof(UserModification));
                    chunkWriter.WriteStartElement("LastModified");
                    serializer.Serialize(chunkWriter, this.LastModified);
                    chunkWriter.WriteEndElement();
                }
            }

            #endregion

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
        }
        #endregion
    }

}
