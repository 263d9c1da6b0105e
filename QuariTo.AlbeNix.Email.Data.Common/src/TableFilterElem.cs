/*
 * Maps rows of the FilterElem table to FilterElem records and back, and runs batch XML requests
 * against that table. Writes build a dictionary keyed by column name and pass it to the base
 * table. Reads turn each row dictionary into a record through ToObject, which needs the owning
 * filter, so most reads first look that filter up by the row's FilterId through a TableFilter
 * built from this table. Each XML operation parses the request with DeserializeItems, applies the
 * change, and writes the stored state of every touched row inside one Result element. All of them
 * share one lazily created record serializer.
 */
using System;
using System.Collections.Generic;
using System.Data;

using QuariTo.Data;
using QuariTo.Data.Common;

using QuariTo.Common;

using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;


namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableFilterElem : BaseTable, IXmlDataTableSerializable
    {
        private const string constTableName = "FilterElem";

        #region Constructors

        public TableFilterElem(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        public TableFilterElem(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        public TableFilterElem(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        #endregion Constructors

        /// <summary>
        /// The cast selects the IUser overload. Without it the call would bind back to this same
        /// method and recurse.
        /// </summary>
        public int? AddFilterElem(IAdminUser user, IFilter filter, FilterElemScopeEnum scope, IFilterExpression expression, bool countMultiple, int score, IUser filterUser, Guid dynamicUpdateGuid)
        {
            return AddFilterElem((IUser)user, filter, scope, expression, countMultiple, score, filterUser, dynamicUpdateGuid);
        }

        /// <summary>
        /// Returns whatever AddRow yields for the new row, which InsertRowsXml treats as the new
        /// row's id. Scope and expression type are stored as short, and the GUID is stored as text,
        /// so ToObject has to cast and parse them back.
        /// </summary>
        public int? AddFilterElem(IUser user, IFilter filter, FilterElemScopeEnum scope, IFilterExpression expression, bool countMultiple, int score, IUser filterUser, Guid dynamicUpdateGuid)
        {
            Dictionary<string, object> rowValues = new Dictionary<string, object>();

            rowValues["FilterId"] = filter.Id;

            rowValues["Type"] = (short)expression.Type;
            rowValues["Scope"] = (short)scope;

            rowValues["Data"] = expression.Value;
            rowValues["Hash"] = expression.Hash;
            rowValues["CaseSensitive"] = expression.CaseSensitive;

            rowValues["CountMultiple"] = countMultiple; 
            rowValues["Score"] = score;

            // Stored as text; ToObject rebuilds it with new Guid(string).
            rowValues["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();

            // User columns are filled only for a user-scoped element with a user given. For
            // example, a Global scope with a user, or a User scope with no user, stores null and
            // hash 0.
            rowValues["User"] = filterUser != null && scope == FilterElemScopeEnum.User ? filterUser.Name : null;
            rowValues["UserHash"] = filterUser != null && scope == FilterElemScopeEnum.User ? filterUser.Hash : 0;

            // Last-modified stamp uses local time, not UTC.
            rowValues["LMDate"] = DateTime.Now;
            rowValues["LMUser"] = user.Name;

            return AddRow(rowValues);
        }

        public bool DeleteFilterElem(IFilterElem filterElem)
        {
            // Deletes by id alone; only filterElem.Id is read.
            return DeleteRow(filterElem.Id);
        }

        public bool DeleteAllFilterElem(IFilter filter)
        {
            // Passing a null user makes FilterElems return every element of the filter, so
            // user-scoped ones are removed too. The result is true even when nothing matched.
            foreach (IFilterElem t in FilterElems(filter, null))
            {
                DeleteFilterElem(t);
            }
            return true;
        }

        public bool UpdateFilterElem(IAdminUser user, IFilterElem filterElem)
        {
            // The cast routes to the IUser overload, as in AddFilterElem, so the call does not
            // recurse.
            return UpdateFilterElem((IUser)user, filterElem);
        }

        /// <summary>
        /// Overwrites every column except FilterId, so an element cannot be moved to another filter
        /// through this method. Unlike AddFilterElem, it reads User.Name whenever the scope is
        /// User.
        /// </summary>
        public bool UpdateFilterElem(IUser user, IFilterElem filterElem)
        {
            Dictionary<string, object> rowValues = new Dictionary<string, object>();

            rowValues["Type"] = (short)filterElem.Expression.Type;
            rowValues["Scope"] = (short)filterElem.Scope;

            rowValues["Data"] = filterElem.Expression.Value;
            rowValues["Hash"] = filterElem.Expression.Hash;
            rowValues["DataRegex"] = filterElem.Expression.Value;
            rowValues["CaseSensitive"] = filterElem.Expression.CaseSensitive;

            rowValues["CountMultiple"] = filterElem.CountMultiple;
            rowValues["Score"] = filterElem.Score;

            rowValues["DynamicUpdateGuid"] = filterElem.DynamicUpdateGuid.ToString();

            rowValues["User"] = (filterElem.Scope == FilterElemScopeEnum.User) ? filterElem.User.Name : null;
            rowValues["UserHash"] = filterElem.Scope == FilterElemScopeEnum.User ? filterElem.User.Hash : 0;

            return UpdateRow(filterElem.Id, rowValues);
        }

        public IFilterElem GetFilterElemById(int id)
        {
            // Returns null when the id is unknown or when the row's filter can no longer be found,
            // so callers get either a complete record or nothing.
            Dictionary<string, object> record = GetByID(id);
            if (record != null)
            {
                using (TableFilter tFilter = new TableFilter(this))
                {
                    IFilter filter = tFilter.GetFilterByID((int)record["FilterId"]);
                    if (filter != null)
                    {
                        return ToObject(record, filter);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Delegates paging to the base ReadNext using the "FILTER" key and this filter's id. Every
        /// row read is converted with the given filter, without a lookup. Returns true only when at
        /// least one row came back.
        /// </summary>
        public bool ReadNext(IFilter filter, int readMax, out List<IFilterElem> rows)
        {
            rows = new List<IFilterElem>();
            List<Dictionary<string, object>> rowsRead = null;
            if (ReadNext("FILTER", filter.Id, readMax, out rowsRead))
            {
                foreach (Dictionary<string, object> row in rowsRead)
                {
                    rows.Add(ToObject(row, filter));
                }
            }
            return rows.Count > 0;
        }
        /// <summary>
        /// Builds a fresh list on each access from all rows. Rows whose FilterId no longer resolves
        /// to a filter are dropped. One TableFilter serves the whole loop and is disposed at the
        /// end.
        /// </summary>
        public List<IFilterElem> AllFilterElems
        {
            get
            {
                List<IFilterElem> ret = new List<IFilterElem>();
                using (TableFilter tFilter = new TableFilter(this))
                {
                    foreach (Dictionary<string, object> row in Rows)
                    {
                        IFilter filter = tFilter.GetFilterByID((int)row["FilterId"]);
                        if (filter != null)
                        {
                            ret.Add(ToObject(row, filter));
                        }
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Scans all rows in memory rather than querying by filter.
        /// </summary>
        public List<IFilterElem> FilterElems(IFilter filter, IUser user)
        {
            List<IFilterElem> filterElems = new List<IFilterElem>();
            foreach (Dictionary<string, object> row in Rows)
            {
                if ((int)row["FilterId"] == filter.Id)
                {
                    FilterElemScopeEnum scope = (FilterElemScopeEnum)((short)row["Scope"]);
                    // A row is kept unless it is user-scoped, a user was passed, the row names a
                    // user, and the two hashes differ. For example, a User-scoped row for one user
                    // is skipped when asking for a different user, but kept when the user argument
                    // is null.
                    if (scope != FilterElemScopeEnum.User || user == null || row["User"] == null || (user.Hash == new User((string)row["User"]).Hash))
                    {
                        filterElems.Add(ToObject(row, filter));
                    }
                }
            }
            return filterElems;
        }

        /// <summary>
        /// Column types must match the casts exactly: Scope and Type as short, Score as int, flags
        /// as bool, and DynamicUpdateGuid as a GUID string. A boxed value of another type throws
        /// InvalidCastException. A row without a user yields a record whose User is null.
        /// </summary>
        private IFilterElem ToObject(Dictionary<string,object> row, IFilter filter)
        {
            return new FilterElem((int)row["FilterElemId"],
                filter,
                (FilterElemScopeEnum)((Int32)((short)row["Scope"])),
                new FilterExpression((string)row["Data"], 
                    (FilterExpressionTypeEnum)((Int32)((short)row["Type"])), 
                    (bool)row["CaseSensitive"]),
                (bool)row["CountMultiple"],
                (int)row["Score"],
                new Guid((string)row["DynamicUpdateGuid"]),
                row["User"] != null ? new User((string)row["User"]) : null);
        }

        #region Xml Data Serialization

        #region Serializer - written once

        /// <summary>
        /// The concrete record type the shared serializer handles and the type GetRowsXml searches
        /// for properties.
        /// </summary>
        private Type XmlSerializationType
        {
            get { return typeof(FilterElem); }
        }

        private XmlDataRecordSerializer _xmlSerializer;
        /// <summary>
        /// Created on first use and then reused for the lifetime of this table object.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if(_xmlSerializer == null)
                {
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType); 
                }
                return _xmlSerializer;
            }
        }
        #endregion Serializer - written once

        /// <summary>
        /// The echoed record is read from the table before the delete, so the response shows what
        /// was removed. The request only needs to carry ids.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IFilterElem row in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xmlWriter, GetFilterElemById(row.Id));
                    DeleteFilterElem(row);
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 acts as "all rows" in the id overload.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }
        /// <summary>
        /// findColumn must name a public property of FilterElem. Matching uses object.Equals on
        /// boxed values, so types must agree: a Score of 5 matches an int 5 but not a long 5L.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // Resolved once, before the loop, and reused for every row.
            PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IFilterElem row in AllFilterElems)
                {
                    if (object.Equals(pi.GetValue(row, null), findValue))
                    {
                        XmlSerializer.Serialize(xmlWriter, row);
                    }
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Any id other than -1 selects at most the row with that id. -1 selects every row
        /// AllFilterElems yields.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IFilterElem row in AllFilterElems)
                {
                    if (id == -1 || row.Id == id)
                    {
                        XmlSerializer.Serialize(writer, row);
                    }
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Each deserialized item carries its filter, resolved from FilterId because
        /// DeserializeItems passes this table. The stored row is read back by its new id, so the
        /// response carries the assigned id rather than the request's.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IFilterElem row in DeserializeItems(reader))
                {
                    // .Value requires AddFilterElem to have returned an id.
                    int id = AddFilterElem(user, row.Filter, row.Scope, row.Expression, row.CountMultiple, row.Score, row.User, row.DynamicUpdateGuid).Value;
                    XmlSerializer.Serialize(writer, GetFilterElemById(id));
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Items are matched to rows by their Id. The response shows each row as read back after
        /// its update.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
            {
                xmlWriter.WriteStartElement("Result");
                foreach (IFilterElem fex in DeserializeItems(reader))
                {
                    UpdateFilterElem(user, fex);
                    XmlSerializer.Serialize(writer, GetFilterElemById(fex.Id));
                }
                xmlWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Expects a wrapper element whose children are records. Children named like this table's
        /// Name are deserialized with this table passed in, so FilterId resolves to a filter. Any
        /// other child is stepped over with Read. An input that does not start on an element yields
        /// an empty list.
        /// </summary>
        private List<IFilterElem> DeserializeItems(XmlReader reader)
        {
            List<IFilterElem> ret = new List<IFilterElem>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xmlReader = new XmlChunkReader(reader))
                {
                    while (xmlReader.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xmlReader.Name == Name)
                        {
                            ret.Add((IFilterElem)XmlSerializer.Deserialize(xmlReader, this));
                        }
                        else
                        {
                            xmlReader.Read();
                        }
                    }
                    // Consumes the wrapper's end tag so the caller's reader sits after the whole
                    // request.
                    xmlReader.ReadEndElement();
                }
            }
            return ret;
        }
        #endregion Xml Data Serialization


        /// <summary>
        /// In-memory form of one row. Filter, Id and User are fixed at construction or by ReadXml.
        /// Scope, expression, scoring and GUID can be changed before passing the record to
        /// UpdateFilterElem.
        /// </summary>
        public class FilterElem : IFilterElem, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            private IFilter _filter;
            private int _id;
            private FilterElemScopeEnum _scope;
            private IFilterExpression _expression;
            private bool _countMultiple;
            private int _score;
            private Guid _dynamicUpdateGuid;
            private IUser _user;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Defaults to id -1, Global scope and an empty GUID; ReadXml overwrites only the
            /// fields whose elements it finds.
            /// </summary>
            public FilterElem()
                : this(-1, null, FilterElemScopeEnum.Global, null, false, 0, Guid.Empty, null)
            {
            }

            public FilterElem(int id, IFilter filter, FilterElemScopeEnum scope, IFilterExpression expression, bool countMultiple, int score, Guid dynamicUpdateGuid, IUser user)
            {
                _filter = filter;
                _id = id;
                _scope = scope;
                _expression = expression;
                _countMultiple = countMultiple;
                _score = score; 
                _dynamicUpdateGuid = dynamicUpdateGuid;
                _user = user;
            }


            #region IFilterElem Members

            public IFilter Filter
            {
                get { return _filter; }
            }

            public int Id
            {
                get { return _id; }
            }

            public FilterElemScopeEnum Scope
            {
                get { return _scope; }
                set { _scope = value; }
            }

            public IFilterExpression Expression
            {
                get { return _expression; }
                set { _expression = value; }
            }

            public bool CountMultiple
            {
                get { return _countMultiple; }
                set { _countMultiple = value; }
            }

            public int Score
            {
                get { return _score; }
                set { _score = value; }
            }

            public Guid DynamicUpdateGuid
            {
                get { return _dynamicUpdateGuid; }
                set { _dynamicUpdateGuid = value; }
            }

            public IUser User
            {
                get { return _user; }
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
            /// <summary>
            /// No schema is provided; returning null is what IXmlSerializable expects here.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Without a table, FilterId cannot be resolved, so Filter stays as it was.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads only the known child elements, in any order, and steps over the rest. Without
            /// a table, FilterId is read but the filter stays unset. "User" is read back when
            /// present, so a record without it keeps User null.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                // Each case consumes its whole element, and the default case advances one node.
                // This keeps the loop moving until the parent's end tag is reached.
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xmlReader = new XmlChunkReader(reader))
                    {
                        while (xmlReader.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xmlReader.Name)
                            {
                                case "FilterId":
                                    if (table != null)
                                    {
                                        using (TableFilter tFilter = new TableFilter(table))
                                        {
                                            // A FilterId with no matching filter leaves _filter
                                            // null.
                                            _filter = tFilter.GetFilterByID(XmlConvert.ToInt32(xmlReader.ReadElementContentAsString()));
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
                                case "Scope":
                                    // Parses the enum name, matching the Scope.ToString() text
                                    // that WriteXml emits.
                                    _scope = (FilterElemScopeEnum)Enum.Parse(typeof(FilterElemScopeEnum), xmlReader.ReadElementContentAsString());
                                    break;
                                case "Expression":
                                    // Expression wraps a nested FilterExpression element.
                                    // ReadEndElement below then closes the wrapper itself.
                                    if (xmlReader.ReadToDescendant("FilterExpression"))
                                    {
                                        // The namespace is written out because, inside
                                        // TableFilterElem, the simple name XmlSerializer resolves
                                        // to the outer class's property.
                                        _expression = (IFilterExpression)new System.Xml.Serialization.XmlSerializer(typeof(FilterExpression)).Deserialize(xmlReader);
                                    }
                                    xmlReader.ReadEndElement();
                                    break;
                                case "CountMultiple":
                                    _countMultiple = XmlConvert.ToBoolean(xmlReader.ReadElementContentAsString());
                                    break;
                                case "Score":
                                    _score = XmlConvert.ToInt32(xmlReader.ReadElementContentAsString());
                                    break;
                                case "DynamicUpdateGuid":
                                    _dynamicUpdateGuid = XmlConvert.ToGuid(xmlReader.ReadElementContentAsString());
                                    break;
                                case "User":
                                    _user = new User(xmlReader.ReadElementContentAsString());
                                    break;
                                default:
                                    xmlReader.Read();
                                    break;
                            }
                        }
                        xmlReader.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the child elements only; the caller supplies the enclosing element. Reads
            /// _filter.Id, so a record must have a filter before it is written.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xmlWriter = new XmlChunkWriter(writer))
                {
                    // The element names match the cases in ReadXml, so a written record reads back
                    // with the same values.
                    xmlWriter.WriteElementString("FilterId", XmlConvert.ToString(_filter.Id));
                    xmlWriter.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xmlWriter.WriteElementString("Scope", this.Scope.ToString());
                    xmlWriter.WriteStartElement("Expression");
                    new System.Xml.Serialization.XmlSerializer(typeof(FilterExpression)).Serialize(xmlWriter, this.Expression);
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteElementString("CountMultiple", XmlConvert.ToString(this.CountMultiple));
                    xmlWriter.WriteElementString("Score", XmlConvert.ToString(this.Score));
                    xmlWriter.WriteElementString("DynamicUpdateGuid", XmlConvert.ToString(this.DynamicUpdateGuid));
                    // User is omitted when absent, so reading the record back leaves User null
                    // rather than holding an empty name.
                    if (this.User != null)
                    {
                        xmlWriter.WriteElementString("User", this.User.Name);
                    }
                }
            }
            #endregion IXmlSerializable Members
        }
    }
}
