/*
 * Maps POP3 account records of the current installation between rows of the "Pop3" table, the
 * nested Pop3 object and an XML form. Rows travel as dictionaries keyed by column name. AddPop3
 * and the update methods build them and hand them to BaseTable, while ToObject turns a stored row
 * back into a Pop3, resolving folder, template and credentials on the way. The XML insert, update
 * and delete methods first read every incoming record through DeserializeItems, which fills Pop3
 * objects with ReadXml. They then apply each record through the same add, update or delete methods
 * and write the stored result into a Result element. PollNow on a record decides whether it is
 * due, and ResetPollNow clears a one-off poll request afterwards.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Listing through Pop3s and name checks through Pop3Exists only see rows whose InstallationId
    /// matches CurrentInstallation.
    /// </summary>
    [Serializable]
    public class TablePop3 : BaseTable, IXmlDataTableSerializable
    {
        /// <summary>
        /// Table name passed to BaseTable and quoted in the error raised when an insert returns no
        /// id.
        /// </summary>
        private const string constTableName = "Pop3";

        #region Public Table Methods

        /// <summary>
        /// Opens the table over a pipe. The next constructor takes a data session manager instead,
        /// and both pass the same table name.
        /// </summary>
        public TablePop3(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {

        }
        public TablePop3(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {

        }

        /// <summary>
        /// Add a new Pop3 record
        /// </summary>
        public IPop3 AddPop3(IAdminUser user, IAdminFolder folder, string name, string description, Pop3TypeEnum type, Pop3ScopeEnum scope, bool enabled, string host, short port, ICredentials credentials, bool extractHeader, IEmailAddress recipient, bool schedule, TimeSpan scheduleInterval, ITemplate tag, bool leaveOnServer, DateTime lastPoll, bool lastPollSuccess, int lastPollCount, string errorMessage, int totalPollCount, bool log)
        {
            // Casts the admin user to IUser and forwards, so both overloads share one insert path.
            // The user only supplies the name stamped into CUser and LMUser.
            return AddPop3((IUser)user, folder, name, description, type, scope, enabled, host, port, credentials, extractHeader, recipient, schedule, scheduleInterval, tag, leaveOnServer, lastPoll, lastPollSuccess, lastPollCount, errorMessage, totalPollCount, log);
        }
        public IPop3 AddPop3(IUser user, IAdminFolder folder, string name, string description, Pop3TypeEnum type, Pop3ScopeEnum scope, bool enabled, string host, short port, ICredentials credentials, bool extractHeader, IEmailAddress recipient, bool schedule, TimeSpan scheduleInterval, ITemplate tag, bool leaveOnServer, DateTime lastPoll, bool lastPollSuccess, int lastPollCount, string errorMessage, int totalPollCount, bool log)
        {
            // Columns left out of this dictionary are not supplied to the insert at all. That is
            // Descriptor without credentials, ScheduleInterval when unscheduled, and TagId without
            // a tag.
            Dictionary<string, object> row = new Dictionary<string, object>();
            // The installation comes from the table, not from the caller, so a record is always
            // added to the current installation.
            row["InstallationId"] = this.CurrentInstallation.Id;
            // folder and recipient are dereferenced without a check, so both must be non-null.
            row["FolderId"] = folder.Id;
            row["Name"] = name;
            row["Description"] = description;
            // Type and Scope are stored as Int16. ToObject unboxes them as Int16, so the column
            // type and this cast must agree.
            row["Type"] = (Int16)type;
            row["Scope"] = (Int16)scope;
            row["Enable"] = enabled;
            row["Host"] = host;
            row["Port"] = port;
            if (credentials != null)
                row["Descriptor"] = credentials.Descriptor;            
            row["ExtractHeader"] = extractHeader;
            row["RecipientEmail"] = recipient.Address;
            row["Schedule"] = schedule;
            // The interval is stored as whole minutes. Convert.ToInt32 rounds half to even, so 90
            // seconds (1.5 minutes) is stored as 2, while 150 seconds (2.5 minutes) is also stored
            // as 2. An unscheduled record leaves the interval out, as ToObject ignores it.
            if (schedule)
                row["ScheduleInterval"] = Convert.ToInt32(scheduleInterval.TotalMinutes);
            // AddTag is the flag ToObject tests before reading TagId. It is true exactly when a
            // tag is given.
            row["AddTag"] = (tag != null);
            if (tag != null)
                row["TagId"] = tag.Id;
            row["LeaveOnServer"] = leaveOnServer;
            // Poll statistics are taken as given here, so a record inserted from XML carries its
            // imported statistics.
            row["LastPoll"] = lastPoll;
            row["LastPollCount"] = lastPollCount;
            row["LastPollSuccess"] = lastPollSuccess;
            row["ErrorMessage"] = errorMessage;
            row["TotalPollCount"] = totalPollCount;
            row["Log"] = log;
            // Creation and last-modified stamps start with the same user. The two DateTime.Now
            // calls may differ by a few ticks.
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            // AddRow returns the new key or null, and null becomes a DataAccessException.
            int? id = base.AddRow(row);
            if (!id.HasValue)
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", constTableName));
            // The record is read back rather than built from the arguments. The caller therefore
            // gets what was stored, including the rounded interval and the resolved folder and
            // template.
            return GetPop3ByID(id.Value);
        }

        public bool UpdatePop3(IAdminUser user, IPop3 pop)
        {
            // Same cast-and-forward as the AddPop3 overload.
            return UpdatePop3((IUser)user, pop);
        }
        public bool UpdatePop3(IUser user, IPop3 pop)
        {
            // Only editable settings and the last-modified stamp are written. InstallationId, the
            // creation stamp and the poll statistics keep their stored values; UpdatePop3PollInfo
            // writes the statistics.
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["FolderId"] = pop.Folder.Id;
            row["Name"] = pop.Name;
            row["Description"] = pop.Description;
            row["Type"] = (Int16)pop.Type;
            row["Scope"] = (Int16)pop.Scope;
            row["Enable"] = pop.Enabled;
            row["Host"] = pop.Host;
            row["Port"] = pop.Port;
            // AddPop3 omits the column when there are no credentials, but here it gets an explicit
            // null, so removing credentials clears the stored descriptor.
            row["Descriptor"] = pop.Credentials == null ? null : pop.Credentials.Descriptor;
            row["ExtractHeader"] = pop.ExtractHeader;
            row["RecipientEmail"] = pop.Recipient.Address;
            row["Schedule"] = pop.Schedule;
            // Same whole-minute rounding as in AddPop3. A TimeSpan.MaxValue interval from an
            // unscheduled record does not fit in an Int32, so the stored interval is kept for it.
            if (pop.Schedule)
                row["ScheduleInterval"] = Convert.ToInt32(pop.ScheduleInterval.TotalMinutes);
            row["AddTag"] = (pop.Tag != null);
            // Removing the tag clears TagId to null and sets AddTag to false. The int? cast gives
            // both branches of the conditional one type.
            row["TagId"] = (pop.Tag == null ? null : (int?)pop.Tag.Id);
            row["LeaveOnServer"] = pop.LeaveOnServer;
            row["Log"] = pop.Log;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;
            // Returns whatever BaseTable.UpdateRow reports for the row with this Id.
            return base.UpdateRow(pop.Id, row);
        }

        /// <summary>
        /// Writes only the five poll statistics and leaves the last-modified stamp alone, so
        /// recording a poll does not count as a user edit.
        /// </summary>
        public bool UpdatePop3PollInfo(IPop3 pop)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["LastPoll"] = pop.LastPoll;
            row["LastPollSuccess"] = pop.LastPollSuccess;
            row["LastPollCount"] = pop.LastPollCount;
            row["ErrorMessage"] = pop.ErrorMessage;
            row["TotalPollCount"] = pop.TotalPollCount;
            return base.UpdateRow(pop.Id, row);
        }

        /// <summary>
        /// Turns a PollNow record back to Normal. Pop3.PollNow tells the caller to do this through
        /// its resetPollNow flag. Until this runs, PollNow keeps returning true for the record on
        /// every call.
        /// </summary>
        public bool ResetPollNow(IPop3 pop)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Type"] = (Int16)Pop3TypeEnum.Normal;
            return base.UpdateRow(pop.Id, row);
        }

        /// <summary>
        /// Deletes by Id alone; no other field of the passed record is looked at.
        /// </summary>
        public bool DeletePop3(IPop3 pop3)
        {
            return base.DeleteRow(pop3.Id);
        }

        public bool Pop3Exists(string name)
        {
            return this.Pop3Exists(name, null);
        }
        /// <summary>
        /// Scans Pop3s, so only records of the current installation count. Names are compared
        /// ignoring case, and the excluded record is matched by Id, which lets a record keep its
        /// own name when renamed. With "Inbox" stored under Id 5, Pop3Exists("INBOX", record 5) is
        /// false, while Pop3Exists("INBOX", null) is true.
        /// </summary>
        public bool Pop3Exists(string name, IPop3 exclude)
        {
            foreach (IPop3 item in this.Pop3s)
            {
                if (string.Compare(item.Name, name, true) == 0)
                {
                    if (exclude == null || exclude.Id != item.Id)
                        return true;
                }
            }
            return false;
        }

        public IPop3 GetPop3ByID(int id)
        {
            // GetByID gives the row as a column dictionary or null, and null passes through as a
            // null record.
            Dictionary<string, object> item = base.GetByID(id);
            if (item != null)
                return this.ToObject(item);
            return null;
        }

        /// <summary>
        /// Builds a new list on each read. Every row in Rows is filtered on InstallationId and
        /// converted through ToObject, which looks up a folder and template per row, so a loop
        /// should read this once.
        /// </summary>
        public List<IPop3> Pop3s
        {
            get
            {
                List<IPop3> pop3s = new List<IPop3>();
                foreach (Dictionary<string, object> row in this.Rows)
                {
                    // The (int) unbox requires InstallationId to be held as an int in the row.
                    if ((int)row["InstallationId"] == this.CurrentInstallation.Id)
                        pop3s.Add(this.ToObject(row));                    
                }
                return pop3s;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inverse of the dictionaries built by AddPop3 and UpdatePop3. The unboxing casts need the
        /// exact stored types: Type, Scope and Port as Int16, ids and counts as int. A null or
        /// empty Descriptor yields no credentials; otherwise Credentials.GetCredentials rebuilds
        /// them. An unscheduled row gets TimeSpan.MaxValue as its interval, and a scheduled one
        /// turns minutes back into a TimeSpan, so 15 becomes 00:15:00. The tag template is loaded
        /// only when AddTag is set.
        /// </summary>
        private IPop3 ToObject(Dictionary<string, object> row)
        {
            return new Pop3(this.CurrentInstallation, new TableAdminFolder(this).GetAdminFolderByID((int)row["FolderId"]), (int)row["Pop3Id"],
                (string)row["Name"], (string)row["Description"], (Pop3TypeEnum)(Int16)row["Type"], (Pop3ScopeEnum)(Int16)row["Scope"], (bool)row["Enable"], (string)row["Host"], (Int16)row["Port"],
                string.IsNullOrEmpty((string)row["Descriptor"]) ? null : Credentials.GetCredentials((string)row["Descriptor"]),                
                (bool)row["ExtractHeader"], new EmailAddress((string)row["RecipientEmail"]), (bool)row["Schedule"], (bool)row["Schedule"] ? new TimeSpan(0, (int)row["ScheduleInterval"],0) : TimeSpan.MaxValue,
                (bool)row["AddTag"] ? new TableTemplate(this).GetTemplateByID((int)row["TagId"]) : null, (bool)row["LeaveOnServer"], (DateTime)row["LastPoll"], (bool)row["LastPollSuccess"], (int)row["LastPollCount"], 
                (string)row["ErrorMessage"], (int)row["TotalPollCount"], (bool)row["Log"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }

        #endregion

        #region XmlSerialization Members        

        #region Pop3

        /// <summary>
        /// In-memory POP3 record handed out by the table and read or written as XML. Installation,
        /// Id and the two modification stamps have no setters, so they come only from the
        /// constructor or from ReadXml.
        /// </summary>
        public class Pop3 : IPop3
        {
            private IInstallation _installation;
            private IAdminFolder _folder;
            /// <summary>
            /// These initializers are overwritten by the constructor, which every instance runs.
            /// The parameterless constructor chains with the same defaults.
            /// </summary>
            private int _id = -1;
            private string _name = "";
            private string _description = "";
            private Pop3TypeEnum _type = Pop3TypeEnum.Normal;
            private Pop3ScopeEnum _scope = Pop3ScopeEnum.Normal;
            private bool _enabled;
            private string _host;
            private Int16 _port;
            private ICredentials _credentials;
            private bool _extractHeader;
            private IEmailAddress _recipient;
            private bool _schedule = false;
            private TimeSpan _scheduleInterval = TimeSpan.MinValue;
            private ITemplate _tag;
            private bool _leaveOnServer;
            private DateTime _lastPoll = System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime;
            private bool _lastPollSuccess;
            private int _lastPollCount;
            private string _errorMessage;
            private int _totalPollCount;
            private bool _log;
            private IUserModification _created;
            private IUserModification _lastModified;
            //local variables - not serialized
            private bool _newRecord = false;
            private bool _changedRecord = false;
            private bool _deleteRecord = false;

            /// <summary>
            /// Gives an empty record: Id -1, and no installation, folder, recipient or stamps. The
            /// interval is TimeSpan.MinValue and LastPoll is the earliest date of the current
            /// calendar. ReadXml overwrites only elements present in its input, so the rest keep
            /// these values.
            /// </summary>
            public Pop3()
                : this(null, null, -1, "", "", Pop3TypeEnum.Normal, Pop3ScopeEnum.Normal ,false, "", 0, null, false, null, false, TimeSpan.MinValue, null, false, 
                System.Globalization.CultureInfo.CurrentCulture.Calendar.MinSupportedDateTime, false, 0, "", 0, false, null, null)
            {

            }
            public Pop3(IInstallation installation, IAdminFolder folder, int id, string name, string description, Pop3TypeEnum type, Pop3ScopeEnum scope, bool enabled, string host, Int16 port, ICredentials credentials, bool extractHeader, IEmailAddress recipient, bool schedule, TimeSpan scheduleInterval, ITemplate tag, 
                bool leaveOnServer, 
                DateTime lastPoll, bool lastPollSuccess, int lastPollCount, string errorMessage, int totalPollCount,
                bool log, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _folder = folder;
                _id = id;
                _name = name;
                _description = description;
                _type = type;
                _scope = scope;
                _enabled = enabled;
                _host = host;
                _port = port;
                _credentials = credentials;
                _extractHeader = extractHeader;
                _recipient = recipient;
                _schedule = schedule;
                _scheduleInterval = scheduleInterval;
                _tag = tag;
                _leaveOnServer = leaveOnServer;
                _lastPoll = lastPoll;
                _lastPollSuccess = lastPollSuccess;
                _lastPollCount = lastPollCount;
                _errorMessage = errorMessage;
                _totalPollCount = totalPollCount;
                _log = log;              
                _created = created;
                _lastModified = lastModified;

            }

            #region IPop3 Members

            public IInstallation Installation
            {
                get { return _installation; }                
            }
            public int Id
            {
                get { return _id; }
            }
            public IAdminFolder Folder
            {
                get { return _folder; }
                set { _folder = value; }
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
            public Pop3TypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }
            public Pop3ScopeEnum Scope
            {
                get { return _scope; }
                set { _scope = value; }
            }
            public bool Enabled
            {
                get { return _enabled; }
                set { _enabled = value; }
            }

            public string Host
            {
                get { return _host; }
                set { _host = value; }
            }
            public Int16 Port
            {
                get { return _port; }
                set { _port = value; }
            }
            public ICredentials Credentials
            {
                get { return _credentials; }
                set { _credentials = value; }
            }
            public bool ExtractHeader
            {
                get { return _extractHeader; }
                set { _extractHeader = value; }
            }
            public IEmailAddress Recipient
            {
                get { return _recipient; }
                set { _recipient = value; }
            }
            public bool Schedule
            {
                get { return _schedule; }
                set { _schedule = value; }
            }
            public TimeSpan ScheduleInterval
            {
                get { return _scheduleInterval; }
                set { _scheduleInterval = value; }
            }
            public ITemplate Tag
            {
                get { return _tag; }
                set { _tag = value; }
            }
            public bool LeaveOnServer
            {
                get { return _leaveOnServer; }
                set { _leaveOnServer = value; }
            }            
            public DateTime LastPoll
            {
                get { return _lastPoll; }
                set { _lastPoll = value; }
            }
            public bool LastPollSuccess
            {
                get { return _lastPollSuccess; }
                set { _lastPollSuccess = value; }
            }
            public int LastPollCount
            {
                get { return _lastPollCount; }
                set { _lastPollCount = value; }
            }
            public string ErrorMessage
            {
                get { return _errorMessage; }
                set { _errorMessage = value; }
            }
            public int TotalPollCount
            {
                get { return _totalPollCount; }
                set { _totalPollCount = value; }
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
            /// <summary>
            /// Decides whether the record is due. A PollNow type wins even when the record is
            /// disabled or unscheduled, and sets resetPollNow so the caller calls ResetPollNow.
            /// Otherwise the record is due when enabled, scheduled, and LastPoll plus the interval
            /// lies before local now. With LastPoll 10:00 and a 15 minute interval it is due at
            /// 10:16 but not at 10:14. Testing Schedule first keeps the TimeSpan.MaxValue interval
            /// of unscheduled rows out of the Add.
            /// </summary>
            public bool PollNow(out bool resetPollNow)
            {
                resetPollNow = false;
                if (_type == Pop3TypeEnum.PollNow)
                {
                    resetPollNow = true;
                    return true;
                }
                if (_enabled && _schedule && (_lastPoll.Add(_scheduleInterval) < System.DateTime.Now))                 
                    return true;
                return false;
            }

            #endregion

            #region IXmlSerializable Members

            /// <summary>
            /// No schema is given; the XML shape is fixed by WriteXml and ReadXml.
            /// </summary>
            public XmlSchema GetSchema()
            {
                return null;
            }
            public void ReadXml(XmlReader reader)
            {
                // Without a table, the InstallationId, FolderId and TagId elements are read and
                // dropped, leaving those fields unchanged.
                this.ReadXml(reader, null);
            }
            /// <summary>
            /// Reads the child elements of the current element in any order. Each case consumes its
            /// element, unknown elements are skipped, and missing ones keep the field's current
            /// value. With a table, ids are resolved into objects through table instances opened
            /// from it and disposed right after. Element names such as HasSchedule and
            /// LastPollErrorMessage must match those WriteXml writes.
            /// </summary>
            public void ReadXml(XmlReader reader, BaseTable table)
            {
                if (reader.MoveToContent() == XmlNodeType.Element)
                {
                    using (XmlChunkReader chunk = new XmlChunkReader(reader))
                    {
                        while (chunk.MoveToContent() == XmlNodeType.Element)
                        {
                            switch (chunk.Name)
                            {
                                case "InstallationId":
                                    // The installation is looked up through a TableInstallation
                                    // opened from the table's Computer and Pipe.
                                    if (table != null)
                                        using (TableInstallation tableInstallation = new TableInstallation(table.Computer, table.Pipe))
                                        {
                                            _installation = tableInstallation.GetInstallationByID(XmlConvert.ToInt32(chunk.ReadElementContentAsString()));
                                            // This break leaves the switch from inside the using
                                            // block, disposing the lookup table on the way out.
                                            break;
                                        }
                                    else
                                        chunk.ReadElementContentAsString();
                                    break;
                                case "FolderId":
                                    if (table != null)
                                        using (TableAdminFolder tableFolder = new TableAdminFolder(table))
                                        {
                                            _folder = tableFolder.GetAdminFolderByID(XmlConvert.ToInt32(chunk.ReadElementContentAsString()));
                                            break;
                                        }
                                    else
                                        chunk.ReadElementContentAsString();
                                    break;
                                case "Id":
                                    _id = XmlConvert.ToInt32(chunk.ReadElementContentAsString());
                                    break;
                                case "Type":
                                    // Enum.Parse takes the member name WriteXml writes; an unknown
                                    // name throws.
                                    _type = (Pop3TypeEnum)Enum.Parse(typeof(Pop3TypeEnum), chunk.ReadElementContentAsString());
                                    break;
                                case "Scope":
                                    _scope = (Pop3ScopeEnum)Enum.Parse(typeof(Pop3ScopeEnum), chunk.ReadElementContentAsString());
                                    break;
                                case "Name":
                                    _name = chunk.ReadElementContentAsString();
                                    break;
                                case "Description":
                                    _description = chunk.ReadElementContentAsString();
                                    break;
                                case "Enabled":
                                    _enabled = XmlConvert.ToBoolean(chunk.ReadElementContentAsString());
                                    break;
                                case "Host":
                                    _host = chunk.ReadElementContentAsString();
                                    break;
                                case "Port":
                                    // XmlConvert.ToInt16 throws for a port above 32767, the same
                                    // Int16 range the Port column holds.
                                    _port = XmlConvert.ToInt16(chunk.ReadElementContentAsString());
                                    break;
                                case "Credentials":
                                    // The wrapper element holds the serialized credentials.
                                    // ReadToDescendant moves onto the inner Credentials element,
                                    // and ReadEndElement then closes the wrapper.
                                    if (chunk.ReadToDescendant("Credentials"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(Credentials));
                                        _credentials = (ICredentials)xs.Deserialize(chunk);
                                    }
                                    chunk.ReadEndElement();
                                    break;
                                case "ExtractHeader":
                                    _extractHeader = XmlConvert.ToBoolean(chunk.ReadElementContentAsString());
                                    break;
                                case "Recipient":
                                    _recipient = new EmailAddress(chunk.ReadElementContentAsString());
                                    break;
                                case "HasSchedule":
                                    _schedule = XmlConvert.ToBoolean(chunk.ReadElementContentAsString());
                                    break;
                                case "ScheduleInterval":
                                    // TimeSpan.Parse reads the ToString form WriteXml writes, such
                                    // as 00:15:00.
                                    _scheduleInterval = TimeSpan.Parse(chunk.ReadElementContentAsString());
                                    break;
                                case "TagId":
                                    if (table != null)
                                        using (TableTemplate tableTemplate = new TableTemplate(table))
                                        {
                                            _tag = tableTemplate.GetTemplateByID(XmlConvert.ToInt32(chunk.ReadElementContentAsString()));
                                            break;
                                        }
                                    else
                                        chunk.ReadElementContentAsString();
                                    break;
                                case "LeaveOnServer":
                                    _leaveOnServer = XmlConvert.ToBoolean(chunk.ReadElementContentAsString());
                                    break;
                                case "LastPoll":
                                    // Local mode matches WriteXml, so the value stays comparable
                                    // with the local now used in PollNow.
                                    _lastPoll = XmlConvert.ToDateTime(chunk.ReadElementContentAsString(),XmlDateTimeSerializationMode.Local);
                                    break;
                                case "LastPollSuccess":
                                    _lastPollSuccess = XmlConvert.ToBoolean(chunk.ReadElementContentAsString());
                                    break;
                                case "LastPollCount":
                                    _lastPollCount = XmlConvert.ToInt32(chunk.ReadElementContentAsString());
                                    break;
                                case "LastPollErrorMessage":
                                    _errorMessage = chunk.ReadElementContentAsString();
                                    break;
                                case "TotalPollCount":
                                    _totalPollCount = XmlConvert.ToInt32(chunk.ReadElementContentAsString());
                                    break;
                                case "Log":
                                    _log = XmlConvert.ToBoolean(chunk.ReadElementContentAsString());
                                    break;
                                case "Created":
                                    // Same wrapper handling as Credentials, with a nested
                                    // UserModification element.
                                    if (chunk.ReadToDescendant("UserModification"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                                        _created = (IUserModification)xs.Deserialize(chunk);
                                    }
                                    chunk.ReadEndElement();
                                    break;
                                case "LastModified":
                                    if (chunk.ReadToDescendant("UserModification"))
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(UserModification));
                                        _lastModified = (IUserModification)xs.Deserialize(chunk);
                                    }
                                    chunk.ReadEndElement();
                                    break;
                                default:
                                    // Skip consumes the whole unknown element so the loop moves on
                                    // to the next sibling.
                                    chunk.Skip();
                                    break;
                            }
                        }
                        chunk.ReadEndElement(); //Exits the element            
                    }
                }
            }
            /// <summary>
            /// Writes the elements ReadXml expects. Installation, Folder and Recipient are
            /// dereferenced, so they must be set. TagId is written only when there is a tag, so a
            /// fresh record read back without it keeps a null tag. ScheduleInterval is written even
            /// when unscheduled, for example as the TimeSpan.MaxValue from ToObject.
            /// </summary>
            public void WriteXml(XmlWriter writer)
            {
                using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
                {
                    chunk.WriteElementString("InstallationId", XmlConvert.ToString(this.Installation.Id));
                    chunk.WriteElementString("FolderId", XmlConvert.ToString(this.Folder.Id));
                    chunk.WriteElementString("Id", XmlConvert.ToString(this.Id));
                    chunk.WriteElementString("Scope", this.Scope.ToString());
                    chunk.WriteElementString("Type", this.Type.ToString());
                    chunk.WriteElementString("Name", this.Name);
                    chunk.WriteElementString("Description", this.Description);
                    chunk.WriteElementString("Enabled", XmlConvert.ToString(this.Enabled));
                    chunk.WriteElementString("Host", this.Host);
                    chunk.WriteElementString("Port", XmlConvert.ToString(this.Port));
                    chunk.WriteStartElement("Credentials");
                    XmlSerializer xs1 = new XmlSerializer(typeof(Credentials));
                    xs1.Serialize(chunk, this.Credentials);
                    chunk.WriteEndElement();
                    chunk.WriteElementString("ExtractHeader", XmlConvert.ToString(this.ExtractHeader));
                    chunk.WriteElementString("Recipient", this.Recipient.ToString());
                    chunk.WriteElementString("HasSchedule", XmlConvert.ToString(this.Schedule));
                    chunk.WriteElementString("ScheduleInterval", this.ScheduleInterval.ToString());                    
                    if (this.Tag != null)
                        chunk.WriteElementString("TagId", XmlConvert.ToString(this.Tag.Id));
                    chunk.WriteElementString("LeaveOnServer", XmlConvert.ToString(this.LeaveOnServer));
                    chunk.WriteElementString("LastPoll", XmlConvert.ToString(this.LastPoll,XmlDateTimeSerializationMode.Local));
                    chunk.WriteElementString("LastPollSuccess", XmlConvert.ToString(this.LastPollSuccess));
                    chunk.WriteElementString("LastPollCount", XmlConvert.ToString(this.LastPollCount));
                    chunk.WriteElementString("LastPollErrorMessage", this.ErrorMessage);
                    chunk.WriteElementString("TotalPollCount", XmlConvert.ToString(this.TotalPollCount));
                    chunk.WriteElementString("Log", XmlConvert.ToString(this.Log));
                    chunk.WriteStartElement("Created");
                    // One serializer instance writes both modification stamps.
                    XmlSerializer xs2 = new XmlSerializer(typeof(UserModification));
                    xs2.Serialize(chunk, this.Created);
                    chunk.WriteEndElement();
                    chunk.WriteStartElement("LastModified");
                    xs2.Serialize(chunk, this.LastModified);
                    chunk.WriteEndElement();
                }
            }

            #endregion
        }

        /// <summary>
        /// Type used both to build the record serializer and, in GetRowsXml, to find a property by
        /// name.
        /// </summary>
        private Type XmlSerializationType
        {
            get { return typeof(Pop3); }
        }
        private XmlDataRecordSerializer _xmlSerializer;
        /// <summary>
        /// Created on first use and kept for the life of this table instance.
        /// </summary>
        private XmlDataRecordSerializer XmlSerializer
        {
            get
            {
                if (_xmlSerializer == null)
                    _xmlSerializer = new XmlDataRecordSerializer(this.XmlSerializationType);
                return _xmlSerializer;
            }
        }

        #endregion

        #region IXmlDataTableSerializable Members

        /// <summary>
        /// Deletes all records in the stream
        /// </summary>
        public void DeleteRowsXml(XmlReader reader, XmlWriter writer)
        {
            // Every input record is parsed before any deletion. For each one, the currently stored
            // version is written to the result before the row is deleted by Id, so the output
            // shows what was removed.
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");
                foreach (IPop3 item in this.DeserializeItems(reader))
                {
                    this.XmlSerializer.Serialize(chunk, this.GetPop3ByID(item.Id));
                    this.DeletePop3(item);
                }
                chunk.WriteEndElement();
            }
        }
        /// <summary>
        /// Gets all the rows in xml format
        /// </summary>
        public void GetRowsXml(XmlWriter writer)
        {
            // -1 is the id the id overload treats as matching every record.
            this.GetRowsXml(writer, -1);
        }
        public void GetRowsXml(XmlWriter writer, string findColumn, object findValue)
        {
            // findColumn must name a public property of Pop3, matched case-sensitively.
            // object.Equals also compares the boxed types, so Port matches only a short: a
            // findValue of int 110 finds nothing.
            PropertyInfo prop = this.XmlSerializationType.GetProperty(findColumn);
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");
                foreach (IPop3 item in this.Pop3s)
                {
                    if (object.Equals(prop.GetValue(item, null), findValue))
                    {
                        this.XmlSerializer.Serialize(chunk, item);
                    }
                }
                chunk.WriteEndElement();
            }
        }
        /// <summary>
        /// Gets a record by Id in xml format
        /// </summary>
        public void GetRowsXml(XmlWriter writer, int id)
        {
            // Lists records of the current installation only, since it scans Pop3s. An id of -1
            // returns all of them.
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");
                foreach (IPop3 item in this.Pop3s)
                {
                    if (id == -1 || item.Id == id)
                    {
                        this.XmlSerializer.Serialize(writer, item);
                    }
                }
                chunk.WriteEndElement();
            }
        }
        /// <summary>
        /// Inserts all records in xml format
        /// </summary>
        public void InsertRowsXml(System.Xml.XmlReader reader, System.Xml.XmlWriter writer, IUser user)
        {
            // Each parsed record is inserted through AddPop3 under the given user. Its Id and its
            // Created and LastModified stamps from the input are therefore replaced, and the
            // output holds the new stored record. A record with no FolderId or Recipient element
            // fails in AddPop3.
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");
                foreach (IPop3 item in this.DeserializeItems(reader))
                {
                    IPop3 newItem = this.AddPop3(user, item.Folder, item.Name, item.Description, item.Type, item.Scope, item.Enabled, item.Host, item.Port, item.Credentials, item.ExtractHeader, item.Recipient, 
                        item.Schedule, item.ScheduleInterval, item.Tag, 
                        item.LeaveOnServer, 
                        item.LastPoll, item.LastPollSuccess, item.LastPollCount, item.ErrorMessage, item.TotalPollCount, 
                        item.Log);
                    this.XmlSerializer.Serialize(writer, newItem);
                }
                chunk.WriteEndElement();
            }
        }
        /// <summary>
        /// Updates all records in xml format
        /// </summary>
        public void UpdateRowsXml(XmlReader reader, XmlWriter writer, IUser user)
        {
            // Each parsed record is written through UpdatePop3, so poll statistics and stamps in
            // the input are not stored. It is then read back by Id, and the stored version is
            // written out.
            using (XmlChunkWriter chunk = new XmlChunkWriter(writer))
            {
                chunk.WriteStartElement("Result");
                foreach (IPop3 item in this.DeserializeItems(reader))
                {
                    this.UpdatePop3(user, item);
                    this.XmlSerializer.Serialize(writer, this.GetPop3ByID(item.Id));
                }
                chunk.WriteEndElement();
            }
        }

        /// <summary>
        /// Reads the container element and collects every child whose name equals the table's Name,
        /// deserialized with this table so installation, folder and tag ids resolve. Other nodes
        /// are stepped over with Read. The full list is built before the caller acts, so a parse
        /// error ends the call before any row changes.
        /// </summary>
        private List<IPop3> DeserializeItems(XmlReader reader)
        {
            List<IPop3> items = new List<IPop3>();
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader chunk = new XmlChunkReader(reader))
                {
                    while (chunk.MoveToContent() == XmlNodeType.Element)
                    {
                        if (chunk.Name == this.Name)
                            items.Add((IPop3)this.XmlSerializer.Deserialize(chunk, this));
                        else
                            chunk.Read();
                    }
                    chunk.ReadEndElement();
                }
            }
            return items;

        }
        #endregion

        #endregion
    }
}
