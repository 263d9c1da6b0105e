/*
 * Maps rows of the SurblReturn table to SurblReturn objects, each tied to a surbl record, an IP
 * address or range, and a generic action, and offers add, update, delete and lookup on them. Every
 * read walks base.Rows and goes through ToObject, which loads the related action by id; surbls are
 * passed in or loaded through TableSurbl. The XML methods wrap their output in a Result element
 * and read input items through a lazily created record serializer. For each item they perform the
 * operation and write a record back. The nested SurblReturn class reads and writes one record as
 * XML elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    #region TableSurblReturn Class
    [Serializable]
    public class TableSurblReturn : BaseTable, IXmlDataTableSerializable
    {
        #region class variables

        /// <summary>
        /// Passed to each base constructor and used in the AddSurblReturn failure message, so all
        /// three constructors bind to the same table.
        /// </summary>
        private const string constTableName = "SurblReturn";
        /// <summary>
        /// Created on first use by the XmlSerializer property and then reused for every serialize
        /// and deserialize call on this instance.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer = null;

        #endregion

        #region constructor

        /// <summary>
        /// This is the constructor for the TableSurblReturn object.
        /// </summary>
        /// <param name="installation">The installation to get settings from.</param>
        /// <param name="pipe">The pipe to load the settings into.</param>
        public TableSurblReturn(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        { }

        /// <summary>
        /// Builds the table from another BaseTable; TableSurbl and TableGenericAction are created
        /// the same way from this instance further down.
        /// </summary>
        public TableSurblReturn(BaseTable bt)
            : base(bt, constTableName)
        { }

        public TableSurblReturn(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        { }

        #endregion

        #region public methods
        /// <summary>
        /// Casts the admin user to IUser and forwards to the IUser overload, so both user kinds
        /// take the same insert path.
        /// </summary>
        public ISurblReturn AddSurblReturn(IAdminUser user, ISurbl surbl, SurblReturnTypeEnum type, IPAddress ipAddress, IPAddress mask, IGenericAction action)
        {
            return AddSurblReturn((IUser)user, surbl, type, ipAddress, mask, action);
        }

        public ISurblReturn AddSurblReturn(IUser user, ISurbl surbl, SurblReturnTypeEnum type, IPAddress ipAddress, IPAddress mask, IGenericAction action)
        {
            // Keys are column names; a null address is stored as a null column, which ToObject
            // later turns back into a null address.
            Dictionary<string, object> valueList = new Dictionary<string, object>();

            valueList["SurblId"] = surbl.Id;
            // The enum is stored as a short; ToObject reverses this through short, then int, then
            // the enum.
            valueList["Type"] = (short)type;
            valueList["Ip"] = (ipAddress != null) ? ipAddress.ToString() : null;
            valueList["Mask"] = (mask != null) ? mask.ToString() : null;
            valueList["GenericActionId"] = action.Id;

            // AddRow yields the new key, or no value when the insert fails, which is turned into a
            // DataAccessException.
            int? id = base.AddRow(valueList);
            if (!id.HasValue)
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));

            // The new record is read back so the caller gets the stored values, attached to the
            // surbl given here rather than one loaded again.
            return GetSurblReturnByID(surbl, id.Value);
        }

        public bool UpdateSurblReturn(IAdminUser user, ISurblReturn sr)
        {
            return UpdateSurblReturn((IUser)user, sr);
        }

        /// <summary>
        /// Writes Type, Ip, Mask and GenericActionId for the row keyed by sr.Id; SurblId is not
        /// written, so the record keeps its surbl. A null IpMask, or a null address inside it,
        /// stores null for that column.
        /// </summary>
        public bool UpdateSurblReturn(IUser user, ISurblReturn sr)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();

            values["Type"] = (short)(sr.Type);
            values["Ip"] = (sr.IpMask != null && sr.IpMask.IpAddress1 != null) ? sr.IpMask.IpAddress1.ToString() : null;
            values["Mask"] = (sr.IpMask != null && sr.IpMask.IpAddress2 != null) ? sr.IpMask.IpAddress2.ToString() : null;
            values["GenericActionId"] = sr.GenericAction.Id;

            return base.UpdateRow(sr.Id, values);
        }


        /// <summary>
        /// Two-step lookup: reads the raw row to learn its SurblId, loads that surbl, then rebuilds
        /// the record through the surbl overload. Returns null if the row or its surbl is missing.
        /// </summary>
        public ISurblReturn GetSurblReturnByID(int id)
        {
            Dictionary<string, object> row = base.GetByID(id);
            if (row != null)
            {
                using (TableSurbl ts = new TableSurbl(this))
                {
                    ISurbl surbl = ts.GetSurblByID((int)row["SurblId"]);
                    if (surbl != null)
                        return GetSurblReturnByID(surbl, id);
                }
            }

            return null;
        }

        /// <summary>
        /// Scans the records of the given surbl for the id; SurblReturns walks every row, so the
        /// cost grows with the whole table. An id that belongs to another surbl yields null.
        /// </summary>
        public ISurblReturn GetSurblReturnByID(ISurbl surbl, int id)
        {
            foreach (ISurblReturn sr in SurblReturns(surbl))
            {
                if (sr.Id == id)
                    return sr;
            }

            return null;
        }

        public bool DeleteSurblReturn(ISurblReturn surblRet)
        {
            return base.DeleteRow(surblRet.Id);
        }

        /// <summary>
        /// Deletes the surbl's records one at a time and returns true whatever each DeleteRow
        /// reports.
        /// </summary>
        public bool DeleteAllSurblReturn(ISurbl surbl)
        {
            foreach (ISurblReturn surblRet in SurblReturns(surbl))
            {
                DeleteSurblReturn(surblRet);
            }

            return true;
        }

        /// <summary>
        /// Builds a new list on each get, loading each row's surbl through one TableSurbl; rows
        /// whose surbl is no longer found are left out.
        /// </summary>
        public List<ISurblReturn> AllSurblReturns
        {
            get
            {
                List<ISurblReturn> srs = new List<ISurblReturn>();

                using (TableSurbl ts = new TableSurbl(this))
                {
                    foreach (Dictionary<string, object> row in base.Rows)
                    {
                        ISurbl surb = ts.GetSurblByID((int)row["SurblId"]);
                        if (surb != null)
                            srs.Add(ToObject(row, surb));
                    }
                }

                return srs;
            }
        }

        /// <summary>
        /// Filters all rows by SurblId and attaches the surbl passed in to each result without
        /// loading it again.
        /// </summary>
        public List<ISurblReturn> SurblReturns(ISurbl surbl)
        {
            List<ISurblReturn> srs = new List<ISurblReturn>();

            foreach (Dictionary<string, object> row in base.Rows)
            {
                if ((int)row["SurblId"] == surbl.Id)
                    srs.Add(ToObject(row, surbl));
            }

            return srs;
        }

        private ISurblReturn ToObject(Dictionary<string, object> row, ISurbl surbl)
        {
            SurblReturn sr = new SurblReturn((int)row["SurblReturnId"],
                                             surbl,
                                             (SurblReturnTypeEnum)(int)((short)row["Type"]),
                                             (row["Ip"] != null) ? IPAddress.Parse((string)row["Ip"]) : null,
                                             (row["Mask"] != null) ? IPAddress.Parse((string)row["Mask"]) : null,
                                             new TableGenericAction(this).GetGenericActionByID((int)row["GenericActionId"]));
            return sr;
        }
        #endregion

        #region XML Serialize / Deserialize

        /// <summary>
        /// The type the serializer is built for, and whose properties GetRowsXml looks up by name.
        /// </summary>
        private Type XmlSerializationType
        {
            get { return typeof(SurblReturn); }
        }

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
        /// Reads sql row id's from an xml and deletes those SurblReturn
        /// </summary>
        /// <param name="reader"></param>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            // Output is one Result element holding the stored copy of each removed record; only
            // the Id of each input item is used.
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                // get records to delete
                foreach (ISurblReturn it in DeserializeItems(reader))
                {
                    // write out the stored record before deleting it
                    XmlSerializer.Serialize(xw, GetSurblReturnByID(it.Id));

                    DeleteSurblReturn(it);
                }

                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// -1 is the value the int overload reads as all records.
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            GetRowsXml(writer, -1);
        }

        /// <summary>
        /// findColumn names a property of SurblReturn, and a record is written when that property's
        /// value equals findValue by object.Equals. For example, findColumn "Type" with
        /// SurblReturnTypeEnum.AnyResult matches records of that type, while a boxed int of the
        /// same number does not equal the boxed enum.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                
                foreach (ISurblReturn it in AllSurblReturns)
                {
                    if (object.Equals(pi.GetValue(it, null), findValue))
                        XmlSerializer.Serialize(xw, it);
                }

                xw.WriteEndElement();
            }

        }

        /// <summary>
        /// Writes every record when id is -1, otherwise only the record whose Id matches.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISurblReturn it in AllSurblReturns)
                {
                    if (id == -1 || it.Id == id)
                        XmlSerializer.Serialize(writer, it);
                }

                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Each item is inserted with its surbl, type, addresses and action; the Id read from the
        /// XML is not used, and the record written back carries the new key from AddRow.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                foreach (ISurblReturn it in DeserializeItems(reader))
                {
                    ISurblReturn i = AddSurblReturn(user, it.Surbl, it.Type, it.IpMask.IpAddress1, it.IpMask.IpAddress2, it.GenericAction);

                    XmlSerializer.Serialize(writer, i);
                }

                xw.WriteEndElement();
            }
        }

        /// <summary>
        /// Read an xml for updated settings for SurblReturns and save into the database.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="writer"></param>
        /// <param name="user"></param>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");

                // The item's Id picks the row to update; the record is then reloaded so the output
                // shows the stored values.
                foreach (ISurblReturn it in DeserializeItems(reader))
                {
                    UpdateSurblReturn(user, it);
                    XmlSerializer.Serialize(writer, GetSurblReturnByID(it.Id));
                }

                xw.WriteEndElement();
            }
        }


        /// <summary>
        /// Expects a wrapping element whose children are records. Children whose name equals Name
        /// are read with this table as context, so SurblId and ActionId resolve to objects; other
        /// nodes are stepped over. Reading stops at the wrapper's end element.
        /// </summary>
        private List<ISurblReturn> DeserializeItems(XmlReader reader)
        {
            List<ISurblReturn> items = new List<ISurblReturn>();

            // Input with no element yields an empty list.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                #region Result loop

                using (XmlChunkReader xr = new XmlChunkReader(reader))
                {
                    while (xr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xr.Name == Name)
                            items.Add((ISurblReturn)XmlSerializer.Deserialize(xr, this));
                        else
                            xr.Read();
                    }

                    xr.ReadEndElement();
                }

                #endregion
            }

            return items;
        }
        #endregion

        #region SurblReturn Class
        /// <summary>
        /// In-memory form of one row, also readable and writable as XML. Id is set only by the
        /// constructor or ReadXml; NewRecord, ChangedRecord and DeleteRecord are simply stored
        /// here.
        /// </summary>
        public class SurblReturn : ISurblReturn, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            #region variables

            private ISurbl _surbl;
            private int _id;
            private SurblReturnTypeEnum _type;
            private IIpAddressMask _ipMask;
            private IGenericAction _action;

            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            #endregion

            #region constructor

            /// <summary>
            /// Parameterless form for filling a record from XML: id -1, no surbl or action,
            /// AnyResult, and a Range mask from IPAddress.None to IPAddress.None, each replaced by
            /// ReadXml when its element is read.
            /// </summary>
            public SurblReturn()
                : this(-1, null, SurblReturnTypeEnum.AnyResult, IPAddress.None, IPAddress.None, null)
            { }

            /// <summary>
            /// Create a SurblReturn containing the parameters
            /// </summary>
            /// <param name="id"></param>
            /// <param name="surbl"></param>
            /// <param name="type"></param>
            /// <param name="ipAddress"></param>
            /// <param name="mask"></param>
            /// <param name="action"></param>
            public SurblReturn(int id, ISurbl surbl, SurblReturnTypeEnum type, IPAddress ipAddress, IPAddress mask, IGenericAction action)
            {
                _surbl = surbl;
                _id = id;
                _type = type;
                // A non-null mask gives a Range mask over the two addresses; otherwise a
                // single-address mask is built, which may hold a null address.
                if (mask != null)
                    _ipMask = new IpAddressMask(IpAddressMaskTypeEnum.Range, ipAddress, mask);
                else
                    _ipMask = new IpAddressMask(ipAddress);
                _action = action;
            }
            #endregion

            #region public members

            public ISurbl Surbl
            {
                get { return _surbl; }
            }

            /// <summary>
            /// The primary key for the database
            /// </summary>
            public int Id
            {
                get { return _id; }
            }

            /// <summary>
            /// The SurblReturn type
            /// </summary>
            public SurblReturnTypeEnum Type
            {
                set { _type = value;  }
                get { return _type; }
            }

            /// <summary>
            /// The range or single ip address to match the return result
            /// </summary>
            public IIpAddressMask IpMask
            {
                set { _ipMask = value; }
                get { return _ipMask; }
            }

            /// <summary>
            /// The action to take if this condition is met.
            /// </summary>
            public IGenericAction GenericAction
            {
                set { _action = value; }
                get { return _action; }
            }

            public bool NewRecord
            {
                set { _newRecord = value; }
                get { return _newRecord; }
            }

            public bool ChangedRecord
            {
                set { _changedRecord = value; }
                get { return _changedRecord; }
            }

            public bool DeleteRecord
            {
                set { _deleteRecord = value; }
                get { return _deleteRecord; }
            }


            #endregion

            #region public methods
            /// <summary>
            /// No schema is supplied; IXmlSerializable requires this method, and null is the usual
            /// return for it.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// With no table, SurblId and ActionId are read but not resolved, so Surbl and
            /// GenericAction keep their current values.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }


            /// <summary>
            /// Reads the record's child elements in any order until its end element. When given,
            /// the table is the source for the TableSurbl and TableGenericAction instances that
            /// turn ids into objects.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xr = new XmlChunkReader(reader))
                    {
                        while (xr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xr.Name)
                            {
                                case "SurblId":
                                    if (table != null)
                                    {
                                        using (TableSurbl tc = new TableSurbl(table))
                                        {
                                            _surbl = tc.GetSurblByID(XmlConvert.ToInt32(xr.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        xr.ReadElementContentAsString();
                                    break;

                                case "Id":
                                    _id = XmlConvert.ToInt32(xr.ReadElementContentAsString());
                                    break;

                                case "Type":
                                    // Parsed by enum name, matching the Type.ToString() text that
                                    // WriteXml produces.
                                    _type = (SurblReturnTypeEnum)Enum.Parse(typeof(SurblReturnTypeEnum), xr.ReadElementContentAsString());
                                    break;

                                // The IpAddressMask child is read by a standard XmlSerializer; if
                                // it is absent the current mask stays. ReadEndElement then closes
                                // IpAddresses.
                                case "IpAddresses":
                                    #region read down to IpAddressMask which is directly serializable
                                    if (xr.ReadToDescendant("IpAddressMask"))
                                        _ipMask = (IIpAddressMask)new XmlSerializer(typeof(IpAddressMask)).Deserialize(xr);

                                    xr.ReadEndElement();
                                    #endregion
                                    break;

                                case "ActionId":
                                    if (table != null) 
                                    {
                                        using (TableGenericAction tga = new TableGenericAction(table))
                                        {
                                            _action = tga.GetGenericActionByID(XmlConvert.ToInt32(xr.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                        xr.ReadElementContentAsString();

                                    break;

                                // Unknown elements are skipped whole, so newer
                                // senders can add fields without breaking this reader.
                                default:
                                    xr.Skip();
                                    break;
                            }
                        }
                        xr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes SurblId, Id, Type, IpAddresses and ActionId in that order; ReadXml accepts
            /// them in any order. Surbl and GenericAction must be set, since their ids are read
            /// here.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xw = new XmlChunkWriter(writer))
                {
                    xw.WriteElementString("SurblId", XmlConvert.ToString(_surbl.Id));
                    xw.WriteElementString("Id", XmlConvert.ToString(Id));
                    xw.WriteElementString("Type", Type.ToString());

                    #region write elements with objects that are directly serialziable
                    xw.WriteStartElement("IpAddresses");
                        // IpMask is written in its IpAddressMask XML form inside this wrapper,
                        // which is where ReadXml looks for it.
                        new XmlSerializer(typeof(IpAddressMask)).Serialize(xw, IpMask);
                    xw.WriteEndElement();
                    #endregion

                    xw.WriteElementString("ActionId", XmlConvert.ToString(GenericAction.Id));
                }
            }
            #endregion

        }
        #endregion
    }
    #endregion
}
