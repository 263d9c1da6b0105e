/*
 * Keeps language records for one installation in a table, converting each stored row into a nested
 * Language object and back. Add, update, delete and lookup go through the inherited row methods
 * (AddRow, UpdateRow, DeleteRow, GetByID, GetByIndex, Rows), and ToObject builds every returned
 * Language from a row. Language reads and writes itself as XML child elements. When it is given a
 * table while reading, installation and folder ids become objects looked up through
 * TableInstallation and TableAdminFolder. The batch XML methods read a list of Language elements,
 * run each through the matching table operation, and write the stored records inside one "Result"
 * element.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Reflection;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class TableLanguage: BaseTable, IXmlDataTableSerializable
	{
		/// <summary>
		/// A mutable in-memory record. Id, Installation, Created and LastModified have no setters,
		/// so only a constructor or ReadXml sets them.
		/// </summary>
		public class Language: ILanguage, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
		{
			private QuariTo.Data.Common.IInstallation	_installation;
			private IAdminFolder							    _folder;
			private Int32										_id;
			private LanguageTypeEnum							_type;
			private String										_name;
			private String										_description;
			private Guid										_dynamicUpdateGuid;
			private QuariTo.Data.Common.IUserModification			_created;
			private QuariTo.Data.Common.IUserModification			_lastModified;
			private Boolean										_newRecord;
			private Boolean										_changedRecord;
			private Boolean										_deleteRecord;

			/// <summary>
			/// Used when a Language is built for XML reading: id -1 and null installation, folder
			/// and modification records until ReadXml fills them.
			/// </summary>
			public Language()
				: this (null, null, -1, LanguageTypeEnum.Standard, "", "", Guid.Empty, null, null)
			{
			}

			public Language(QuariTo.Data.Common.IInstallation installation, IAdminFolder folder, Int32 id, LanguageTypeEnum type, String name, String description, Guid dynamicUpdateGuid, QuariTo.Data.Common.IUserModification created, QuariTo.Data.Common.IUserModification lastModified)
			{
				_installation		= installation;
				_folder				= folder;
				_id					= id;
				_type				= type;
				_name				= name;
				_description		= description;
				_dynamicUpdateGuid	= dynamicUpdateGuid;
				_created			= created;
				_lastModified		= lastModified;
			}

			public QuariTo.Data.Common.IInstallation Installation
			{
				get { return _installation; }
			}

			public IAdminFolder Folder
			{
				get { return _folder; }
				set { _folder = value; }
			}

			public Int32 Id 
			{
				get { return _id; }
			}

			public String Name
			{
				get { return _name; }
				set { _name = value; }
			}

			public String Description
			{
				get { return _description; }
				set { _description = value; }
			}

			public LanguageTypeEnum Type
			{
				get { return _type; }
				set { _type = value; }
			}

			public Guid DynamicUpdateGuid
			{
				get { return _dynamicUpdateGuid; }
				set { _dynamicUpdateGuid = value; }
			}

			public QuariTo.Data.Common.IUserModification Created
			{
				get { return _created; }
			}

			public QuariTo.Data.Common.IUserModification LastModified
			{
				get { return _lastModified; }
			}

			public Boolean NewRecord
			{
				get { return _newRecord; }
				set { _newRecord = value; }
			}

			public Boolean ChangedRecord
			{
				get { return _changedRecord; }
				set { _changedRecord = value; }
			}

			public Boolean DeleteRecord
			{
				get { return _deleteRecord; }
				set { _deleteRecord = value; }
			}

			public XmlSchema GetSchema()
			{
				return null;
			}

			public void ReadXml(XmlReader reader)
			{
				ReadXml(reader, null);
			}

			/// <summary>
			/// Reads the child elements of one Language element in any order and skips unknown
			/// ones. Without a table, the installation and folder ids are read and dropped, so
			/// Installation and Folder stay null.
			/// </summary>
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
								// A short-lived TableInstallation on the table's Computer and Pipe
								// resolves the id and is disposed right after the lookup.
								case "InstallationId":
									if (table != null)
									{
										using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
											_installation = ti.GetInstallationByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
									}
									else
										cr.ReadElementContentAsString();
									break;
								// TableAdminFolder is built from the given table, so the lookup
								// shares that table's connection details.
								case "FolderId":
									if (table != null)
									{
										using (TableAdminFolder ta = new TableAdminFolder(table))
											_folder = ta.GetAdminFolderByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
									}
									else
										cr.ReadElementContentAsString();
									break;
								case "Id":
									_id = XmlConvert.ToInt32(cr.ReadElementContentAsString());
									break;
								case "Type":
									// Expects the enum name that WriteXml produces with
									// Type.ToString().
									_type = (LanguageTypeEnum)Enum.Parse(typeof(LanguageTypeEnum), cr.ReadElementContentAsString());
									break;
								case "Name":
									_name = cr.ReadElementContentAsString();
									break;
								case "Description":
									_description = cr.ReadElementContentAsString();
									break;
								case "DynamicUpdateGuid":
									_dynamicUpdateGuid = XmlConvert.ToGuid(cr.ReadElementContentAsString());
									break;
								case "Created":
									// The Created wrapper holds a UserModification element. If
									// none is found, _created keeps its earlier value.
									// ReadEndElement then consumes the wrapper's closing tag.
									if (cr.ReadToDescendant("UserModification"))
										_created = (UserModification)new XmlSerializer(typeof(UserModification)).Deserialize(cr);
									cr.ReadEndElement();
									break;
								case "LastModified":
									if (cr.ReadToDescendant("UserModification"))
										_lastModified = (UserModification)new XmlSerializer(typeof(UserModification)).Deserialize(cr);
									cr.ReadEndElement();
									break;
								default:
									cr.Skip();
									break;
							}
						}

						// Leaves the reader after the record so a caller's loop can move on to the
						// next sibling.
						cr.ReadEndElement(); // read past 'Language'
					}
				}
			}

			/// <summary>
			/// Writes the element names that ReadXml reads. Installation and Folder are
			/// dereferenced for their ids, so both must be set before writing.
			/// </summary>
			public void WriteXml(XmlWriter writer)
			{
				using (XmlChunkWriter cw = new XmlChunkWriter(writer))
				{
					cw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
					cw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
					cw.WriteElementString("Id", XmlConvert.ToString(Id));
					cw.WriteElementString("Type", Type.ToString());
					cw.WriteElementString("Name", Name);
					cw.WriteElementString("Description", Description);
					cw.WriteElementString("DynamicUpdateGuid", XmlConvert.ToString(DynamicUpdateGuid));
					cw.WriteStartElement("Created");
					new XmlSerializer(typeof(UserModification)).Serialize(cw, Created);
					cw.WriteEndElement();
					cw.WriteStartElement("LastModified");
					new XmlSerializer(typeof(UserModification)).Serialize(cw, LastModified);
					cw.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Predicate holder for List searches such as Find, which match a language by Id only.
		/// </summary>
		public class FindLanguage
		{
			private int _findId;

			public FindLanguage(int findId)
			{
				_findId = findId;
			}

			public FindLanguage(ILanguage findLanguage)
				: this(findLanguage.Id)
			{ }

			/// <summary>
			/// Compares only Id, so two records with different names but the same Id count as
			/// equal.
			/// </summary>
			public bool FindLanguagePredicate(ILanguage l)
			{
				return (l.Id == _findId);
			}
		}

		/// <summary>
		/// Passed to every base constructor as the name of the stored table.
		/// </summary>
		private const String constTableName = "Language";

		private XmlDataRecordSerializer _xmlSerializer;

		public TableLanguage(QuariTo.Data.Common.IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{ }

		public TableLanguage(BaseTable bt)
			: base(bt, constTableName)
		{ }

		public TableLanguage(QuariTo.Data.Common.IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName)
		{ }

		public ILanguage AddLanguage(IAdminUser user, IAdminFolder folder, LanguageTypeEnum type, String name, String description, Guid dynamicUpdateGuid)
		{
			return AddLanguage((QuariTo.Common.IUser)user, folder, type, name, description, dynamicUpdateGuid);
		}

		/// <summary>
		/// Takes the installation from CurrentInstallation, not from the folder. It stores Type as
		/// Int16 and the guid as text, and stamps creation and last modification with the same user
		/// name and the current time. The new record is read back through GetLanguageByID so the
		/// caller gets the stored values. A null id from AddRow throws DataAccessException.
		/// </summary>
		public ILanguage AddLanguage(QuariTo.Common.IUser user, IAdminFolder folder, LanguageTypeEnum type, String name, String description, Guid dynamicUpdateGuid)
		{
			System.Collections.Generic.Dictionary<string, object> rowValue = new System.Collections.Generic.Dictionary<string, object>();

			rowValue["InstallationId"] 	= CurrentInstallation.Id;
			rowValue["FolderId"] 		= folder.Id;
			rowValue["Type"] 			= (Int16)type;
			rowValue["Name"] 			= name;
			rowValue["Description"] 	= description;
			rowValue["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();
			rowValue["CDate"] 			= DateTime.Now;
			rowValue["CUser"] 			= user.Name;
			rowValue["LMDate"] 			= DateTime.Now;
			rowValue["LMUser"] 			= user.Name;

			int? id = AddRow(rowValue);

			if (id == null)			
				throw new QuariTo.Common.DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));

			return GetLanguageByID(id.Value);

		}

		public bool DeleteLanguage(ILanguage language)
		{
			return DeleteRow(language.Id);
		}

		public bool UpdateLanguage(IAdminUser user, ILanguage language)
		{
			return UpdateLanguage((QuariTo.Common.IUser)user, language);
		}

		/// <summary>
		/// Persists only FolderId, Name, Description and the last-modified stamp. Changes to Type
		/// or DynamicUpdateGuid on the object are not written.
		/// </summary>
		public bool UpdateLanguage(QuariTo.Common.IUser user, ILanguage language)
		{
			System.Collections.Generic.Dictionary<string, object> rowValue = new System.Collections.Generic.Dictionary<string, object>();

			rowValue["FolderId"] 		= language.Folder.Id;
			rowValue["Name"] 			= language.Name;
			rowValue["Description"] 	= language.Description;
			rowValue["LMDate"] 			= DateTime.Now;
			rowValue["LMUser"] 			= user.Name;

			return UpdateRow(language.Id, rowValue);
		}

		public bool LanguageExists(int folderId, string name)
		{
			return LanguageExists(folderId, name, null);
		}

		/// <summary>
		/// Searches only the current installation's languages. It matches folder id exactly and
		/// name without regard to case. Passing exclude lets a rename check skip the record itself.
		/// Example: record 7 named "English" in folder 3, with exclude set to record 7, returns
		/// false unless another record matches.
		/// </summary>
		public bool LanguageExists(int folderId, string name, ILanguage exclude)
		{
			foreach (ILanguage l in Languages)
			{
				if ((l.Folder.Id == folderId) && (String.Compare(l.Name, name, true) == 0))
				{
					if ((exclude == null) || (exclude.Id != l.Id))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns null when GetByID finds no row. The result is not filtered by installation.
		/// </summary>
		public ILanguage GetLanguageByID(int id)
		{
			System.Collections.Generic.Dictionary<string, object> row = GetByID(id);

			if (row != null)
				return ToObject(row);

			return null;
		}

		/// <summary>
		/// Uses the "FOLDER" index on the folder id and does not filter by installation.
		/// </summary>
		public System.Collections.Generic.List<ILanguage> GetLanguageByAdminFolder(IAdminFolder folder)
		{
			System.Collections.Generic.List<ILanguage> languages = new System.Collections.Generic.List<ILanguage>();

			foreach (System.Collections.Generic.Dictionary<string, object> row in GetByIndex("FOLDER", folder.Id))
			{
				languages.Add(ToObject(row));
			}

			return languages;
		}

		/// <summary>
		/// Builds a new list on every access by scanning all rows and keeping those of the current
		/// installation. Each kept row also triggers a folder lookup in ToObject, so loops that
		/// read this repeatedly redo that work.
		/// </summary>
		public System.Collections.Generic.List<ILanguage> Languages
		{
			get
			{
				System.Collections.Generic.List<ILanguage> languages = new System.Collections.Generic.List<ILanguage>();

				foreach (System.Collections.Generic.Dictionary<string, object> row in Rows)
				{
					if ((Int32)row["InstallationId"] == CurrentInstallation.Id)
						languages.Add(ToObject(row));
				}

				return languages;
			}
		}

		/// <summary>
		/// The key column is LanguageId, while the XML uses Id. Type is unboxed as Int16 before the
		/// enum cast, so the column must come back as that exact type. The guid is parsed from its
		/// stored text. A new TableAdminFolder is created for every row to resolve FolderId.
		/// </summary>
		private ILanguage ToObject(System.Collections.Generic.Dictionary<string, object> row)
		{
			return new Language(CurrentInstallation
				, new TableAdminFolder(this).GetAdminFolderByID((Int32)row["FolderId"])
				, (Int32)row["LanguageId"]
				, (LanguageTypeEnum)((int)(Int16)row["Type"])
				, (String)row["Name"]
				, (String)row["Description"]
				, new Guid((String)row["DynamicUpdateGuid"])
				, new UserModification(
					new User((String)row["CUser"])
					, (DateTime)row["CDate"])
				, new UserModification(
					new User((String)row["LMUser"])
					, (DateTime)row["LMDate"])
				);
		}

		#region IXmlTableSerializable Members

		private Type XmlSerializationType
		{
			get { return typeof(Language); }
		}

		/// <summary>
		/// Created on first use and then reused for every batch call on this table.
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
		/// Each stored record is serialized before it is deleted, so the result lists what was
		/// removed, as it was in storage.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (ILanguage language in DeserializeItems(reader))
				{
					XmlSerializer.Serialize(cw, GetLanguageByID(language.Id));
					DeleteLanguage(language);
				}

				cw.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer)
		{
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// Finds the property by name on Language through reflection and compares with
		/// Object.Equals. The boxed types must therefore match: an Int32 5 matches Id 5, but an
		/// Int64 5 does not.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, string findColumn, Object findValue)
		{
			PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);

			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (ILanguage language in Languages)
				{
					if (Object.Equals(pi.GetValue(language, null), findValue))
						XmlSerializer.Serialize(cw, language);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// An id of -1 returns every language of the current installation.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (ILanguage language in Languages)
				{
					if ((id == -1) || (language.Id == id))
						XmlSerializer.Serialize(writer, language);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// The incoming Id and Installation are ignored. Each item becomes a new record owned by
		/// the given user, and the result carries the newly assigned ids.
		/// </summary>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, QuariTo.Common.IUser user)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (ILanguage language in DeserializeItems(reader))
				{
					ILanguage copyLanguage = AddLanguage(user, language.Folder, language.Type, language.Name, language.Description, language.DynamicUpdateGuid);

					XmlSerializer.Serialize(writer, copyLanguage);
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// Each item is updated and then reloaded, so the output shows the stored values, including
		/// the new last-modified stamp.
		/// </summary>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, QuariTo.Common.IUser user)
		{
			using (XmlChunkWriter cw = new XmlChunkWriter(writer))
			{
				cw.WriteStartElement("Result");

				foreach (ILanguage language in DeserializeItems(reader))
				{
					UpdateLanguage(user, language);
					XmlSerializer.Serialize(writer, GetLanguageByID(language.Id));					
				}

				cw.WriteEndElement();
			}
		}

		/// <summary>
		/// Walks the children of the root element. Elements named like the table's Name are
		/// deserialized with this table, so their installation and folder ids resolve to objects.
		/// Any other node is passed over with Read. Returns an empty list when the reader is not on
		/// an element.
		/// </summary>
		private List<ILanguage> DeserializeItems(XmlReader reader)
		{
			List<ILanguage> languages = new List<ILanguage>();

			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader cr = new XmlChunkReader(reader))
				{
					while (cr.MoveToContent() == XmlNodeType.Element)
					{
						if (cr.Name == Name)
							languages.Add(XmlSerializer.Deserialize(cr, this) as ILanguage);
						else
							cr.Read();
					}

					cr.ReadEndElement();
				}
			}

			return languages;
		}

		#endregion
	}
}
