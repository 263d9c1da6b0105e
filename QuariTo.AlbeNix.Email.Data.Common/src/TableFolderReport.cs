/*
 * Stores folder report definitions as table rows scoped to the current installation, and converts
 * between those rows and FolderReport objects. It also exposes the same records as XML batches.
 * Writes go through field dictionaries built by AddFolderReport and UpdateFolderReport. Reads go
 * through ToObject, which rebuilds the value objects from their stored strings and looks up the
 * folder. The XML methods read a root element of records through DeserializeItems, add, update or
 * delete each one, and write the stored results inside a Result element. The nested FolderReport
 * holds one definition, reads and writes itself as XML, and decides through RunNow whether it is
 * due, helped by a static list of Ids queued for an immediate run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Security.Permissions;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
	/// <summary>
	/// Row access for folder reports. Every list read keeps only rows whose InstallationId equals
	/// the current installation's Id, and AddFolderReport and UpdateFolderReport stamp the acting
	/// user's name and the current time.
	/// </summary>
	[Serializable]
	public class TableFolderReport : BaseTable, IXmlDataTableSerializable
	{
		/// <summary>
		/// Handed to BaseTable by every constructor, and also used in the error text when AddRow
		/// yields no key.
		/// </summary>
		private const string constTableName = "FolderReport";

		/// <summary>
		/// Left null until the XmlSerializer property first needs it; after that one instance
		/// serves every record this table writes or reads.
		/// </summary>
		private XmlDataRecordSerializer _xmlSerializer=null;

		/// <summary>
		/// All three constructors pass constTableName, so the base class works on the same table;
		/// they differ only in what else BaseTable is given.
		/// </summary>
		public TableFolderReport(IInstallation installation, string pipe) : base(installation, pipe, constTableName)
		{
		}

		public TableFolderReport(BaseTable bt) : base(bt, constTableName)
		{
		}

		public TableFolderReport(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName)
		{
		}
		
		/// <summary>
		/// Admin-side entry point that forwards every argument unchanged to the IUser overload.
		/// </summary>
		public IFolderReport AddFolderReport(IAdminUser user, IAdminFolder folder, string name, string description, string ruleDescription, FolderReportTypeEnum type, bool enabled, bool allUsers, bool hasUserExclude, bool allFolders, FolderReportGenerateIntervalEnum generateInterval, IHourMinute generateTimeStart, IHourMinute generateTimeEnd, short generateRepeat, IWeekdays generateDays, DateTime lastGenerated, FolderReportSendTypeEnum sendType, IEmailAddress sendFrom, IRecipientList sendTo, string subject, string body, FolderReportOptionsEnum options, string stylesheet, bool log)
		{
			// The explicit cast makes the call bind to the IUser overload; without it, overload
			// resolution would pick this IAdminUser method again and the call would recurse.
			return AddFolderReport((IUser)user, folder, name, description, ruleDescription, type, enabled, allUsers, hasUserExclude, allFolders, generateInterval, generateTimeStart, generateTimeEnd, generateRepeat, generateDays, lastGenerated, sendType, sendFrom, sendTo, subject, body, options, stylesheet, log);
		}

		/// <summary>
		/// Builds one column-to-value map, inserts it, and returns the record as read back from the
		/// table, so the caller sees the stored values including the new key. A null folder, time,
		/// weekday set or address object throws on its first member access before anything is
		/// written.
		/// </summary>
		public IFolderReport AddFolderReport(IUser user, IAdminFolder folder, string name, string description, string ruleDescription, FolderReportTypeEnum type, bool enabled, bool allUsers, bool hasUserExclude, bool allFolders, FolderReportGenerateIntervalEnum generateInterval, IHourMinute generateTimeStart, IHourMinute generateTimeEnd, short generateRepeat, IWeekdays generateDays, DateTime lastGenerated, FolderReportSendTypeEnum sendType, IEmailAddress sendFrom, IRecipientList sendTo, string subject, string body, FolderReportOptionsEnum options, string stylesheet, bool log)
		{
			Dictionary<string,object> fields=new Dictionary<string,object>();
			// The installation comes from the table's current installation, not from the caller,
			// so a record inserted through InsertRowsXml lands in the current installation
			// whatever Id its XML carried.
			fields["InstallationId"]=CurrentInstallation.Id;
			fields["FolderId"]=folder.Id;
			fields["Name"]=name;
			fields["Description"]=description;
			fields["RuleDescription"]=ruleDescription;
			// Enums are stored as short. ToObject unboxes these columns with a (short) cast, so
			// the column must come back as exactly a short, and an enum value outside the short
			// range would not round-trip.
			fields["Type"]=(short)type;
			fields["Enable"]=enabled;
			fields["AllUsers"]=allUsers;
			fields["HasUserExclude"]=hasUserExclude;
			fields["AllFolders"]=allFolders;
			fields["GenerateInterval"]=(short)generateInterval;
			// Value objects are stored as their ToString text. ToObject rebuilds them with the
			// string constructors of HourMinute, Weekdays, EmailAddress and RecipientList, so each
			// ToString must stay readable by its constructor.
			fields["GenerateTimeStart"]=generateTimeStart.ToString();
			fields["GenerateTimeEnd"]=generateTimeEnd.ToString();
			fields["GenerateRepeat"]=generateRepeat;
			fields["GenerateDays"]=generateDays.ToString();
			fields["LastGenerated"]=lastGenerated;
			fields["SendType"]=(short)sendType;
			fields["SendFrom"]=sendFrom.ToString();
			fields["SendTo"]=sendTo.ToString();
			fields["Subject"]=subject;
			fields["Body"]=body;
			fields["Options"]=(short)options;
			fields["StyleSheet"]=stylesheet;
			fields["Log"]=log;
			// A new row starts with the creation and last-modified stamps set to the same user;
			// the two times come from separate DateTime.Now calls.
			fields["CDate"]=DateTime.Now;
			fields["CUser"]=user.Name;
			fields["LMDate"]=DateTime.Now;
			fields["LMUser"]=user.Name;

			// AddRow yields the new row's key, or null when no row was created.
			int? id=AddRow(fields);

			if(id==null)
			{
				throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
			}

			// Reading the row back rather than building the object here means the returned report
			// reflects what the table actually holds.
			return GetFolderReportByID((int)id);
		}

		public bool UpdateFolderReport(IAdminUser user, IFolderReport fr)
		{
			return UpdateFolderReport((IUser)user, fr);
		}

		/// <summary>
		/// Writes every editable field of fr over the row whose key is fr.Id and returns
		/// UpdateRow's result. InstallationId, Type, CDate and CUser are not in the map, so their
		/// stored values stay as they were; LMDate and LMUser are refreshed.
		/// </summary>
		public bool UpdateFolderReport(IUser user, IFolderReport fr)
		{
			Dictionary<string,object> fields=new Dictionary<string,object>();
			fields["FolderId"]=fr.Folder.Id;
			fields["Name"]=fr.Name;
			fields["Description"]=fr.Description;
			fields["RuleDescription"]=fr.RuleDescription;
			fields["Enable"]=fr.Enabled;
			fields["AllUsers"]=fr.AllUsers;
			fields["HasUserExclude"]=fr.HasUserExclude;
			fields["AllFolders"]=fr.AllFolders;
			fields["GenerateInterval"]=(short)fr.GenerateInterval;
			fields["GenerateTimeStart"]=fr.GenerateTimeStart.ToString();
			fields["GenerateTimeEnd"]=fr.GenerateTimeEnd.ToString();
			fields["GenerateRepeat"]=fr.GenerateRepeat;
			fields["GenerateDays"]=fr.GenerateDays.ToString();
			fields["LastGenerated"]=fr.LastGenerated;
			fields["SendType"]=(short)fr.SendType;
			fields["SendFrom"]=fr.SendFrom.ToString();
			fields["SendTo"]=fr.SendTo.ToString();
			fields["Subject"]=fr.Subject;
			fields["Body"]=fr.Body;
			fields["Options"]=(short)fr.Options;
			fields["StyleSheet"]=fr.Stylesheet;
			fields["Log"]=fr.Log;
			fields["LMDate"]=DateTime.Now;
			fields["LMUser"]=user.Name;
			
			return UpdateRow(fr.Id, fields);
		}

		/// <summary>
		/// Touches only the LastGenerated column, so other unsaved changes on fr stay out of the
		/// table, and the last-modified stamp is not refreshed.
		/// </summary>
		public bool UpdateFolderReportLastGenerated(IFolderReport fr, DateTime date)
		{
			Dictionary<string,object> fields=new Dictionary<string,object>();
			fields["LastGenerated"]=date;
			
			return UpdateRow(fr.Id, fields);
		}

		/// <summary>
		/// Deletes by key alone; only report.Id is read.
		/// </summary>
		public bool DeleteFolderReport(IFolderReport report)
		{
			return DeleteRow(report.Id);
		}

		/// <summary>
		/// Name check over the current installation's reports, ignoring case: "Daily Summary"
		/// matches an existing "daily summary". Each call builds the full list through
		/// FolderReports.
		/// </summary>
		public bool FolderReportExists(string name)
		{
			foreach(FolderReport fr in FolderReports)
			{
				if(string.Compare(fr.Name, name, true)==0)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The same case-insensitive check, except that a match whose Id equals exclude.Id does not
		/// count, so a report can keep its own name when it is saved again.
		/// </summary>
		public bool FolderReportExists(string name, IFolderReport exclude)
		{
			foreach(FolderReport fr in FolderReports)
			{
				if(string.Compare(fr.Name, name, true)==0)
				{
					// A null exclude makes any name match count, which gives the same result as
					// the one-argument overload.
					if(exclude==null || exclude.Id!=fr.Id)
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Returns null when GetByID finds no row for the key; otherwise the converted record.
		/// </summary>
		public IFolderReport GetFolderReportByID(int id)
		{
			Dictionary<string,object> row=GetByID(id);

			if(row!=null)
			{
				return ToObject(row);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Builds a new list on every get, converting each matching row through ToObject, which
		/// also looks up the row's folder; callers that loop should read it once.
		/// </summary>
		public List<IFolderReport> FolderReports
		{
			get
			{
				List<IFolderReport> a=new List<IFolderReport>();

				foreach(Dictionary<string,object> row in Rows)
				{
					// Keeps only the current installation's rows; the (int) unboxing requires the
					// column to come back as an int.
					if( (int)row["InstallationId"]==CurrentInstallation.Id)
					{
						a.Add(ToObject(row));
					}
				}

				return a;
			}
		}

		/// <summary>
		/// Turns one row into a FolderReport. Scalar columns are unboxed with exact casts, so a
		/// column of another type or a DBNull value throws InvalidCastException.
		/// </summary>
		private IFolderReport ToObject(Dictionary<string,object> row)
		{
			// The folder is fetched through a TableAdminFolder built from this table. Enums are
			// rebuilt from their stored shorts, value objects from their stored strings, and the
			// creation and last-modified stamps from the user-name and date column pairs.
			return new FolderReport(CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]), (int)row["FolderReportId"], (string)row["Name"], (string)row["Description"], (string)row["RuleDescription"], (FolderReportTypeEnum)(short)row["Type"], (bool)row["Enable"], (bool)row["AllUsers"], (bool)row["HasUserExclude"], (bool)row["AllFolders"], (FolderReportGenerateIntervalEnum)(short)row["GenerateInterval"], new HourMinute((string)row["GenerateTimeStart"]), new HourMinute((string)row["GenerateTimeEnd"]), (short)row["GenerateRepeat"], new Weekdays((string)row["GenerateDays"]), (DateTime)row["LastGenerated"], (FolderReportSendTypeEnum)(short)row["SendType"],new EmailAddress((string)row["SendFrom"]), new RecipientList((string)row["SendTo"]), (string)row["Subject"], (string)row["Body"], (FolderReportOptionsEnum)(short)row["Options"], (string)row["StyleSheet"], (bool)row["Log"], new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]), new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
		}

		#region IXmlSerializer Members

		/// <summary>
		/// Gives the property lookup in GetRowsXml and the construction of the XML serializer the
		/// concrete record type.
		/// </summary>
		private System.Type XmlSerializationType
		{
			get
			{
				return typeof(FolderReport);
			}
		}

		/// <summary>
		/// Creates the serializer the first time it is read and returns the cached one after that.
		/// </summary>
		private XmlDataRecordSerializer XmlSerializer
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
		/// For each record in the input it writes the stored copy to the output and then deletes
		/// the row by the Id taken from the XML.
		/// </summary>
		public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
		{
			using(XmlChunkWriter w=new XmlChunkWriter(writer))
			{
				w.WriteStartElement("Result");

				// Only the Id of each incoming record is used; its other fields play no part in
				// the deletion.
				foreach(FolderReport orig in DeserializeItems(reader))
				{
					//serialize the folder report before deleting it
					XmlSerializer.Serialize(w, (IXmlDataRecordSerializable)GetFolderReportByID(orig.Id));

					// The write has to come before this call, because once the row is gone
					// GetFolderReportByID has nothing left to read.
					DeleteFolderReport(orig);
				}

				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Passing -1 selects every report of the current installation.
		/// </summary>
		public void GetRowsXml(XmlWriter writer)
		{
			GetRowsXml(writer, -1);
		}

		/// <summary>
		/// Writes each current-installation report whose property named findColumn equals
		/// findValue.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
		{
			// Looks up a public property of FolderReport by name, for example "Name" or "Id". If
			// no such property exists, prop is null and the loop throws on its first record.
			PropertyInfo prop=this.XmlSerializationType.GetProperty(findColumn);

			using(XmlChunkWriter w=new XmlChunkWriter(writer))
			{
				w.WriteStartElement("Result");
				
				foreach(FolderReport obj in this.FolderReports)
				{
					// object.Equals compares the boxed values, so the types must match as well as
					// the values: an int 5 does not equal a short 5, and a string compares with
					// case.
					if(object.Equals(prop.GetValue(obj, null), findValue))
					{
						XmlSerializer.Serialize(w, (IXmlDataRecordSerializable)obj);
					}
				}

				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the current installation's reports inside a Result element; an id of -1 selects
		/// them all, and any other value selects at most the report with that key.
		/// </summary>
		public void GetRowsXml(XmlWriter writer, int id)
		{
			using(XmlChunkWriter w=new XmlChunkWriter(writer))
			{
				w.WriteStartElement("Result");

				foreach(FolderReport fr in this.FolderReports)
				{
					if(id==-1 || fr.Id==id)
					{
						XmlSerializer.Serialize(writer, (IXmlDataRecordSerializable)fr);
					}
				}

				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Adds every incoming record as a new row and writes each stored result. The Id,
		/// installation and Created and LastModified stamps from the XML are not used: the table
		/// assigns a new key, the current installation is stamped, and user and the current time
		/// become both stamps.
		/// </summary>
		public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using(XmlChunkWriter w=new XmlChunkWriter(writer))
			{
				w.WriteStartElement("Result");

				foreach(FolderReport orig in DeserializeItems(reader))
				{
					// The cast works because GetFolderReportByID always builds a FolderReport
					// through ToObject.
					FolderReport edited=(FolderReport)AddFolderReport(
						user, 
						orig.Folder, 
						orig.Name, 
						orig.Description, 
						orig.RuleDescription, 
						orig.Type, 
						orig.Enabled, 
						orig.AllUsers, 
						orig.HasUserExclude, 
						orig.AllFolders, 
						orig.GenerateInterval, 
						orig.GenerateTimeStart, 
						orig.GenerateTimeEnd, 
						orig.GenerateRepeat, 
						orig.GenerateDays, 
						orig.LastGenerated, 
						orig.SendType, 
						orig.SendFrom, 
						orig.SendTo, 
						orig.Subject, 
						orig.Body, 
						orig.Options, 
						orig.Stylesheet, 
						orig.Log);

					XmlSerializer.Serialize(writer, (IXmlDataRecordSerializable)edited);
				}

				w.WriteEndElement();
			}
		}

		/// <summary>
		/// Overwrites each existing row named by an incoming record's Id with that record's fields,
		/// then writes the stored result.
		/// </summary>
		public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
		{
			using(XmlChunkWriter w=new XmlChunkWriter(writer))
			{
				w.WriteStartElement("Result");

				foreach(FolderReport orig in DeserializeItems(reader))
				{
					UpdateFolderReport(user, orig);
					// Re-reading the row gives the output the stamps UpdateFolderReport set, not
					// the values that arrived in the XML.
					XmlSerializer.Serialize(writer, (IXmlDataRecordSerializable)GetFolderReportByID(orig.Id));
				}

				w.WriteEndElement();
			}
		}
        /// <summary>
        /// Collects the records found under the reader's current root element; if the reader is not
        /// on an element, it returns an empty list.
        /// </summary>
        private List<IFolderReport> DeserializeItems(XmlReader reader)
        {
            List<IFolderReport> a = new List<IFolderReport>();

            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader necr = new XmlChunkReader(reader))
                {
                    while (necr.MoveToContent() == XmlNodeType.Element)
                    {
                        // Only child elements whose name equals the table's Name are read as
                        // records; this table is passed along so that installation and folder Ids
                        // can be resolved during deserialization.
                        if (necr.Name == base.Name)
                        {
                            a.Add((IFolderReport)XmlSerializer.Deserialize(necr, this));
                        }
                        else
                        {
                            // Any other child is stepped over one node at a time until the next
                            // element is reached.
                            necr.Read();
                        }
                    }

                    // Consumes the root's end tag, leaving the reader after the whole batch.
                    necr.ReadEndElement();
                }
            }

            return a;
        }

		#endregion

        /// <summary>
        /// Report Ids queued for a forced run. The list is static, so it is shared by every table
        /// instance and every FolderReport in the process, and it is matched by Id alone.
        /// </summary>
        [NonSerialized]
        private static List<int> overrideRunNow = new List<int>();

        #region FolderReport Class

        /// <summary>
        /// One folder report definition as held in memory. The property setters change only this
        /// object; nothing is saved until it goes back through UpdateFolderReport.
        /// </summary>
        public class FolderReport : IFolderReport, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            private IInstallation _installation;
            private int _id;
            private IAdminFolder _folder;
            private string _name;
            private string _description;
            private string _ruleDescription;
            private FolderReportTypeEnum _type;
            private bool _enabled;
            private bool _allUsers;
            private bool _hasUserExclude;
            private bool _allFolders;
            private FolderReportGenerateIntervalEnum _generateInterval;
            private IHourMinute _generateTimeStart;
            private IHourMinute _generateTimeEnd;
            private short _generateRepeat;
            private IWeekdays _generateDays;
            private DateTime _lastGenerated;
            private FolderReportSendTypeEnum _sendType;
            private IEmailAddress _sendFrom;
            private IRecipientList _sendTo;
            private string _subject;
            private string _body;
            private FolderReportOptionsEnum _options;
            private string _stylesheet;
            private bool _log;
            private IUserModification _created;
            private IUserModification _lastModified;

            /// <summary>
            /// State flags for the ITableRecord interface; they start false and change only through
            /// their setters.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Parameterless form used when a record is created before reading it from XML. The Id
            /// is -1 and the folder, installation, times, weekdays and addresses are null until
            /// ReadXml or the setters fill them, so WriteXml throws on the null Installation.
            /// LastGenerated is the calendar's earliest supported date, which puts the last run far
            /// in the past.
            /// </summary>
            public FolderReport() : this(null, null, -1, "", "", "", FolderReportTypeEnum.Admin, false, false, false, false, FolderReportGenerateIntervalEnum.Daily, null, null, 0, null, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, FolderReportSendTypeEnum.Admin, null, null, "", "", FolderReportOptionsEnum.None, "", false, null, null)
            {
            }

            /// <summary>
            /// Stores each argument as given, with no checks or copies.
            /// </summary>
            public FolderReport(IInstallation installation, IAdminFolder folder, int id, string name, string description, string ruleDescription, FolderReportTypeEnum type, bool enabled, bool allUsers, bool hasUserExclude, bool allFolders, FolderReportGenerateIntervalEnum generateInterval, IHourMinute generateTimeStart, IHourMinute generateTimeEnd, short generateRepeat, IWeekdays generateDays, DateTime lastGenerated, FolderReportSendTypeEnum sendType, IEmailAddress sendFrom, IRecipientList sendTo, string subject, string body, FolderReportOptionsEnum options, string stylesheet, bool log, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _name = name;
                _description = description;
                _ruleDescription = ruleDescription;
                _type = type;
                _enabled = enabled;
                _allUsers = allUsers;
                _hasUserExclude = hasUserExclude;
                _allFolders = allFolders;
                _generateInterval = generateInterval;
                _generateTimeStart = generateTimeStart;
                _generateTimeEnd = generateTimeEnd;
                _generateRepeat = generateRepeat;
                _generateDays = generateDays;
                _lastGenerated = lastGenerated;
                _sendType = sendType;
                _sendFrom = sendFrom;
                _sendTo = sendTo;
                _subject = subject;
                _body = body;
                _options = options;
                _stylesheet = stylesheet;
                _log = log;
                _created = created;
                _lastModified = lastModified;
            }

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

            public IAdminFolder Folder
            {
                get
                {
                    return _folder;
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

            public string Description
            {
                get
                {
                    return _description;
                }
                set
                {
                    _description = value;
                }
            }

            public string RuleDescription
            {
                get
                {
                    return _ruleDescription;
                }
                set
                {
                    _ruleDescription = value;
                }
            }

            public FolderReportTypeEnum Type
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

            public bool Enabled
            {
                get
                {
                    return _enabled;
                }
                set
                {
                    _enabled = value;
                }
            }

            public bool AllUsers
            {
                get
                {
                    return _allUsers;
                }
                set
                {
                    _allUsers = value;
                }
            }

            public bool HasUserExclude
            {
                get
                {
                    return _hasUserExclude;
                }
                set
                {
                    _hasUserExclude = value;
                }
            }

            public bool AllFolders
            {
                get
                {
                    return _allFolders;
                }
                set
                {
                    _allFolders = value;
                }
            }

            public FolderReportGenerateIntervalEnum GenerateInterval
            {
                get
                {
                    return _generateInterval;
                }
                set
                {
                    _generateInterval = value;
                }
            }

            public IHourMinute GenerateTimeStart
            {
                get
                {
                    return _generateTimeStart;
                }
                set
                {
                    _generateTimeStart = value;
                }
            }

            public IHourMinute GenerateTimeEnd
            {
                get
                {
                    return _generateTimeEnd;
                }
                set
                {
                    _generateTimeEnd = value;
                }
            }

            public short GenerateRepeat
            {
                get
                {
                    return _generateRepeat;
                }
                set
                {
                    _generateRepeat = value;
                }
            }

            public IWeekdays GenerateDays
            {
                get
                {
                    return _generateDays;
                }
                set
                {
                    _generateDays = value;
                }
            }

            public DateTime LastGenerated
            {
                get
                {
                    return _lastGenerated;
                }
                set
                {
                    _lastGenerated = value;
                }
            }

            public FolderReportSendTypeEnum SendType
            {
                get
                {
                    return _sendType;
                }
                set
                {
                    _sendType = value;
                }
            }

            public IEmailAddress SendFrom
            {
                get
                {
                    return _sendFrom;
                }
                set
                {
                    _sendFrom = value;
                }
            }

            public IRecipientList SendTo
            {
                get
                {
                    return _sendTo;
                }
                set
                {
                    _sendTo = value;
                }
            }

            public string Subject
            {
                get
                {
                    return _subject;
                }
                set
                {
                    _subject = value;
                }
            }

            public string Body
            {
                get
                {
                    return _body;
                }
                set
                {
                    _body = value;
                }
            }

            public FolderReportOptionsEnum Options
            {
                get
                {
                    return _options;
                }
                set
                {
                    _options = value;
                }
            }

            public string Stylesheet
            {
                get
                {
                    return _stylesheet;
                }
                set
                {
                    _stylesheet = value;
                }
            }

            /// <summary>
            /// Log has no setter, so after construction it changes only through ReadXml.
            /// </summary>
            public bool Log
            {
                get
                {
                    return _log;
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

            /// <summary>
            /// Decides whether the report is due right now. Reading this property has a side
            /// effect: a queued forced run is consumed by the read that reports it.
            /// </summary>
            public bool RunNow
            {
                get
                {
                    // A queued Id wins before any other test, so a forced run happens even when
                    // the report is disabled or today is not one of its days, and only once per
                    // queuing.
                    if (overrideRunNow.Contains(this._id))
                    {
                        overrideRunNow.Remove(this._id);
                        return true;
                    }
                    if (!_enabled)
                    {
                        return false;
                    }
                    DateTime now = DateTime.Now;
                    // GenerateDays must allow today's weekday; this test comes before the interval
                    // switch, so no interval can run on an excluded day.
                    if (!_generateDays.Day(now.DayOfWeek))
                    {
                        return false;
                    }
                    DateTime cur = DateTime.Now;
                    DateTime start = _generateTimeStart.ToDateTime();
                    DateTime end = _generateTimeEnd.ToDateTime();
                    // When the end is not after the start, for example 22:00 to 02:00, the end
                    // moves one day forward so that the window spans midnight.
                    if (start >= end)
                    {
                        end = end.AddDays(1d);
                    }
                    // An interval value without a case here falls through to return false, so a
                    // report with that interval runs only through a forced run.
                    switch (_generateInterval)
                    {
                        case FolderReportGenerateIntervalEnum.Hourly:
                            // Hourly is due once GenerateRepeat hours have passed since the last
                            // run and the current time is inside the start/end window. For
                            // example, with repeat 2 and last run at 08:00, the report is due from
                            // just after 10:00 if that time is in the window. A repeat of 0 leaves
                            // only the window test, so the report is due on every check inside it.
                            // After midnight in a window that crosses midnight, the window began
                            // the day before, so both ends are taken one day earlier.
                            if (end.AddDays(-1d) > cur)
                            {
                                start = start.AddDays(-1d);
                                end = end.AddDays(-1d);
                            }
                            if (_lastGenerated.AddHours((double)_generateRepeat) < cur && start < cur && end > cur)
                            {
                                return true;
                            }
                            break;
                        case FolderReportGenerateIntervalEnum.Daily:
                            // Daily is due once GenerateRepeat days have passed since the last run
                            // and the start time has passed; the end time is not checked. For
                            // example, with repeat 1, a last run at 06:00 and a start of 06:00,
                            // the report is due shortly after 06:00 the next day.
                            if (_lastGenerated.AddDays((double)_generateRepeat) < cur && start < cur)
                            {
                                return true;
                            }
                            break;
                        case FolderReportGenerateIntervalEnum.Weekly:
                            // Weekly uses the same rule with GenerateRepeat weeks, so a repeat of
                            // 2 needs 14 days since the last run. With a repeat of 0, every check
                            // after the start time is due.
                            if (_lastGenerated.AddDays((double)(_generateRepeat * 7)) < cur && start < cur)
                            {
                                return true;
                            }
                            break;
                    }
                    return false;
                }
                // The assigned value is not read: any assignment queues this Id, and a duplicate
                // Id is not added twice.
                set
                {
                    if (!overrideRunNow.Contains(this._id))
                    {
                        overrideRunNow.Add(this._id);
                    }
                }
            }

            #region IXmlSerializable Members

            /// <summary>
            /// No schema is supplied, which IXmlSerializable permits.
            /// </summary>
            public System.Xml.Schema.XmlSchema GetSchema()
            {
                return null;
            }

            /// <summary>
            /// Without a table, the installation and folder Ids in the XML are read but not
            /// resolved, so those two members keep their current values.
            /// </summary>
            public void ReadXml(System.Xml.XmlReader reader)
            {
                ReadXml(reader, null);
            }

            /// <summary>
            /// Reads child elements by name, in any order, into the fields. Unknown elements are
            /// skipped, and elements that are absent leave their fields as they were.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader necr = new XmlChunkReader(reader))
                    {
                        while (necr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (necr.Name)
                            {
                                // The nested TableInstallation is opened on the given table's
                                // Computer and Pipe just for this lookup and disposed right after.
                                case "InstallationId":
                                    if (table != null)
                                    {
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            this._installation = ti.GetInstallationByID(XmlConvert.ToInt32(necr.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        necr.ReadElementContentAsString();
                                    }
                                    break;
                                // The folder lookup uses a TableAdminFolder built from the given
                                // table and disposed after the call.
                                case "FolderId":
                                    if (table != null)
                                    {
                                        using (TableAdminFolder taf = new TableAdminFolder(table))
                                        {
                                            this._folder = taf.GetAdminFolderByID(XmlConvert.ToInt32(necr.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        necr.ReadElementContentAsString();
                                    }
                                    break;
                                case "Id":
                                    this._id = XmlConvert.ToInt32(necr.ReadElementContentAsString());
                                    break;
                                // Enum names are parsed as WriteXml writes them, through ToString.
                                // An unknown name or a bare number outside the defined values
                                // behaves as Enum.Parse does.
                                case "Type":
                                    this._type = (FolderReportTypeEnum)Enum.Parse(typeof(FolderReportTypeEnum), necr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    this._name = necr.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    this._description = necr.ReadElementContentAsString();
                                    break;
                                case "RuleDescription":
                                    this._ruleDescription = necr.ReadElementContentAsString();
                                    break;
                                case "Enabled":
                                    this._enabled = XmlConvert.ToBoolean(necr.ReadElementContentAsString());
                                    break;
                                case "AllUsers":
                                    this._allUsers = XmlConvert.ToBoolean(necr.ReadElementContentAsString());
                                    break;
                                case "HasUserExclude":
                                    this._hasUserExclude = XmlConvert.ToBoolean(necr.ReadElementContentAsString());
                                    break;
                                case "AllFolders":
                                    this._allFolders = XmlConvert.ToBoolean(necr.ReadElementContentAsString());
                                    break;
                                case "GenerateInterval":
                                    this._generateInterval = (FolderReportGenerateIntervalEnum)Enum.Parse(typeof(FolderReportGenerateIntervalEnum), necr.ReadElementContentAsString());
                                    break;
                                // The wrapper element holds one HourMinute element, read by a
                                // standard XmlSerializer. If no HourMinute child is found, the
                                // field is left unchanged and ReadEndElement closes the wrapper.
                                case "GenerateStartTime":
                                    if (necr.ReadToDescendant("HourMinute"))
                                    {
                                        this._generateTimeStart = (IHourMinute)(new XmlSerializer(typeof(HourMinute)).Deserialize(necr));
                                    }
                                    necr.ReadEndElement();
                                    break;
                                case "GenerateEndTime":
                                    if (necr.ReadToDescendant("HourMinute"))
                                    {
                                        this._generateTimeEnd = (IHourMinute)(new XmlSerializer(typeof(HourMinute)).Deserialize(necr));
                                    }
                                    necr.ReadEndElement();
                                    break;
                                case "GenerateRepeat":
                                    this._generateRepeat = XmlConvert.ToInt16(necr.ReadElementContentAsString());
                                    break;
                                case "GenerateDays":
                                    if (necr.ReadToDescendant("Weekdays"))
                                    {
                                        this._generateDays = (IWeekdays)(new XmlSerializer(typeof(Weekdays)).Deserialize(necr));
                                    }
                                    necr.ReadEndElement();
                                    break;
                                // Both this read and WriteXml use local-time mode, so the value
                                // keeps its local clock time between the writer and the reader.
                                case "LastGenerated":
                                    this._lastGenerated = XmlConvert.ToDateTime(necr.ReadElementContentAsString(), XmlDateTimeSerializationMode.Local);
                                    break;
                                case "SendType":
                                    this._sendType = (FolderReportSendTypeEnum)Enum.Parse(typeof(FolderReportSendTypeEnum), necr.ReadElementContentAsString());
                                    break;
                                case "SendFrom":
                                    this._sendFrom = new EmailAddress(necr.ReadElementContentAsString());
                                    break;
                                case "SendTo":
                                    this._sendTo = new RecipientList(necr.ReadElementContentAsString());
                                    break;
                                case "Subject":
                                    this._subject = necr.ReadElementContentAsString();
                                    break;
                                case "Body":
                                    this._body = necr.ReadElementContentAsString();
                                    break;
                                case "Options":
                                    this._options = (FolderReportOptionsEnum)Enum.Parse(typeof(FolderReportOptionsEnum), necr.ReadElementContentAsString());
                                    break;
                                case "Stylesheet":
                                    this._stylesheet = necr.ReadElementContentAsString();
                                    break;
                                case "Log":
                                    this._log = XmlConvert.ToBoolean(necr.ReadElementContentAsString());
                                    break;
                                case "Created":
                                    if (necr.ReadToDescendant("UserModification"))
                                    {
                                        this._created = (IUserModification)(new XmlSerializer(typeof(UserModification)).Deserialize(necr));
                                    }
                                    necr.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (necr.ReadToDescendant("UserModification"))
                                    {
                                        this._lastModified = (IUserModification)(new XmlSerializer(typeof(UserModification)).Deserialize(necr));
                                    }
                                    necr.ReadEndElement();
                                    break;
                                // Read advances one node, so unknown elements and their content
                                // are passed over one node at a time.
                                default:
                                    necr.Read();
                                    break;
                            }
                        }

                        // Consumes the record's own end tag once no child elements remain.
                        necr.ReadEndElement();
                    }
                }
            }

            /// <summary>
            /// Writes the fields as child elements inside the element the caller has opened. The
            /// names must match the cases in ReadXml, and some differ from the table columns:
            /// "Enabled" against "Enable" and "GenerateStartTime" against "GenerateTimeStart", so
            /// the XML side and the table side must be kept in step separately.
            /// </summary>
            public void WriteXml(System.Xml.XmlWriter writer)
            {
                using (XmlChunkWriter necw = new XmlChunkWriter(writer))
                {
                    // Installation and Folder are read for their Ids, so both must be set before
                    // writing.
                    necw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    necw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
                    necw.WriteElementString("Id", XmlConvert.ToString(Id));
                    // Enums are written by name, which is the form ReadXml parses back with
                    // Enum.Parse.
                    necw.WriteElementString("Type", Type.ToString());
                    necw.WriteElementString("Name", Name);
                    necw.WriteElementString("Description", Description);
                    necw.WriteElementString("RuleDescription", RuleDescription);
                    necw.WriteElementString("Enabled", XmlConvert.ToString(Enabled));
                    necw.WriteElementString("AllUsers", XmlConvert.ToString(AllUsers));
                    necw.WriteElementString("HasUserExclude", XmlConvert.ToString(HasUserExclude));
                    necw.WriteElementString("AllFolders", XmlConvert.ToString(AllFolders));
                    necw.WriteElementString("GenerateInterval", GenerateInterval.ToString());
                    // The nested value objects go out through standard XmlSerializers inside named
                    // wrapper elements, the form ReadXml expects when it looks for a descendant
                    // named after the type.
                    necw.WriteStartElement("GenerateStartTime");
                    (new XmlSerializer(typeof(HourMinute))).Serialize(necw, GenerateTimeStart);
                    necw.WriteEndElement();
                    necw.WriteStartElement("GenerateEndTime");
                    (new XmlSerializer(typeof(HourMinute))).Serialize(necw, GenerateTimeEnd);
                    necw.WriteEndElement();
                    necw.WriteElementString("GenerateRepeat", XmlConvert.ToString(GenerateRepeat));
                    necw.WriteStartElement("GenerateDays");
                    (new XmlSerializer(typeof(Weekdays))).Serialize(necw, GenerateDays);
                    necw.WriteEndElement();
                    necw.WriteElementString("LastGenerated", XmlConvert.ToString(LastGenerated, XmlDateTimeSerializationMode.Local));
                    necw.WriteElementString("SendType", SendType.ToString());
                    // Addresses are written as their ToString text, which ReadXml passes back to
                    // the EmailAddress and RecipientList string constructors.
                    necw.WriteElementString("SendFrom", SendFrom.ToString());
                    necw.WriteElementString("SendTo", SendTo.ToString());
                    necw.WriteElementString("Subject", Subject);
                    necw.WriteElementString("Body", Body);
                    necw.WriteElementString("Options", Options.ToString());
                    necw.WriteElementString("Stylesheet", Stylesheet);
                    necw.WriteElementString("Log", XmlConvert.ToString(Log));
                    necw.WriteStartElement("Created");
                    (new XmlSerializer(typeof(UserModification))).Serialize(necw, Created);
                    necw.WriteEndElement();
                    necw.WriteStartElement("LastModified");
                    (new XmlSerializer(typeof(UserModification))).Serialize(necw, LastModified);
                    necw.WriteEndElement();
                }
            }

            #endregion
        }

        #endregion
	}
}
