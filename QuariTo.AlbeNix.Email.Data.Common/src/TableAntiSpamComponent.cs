using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using System.Xml;
using System.Reflection;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Table class for anti-spam components.
	/// </summary>
	[Serializable]
	public class TableAntiSpamComponent : BaseTable, IXmlDataTableSerializable
	{
		private const string constTableName = "AntiSpamComponent";
		private XmlDataRecordSerializer _xmlSerializer;

		/// <summary>
		/// Class constructor specifying the installation and pipe.
		/// </summary>
		/// <param name="installation">Installation to be used.</param>
		/// <param name="pipe">Pipe for database access.</param>
		public TableAntiSpamComponent(IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{
		}

		/// <summary>
		/// Create a new anti-spam component using the current installation.
		/// </summary>
		/// <param name="user">User that is creating it.</param>
		/// <param name="orderId"></param>
		/// <param name="folder"></param>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="code"></param>
		/// <param name="enabled"></param>
		/// <param name="processNext"></param>
		/// <param name="score"></param>
		/// <param name="parameters"></param>
		/// <param name="log"></param>
		/// <param name="scope"></param>
		/// <returns>New anti-spam component object.</returns>
		public IAntiSpamComponent AddAntiSpamComponent(IAdminUser user, int orderId, IAdminFolder folder, AntiSpamComponentTypeEnum type,
			AntiSpamComponentScopeEnum scope, string name, string description, string code, bool enabled, bool processNext, int score,
			string parameters, bool log)
		{
			// If the admin user does not also implement IUser, the cast yields null and reading
			// user.Name throws NullReferenceException.
			return AddAntiSpamComponent(user as IUser, orderId, folder, type, scope, name, description, code, enabled, processNext, score, parameters, log);
		}

		/// <summary>
		/// Create a new anti-spam component using the current installation.
		/// </summary>
		/// <param name="user">User that is creating it.</param>
		/// <param name="orderId"></param>
		/// <param name="folder"></param>
		/// <param name="type"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="code"></param>
		/// <param name="enabled"></param>
		/// <param name="processNext"></param>
		/// <param name="score"></param>
		/// <param name="parameters"></param>
		/// <param name="log"></param>
		/// <param name="scope"></param>
		/// <returns>New anti-spam component object.</returns>
		public IAntiSpamComponent AddAntiSpamComponent(IUser user, int orderId, IAdminFolder folder, AntiSpamComponentTypeEnum type,
			AntiSpamComponentScopeEnum scope, string name, string description, string code, bool enabled, bool processNext, int score,
			string parameters, bool log)
		{
			Dictionary<string, object> values = new Dictionary<string,object>();

			values["InstallationId"] = CurrentInstallation.Id;
			values["FolderId"] = folder.Id;
			values["OrderId"] = orderId;
			// Type and Scope are stored as short, so every enum value used here must fit in 16
			// bits.
			values["Type"] = (short)type;
			values["Scope"] = (short)scope;
			values["Name"] = name;
			values["Description"] = description;
			values["Code"] = code;
			values["Enable"] = enabled;
			values["ProcNext"] = processNext;
			values["Score"] = score;
			values["Parameters"] = parameters;
			values["Log"] = log;
			// CDate and LMDate come from two separate DateTime.Now calls in local time, so they
			// can differ by a few ticks on a new row.
			values["CDate"] = DateTime.Now;
			values["CUser"] = user.Name;
			values["LMDate"] = DateTime.Now;
			values["LMUser"] = user.Name;

			// A null id means the insert failed, and this is turned into an exception rather than
			// returned to the caller.
			int? rrList = AddRow(values);

			if (rrList == null)
			{
				throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));
			}

			// The new row is read back by its id so the returned object holds exactly what was
			// stored, including CDate, LMDate and the generated id.
			return GetAntiSpamComponentByID((int)rrList);
		}

		/// <summary>
		/// Update for an anti-spam component
		/// </summary>
		/// <param name="user">User performing the update.</param>
		/// <param name="component">Component to be updated.</param>
		/// <returns>True if update is successful.</returns>
		public bool UpdateAntiSpamComponent(IAdminUser user, IAntiSpamComponent component)
		{
			return UpdateAntiSpamComponent(user as IUser, component);
		}

		/// <summary>
		/// Update for an anti-spam component
		/// </summary>
		/// <param name="user">User performing the update.</param>
		/// <param name="component">Component to be updated.</param>
		/// <returns>True if update is successful.</returns>
		public bool UpdateAntiSpamComponent(IUser user, IAntiSpamComponent component)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();

			// The installation and creation fields are not touched, so an update never moves a row
			// between installations or rewrites who created it.
			values["FolderId"] = component.Folder.Id;
			values["OrderId"] = component.OrderId;
			values["Type"] = (short)component.Type;
			values["Scope"] = (short)component.Scope;
			values["Name"] = component.Name;
			values["Description"] = component.Description;
			values["Code"] = component.Code;
			values["Enable"] = component.Enabled;
			values["ProcNext"] = component.ProcessNext;
			values["Score"] = component.Score;
			values["Parameters"] = component.Parameters;
			values["Log"] = component.Log;
			values["LMDate"] = DateTime.Now;
			values["LMUser"] = user.Name;

			// The row is matched on the component's id alone; the result of the update is returned
			// unchanged.
			return UpdateRow(component.Id, values);
		}

		/// <summary>
		/// Delete an anti-spam component.
		/// </summary>
		/// <param name="asComp">Component to be deleted.</param>
		/// <returns>True if deletion is successful.</returns>
		public bool DeleteAntiSpamComponent(IAntiSpamComponent asComp)
		{
			return DeleteRow(asComp.Id);
		}

		/// <summary>
		/// Get an anti-spam component for the specified ID.
		/// </summary>
		/// <param name="id">ID of anti-spam component.</param>
		/// <returns>Anti-spam component for specified ID or null if not found.</returns>
		public IAntiSpamComponent GetAntiSpamComponentByID(int id)
		{
			Dictionary<string, object> row = GetByID(id);

			// An unknown id gives null rather than an exception.
			return (row != null ? ToObject(row) : null);
		}

		/// <summary>
		/// Property to get a list of anti-spam components for the current installation.
		/// </summary>
		public List<IAntiSpamComponent> AntiSpamComponents
		{
			get
			{
				// A new list is built on every read, so changes to the returned list do not affect
				// the table.
				List<IAntiSpamComponent> list = new List<IAntiSpamComponent>();

				foreach (Dictionary<string, object> row in Rows)
				{
					// Rows from other installations are skipped, so the list and every XML lookup
					// built on it only see the current installation.
					if ((int)row["InstallationId"] == CurrentInstallation.Id)
					{
						list.Add(ToObject(row));
					}
				}

				return list;
			}
		}

		/// <summary>
		/// Create an antispam component object from a data row.
		/// </summary>
		/// <param name="row">Data row</param>
		/// <returns>Anti-spam component object</returns>
		private IAntiSpamComponent ToObject(Dictionary<string, object> row)
		{
			// A folder table is created for each row converted, so listing many components builds
			// one per row.
			TableAdminFolder tableFolder = new TableAdminFolder(this);

			return new AntiSpamComponent(CurrentInstallation,
				tableFolder.GetAdminFolderByID((int)row["FolderId"]),
				(int)row["AntiSpamComponentId"],
				(int)row["OrderId"],
				(AntiSpamComponentTypeEnum)(int)(short)row["Type"],
				(AntiSpamComponentScopeEnum)(int)(short)row["Scope"],
				(string)row["Name"],
				(string)row["Description"],
				(string)row["Code"],
				(bool)row["Enable"],
				(bool)row["ProcNext"],
				(int)row["Score"],
				(string)row["Parameters"],
				(bool)row["Log"],
				new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
				new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
		}

		#region XML Stuff

		private Type XmlSerializationType
		{
			get { return typeof(AntiSpamComponent); }
		}

		private XmlDataRecordSerializer XmlSerializer
		{
			get 
			{
				// The serializer is built once per table instance and then reused for every item
				// in a batch.
				if (_xmlSerializer == null)
				{
					_xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
				}

				return _xmlSerializer;
			}
		}

		#region Deletion as XML document

		/// <summary>
		/// Deletes a series of rows from the table using input and output XML.
		/// </summary>
		/// <param name="reader">XmlReader containing the deletion list in XML.</param>
		/// <param name="writer">XmlWriter to output results of the deletion in XML.</param>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");

				// All items are deserialized before any row is deleted, so a malformed document
				// fails before anything is removed.
				foreach (IAntiSpamComponent component in DeserializeItems(reader))
				{
					// The row is serialized before the delete so the result holds the record as it
					// was stored. After the delete, GetAntiSpamComponentByID would return null.
					XmlSerializer.Serialize(chunkWriter, GetAntiSpamComponentByID(component.Id));

					DeleteAntiSpamComponent(component);
				}

				chunkWriter.WriteEndElement();
			}
		}

		#endregion

		#region Retrieval of rows as XML document

		/// <summary>
		/// Retrieve rows from the table in XML.
		/// </summary>
		/// <param name="writer">XML writer to output the data.</param>
		public void GetRowsXml(XmlWriter writer)
		{
			// Passing -1 writes all components of the current installation.
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// Retrieve rows from the table in XML with criteria applied.
		/// </summary>
		/// <param name="writer">XML writer to output the data.</param>
		/// <param name="findColumn">Name of column to apply criteria to.</param>
		/// <param name="findValue">Value of column to match for data retrieval.</param>
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			// GetProperty returns null when the column name is not a public property of
			// AntiSpamComponent. p.GetValue then throws NullReferenceException on the first
			// component, but nothing is thrown when the list is empty.
			PropertyInfo p = XmlSerializationType.GetProperty(findColumn);

			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");

				foreach (IAntiSpamComponent component in AntiSpamComponents)
				{
					// object.Equals compares the boxed values including their type. A findValue of
					// 5L never matches an int property of 5, so callers must pass the property's
					// exact type.
					if (object.Equals(p.GetValue(component, null), findValue))
					{
						XmlSerializer.Serialize(chunkWriter, component);
					}
				}

				chunkWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Retrieve anti-spam components in XML from the table.
		/// </summary>
		/// <param name="writer">XML writer to output data.</param>
		/// <param name="id">ID of component to retrieve or -1 for all.</param>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");

				foreach (IAntiSpamComponent component in AntiSpamComponents)
				{
					// An id of -1 acts as a wildcard that selects every component of the current
					// installation.
					if ((id == -1) || (component.Id == id))
					{
						XmlSerializer.Serialize(writer, component);
					}
				}
				chunkWriter.WriteEndElement();
			}
		}

		#endregion

		#region Insertion as XML document

		/// <summary>
		/// Inserts a series of rows into the table from XML and returning an XML containing
		/// the newly inserted rows.
		/// </summary>
		/// <param name="reader">Input XmlReader containing XML insertion document.</param>
		/// <param name="writer">Output XmlWriter containing XML document of new rows.</param>
		/// <param name="user">User adding the rows.</param>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");

				// Only the fields listed here are copied from the XML. The id, installation and
				// audit fields in the input are ignored, and the new row always gets the current
				// installation and the given user.
				foreach (IAntiSpamComponent antiSpamComponent in DeserializeItems(reader))
				{
					IAntiSpamComponent component = AddAntiSpamComponent(user, antiSpamComponent.OrderId, antiSpamComponent.Folder, 
						antiSpamComponent.Type, antiSpamComponent.Scope, antiSpamComponent.Name, antiSpamComponent.Description, 
						antiSpamComponent.Code, antiSpamComponent.Enabled, antiSpamComponent.ProcessNext, antiSpamComponent.Score, 
						antiSpamComponent.Parameters, antiSpamComponent.Log);

					XmlSerializer.Serialize(writer, component);
				}

				chunkWriter.WriteEndElement();
			}
		}

		#endregion

		#region Update as XML document

		/// <summary>
		/// Update a series of rows in the table from XML and return an XML containing the
		/// updated rows.
		/// </summary>
		/// <param name="reader">Input XmlReader containing XML update document.</param>
		/// <param name="writer">Output XmlWriter containing XML document of updated rows.</param>
		/// <param name="user">User doing the updating.</param>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
			{
				chunkWriter.WriteStartElement("Result");

				// The incoming component's Folder must be set, which requires deserializing with
				// this table. Otherwise reading Folder.Id throws NullReferenceException.
				foreach (IAntiSpamComponent component in DeserializeItems(reader))
				{
					UpdateAntiSpamComponent(user, component);

					// The row is read back after the update so the output carries the stored
					// LMDate and LMUser, not the values from the incoming XML.
					XmlSerializer.Serialize(writer, GetAntiSpamComponentByID(component.Id));
				}

				chunkWriter.WriteEndElement();
			}
		}

		/// <summary>
		/// Routine to deserialize items from an XmlReader.
		/// </summary>
		/// <param name="reader">XmlReader containing items to deserialize.</param>
		/// <returns>List of IAntiSpamComponent objects created from deserialization.</returns>
		private List<IAntiSpamComponent> DeserializeItems(XmlReader reader)
		{
			List<IAntiSpamComponent> list = new List<IAntiSpamComponent>();

			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
				{
					while (chunkReader.MoveToContent() == XmlNodeType.Element)
					{
						// Only child elements named after this table become components. Any other
						// node is skipped one Read at a time, so unrelated elements in the list
						// are passed over without raising an error.
						if (chunkReader.Name == Name)
						{
							// The table is passed in so ReadXml can turn InstallationId and
							// FolderId into real objects. Without it, those elements are read and
							// then discarded.
							list.Add((IAntiSpamComponent)XmlSerializer.Deserialize(chunkReader, this));
						}
						else
						{
							chunkReader.Read();
						}
					}

					// Consumes the closing tag of the list's root element, so the reader ends up
					// positioned after the whole document.
					chunkReader.ReadEndElement();
				}
			}

			return list;
		}

		#endregion

		#endregion

		#region Anti Spam Component class

		/// <summary>
		/// Anti-spam component Class
		/// </summary>
		public class AntiSpamComponent : IAntiSpamComponent, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
		{
			private IInstallation _installation;
			private IAdminFolder _folder;
			private int _id;
			private int _orderId;
			private AntiSpamComponentTypeEnum _type;
			private AntiSpamComponentScopeEnum _scope;
			private string _name;
			private string _description;
			private string _code;
			private bool _enabled;
			private bool _processNext;
			private int _score;
			private string _parameters;
			private bool _log;
			private IUserModification _created;
			private IUserModification _lastModified;
			private bool _newRecord;
			private bool _changedRecord;
			private bool _deleteRecord;

			/// <summary>
			/// Class constructor.
			/// </summary>
			public AntiSpamComponent() : this(null, null, -1, -1, AntiSpamComponentTypeEnum.Standard, 
				AntiSpamComponentScopeEnum.Standard ,"", "", "", false, false, 0, "", false, null, null) { }

			/// <summary>
			/// Class constructor
			/// </summary>
			/// <param name="folder"></param>
			/// <param name="id"></param>
			/// <param name="orderId"></param>
			/// <param name="type"></param>
			/// <param name="scope"></param>
			/// <param name="name"></param>
			/// <param name="description"></param>
			/// <param name="code"></param>
			/// <param name="enabled"></param>
			/// <param name="processNext"></param>
			/// <param name="score"></param>
			/// <param name="parameters"></param>
			/// <param name="log"></param>
			/// <param name="created"></param>
			/// <param name="lastModified"></param>
			public AntiSpamComponent(IInstallation installation, IAdminFolder folder, int id, int orderId, AntiSpamComponentTypeEnum type, 
				AntiSpamComponentScopeEnum scope, string name, string description, string code, bool enabled, bool processNext, int score,
				string parameters, bool log, IUserModification created, IUserModification lastModified)
			{
				_installation = installation;
				_folder = folder;
				_id = id;
				_orderId = orderId;
				_type = type;
				_scope = scope;
				_name = name;
				_description = description;
				_code = code;
				_enabled = enabled;
				_processNext = processNext;
				_score = score;
				_parameters = parameters;
				_log = log;
				_created = created;
				_lastModified = lastModified;
			}

			/// <summary>
			/// Read-only property containing installation the component is associated with.
			/// </summary>
			public IInstallation Installation
			{
				get { return _installation; }
			}

			/// <summary>
			/// Read-only property containing folder the component is associated with.
			/// </summary>
			public IAdminFolder Folder
			{
				get { return _folder; }
			}

			/// <summary>
			/// Read-only property containing ID
			/// </summary>
			public int Id
			{
				get { return _id; }
			}

			/// <summary>
			/// Read-only property containing order ID.
			/// </summary>
			public int OrderId
			{
				get { return _orderId; }
			}

			/// <summary>
			/// Read-only property containing name of anti-spam component.
			/// </summary>
			public string Name
			{
				get { return _name; }
			}

			/// <summary>
			/// Read-only property containing description of anti-spam component.
			/// </summary>
			public string Description
			{
				get { return _description; }
			}

			/// <summary>
			/// Read-only property containing anti-spam component code.
			/// </summary>
			public string Code
			{
				get { return _code; }
			}

			/// <summary>
			/// Read-only property containing anti-spam component type.
			/// </summary>
			public AntiSpamComponentTypeEnum Type
			{
				get { return _type; }
			}

			/// <summary>
			/// Read-only property containing scope of anti-spam component.
			/// </summary>
			public AntiSpamComponentScopeEnum Scope
			{
				get { return _scope; }
			}

			/// <summary>
			/// Read-only property indicating if anti-spam component is enabled.
			/// </summary>
			public bool Enabled
			{
				get { return _enabled; }
			}

			/// <summary>
			/// Read-only property indicating if further processing is required beyond anti-spam component.
			/// </summary>
			public bool ProcessNext
			{
				get { return _processNext; }
			}

			/// <summary>
			/// Read-only property containing score of anti-spam component.
			/// </summary>
			public int Score
			{
				get { return _score; }
			}

			/// <summary>
			/// Read-only property containing parameters for anti-spam component.
			/// </summary>
			public string Parameters
			{
				get { return _parameters; }
			}

			/// <summary>
			/// Read-only property indicating logging status.
			/// </summary>
			public bool Log
			{
				get { return _log; }
			}

			/// <summary>
			/// Read-only property containing creation information.
			/// </summary>
			public IUserModification Created
			{
				get { return _created; }
			}

			/// <summary>
			/// Read-only property containing last modification information.
			/// </summary>
			public IUserModification LastModified
			{
				get { return _lastModified; }
			}

			/// <summary>
			/// Property indicates if record is new (not yet stored).
			/// </summary>
			public bool NewRecord
			{
				get { return _newRecord; }
				set { _newRecord = value; }
			}

			/// <summary>
			/// Property indicates the record is changed and needs to be updated.
			/// </summary>
			public bool ChangedRecord
			{
				get { return _changedRecord; }
				set { _changedRecord = value; }
			}

			/// <summary>
			/// Property indicates the record is to be deleted.
			/// </summary>
			public bool DeleteRecord
			{
				get { return _deleteRecord; }
				set { _deleteRecord = value; }
			}

			/// <summary>
			/// Get the XML schema associated with anti-spam component.
			/// </summary>
			/// <returns>XML schema.</returns>
			public XmlSchema GetSchema()
			{
				// Returns null as IXmlSerializable expects; the layout is defined by ReadXml and
				// WriteXml.
				return null;
			}

			/// <summary>
			/// Parse XML into anti-spam component.
			/// </summary>
			/// <param name="reader">XmlReader containing anti-spam component.</param>
			public void ReadXml(XmlReader reader)
			{
				ReadXml(reader, null);
			}

			/// <summary>
			/// Parse XML into anti-spam component.
			/// </summary>
			/// <param name="reader">XmlReader containing anti-spam component.</param>
			/// <param name="table">Table object.</param>
			public void ReadXml(XmlReader reader, BaseTable table)
			{
				// Anything other than an element at the current position leaves the object
				// unchanged.
				if (reader.MoveToContent() == XmlNodeType.Element)
				{
					using (XmlChunkReader chunkReader = new XmlChunkReader(reader))
					{
						while (chunkReader.MoveToContent() == XmlNodeType.Element)
						{
							switch (chunkReader.Name)
							{
								case "InstallationId":
									// Without a table there is nothing to resolve the id against.
									// The element is still read so the reader advances, and
									// _installation keeps its previous value.
									if (table != null)
									{
										using (TableInstallation installationTable = new TableInstallation(table.Computer, table.Pipe))
										{
											_installation = installationTable.GetInstallationByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
										}
									}
									else
									{
										chunkReader.ReadElementContentAsString();
									}
									break;

								case "FolderId":
									// Same rule as InstallationId: without a table the folder id
									// is consumed and ignored.
									if (table != null)
									{
										using (TableAdminFolder folderTable = new TableAdminFolder(table))
										{
											_folder = folderTable.GetAdminFolderByID(XmlConvert.ToInt32(chunkReader.ReadElementContentAsString()));
										}
									}
									else
									{
										chunkReader.ReadElementContentAsString();
									}
									break;

								case "Id":
									_id = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
									break;

								case "OrderId":
									_orderId = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
									break;

								case "Type":
									// The name written by Type.ToString() in WriteXml is parsed
									// back here. An unknown name throws ArgumentException, and a
									// numeric string is also accepted as the underlying value.
									_type = (AntiSpamComponentTypeEnum)Enum.Parse(typeof(AntiSpamComponentTypeEnum), chunkReader.ReadElementContentAsString());
									break;

								case "Scope":
									_scope = (AntiSpamComponentScopeEnum)Enum.Parse(typeof(AntiSpamComponentScopeEnum), chunkReader.ReadElementContentAsString());
									break;

								case "Name":
									_name = chunkReader.ReadElementContentAsString();
									break;

								case "Description":
									_description = chunkReader.ReadElementContentAsString();
									break;

								case "Code":
									_code = chunkReader.ReadElementContentAsString();
									break;

								case "Enabled":
									_enabled = XmlConvert.ToBoolean(chunkReader.ReadElementContentAsString());
									break;

								case "ProcessNext":
									_processNext = XmlConvert.ToBoolean(chunkReader.ReadElementContentAsString());
									break;

								case "Score":
									_score = XmlConvert.ToInt32(chunkReader.ReadElementContentAsString());
									break;

								case "Parameters":
									_parameters = chunkReader.ReadElementContentAsString();
									break;

								case "Log":
									_log = XmlConvert.ToBoolean(chunkReader.ReadElementContentAsString());
									break;

								case "Created":
									// Moves into the Created element to its UserModification
									// child. If there is none, _created keeps its prior value.
									if (chunkReader.ReadToDescendant("UserModification"))
									{
										_created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(chunkReader);
									}

									// Closes the Created element after the nested deserializer has
									// read its child.
									chunkReader.ReadEndElement();
									break;

								case "LastModified":
									if (chunkReader.ReadToDescendant("UserModification"))
									{
										_lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(chunkReader);
									}

									chunkReader.ReadEndElement();
									break;

								// Unknown elements are skipped whole so that
								// newer or extra fields do not stop parsing.
								default:
									chunkReader.Skip();
									break;	
							}
						}

						// Consumes the component's own end tag so the caller's reader lands on the
						// next sibling.
						chunkReader.ReadEndElement();
					}
				}
			}

			/// <summary>
			/// Output an anti-spam component as XML.
			/// </summary>
			/// <param name="writer">XmlWriter to output XML to.</param>
			public void WriteXml(XmlWriter writer)
			{
				// Installation and Folder are dereferenced, so both must be set. An object built
				// with the default constructor, or read without a table, throws
				// NullReferenceException here.
				using (XmlChunkWriter chunkWriter = new XmlChunkWriter(writer))
				{
					chunkWriter.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
					chunkWriter.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
					chunkWriter.WriteElementString("Id", XmlConvert.ToString(Id));
					chunkWriter.WriteElementString("OrderId", XmlConvert.ToString(OrderId));
					chunkWriter.WriteElementString("Type", Type.ToString());
					chunkWriter.WriteElementString("Scope", Scope.ToString());
					chunkWriter.WriteElementString("Name", Name);
					chunkWriter.WriteElementString("Description", Description);
					chunkWriter.WriteElementString("Code", Code);
					chunkWriter.WriteElementString("Enabled", XmlConvert.ToString(Enabled));
					chunkWriter.WriteElementString("ProcessNext", XmlConvert.ToString(ProcessNext));
					chunkWriter.WriteElementString("Score", XmlConvert.ToString(Score));
					chunkWriter.WriteElementString("Parameters", Parameters);
					chunkWriter.WriteElementString("Log", XmlConvert.ToString(Log));

					chunkWriter.WriteStartElement("Created");
					// Created is written inside its own wrapper element so that ReadXml can find
					// it with ReadToDescendant.
					new XmlSerializer(typeof(UserModification)).Serialize(chunkWriter, Created);
					chunkWriter.WriteEndElement();

					chunkWriter.WriteStartElement("LastModified");
					new XmlSerializer(typeof(UserModification)).Serialize(chunkWriter, LastModified);
					chunkWriter.WriteEndElement();
				}
			}
		}
		#endregion
	}
}
