/*
 * Maps the rows of a base table named "Installation" to read-only Installation records and offers
 * add, update, delete and lookup operations on them, plus batch versions driven by XML. Stored
 * rows come from the inherited Rows, GetByID, AddRow, UpdateRow and DeleteRow members as
 * column-name dictionaries, and ToObject turns each one into an Installation. In the XML
 * operations, each request element is deserialized through Installation.ReadXml, the matching
 * table operation runs, and the affected records are written inside a "Result" element. Lookups by
 * name or Guid rebuild and scan the full Installations list on every call.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class TableInstallation : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Holds an Id so that FindInstallationPredicate can serve as a Predicate, e.g.
        /// Installations.Find(new FindInstallation(5).FindInstallationPredicate) returns the first
        /// record whose Id is 5, or null if none.
        /// </summary>
        [Serializable]
        public class FindInstallation
        {
            private int _findId;

            public FindInstallation(int findId)
            {
                _findId = findId;
            }

            public bool FindInstallationPredicate(IInstallation i) { return i.Id == _findId; }

        }

        /// <summary>
        /// Object to serialize and deserialize Installation.
        /// </summary>
        [Serializable]
        public class Installation : IInstallation, IXmlDataRecordSerializable
        {
            /// <summary>
            /// Only the full constructor or ReadXml fill these fields, because the public
            /// properties have no setters.
            /// </summary>
            private IComputer _computer;
            private int _id;
            private string _name;
            private string _description;
            private Guid _guid;
            private CultureInfo _culture;
            private IUserModification _created;
            private IUserModification _lastModified;
			/// <summary>
			/// The record-state flags start false, and only their public setters change them;
			/// neither constructor nor ReadXml touches them.
			/// </summary>
			private bool _newRecord = false;
			private bool _changedRecord = false;
			private bool _deleteRecord = false;

            /// <summary>
            /// XmlSerializer needs a parameterless constructor to create the instance before it
            /// calls ReadXml.
            /// </summary>
            public Installation() {}

            public Installation(IComputer computer, int id, string name, string description, Guid guid, CultureInfo culture, IUserModification created, IUserModification lastModified)
            {
                _computer = computer;
                _id = id;
                _name = name;
                _description = description;
                _guid = guid;
                _culture = culture;
                _created = created;
                _lastModified = lastModified;
            }

			public IComputer Computer { get { return _computer; } }
			public int Id { get { return _id; } }
			public string Name { get { return _name; } }
			public string Description { get { return _description; } }
            public Guid Guid { get { return _guid; } }
            public CultureInfo Culture { get { return _culture; } }
            public IUserModification Created { get { return _created; } }
			public IUserModification LastModified { get { return _lastModified; } }
            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }
            
            #region IXmlSerializer

            /// <summary>
            /// Returns null, which IXmlSerializable expects from implementers.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema() { return null; }

            /// <summary>
            /// Passes a null table; the two-argument overload never reads its table parameter.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader)
            {
                ReadXml(reader, null);
            }
            
            public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
            {
                // MoveToContent skips whitespace and declarations, so nothing is read unless the
                // reader rests on an element.
                if (reader.MoveToContent() == System.Xml.XmlNodeType.Element)
                {
                    using (XmlChunkReader xr = new XmlChunkReader(reader))
                    {
                        // Child elements may come in any order and each is optional; every case
                        // has to consume its whole element so the loop moves on to the next
                        // sibling.
                        while (xr.MoveToContent() == System.Xml.XmlNodeType.Element)
                        {
                            // handle each element optionally
                            switch (xr.Name)
                            {
                                case "Server":
                                    // The Computer element is nested inside Server, so the reader
                                    // first moves down to it, and ReadEndElement afterwards
                                    // consumes the closing Server tag; if no Computer is found,
                                    // _computer keeps its prior value.
                                    if (xr.ReadToDescendant("Computer"))
                                        _computer = (IComputer)new XmlSerializer(typeof(Computer)).Deserialize(xr);
                                    xr.ReadEndElement();
                                    break;
                                case "Id":
                                    // XmlConvert parses culture-independently, so "<Id>7</Id>"
                                    // gives 7, while non-numeric text throws FormatException.
                                    _id = System.Xml.XmlConvert.ToInt32(xr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xr.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = xr.ReadElementContentAsString();
                                    break;
                                case "Guid":
                                    _guid = System.Xml.XmlConvert.ToGuid(xr.ReadElementContentAsString());
                                    break;
                                case "Culture":
                                    // GetCultureInfo returns a read-only cached culture, e.g.
                                    // "de-DE", and throws for a name it does not know.
                                    _culture = CultureInfo.GetCultureInfo(xr.ReadElementContentAsString());
                                    break;
                                case "Created":
                                    if (xr.ReadToDescendant("UserModification"))
                                        _created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xr);
                                    xr.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xr.ReadToDescendant("UserModification"))
                                        _lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(xr);
                                    xr.ReadEndElement();
                                    break;
                                default:
                                    // The element's data is not stored.
                                    xr.Read();	// skips an unexpected element
                                    break;
                            }

                        }
                        // Consumes the closing tag of the record's wrapper element, which leaves
                        // the caller's reader just after this record.
                        xr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the same element names that ReadXml recognises, so a written record can be
            /// read back; Computer and the two UserModification values are nested inside wrapper
            /// elements, and a null Culture would throw when Name is read.
            /// </summary>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                using (XmlChunkWriter xw = new XmlChunkWriter(writer))
                {
                    xw.WriteStartElement("Server");
                    new XmlSerializer(typeof(Computer)).Serialize(xw, this.Computer);
                    xw.WriteEndElement();
                    xw.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    xw.WriteElementString("Name", this.Name);
                    xw.WriteElementString("Description", this.Description);
					xw.WriteElementString("Guid", XmlConvert.ToString(this.Guid));
					xw.WriteElementString("Culture", this.Culture.Name);
                    xw.WriteStartElement("Created");
                    new XmlSerializer(typeof(UserModification)).Serialize(xw, this.Created);
					xw.WriteEndElement();
					xw.WriteStartElement("LastModified");
                    new XmlSerializer(typeof(UserModification)).Serialize(xw, this.LastModified);
					xw.WriteEndElement();
                }
            }
            #endregion

        }

        /// <summary>
        /// The name handed to the base class for every instance of this table.
        /// </summary>
        private const string constTableName = "Installation";

        #region Public Methods

        public TableInstallation(IComputer computer, string pipe)
            : base(computer, pipe, constTableName) { }

        public TableInstallation(IComputer computer, IDataSessionManager dsm)
            : base(computer, dsm, constTableName) { }

        public IInstallation AddInstallation(IAdminUser user, string name, string description, Guid guid, CultureInfo culture, string localNamedPipe)
        { return AddInstallation((IUser)user, name, description, guid, culture, localNamedPipe); }

        /// <summary>
        /// Builds the column map for the insert: culture is stored by its name under "Language" and
        /// the Guid as a string. The creation and last-modified dates come from two separate
        /// DateTime.Now calls. A null id from AddRow becomes a DataAccessException, and otherwise
        /// the row is read back so that the caller gets the values as stored.
        /// </summary>
        public IInstallation AddInstallation(IUser user, string name, string description, Guid guid, CultureInfo culture, string localNamedPipe)
		{
            // insert the new record
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Name"] = name;
            row["Description"] = description;
            row["Language"] = culture.Name;
            row["LocalNamedPipe"] = localNamedPipe;
            row["Guid"] = guid.ToString();
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            int? id = AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            return GetInstallationByID(id.Value);
		}

        /// <summary>
        /// Changes only the editable columns plus the last-modified stamp; Guid, CDate and CUser
        /// stay untouched, and the result is whatever UpdateRow reports.
        /// </summary>
        public bool UpdateInstallation(int id, IUser user, string name, string description, CultureInfo culture, string localNamedPipe)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Name"] = name;
            row["Description"] = description;
            row["Language"] = culture.Name;
            row["LocalNamedPipe"] = localNamedPipe;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            return UpdateRow(id, row);

        }

        /// <summary>
        /// Only the record's Id is used to locate the row; its other values are ignored.
        /// </summary>
        public bool DeleteInstallation(IInstallation installation)
        {
            return DeleteRow(installation.Id);
        }

        /// <summary>
        /// The comparison ignores case under the current culture, so "Main" matches "MAIN"; every
        /// stored row is converted on each call.
        /// </summary>
        public bool InstallationExists(string name)
        {
            foreach (IInstallation i in Installations)
                if (String.Compare(i.Name, name, true) == 0)
                    return true;
            return false;
        }
        
        public IInstallation GetInstallationByID(int id)
		{
            // Returns null instead of throwing when no row has this id.
            Dictionary<string, object> row = GetByID(id);
            return (row == null) ? null : ToObject(row);
		}

        public IInstallation GetInstallationByGuid(Guid guid)
        {
            // Returns the first record whose Guid equals the argument, or null.
            foreach (IInstallation i in Installations)
                if (i.Guid.CompareTo(guid) == 0)
                    return i;
            return null;
        }


        public List<IInstallation> Installations
        {
            get 
            {
                // A new list is built on each access, so adding to or removing from it has no
                // effect on the table.
                List<IInstallation> installations = new List<IInstallation>();
                foreach (Dictionary<string, object> row in Rows)
                    installations.Add(ToObject(row));
                return installations;
            }
        }

        public IInstallation ToObject(Dictionary<string, object> row)
        {
            // The explicit casts require each dictionary value to have exactly the type cast to,
            // or an InvalidCastException is thrown; the Guid constructor parses the stored string,
            // and the users rebuilt for Created and LastModified carry only the stored name.
            return new Installation(this.Computer,
                                    (int)row["InstallationId"],
                                    (string)row["Name"],
                                    (string)row["Description"],
                                    new Guid((string)row["Guid"]),
                                    new CultureInfo((string)row["Language"]),
                                    new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                                    new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }

        #endregion

        #region IXmlDataSerializable interface

        /// <summary>
        /// For each element named like the inherited Name member, the record is deserialized,
        /// echoed into the output and then deleted by Id, so it appears in the output whatever
        /// DeleteRow returns; other elements are skipped.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            Type type = typeof(Installation);
            XmlDataRecordSerializer deserializer = new XmlDataRecordSerializer(type);
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xr = new XmlChunkReader(reader))
                    {
                        while (xr.MoveToContent() == XmlNodeType.Element)
                        {
                            if (xr.Name == Name)
                            {
                                IInstallation row = (IInstallation)new XmlSerializer(typeof(Installation)).Deserialize(xr);
                                deserializer.Serialize(xw, row);
                                DeleteInstallation(row);

                            }
                            else xr.Read();
                        }
                        xr.ReadEndElement();
                    }
                }
            }
        }

        /// <summary>
        /// -1 acts as the sentinel meaning "every row" in the int overload.
        /// </summary>
        public void GetRowsXml(XmlWriter writer) { GetRowsXml(writer, -1); }

        /// <summary>
        /// Filters through reflection on an Installation property: findColumn "Name" with findValue
        /// "Main" writes every record whose Name equals "Main". Object.Equals is case-sensitive for
        /// strings and needs the same boxed type, so a long 5 never matches an int Id of 5.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            Type type = typeof(Installation);
            PropertyInfo findInfo = type.GetProperty(findColumn);

            XmlDataRecordSerializer serializer = new XmlDataRecordSerializer(type);
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                foreach (IInstallation row in Installations)
                    if (Object.Equals(findInfo.GetValue(row, null), findValue))
                        serializer.Serialize(xw, row);
                xw.WriteEndElement();
            }
        }

        public void GetRowsXml(XmlWriter writer, int id)
        {
            Type type = typeof(Installation);
            XmlDataRecordSerializer serializer = new XmlDataRecordSerializer(type);
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                foreach (IInstallation row in Installations)
                    if ((id == -1) || (row.Id == id))
                        serializer.Serialize(xw, row);
                xw.WriteEndElement();
            }
        }

        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            Type type = typeof(Installation);
            XmlDataRecordSerializer serializer = new XmlDataRecordSerializer(type);
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xr = new XmlChunkReader(reader))
                    {
                        while (xr.MoveToContent() == XmlNodeType.Element)
                        {
                            if (xr.Name == Name)
                            {
                                // Only Name, Description, Guid and Culture are taken from the XML.
                                // The Id and audit values come from the insert, and the record
                                // written out is the one read back after AddRow.
                                IInstallation i = (IInstallation)new XmlSerializer(type).Deserialize(xr);     // only a partial record from the deserializer
                                // Every record inserted through XML gets the literal "RESDATA" as
                                // its local named pipe value.
                                serializer.Serialize(xw, AddInstallation(user, i.Name, i.Description, i.Guid, i.Culture, "RESDATA"));
                            }
                            else xr.Read();
                        }
                        xr.ReadEndElement();
                    }
                }
            }
        }

        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            Type type = typeof(Installation);
            XmlDataRecordSerializer serializer = new XmlDataRecordSerializer(type);
            using (XmlChunkWriter xw = new XmlChunkWriter(writer))
            {
                xw.WriteStartElement("Result");
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xr = new XmlChunkReader(reader))
                    {
                        while (xr.MoveToContent() == XmlNodeType.Element)
                        {
                            if (xr.Name == Name)
                            {
                                // The Id from the XML picks the row to change; the Guid in the XML
                                // is not used.
                                IInstallation i = (IInstallation)new XmlSerializer(type).Deserialize(xr);
                                // The bool result is discarded; the record written next is re-read
                                // from the table, so the output shows the stored state, or null
                                // when no row has that Id.
                                UpdateInstallation(i.Id, user, i.Name, i.Description, i.Culture, "RESDATA");
                                serializer.Serialize(xw, GetInstallationByID(i.Id));
                            }
                            else xr.Read();
                        }
                        xr.ReadEndElement();
                    }
                }
            }
        }

        #endregion

    }
}
