/*
 * Maps rows of the "Filter" table to Filter objects and back. AddFilter and UpdateFilter build
 * column dictionaries for the BaseTable row methods, and ToObject turns each stored row into a
 * Filter, looking up its folder and optional generic action through their own tables. Lookups
 * either read one row by id or index, or scan the Filters property, which keeps only rows of the
 * current installation. The XML methods read a batch of Filter elements through DeserializeItems,
 * apply each one to the table, and write the resulting records inside a Result element. Filter
 * reads and writes its own XML element by element, and needs the owning table while reading to
 * turn stored ids back into installation, folder and action objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Common;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Data;

using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Table wrapper for filter records. Each public read returns new Filter objects built from the
    /// current row data, so changing a returned Filter has no effect on storage until it is passed
    /// to UpdateFilter.
    /// </summary>
    [Serializable]
    public class TableFilter : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Table name passed to every base constructor; it also appears in the error message when a
        /// row cannot be added.
        /// </summary>
        private const string constTableName = "Filter";

        public TableFilter(QuariTo.Data.Common.IInstallation installation, string pipe) 
            : base(installation, pipe, constTableName)
        {
        }

        /// <summary>
        /// Builds this table from an existing BaseTable, as ToObject does for the folder and action
        /// tables, so they share its setup.
        /// </summary>
        public TableFilter(BaseTable bt) : base(bt, constTableName)
        {
        }

        public TableFilter(QuariTo.Data.Common.IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName)
        {
        }


        #region Add, Delete
        public IFilter AddFilter(IAdminUser user, IAdminFolder folder, FilterTypeEnum type, PredefinedFilterTypeEnum predefinedType, 
            string name, string description, bool useScore, bool useWholeWord, int scoreThreshold, Guid dynamicUpdateGuid, IGenericAction genericAction)
        {
            // The cast to IUser sends the call to the IUser overload below instead of back into
            // this one.
            return AddFilter((IUser)user, folder, type, predefinedType, name, description, useScore, useWholeWord, scoreThreshold, dynamicUpdateGuid, genericAction);
        }

        /// <summary>
        /// Inserts a new filter row for the current installation and returns it as read back from
        /// storage. The folder and user must not be null, because their Id and Name are read
        /// directly.
        /// </summary>
        public IFilter AddFilter(IUser user, IAdminFolder folder, FilterTypeEnum type, PredefinedFilterTypeEnum predefinedType, 
            string name, string description, bool useScore, bool useWholeWord, int scoreThreshold, Guid dynamicUpdateGuid, IGenericAction genericAction)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            // The installation comes from the table, not from the user or folder, so the new row
            // is always visible through Filters on this table.
            row["InstallationId"] = CurrentInstallation.Id;
            row["FolderId"] = folder.Id;
            row["Type"] = (short)type;
            row["PredefinedType"] = (short)predefinedType;
            row["Name"] = name;
            row["Description"] = description;
            row["UseScore"] = useScore;
            row["UseWholeWordMatch"] = useWholeWord;
            row["ScoreThreshold"] = scoreThreshold;
            // Stored as the Guid's string form; ToObject parses it back with new Guid(string).
            row["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();
            // With no action the GenericActionId column is left out of the row, so ToObject later
            // sees it as null and gives the Filter no action.
            if (genericAction != null)
            {
                row["GenericActionId"] = genericAction.Id;
            }
            // Creation and last-modified stamps start with the same user and local time (two
            // separate reads of DateTime.Now), so a new filter shows itself as modified at
            // creation.
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            // AddRow returns the new key, or null when no record was created, in which case the
            // method throws instead of returning null.
            int? id = AddRow(row);
            if (id == null)
            {
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            }

            // Reading the row back gives the caller a Filter carrying the generated FilterId and
            // the values exactly as stored.
            return GetFilterByID((int)id);
        }

        /// <summary>
        /// Only the filter's Id is used; other property values on the passed object are ignored.
        /// </summary>
        public bool DeleteFilter(IFilter filter)
        {
            return DeleteRow(filter.Id);
        }
        #endregion

        #region Update
        public bool UpdateFilter(IAdminUser user, IFilter filter)
        {
            // As in AddFilter, the cast picks the IUser overload.
            return UpdateFilter((IUser)user, filter);
        }

        /// <summary>
        /// Writes the editable columns of the filter to its row and stamps the last-modified user
        /// and time. Type, PredefinedType, DynamicUpdateGuid, InstallationId and the creation stamp
        /// are not written, so they keep the values set when the row was added.
        /// </summary>
        public bool UpdateFilter(IUser user, IFilter filter)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderId"] = filter.Folder.Id;
            row["Name"] = filter.Name;
            row["Description"] = filter.Description;
            row["UseScore"] = filter.UseScore;
            row["UseWholeWordMatch"] = filter.UseWholeWord;
            row["ScoreThreshold"] = filter.ScoreThreshold;
            // Unlike AddFilter, the column is set explicitly to null when there is no action, so
            // removing the action from a filter clears it in storage.
            row["GenericActionId"] = filter.GenericAction == null ? null : (int?)filter.GenericAction.Id;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return UpdateRow(filter.Id, row);
        }
        #endregion

        #region Search
        public bool FilterExists(int folderId, string name)
        {
            return FilterExists(folderId, name, null);
        }

        /// <summary>
        /// Reports whether the current installation already has a filter with this name in the
        /// given folder. The name match ignores case, so "Spam" and "spam" collide. Passing the
        /// filter being edited as exclude stops it from matching itself during a rename.
        /// </summary>
        public bool FilterExists(int folderId, string name, IFilter exclude)
        {
            foreach (IFilter filter in Filters)
            {
                // Compares against the Name property, so predefined filters are matched by their
                // localized resource name, not by the stored name.
                if (filter.Folder.Id == folderId && String.Compare(filter.Name, name, true) == 0)
                {
                    if (exclude != null && exclude.Id == filter.Id)
                    {
                        continue;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns null when no row has this id. Unlike Filters, this lookup does not check the
        /// installation.
        /// </summary>
        public IFilter GetFilterByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            return row == null ? null : ToObject(row);
        }

        /// <summary>
        /// Reads through the "FOLDER" index by folder id and returns an empty list when the folder
        /// has no filters; rows are not limited to the current installation.
        /// </summary>
        public List<IFilter> GetFilterByAdminFolder(IAdminFolder folder)
        {
            List<IFilter> returnValue = new List<IFilter>();
            foreach (Dictionary<string, object> row in GetByIndex("FOLDER", folder.Id))
            {
                returnValue.Add(ToObject(row));
            }
            return returnValue;
        }


        /// <summary>
        /// Returns the first filter of the current installation with this predefined type, in Rows
        /// order, or null. Asking for PredefinedFilterTypeEnum.None returns the first ordinary
        /// filter found.
        /// </summary>
        public IFilter GetFilterByPredefinedType(PredefinedFilterTypeEnum type)
        {
            foreach (IFilter filter in Filters)
            {
                if (filter.PredefinedType == type)
                {
                    return filter;
                }
            }
            return null;
        }

        #endregion

        #region Properties
        /// <summary>
        /// Builds a fresh list on every call by converting every row of the current installation,
        /// so loops that read Filters repeatedly, such as FilterExists, repeat this work each time.
        /// </summary>
        public List<IFilter> Filters
        {
            get
            {
                List<IFilter> filters = new List<IFilter>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    // Rows of other installations sharing the table are skipped here.
                    if (((int)row["InstallationId"]) == CurrentInstallation.Id)
                    {
                        filters.Add(ToObject(row));
                    }
                }
                return filters;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Converts one stored row into a Filter. The column names and casts must match what
        /// AddFilter writes: Type and PredefinedType as short, DynamicUpdateGuid as a string, and
        /// GenericActionId as int or null.
        /// </summary>
        private IFilter ToObject(Dictionary<string, object> row)
        {
            // Folder and action are looked up through new table objects built from this one, so
            // every converted row adds a lookup for each reference. The created and last-modified
            // stamps become User objects holding only the stored user name.
            return new Filter(CurrentInstallation,
                new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
                (int)row["FilterId"],
                (FilterTypeEnum)(short)row["Type"],
                (PredefinedFilterTypeEnum)(short)row["PredefinedType"],
                (string)row["Name"],
                (string)row["Description"],
                (bool)row["UseScore"],
                (bool)row["UseWholeWordMatch"],
                (int)row["ScoreThreshold"],
                new Guid((string)row["DynamicUpdateGuid"]),
                row["GenericActionId"] == null ? null : new TableGenericAction(this).GetGenericActionByID((int)row["GenericActionId"]),
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
        #endregion

        /// <summary>
        /// Holds one filter so its predicate can be passed to list searches that take a
        /// Predicate&lt;IFilter&gt;, matching by Id alone.
        /// </summary>
        public class FindFilter
        {
            private IFilter _findFilter;

            public FindFilter(IFilter findFilter)
            {
                _findFilter = findFilter;
            }

            /// <summary>
            /// True when f has the same Id as the filter given to the constructor; names and other
            /// fields are not compared.
            /// </summary>
            public bool FindFilterPredicate(IFilter f)
            {
                return f.Id == _findFilter.Id;
            }
        }

        #region XML Serialization

        /// <summary>
        /// Type given to the record serializer and searched by reflection in GetRowsXml, so lookup
        /// columns there are Filter property names, not database column names.
        /// </summary>
        private Type XmlSerializationType
        {
            get
            {
                return typeof(Filter);
            }
        }

        private XmlDataRecordSerializer _xmlSerializer;

        /// <summary>
        /// Created on first use and then kept for the life of this table object.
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
        /// Deletes each filter listed in the request. Each one is read back from storage and
        /// written to the Result element before it is deleted, so the response shows the records as
        /// they were just before removal.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xntw = new XmlChunkWriter(writer))
            {
                xntw.WriteStartElement("Result");

                foreach (IFilter filter in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xntw, GetFilterByID(filter.Id));
                    this.DeleteFilter(filter);
                }

                xntw.WriteEndElement();
            }
        }

        /// <summary>
        /// An id of -1 makes the id overload write every filter of the current installation.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// Writes every filter of the current installation whose property named by findColumn
        /// equals findValue.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // GetProperty matches the name case-sensitively against public properties of Filter,
            // for example "ScoreThreshold" or "Name".
            PropertyInfo prop = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter xntw = new XmlChunkWriter(writer))
            {
                xntw.WriteStartElement("Result");

                foreach (IFilter filter in this.Filters)
                {
                    // object.Equals compares boxed values including their type, so an int property
                    // matches only an int findValue: 5 against 5L gives false.
                    if (object.Equals(prop.GetValue(filter, null), findValue))
                    {
                        this.XmlSerializer.Serialize(xntw, filter);
                    }
                }

                xntw.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one filter by id, or every filter when id is -1; an id outside the current
        /// installation writes an empty Result.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xntw = new XmlChunkWriter(writer))
            {
                xntw.WriteStartElement("Result");

                foreach (IFilter filter in this.Filters)
                {
                    if (id == -1 || filter.Id == id)
                    {
                        this.XmlSerializer.Serialize(writer, filter);
                    }
                }

                xntw.WriteEndElement();
            }
        }

        /// <summary>
        /// Adds each filter from the request under the given user and writes the stored result. The
        /// id in the request is ignored and the database assigns a new one.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xntw = new XmlChunkWriter(writer))
            {
                xntw.WriteStartElement("Result");

                foreach (IFilter filter in DeserializeItems(reader))
                {
                    // Folder and action come from ReadXml's id lookups through this table. For a
                    // predefined filter the name read from XML is the localized name WriteXml
                    // produced, and that is what gets stored.
                    IFilter newFilter = this.AddFilter(user, filter.Folder, filter.Type, filter.PredefinedType, filter.Name, filter.Description, filter.UseScore, filter.UseWholeWord, filter.ScoreThreshold, filter.DynamicUpdateGuid, filter.GenericAction);
                    this.XmlSerializer.Serialize(writer, newFilter);
                }
            
                xntw.WriteEndElement();
            }
        }

        /// <summary>
        /// Applies each filter from the request with UpdateFilter and writes the record read back
        /// afterwards, so the response shows the stored values, including the new last-modified
        /// stamp.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xntw = new XmlChunkWriter(writer))
            {
                xntw.WriteStartElement("Result");

                foreach (IFilter filter in DeserializeItems(reader))
                {
                    this.UpdateFilter(user, filter);
                    this.XmlSerializer.Serialize(writer, GetFilterByID(filter.Id));
                }

                xntw.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the children of the current element and keeps each one named like this table as a
        /// Filter, passing the table so ids in the XML are turned back into objects. Returns an
        /// empty list when the reader is not on an element.
        /// </summary>
        private List<IFilter> DeserializeItems(XmlReader reader)
        {
            List<IFilter> results = new List<IFilter>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xnt = new XmlChunkReader(reader))
                {
                    while (xnt.MoveToContent() == XmlNodeType.Element)
                    {
                        // Name here is this table's own Name, compared exactly; children with any
                        // other name do not produce a filter.
                        if (xnt.Name == this.Name)
                        {
                            results.Add((IFilter)this.XmlSerializer.Deserialize(xnt, this));
                        }
                        else
                        {
                            // Read advances one node at a time, so the loop keeps stepping through
                            // non-matching content until it reaches the next element at the
                            // current level or the end tag.
                            xnt.Read();
                        }
                    }
                    // Consumes the closing tag of the wrapper element, leaving the reader after
                    // the whole request.
                    xnt.ReadEndElement();
                }
            }

            return results;
        }

        /// <summary>
        /// In-memory filter record, filled either by ToObject from a row or by ReadXml from XML.
        /// Installation, Id, PredefinedType and the two modification stamps have no setters, so
        /// only the constructor or ReadXml sets them.
        /// </summary>
        public class Filter : IFilter, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            #region Private Members
            private IInstallation _installation;
            private IAdminFolder _folder;
            private int _id;
            private FilterTypeEnum _type;
            private PredefinedFilterTypeEnum _predefinedType;
            private string _name;
            private string _description;
            private bool _useScore;
            private bool _useWholeWord;
            private int _scoreThreshold;
            private Guid _dynamicUpdateGuid;
            private IGenericAction _genericAction;
            private IUserModification _created;
            private IUserModification _lastModified;
            /// <summary>
            /// These three state flags are changed only through their setters; nothing in this
            /// class sets them itself.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            #endregion

            /// <summary>
            /// Parameterless constructor used when the XML serializer creates an empty record
            /// before ReadXml fills it: id -1, an Email filter with no predefined type, empty
            /// texts, Guid.Empty and no references.
            /// </summary>
            public Filter()
                : this(null, null, -1, FilterTypeEnum.Email, PredefinedFilterTypeEnum.None, "", "", false, false, 0, Guid.Empty, null, null, null)
            {
            }

            public Filter(IInstallation installation, IAdminFolder folder, int id, FilterTypeEnum type, PredefinedFilterTypeEnum predefinedType, string name, string description, bool useScore, bool useWholeWord, int scoreThreshold, Guid dynamicUpdateGuid, IGenericAction genericAction, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _type = type;
                _predefinedType = predefinedType;
                _name = name;
                _description = description;
                _useScore = useScore;
                _useWholeWord = useWholeWord;
                _scoreThreshold = scoreThreshold;
                _dynamicUpdateGuid = dynamicUpdateGuid;
                _genericAction = genericAction;
                _created = created;
                _lastModified = lastModified;
            }

            #region Properties
            public IInstallation Installation
            {
                get { return _installation; }
            }

            public IAdminFolder Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            public int Id
            {
                get { return _id; }
            }

            /// <summary>
            /// For the four predefined list types the name comes from resources in the current
            /// language and the stored name is ignored; any other type, including None, returns the
            /// stored name. Setting Name on a predefined filter therefore changes what is saved but
            /// not what is read.
            /// </summary>
            public string Name
            {
                get
                {
                    switch (_predefinedType)
                    {
                        case PredefinedFilterTypeEnum.WhitelistEmail:
                            return ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DATABASE_EMAILWHITELISTNAME");
                        case PredefinedFilterTypeEnum.WhitelistWordPhrase:
                            return ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DATABASE_WORDWHITELISTNAME");
                        case PredefinedFilterTypeEnum.BlacklistEmail:
                            return ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DATABASE_EMAILBLACKLISTNAME");
                        case PredefinedFilterTypeEnum.BlacklistWordPhrase:
                            return ResourceUtils.GetString("PP4_FILTERS_COMPONENT_DATABASE_WORDBLACKLISTNAME");
                        default:
                            return _name;
                    }
                }
                set
                {
                    _name = value;
                }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public FilterTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            /// <summary>
            /// Read-only because UpdateFilter never writes it; it is fixed when the row is added.
            /// </summary>
            public PredefinedFilterTypeEnum PredefinedType
            {
                get { return _predefinedType; }
            }

            public bool UseScore
            {
                get { return _useScore; }
                set { _useScore = value; }
            }

            public bool UseWholeWord
            {
                get { return _useWholeWord; }
                set { _useWholeWord = value; }
            }

            public int ScoreThreshold
            {
                get { return _scoreThreshold; }
                set { _scoreThreshold = value; }
            }

            public Guid DynamicUpdateGuid
            {
                get { return _dynamicUpdateGuid; }
                set { _dynamicUpdateGuid = value; }
            }

            public IGenericAction GenericAction
            {
                get { return _genericAction; }
                set { _genericAction = value; }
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
            #region Xml Serialization
            /// <summary>
            /// Returns null, which IXmlSerializable allows; no schema is supplied.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Without a table the id elements are consumed but installation, folder and action
            /// stay unset.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads the child elements of the current element by name in any order, leaving fields
            /// whose elements are missing at their current values. With a table, the installation,
            /// folder and action ids are resolved through tables built from it.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xnt = new XmlChunkReader(reader))
                    {
                        while (xnt.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xnt.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                    {
                                        // The installation table is opened from the owning table's
                                        // Computer and Pipe and disposed once the single lookup is
                                        // done.
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = ti.GetInstallationByID(XmlConvert.ToInt32(xnt.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        xnt.ReadElementContentAsString();
                                    }
                                    break;
                                case "FolderId":
                                    if (table != null)
                                    {
                                        using (TableAdminFolder ta = new TableAdminFolder(table))
                                        {
                                            _folder = ta.GetAdminFolderByID(XmlConvert.ToInt32(xnt.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        xnt.ReadElementContentAsString();
                                    }
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(xnt.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Enum.Parse expects the names WriteXml writes with ToString,
                                    // such as "Email"; an unknown name throws.
                                    _type = (FilterTypeEnum)Enum.Parse(typeof(FilterTypeEnum), xnt.ReadElementContentAsString());
                                    break;
                                case "PredefinedType":
                                    _predefinedType = (PredefinedFilterTypeEnum)Enum.Parse(typeof(PredefinedFilterTypeEnum), xnt.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xnt.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = xnt.ReadElementContentAsString();
                                    break;
                                case "UseScore":
                                    _useScore = XmlConvert.ToBoolean(xnt.ReadElementContentAsString());
                                    break;
                                case "UseWholeWord":
                                    _useWholeWord = XmlConvert.ToBoolean(xnt.ReadElementContentAsString());
                                    break;
                                case "ScoreThreshold":
                                    _scoreThreshold = XmlConvert.ToInt32(xnt.ReadElementContentAsString());
                                    break;
                                case "DynamicUpdateGuid":
                                    _dynamicUpdateGuid = XmlConvert.ToGuid(xnt.ReadElementContentAsString());
                                    break;
                                // The action is written and read as "ActionId"; when the element
                                // is absent, _genericAction stays as it was, which is null on a
                                // new record.
                                case "ActionId":
                                    if (table != null)
                                    {
                                        using (TableGenericAction tga = new TableGenericAction(table))
                                        {
                                            _genericAction = tga.GetGenericActionByID(XmlConvert.ToInt32(xnt.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        xnt.ReadElementContentAsString();
                                    }
                                    break;
                                // The stamp is wrapped in a Created element holding a
                                // UserModification element, handled by a standard XmlSerializer;
                                // if no such child is found the field is left unchanged.
                                case "Created":
                                    if (xnt.ReadToDescendant("UserModification"))
                                    {
                                        _created = (IUserModification)(new XmlSerializer(typeof(UserModification)).Deserialize(xnt));
                                    }
                                    // Closes the Created wrapper so the loop continues with the
                                    // next sibling.
                                    xnt.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xnt.ReadToDescendant("UserModification"))
                                    {
                                        _lastModified = (IUserModification)(new XmlSerializer(typeof(UserModification)).Deserialize(xnt));
                                    }
                                    xnt.ReadEndElement();
                                    break;
                                // Unknown elements are skipped whole, so extra data in the request
                                // is ignored.
                                default:
                                    xnt.Skip();
                                    break;
                            }
                        }
                        // Consumes the end tag of this record's element, so the caller's reader is
                        // positioned after it.
                        xnt.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the fields as child elements in the names ReadXml expects. Installation and
            /// Folder must be set, because their Id is read directly.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xntw = new XmlChunkWriter(writer))
                {
                    xntw.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    xntw.WriteElementString("FolderId", XmlConvert.ToString(this.Folder.Id));
                    xntw.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xntw.WriteElementString("Type", this.Type.ToString());
                    xntw.WriteElementString("PredefinedType", this.PredefinedType.ToString());
                    // Writes the Name property, so predefined filters are written with their
                    // localized name instead of the stored one.
                    xntw.WriteElementString("Name", this.Name);
                    xntw.WriteElementString("Description", this.Description);
                    xntw.WriteElementString("UseScore", XmlConvert.ToString(this.UseScore));
                    xntw.WriteElementString("UseWholeWord", XmlConvert.ToString(this.UseWholeWord));
                    xntw.WriteElementString("ScoreThreshold", XmlConvert.ToString(this.ScoreThreshold));
                    xntw.WriteElementString("DynamicUpdateGuid", XmlConvert.ToString(this.DynamicUpdateGuid));

                    // ActionId is left out for filters without an action; ReadXml then keeps its
                    // own default.
                    if (_genericAction != null)
                    {
                        xntw.WriteElementString("ActionId", XmlConvert.ToString(_genericAction.Id));
                    }

                    // Each modification stamp is nested in a wrapper element so ReadXml can find
                    // it with ReadToDescendant and close it with ReadEndElement.
                    xntw.WriteStartElement("Created");
                    (new XmlSerializer(typeof(UserModification))).Serialize(xntw, this.Created);
                    xntw.WriteEndElement();

                    xntw.WriteStartElement("LastModified");
                    (new XmlSerializer(typeof(UserModification))).Serialize(xntw, this.LastModified);
                    xntw.WriteEndElement();
                }
            }
            #endregion

        }
        #endregion
    }
}
