using System;
using System.Collections.Generic;
using System.Data.Common;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Editor;
using QuariTo.Logging;
using System.Xml;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Class to deal with the GeoIpElems table.
    /// </summary>
    [Serializable]
    public class TableGeoIpElem : BaseTable, IXmlDataTableSerializable
    {
        // private data.
        private const String constTableName = "GeoIpElem";

        private XmlDataRecordSerializer _xmlSerializer;

        #region interface...
        /// <summary>
        /// Constructor.
        /// </summary>
        public TableGeoIpElem(IInstallation installation, String pipe)
            : base(installation, pipe, TableGeoIpElem.constTableName)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableGeoIpElem(BaseTable bt)
            : base(bt, TableGeoIpElem.constTableName)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableGeoIpElem(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, TableGeoIpElem.constTableName)
        {
        }

        /// <summary>
        /// Add a GeoIpElem to the database.
        /// </summary>
        /// <param name="user">the user.</param>
        /// <param name="geoIp">the geoip it is connected with.</param>
        /// <param name="type">the type of the GeoIpElem.</param>
        /// <param name="country">the country.</param>
        /// <param name="action">the action.</param>
        /// <param name="dynamicUpdateGuid">an unique id that says where this GeoIpElem came from.</param>
        public int? AddGeoIpElem(IAdminUser user, IGeoIp geoIp, GeoIpElemTypeEnum type, ICountry country, IGenericAction action, Guid dynamicUpdateGuid)
        {
            // The cast selects the IUser overload. Without it, this call would resolve to this
            // same method and recurse.
            return AddGeoIpElem((IUser)user, geoIp, type, country, action, dynamicUpdateGuid);
        }
        /// <summary>
        /// Add a GeoIpElem to the database.
        /// </summary>
        /// <param name="user">the user.</param>
        /// <param name="geoIp">the geoip it is connected with.</param>
        /// <param name="type">the type of the GeoIpElem.</param>
        /// <param name="country">the country.</param>
        /// <param name="action">the action.</param>
        /// <param name="dynamicUpdateGuid">an unique id that says where this GeoIpElem came from.</param>
        public int? AddGeoIpElem(IUser user, IGeoIp geoIp, GeoIpElemTypeEnum type, ICountry country, IGenericAction action, Guid dynamicUpdateGuid)
        {
            Dictionary<String, object> columnValues = new Dictionary<String, object>();

            columnValues["GeoIpId"] = geoIp.Id;
            // The enum is stored as a short to match the Int16 column that ToObject reads back.
            columnValues["Type"] = (short)type;
            columnValues["CountryId"] = country.Id;
            // A missing action is stored as a null GenericActionId. ToObject turns this back into
            // a null action.
            columnValues["GenericActionId"] = action != null ? action.Id : (int?)null;
            // The guid is stored as its string form, and ToObject parses it back with new Guid.
            // The column must therefore always hold a valid guid string.
            columnValues["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();

            return AddRow(columnValues);
        }


        /// <summary>
        /// Change the database details of a GeoIpElem.
        /// </summary>
        /// <param name="user">the user making the change.</param>
        /// <param name="geoElem">the GeoIpElem object to change.</param>
        /// <returns>true is successful else false.</returns>
        public bool UpdateGeoIpElem(IAdminUser user, IGeoIpElem geoElem)
        {
            // The cast selects the IUser overload. Without it, this call would resolve to this
            // same method and recurse.
            return UpdateGeoIpElem((IUser)user, geoElem);
        }
        /// <summary>
        /// Change the database details of a GeoIpElem.
        /// </summary>
        /// <param name="user">the user making the change.</param>
        /// <param name="geoElem">the GeoIpElem object to change.</param>
        /// <returns>true is successful else false.</returns>
        public bool UpdateGeoIpElem(IUser user, IGeoIpElem geoElem)
        {
            Dictionary<String, Object> columnValues = new Dictionary<String, Object>();

            columnValues["GeoIpId"] = geoElem.GeoIp.Id;
            columnValues["Type"] = (short)geoElem.Type;
            columnValues["CountryId"] = geoElem.Country.Id;
            columnValues["GenericActionId"] = geoElem.GenericAction != null ? geoElem.GenericAction.Id : (int?)null;

            // The last-modified stamp uses local time, not UTC.
            columnValues["LMDate"] = DateTime.Now;
            columnValues["LMUser"] = user.Name;

            return UpdateRow(geoElem.Id, columnValues);
        }

        /// <summary>
        /// Delete a GeoIpElem from the database.
        /// </summary>
        /// <param name="geoIpElem">the GeoIpElem to delete.</param>
        /// <returns>true is successful else false.</returns>
        public bool DeleteGeoIpElem(IGeoIpElem geoIpElem)
        {
            return DeleteRow(geoIpElem.Id);
        }

        /// <summary>
        /// Delete all GeoIpElems connected with a GeoIp.
        /// </summary>
        /// <returns>true is successful else false.</returns>
        public bool DeleteAllGeoIpElems(IGeoIp gip)
        {
            // The result is true whatever the individual deletes return.
            foreach (IGeoIpElem ge in GeoIpElems(gip))
            {
                DeleteGeoIpElem(ge);
            }
            return true;
        }

        /// <summary>
        /// Get geoip elem with id from database.
        /// </summary>
        /// <param name="id">of geoip elem.</param>
        /// <returns>the geoip elem object with the found id.</returns>
        public IGeoIpElem GetGeoIpElemById(int id)
        {
            Dictionary<String, object> row = GetByID(id);
            if (row != null)
            {
                using (TableGeoIp tgip = new TableGeoIp(this))
                {
                    // If the owning geoip no longer exists, null is returned even though the row
                    // itself was found.
                    IGeoIp gip = tgip.GetGeoIpByID((int)row["GeoIpId"]);
                    if (gip != null)
                    {
                        return ToObject(gip, row);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get the elem for a country in gip.
        /// </summary>
        /// <param name="gip">the geoip.</param>
        /// <param name="c">the country.</param>
        /// <returns>the geoip elem for the country, or null.</returns>
        public IGeoIpElem GetGeoIpElemByCountry(IGeoIp gip, ICountry c)
        {
            if (Mode == TableModeEnum.Cache)
            {
                // Get values for index search
                List<DBIndexValueDefinition> indexValues = new List<DBIndexValueDefinition>();
                indexValues.Add(new DBIndexValueDefinition(typeof(int), gip.Id));
                // The cached index search fixes the type value to 1, so it finds only entries of
                // that type, while the uncached branch below matches a country under any type. The
                // three values are given in the order geoip id, type, country id.
                indexValues.Add(new DBIndexValueDefinition(typeof(Int16), (short)1));
                indexValues.Add(new DBIndexValueDefinition(typeof(int), c.Id));
                
                // Perform index search
                List<Dictionary<String, object>> ge = GetByIndex("GEOIP_TYPE_COUNTRY", indexValues);
                if (ge.Count > 0)
                {
                    // When several rows match, the first one returned by the index is used.
                    return ToObject(gip, ge[0]);
                }
                return null;               
            }
            else
            {
                // The first element in row order whose country id matches is returned.
                foreach (IGeoIpElem ge in GeoIpElems(gip))
                {
                    if (ge.Country.Id == c.Id)
                    {
                        return (ge);
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Get all known geo ip elem objects from database.
        /// </summary>
        /// <returns>the list of geoip elems.</returns>
        public List<IGeoIpElem> GeoIpElems()
        {
            List<IGeoIpElem> tempList = new List<IGeoIpElem>();
            // Only elements whose geoip appears in GeoIps are returned. A row pointing at a geoip
            // that is missing there is skipped.
            TableGeoIp tgip = new TableGeoIp(this);
            foreach (IGeoIp gip in tgip.GeoIps)
            {
                tempList.AddRange(GeoIpElems(gip));                    
            }
            return (tempList);
        }

        /// <summary>
        /// Get ip elems for a certain geoip.
        /// </summary>
        public List<IGeoIpElem> GeoIpElems(IGeoIp geoIp)
        {
            List<IGeoIpElem> tempList = new List<IGeoIpElem>();
            // This is a linear scan over all rows, so each call costs time proportional to the
            // size of the table.
            foreach (Dictionary<String, Object> row in Rows)
            {
                if ((int)row["GeoIpId"] == geoIp.Id)
                {
                    tempList.Add(ToObject(geoIp, row));
                }
            }
            return (tempList);
        }

        /// <summary>
        /// convert to a GeoIpElem record.
        /// </summary>
        /// <param name="gip">the geoip the record belongs to.</param>
        /// <param name="row">the database row.</param>
        /// <returns>the GeoIpElem.</returns>
        private IGeoIpElem ToObject(IGeoIp gip, Dictionary<String, Object> row)
        {
            return new GeoIpElem((int)row["GeoIpElemId"],
                gip,
                (GeoIpElemTypeEnum)((int)(Int16)row["Type"]),
                new TableCountry(this).GetCountryByID((int)row["CountryId"]),
                row["GenericActionId"] != null ? new TableGenericAction(this).GetGenericActionByID((int)row["GenericActionId"]) : null,
                new Guid((String)row["DynamicUpdateGuid"]));
        }

        private Type XmlSerializationType { get { return typeof(GeoIpElem); } }
        /// <summary>
        /// The serializer is created on first use and then reused for the lifetime of this table
        /// object.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer { get { if (_xmlSerializer == null) { _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType); } return (_xmlSerializer); } }

        /// <summary>
        /// For serialization service.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="writer"></param>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                // DeserializeItems reads the whole request into a list before any row is deleted.
                // Reading and writing therefore never interleave.
                foreach (IGeoIpElem gipe in DeserializeItems(reader))
                {
                    // Each element is read back and serialized before it is deleted, so the result
                    // echoes the stored state of the deleted rows rather than the incoming XML.
                    XmlSerializer.Serialize(cw, GetGeoIpElemById(gipe.Id));
                    DeleteGeoIpElem(gipe);
                }
                cw.WriteEndElement();
            }
        }

        /// <summary>
        /// For serialization service.
        /// </summary>
        /// <param name="writer"></param>
        public void GetRowsXml(XmlWriter writer)
        {
            // An id of -1 means all elements are written.
            GetRowsXml(writer, -1);
        }


    

        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // findColumn must name a public property of GeoIpElem. Object.Equals compares the
            // boxed values, so findValue must have the same type as the property: a long 5 does
            // not equal an int 5.
            System.Reflection.PropertyInfo ex = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter cw1 = new XmlChunkWriter(writer))
            {
                cw1.WriteStartElement("Result");
                foreach (IGeoIpElem ge in GeoIpElems())
                {
                    if (Object.Equals(ex.GetValue(ge, null), findValue))
                    {
                        XmlSerializer.Serialize(cw1, ge);
                    }
                }
                cw1.WriteEndElement();
            }
        }
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IGeoIpElem ge in GeoIpElems())
                {
                    // An id of -1 matches every element, because a stored id is never -1.
                    if (id == -1 || ge.Id == id)
                    {
                        XmlSerializer.Serialize(writer, ge);
                    }
                }
                cw.WriteEndElement();
            }
        }

        /// <summary>
        /// For serialization service.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="writer"></param>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IGeoIpElem gipe in DeserializeItems(reader))
                {
                    // Value throws InvalidOperationException if AddRow returns no id. In that case
                    // the items that come after this one are not inserted.
                    int id = AddGeoIpElem(user, gipe.GeoIp, gipe.Type, gipe.Country, gipe.GenericAction, gipe.DynamicUpdateGuid).Value;
                    // The stored row is read back so the result carries the new id.
                    XmlSerializer.Serialize(writer, GetGeoIpElemById(id));
                }
                cw.WriteEndElement();
            }
        }

        /// <summary>
        /// For serialization service.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="writer"></param>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IGeoIpElem ge in DeserializeItems(reader))
                {
                    UpdateGeoIpElem(user, ge);
                    // The row is read back so the result reflects what was stored, not the
                    // request.
                    XmlSerializer.Serialize(writer, GetGeoIpElemById(ge.Id));
                }
                cw.WriteEndElement();
            }
        }

        private List<IGeoIpElem> DeserializeItems(XmlReader reader)
        {
            List<IGeoIpElem> geoList = new List<IGeoIpElem>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader cr = new XmlChunkReader(reader))
                {
                    while (cr.MoveToContent() == XmlNodeType.Element)
                    {
                        // Only child elements named after this table are deserialized. Any other
                        // node is stepped over with Read so the loop keeps advancing.
                        if (cr.Name == this.Name)
                        {
                            geoList.Add((IGeoIpElem)XmlSerializer.Deserialize(cr, this));
                        }
                        else
                        {
                            cr.Read();
                        }
                    }
                    // This consumes the closing tag of the wrapper element, leaving the reader
                    // after it.
                    cr.ReadEndElement();
                }
            }
            return geoList;
        }

        #endregion

        #region extended implementations...

        [Serializable]
        public class FindGeoIpCountryLookup
        {
            private ICountry _findCountry;

            public FindGeoIpCountryLookup(ICountry findCountry)
            {
                _findCountry = findCountry;
            }

            /// <summary>
            /// Countries are compared by Id, not by object identity, so separately loaded copies of
            /// a country still match.
            /// </summary>
            public Boolean FindGeoIpLookupPredicate(IGeoIpElem ge)
            {
                return ge.Country.Id.Equals(_findCountry.Id);
            }
        }

        #endregion extended implementations...

        /// <summary>
        /// The Geo ip Element object.
        /// </summary>
        public class GeoIpElem : IGeoIpElem, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            #region member data...
            // the data value.
            private IGeoIp _geoIp;
            private int _id;
            private GeoIpElemTypeEnum _type;
            private ICountry _country;
            private IGenericAction _action;
            private Guid _dynamicUpdateGuid;

            // used by the Editor values.
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
            #endregion

            #region constructors...
            /// <summary>
            /// Default constructor
            /// </summary>
            public GeoIpElem()
                :
                this(-1, null, GeoIpElemTypeEnum.Standard, null, null, Guid.Empty)
            {
            }

            /// <summary>
            /// The class constructor.
            /// </summary>
            /// <param name="id">The id of the element.</param>
            /// <param name="geoIp">The geoip the element belongs to.</param>
            /// <param name="type">The type of the element.</param>
            /// <param name="country">The country.</param>
            /// <param name="action">The action.</param>
            /// <param name="dynamicUpdateGuid">Unique id of where the element comes from.</param>
            public GeoIpElem(int id, IGeoIp geoIp, GeoIpElemTypeEnum type, ICountry country, IGenericAction action, Guid dynamicUpdateGuid)
            {
                // The default constructor passes id -1 and null references, and ReadXml then fills
                // them in. An element that was never read keeps id -1.
                _geoIp = geoIp;
                _id = id;
                _type = type;
                _country = country;
                _action = action;
                _dynamicUpdateGuid = dynamicUpdateGuid;
            }

            #endregion

            #region local...
            /// <summary>
            /// The GeoIp object.
            /// </summary>
            public IGeoIp GeoIp
            {
                get
                {
                    return _geoIp;
                }
            }

            /// <summary>
            /// The id of the element.
            /// </summary>
            public int Id
            {
                get
                {
                    return _id;
                }
            }

            /// <summary>
            /// The type of the element.
            /// </summary>
            public GeoIpElemTypeEnum Type
            {
                get
                {
                    return _type;
                }
            }

            /// <summary>
            /// The country of the element.
            /// </summary>
            public ICountry Country
            {
                get
                {
                    return _country;
                }
            }

            /// <summary>
            /// The action of the element.
            /// </summary>
            public IGenericAction GenericAction
            {
                get
                {
                    return _action;
                }
            }

            /// <summary>
            /// Unique id of where this GeoIpElem comes from.
            /// </summary>
            public Guid DynamicUpdateGuid
            {
                get
                {
                    return _dynamicUpdateGuid;
                }
            }
            #endregion

            #region ITableRecord implementations...
            /// <summary>
            /// These flags are only held here for the editor; nothing in this class reads or sets
            /// them.
            /// </summary>
            public bool NewRecord
            {
                get
                {
                    return (_newRecord);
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
                    return (_changedRecord);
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
                    return (_deleteRecord);
                }
                set
                {
                    _deleteRecord = value;
                }
            }
            #endregion ITableRecord implementations...

            #region IXmlSerializable Members

            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, (BaseTable)null);
            }

            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader cr = new XmlChunkReader(reader))
                    {
                        while (cr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (cr.Name)
                            {
                                case "GeoIpId":
                                    // Without a table the id cannot be resolved. It is still read
                                    // so the reader moves past the element, and GeoIp stays as it
                                    // was, null after the default constructor.
                                    if (table != null)
                                        using (TableGeoIp gip = new TableGeoIp(table))
                                            _geoIp = gip.GetGeoIpByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    else
                                        cr.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(cr.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Type travels as the enum name, matching Type.ToString in
                                    // WriteXml. A name that is not defined in the enum makes
                                    // Enum.Parse throw.
                                    _type = (GeoIpElemTypeEnum)Enum.Parse(typeof(GeoIpElemTypeEnum), cr.ReadElementContentAsString());
                                    break;
                                case "CountryId":
                                    if (table != null)
                                        using (TableCountry country = new TableCountry(table))
                                            _country = country.GetCountryByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    else
                                        cr.ReadElementContentAsString();
                                    break;
                                // This element name must stay in step with the one WriteXml emits.
                                // When the element is absent, _action keeps its previous value.
                                case "ActionId":
                                    if (table != null)
                                        using (TableGenericAction action = new TableGenericAction(table))
                                            _action = action.GetGenericActionByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    else
                                        cr.ReadElementContentAsString();
                                    break;
                                case "DynamicUpdateGuid":
                                    _dynamicUpdateGuid = XmlConvert.ToGuid(cr.ReadElementContentAsString());
                                    break;
                                // Unknown elements are stepped over so that newer or foreign
                                // fields do not stop the read.
                                default:
                                    cr.Skip();
                                    break;
                            }
                        }
                        // This consumes the closing tag of the record element.
                        cr.ReadEndElement();
                    }
                }
            }

            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter cw = new XmlChunkWriter(writer))
                {
                    // GeoIp and Country must be set before writing, because their ids are read
                    // here.
                    cw.WriteElementString("GeoIpId", XmlConvert.ToString(GeoIp.Id));
                    cw.WriteElementString("Id", XmlConvert.ToString(Id));
                    cw.WriteElementString("Type", Type.ToString());
                    cw.WriteElementString("CountryId", XmlConvert.ToString(Country.Id));
                    // An element without an action writes no ActionId, and reading the XML back
                    // then leaves the action null.
                    if (GenericAction != null)
                    {
                        cw.WriteElementString("ActionId", XmlConvert.ToString(GenericAction.Id));
                    }
                    // XmlConvert writes the guid in the form that XmlConvert.ToGuid in ReadXml
                    // parses.
                    cw.WriteElementString("DynamicUpdateGuid", XmlConvert.ToString(DynamicUpdateGuid));
                }
            }

            #endregion
        }
    }
}
