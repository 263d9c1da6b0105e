/*
 * Stores report definitions as rows of one table and turns each row into a SqlReport object,
 * limited to the current installation. Inserts and updates build a dictionary of column values;
 * the schedule, display and filter settings go into byte columns through BinarySerialize, and
 * ToObject reverses this on read. SqlReport holds one report, decides through RunNow whether its
 * schedule is due, and reads and writes itself as XML, as do the nested settings classes for their
 * parts. The XML methods at the end parse a wrapper of records, pass each one through the add,
 * update or delete methods, and write the results inside a Result element. A static list of queued
 * report ids is shared by every instance, so a one-off run queued on one object is seen by any
 * other object with the same id.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using System.Reflection;
    using QuariTo.Common;
	using QuariTo.Data;
	using QuariTo.Data.Common;

	/// <summary>
	/// Gives typed access to the report rows: it builds column dictionaries for BaseTable's AddRow
	/// and UpdateRow, rebuilds objects from the rows, and exports or imports them through
	/// IXmlDataTableSerializable.
	/// </summary>
	[Serializable()]
    public class TableSqlReport : BaseTable, IXmlDataTableSerializable
	{
        #region CONSTANTS

        /// <summary>
        /// Passed to every BaseTable constructor below and quoted in the error raised when an
        /// insert fails.
        /// </summary>
        private const string constTableName = "Report";

        #endregion

        #region FIELDS

        /// <summary>
        /// Built on the first read of the XmlSerializer property and then kept for this instance;
        /// it works on SqlReport, the type named by XmlSerializationType.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer;
        /// <summary>
        /// Shared by all tables and reports in the process and keyed only by report id. An id set
        /// through RunNow stays queued until RunNow is next read for a report with that id. The
        /// list is not synchronised.
        /// </summary>
        [NonSerializedAttribute()]
        private static List<int> overrideRunNow = new List<int>();
        
        #endregion

        #region CONSTRUCTORS
        
        /// <summary>
        /// All three constructors only pass their arguments on to BaseTable together with the fixed
        /// table name; none sets any state of its own.
        /// </summary>
        public TableSqlReport(IInstallation installation, string pipe) :
			base(installation, pipe, constTableName)
		{
		}

		public TableSqlReport(BaseTable bt) :
			base(bt, constTableName)
		{
		}

		public TableSqlReport(IInstallation installation, IDataSessionManager dsm) :
			base(installation, dsm, constTableName)
		{
		}

        #endregion

        #region PUBLIC METHODS
        
        #region Management
        
        /// <summary>
        /// Casts the admin user to the common user type and delegates; only the user's Name is
        /// used, for the creation and last-modified stamps.
        /// </summary>
        public ISqlReport AddSqlReport(IAdminUser user, IAdminFolder folder, string name,
            string description, SqlReportTypeEnum type, LicenseApplicationTypeEnum licenseType, 
            SqlReportAutoGenerateIntervalEnum autoGenerateInterval, ISqlReportAutoGenerate autoGenerate, 
            string filename, ISqlReportDisplay display, ISqlReportFilter filter)
        {
            return AddSqlReport((QuariTo.Common.IUser)user, folder, name, description,
                 type, licenseType, autoGenerateInterval, autoGenerate, filename, display, filter);
        }
        /// <summary>
        /// Inserts one report row and returns it as read back from storage, so the returned object
        /// carries the new id and the values exactly as stored. Folder and user are read directly,
        /// so both must be non-null.
        /// </summary>
        public ISqlReport AddSqlReport(QuariTo.Common.IUser user, 
            IAdminFolder folder, string name, string description, 
            SqlReportTypeEnum type, LicenseApplicationTypeEnum licenseType,
            SqlReportAutoGenerateIntervalEnum autoGenerateInterval, ISqlReportAutoGenerate autoGenerate, 
            string filename, ISqlReportDisplay display, ISqlReportFilter filter)
        {
            // Keys are column names, and ToObject reads the same names, so a key renamed here must
            // be renamed there too.
            Dictionary<string, object> row = new Dictionary<string, object>();

            // this table is one of the exceptions that uses installation ID instead of database ID
            // because it dosnt exist in the mastertable
            row["InstallationId"] = CurrentInstallation.Id;
            row["FolderId"] = folder.Id;
            row["Name"] = name;
            row["Description"] = description;
            // Enum values are stored as short and ToObject unboxes them with (short), so the
            // stored object must come back as a short, not an int, or that cast throws
            // InvalidCastException.
            row["Type"] = (short)type;
            row["LicenseType"] = (short)licenseType;
            row["AutoGenerateInterval"] = (short)autoGenerateInterval;
            // A null schedule or filter leaves its column unset. ToObject reads a null column back
            // as a null object, and CanFilter then returns false.
            if (autoGenerate != null)
            {
                // The schedule object is stored as the byte buffer from BinarySerialize.ToBuffer
                // and rebuilt by BinarySerialize.ToObject in ToObject.
                row["AutoGenerateSettings"] = BinarySerialize.ToBuffer(autoGenerate);
            }
            row["Filename"] = filename;
            // Display is serialized without a null check. ToObject always casts this column back,
            // so every row needs display settings.
            row["DisplaySettings"] = BinarySerialize.ToBuffer(display);
            if (filter != null)
            {
                row["FilterSettings"] = BinarySerialize.ToBuffer(filter);
            }
            // DateTime.Now is local time and is read twice, so CDate and LMDate on a new row can
            // differ by a few ticks.
            row["CDate"] = DateTime.Now;
            // The same user name goes into both stamps, so a new report shows its creator as its
            // last modifier too.
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            // AddRow returns null when no row is created. That is turned into an exception here,
            // so callers never get a null report back from a failed insert.
            int? id = AddRow(row);

            // error handling
            if (!id.HasValue)
            {
                // With the constant above, the message reads: Failed to create record in table
                // 'Report'.
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
            }

            // return new report
            return GetSqlReportByID(id.Value);
        }

        /// <summary>
        /// Admin-user overload: casts and delegates, as the matching AddSqlReport overload does.
        /// </summary>
        public bool UpdateSqlReport(IAdminUser user, ISqlReport report)
        {
            return UpdateSqlReport((QuariTo.Common.IUser)user, report);
        }
        /// <summary>
		/// This method updates the advanced settings
		/// </summary>
        public bool UpdateSqlReport(QuariTo.Common.IUser user, ISqlReport report)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            // Only the schedule settings and the last-modified stamp are written. Name, folder,
            // display and filter changes on the report are not saved by this method. A null
            // schedule clears the column.
            row["AutoGenerateSettings"] = report.AutoGenerate != null ? BinarySerialize.ToBuffer(report.AutoGenerate) : null;
            
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            // The row is chosen by report.Id alone. A report built by the parameterless
            // constructor keeps id -1 unless an Id element was read into it. UpdateRow's bool is
            // passed back unchanged.
            return base.UpdateRow(report.Id, row);
        }
        /// <summary>
        /// Records a generation run. Example: called with today's date at 09:00, RunNow then
        /// returns false for the rest of the day, because it compares LastGenerated.Date with
        /// today, unless a one-off run is queued for this id.
        /// </summary>
        public bool UpdateSqlReportLastGenerated(ISqlReport r, DateTime date)
        {
            // Reports without a schedule are left unchanged and return false. The date is also set
            // on the caller's object before the row is written, so the object keeps it even if the
            // update fails.
            if (r.AutoGenerate != null)
            {
                r.AutoGenerate.LastGenerated = date;
                // update report
                Dictionary<string, object> row = new Dictionary<string, object>();
                // The whole schedule object is written again, not only the date, so any other
                // change made to r.AutoGenerate since it was loaded is saved as well.
                row["AutoGenerateSettings"] = BinarySerialize.ToBuffer(r.AutoGenerate);
                // LMDate and LMUser are not touched, so recording a generation run does not count
                // as a user edit.
                return base.UpdateRow(r.Id, row);
            }
            return false;
        }
        
        public bool DeleteSqlReport(ISqlReport report)
        {
            // Deletes by id only; the bool from DeleteRow is returned unchanged.
            return DeleteRow(report.Id);
        }

		/// <summary>
		/// Looks up one row by id and converts it with ToObject, or returns null when GetByID finds
		/// no row. Unlike SqlReports, this method does not itself compare the row's InstallationId
		/// with the current installation.
		/// </summary>
		public ISqlReport GetSqlReportByID(int id)
        {
            Dictionary<string, object> row = base.GetByID(id);
			if (row == null)
            {
				return null;
            }

			return ToObject(row);
        }

        /// <summary>
        /// Linear search through SqlReports, which builds a fresh object for every report of the
        /// current installation on each call, deserializing its settings too. Example: a stored
        /// name Reports\Daily.rpt is reduced to Daily.rpt and matches a request for daily.rpt.
        /// </summary>
        public ISqlReport GetSqlReportByFileName(string fileName)
        {
            // The match ignores case and any directory in the stored name. The first report in the
            // current installation with a matching file name wins.
            foreach (ISqlReport r in SqlReports)
            {
                // Only a backslash triggers the directory strip; a stored name with forward
                // slashes alone is compared whole, so a/b.rpt only matches a request for a/b.rpt.
                string n = r.Filename.Contains(@"\") ?
                    Path.GetFileName(r.Filename) :
                    r.Filename;
                // The three-argument String.Compare ignores case under the current culture; 0
                // means the names are equal.
                if (String.Compare(fileName, n, true) == 0)
                {
                    return r;
                }
            }
            // No match, or no reports in the current installation, gives null.
            return null;
        }
        
        #endregion
        
		/// <summary>
		/// Returns a new list on every read; an installation with no reports gives an empty list,
		/// never null.
		/// </summary>
		public List<ISqlReport> SqlReports
		{
			get
			{
                List<ISqlReport> myList = new List<ISqlReport>();

				// Rows comes from BaseTable; unboxing InstallationId with (int) needs that column
				// to hold a boxed int.
				foreach (Dictionary<string, object> row in Rows)
				{
                    // Rows holds every installation's reports, and only the current installation's
                    // are turned into objects. Each call builds new objects, so changes to one
                    // list are not seen in another.
                    if ((int)row["InstallationId"] == base.CurrentInstallation.Id)
					{
					    myList.Add(ToObject(row));
                    }
				}

				return myList;
			}
		}
		
        /// <summary>
        /// Rebuilds a report from one row. Only AutoGenerateSettings and FilterSettings are tested
        /// for null; every other column is cast directly, so each must hold a value of exactly the
        /// cast type. A new TableAdminFolder on this table is created on each call to look up the
        /// folder, and creator and last modifier are rebuilt from their stored names only.
        /// </summary>
        private ISqlReport ToObject(Dictionary<string, object> row)
        {
			return new SqlReport(
                base.CurrentInstallation,
                new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]),
				(int)row["ReportId"],
				(string)row["Name"],
                (string)row["Description"],
                (SqlReportTypeEnum)(((short)row["Type"])),
                (LicenseApplicationTypeEnum)((short)row["LicenseType"]),
                (SqlReportAutoGenerateIntervalEnum)((short)row["AutoGenerateInterval"]),
                row["AutoGenerateSettings"]!=null?(ISqlReportAutoGenerate)BinarySerialize.ToObject((byte[])row["AutoGenerateSettings"]):null,
                (string)row["Filename"],
                (ISqlReportDisplay)BinarySerialize.ToObject((byte[])row["DisplaySettings"]),
                (row["FilterSettings"]!=null) ? (ISqlReportFilter)BinarySerialize.ToObject((byte[])row["FilterSettings"]) : null,
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }

        #endregion

        #region PUBLIC CLASS - BASE DATA OBJECT

        /// <summary>
        /// One report in memory. Id, Type, LicenseType, Filename, Display and Filter have no
        /// setters and change only through the constructor or ReadXml; Folder, Name, Description,
        /// AutoGenerateInterval and AutoGenerate can be set, but UpdateSqlReport writes only
        /// AutoGenerate back to the table.
        /// </summary>
        public class SqlReport : ISqlReport, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
		{
            #region FIELDS

            /// <summary>
            /// Null for a report built by the parameterless constructor, and it stays null after
            /// ReadXml without a table.
            /// </summary>
            private IInstallation _installation;
            /// <summary>
            /// Id of the stored row; RunNow also uses it as the key into the shared override list.
            /// </summary>
            private int _id;
            private IAdminFolder _folder;
            private string _name;
            private string _description;
			private SqlReportTypeEnum _type;
			private LicenseApplicationTypeEnum _licenseType;
            /// <summary>
            /// Stored and exported, but RunNow does not read it; the schedule's own Type decides
            /// the day test.
            /// </summary>
            private SqlReportAutoGenerateIntervalEnum _autoGenerateInterval;
            /// <summary>
            /// Null means the report has no schedule: RunNow then always returns false, and
            /// UpdateSqlReportLastGenerated returns false without writing.
            /// </summary>
            private ISqlReportAutoGenerate _autoGenerate;
			private string _filename;
			private ISqlReportDisplay _display;
			/// <summary>
			/// Null when the report was saved without filter settings; CanFilter reports exactly
			/// this.
			/// </summary>
			private ISqlReportFilter _filter;
            private IUserModification _created;
            private IUserModification _lastModified;

            // tracking variables
            private bool _newRecord;
            /// <summary>
            /// The three tracking flags are only stored and returned by their properties; nothing
            /// in this class reads them.
            /// </summary>
            private bool _changedRecord;
            private bool _deleteRecord;

            #endregion

            #region CONSTRUCTORS

            /// <summary>
            /// The parameterless constructor is used by XML deserialization. It starts with id -1
            /// and no installation, folder or user stamps until ReadXml fills them in.
            /// </summary>
            public SqlReport() :
                this(null, null, -1, "", "", SqlReportTypeEnum.Normal, LicenseApplicationTypeEnum.UNK, SqlReportAutoGenerateIntervalEnum.NotAvailable,
                    null, "", null, null, null, null)
            { }
            /// <summary>
            /// Stores every argument as given, without checks, so the settings objects stay shared
            /// with the caller.
            /// </summary>
            public SqlReport(IInstallation installation,IAdminFolder folder, int id, string name, string description,
                SqlReportTypeEnum type, LicenseApplicationTypeEnum licenseType, SqlReportAutoGenerateIntervalEnum autoGenerateInterval,
                ISqlReportAutoGenerate autoGenerate,
                string filename, ISqlReportDisplay display, ISqlReportFilter filter,
                IUserModification created, IUserModification lastModified)
			{
                _installation = installation;
				_folder = folder;
                _id = id;
				_name = name;
                _description = description;
                _type = type;
                _licenseType = licenseType;
                _autoGenerateInterval = autoGenerateInterval;
                _autoGenerate = autoGenerate;
				_filename = filename;
				_display = display;
				_filter = filter;
                _created = created;
                _lastModified = lastModified;
            }

            #endregion

            #region PUBLIC PROPERTIES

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
            /// <summary>
            /// Changing Folder affects only this object; UpdateSqlReport does not save it.
            /// </summary>
            public IAdminFolder Folder
            {
                get
                {
                    return _folder;
                }
                set
                {
                    _folder = value;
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
            public SqlReportTypeEnum Type
            {
                get
                {
                    return _type;
                }
            }
            public LicenseApplicationTypeEnum LicenseType
            {
                get
                {
                    return _licenseType;
                }
            }
            public SqlReportAutoGenerateIntervalEnum AutoGenerateInterval
            {
                get
                {
                    return _autoGenerateInterval;
                }
                set
                {
                    _autoGenerateInterval = value;
                }
            }
            public ISqlReportAutoGenerate AutoGenerate
            {
                get
                {
                    return _autoGenerate;
                }
                set
                {
                    _autoGenerate = value;
                }
            }
            public string Filename
            {
                get
                {
                    return _filename;
                }
            }
            public ISqlReportDisplay Display
            {
                get
                {
                    return _display;
                }
            }
            /// <summary>
            /// True exactly when filter settings are present; ToObject leaves the filter null when
            /// the FilterSettings column is null.
            /// </summary>
            public bool CanFilter
            {
                get
                {
                    return _filter != null;
                }
            }
            public ISqlReportFilter Filter
            {
                get
                {
                    return _filter;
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

            #region PUBLIC METHODS

            /// <summary>
            /// Checks if the report type can be used with this app type
            /// </summary>
            public bool IsLicenseValid(LicenseApplicationTypeEnum app)
            {
                // PPE reports are listed as valid under PDS, PPS and PTS too. Under PPE every
                // report type is valid. Any other edition accepts only its own type.
                switch (app)
                {
                    // PPE cover all reports
                    case LicenseApplicationTypeEnum.PPE:
                        return true;
                    // PDS cover PPS or PTS
                    case LicenseApplicationTypeEnum.PDS:
                    case LicenseApplicationTypeEnum.PPS:
                    case LicenseApplicationTypeEnum.PTS:
                        // Example: app PTS with a report of LicenseType PPS gives true, while a
                        // report of LicenseType UNK gives false under PDS, PPS or PTS.
                        return (LicenseType == LicenseApplicationTypeEnum.PDS || LicenseType == LicenseApplicationTypeEnum.PPS ||
                            LicenseType == LicenseApplicationTypeEnum.PTS || LicenseType == LicenseApplicationTypeEnum.PPE);
                    default:
                        // Editions not listed above accept only an exact match; for example app
                        // UNK accepts only a report whose LicenseType is UNK.
                        return _licenseType == app;
                }
            }

            /// <summary>
            /// Checks if the report is due to be run now
            /// </summary>
            public bool RunNow
            {
                // Reading this property has a side effect: a queued override is removed on the
                // first read that reaches it, so a second read right after can return false. The
                // checks run in order: no schedule, queued override, already generated today,
                // before the start time, then the day test for the schedule type.
                get
                {
                    // if there is no autogenerate settings then it can not be run
                    if (_autoGenerate == null)
                    {
                        return false;
                    }

                    // is there an override instruction
                    if (overrideRunNow.Contains(_id))
                    {
                        // The id is dequeued here, so one queued request gives one true result;
                        // because this check comes before the date test, the report runs even if
                        // it was already generated today.
                        overrideRunNow.Remove(_id);
                        return true;
                    }

                    // have we already generated it today
                    DateTime lastGenerated = _autoGenerate.LastGenerated;
                    // Only the calendar date is compared, so a report generated earlier today is
                    // not generated again until the day changes.
                    if (lastGenerated.Date == DateTime.Now.Date)
                    {
                        // Example: LastGenerated at 09:00 today and now at 17:00 gives false. A
                        // schedule from the parameterless constructor starts at the calendar's
                        // earliest supported date, which is never today.
                        return false;
                    }

                    // is the current (local) time higher than the start time
                    if (_autoGenerate.Start.ToDateTime() > DateTime.Now)
                    {
                        // Example: if Start converts to 08:00 today and now is 07:30, the result
                        // is false. End is not read anywhere in this getter.
                        return false;
                    }

					// The same schedule fields are read differently by type. Daily uses the Days
					// flags, Weekly uses Weekday, and Monthly needs both a Months flag and a day
					// match. Any other type falls through to false.
					switch (_autoGenerate.Type)
                    {
                        case SqlReportAutoGenerateTypeEnum.Daily:

                            // if this day is valid then return true
                            if (_autoGenerate.Days.Day(DateTime.Now.DayOfWeek))
                            {
                                // Example: with the Days flag for Tuesday set, the report is due
                                // on any Tuesday once the start time has passed and it has not yet
                                // run that day.
                                return true;
                            }
                            break;
                        case SqlReportAutoGenerateTypeEnum.Weekly:
                            // if its the correct Weekday then return true
                            if (_autoGenerate.Weekday == DateTime.Now.DayOfWeek)
                            {
                                // Weekly compares one DayOfWeek; the Days flags are ignored for
                                // this type.
                                return true;
                            }
                            break;
                        // Months.Month receives DateTime.Now.Month, which runs from 1 to 12.
                        case SqlReportAutoGenerateTypeEnum.Monthly:
                            // if its the correct Month being reported on
                            if (_autoGenerate.Months.Month(DateTime.Now.Month))
                            {
                                // if its a day number
                                switch (_autoGenerate.MonthType)
                                {
                                    // DayNumber matches the calendar day. For example, MonthDay 15
                                    // runs on the 15th of each selected month. A MonthDay that a
                                    // month does not have, such as 31 in April, never matches in
                                    // that month.
                                    case SqlReportAutoGenerateMonthTypeEnum.DayNumber:
                                        if (_autoGenerate.MonthDay == DateTime.Now.Day)
                                        {
                                            return true;
                                        }
                                        break;
                                    // DayOfMonth matches a weekday in a given week of the month.
                                    // For example, MonthWeek First with MonthWeekDay Monday runs
                                    // on the first Monday, as counted by
                                    // DateTimeUtils.GetWeekMonth.
                                    case SqlReportAutoGenerateMonthTypeEnum.DayOfMonth:
                                        if (DateTime.Now.DayOfWeek == _autoGenerate.MonthWeekDay &&
                                            _autoGenerate.MonthWeek == DateTimeUtils.GetWeekMonth(DateTime.Now))
                                        {
                                            return true;
                                        }
                                        break;
                                }
                            }
                            // A month that is not selected, or a MonthType other than the two
                            // cases above, ends here and falls through to false.
                            break;
                    }

                    // if we get past all the tests then return false
                    return false;
                }
                // The queue is checked only after the null-schedule test in the getter, so an id
                // queued for a report without a schedule stays in the list until an object with
                // that id and a schedule reads RunNow.
                set
                {
                    // Setting RunNow to either true or false queues a one-off run for this report
                    // id. The id is added only once, however many times the setter is called.
                    if (!overrideRunNow.Contains(_id))
                    {
                        overrideRunNow.Add(_id);
                    }
                }
            }
            

            #endregion
            
            #region IXmlSerializable Members

            /// <summary>
            /// Returns null, as IXmlSerializable implementations conventionally do.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }
            /// <summary>
            /// This is the IXmlSerializable entry point, and it passes no table.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                ReadXml(reader, null);
            }
            /// <summary>
            /// Without a table, the installation and folder elements are read past and left null.
            /// Their content must still be consumed to keep the reader in step.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                // If the reader is not on an element after MoveToContent, nothing is read and
                // every field keeps its value.
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    // Each case consumes its whole element, so the loop moves on to the next
                    // sibling; the loop stops at the first node that is not an element, and the
                    // ReadEndElement after it expects that node to be the record's end tag.
                    using (XmlChunkReader r = new XmlChunkReader(reader))
                    {
                        // Read starting element object
                        while (r.MoveToContent() == XmlNodeType.Element)
                        {
                            // switch  to handle elements
                            switch (r.Name)
                            {
                                // Elements may come in any order; each name sets one field, and a
                                // repeated element overwrites the earlier value.
                                case "InstallationId":
									if (table != null)
									{
									    // A TableInstallation is opened on the table's Computer
									    // and Pipe for this one lookup and disposed right after.
									    using (TableInstallation tableInst = new TableInstallation(table.Computer, table.Pipe))
									    {
                                            // XmlConvert.ToInt32 throws FormatException when the
                                            // content is not an integer.
                                            _installation = tableInst.GetInstallationByID(XmlConvert.ToInt32(r.ReadElementContentAsString()));
                                        }
                                    }
                                    else
                                    {
                                        r.ReadElementContentAsString();
                                    }
                                    break;
								case "FolderId":
									if (table != null)
									{
										// The folder lookup goes through a TableAdminFolder built
										// from the given table and disposed after the call.
										using (TableAdminFolder tableFolder = new TableAdminFolder(table))
										{
											_folder = tableFolder.GetAdminFolderByID(XmlConvert.ToInt32(r.ReadElementContentAsString()));
										}
									}
									else
									{
										r.ReadElementContentAsString();
									}
									break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(r.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Enum.Parse matches the names WriteXml writes with ToString,
                                    // case-sensitively; it also accepts a numeric string and
                                    // throws ArgumentException for an unknown name.
                                    _type = (SqlReportTypeEnum)Enum.Parse(typeof(SqlReportTypeEnum), r.ReadElementContentAsString());
                                    break;
                                case "LicenseType":
                                    _licenseType = (LicenseApplicationTypeEnum)Enum.Parse(typeof(LicenseApplicationTypeEnum), r.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = r.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = r.ReadElementContentAsString();
                                    break;
                                case "AutoGenerateInterval":
                                    _autoGenerateInterval = (SqlReportAutoGenerateIntervalEnum)Enum.Parse(typeof(SqlReportAutoGenerateIntervalEnum), r.ReadElementContentAsString());
                                    break;
                                case "Filename":
                                    _filename = r.ReadElementContentAsString();
                                    break;
                                // The wrapper holds one serialized SqlReportAutoGenerate:
                                // ReadToDescendant moves to it, Deserialize consumes it and
                                // ReadEndElement closes the wrapper. If the inner element is not
                                // found, the field keeps its previous value.
                                case "AutoGenerate":
                                    // read start element object
                                    if (r.ReadToDescendant("SqlReportAutoGenerate"))
                                    {
                                        _autoGenerate = (ISqlReportAutoGenerate)new XmlSerializer(typeof(SqlReportAutoGenerate)).Deserialize(r);
                                    }
                                    //load the end element
                                    r.ReadEndElement();
                                    break;
                                // Same wrapper pattern as AutoGenerate, with a SqlReportDisplay
                                // element inside.
                                case "Display":
                                    // read start element object
                                    if (r.ReadToDescendant("SqlReportDisplay"))
                                    {
                                        _display = (ISqlReportDisplay)new XmlSerializer(typeof(SqlReportDisplay)).Deserialize(r);
                                    }
                                    //load the end element
                                    r.ReadEndElement();
                                    break;
                                case "Filter":
                                    // read start element object
                                    if (r.ReadToDescendant("SqlReportFilter"))
                                    {
                                        _filter = (ISqlReportFilter)new XmlSerializer(typeof(SqlReportFilter)).Deserialize(r);
                                    }
                                    //load the end element
                                    r.ReadEndElement();
                                    break;
                                // Created and LastModified each expect a UserModification element
                                // inside their wrapper.
                                case "Created":
                                    // read start element object
                                    if (r.ReadToDescendant("UserModification"))
                                    {
                                        _created = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(r);
                                    }
                                    //load the end element
                                    r.ReadEndElement();
                                    break;
                                case "LastModified":
                                    // read start element object
                                    if (r.ReadToDescendant("UserModification"))
                                    {
                                        _lastModified = (IUserModification)new XmlSerializer(typeof(UserModification)).Deserialize(r);
                                    }
                                    //load the end element
                                    r.ReadEndElement();
                                    break;
                                // Unknown elements are skipped whole, so new elements
                                // in a later export do not stop an import.
                                default:
                                    // skip unreconized element
                                    r.Skip();
                                    break;
                            }
                        }

                        //load the end element
                        r.ReadEndElement();
                    }
                }
            }
            /// <summary>
            /// Writes the record's elements in a fixed order, though ReadXml does not depend on
            /// order. AutoGenerate, Display and Filter are left out when null, and a reader then
            /// keeps its constructor defaults for them; Created and LastModified are written every
            /// time.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter w = new XmlChunkWriter(writer))
                {
                	// Installation and Folder are written without a null check. Records need both
                	// set before they are exported.
                	w.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
					w.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
                    // Id goes through XmlConvert so that XmlConvert.ToInt32 in ReadXml reads it
                    // back.
                    w.WriteElementString("Id", XmlConvert.ToString(Id));
	                // Enum names are written with ToString, the form Enum.Parse in ReadXml
	                // expects.
	                w.WriteElementString("Type", Type.ToString());
	                w.WriteElementString("LicenseType", LicenseType.ToString());
                    w.WriteElementString("Name", Name);
                    w.WriteElementString("Description", Description);
                    w.WriteElementString("AutoGenerateInterval", AutoGenerateInterval.ToString());
                    // AutoGenerate
                    if (AutoGenerate != null)
                    {
                        w.WriteStartElement("AutoGenerate");
                        new XmlSerializer(typeof(SqlReportAutoGenerate)).Serialize(w, AutoGenerate);
                        w.WriteEndElement();
                    }
                    w.WriteElementString("Filename", Filename);

                    // Display
                    if(Display!=null)
                    {
                        w.WriteStartElement("Display");
                        new XmlSerializer(typeof(SqlReportDisplay)).Serialize(w, Display);
                        w.WriteEndElement();
                    }

                    // Filter
                    if (Filter != null)
                    {
                        w.WriteStartElement("Filter");
                        new XmlSerializer(typeof(SqlReportFilter)).Serialize(w, Filter);
                        w.WriteEndElement();
                    }

                    // Created
                    w.WriteStartElement("Created");
                    // Created and LastModified are serialized without a null check; records that
                    // come from the table have both, because ToObject builds them from the stamp
                    // columns.
                    new XmlSerializer(typeof(UserModification)).Serialize(w, Created);
                    w.WriteEndElement();

                    // LastModified
                    w.WriteStartElement("LastModified");
                    new XmlSerializer(typeof(UserModification)).Serialize(w, LastModified);
                    w.WriteEndElement();
                }
            }
            
            #endregion
        }

        #endregion

        #region CLASS - AUTOGENERATE SETTINGS
        
        /// <summary>
        /// Schedule settings for one report. RunNow reads only some fields, chosen by Type: Days
        /// for Daily, Weekday for Weekly, and Months with either MonthDay or MonthWeek and
        /// MonthWeekDay for Monthly. The table stores it through BinarySerialize, and XML export
        /// uses ReadXml and WriteXml.
        /// </summary>
        [Serializable()]
        public class SqlReportAutoGenerate : ISqlReportAutoGenerate, IXmlSerializable
        {
            #region FIELDS

            private SqlReportAutoGenerateTypeEnum _type;
            private IRecipientList _recipients;
            /// <summary>
            /// Recipients, Format and End are carried and exported, but RunNow does not read them.
            /// </summary>
            private SqlReportAutoGenerateFormatEnum _format;

            private IHourMinute _start;
            private IHourMinute _end;

            private IWeekdays _days;

            private DayOfWeek _weekday;

            private SqlReportAutoGenerateMonthTypeEnum _monthType;
            /// <summary>
            /// Day of the month for the DayNumber mode; the default 0 never equals
            /// DateTime.Now.Day, which runs from 1 to 31.
            /// </summary>
            private Int16 _monthDay;
            private MonthWeekEnum _monthWeek;
            private DayOfWeek _monthWeekDay;
            private IMonths _months;

            /// <summary>
            /// Local time of the last run, set by UpdateSqlReportLastGenerated; RunNow compares
            /// only its date part.
            /// </summary>
            private DateTime _lastGenerated;

            #endregion

            #region CONSTRUCTORS
            
            /// <summary>
            /// Defaults: Daily with Pdf format and no recipients, times, day flags or month flags.
            /// LastGenerated starts at the current culture calendar's earliest supported date, so
            /// the same-day test in RunNow does not match.
            /// </summary>
            public SqlReportAutoGenerate() :
                this(SqlReportAutoGenerateTypeEnum.Daily, null, SqlReportAutoGenerateFormatEnum.Pdf, null, null, 
                    null, DayOfWeek.Monday, SqlReportAutoGenerateMonthTypeEnum.DayNumber, 0, MonthWeekEnum.First, DayOfWeek.Monday, null, System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime)
            { }
            
            /// <summary>
            /// Stores each argument as given; no argument is checked.
            /// </summary>
            public SqlReportAutoGenerate(
                SqlReportAutoGenerateTypeEnum type, IRecipientList recipients, 
                SqlReportAutoGenerateFormatEnum format,
                IHourMinute start, IHourMinute end,
                IWeekdays days,
                DayOfWeek weekday,
                SqlReportAutoGenerateMonthTypeEnum monthType,
                Int16 monthDay,
                MonthWeekEnum monthWeek, DayOfWeek monthWeekDay,
                IMonths months,
                DateTime lastGenerated)
            {
                _type = type;
                _recipients = recipients;
                _format = format;
                _start = start;
                _end = end;
                _days = days;
                _weekday = weekday;
                _monthType = monthType;
                _monthDay = monthDay;
                _monthWeek = monthWeek;
                _monthWeekDay = monthWeekDay;
                _months = months;
                _lastGenerated = lastGenerated;
            }

            #endregion

            #region PUBLIC PROPERTIES

            public SqlReportAutoGenerateTypeEnum Type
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
            public IRecipientList Recipients
            {
                get
                {
                    return _recipients;
                }
                set
                {
                    _recipients = value;
                }
            }
            public SqlReportAutoGenerateFormatEnum Format
            {
                get
                {
                    return _format;
                }
                set
                {
                    _format = value;
                }
            }
            public IHourMinute Start { 
                get
                {
                    return _start;
                }
                set
                {
                    _start = value;
                }
            }
            public IHourMinute End
            {
                get
                {
                    return _end;
                }
                set
                {
                    _end = value;
                }
            }
            public IWeekdays Days { 
                get
                {
                    return _days;
                }
                set
                {
                    _days = value;
                }
            }
            public DayOfWeek Weekday
            {
                get
                {
                    return _weekday;
                }
                set
                {
                    _weekday = value;
                }
            }
            public SqlReportAutoGenerateMonthTypeEnum MonthType
            {
                get
                {
                    return _monthType;
                }
                set
                {
                    _monthType = value;
                }
            }
            public Int16 MonthDay
            {
                get
                {
                    return _monthDay;
                }
                set
                {
                    _monthDay = value;
                }
            }
            public MonthWeekEnum MonthWeek { 
                get
                {
                    return _monthWeek;
                }
                set
                {
                    _monthWeek = value;
                }
            }
            public DayOfWeek MonthWeekDay
            {
                get
                {
                    return _monthWeekDay;
                }
                set
                {
                    _monthWeekDay = value;
                }

            }
            public IMonths Months
            {
                get
                {
                    return _months;
                }
                set
                {
                    _months = value;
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
            
            #endregion
            #region IXmlSerializable Members

            public XmlSchema GetSchema()
            {
                return null;
            }
            /// <summary>
            /// Reads the schedule elements in any order. Start, End, Days and Months are handed to
            /// their own XmlSerializer at the current element, and the simple values are parsed
            /// from element text.
            /// </summary>
            public void ReadXml(XmlReader reader)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader r = new XmlChunkReader(reader))
                    {
                        // Read starting element object
                        while (r.MoveToContent() == XmlNodeType.Element)
                        {
                            // switch between xml elements
                            switch (r.Name)
                            {
                                case "Type":
                                    _type = (SqlReportAutoGenerateTypeEnum)Enum.Parse(typeof(SqlReportAutoGenerateTypeEnum), r.ReadElementContentAsString());
                                    break;
                                case "Recipients":
                                    // RecipientList is rebuilt from the text that WriteXml wrote
                                    // with Recipients.ToString, so both sides must use the same
                                    // text form.
                                    _recipients = new RecipientList(r.ReadElementContentAsString());
                                    break;
                                case "Format":
                                    _format = (SqlReportAutoGenerateFormatEnum)Enum.Parse(typeof(SqlReportAutoGenerateFormatEnum), r.ReadElementContentAsString());
                                    break;
                                // HourMinute, Weekdays and Months are read by their own
                                // serializers straight from the current element. The element names
                                // written by those types must match these cases.
                                case "Start":
                                    // read start element object
                                    _start = (IHourMinute)new XmlSerializer(typeof(HourMinute)).Deserialize(r);
                                    break;
                                case "End":
                                    // read start element object
                                    _end = (IHourMinute)new XmlSerializer(typeof(HourMinute)).Deserialize(r);
                                    break;
                                case "Days":
                                    _days = (IWeekdays)new XmlSerializer(typeof(Weekdays)).Deserialize(r);
                                    break;
                                case "Weekday":
                                    _weekday = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), r.ReadElementContentAsString());
                                    break;
                                case "MonthType":
                                    _monthType = (SqlReportAutoGenerateMonthTypeEnum)Enum.Parse(typeof(SqlReportAutoGenerateMonthTypeEnum), r.ReadElementContentAsString());
                                    break;
                                case "MonthDay":
                                    // XmlConvert.ToInt16 throws OverflowException for values
                                    // outside -32768 to 32767.
                                    _monthDay = XmlConvert.ToInt16(r.ReadElementContentAsString());
                                    break;
                                case "MonthWeek":
                                    _monthWeek = (MonthWeekEnum)Enum.Parse(typeof(MonthWeekEnum), r.ReadElementContentAsString());
                                    break;
                                case "MonthWeekDay":
                                    _monthWeekDay = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), r.ReadElementContentAsString());
                                    break;
                                case "Months":
                                    _months = (IMonths)new XmlSerializer(typeof(Months)).Deserialize(r);
                                    break;
                                case "LastGenerated":                                    
                                    // Local mode is used here and in WriteXml, so the time
                                    // round-trips as local time. This matches the DateTime.Now
                                    // checks in RunNow.
                                    _lastGenerated = XmlConvert.ToDateTime(r.ReadElementContentAsString(), XmlDateTimeSerializationMode.Local);
                                    break;
                                default:
                                    // step over unreconized element
                                    r.Read();
                                    break;
                            }
                        }

                        //load the end element
                        r.ReadEndElement();
                    }
                }
            }
            /// <summary>
            /// Writes every schedule field, including those the current Type does not use, so an
            /// export keeps the full settings.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter w = new XmlChunkWriter(writer))
                {
                    // Type.ToString writes the enum name that ReadXml passes to Enum.Parse.
                    w.WriteElementString("Type", Type.ToString());
                    // Recipients is written without a null check, so a schedule needs a recipient
                    // list before it can be exported.
                    w.WriteElementString("Recipients", Recipients.ToString());
                    w.WriteElementString("Format", Format.ToString());

                    // Start
                    new XmlSerializer(typeof(HourMinute)).Serialize(w, Start);

                    // End
                    new XmlSerializer(typeof(HourMinute)).Serialize(w, End);

                    // Days
                    new XmlSerializer(typeof(Weekdays)).Serialize(w, Days);

                    // Weekday
                    w.WriteElementString("Weekday", Weekday.ToString());

                    // Month Type
                    w.WriteElementString("MonthType", MonthType.ToString());
                    // Written with XmlConvert to match XmlConvert.ToInt16 in ReadXml.
                    w.WriteElementString("MonthDay", XmlConvert.ToString(MonthDay));
                    w.WriteElementString("MonthWeek", MonthWeek.ToString());
                    w.WriteElementString("MonthWeekDay", MonthWeekDay.ToString());

                    // Months
                    new XmlSerializer(typeof(Months)).Serialize(w, this.Months);

                    // LastGenerated
                    w.WriteElementString("LastGenerated", XmlConvert.ToString(LastGenerated, XmlDateTimeSerializationMode.Local));
                }
            }
            
            #endregion
        }
        
        #endregion
        #region CLASS - DISPLAY SETTINGS

        /// <summary>
        /// Fourteen display flags, all read-only; they are set by the constructor, or through
        /// PopulateObject when read from XML.
        /// </summary>
        [Serializable()]
        public class SqlReportDisplay : ISqlReportDisplay, IXmlSerializable
        {
            #region FIELDS

            private bool _showHour;
            private bool _showLastHour;
            private bool _showDay;
            private bool _showLastDay;
            private bool _showWeek;
            private bool _showLastWeek;
            private bool _showMonth;
            private bool _showLastMonth;
            private bool _showYear;
            private bool _showLastYear;
            private bool _showTop10;
            private bool _showTop25;
            private bool _showTop50;
            private bool _showTop100;
            
            #endregion

            #region CONSTRUCTORS
            
            /// <summary>
            /// Every flag starts false.
            /// </summary>
            public SqlReportDisplay() :
                this(false, false, false, false, false, false, false, false, false, false, false, false, false, false)
            { }

            public SqlReportDisplay(bool showHour, bool showLastHour,
                bool showDay, bool showLastDay,
                bool showWeek, bool showLastWeek,
                bool showMonth, bool showLastMonth,
                bool showYear, bool showLastYear,
                bool showTop10, bool showTop25,
                bool showTop50, bool showTop100)
            {
                _showHour = showHour;
                _showLastHour = showLastHour;
                _showDay = showDay;
                _showLastDay = showLastDay;
                _showWeek = showWeek;
                _showLastWeek = showLastWeek;
                _showMonth = showMonth;
                _showLastMonth = showLastMonth;
                _showYear = showYear;
                _showLastYear = showLastYear;
                _showTop10 = showTop10;
                _showTop25 = showTop25;
                _showTop50 = showTop50;
                _showTop100 = showTop100;
            }

            #endregion

            #region PUBLIC PROPERTIES
            
            public bool ShowHour
            {
                get
                {
                    return _showHour;
                }
            }
            public bool ShowLastHour
            {
                get
                {
                    return _showLastHour;
                }
            }
            public bool ShowDay
            {
                get
                {
                    return _showDay;
                }
            }
            public bool ShowLastDay
            {
                get
                {
                    return _showLastDay;
                }
            }
            public bool ShowWeek
            {
                get
                {
                    return _showWeek;
                }
            }
            public bool ShowLastWeek
            {
                get
                {
                    return _showLastWeek;
                }
            }
            public bool ShowMonth
            {
                get
                {
                    return _showMonth;
                }
            }
            public bool ShowLastMonth
            {
                get
                {
                    return _showLastMonth;
                }
            }
            public bool ShowYear
            {
                get
                {
                    return _showYear;
                }
            }
            public bool ShowLastYear
            {
                get
                {
                    return _showLastYear;
                }
            }
            public bool ShowTop10
            {
                get
                {
                    return _showTop10;
                }
            }
            public bool ShowTop25
            {
                get
                {
                    return _showTop25;
                }
            }
            public bool ShowTop50
            {
                get
                {
                    return _showTop50;
                }
            }
            public bool ShowTop100
            {
                get
                {
                    return _showTop100;
                }
            }
            
            #endregion

            #region IXmlSerializable Members

            public XmlSchema GetSchema()
            {
                return null;
            }
            public void ReadXml(XmlReader reader)
            {
                // The properties are read-only, so reading depends on PopulateObject to set the
                // fields from the element names that WriteXml writes.
                XmlSerializationUtils.PopulateObject(reader, this);
            }
            /// <summary>
            /// XmlConvert.ToString(bool) writes true or false in lowercase, and each element name
            /// equals its property name.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter w = new XmlChunkWriter(writer))
                {
                    w.WriteElementString("ShowHour", XmlConvert.ToString(ShowHour));
                    w.WriteElementString("ShowLastHour", XmlConvert.ToString(ShowLastHour));
                    w.WriteElementString("ShowDay", XmlConvert.ToString(ShowDay));
                    w.WriteElementString("ShowLastDay", XmlConvert.ToString(ShowLastDay));
                    w.WriteElementString("ShowWeek", XmlConvert.ToString(ShowWeek));
                    w.WriteElementString("ShowLastWeek", XmlConvert.ToString(ShowLastWeek));
                    w.WriteElementString("ShowMonth", XmlConvert.ToString(ShowMonth));
                    w.WriteElementString("ShowLastMonth", XmlConvert.ToString(ShowLastMonth));
                    w.WriteElementString("ShowYear", XmlConvert.ToString(ShowYear));
                    w.WriteElementString("ShowLastYear", XmlConvert.ToString(ShowLastYear));
                    w.WriteElementString("ShowTop10", XmlConvert.ToString(ShowTop10));
                    w.WriteElementString("ShowTop25", XmlConvert.ToString(ShowTop25));
                    w.WriteElementString("ShowTop50", XmlConvert.ToString(ShowTop50));
                    w.WriteElementString("ShowTop100", XmlConvert.ToString(ShowTop100));
                }
            }
            
            #endregion
        }
        #endregion

        #region CLASS - FILTER SETTINGS

        /// <summary>
        /// Eight filter flags, read-only and handled the same way as SqlReportDisplay.
        /// </summary>
        [Serializable()]
        public class SqlReportFilter : ISqlReportFilter, IXmlSerializable
        {
            #region FIELDS

            private bool _dateExact;
            private bool _dateFrom;
            private bool _dateTo;
            private bool _senderEmail;
            private bool _senderDomain;
            private bool _recipientEmail;
            private bool _recipientDomain;
            private bool _rule;
            
            #endregion

            #region CONSTRUCTORS

            /// <summary>
            /// Every flag starts false.
            /// </summary>
            public SqlReportFilter() :
                this(false, false, false, false, false, false, false, false)
            { }
            public SqlReportFilter(
                bool dateExact, bool dateFrom, bool dateTo,
                bool senderEmail, bool senderDomain,
                bool recipientEmail, bool recipientDomain,
                bool rule)
            {
                _dateExact = dateExact;
                _dateFrom = dateFrom;
                _dateTo = dateTo;
                _senderEmail = senderEmail;
                _senderDomain = senderDomain;
                _recipientEmail = recipientEmail;
                _recipientDomain = recipientDomain;
                _rule = rule;
            }

            #endregion

            #region PUBLIC PROPERTIES
            
            public bool DateExact
            {
                get
                {
                    return _dateExact;
                }
            }
            public bool DateFrom
            {
                get
                {
                    return _dateFrom;
                }
            }
            public bool DateTo
            {
                get
                {
                    return _dateTo;
                }
            }
            public bool SenderEmail
            {
                get
                {
                    return _senderEmail;
                }
            }
            public bool SenderDomain
            {
                get
                {
                    return _senderDomain;
                }
            }
            public bool RecipientEmail
            {
                get
                {
                    return _recipientEmail;
                }
            }
            public bool RecipientDomain
            {
                get
                {
                    return _recipientDomain;
                }
            }
            public bool Rule
            {
                get
                {
                    return _rule;
                }
            }

            #endregion

            #region IXmlSerializable Members

            public XmlSchema GetSchema()
            {
                return null;
            }
            public void ReadXml(XmlReader reader)
            {
                // Same PopulateObject approach as SqlReportDisplay.ReadXml, relying on the element
                // names WriteXml writes below.
                XmlSerializationUtils.PopulateObject(reader, this);
            }
            /// <summary>
            /// One element per flag, each named after its property.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter w = new XmlChunkWriter(writer))
                {
                    w.WriteElementString("DateExact", XmlConvert.ToString(DateExact));
                    w.WriteElementString("DateFrom", XmlConvert.ToString(DateFrom));
                    w.WriteElementString("DateTo", XmlConvert.ToString(DateTo));
                    w.WriteElementString("SenderEmail", XmlConvert.ToString(SenderEmail));
                    w.WriteElementString("SenderDomain", XmlConvert.ToString(SenderDomain));
                    w.WriteElementString("RecipientEmail", XmlConvert.ToString(RecipientEmail));
                    w.WriteElementString("RecipientDomain", XmlConvert.ToString(RecipientDomain));
                    w.WriteElementString("Rule", XmlConvert.ToString(Rule));
                }
            }
            
            #endregion
        }

        #endregion

        #region PRIVATE METHODS

        /// <summary>
        /// IXmlDataSerializable implenentation type
        /// </summary>
        private Type XmlSerializationType
        {
            // Used to build the record serializer and, in GetRowsXml, to look up the property
            // named by findColumn.
            get
            {
                return typeof(SqlReport);
            }
        }

        /// <summary>
        /// IXmlDataSerializable serializer
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                {
                    // The serializer is created on first use and then reused for this table
                    // instance.
                    _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType);
                }
                return _xmlSerializer;
            }
        }

        #endregion

        #region IXmlDataTableSerializable Members

        /// <summary>
        /// Reads every submitted record first, since DeserializeItems returns a complete list, and
        /// then for each one writes the stored copy into the Result element and deletes the row by
        /// the submitted id.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter w = new XmlChunkWriter(writer))
            {
                w.WriteStartElement("Result");
                foreach (ISqlReport item in DeserializeItems(reader))
                {
                    // Each record is exported from the stored row before it is deleted, so the
                    // result shows what was removed and not the submitted copy.
                    XmlSerializer.Serialize(w, GetSqlReportByID(item.Id));
                    // The bool from DeleteSqlReport is not used; the stored copy has already been
                    // written.
                    DeleteSqlReport(item);
                }
                w.WriteEndElement();
            }
        }
        public void GetRowsXml(XmlWriter writer)
        {
            // -1 stands for all reports of the current installation; see the id overload.
            GetRowsXml(writer, -1);
        }
        /// <summary>
        /// Writes every report of the current installation whose property named findColumn equals
        /// findValue. Example: findColumn Id with findValue 5 as a boxed int matches report 5, but
        /// (short)5 matches nothing, because object.Equals compares the boxed types too. String
        /// values compare case-sensitively.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // The column name must match a public property of SqlReport exactly. Values are
            // compared with object.Equals, so the type of findValue must match the property type.
            PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter w = new XmlChunkWriter(writer))
            {
                w.WriteStartElement("Result");
                foreach (ISqlReport item in SqlReports)
                {
                    // GetValue is called with null index arguments, which suits the non-indexed
                    // properties of SqlReport.
                    if (object.Equals(pi.GetValue(item, null), findValue))
                    {
                        XmlSerializer.Serialize(w, item);
                    }
                }
                w.WriteEndElement();
            }
        }
        /// <summary>
        /// Writes the matching reports inside a Result element; an id that matches no report gives
        /// an empty Result.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter w = new XmlChunkWriter(writer))
            {
                w.WriteStartElement("Result");
                foreach (ISqlReport item in SqlReports)
                {
                    // An id of -1 selects every report in the current installation.
                    if (id == -1 || item.Id == id)
                    {
                        XmlSerializer.Serialize(writer, item);
                    }
                }
                w.WriteEndElement();
            }
        }
        /// <summary>
        /// Adds each submitted record through AddSqlReport and writes the new record. An insert
        /// failure raises DataAccessException and ends the loop, and records already added stay
        /// added.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, QuariTo.Common.IUser user)
        {
            using (XmlChunkWriter w = new XmlChunkWriter(writer))
            {
                w.WriteStartElement("Result");
                foreach (ISqlReport item in DeserializeItems(reader))
                {
                    // Each imported record becomes a new row with a new id, under the importing
                    // user and the current installation. The id and stamps in the XML are not
                    // used.
                    ISqlReport newItem = AddSqlReport(user, item.Folder, item.Name, item.Description, item.Type, item.LicenseType, item.AutoGenerateInterval, item.AutoGenerate, item.Filename, item.Display, item.Filter);
                    // The record written back has the new id and the stamps of the importing user.
                    XmlSerializer.Serialize(writer, newItem);
                }
                w.WriteEndElement();
            }
        }
        /// <summary>
        /// Runs UpdateSqlReport for each submitted record; the bool it returns is not used, and the
        /// result shows the row as read back.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, QuariTo.Common.IUser user)
        {
            using (XmlChunkWriter w = new XmlChunkWriter(writer))
            {
                w.WriteStartElement("Result");
                foreach (ISqlReport item in DeserializeItems(reader))
                {
                    // Only the schedule is saved from the submitted record. The stored row is then
                    // read back, so the result shows what was actually kept.
                    UpdateSqlReport(user, item);
                    XmlSerializer.Serialize(writer, GetSqlReportByID(item.Id));
                }
                w.WriteEndElement();
            }
        }
        /// <summary>
        /// Collects every record from the wrapper element the reader is on. Example: a wrapper
        /// holding two elements named after this table and one other element yields two reports. If
        /// the reader is not on an element, the list comes back empty.
        /// </summary>
        private List<ISqlReport> DeserializeItems(XmlReader reader)
        {
            List<ISqlReport> myList = new List<ISqlReport>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {

                using (XmlChunkReader r = new XmlChunkReader(reader))
                {
                    // The loop stops at the first node that is not an element, normally the
                    // wrapper's end tag.
                    while (r.MoveToContent() == XmlNodeType.Element)
                    {
                        // Only elements named after this table are taken as records. Other
                        // elements are skipped, and the wrapping end element is consumed at the
                        // end.
                        if (r.Name == Name)
                        {
                            // The table is passed to the record serializer together with the
                            // reader.
                            myList.Add((ISqlReport)XmlSerializer.Deserialize(r, this));
                        }
                        else
                        {
                            r.Read();
                        }
                    }
                    // Consumes the wrapper's end tag; ReadEndElement throws XmlException if the
                    // reader is not on an end element.
                    r.ReadEndElement();
                }
            }
            return myList;
        }

        #endregion
        
    }
}
