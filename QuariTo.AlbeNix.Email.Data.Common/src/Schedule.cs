/*
 * Stores email schedules as table rows and hands them out as TableSchedule.Schedule objects.
 * Writes go through AddSchedule and UpdateSchedule, which flatten a schedule into a column
 * dictionary and binary-serialize the week grid. Reads go through ToObject, which rebuilds the
 * object and looks up its folder. Schedules, ScheduleExists and the GetRowsXml overloads see only
 * rows of the current installation, while GetScheduleByID does not filter. The XML methods read a
 * batch of Schedule elements, apply each one to the table and write the stored results inside a
 * Result element. Schedule.IsActive checks the date rule and then the quarter-hour week grid to
 * decide whether a schedule applies now.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Reflection;
using System.Web;

using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Licenses;
using QuariTo.Logging;

using QuariTo.AlbeNix;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using static QuariTo.Editor.DateTimePickerWF;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Table gateway for schedule rows. Each public method works through the BaseTable row members
    /// (AddRow, UpdateRow, DeleteRow, GetByID, Rows) and converts rows to and from the nested
    /// Schedule class.
    /// </summary>
    [Serializable()]
    public class TableSchedule : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Passed to each base constructor, and quoted in the error that AddSchedule throws when a
        /// row cannot be created.
        /// </summary>
        private const string constTableName = "Schedule";

                // -----------------------------------------------
        //
        //  Contructors
        //
        // -----------------------------------------------
        #region Constructor Schedules

        public TableSchedule(IInstallation installation, string pipe) : base(installation, pipe, constTableName) { }
        /// <summary>
        /// Opens this table from an existing BaseTable. ToObject and ReadXml use the same BaseTable
        /// form to open TableAdminFolder from this table.
        /// </summary>
        public TableSchedule(BaseTable bt) : base(bt, constTableName) { }
        public TableSchedule(IInstallation installation, IDataSessionManager dsm) : base(installation, dsm, constTableName) { }

        #endregion  // Constructor Schedules

        // -----------------------------------------------
        //
        //  Methods
        //
        // -----------------------------------------------
        #region Methods Schedules

        public ISchedule AddSchedule(IAdminUser user, IAdminFolder folder, ScheduleTypeEnum type, string name, string description, bool useWeekSchedule, ScheduleWeekDisplayEnum weekScheduleDisplay, ScheduleWeek weekSchedule, bool useDateSchedule, bool ignoreYear, DateOperatorEnum dateOperator, DateTime date1, DateTime date2) 
        {
            // Admin callers are forwarded to the IUser overload with a cast. Only the user's Name
            // is stored, as creator and as last modifier.
            return AddSchedule((IUser)user, folder, type, name, description, useWeekSchedule, weekScheduleDisplay, weekSchedule, useDateSchedule, ignoreYear, dateOperator, date1, date2);
        }
        /// <summary>
        /// Builds the new row column by column and stamps the current installation and the creation
        /// and modification data. It then inserts the row and rereads it, so the caller gets the
        /// stored record with its generated ScheduleId. Columns for a disabled part are left out.
        /// WeekSelection is written only when useWeekSchedule is true, and IgnoreYear,
        /// DateOperator, Date1 and Date2 only when useDateSchedule is true. This matches what
        /// ToObject reads back.
        /// </summary>
        public ISchedule AddSchedule(IUser user, IAdminFolder folder, ScheduleTypeEnum type, string name, string description, bool useWeekSchedule, ScheduleWeekDisplayEnum weekScheduleDisplay, ScheduleWeek weekSchedule, bool useDateSchedule, bool ignoreYear, DateOperatorEnum dateOperator, DateTime date1, DateTime date2)
        {
            Dictionary<string, Object> oNewRow = new Dictionary<string, Object>();

            oNewRow["InstallationId"] = CurrentInstallation.Id;
            oNewRow["FolderId"] = folder.Id;
            // Enums are stored as short, and ToObject casts them back through short, so enum
            // values must fit that range.
            oNewRow["Type"] = (short)type;
            oNewRow["Name"] = name;
            oNewRow["Description"] = description;
            oNewRow["UseWeekSchedule"] = useWeekSchedule;
            oNewRow["WeekDisplay"] = (short)weekScheduleDisplay;
            if (useWeekSchedule)
                oNewRow["WeekSelection"] = QuariTo.Common.BinarySerialize.ToBuffer(weekSchedule);
            oNewRow["UseDateSchedule"] = useDateSchedule;
            if (useDateSchedule)
            {
                oNewRow["IgnoreYear"] = ignoreYear;
                oNewRow["DateOperator"] = (short)dateOperator;
                oNewRow["Date1"] = date1;
                oNewRow["Date2"] = date2;
            }
            // Both the creation and the modification stamps take the local clock at insert time.
            // UpdateSchedule later changes only the LM pair.
            oNewRow["CDate"] = System.DateTime.Now;
            oNewRow["CUser"] = user.Name;
            oNewRow["LMDate"] = System.DateTime.Now;
            oNewRow["LMUser"] = user.Name;

            int? iNewRowId = AddRow(oNewRow);

            // AddRow yields no id when the insert fails. That case becomes a DataAccessException
            // instead of a null result.
            if (!iNewRowId.HasValue)
                throw new DataAccessException(String.Format("Failed to create record in table '{0}'", constTableName));

            // Rereading by id returns a fresh object built by ToObject, folder lookup included,
            // rather than echoing the arguments.
            return GetScheduleByID(iNewRowId.Value);
        }

        /// <summary>
        /// Only the schedule's Id is used to find the row; its other properties play no part.
        /// </summary>
        public bool DeleteSchedule(ISchedule schedule)
        {
            return DeleteRow(schedule.Id);
        }
        /// <summary>
        /// Admin overload; forwards to the IUser version with a cast.
        /// </summary>
        public bool UpdateSchedule(IAdminUser user, ISchedule schedule)
        {
            return UpdateSchedule((IUser)user, schedule);
        }
        /// <summary>
        /// Rewrites the editable columns of the row with the schedule's Id. InstallationId, CDate
        /// and CUser are not put in the dictionary, so this method does not send them and the
        /// creation stamp is not part of the update. As in AddSchedule, the week buffer and the
        /// date columns are added only when their flags are set, so turning a part off sends just
        /// its flag.
        /// </summary>
        public bool UpdateSchedule(IUser user, ISchedule schedule)
        {
            Dictionary<string, Object> row = new Dictionary<string, Object>();

            // Folder must be set, because its Id is read without a null check.
            row["FolderId"] = schedule.Folder.Id;
            row["Name"] = schedule.Name;
            row["Description"] = schedule.Description;
            row["Type"] = (short)schedule.Type;
            row["UseWeekSchedule"] = schedule.UseWeekSchedule;
            row["WeekDisplay"] = (short)schedule.WeekScheduleDisplay;
            if (schedule.UseWeekSchedule)
                row["WeekSelection"] = QuariTo.Common.BinarySerialize.ToBuffer(schedule.WeekSchedule);
            row["UseDateSchedule"] = schedule.UseDateSchedule;
            if (schedule.UseDateSchedule)
            {
                row["IgnoreYear"] = schedule.IgnoreYear;
                row["DateOperator"] = (short)schedule.DateOperator;
                row["Date1"] = schedule.Date1;
                row["Date2"] = schedule.Date2;
            }
            row["LMDate"] = System.DateTime.Now;
            row["LMUser"] = user.Name;

            return UpdateRow(schedule.Id, row);
        }

        // this function checks to see if a schedule with a given name currently exists
        public bool ScheduleExists(string name)
        {
            // Passing no schedule to exclude means any name match counts.
            return ScheduleExists(name, null);
        }
        /// <summary>
        /// Scans the current installation's schedules and compares names ignoring case, so
        /// "Weekend" and "WEEKEND" clash. A match whose Id equals exclude.Id is skipped, which lets
        /// a schedule keep its own name when it is renamed or saved again. Each call builds every
        /// schedule object through Schedules, with one folder lookup per schedule.
        /// </summary>
        public bool ScheduleExists(string name, ISchedule exclude)
        {
            foreach (ISchedule candidate in Schedules)
                if (String.Compare(candidate.Name, name, true) == 0)
                    if ((exclude == null) || (exclude.Id != candidate.Id)) // we want to be sure this is not the same schedule we are renaming
                        return true;

            // Reached when no name matched, or when the only match was the excluded schedule.
            return false;
        }

        public ISchedule GetScheduleByID(int id)
        {
            // GetByID gives null when no row has this id, and the null is passed on. Unlike
            // Schedules, this method does not compare the row's InstallationId with the current
            // installation.
            Dictionary<string, Object> row = base.GetByID(id);
            if (row != null)
                return ToObject(row);

            return null;
        }

        #endregion  // Methods Schedules

        // -----------------------------------------------
        //
        //  Properties
        //
        // -----------------------------------------------
        #region Properties Schedules

        public List<ISchedule> Schedules
        {
            // A new list is built on every read. Callers get fresh objects, and their changes
            // reach the table only through UpdateSchedule.
            get
            {
                List<ISchedule> ret = new List<ISchedule>();

                // Rows can hold rows of several installations; only rows whose InstallationId
                // equals the current installation's Id are converted.
                foreach (Dictionary<string, object> row in Rows)
                    if ((int)(row["InstallationId"]) == CurrentInstallation.Id)
                        ret.Add(ToObject(row));

                return ret;
            }
        }

        #endregion  // Properties Schedules

        // -----------------------------------------------
        //
        //  Helper Functions
        //
        // -----------------------------------------------
        #region Helper Functions

        private ISchedule ToObject(Dictionary<string, object> row)
        {
            // Rebuilds a Schedule from a row dictionary. The casts need the column types
            // AddSchedule writes: int ids, short enums, bool flags, a byte array for the week
            // buffer and DateTime stamps. The installation is the table's current one, not one
            // looked up from the row.
            IInstallation inst = base.CurrentInstallation;
            // Each conversion opens the admin folder table from this one and looks the folder up
            // by FolderId, so listing N schedules costs N folder lookups.
            IAdminFolder folder = new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]);
            int id = (int)row["ScheduleId"];
            ScheduleTypeEnum type = (ScheduleTypeEnum)(short)row["Type"];
            string name = (string)row["Name"];
            string desc = (string)row["Description"];
            bool useWeekSchedule = (bool)row["UseWeekSchedule"];
            ScheduleWeekDisplayEnum display = (ScheduleWeekDisplayEnum)(short)row["WeekDisplay"];
            // The week grid is deserialized only when the flag is set; otherwise WeekSchedule is
            // null. IsActive never touches a null grid, because it checks the flag first.
            ScheduleWeek weekSchedule = ((bool)row["UseWeekSchedule"]) ? (ScheduleWeek)QuariTo.Common.BinarySerialize.ToObject((byte[])row["WeekSelection"]) : null;
            bool useDateSchedule = (bool)row["UseDateSchedule"];
            // When the date part is off, the date columns are not read: IgnoreYear becomes false,
            // DateOperator Unknown, and both dates the current local time.
            bool ignoreYear = ((bool)row["UseDateSchedule"]) ? (bool)row["IgnoreYear"] : false;
            DateOperatorEnum dateOperator = (!(bool)row["UseDateSchedule"]) ? DateOperatorEnum.Unknown : (DateOperatorEnum)(short)row["DateOperator"];
            DateTime date1 = ((bool)row["UseDateSchedule"]) ? (DateTime)row["Date1"] : DateTime.Now;
            DateTime date2 = ((bool)row["UseDateSchedule"]) ? (DateTime)row["Date2"] : DateTime.Now;
            // Creator and last modifier are rebuilt from the stored user names alone, each paired
            // with its stamp.
            IUserModification created = new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]);
            IUserModification lastModified = new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]);

            return new TableSchedule.Schedule(inst, folder, id, type, name, desc, useWeekSchedule, display, weekSchedule, useDateSchedule, ignoreYear, dateOperator, date1, date2, created, lastModified);
        }

        #endregion  // Helper Functions

        // -----------------------------------------------
        //
        //  Xml
        //
        // -----------------------------------------------
        #region Xml Schedules

        Type XmlSerializationType { get { return typeof(Schedule); } }
        /// <summary>
        /// Created on first use from XmlSerializationType, which is the nested Schedule type, and
        /// then reused by every XML method of this instance.
        /// </summary>
        private XmlDataRecordSerializer _xmlSerializer = null;
        XmlDataRecordSerializer XmlSerializer { get { if (_xmlSerializer == null) _xmlSerializer = new XmlDataRecordSerializer(XmlSerializationType); return _xmlSerializer; } }

        /// <summary>
        /// For each Schedule in the request, writes the stored record and then deletes the row by
        /// Id, so the Result element lists what was removed. The lookup comes before DeleteSchedule
        /// because the row can no longer be read afterwards.
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (Schedule obj in DeserializeItems(reader))
                {
                    XmlSerializer.Serialize(xcw, GetScheduleByID(obj.Id));
                    DeleteSchedule(obj);
                }
                xcw.WriteEndElement(); // Result
            }
        }
        public void GetRowsXml(XmlWriter writer)
        {
            // -1 is the id that the int overload treats as every schedule of the current
            // installation.
            GetRowsXml(writer, -1);
        }
        /// <summary>
        /// Finds the Schedule property named by findColumn through reflection, matching the name
        /// with case. It writes each schedule whose value equals findValue by Object.Equals. Boxed
        /// types must match exactly: an int property equals an int 5 but not a long 5, and string
        /// values compare with case.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, String findColumn, Object findValue)
        {
            System.Reflection.PropertyInfo pi = XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (Schedule obj in Schedules)
                    if (Object.Equals(pi.GetValue(obj, null), findValue))
                        XmlSerializer.Serialize(xcw, obj);
                xcw.WriteEndElement(); // Result
            }
        }
        /// <summary>
        /// Writes every schedule of the current installation when id is -1, otherwise only the one
        /// with that Id. When none matches, the Result element is empty.
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (Schedule obj in Schedules)
                    if ((id == -1) || (obj.Id == id))
                        XmlSerializer.Serialize(writer, obj);
                xcw.WriteEndElement(); // Result
            }
        }
        /// <summary>
        /// Creates one new row per deserialized schedule. The incoming Id, installation and
        /// creation data are not used, because AddSchedule assigns a new id, the current
        /// installation and stamps from the given user. The records written back carry the ids the
        /// table assigned.
        /// </summary>
        public void InsertRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (Schedule obj in DeserializeItems(reader))
                {
                    Schedule newObj = (Schedule)AddSchedule(user, obj.Folder, obj.Type, obj.Name, obj.Description, obj.UseWeekSchedule, obj.WeekScheduleDisplay, obj.WeekSchedule, obj.UseDateSchedule, obj.IgnoreYear, obj.DateOperator, obj.Date1, obj.Date2);
                    XmlSerializer.Serialize(writer, newObj);
                }
                xcw.WriteEndElement(); // Result
            }
        }
        /// <summary>
        /// Applies each deserialized schedule to the row with its Id, then writes the record as
        /// reread after the update. The output therefore holds stored values, including the new
        /// LMDate and LMUser.
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
            {
                xcw.WriteStartElement("Result");
                foreach (Schedule obj in DeserializeItems(reader))
                {
                    UpdateSchedule(user, obj);
                    XmlSerializer.Serialize(writer, GetScheduleByID(obj.Id));
                }
                xcw.WriteEndElement(); // Result
            }
        }

        /// <summary>
        /// Reads a wrapper element and collects the child elements whose name equals this table's
        /// Name. Each is deserialized with this table as context, so ReadXml can resolve
        /// installation and folder ids. Other nodes are stepped over one at a time. A reader that
        /// is not on an element yields an empty list.
        /// </summary>
        private List<Schedule> DeserializeItems(XmlReader reader)
        {
            List<Schedule> ret = new List<Schedule>();

            // MoveToContent skips whitespace, comments and declarations; if it does not land on an
            // element, there is nothing to read.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader xcr = new XmlChunkReader(reader))
                {
                    while (xcr.MoveToContent() == XmlNodeType.Element)
                    {
                        if (xcr.Name == Name)
                            ret.Add((Schedule)XmlSerializer.Deserialize(xcr, this));
                        else
                            xcr.Read();
                    }
                    // Consumes the wrapper's end tag, so the caller's reader ends up after the
                    // batch.
                    xcr.ReadEndElement(); // close object element
                }
            }

            return ret;
        }

        #endregion  // Xml Schedules

        // -----------------------------------------------
        //
        //  Schedule
        //
        // -----------------------------------------------
        #region Class Schedule

        public class Schedule : ISchedule, ITableRecord, IXmlSerializable, IXmlDataRecordSerializable
        {
            /// <summary>
            /// In-memory form of one schedule row. ToObject fills it from the table, ReadXml fills
            /// it from XML, and WriteXml writes the elements ReadXml reads. Type, Id, Installation,
            /// Created and LastModified have no public setter, so only the constructor and ReadXml
            /// change them.
            /// </summary>
            IInstallation _installation;
            int _id;
            IAdminFolder _folder;
            ScheduleTypeEnum _type;
            string _name;
            string _description;
            bool _useWeekSchedule;
            ScheduleWeekDisplayEnum _weekScheduleDisplay;
            ScheduleWeek _weekSchedule;
            bool _useDateSchedule;
            bool _ignoreYear;
            DateOperatorEnum _dateOperator;
            DateTime _date1;
            DateTime _date2;
            IUserModification _created;
            IUserModification _lastModified;

            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;

            /// <summary>
            /// Parameterless form used for XML deserialization. It sets id -1, no installation,
            /// folder, week grid or modification records, and both dates to the earliest date the
            /// current culture's calendar supports.
            /// </summary>
            public Schedule() :
                this(null, null, -1, ScheduleTypeEnum.Normal, "", "", false, ScheduleWeekDisplayEnum.FullHour, null, false, false, DateOperatorEnum.Unknown, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, null, null) { }
            /// <summary>
            /// Stores every argument as given. The flags and the data they switch on are not
            /// checked against each other.
            /// </summary>
            public Schedule(IInstallation installation, IAdminFolder folder, int id, ScheduleTypeEnum type, string name, string description, bool useWeekSchedule, ScheduleWeekDisplayEnum weekScheduleDisplay, ScheduleWeek weekSchedule, bool useDateSchedule, bool ignoreYear, DateOperatorEnum dateOperator, DateTime date1, DateTime date2, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _type = type;
                _name = name;
                _description = description;
                _useWeekSchedule = useWeekSchedule;
                _weekScheduleDisplay = weekScheduleDisplay;
                _weekSchedule = weekSchedule;
                _useDateSchedule = useDateSchedule;
                _ignoreYear =ignoreYear;
                _dateOperator = dateOperator;
                _date1 = date1;
                _date2 = date2;
                _created = created;
                _lastModified = lastModified;
            }

            #region Properties

            public IInstallation Installation { get { return _installation; } }
            public IAdminFolder Folder { get { return _folder; } set { _folder = value; } }
            public int Id { get { return _id; } }
            public ScheduleTypeEnum Type { get { return _type; } }
            public String Name { get { return _name; } set { _name = value; } }
            public String Description { get { return _description; } set { _description = value; } }
            public bool UseWeekSchedule { get { return _useWeekSchedule; } set { _useWeekSchedule = value; } }
            public ScheduleWeekDisplayEnum WeekScheduleDisplay { get { return _weekScheduleDisplay; } set { _weekScheduleDisplay = value; } }
            public ScheduleWeek WeekSchedule { get { return _weekSchedule; } set { _weekSchedule = value; } }
            public bool UseDateSchedule { get { return _useDateSchedule; } set { _useDateSchedule = value; } }
            public bool IgnoreYear { get { return _ignoreYear; } set { _ignoreYear = value; } }
            public DateOperatorEnum DateOperator { get { return _dateOperator; } set { _dateOperator = value; } }
            public DateTime Date1 { get { return _date1; } set { _date1 = value; } }
            public DateTime Date2 { get { return _date2; } set { _date2 = value; } }
            public IUserModification Created { get { return _created; } }
            public IUserModification LastModified { get { return _lastModified; } }

            public bool NewRecord { get { return _newRecord; } set { _newRecord = value; } }
            public bool ChangedRecord { get { return _changedRecord; } set { _changedRecord = value; } }
            public bool DeleteRecord { get { return _deleteRecord; } set { _deleteRecord = value; } }

            #endregion  // Properties

            #region General Helper Functions

            /// <summary>
            /// Decides whether the schedule applies at this moment. An enabled date rule can only
            /// veto: a failing comparison returns false, and a passing one falls through. An
            /// enabled week grid then gives the answer for the current quarter hour. With neither
            /// part enabled the result is true. An operator with no case here, such as Unknown,
            /// lets the date rule pass.
            /// </summary>
            public bool IsActive
            {
                get
                {
                    //
                    //  Date Schedule
                    //      Default Today - No raw date compare active
                    //      Ignore Year - Compare day of year
                    //      After   - Compare acts on day, month and year
                    //      Before  - Compare acts on day, month and year
                    //      Between - Compare acts on day, month and year
                    //      Not Between - Compare acts on day, month and year
                    //
                    if (_useDateSchedule)
                    {
                        // Today's date at midnight, so every comparison below works by day and
                        // ignores the time of day.
                        DateTime now = new DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day);
                        // With IgnoreYear the stored month and day are moved into the current
                        // year; a stored 29 February becomes 28 February in a non-leap year.
                        DateTime d1 = new DateTime(_ignoreYear ? System.DateTime.Now.Year : _date1.Year, _date1.Month, Math.Min(_date1.Day, DateTime.DaysInMonth(_ignoreYear ? System.DateTime.Now.Year : _date1.Year, _date1.Month)));
                        DateTime d2 = new DateTime(_ignoreYear ? System.DateTime.Now.Year : _date2.Year, _date2.Month, Math.Min(_date2.Day, DateTime.DaysInMonth(_ignoreYear ? System.DateTime.Now.Year : _date2.Year, _date2.Month)));

                        switch (_dateOperator)
                        {
                            // With IgnoreYear, d1 already carries the current year, so only month
                            // and day decide. For example, a Date1 of 5 March in any year matches
                            // every 5 March.
                            case DateOperatorEnum.Equals:
                                //  check if they are in the same year unless we are ignoring it
                                if ((!_ignoreYear && (d1.Year != now.Year)) || ((d1.Month != now.Month) || (d1.Day != now.Day)))
                                    return false; // schedule is not active
                                else
                                    break;

                            // Strictly after: on the day of Date1 the schedule is inactive, and it
                            // becomes active the next day.
                            case DateOperatorEnum.After:
                                if (now.CompareTo(d1) <= 0)
                                    return false;
                                else
                                    break;

                            // Strictly before: active up to the day before Date1, inactive from
                            // Date1 on.
                            case DateOperatorEnum.Before:
                                if (now.CompareTo(d1) >= 0)
                                    return false;
                                else
                                    break;

                            // Between and NotBetween are inclusive of both ends. If Date1 falls
                            // after Date2, the range wraps over the year end when IgnoreYear is set
                            // (20 Dec to 5 Jan); otherwise no day is inside it.
                            case DateOperatorEnum.Between:
                                // Wrapped case, Date1 20 Dec and Date2 5 Jan. On 3 Jan, today is
                                // before 20 Dec but not after 5 Jan, so the test fails and the
                                // schedule stays active. On 10 Jan, today is both before 20 Dec
                                // and after 5 Jan, so it is inactive.
                                if ((_ignoreYear && d1 > d2) ? ((now < d1) && (now > d2)) : ((now.CompareTo(d1) < 0) || (now.CompareTo(d2) > 0)))
                                    return false;
                                else
                                    break;

                            case DateOperatorEnum.NotBetween:
                                // Mirror of Between. In the wrapped case 20 Dec to 5 Jan, any day
                                // from 20 Dec on or up to 5 Jan makes the schedule inactive.
                                // Otherwise, any day from d1 to d2 inclusive does.
                                if ((_ignoreYear && d1 > d2) ? ((now >= d1) || (now <= d2)) : ((now >= d1) && (now <= d2)))
                                    return false;
                                else
                                    break;
                        }
                    }

                    //
                    //  Week Schedule
                    //      Default to today and current hour
                    //      Compare against the selected block for the current time
                    //
                    if (_useWeekSchedule)
                    {
                        // Days is indexed Monday first. DayOfWeek gives Sunday 0 and Monday 1, so
                        // Monday maps to 0 and Sunday to 6. The grid must hold seven days whenever
                        // UseWeekSchedule is set.
                        ScheduleDay day = _weekSchedule.Days[(DateTime.Now.DayOfWeek == 0) ? 6 : (int)DateTime.Now.DayOfWeek - 1];
                        // Hours is indexed by the 24-hour clock, 0 to 23.
                        ScheduleHour hour = day.Hours[DateTime.Now.Hour];
                        // Each hour has four quarter-hour flags, read by property name through
                        // reflection. The checks run from the latest quarter down: minute 37 fails
                        // the 45 test and returns the thirty-to-forty-five flag. The names must
                        // match the ScheduleHour properties exactly as spelled here.
                        if (DateTime.Now.Minute >= 45) return (bool)typeof(ScheduleHour).GetProperty("FortyFiveToZero").GetValue(hour, null);
                        if (DateTime.Now.Minute >= 30) return (bool)typeof(ScheduleHour).GetProperty("ThrirtyToFortyFive").GetValue(hour, null);
                        if (DateTime.Now.Minute >= 15) return (bool)typeof(ScheduleHour).GetProperty("FifteenToThirty").GetValue(hour, null);
                        return (bool)typeof(ScheduleHour).GetProperty("ZeroToFifteen").GetValue(hour, null);
                    }

                    // No date veto and no week grid, so the schedule counts as active.
                    return true;
                }
             }

            #endregion  // General Helper Functions

            #region Xml

            public XmlSchema GetSchema()
            {
                // Returning null is the usual IXmlSerializable answer when no schema is supplied.
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                // Without a table, the InstallationId and FolderId elements are read but not
                // resolved, so Installation and Folder keep their earlier values.
                ReadXml(reader, null);
            }
            /// <summary>
            /// Reads the child elements of the current element in any order, each into its field,
            /// and skips unknown elements node by node. With a table, InstallationId and FolderId
            /// are looked up through TableInstallation and TableAdminFolder opened from that table,
            /// and each lookup table is disposed right after. Enum texts go through Enum.Parse,
            /// which accepts the names WriteXml writes with ToString.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader xcr = new XmlChunkReader(reader))
                    {
                        while (xcr.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (xcr.Name)
                            {
                                case "InstallationId":
                                    if (table != null)
                                        using (TableInstallation ti = new TableInstallation(table.Computer, table.Pipe))
                                            _installation = ti.GetInstallationByID(XmlConvert.ToInt32(xcr.ReadElementContentAsString()));
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;

                                case "FolderId":
                                    if (table != null)
                                        using (TableAdminFolder taf = new TableAdminFolder(table))
                                            _folder = taf.GetAdminFolderByID(XmlConvert.ToInt32(xcr.ReadElementContentAsString()));
                                    else
                                        xcr.ReadElementContentAsString();
                                    break;

                                case "Id":
                                    _id = XmlConvert.ToInt32(xcr.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    _type = (ScheduleTypeEnum)Enum.Parse(typeof(ScheduleTypeEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = xcr.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = xcr.ReadElementContentAsString();
                                    break;
                                case "UseWeekSchedule":
                                    _useWeekSchedule = XmlConvert.ToBoolean(xcr.ReadElementContentAsString());
                                    break;
                                case "WeekScheduleDisplay":
                                    _weekScheduleDisplay = (ScheduleWeekDisplayEnum)Enum.Parse(typeof(ScheduleWeekDisplayEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "WeekSchedule":
                                    // The grid is read only when a DateTimePickerWF descendant is
                                    // found; otherwise _weekSchedule keeps its earlier value.
                                    if (xcr.ReadToDescendant("DateTimePickerWF"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(ScheduleWeek));
                                        _weekSchedule = (ScheduleWeek)xs.Deserialize(xcr);
                                    }
                                    xcr.ReadEndElement();
                                    break;

                                case "UseDateSchedule":
                                    _useDateSchedule = XmlConvert.ToBoolean(xcr.ReadElementContentAsString());
                                    break;
                                case "IgnoreYear":
                                    _ignoreYear = XmlConvert.ToBoolean(xcr.ReadElementContentAsString());
                                    break;
                                case "DateOperator":
                                    _dateOperator = (DateOperatorEnum)Enum.Parse(typeof(DateOperatorEnum), xcr.ReadElementContentAsString());
                                    break;
                                case "Date1":
                                    // Dates are read in Local mode, the same mode WriteXml uses,
                                    // so a round trip keeps local times.
                                    _date1 = XmlConvert.ToDateTime(xcr.ReadElementContentAsString(), XmlDateTimeSerializationMode.Local);
                                    break;
                                case "Date2":
                                    _date2 = XmlConvert.ToDateTime(xcr.ReadElementContentAsString(), XmlDateTimeSerializationMode.Local);
                                    break;

                                case "Created":
                                    // The record is read from a UserModification child; without
                                    // one, _created keeps its earlier value.
                                    if (xcr.ReadToDescendant("UserModification"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                                        _created = (IUserModification)xs.Deserialize(xcr);
                                    }
                                    xcr.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (xcr.ReadToDescendant("UserModification"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                                        _lastModified = (IUserModification)xs.Deserialize(xcr);
                                    }
                                    xcr.ReadEndElement();
                                    break;
                                default:
                                    // Skipping one node at a time moves past unknown elements and
                                    // stray text until the next element or the closing tag.
                                    xcr.Read();
                                    break;
                            }
                        }
                        xcr.ReadEndElement(); // close object element
                    }
                }
            }

            /// <summary>
            /// Writes the child elements ReadXml expects, under the element the caller has opened.
            /// Installation and Folder must be set, because their Ids are read directly. The week
            /// grid is written only when UseWeekSchedule is set, while IgnoreYear, DateOperator and
            /// both dates are always written, even with the date part off.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter xcw = new XmlChunkWriter(writer))
                {
                    xcw.WriteElementString("InstallationId", XmlConvert.ToString(Installation.Id));
                    xcw.WriteElementString("FolderId", XmlConvert.ToString(Folder.Id));
                    xcw.WriteElementString("Id", XmlConvert.ToString(Id));
                    xcw.WriteElementString("Type", Type.ToString());
                    xcw.WriteElementString("Name", Name);
                    xcw.WriteElementString("Description", Description);
                    xcw.WriteElementString("UseWeekSchedule", XmlConvert.ToString(UseWeekSchedule));
                    xcw.WriteElementString("WeekScheduleDisplay", WeekScheduleDisplay.ToString());
                    if (UseWeekSchedule)
                    {
                        xcw.WriteStartElement("WeekSchedule");
                        {
                            XmlSerializer xs = new XmlSerializer(typeof(ScheduleWeek));
                            xs.Serialize(xcw, WeekSchedule);
                        }
                        xcw.WriteEndElement();
                    }
                    xcw.WriteElementString("UseDateSchedule", XmlConvert.ToString(UseDateSchedule));
                    xcw.WriteElementString("IgnoreYear", XmlConvert.ToString(IgnoreYear));
                    xcw.WriteElementString("DateOperator", DateOperator.ToString());
                    xcw.WriteElementString("Date1", XmlConvert.ToString(Date1, XmlDateTimeSerializationMode.Local));
                    xcw.WriteElementString("Date2", XmlConvert.ToString(Date2, XmlDateTimeSerializationMode.Local));

                    // Created and LastModified are written with an XmlSerializer for
                    // UserModification. The stored objects must be of that class, or Serialize
                    // rejects them.
                    xcw.WriteStartElement("Created");
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                        xs.Serialize(xcw, Created);
                    }
                    xcw.WriteEndElement();

                    xcw.WriteStartElement("LastModified");
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                        xs.Serialize(xcw, LastModified);
                    }
                    xcw.WriteEndElement();
                }
            }

            #endregion  // Xml
        }

        #endregion // Class Schedule
    }
}
