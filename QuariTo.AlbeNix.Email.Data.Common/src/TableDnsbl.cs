/*
 * Stores and reads DNS blocklist entries for the current installation through the BaseTable row
 * API, and maps each row dictionary to the nested Dnsbl record and back. The add and update
 * methods build a column-to-value dictionary from the caller's values, stamp the user and time,
 * and pass it to AddRow or UpdateRow. Reads go through Rows or GetByID and then through ToObject.
 * Every list, duplicate check and order calculation filters rows to CurrentInstallation.Id through
 * the Dnsbls property. The XML methods read a batch of Dnsbl elements, apply the matching table
 * operation to each one, and write the affected records inside one Result element.
 */
using System;
using System.Collections.Generic;

using QuariTo.Data.Common;
using QuariTo.Common;
using System.Xml.Serialization;
using System.Reflection;
using System.Data;
using QuariTo.Data;
using System.Xml;

namespace QuariTo.AlbeNix.Email.Data.Common
{	
	[Serializable]
	public class TableDnsbl 
		: BaseTable, 
		QuariTo.Data.IXmlDataTableSerializable
	{
		/// <summary>
		/// Table name passed to each BaseTable constructor, and used in the error text when an
		/// insert yields no id.
		/// </summary>
		private const string constTableName = "Dnsbl";
        /// <summary>
        /// Created on first use by the XmlSerializer property, then reused by every later XML call
        /// on this instance.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer;

		// constructors and overrides

        public TableDnsbl(QuariTo.Data.Common.IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{ }

		public TableDnsbl(QuariTo.Data.Common.IInstallation installation, 
			QuariTo.Data.Common.IDataSessionManager dsm)
			: base(installation, dsm, constTableName)
		{ }

		public TableDnsbl(BaseTable bt) : base(bt, constTableName)
		{ }
		
		// TableDnsbl implementations

		public IDnsbl AddDnsbl(
			IAdminUser user,
			int orderId,
			IAdminFolder folder, 
			DnsblTypeEnum type,
			DnsblScopeEnum scope,
			string name, 
			string description, 
			bool enabled, 
			bool processNext, 
			string host, 
			ICredentials credentials,
            bool log)
		{
			// The cast makes the call bind to the IUser overload rather than to this method
			// itself.
			return AddDnsbl(
				(IUser)user,
				orderId, 
				folder, 
				type,
				scope,
				name, 
				description, 
				enabled, 
				processNext, 
				host,
				credentials,
                log);
		}
		
		public IDnsbl AddDnsbl(
            IUser user,
            int orderId,
			IAdminFolder folder, 
			DnsblTypeEnum type,
			DnsblScopeEnum scope,
			string name, 
			string description, 
			bool enabled, 
			bool processNext, 
			string host, 
			ICredentials credentials,
            bool log)
		{
			// Keys are column names, and the dictionary becomes the new row. InstallationId comes
			// from the table's current installation, not from the caller, so the entry shows up
			// only in this installation's Dnsbls list.
			Dictionary<string, object> values = new Dictionary<string,object>();

			values["InstallationId"] = CurrentInstallation.Id;
			values["FolderId"] = folder.Id;
			values["OrderId"] = orderId;
			// Type and Scope are stored as short, which is why ToObject unboxes them as short
			// before turning them into the enums.
			values["Type"] = (short)type;
			values["Scope"] = (short)scope;
			values["Name"] = name;
			values["Description"] = description;
			values["Enable"] = enabled;
			values["ProcNext"] = processNext;
			values["Host"] = host;
			// With no credentials, the Descriptor column is left out of the insert entirely.
			if (credentials != null)
				values["Descriptor"] = credentials.Descriptor;
            values["Log"] = log;
            
            values["CDate"] = DateTime.Now;
			// A new row gets the caller as both its creator and its last modifier.
			values["CUser"] = user.Name;
			values["LMDate"] = DateTime.Now;
			values["LMUser"] = user.Name;
			// AddRow returns the new key, or null when no row was created. The null case becomes a
			// DataAccessException. Otherwise the row is read back, so the caller gets the values
			// as stored, including the generated DnsblId.
			int? id = AddRow(values);

            if (!id.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
            else
                return GetDnsblByID((int)id);
		}
		
		public bool UpdateDnsbl(IAdminUser user, IDnsbl dnsbl)
		{
			// Same overload-binding cast as in AddDnsbl.
			return UpdateDnsbl((IUser)user, dnsbl);
		}

		public bool UpdateDnsbl(IUser user, IDnsbl dnsbl)
		{
			// Only the editable columns and the last-modified stamp are written. InstallationId,
			// CDate and CUser are left untouched, so an update never moves a row to another
			// installation or rewrites its creation stamp.
			Dictionary<string, object> values = new Dictionary<string,object>();

			values["FolderId"] = dnsbl.Folder.Id;
			values["OrderId"] = dnsbl.OrderId;
			values["Type"] = (short)dnsbl.Type;
			values["Scope"] = (short)dnsbl.Scope;
			values["Name"] = dnsbl.Name;
			values["Description"] = dnsbl.Description;
			values["Enable"] = dnsbl.Enabled;
			values["ProcNext"] = dnsbl.ProcessNext;
			values["Host"] = dnsbl.Host;
			// Unlike AddDnsbl, a null Credentials writes null here, which clears any descriptor
			// the row held.
			values["Descriptor"] = (dnsbl.Credentials != null) ? dnsbl.Credentials.Descriptor : null;
            values["Log"] = dnsbl.Log;

            values["LMDate"] = DateTime.Now;
			values["LMUser"] = user.Name;
            // The row is found by dnsbl.Id, and the result is whatever UpdateRow reports.
            return UpdateRow(dnsbl.Id, values);
		}
		
		public bool DeleteDnsbl(IDnsbl dnsbl)
		{
            return DeleteRow(dnsbl.Id);
		}

        public IDnsbl GetDnsblByID(int id)
        {
            // Returns null when GetByID finds no row for the id. No installation filter is applied
            // here, unlike the Dnsbls list.
            Dictionary<string, object> values = base.GetByID(id);

            if (values != null)
                return ToObject(values);
            else
                return null;
        }

		public bool DnsblExists(string name)
		{
			return DnsblExists(name, null);
		}

		public bool DnsblExists(string name, IDnsbl exclude)
		{
			foreach (IDnsbl dnsbl in Dnsbls)
			{
				// The name match ignores case, so "Zen" and "zen" count as duplicates. The exclude
				// check lets an edited entry keep its own name without matching itself.
				if (String.Compare(dnsbl.Name, name, true) == 0)
				{
					if (exclude == null || exclude.Id != dnsbl.Id)
						return true;
				}
			}
			return false;
		}

        /// <summary>
        /// Same check limited to entries of the given type, so one name may be used once per type.
        /// </summary>
        public bool DnsblExists(string name, DnsblTypeEnum type, IDnsbl exclude)
        {
            foreach (IDnsbl dnsbl in Dnsbls)
            {
                if (type == dnsbl.Type)
                {
                    if (String.Compare(dnsbl.Name, name, true) == 0)
                    {
                        if (exclude == null || exclude.Id != dnsbl.Id)
                            return true;
                    }
                }   
            }
            return false;
        }

		public int NextOrderId
		{
			get
			{
				// Highest OrderId among this installation's entries, plus one. Orders 3 and 7 give
				// 8. An empty list gives 1 because result starts at 0, and zero or negative orders
				// never raise it above 1.
				int result = 0;
				foreach (IDnsbl dnsbl in Dnsbls)
				{
					if (dnsbl.OrderId > result)
						result = dnsbl.OrderId;
				}
				return ++result;
			}
		}

		public List<IDnsbl> Dnsbls
		{
			get
			{
				// Builds a fresh list of new Dnsbl objects on every read, so each caller that
				// loops over it converts every row again. Changes made to the returned objects are
				// not stored until they are passed to UpdateDnsbl.
				List<IDnsbl> result = new List<IDnsbl>();
				foreach (Dictionary<string, object> row in Rows)
				{
                    // Rows spans all installations; only rows whose InstallationId equals the
                    // current one are kept.
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
       					result.Add(ToObject(row));
                }
				return result;
			}
		}

		public List<IDnsbl> GetDnsblsByType(DnsblTypeEnum type)
		{
			// A type with no entries gives an empty list, not null.
			List<IDnsbl> results = new List<IDnsbl>();

			foreach (IDnsbl dnsbl in Dnsbls)
			{
				if (dnsbl.Type == type)
					results.Add(dnsbl);
			}
			return results;
		}

		// transforming between Dictionary<string, object> and IDnsbl

		private IDnsbl ToObject(Dictionary<string, object> row)
		{
			// Each call opens a TableAdminFolder on this table to resolve FolderId, so converting
			// many rows means one folder lookup per row.
			return new Dnsbl(
                CurrentInstallation,
				new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
				(int)row["DnsblId"],
				(int)row["OrderId"],
				(DnsblTypeEnum)((int)((short)row["Type"])),
				(DnsblScopeEnum)((int)((short)row["Scope"])),
				(string)row["Name"],
				(string)row["Description"],
				(bool)row["Enable"],
				(bool)row["ProcNext"],
				(string)row["Host"],
				(string)row["Descriptor"],
                (bool)row["Log"],
				new UserModification(
					new User((string)row["CUser"]), 
					(DateTime)row["CDate"]),
				new UserModification(
					new User((string)row["LMUser"]), 
					(DateTime)row["LMDate"])
			);
		}
		
		// XmlDataRecordSerializer
		
		private Type XmlSerializationType
		{
			// Reflection in GetRowsXml and the record serializer both work on the concrete Dnsbl
			// type.
			get { return typeof(Dnsbl); }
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

		// XML handling methods

        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            // Each posted item is first re-read by id and written out, then deleted. The Result
            // element therefore lists the records as they were stored, not the posted values.
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
		        foreach (IDnsbl item in DeserializeItems(reader))
		        {
			        XmlSerializer.Serialize(cw, GetDnsblByID(item.Id));
			        DeleteDnsbl(item);
		        }
                cw.WriteEndElement();
            }
        }

		public void GetRowsXml(XmlWriter writer)
		{
			// An id of -1 means every entry of the current installation.
			GetRowsXml(writer, -1);
		}
		
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			// findColumn must name a public property of Dnsbl and is matched case-sensitively. The
			// comparison uses Object.Equals on boxed values, so findValue must have the property's
			// exact type: OrderId with int 5 matches, but long 5 does not.
			PropertyInfo propertyInfo = XmlSerializationType.GetProperty(findColumn);

            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IDnsbl dnsbl in Dnsbls)
                {
                    if (Object.Equals(propertyInfo.GetValue(dnsbl, null), findValue))
                        XmlSerializer.Serialize(cw, dnsbl);
                }
                cw.WriteEndElement();
            }
		}
		
		public void GetRowsXml(XmlWriter writer, int id)
		{
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IDnsbl dnsbl in Dnsbls)
                {
                    // An id of -1 writes all of this installation's entries; any other id writes
                    // at most the one entry with that Id.
                    if (id == -1 || dnsbl.Id == id)
                        XmlSerializer.Serialize(writer, dnsbl);
                }
                cw.WriteEndElement();
            }
		}
		
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                IDnsbl dnsbl;
                foreach (IDnsbl item in DeserializeItems(reader))
                {
                    // The item only supplies values. AddDnsbl assigns a new id, the current
                    // installation and fresh user and time stamps, so any Id, installation or
                    // stamps in the input are ignored.
                    dnsbl = AddDnsbl(user,
                        item.OrderId,
                        item.Folder,
                        item.Type,
                        item.Scope,
                        item.Name,
                        item.Description,
                        item.Enabled,
                        item.ProcessNext,
                        item.Host,
                        item.Credentials,
                        item.Log);
                    XmlSerializer.Serialize(writer, dnsbl);
                }
                cw.WriteEndElement();
            }
		}
		
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                cw.WriteStartElement("Result");
                foreach (IDnsbl item in DeserializeItems(reader))
                {
                    UpdateDnsbl(user, item);
                    // The record is read back after the update, so the output shows the stored row
                    // with its new last-modified stamp.
                    XmlSerializer.Serialize(writer, GetDnsblByID(item.Id));
                }
                cw.WriteEndElement();
            }
		}
		
		private List<IDnsbl> DeserializeItems(XmlReader reader)
		{
			List<IDnsbl> result = new List<IDnsbl>();

			// Expects one wrapper element whose children are records; a reader that is not on an
			// element yields an empty list.
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader cr = new XmlChunkReader(reader))
				{
					while (cr.MoveToContent() == XmlNodeType.Element)
					{
						// Only children whose name equals the table's Name are parsed as records.
						// This table is passed along so ReadXml can look up the installation and
						// folder. Any other node is stepped over one Read at a time.
						if (cr.Name == Name)
							result.Add((IDnsbl)XmlSerializer.Deserialize(cr, this));
						else
							cr.Read();
					}
					// Consumes the wrapper's end tag, so the caller's reader is left after it.
					cr.ReadEndElement();
				}
			}
			return result;
		}

		// nested Dnsbl class

		public class Dnsbl :
			IDnsbl,
			QuariTo.Data.Common.ITableRecord,
            IXmlSerializable,
			IXmlDataRecordSerializable
		{
			private IInstallation _installation;
			
			private IAdminFolder _folder;
			private int _id;
			private int _orderId;

			private DnsblTypeEnum _type;
			private DnsblScopeEnum _scope;
			private string _name;
			private string _description;
			private bool _enabled;
			private bool _processNext;
			private string _host;
			private ICredentials _credentials;
            private bool _log;

            private IUserModification _created;
            private IUserModification _lastModified;
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Parameterless form used when the record is created for XML reading. The ids of -1
            /// and the empty strings stay only until ReadXml fills the fields.
            /// </summary>
            public Dnsbl() : this(null, null, -1, -1, DnsblTypeEnum.Standard, DnsblScopeEnum.Both, "", "", false, false,
                "", null, false, null, null)
            { }
			
			public Dnsbl(IInstallation installation,
                IAdminFolder folder,
				int id, 
				int orderId, 
				DnsblTypeEnum type,
				DnsblScopeEnum scope,
				string name,
				string description,
				bool enabled, 
				bool processNext,
				string host,
				string descriptor,
                bool log,
				IUserModification created,
                IUserModification lastModified)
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
				// A null or empty descriptor leaves Credentials null, matching a row stored
				// without credentials.
				if (!String.IsNullOrEmpty(descriptor))
					_credentials = QuariTo.Common.Credentials.GetCredentials(descriptor);
                _log = log;

				_created = created;
                _lastModified = lastModified;
			}
			
			public IInstallation Installation
			{
				get { return _installation; }
			}

            public IAdminFolder Folder
            {
                get { return _folder; }
                set { _folder = value; }
            }

            /// <summary>
            /// Id has no setter; only the constructor or ReadXml sets it.
            /// </summary>
            public int Id
            {
                get { return _id; }
            }

			public int OrderId
			{
				get { return _orderId; }
				set { _orderId = value; }
			}

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public DnsblTypeEnum Type
			{
				get { return _type; }
				set { _type = value; }
			}

			public DnsblScopeEnum Scope
			{
				get { return _scope; }
				set { _scope = value; }
			}

            public bool Enabled
			{
				get { return _enabled; }
				set { _enabled = value; }
			}

            public bool ProcessNext
			{
				get { return _processNext; }
				set { _processNext = value; }
			}

			public string Host
			{
				get { return _host; }
				set { _host = value; }
			}

			public ICredentials Credentials
			{
				get { return _credentials; }
				set { _credentials = value; }
			}

            public bool Log
            {
                get { return _log; }
                set { _log = value; }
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

			public string LookupString(System.Net.IPAddress ipAddress)
			{
				return String.Format("{0}.{1}", IpUtils.Reverse(ipAddress), _host);
			}

            // XML handling methods

            public System.Xml.Schema.XmlSchema GetSchema() { return null; }

            /// <summary>
            /// Without a table, InstallationId and FolderId cannot be resolved and keep their
            /// current values.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader)
            { ReadXml(reader, null); }

            public void ReadXml(System.Xml.XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader cr = new XmlChunkReader(reader))
                    {
                        while (cr.MoveToContent() == XmlNodeType.Element)
                            switch (cr.Name)
                            {
                                case "InstallationId":
                                    // InstallationId and FolderId are turned into objects only
                                    // when a table is given. Otherwise the element text is read
                                    // and dropped, so the reader still moves past it.
                                    if (table != null)
                                    {
                                        // A separate TableInstallation is opened on the table's
                                        // Computer and Pipe, and disposed right after the lookup.
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                            _installation = ti.GetInstallationByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    }
                                    else cr.ReadElementContentAsString();
                                    break;
                                case "FolderId":
                                    if (table != null)
                                    {
                                        using (TableAdminFolder taf = new TableAdminFolder(table))
                                            _folder = taf.GetAdminFolderByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                    }
                                    else cr.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(cr.ReadElementContentAsString());
                                    break;
                                case "OrderId":
                                    _orderId = XmlConvert.ToInt32(cr.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Type and Scope are parsed by the enum member name that
                                    // WriteXml writes with ToString.
                                    _type = (DnsblTypeEnum)Enum.Parse(typeof(DnsblTypeEnum), cr.ReadElementContentAsString());
                                    break;
                                case "Scope":
                                    _scope = (DnsblScopeEnum)Enum.Parse(typeof(DnsblScopeEnum), cr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = cr.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = cr.ReadElementContentAsString();
                                    break;
                                case "Enable":
                                    _enabled = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                                    break;
                                // The element is named ProcessNext here, while the table column is
                                // ProcNext.
                                case "ProcessNext":
                                    _processNext = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                                    break;
                                case "Host":
                                    _host = cr.ReadElementContentAsString();
                                    break;
                                case "Credentials":
                                    // The Credentials wrapper holds a serialized Credentials
                                    // element. After it is deserialized, ReadEndElement closes the
                                    // wrapper.
                                    if (cr.ReadToDescendant("Credentials"))
                                        _credentials = (ICredentials)(new XmlSerializer(typeof(QuariTo.Common.Credentials))).Deserialize(cr);
                                    cr.ReadEndElement();
                                    break;
                                case "Log":
                                    _log = XmlConvert.ToBoolean(cr.ReadElementContentAsString());
                                    break;
                                case "Created":
                                    if (cr.ReadToDescendant("UserModification"))
                                        _created = (IUserModification)(new XmlSerializer(typeof(UserModification))).Deserialize(cr);
                                    cr.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (cr.ReadToDescendant("UserModification"))
                                        _lastModified = (IUserModification)(new XmlSerializer(typeof(UserModification))).Deserialize(cr);
                                    cr.ReadEndElement();
                                    break;
                                // Unknown nodes are passed one Read at a time rather than skipped
                                // whole.
                                default:
                                    cr.Read();
                                    break;
                            }
                        // Closes the record element once all its children are consumed.
                        cr.ReadEndElement();
                    }
                }
                return;
            }

            public void WriteXml(System.Xml.XmlWriter writer)
            {
                using (XmlChunkWriter cw = new XmlChunkWriter(writer))
                {
                    // Installation and Folder are dereferenced for their ids, so both must be set
                    // before a record can be written.
                    cw.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    cw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
                    cw.WriteElementString("Id", XmlConvert.ToString(Id));
                    cw.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
                    cw.WriteElementString("Type", Type.ToString());
                    cw.WriteElementString("Scope", Scope.ToString());
                    cw.WriteElementString("Name", Name);
                    cw.WriteElementString("Description", Description);
                    cw.WriteElementString("Enable", XmlConvert.ToString(Enabled));
                    cw.WriteElementString("ProcessNext", XmlConvert.ToString(ProcessNext));
                    cw.WriteElementString("Host", Host);
                    // No Credentials element is written when there are none, so reading the record
                    // back leaves Credentials null.
                    if (Credentials != null)
                    {
                        cw.WriteStartElement("Credentials");
                        (new XmlSerializer(typeof(QuariTo.Common.Credentials))).Serialize(cw, Credentials);
                        cw.WriteEndElement();
                    }
                    cw.WriteElementString("Log", XmlConvert.ToString(Log));
                    cw.WriteStartElement("Created");
                    (new XmlSerializer(typeof(UserModification))).Serialize(cw, Created);
                    cw.WriteEndElement();
                    cw.WriteStartElement("LastModified");
                    (new XmlSerializer(typeof(UserModification))).Serialize(cw, LastModified);
                    cw.WriteEndElement();
                }
            }
		}
	}
}
