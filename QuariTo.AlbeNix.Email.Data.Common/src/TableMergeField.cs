/*
 * Maps rows of the MergeField table to MergeField objects and back, and exposes them through typed
 * add, update, delete and lookup methods and through batch XML operations. Name and code lookups,
 * and the XML reads, go through MergeFields, which filters the table's Rows to the current
 * installation and converts each row with ToObject. The XML operations read request items with
 * DeserializeItems and apply them through the row wrapper methods. They then write each affected
 * record inside a Result element using a record serializer created on first use. The nested
 * MergeField class holds one record and reads and writes its own XML element content.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
		using System;
		using System.Xml;
		using System.Xml.Schema;
		using System.Xml.Serialization;
		using System.Collections.Generic;
		using System.Reflection;

		using QuariTo.Common;

		using QuariTo.Data;
		using QuariTo.Data.Common;

		[Serializable]
		public class TableMergeField : BaseTable, IXmlDataTableSerializable
		{
				/// <summary>
				/// Table name passed to both base constructors and used in the creation failure
				/// message.
				/// </summary>
				private const string constTableName = "MergeField";
				/// <summary>
				/// Null until the XmlSerializer property first builds it; reused afterwards.
				/// </summary>
				private XmlDataRecordSerializer _xmlSerializer;
        public TableMergeField(IInstallation installation, string pipe) : base(installation, pipe, constTableName)
        {
        }
        public TableMergeField(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName)
        {
        }
				#region Row Wrapper Methods
		/// <summary>
		/// Forwards to the IUser overload; the cast only selects that overload.
		/// </summary>
		public IMergeField AddMergeField(IAdminUser user, string name, MergeFieldTypeEnum type, string code)
		{
			return AddMergeField((IUser)user, name, type, code);
		}

		/// <summary>
		/// Stamps creation and last-modified with the same user name, each from its own
		/// DateTime.Now call. InstallationId is set from the current installation so the new record
		/// appears in MergeFields. The record is re-read by its new id, so the caller gets the
		/// stored values rather than the arguments.
		/// </summary>
		public IMergeField AddMergeField(IUser user, string name, MergeFieldTypeEnum type, string code)
		{
			Dictionary<string, object> row = new Dictionary<string, object>();
			row["InstallationId"] = CurrentInstallation.Id;
			row["Name"] = name;
			// The enum is stored as a short, and ToObject unboxes it as a short.
			row["Type"] = (short)type;
			row["Code"] = code;
			row["CDate"] = DateTime.Now;
			row["CUser"] = user.Name;
			row["LMDate"] = DateTime.Now;
			row["LMUser"] = user.Name;
			
						int? id = AddRow(row);
						if (!id.HasValue)
								throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));

			return GetMergeFieldByID(id.Value);
						}

		/// <summary>
		/// Deletes by Id alone and passes DeleteRow's result through.
		/// </summary>
		public bool DeleteMergeField(IMergeField mergeField)
		{
			return DeleteRow(mergeField.Id);
		}

		public bool UpdateMergeField(IAdminUser user, IMergeField mergeField)
		{
			return UpdateMergeField((IUser)user, mergeField);
		}

		/// <summary>
		/// Writes only Name, Type, Code and the last-modified columns, so InstallationId and the
		/// creation stamp keep their stored values. Returns UpdateRow's result.
		/// </summary>
		public bool UpdateMergeField(IUser user, IMergeField mergeField)
		{
			Dictionary<string, object> row = new Dictionary<string, object>();
			row["Name"] = mergeField.Name;
			row["Type"] = (short)mergeField.Type;
			row["Code"] = mergeField.Code;
			row["LMDate"] = DateTime.Now;
			row["LMUser"] = user.Name;
			
			return UpdateRow(mergeField.Id, row);
		}
				#endregion
				
				#region Public Lookup Methods

		/// <summary>
		/// Case-insensitive because the third argument to string.Compare is true; for example,
		/// "FirstName" matches a stored "firstname". The installation's list is rebuilt on every
		/// call.
		/// </summary>
		public bool MergeFieldExists(string name)
		{
			foreach (IMergeField mergeField in MergeFields)
				if (string.Compare(mergeField.Name, name, true) == 0)
					return true;

			return false;
		}

		/// <summary>
		/// Unlike the name and code lookups, this applies no InstallationId check. Returns null
		/// when GetByID finds no row.
		/// </summary>
		public IMergeField GetMergeFieldByID(int id)
		{
			Dictionary<string, object> row = GetByID(id);
						return row == null ? null : ToObject(row);
				}

		/// <summary>
		/// Returns the first case-insensitive match in Rows order, or null if none matches.
		/// </summary>
		public IMergeField GetMergeFieldByName(string name)
		{
			foreach (IMergeField mergeField in MergeFields)
				if (string.Compare(mergeField.Name, name, true) == 0)
					return mergeField;

			return null;
		}
		
		/// <summary>
		/// The code comparison also ignores case, so the first record whose code differs only in
		/// case is returned.
		/// </summary>
		public IMergeField GetMergeFieldByCode(string code)
		{
			foreach (IMergeField mergeField in MergeFields)
				if (string.Compare(mergeField.Code, code, true) == 0)
					return mergeField;

			return null;
		}
		
		#region Public Properties
		
		/// <summary>
		/// Builds a new list on each access, so changing the returned list does not change the
		/// table. The (int) unbox requires InstallationId to be stored as an int.
		/// </summary>
		public List<IMergeField> MergeFields
		{
			get
			{
				List<IMergeField> mergeFieldList = new List<IMergeField>();
				
				foreach (Dictionary<string, object> row in Rows)
					if ((int)row["InstallationId"] == CurrentInstallation.Id)
						mergeFieldList.Add(ToObject(row));
				
				return mergeFieldList;
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Each cast must match the stored column type exactly or the unboxing throws. Type goes
		/// through short to reach the enum. The user modifications carry only the stored user name
		/// and date.
		/// </summary>
		private IMergeField ToObject(Dictionary<string, object> row)
		{
			return new MergeField(
				CurrentInstallation,
				(int)row["MergeFieldId"],  
				(string)row["Name"], 
				(MergeFieldTypeEnum)(short)row["Type"],
				(string)row["Code"], 
				new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]), 
				new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
		}
		/// <summary>
		/// The nested record class, which the serializer reads and writes.
		/// </summary>
		private Type XmlSerializationType
		{
			get
			{
				return typeof(QuariTo.AlbeNix.Email.Data.Common.TableMergeField.MergeField);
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
		#endregion
		
		#endregion
		#region Xml  Methods

		/// <summary>
		/// Each request item is re-read by its id and serialized before it is deleted, so the
		/// response echoes the record as it was stored rather than as it was sent.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");
				List<IMergeField> rows = DeserializeItems(reader);
				foreach (IMergeField table in rows)
				{
					this.XmlSerializer.Serialize(chunkWriter, (IXmlDataRecordSerializable)GetMergeFieldByID(table.Id));
					DeleteMergeField(table);
				}
				chunkWriter.WriteEndElement();
			}					
		}

		/// <summary>
		/// Passes -1, which the id overload treats as "every record of the installation".
		/// </summary>
		public void GetRowsXml(XmlWriter writer)
		{
			this.GetRowsXml(writer, -1);
		}
		/// <summary>
		/// findColumn must name a public property of MergeField. object.Equals needs findValue to
		/// have the same boxed type, for example a MergeFieldTypeEnum value rather than its short.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			PropertyInfo pInfo = this.XmlSerializationType.GetProperty(findColumn);
			
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");
				foreach (IMergeField table in MergeFields)
				{
					if (object.Equals(pInfo.GetValue(table, null), findValue))
						this.XmlSerializer.Serialize(chunkWriter, table);
				}
				chunkWriter.WriteEndElement();
			}
		}
		/// <summary>
		/// An id of -1 acts as a wildcard; any other value selects at most the record with that Id.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");
				foreach (IMergeField table in MergeFields)
				{
					if (id == -1 || table.Id == id)
						XmlSerializer.Serialize(writer, table);
				}
				chunkWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Only Name, Type and Code are taken from each item. The id and audit fields in the
		/// request are ignored, and AddMergeField assigns new ones.
		/// </summary>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");
				List<IMergeField> rows = DeserializeItems(reader);
				foreach (IMergeField table in rows)
				{
					IMergeField result = AddMergeField(user, table.Name, table.Type, table.Code);
					XmlSerializer.Serialize(writer, result);
				}
				chunkWriter.WriteEndElement();
			}		
		}

		/// <summary>
		/// Updates by each item's Id, then re-reads that record so the response reflects what was
		/// stored.
		/// </summary>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");
				List<IMergeField> rows = DeserializeItems(reader);
				foreach (IMergeField table in rows)
				{
					UpdateMergeField(user, table);
					this.XmlSerializer.Serialize(writer, (IXmlDataRecordSerializable)(GetMergeFieldByID(table.Id)));
				}
				chunkWriter.WriteEndElement();
			}		
		}
		
		/// <summary>
		/// Returns an empty list when the reader is not positioned on an element. Child elements
		/// named like this table are deserialized with this table passed in, so their installation
		/// can be resolved. Other nodes are stepped past with Read, and the wrapper's end element
		/// is consumed.
		/// </summary>
		private List<IMergeField> DeserializeItems(XmlReader reader)
		{
			List<IMergeField> rows = new List<IMergeField>();
			
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
				{
					while (chunkReader.MoveToContent() == XmlNodeType.Element)
					{
						if (chunkReader.Name == this.Name)
						{
							rows.Add((IMergeField)this.XmlSerializer.Deserialize(chunkReader, this));
						}
						else
							chunkReader.Read();
					}
					chunkReader.ReadEndElement();
				}
			}
			return rows;}
		#endregion
		
		#region MergeField Class
		/// <summary>
		/// One merge field record. Id, Installation and the audit stamps can be set only by the
		/// constructor or by ReadXml.
		/// </summary>
		public class MergeField : IMergeField, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
		{
		#region Private Fields
		private IInstallation _installation;
		private int _id;
		private string _name;
		private MergeFieldTypeEnum _type;
		private string _code;
		private IUserModification _created;
		private IUserModification _lastModified;
		
		/// <summary>
		/// These three flags are only stored and returned here; nothing in this class sets them.
		/// </summary>
		private bool _newRecord;
		private bool _changedRecord;
		private bool _deleteRecord;
		
		#endregion

		#region Constructors
		
		/// <summary>
		/// Used when a record is built before ReadXml fills it: id -1, empty name and code, type
		/// Other, and null installation and audit stamps.
		/// </summary>
		public MergeField() : this(null, -1, "", MergeFieldTypeEnum.Other, "", null, null)
		{
		}
		public MergeField(IInstallation installation, int id, string name, MergeFieldTypeEnum type, string code, IUserModification created, IUserModification lastModified)
		{
			_installation = installation;
			_id = id;
			_name = name;
			_type = type;
			_code = code;
			_created = created;
			_lastModified = lastModified;
		}
		
		#endregion

		#region Public Properties
		
		public IInstallation Installation
		{
			get
			{
				return _installation;
			}
		}
		
		public int Id
		{
			get
			{
				return _id;
			}
		}
		
		public string Name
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
		public MergeFieldTypeEnum Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		
		}
		public string Code
		{
			get
			{
				return _code;
			}
			set
			{
				_code = value;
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
		#endregion
		
		#region IXmlSerializable
		
		public XmlSchema GetSchema()
		{
			return null;
		}
		
		public void ReadXml(XmlReader reader)
		{
			this.ReadXml(reader, null);
		}

		/// <summary>
		/// With a table, InstallationId is resolved through a TableInstallation that uses the
		/// table's Computer and Pipe. Without one, the value is read and discarded, so the
		/// installation stays null. Type is parsed by enum name, matching WriteXml's ToString.
		/// Unknown elements are skipped.
		/// </summary>
		public void ReadXml(XmlReader reader, BaseTable table)
		{
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
				{
					while (chunkReader.MoveToContent() == XmlNodeType.Element)
					{
						switch (chunkReader.Name)
						{
							case "InstallationId":
								if (table != null)
								{
									using (TableInstallation tableInstallation = new TableInstallation(table.Computer, table.Pipe))
									{
										this._installation = tableInstallation.GetInstallationByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
									}
								}
								else
									chunkReader.ReadElementContentAsString();
								break;
							case "Id":
								_id = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
								break;
							case "Type":
								_type =(MergeFieldTypeEnum) Enum.Parse(typeof(MergeFieldTypeEnum), chunkReader.ReadElementContentAsString()); 
								break;
							case "Name":
								_name = chunkReader.ReadElementContentAsString();
								break;
							case "Code":
								_code = chunkReader.ReadElementContentAsString();
								break;
							case "Created":
								// If no UserModification child exists, the current value is kept;
								// the wrapper's end tag is still consumed.
								if (chunkReader.ReadToDescendant("UserModification"))
									_created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(chunkReader);
								chunkReader.ReadEndElement();
								break;
							case "LastModified":
								if (chunkReader.ReadToDescendant("UserModification"))
									_lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(chunkReader);
								chunkReader.ReadEndElement();
								break;
							default:
								chunkReader.Skip();
								break;
						}
					}
					chunkReader.ReadEndElement();
				}
			}
		}

		/// <summary>
		/// Writes only child elements, with names matching the ReadXml cases. Installation must be
		/// non-null because its Id is read.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
				chunkWriter.WriteElementString("Id", XmlConvert.ToString(Id));
				chunkWriter.WriteElementString("Type", Type.ToString());
				chunkWriter.WriteElementString("Name", Name);
				chunkWriter.WriteElementString("Code", Code);
				chunkWriter.WriteStartElement("Created");
				new XmlSerializer(typeof(UserModification)).Serialize(chunkWriter, Created);
				chunkWriter.WriteEndElement();
				chunkWriter.WriteStartElement("LastModified");
				new XmlSerializer(typeof(UserModification)).Serialize(chunkWriter, LastModified);
				chunkWriter.WriteEndElement();
			}
		}
		#endregion
		}
		#endregion
		
		}
}
