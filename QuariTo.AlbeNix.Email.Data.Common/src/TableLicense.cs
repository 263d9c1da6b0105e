/*
 * Stores and reads product licence serial numbers for one installation in the "Licenses" table,
 * and derives licence state from them. TableLicense inserts and deletes rows, builds a
 * per-installation list of License objects and caches it in the inherited Objects list under a
 * static lock; every write clears that cache. The aggregate properties (categories, expiry, user
 * counts, feature flags) all filter that cached list. Each License decodes its serial lazily on
 * first access to a decoded property. The XML methods wrap results in a "Result" element and
 * round-trip License records through ReadXml and WriteXml.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Licenses;
using QuariTo.Registry;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	[Serializable]
	public class TableLicense : BaseTable, IXmlDataTableSerializable
	{
		/// <summary>
		/// Static, so one lock is shared by every TableLicense instance; it guards building and
		/// reading the Objects cache in Licenses.
		/// </summary>
		private static object staticLock = new object();
		private const string constTableName = "Licenses";

		/// <summary>
		/// Created on first use by the XmlSerializer property; stays null until an XML method needs
		/// it.
		/// </summary>
		private XmlDataRecordSerializer _xmlSerializer;


		public TableLicense(IInstallation installation, string pipe)
			: base(installation, pipe, constTableName)
		{
		}

		/// <summary>
		/// Unlike the pipe constructor, this one checks the ForceLicenseCheck registry flag on each
		/// construction.
		/// </summary>
		public TableLicense(IInstallation installation, IDataSessionManager dsm)
			: base(installation, dsm, constTableName)
		{
			// hack so that the odd server 'reset' only happens once just after it is started
			if (RegistryAccess.GetLMValue(installation.Computer.ProductType, "ForceLicenseCheck", false))
			{
				// The flag is reset to "0" before the flush, so only the first table built after
				// the flag is set clears the cache; later instances skip it.
				RegistryAccess.SetLMValue(installation.Computer.ProductType, "ForceLicenseCheck", "0");
				FlushObjectCache();
			}
		}

		public ILicense AddLicense(IAdminUser user, string serialNumber)
		{
			// Forwards to the IUser overload; the admin user is only used for its Name in the
			// audit columns.
			return AddLicense((IUser)user, serialNumber);
		}

		public ILicense AddLicense(IUser user, string serialNumber)
		{
			// update license objects
			Objects = null;

			// insert information into table
			Dictionary<string, object> row = new Dictionary<string, object>();
			// Rows belong to the current installation; Licenses later filters on this column, so
			// rows of other installations are never returned.
			row["InstallationId"] = CurrentInstallation.Id;
			// Dashes are removed before storage, so "AAAAA-BBBBB-..." and "AAAAABBBBB..." are
			// stored the same way; LicenseExists relies on this form.
			row["Serial"] = serialNumber.Replace("-", "");
			row["CDate"] = DateTime.Now;
			row["CUser"] = user.Name;
			row["LMDate"] = DateTime.Now;
			row["LMUser"] = user.Name;

			int? id = AddRow(row);
			// A null id from AddRow means the insert failed; the caller gets an exception rather
			// than a null licence.
			if (!id.HasValue) throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));

			// The licence is re-read from the table, so the result reflects the stored row,
			// including its generated LicenseId.
			return GetLicenseByID(id.Value);
		}

		public bool DeleteLicense(ILicense license)
		{
			// Clears the cache before deleting so the next Licenses call rebuilds from the table.
			Objects = null;

			return DeleteRow(license.Id);
		}

		public void DeleteAllProductLicenses()
		{
			// ProductLicenses returns a new list, so deleting entries (which clears the cache)
			// does not alter the list being enumerated.
			foreach (ILicense license in ProductLicenses)
			{
				DeleteLicense(license);
			}
		}

		public bool LicenseExists(string serialNumber)
		{
			// Dashes are stripped and the comparison ignores case, so "abcde-fghij-..." matches a
			// stored "ABCDEFGHIJ...".
			serialNumber = serialNumber.Replace("-", "");
			foreach (ILicense license in Licenses)
			{
				if (String.Compare(license.SerialNumber, serialNumber, true) == 0) return true;
			}
			return false;
		}

		public ILicense GetLicenseByID(int id)
		{
			// Returns null when no row has the id; otherwise ToObject may still throw for a serial
			// that is not 25 characters long.
			Dictionary<string, object> row = GetByID(id);
			if (row != null) return ToObject(row);
			return null;
		}

		public List<string> ProductSerialNumbers
		{
			get
			{
				List<string> serialNumbers = new List<string>();
				foreach (ILicense license in ProductLicenses)
				{
					serialNumbers.Add(license.SerialNumber);
				}
				return serialNumbers;
			}
		}

		public List<string> SerialNumbers
		{
			get
			{
				List<string> serialNumbers = new List<string>();
				foreach (ILicense license in Licenses)
				{
					serialNumbers.Add(license.SerialNumber);
				}
				return serialNumbers;
			}
		}

		/// <summary>
		/// Each licence's Application decodes its serial on first access, so the first filter over
		/// a fresh list runs the decoder for every licence.
		/// </summary>
		public List<ILicense> GetLicensesByApplicationType(LicenseApplicationTypeEnum applicationType)
		{
			List<ILicense> licenses = new List<ILicense>();
			foreach (ILicense license in Licenses)
			{
				if (license.Application == applicationType)
				{
					licenses.Add(license);
				}
			}
			return licenses;
		}

		public List<ILicense> ProductLicenses
		{
			get
			{
				List<ILicense> licenses = new List<ILicense>();
				foreach (ILicense license in Licenses)
				{
					// Category is decided by the decoded application and type; see
					// License.Category for the order of checks.
					if (license.Category == LicenseCategoryEnum.Product) licenses.Add(license);
				}
				return licenses;
			}
		}

		public DateTime ProductLicenseExpires
		{
			get
			{
				// With no product licences the result is DateTime.MinValue, which callers can use
				// to detect that no expiry exists.
				DateTime max = DateTime.MinValue;

				foreach (ILicense license in ProductLicenses)
				{
					// Picks the latest expiry; for two product licences expiring on day 10 and day
					// 40, the result is day 40.
					if (license.Expires > max)
					{
						max = license.Expires;
					}
				}

				return max;
			}
		}

		public List<ILicense> AddOnLicenses
		{
			get
			{
				List<ILicense> licenses = new List<ILicense>();
				foreach (ILicense license in Licenses)
				{
					if (license.Category == LicenseCategoryEnum.AddOn) licenses.Add(license);
				}
				return licenses;
			}
		}

		public List<ILicense> MaintenanceLicenses
		{
			get
			{
				List<ILicense> licenses = new List<ILicense>();
				foreach (ILicense license in Licenses)
				{
					if (license.Category == LicenseCategoryEnum.Maintenance) licenses.Add(license);
				}
				return licenses;
			}
		}

		public LicenseApplicationTypeEnum ProductLicenseType
		{
			get
			{
				// Only the first product licence counts; with several, later ones do not affect
				// the result or the Has... flags.
				if (this.ProductLicenses.Count > 0) return ProductLicenses[0].Application;
				// UNK when there are no product licences, so every Has... flag except none is
				// false.
				return LicenseApplicationTypeEnum.UNK;
			}
		}

		public LicenseProductTypeEnum ProductType
		{
			get
			{
				if (this.ProductLicenses.Count > 0) return ProductLicenses[0].Type;
				return LicenseProductTypeEnum.A;
			}
		}

		public bool HasArchiverLicense
		{
			get
			{
				// Each Has... flag reads ProductLicenseType once per comparison, and each read
				// rebuilds ProductLicenses from the cached list.
				return (ProductLicenseType == LicenseApplicationTypeEnum.PBD ||
					ProductLicenseType == LicenseApplicationTypeEnum.PDA ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPT ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTD ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTS ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPE);
			}
		}

		public bool HasAntiSpamLicense
		{
			get
			{
				return (ProductLicenseType == LicenseApplicationTypeEnum.PDS ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPE ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPS ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTS);
			}
		}

		public bool HasDisclaimerLicense
		{
			get
			{
				return (ProductLicenseType == LicenseApplicationTypeEnum.PPD ||
					ProductLicenseType == LicenseApplicationTypeEnum.PDS ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTD ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPE);
			}
		}

		public bool HasMailToolsLicense
		{
			get
			{
				return (ProductLicenseType == LicenseApplicationTypeEnum.PPE ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPT ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTD ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTS);
			}
		}

		public bool HasCompressionLicense
		{
			get
			{
				return (ProductLicenseType == LicenseApplicationTypeEnum.PPE ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPT ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTD ||
					ProductLicenseType == LicenseApplicationTypeEnum.PTS ||
					ProductLicenseType == LicenseApplicationTypeEnum.PPZ);
			}
		}

		public bool HasRulesLicense
		{
			get
			{
				// True when any of the compression, disclaimer or mail-tools flags is true.
				return HasCompressionLicense || HasDisclaimerLicense || HasMailToolsLicense;
			}
		}
		
		public int UserCount
		{
			get
			{
				int count = 0;
				// Only valid product licences count; invalid or expired ones add nothing.
				foreach (ILicense license in ProductLicenses)
				{
					if (license.IsValid)
					{
						// -1 means unlimited and wins at once: valid licences of 10 and -1 give
						// -1, while 10 and 25 give 35.
						if (license.UserCount == -1) return -1;
						count += license.UserCount;
					}
				}
				return count;
			}
		}

		public List<ILicense> Licenses
		{
			get
			{
				List<ILicense> list = new List<ILicense>();
				// The lock keeps two callers from building the cache at the same time.
				lock (staticLock)
				{
					if (Objects != null)
					{
						// Returns a new list copied from the cache, so callers that change the
						// returned list do not change the cache.
						list = new List<ILicense>((ILicense[])Objects.ToArray(typeof(ILicense)));
					}
					else
					{
						// Builds from all table rows and keeps only those of the current
						// installation, then stores the result as the new cache.
						foreach (Dictionary<string, object> licenseRow in Rows)
						{
							// The cast requires the InstallationId column to come back as an int.
							if ((int)licenseRow["InstallationId"] == CurrentInstallation.Id)
							{
								list.Add(ToObject(licenseRow));
							}
						}
						Objects = new ArrayList(list.ToArray());
					}
				}
				return list;
			}
		}

		#region private methods

		/// <summary>
		/// Maps a table row to a License; the License constructor throws
		/// InvalidSerialNumberException when the stored serial is not 25 characters after dash
		/// removal.
		/// </summary>
		private ILicense ToObject(Dictionary<string, object> row)
		{
			return new License(
				CurrentInstallation,
				(int)row["LicenseId"],
				(string)row["Serial"],
				new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
				new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
		}

		#endregion

		#region IXmlSerializable

		/// <summary>
		/// License is used both to build the record serializer and to look up property names in the
		/// search overload of GetRowsXml.
		/// </summary>
		private Type XmlSerializationType { get { return typeof(License); } }

		XmlDataRecordSerializer XmlSerializer
		{
			get
			{
				if (_xmlSerializer == null)
				{
					_xmlSerializer = new XmlDataRecordSerializer(this.XmlSerializationType);
				}
				return _xmlSerializer;
			}
		}

		/// <summary>
		/// For each licence named in the request, the stored record is serialised before the row is
		/// deleted, so the result echoes the records as they were just before deletion.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			// open result chunk
			using (XmlChunkWriter xmlChunk = new XmlChunkWriter(writer))
			{
				// open result
				xmlChunk.WriteStartElement("Result");

				// recover list of licenses from xml
				List<ILicense> licenses = DeserializeItems(reader);

				// loop through licenses
				foreach (ILicense l in licenses)
				{
					// write to output
					XmlSerializer.Serialize(xmlChunk, this.GetLicenseByID(l.Id));
					// delete license
					this.DeleteLicense(l);
				}

				// close chunk
				xmlChunk.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer)
		{
			// -1 means no id filter, so every licence of the installation is written.
			GetRowsXml(writer, -1);
		}

		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			// The property is found by name on License, so findColumn must match a property such
			// as "Id" or "SerialNumber".
			PropertyInfo pi = this.XmlSerializationType.GetProperty(findColumn);
			using (XmlChunkWriter xmlChunk = new XmlChunkWriter(writer))
			{
				// open result
				xmlChunk.WriteStartElement("Result");

				// output licenses that match
				foreach (ILicense l in Licenses)
				{
					// Object.Equals compares boxed values by type, so for "Id" an int 5 matches
					// but a long 5 does not.
					if (Object.Equals(pi.GetValue(l, null), findValue)) XmlSerializer.Serialize(xmlChunk, l);
				}

				// close result
				xmlChunk.WriteEndElement();
			}
		}

		public void GetRowsXml(XmlWriter writer, int id)
		{
			using (XmlChunkWriter xmlChunk = new XmlChunkWriter(writer))
			{
				// open result
				xmlChunk.WriteStartElement("Result");

				// output licenses that match
				foreach (ILicense l in Licenses)
				{
					// With id -1 every licence is written; otherwise only the licence whose Id
					// equals id.
					if (id == -1 || l.Id == id) XmlSerializer.Serialize(writer, l);
				}

				// close result
				xmlChunk.WriteEndElement();
			}
		}

		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			// open result chunk
			using (XmlChunkWriter xmlChunk = new XmlChunkWriter(writer))
			{
				// open result
				xmlChunk.WriteStartElement("Result");

				// Only the serial number of each incoming item is used; ids and audit data in the
				// request are replaced by values from AddLicense.
				List<ILicense> licenses = DeserializeItems(reader);
				foreach (ILicense l in licenses)
				{
					ILicense addedLicense = this.AddLicense(user, l.SerialNumber);
					XmlSerializer.Serialize(writer, addedLicense);
				}

				// close result
				xmlChunk.WriteEndElement();
			}
		}

		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			// Licences cannot be updated through XML; callers always get NotSupportedException.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns an empty list when the reader is not positioned on an element.
		/// </summary>
		private List<ILicense> DeserializeItems(XmlReader reader)
		{
			List<ILicense> licenses = new List<ILicense>();
			if (reader.MoveToContent() == XmlNodeType.Element)
			{
				using (XmlChunkReader xmlChunk = new XmlChunkReader(reader))
				{
					XmlReader insideChunkReader = xmlChunk;
					while (xmlChunk.MoveToContent() == XmlNodeType.Element)
					{
						// Child elements named after the table are deserialised as licences; any
						// other node is passed by a single Read so the loop moves on.
						if (insideChunkReader.Name == this.Name)
						{
							licenses.Add((ILicense)XmlSerializer.Deserialize(insideChunkReader, this));
						}
						else insideChunkReader.Read();
					}

					// Consumes the closing tag of the wrapping element so the caller's reader ends
					// up after it.
					insideChunkReader.ReadEndElement();
				}
			}
			return licenses;
		}

		#endregion

		//-----------------------------------------------------------------------
		//   License
		//-----------------------------------------------------------------------
		public class License : ILicense, ITableRecord, ISimpleLicense, IXmlSerializable, IXmlDataRecordSerializable
		{
			#region variables

			/// <summary>
			/// Values up to _lastModified come from the table row or XML; the decoded fields after
			/// them keep their defaults until DecodeLicense runs.
			/// </summary>
			private IInstallation _installation;
			private int _id;
			private string _serialNumber;
			private IUserModification _created;
			private IUserModification _lastModified;
			/// <summary>
			/// Set once decoding has been attempted, whether or not it succeeded, so the decoder
			/// runs at most once per instance.
			/// </summary>
			private bool _licenseDecoded;
			private bool _isValid;
			private LicenseApplicationTypeEnum _application;
			private LicenseProductTypeEnum _type;
			private short _version;
			private int _userCount;
			private DateTime _expires;
			private bool _newRecord;
			private bool _changedRecord;
			private bool _deleteRecord;
			/// <summary>
			/// Per-instance lock, so different licences can decode at the same time.
			/// </summary>
			private object localLock = new object();

			#endregion

			#region constructors

			/// <summary>
			/// Constructor
			/// </summary>
			public License() :
				this(null, -1, "", null, null)
			{
			}

			/// <summary>
			/// Constructor
			/// </summary>
			public License(IInstallation installation, int id, string serialNumber, IUserModification created, IUserModification lastModified)
			{
				// Dashes are ignored for the length check, so a 29-character serial with four
				// dashes passes as 25.
				if (serialNumber.Replace("-", "").Length != 25) throw new InvalidSerialNumberException(serialNumber);

				_installation = installation;
				_id = id;
				_serialNumber = serialNumber.Replace("-", "");
				_created = created;
				_lastModified = lastModified;
				_licenseDecoded = false;
				_isValid = false;
				_application = LicenseApplicationTypeEnum.UNK;
				_type = LicenseProductTypeEnum.A;
				_version = 0;
				_userCount = 0;
				_expires = DateTime.MinValue;
			}

			#endregion

			#region ILicense

			/// <summary>
			/// Installation object
			/// </summary>
			public IInstallation Installation
			{
				get { return _installation; }
			}

			/// <summary>
			/// Identifier
			/// </summary>
			public int Id
			{
				get { return _id; }
			}

			/// <summary>
			/// Serial number
			/// </summary>
			public string SerialNumber
			{
				get { return _serialNumber; }
			}

			/// <summary>
			/// Formatted serial number (with dashes)
			/// </summary>
			public string FormattedSerialNumber
			{
				// Splits the 25 stored characters into five groups of five, e.g. "ABCDEFGHIJ..."
				// becomes "ABCDE-FGHIJ-...".
				get { return String.Format("{0}-{1}-{2}-{3}-{4}", _serialNumber.Substring(0, 5), _serialNumber.Substring(5, 5), _serialNumber.Substring(10, 5), _serialNumber.Substring(15, 5), _serialNumber.Substring(20, 5)); }
			}

			/// <summary>
			/// Is license valid?
			/// </summary>
			public bool IsValid
			{
				get
				{
					this.DecodeLicense();
					return _isValid;
				}
			}

			/// <summary>
			/// Category of license
			/// </summary>
			public LicenseCategoryEnum Category
			{
				get
				{
					this.DecodeLicense();

					// if server is PBD or PKA, then the license is an AddOn
					switch (_application)
					{
						case LicenseApplicationTypeEnum.PBD:
						case LicenseApplicationTypeEnum.PKA:
							return LicenseCategoryEnum.AddOn;
					}

					// if license type is I (ie. update or maintenance
					if (_type == LicenseProductTypeEnum.I) return LicenseCategoryEnum.Maintenance;

					// assume serial is of type 'product'
					return LicenseCategoryEnum.Product;
				}
			}

			/// <summary>
			/// Application type
			/// </summary>
			public LicenseApplicationTypeEnum Application
			{
				get
				{
					this.DecodeLicense();
					return _application;
				}
			}

			/// <summary>
			/// Product type
			/// </summary>
			public LicenseProductTypeEnum Type
			{
				get
				{
					this.DecodeLicense();
					return _type;
				}
			}

			/// <summary>
			/// Version # of software the license key is for
			/// </summary>
			public short Version
			{
				get
				{
					this.DecodeLicense();
					return _version;
				}
			}

			/// <summary>
			/// # of users (-1 is unlimited)
			/// </summary>
			public int UserCount
			{
				get
				{
					this.DecodeLicense();
					return _userCount;
				}
			}

			/// <summary>
			/// Expiry date (for AddOn's only this date applies to the validity of the serial, the servers will not stop working)
			/// </summary>
			public DateTime Expires
			{
				get
				{
					this.DecodeLicense();
					return _expires;
				}
			}

			/// <summary>
			/// User modification information for object creation
			/// </summary>
			public IUserModification Created
			{
				get { return _created; }
			}

			/// <summary>
			/// User modification information for most recent modification
			/// </summary>
			public IUserModification LastModified
			{
				get { return _lastModified; }
			}

			/// <summary>
			/// Run license decoder library and extract information about license
			/// </summary>
			private void DecodeLicense()
			{
				// Checked once without the lock for speed and again inside it, so two threads
				// cannot both run the decoder.
				if (_licenseDecoded) return;

				lock (localLock)
				{
					if (_licenseDecoded) return;

					try
					{
						// convert license to storage type
						ArrayList arr = new ArrayList();
						// The decoder takes its serials as an ArrayList; only this licence's
						// serial is passed.
						arr.Add(_serialNumber);

						// decode the license
						Decoder decoder = new Decoder(arr, Settings.Default.AlbeNixVersion, this.InstallationDate);

						// get license values
						_isValid = decoder.IsValid;
						// Enum.Parse throws when the decoder's text is not a member name; the
						// catch below then marks the licence invalid.
						_application = (LicenseApplicationTypeEnum)Enum.Parse(typeof(LicenseApplicationTypeEnum), decoder.Application);
						_type = (LicenseProductTypeEnum)Enum.Parse(typeof(LicenseProductTypeEnum), decoder.Type);
						_version = decoder.Version;

						// deal with text requested in # of users location based on license type
						switch (_application)
						{
							// For these application types the user-count field is not a user
							// count: users become unlimited.
							case LicenseApplicationTypeEnum.PBD:
							case LicenseApplicationTypeEnum.PKA:
								_userCount = -1;		// this is a special case where # of users is unlimited (since this license provides more features to server licenses)
								// For type A the decoder's expiry is used; for other types the
								// decoder's user count is read as a number of days added to a
								// fixed base date.
								if (_type == LicenseProductTypeEnum.A) _expires = decoder.Expires;
								else _expires = new DateTime(2001, 12, 11).AddDays(decoder.UserCount);
								break;

							// Other applications take user count and expiry from the decoder as
							// they are.
							default:
								_userCount = decoder.UserCount;
								_expires = decoder.Expires;
								break;
						}

						// mark license as valid if the decoder says it is and it hasn't expired
						_isValid = decoder.IsValid && _expires >= DateTime.Now;
					}
					catch
					{
						// something failed during the license decoding so mark as invalid
						_isValid = false;
					}

					// set decoded to true so it doesn't happen again
					_licenseDecoded = true;
				}
			}

			/// <summary>
			/// Retrieve date of installation
			/// </summary>
			private DateTime InstallationDate
			{
				// Opens a remote registry connection to the installation's computer on every read;
				// the using block disposes it after the stamp is read.
				get
				{
					using (IRemoteRegistryAccess ra = RemoteRegistryAccess.Connect(_installation.Computer))
					{
						return ra.GetStamp(Settings.Default.ProductTypeName);
					}
				}
			}

			/// <summary>
			/// Return license as a simple license object
			/// </summary>
			/// <returns></returns>
			public ISimpleLicense GetAsSimpleLicense()
			{
				return new SimpleLicense(this);
			}

			/// <summary>
			/// New record
			/// </summary>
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

			/// <summary>
			/// Changed record
			/// </summary>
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

			/// <summary>
			/// Delete record
			/// </summary>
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
				ReadXml(reader, null);
			}

			public void ReadXml(XmlReader reader, BaseTable table)
			{
				// Reads the child elements of one record; anything other than an element at the
				// start leaves the fields unchanged.
				if (reader.MoveToContent() == XmlNodeType.Element)
				{
					using (XmlChunkReader xmlChunkReader = new XmlChunkReader(reader))
					{
						XmlReader insideChunkReader = xmlChunkReader;
						while (insideChunkReader.MoveToContent() == XmlNodeType.Element)
						{
							switch (insideChunkReader.Name)
							{
								case "InstallationId":
									// The installation can only be resolved through a table's
									// computer and pipe; without a table the value is read and
									// dropped so the reader still advances.
									if (table != null)
									{
										using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
										{
											_installation = ti.GetInstallationByID(System.Xml.XmlConvert.ToInt32(insideChunkReader.ReadElementContentAsString()));
										}
									}
									else insideChunkReader.ReadElementContentAsString();
									break;
								case "Id":
									_id = System.Xml.XmlConvert.ToInt32(insideChunkReader.ReadElementContentAsString());
									break;
								case "SerialNumber":
									// Assigned as read, without the dash removal or length check
									// done by the constructor.
									_serialNumber = insideChunkReader.ReadElementContentAsString();
									break;
								case "Created":
									// Moves to the nested UserModification element written by
									// WriteXml; ReadEndElement afterwards closes the Created
									// wrapper.
									if (insideChunkReader.ReadToDescendant("UserModification"))
									{
										XmlSerializer xs = new XmlSerializer(typeof(UserModification));
										_created = (IUserModification)xs.Deserialize(insideChunkReader);
									}
									insideChunkReader.ReadEndElement();
									break;
								case "LastModified":
									if (insideChunkReader.ReadToDescendant("UserModification"))
									{
										XmlSerializer xs = new XmlSerializer(typeof(UserModification));
										_lastModified = (IUserModification)xs.Deserialize(insideChunkReader);
									}
									insideChunkReader.ReadEndElement();
									break;
								default:
									// Unknown elements are skipped whole, so extra fields in the
									// input are ignored.
									insideChunkReader.Skip();
									break;
							}
						}

						// Closes the record's own element so the caller's reader moves to the next
						// record.
						insideChunkReader.ReadEndElement();
					}
				}
			}

			public void WriteXml(XmlWriter writer)
			{
				using (XmlChunkWriter xmlChunkWriter = new XmlChunkWriter(writer))
				{
					XmlWriter insideChunkWriter = xmlChunkWriter;
					// The element names and nesting here are the ones ReadXml matches;
					// Installation must be set or this line throws.
					insideChunkWriter.WriteElementString("InstallationId", System.Xml.XmlConvert.ToString(this.Installation.Id));
					insideChunkWriter.WriteElementString("Id", System.Xml.XmlConvert.ToString(this.Id));
					insideChunkWriter.WriteElementString("SerialNumber", this.SerialNumber);
					insideChunkWriter.WriteStartElement("Created");
					// Created and LastModified are each wrapped in their own element, which
					// ReadXml enters with ReadToDescendant.
					new XmlSerializer(typeof(UserModification)).Serialize(insideChunkWriter, this.Created);
					insideChunkWriter.WriteEndElement();
					insideChunkWriter.WriteStartElement("LastModified");
					new XmlSerializer(typeof(UserModification)).Serialize(insideChunkWriter, this.LastModified);
					insideChunkWriter.WriteEndElement();
				}
			}

			#endregion
		}
	}
}
