/*
 * Keeps a rolling, per-installation history of processed messages in the "History" table,
 * addressed through the "PK" index by the pair (HistoryId, InstallationId). Row 0 of each
 * installation is a control row: its Size column holds the slot count plus one, and its
 * ProcessTime column holds the last slot handed out. PrepareTable must create that row before
 * UpdateNextHistoryEntry runs, because GetNextHistoryID throws without it. UpdateNextHistoryEntry
 * takes the next slot from the counter and either inserts or overwrites that row, so once the
 * counter wraps, the oldest entries are replaced. Entries come back as HistoryEx records without
 * their raw bytes, which GetHistoryDataByID reads separately.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;

using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.Common;
using System.Net;
using Microsoft.Isam.Esent.Interop;
using System.Web;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Resources;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Each write is built here as a column-name-to-value dictionary and passed to the inherited
    /// row methods; reads come back in the same dictionary form.
    /// </summary>
    public class TableHistoryEx : BaseTable
    {
        private const string constTableName = "History";

        public TableHistoryEx(IComputer computer, string pipe)
            : base(computer, pipe, constTableName)
        {
            LazyFlush = false;
        }

        public TableHistoryEx(IComputer computer, IDataSessionManager dsm)
            : base(computer, dsm, constTableName)
        {
            LazyFlush = false;
        }

        #region Methods

        /// <summary>
        /// Writes one history entry into the next ring slot and returns it as a HistoryEx. The slot
        /// is looked up by (id, installationId). When the row is absent, it is added with its key
        /// columns; otherwise the existing row's non-key columns are overwritten. ipAddress, sender
        /// and recipients are each dereferenced, so none of them may be null.
        /// </summary>
        public IHistoryEx UpdateNextHistoryEntry(int installationId, DateTime date, TimeSpan processTime, IPAddress ipAddress, IEmailAddress sender, IRecipientList recipients, string subject, int sizeKb, HistoryFromActionEnum fromAction, string fromActionData, HistoryToActionEnum toAction, string toActionData, string categories, byte[] data)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Date"] = date;
            // Stored as whole milliseconds. Convert.ToInt32 rounds, so 1.6 ms is stored as 2, and
            // a span above int.MaxValue milliseconds (about 24.8 days) throws OverflowException.
            row["ProcessTime"] = Convert.ToInt32(processTime.TotalMilliseconds);
            // IPAddress.None is stored as a null column, and ToObject turns a null column back
            // into IPAddress.None.
            row["IpAddress"] = (ipAddress.Equals(IPAddress.None) ? null : ipAddress.ToString());
            row["Sender"] = sender.Address;
            // Only the addresses are stored and display names are dropped; ToObject rebuilds a
            // RecipientList from this text.
            row["Recipients"] = recipients.Format(RecipientListTypeEnum.EmailAddressOnly);
            row["Subject"] = subject;
            row["Size"] = sizeKb;
            row["FromAction"] = (short)fromAction;
            row["FromActionData"] = fromActionData;
            row["ToAction"] = (short)toAction;
            row["ToActionData"] = toActionData;
            row["Categories"] = categories;
            row["Data"] = data;

            // The counter in row 0 is advanced here, inside GetNextHistoryID's lock; the insert or
            // update below runs after that lock is released.
            int id = GetNextHistoryID(installationId);
            List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
            index.Add(new DBIndexValueDefinition(typeof(Int32), id));
            index.Add(new DBIndexValueDefinition(typeof(Int32), installationId));

            // A row with this key means the slot was written before, for example after the counter
            // wrapped, so its contents get replaced.
            List<Dictionary<string, object>> rows = GetByIndex("PK", index);
            if (rows.Count == 0)
            {
                row["HistoryId"] = id;
                row["InstallationId"] = installationId;
                AddRow(row);
            }
            else
            {
                // The update dictionary is sent without the key columns. They are added afterwards
                // only so that ToObject, which reads HistoryId and InstallationId, can build the
                // returned record.
                UpdateRow("PK", index, row);
                row["HistoryId"] = id;
                row["InstallationId"] = installationId;
            }
            // ToObject does not read Data, so the returned record carries no payload;
            // GetHistoryDataByID reads it from the stored row.
            row["Data"] = null;
            return ToObject(row);
        }

        /// <summary>
        /// Static, so one lock is shared by every TableHistoryEx instance in the process and by
        /// every installation. It serializes the read-increment-write of the counter.
        /// </summary>
        private static object nextIdLock = new object();
        /// <summary>
        /// Hands out the next slot number for an installation by reading control row 0, adding one
        /// to its ProcessTime and writing the result back. The value wraps to 1 once it reaches
        /// Size, so ids run from 1 to Size - 1 and slot 0 stays reserved for the control row.
        /// Example: after PrepareTable(installationId, 2000), Size is 2001. A counter of 1999
        /// yields 2000; a counter of 2000 yields 2001, which is not below 2001, so 1 is returned.
        /// </summary>
        public int GetNextHistoryID(int installationId)
        {
            lock (nextIdLock)
            {
                List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
                index.Add(new DBIndexValueDefinition(typeof(Int32), 0));
                index.Add(new DBIndexValueDefinition(typeof(Int32), installationId));

                List<Dictionary<string, object>> rows = GetByIndex("PK", index);
                if (rows.Count == 0)
                {
                    // Raised when PrepareTable has not yet created the control row for this
                    // installation.
                    throw new Exception("Row 0 not found");
                }

                int size = (int)rows[0]["Size"];

                int valToUse = (int)rows[0]["ProcessTime"] + 1;
                if (valToUse >= size) { valToUse = 1; }

                Dictionary<string, object> row = new Dictionary<string, object>();
                // Only ProcessTime is written, so Size and the other columns of row 0 keep their
                // values.
                row.Add("ProcessTime", valToUse);

                UpdateRow("PK", index, row);

                return valToUse;
            }
        }

        /// <summary>
        /// Returns the stored message bytes for one slot, or null when no row has that key. Asking
        /// for id 0 returns the control row's Data, which PrepareTable sets to null.
        /// </summary>
        public Byte[] GetHistoryDataByID(int installationId, int id)
        {
            List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
            index.Add(new DBIndexValueDefinition(typeof(Int32), id));
            index.Add(new DBIndexValueDefinition(typeof(Int32), installationId));

            List<Dictionary<string, object>> rows = GetByIndex("PK", index);
            if (rows.Count > 0)
            {
                return (byte[])rows[0]["Data"];
            }

            return null;
        }

        /// <summary>
        /// Covers every row in Rows whose HistoryId is above zero, which leaves out the control
        /// rows. No installation filter is applied here, so entries of every installation present
        /// in Rows are returned.
        /// </summary>
        public List<IHistoryEx> HistoryEntries
        {
            get
            {
                List<IHistoryEx> entries = new List<IHistoryEx>();

                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((int)row["HistoryId"] > 0)
                    {
                        entries.Add(ToObject(row));
                    }
                }

                return entries;
            }
        }

        /// <summary>
        /// Reads the number of slots from control row 0 (its Size less one); returns 2000 when that
        /// row does not exist yet.
        /// </summary>
        public int GetHistoryTableSize(int installationId)
        {
            List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
            index.Add(new DBIndexValueDefinition(typeof(Int32), 0));
            index.Add(new DBIndexValueDefinition(typeof(Int32), installationId));

            List<Dictionary<string, object>> rows = GetByIndex("PK", index);
            if (rows.Count > 0)
            {
                // Undoes the +1 that PrepareTable adds: a stored Size of 2001 gives 2000.
                return Convert.ToInt32(rows[0]["Size"]) - 1;
            }

            return 2000;
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds a HistoryEx from a row dictionary. Each column must be present and boxed as the
        /// exact type cast here (int, short, DateTime or string), otherwise unboxing throws. Size
        /// becomes SizeKB, ProcessTime milliseconds become a TimeSpan, and Data is never read.
        /// </summary>
        private IHistoryEx ToObject(Dictionary<string, object> row)
        {
            return new HistoryEx(
                (int)row["InstallationId"],
                (int)row["HistoryId"],
                (DateTime)row["Date"],
                TimeSpan.FromMilliseconds((int)row["ProcessTime"]),
                row["IpAddress"] == null ? IPAddress.None : IPAddress.Parse((string)row["IpAddress"]),
                new EmailAddress((string)row["Sender"]),
                new RecipientList((string)row["Recipients"]),
                (string)row["Subject"],
                (int)row["Size"],
                (HistoryFromActionEnum)(short)row["FromAction"],
                (string)row["FromActionData"],
                (HistoryToActionEnum)(short)row["ToAction"],
                (string)row["ToActionData"],
                (string)row["Categories"]
            );
        }

        /// <summary>
        /// Creates or resets control row 0 for an installation, with Size set to entries + 1 so
        /// that GetNextHistoryID hands out ids 1 to entries. On an existing row the update leaves
        /// ProcessTime out, so the counter position survives; if the new Size is not above the old
        /// counter plus one, the next id wraps to 1. Example: with the counter at 1500,
        /// PrepareTable(installationId, 1000) sets Size 1001, and the next call computes 1501,
        /// which is at least 1001, so it returns 1. Slot rows above the new size are not removed.
        /// </summary>
        public void PrepareTable(int installationId, int entries)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Date"] = DateTime.Now;
            row["Size"] = entries + 1;
            row["IpAddress"] = null;
            row["Sender"] = "";
            row["Recipients"] = "";
            row["Subject"] = null;
            row["FromAction"] = (short)0;
            row["FromActionData"] = null;
            row["ToAction"] = (short)0;
            row["ToActionData"] = null;
            row["Categories"] = null;
            row["Data"] = null;

            List<DBIndexValueDefinition> index = new List<DBIndexValueDefinition>();
            index.Add(new DBIndexValueDefinition(typeof(Int32), 0));
            index.Add(new DBIndexValueDefinition(typeof(Int32), installationId));

            List<Dictionary<string, object>> rows = GetByIndex("PK", index);
            if (rows.Count == 0)
            {
                row["HistoryId"] = 0;
                row["InstallationId"] = installationId;
                // A counter of 0 makes the first GetNextHistoryID call return 1.
                row["ProcessTime"] = 0;

                AddRow(row);
            }
            else
            {
                UpdateRow("PK", index, row);
            }
        }
        #endregion

        #region Nested Classes

        // this class is serialized!! keep format consistent!!
        [Serializable]
        public class HistoryEx : IHistoryEx, ITableRecord, IHistoryExWebSafe
        {
            private int _installationId;
            private int _id;
            private DateTime _date;
            private TimeSpan _processTime;
            private IPAddress _ipAddress;
            private IEmailAddress _sender;
            private IRecipientList _recipients;
            private string _subject;
            private int _sizeKB;
            private HistoryFromActionEnum _fromAction;
            private string _fromActionData;
            private HistoryToActionEnum _toAction;
            private string _toActionData;
            private string _categories;

            /// <summary>
            /// These flags start false, and this class changes them only through their public
            /// setters.
            /// </summary>
            private bool _newRecord = false;
            private bool _changedRecord = false;
            private bool _deleteRecord = false;

            /// <summary>
            /// Keeps the reference arguments such as sender and recipients as the same objects it
            /// receives; only the address is copied, as noted below.
            /// </summary>
            public HistoryEx(int installationId, int id, DateTime date, TimeSpan processTime, IPAddress ipAddress, IEmailAddress sender, IRecipientList recipients, string subject, int sizeKB, HistoryFromActionEnum fromAction, string fromActionData, HistoryToActionEnum toAction, string toActionData, string categories)
            {
                _installationId = installationId;
                _id = id;
                _date = date;
                _processTime = processTime;
                // A copy: IPAddress.None and the other shared addresses are of a type that Mono can't serialize.
                _ipAddress = ipAddress == null ? null : new IPAddress(ipAddress.GetAddressBytes());
                _sender = sender;
                _recipients = recipients;
                _subject = subject;
                _sizeKB = sizeKB;
                _fromAction = fromAction;
                _fromActionData = fromActionData;
                _toAction = toAction;
                _toActionData = toActionData;
                _categories = categories;
            }

            #region Properties
            public int InstallationId
            {
                get { return _installationId; }
            }
            public int Id
            {
                get { return _id; }
            }
            public DateTime Date
            {
                get { return _date; }
                // Date is the only history value that can be changed after construction; the
                // others are read-only.
                set { _date = value; }
            }
            public TimeSpan ProcessTime
            {
                get { return _processTime; }
            }
            public IPAddress IpAddress
            {
                get { return _ipAddress; }
            }
            public IEmailAddress Sender
            {
                get { return _sender; }
            }
            public IRecipientList Recipients
            {
                get { return _recipients; }
            }
            public string Subject
            {
                get { return _subject; }
            }
            public int SizeKB
            {
                get { return _sizeKB; }
            }
            public HistoryFromActionEnum FromAction
            {
                get { return _fromAction; }
            }
            public string FromActionData
            {
                get { return _fromActionData; }
            }

            public HistoryToActionEnum ToAction
            {
                get { return _toAction; }
            }
            public string ToActionData
            {
                get { return _toActionData; }
            }

            /// <summary>
            /// Picks a localized text by the pair of from- and to-actions, passing the action data
            /// as format arguments. From MonitoringFolder, only Deliver, MoveToMonitoringFolder and
            /// Delete are mapped. ChallengeResponse gets one text whatever the to-action is. Any
            /// other from-action maps five to-actions. Every remaining pair, for example
            /// MonitoringFolder with Redirect, falls through to the exception.
            /// </summary>
            public string ActionDescription
            {
                get
                {
                    switch (_fromAction)
                    {
                        case HistoryFromActionEnum.MonitoringFolder:
                            switch (_toAction)
                            {
                                case HistoryToActionEnum.Deliver:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_ACCEPTEDFROMFOLDER", new object[] { _fromActionData });
                                case HistoryToActionEnum.MoveToMonitoringFolder:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_MOVEDFROMFOLDER", new object[] { _fromActionData, _toActionData });
                                case HistoryToActionEnum.Delete:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_DELETEDFROMFOLDER", new object[] { _fromActionData });
                            }
                            break;
                        case HistoryFromActionEnum.ChallengeResponse:
                            return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_DELIVEREDFROMCR");
                        default:
                            switch (_toAction)
                            {
                                case HistoryToActionEnum.Deliver:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_MESSAGEDELIVERED");
                                case HistoryToActionEnum.MoveToMonitoringFolder:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_MOVEDTOFOLDER", new object[] { _toActionData });
                                case HistoryToActionEnum.Redirect:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_REDIRECTEDTOEMAIL", new object[] { _toActionData });
                                case HistoryToActionEnum.Delete:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_MESSAGEDELETED");
                                case HistoryToActionEnum.MoveToJunkFolder:
                                    return ResourceUtils.GetString("PP4_HISTORY_TASKLIST_DELIVEREDTOJUNKFOLDER");
                            }
                            break;
                    }

                    // Reached through the breaks above, for pairs that have no entry.
                    throw new Exception("Unknown action");
                }
            }

            /// <summary>
            /// Mirrors ActionDescription pair for pair and throws on the same unmapped pairs, so a
            /// change to one mapping should be made in the other too.
            /// </summary>
            public int ActionIconId
            {
                get
                {
                    switch (_fromAction)
                    {
                        case HistoryFromActionEnum.MonitoringFolder:
                            switch (_toAction)
                            {
                                case HistoryToActionEnum.Deliver:
                                    return 4;

                                case HistoryToActionEnum.MoveToMonitoringFolder:
                                    return 6;

                                case HistoryToActionEnum.Delete:
                                    return 5;

                            }

                            break;
                        case HistoryFromActionEnum.ChallengeResponse:
                            return 4;
                        default:
                            switch (_toAction)
                            {
                                case HistoryToActionEnum.Deliver:
                                    return 4;

                                case HistoryToActionEnum.MoveToMonitoringFolder:
                                    return 6;

                                case HistoryToActionEnum.Redirect:
                                    return 7;

                                case HistoryToActionEnum.Delete:
                                    return 5;

                                case HistoryToActionEnum.MoveToJunkFolder:
                                    return 8;
                            }

                            break;
                    }

                    throw new Exception("Unknown action");
                }
            }

            public string Categories
            {
                get { return _categories; }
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

            #endregion

            #region Interface IHistoryExWebSafe

            /// <summary>
            /// Returns an empty string for IPAddress.None and IPAddress.Any, and the address text
            /// otherwise. ToObject never passes null here; it uses IPAddress.None for a missing
            /// address.
            /// </summary>
            public string IpAddressWebSafe
            {
                get { return (!IpAddress.Equals(IPAddress.None) && !IpAddress.Equals(IPAddress.Any) ? IpAddress.ToString() : ""); }
            }

            /// <summary>
            /// HTML-encoded so that sender, recipient, subject and category text can be placed in
            /// markup as literal text.
            /// </summary>
            public string SenderWebSafe
            {
                get { return HttpUtility.HtmlEncode(Sender.DisplayName); }
            }

            public string RecipientsWebSafe
            {
                // Shows display names, whereas the stored recipient text holds addresses only.
                get { return HttpUtility.HtmlEncode(Recipients.Format(RecipientListTypeEnum.DisplayNameOnly)); }
            }

            public string SubjectWebSafe
            {
                get { return HttpUtility.HtmlEncode(Subject); }
            }

            public string ActionDescriptionWebSafe
            {
                // Throws like ActionDescription for an unmapped action pair; the encoding does not
                // catch it.
                get { return HttpUtility.HtmlEncode(ActionDescription); }
            }

            public string CategoriesWebSafe
            {
                get { return HttpUtility.HtmlEncode(Categories); }
            }

            #endregion
        }

        #endregion
    }
}
