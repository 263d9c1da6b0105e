/*
 * Maps the IPRangeElem table, where each row holds one IP address or address/mask pair belonging
 * to an IP range, onto IpRangeElem objects and back. Writes turn an element into a column map
 * (IpRangeId, Type as a short, Ip and Mask as text) for the base AddRow and UpdateRow. Reads take
 * row dictionaries from BaseTable and rebuild objects through ToObject, resolving the parent range
 * either from a caller-supplied IIpRange or by opening a TableIpRange on this table. The XML
 * methods deserialize a batch of records, apply one operation to each, and write the affected
 * records inside a Result element.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable()]
    public class TableIPRangeElem : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Passed to every base constructor as the table this class works on.
        /// </summary>
        private const string constTableName = "IPRangeElem";

        /// <summary>
        /// Keeps a reference to the parent range object rather than only its id; the NewRecord,
        /// ChangedRecord and DeleteRecord flags are plain fields that nothing in this file sets.
        /// </summary>
        public class IpRangeElem : IIpRangeElem, QuariTo.Data.Common.ITableRecord, System.Xml.Serialization.IXmlSerializable, IXmlDataRecordSerializable
        {
            private IIpRange _ipRange;

            private int _id;
            private IpAddressMaskTypeEnum _type;
            private IPAddress _ipAddress;
            private IPAddress _mask;

            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Defaults to id -1, no parent range, type IpAddress, and IPAddress.None for both
            /// address and mask.
            /// </summary>
            public IpRangeElem() : this(-1, null, IpAddressMaskTypeEnum.IpAddress, IPAddress.None, IPAddress.None)
            {
            }

            public IpRangeElem(int id, IIpRange ipRange, IpAddressMaskTypeEnum type, IPAddress ipAddress, IPAddress mask)
            {
                _ipRange = ipRange;
                _id = id;
                _type = type;
                _ipAddress = ipAddress;
                _mask = mask;
            }

            public IIpRange IpRange
            {
                get
                {
                    return _ipRange;
                }
            }

            public int Id
            {
                get
                {
                    return _id;
                }
            }

            public IpAddressMaskTypeEnum Type
            {
                get
                {
                    return _type;
                }
            }

            public IPAddress IpAddress
            {
                get
                {
                    return _ipAddress;
                }
                set
                {
                    _ipAddress = value;
                }
            }

            public IPAddress Mask
            {
                get
                {
                    return _mask;
                }
                set
                {
                    _mask = value;
                    if (value != null && value != IPAddress.None && value != IPAddress.Any)
                        _type = IpAddressMaskTypeEnum.IpMask;
                    else
                        _type = IpAddressMaskTypeEnum.IpAddress;
                }
            }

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

            #region IXmlSerializable
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(System.Xml.XmlReader reader)
            {
                // With no table, the IpRangeId element is consumed but IpRange keeps its prior
                // value.
                ReadXml(reader, null);
            }

            public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xml = new XmlChunkReader(reader))
                    {
                        while (xml.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xml.Name)
                            {
                                case "IpRangeId":
                                    // When a table is supplied, a TableIpRange sharing it looks up
                                    // the parent range by id and is disposed right after; the
                                    // lookup may yield null.
                                    if (table != null)
                                        using (TableIpRange tableIpRange = new TableIpRange(table))
                                            _ipRange = tableIpRange.GetIpRangeByID(XmlConvert.ToInt32(xml.ReadElementContentAsString()));
                                    else
                                        xml.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(xml.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    _type = (IpAddressMaskTypeEnum)Enum.Parse(typeof(IpAddressMaskTypeEnum), xml.ReadElementContentAsString());
                                    break;
                                case "IpAddress":
                                    _ipAddress = IPAddress.Parse(xml.ReadElementContentAsString());
                                    break;
                                case "Mask":
                                    // The field is set directly rather than through the Mask
                                    // setter, so Type comes only from the Type element.
                                    _mask = IPAddress.Parse(xml.ReadElementContentAsString());
                                    break;
                                default:
                                    // Unknown elements are skipped whole, including their
                                    // children.
                                    xml.Skip();
                                    break;
                            }
                        }
                        // Consumes the record element's closing tag.
                        xml.ReadEndElement();
                    }
                }
            }

            public void WriteXml(System.Xml.XmlWriter writer)
            {
                using (XmlChunkWriter xml = new XmlChunkWriter(writer))
                {
                    // Requires a non-null IpRange and IpAddress, since both are dereferenced here.
                    xml.WriteElementString("IpRangeId", XmlConvert.ToString(_ipRange.Id));
                    xml.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xml.WriteElementString("Type", this.Type.ToString());
                    xml.WriteElementString("IpAddress", this.IpAddress.ToString());
                    // Mask is omitted when null; a record read back without it keeps the mask it
                    // was constructed with.
                    if (this.Mask != null) xml.WriteElementString("Mask", this.Mask.ToString());
                }
            }
            #endregion
        }

        /// <summary>
        /// Each constructor binds the base table to constTableName, whether from an installation
        /// with a pipe, an existing table, or a session manager.
        /// </summary>
        public TableIPRangeElem(QuariTo.Data.Common.IInstallation installation, string pipe) : base(installation, pipe, constTableName)
        {
        }
        public TableIPRangeElem(BaseTable bt) : base(bt, constTableName)
        {
        }
        public TableIPRangeElem(QuariTo.Data.Common.IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName)
        {
        }

        public Nullable<int> AddIpRangeElem(IAdminUser user, IIpRange ipRange, IpAddressMaskTypeEnum type, IPAddress ipAddress, IPAddress mask)
        {
            // Admin overloads cast to IUser and forward to the general method.
            return AddIpRangeElem((IUser)user, ipRange, type, ipAddress, mask);
        }
        public Nullable<int> AddIpRangeElem(IUser user, IIpRange ipRange, IpAddressMaskTypeEnum type, IPAddress ipAddress, IPAddress mask)
        {
            // A null address or mask leaves its column out of the insert entirely, and the result
            // of AddRow is returned as is.
            Dictionary<string, object> vals = new Dictionary<string, object>();
            vals["IpRangeId"] = ipRange.Id;
            vals["Type"] = (short)type;
            if (ipAddress != null) vals["Ip"] = ipAddress.ToString();
            if (mask != null) vals["Mask"] = mask.ToString();
            
            return this.AddRow(vals);
        }
        public bool UpdateIpRangeElem(IAdminUser user, IIpRangeElem ire)
        {
            return UpdateIpRangeElem((IUser)user, ire);
        }
        public bool UpdateIpRangeElem(IUser user, IIpRangeElem ire)
        {
            Dictionary<string, object> vals = new Dictionary<string, object>();
            vals["Type"] = (short)ire.Type;
            // Unlike AddIpRangeElem, a missing address or mask is written as an explicit null,
            // which clears that column.
            vals["Ip"] = (ire.IpAddress != null ? ire.IpAddress.ToString() : null);
            vals["Mask"] = (ire.Mask != null ? ire.Mask.ToString() : null);
            // The row is chosen by ire.Id; IpRangeId is not in the map, so an update never moves
            // an element to another range.
            return this.UpdateRow(ire.Id, vals);
        }
        public bool DeleteIpRangeElem(IIpRangeElem ipRangeElem)
        {
            return DeleteRow(ipRangeElem.Id);
        }
        public bool DeleteAllIpRangeElems(IIpRange ir)
        {
            // The matching elements are collected into a list before any row is deleted, and each
            // is then removed by id.
            foreach (IIpRangeElem ipRangeElem in IpRangeElemsEx(ir))
            {
                DeleteIpRangeElem(ipRangeElem);
            }
            // Returns true whatever the individual DeleteRow calls returned.
            return true;
        }

        public IIpRangeElem GetIpRangeElemByID(int id)
        {
            // Returns null when no row has this id or when the row's parent range cannot be found.
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
            {
                using (TableIpRange tableIpRange = new TableIpRange(this))
                {
                    IIpRange ipRange = tableIpRange.GetIpRangeByID((int)row["IpRangeId"]);
                    if (ipRange != null)
                        return ToObject(ipRange, row);
                }
            }
            return null;
        }
        /// <summary>
        /// Trusts the caller's range and does not check it against the row's IpRangeId.
        /// </summary>
        public IIpRangeElem GetIpRangeElemByID(IIpRange ir, int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
            {
                return ToObject(ir, row);
            }
            return null;
        }
        
        public List<IIpRangeElem> AllIpRangeElems
        {
            get
            {
                List<IIpRangeElem> ipRangeElemList = new List<IIpRangeElem>();
                using (TableIpRange tableIpRange = new TableIpRange(this))
                {
                    // Each row's parent range is looked up separately, and rows whose range is
                    // missing are dropped; every get builds a new list.
                    foreach (Dictionary<string, object> row in this.Rows)
                    {
                        IIpRange ipRange = tableIpRange.GetIpRangeByID((int)row["IpRangeId"]);
                        if (ipRange != null)
                            ipRangeElemList.Add(ToObject(ipRange, row));
                    }
                    return ipRangeElemList;
                }
            }
        }
        public List<IIpRangeElem> IpRangeElemsEx(IIpRange ipRange)
        {
            List<IIpRangeElem> ipRangeElemList = new List<IIpRangeElem>();
            foreach (Dictionary<string, object> row in this.Rows)
            {
                // Keeps only the rows whose IpRangeId equals this range's Id, all bound to the
                // given range object.
                if ((int)row["IpRangeId"] == ipRange.Id) ipRangeElemList.Add(ToObject(ipRange, row));
            }
            return ipRangeElemList;
        }
        public bool ReadNext(IIpRange ipRange, int readMax, out List<IIpRangeElem> rows)
        {
            List<Dictionary<string,object>> rowsOut = null;
            rows = new List<IIpRangeElem>();
            // Asks the base table for up to readMax rows whose IPRANGE key equals the range id;
            // rows is never null, even when nothing is read.
            if (base.ReadNext("IPRANGE", ipRange.Id, readMax, out rowsOut))
            {
                foreach (Dictionary<string, object> row in rowsOut)
                {
                    rows.Add(ToObject(ipRange, row));
                }
            }
            // True only when at least one element was read.
            return rows.Count > 0;
        }

        private IIpRangeElem ToObject(IIpRange ipRange, Dictionary<string, object> row)
        {
            // Unboxing needs exact stored types: IpRangeElemId must be a boxed int and Type a
            // boxed short, or an InvalidCastException is thrown. Ip must hold a parseable address
            // string, while a null Mask yields a null mask.
            return new TableIPRangeElem.IpRangeElem(
                (int)row["IpRangeElemId"],
                ipRange,
                  (IpAddressMaskTypeEnum)((int)((short)row["Type"])),
            IPAddress.Parse((string)row["Ip"]),
            row["Mask"] != null ? IPAddress.Parse((string)row["Mask"]) : null
            );
        }

        #region IXmlTableSerializer
        private Type XmlSerializationType
        {            
            get {
                // The nested record type is used both to build the record serializer and to look
                // up properties by name in GetRowsXml.
                return typeof(IpRangeElem);
            }
        }
        private XmlDataRecordSerializer _xmlSerializer;
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                // Created on first use and reused for the life of this table instance.
                if (_xmlSerializer == null) _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
                return _xmlSerializer;
            }
        }

        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IIpRangeElem ire in this.DeserializeItems(reader))
                {
                    // The stored record is written before the row is deleted, so the result echoes
                    // what was removed.
                    XmlSerializer.Serialize(xml, this.GetIpRangeElemByID(ire.Id));
                    this.DeleteIpRangeElem(ire);
                }
                xml.WriteEndElement();
            }
        }
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // findColumn must name a public property of IpRangeElem. object.Equals compares boxed
            // values by type as well, so findValue 5 as an int matches Id 5, but 5 as a long does
            // not.
            PropertyInfo pi = this.XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IIpRangeElem ire in this.AllIpRangeElems)
                {
                    if (object.Equals(pi.GetValue(ire,null), findValue)) XmlSerializer.Serialize(xml, ire);
                }
                xml.WriteEndElement();
            }
        }
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IIpRangeElem ire in this.AllIpRangeElems)
                {
                    // An id of -1 selects every element.
                    if (id == -1 || ire.Id == id) XmlSerializer.Serialize(writer, ire);
                }
                xml.WriteEndElement();
            }
        }
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IIpRangeElem ire in this.DeserializeItems(reader))
                {
                    // Value throws InvalidOperationException if AddRow returned no id. The new row
                    // is then re-read so the output shows the stored values and the assigned id.
                    int id = AddIpRangeElem(user, ire.IpRange, ire.Type, ire.IpAddress, ire.Mask).Value;
                    XmlSerializer.Serialize(writer, this.GetIpRangeElemByID(id));
                }
                xml.WriteEndElement();
            }
        }
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xml = new XmlChunkWriter(writer))
            {
                xml.WriteStartElement("Result");
                foreach (IIpRangeElem ire in this.DeserializeItems(reader))
                {
                    // Each element is updated by id and then re-read, so the output reflects the
                    // table rather than the request.
                    this.UpdateIpRangeElem(user,ire);
                    XmlSerializer.Serialize(writer, this.GetIpRangeElemByID(ire.Id));
                }
                xml.WriteEndElement();
            }
        }
        private List<IIpRangeElem> DeserializeItems(XmlReader reader)
        {
            List<IIpRangeElem> rows = new List<IIpRangeElem>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xml = new XmlChunkReader(reader))
                {
                    while (xml.MoveToContent() == XmlNodeType.Element)
                    {
                        // Child elements named like this table's Name are deserialized with this
                        // table passed along, while other nodes are passed over one Read at a
                        // time.
                        if (xml.Name == this.Name)
                            rows.Add((TableIPRangeElem.IpRangeElem)this.XmlSerializer.Deserialize(xml,this));
                        else
                            xml.Read();
                    }
                    // Consumes the wrapper's closing tag after the last item.
                    xml.ReadEndElement();
                }
            }
            return rows;
        }
        #endregion
    }
}
