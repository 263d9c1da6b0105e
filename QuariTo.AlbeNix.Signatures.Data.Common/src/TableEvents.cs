/*
 * Stores events per installation in the "Events" table as a fixed-size ring. Each installation has
 * a control row with EventId 0. Its Description holds the wrap limit as text and its Data holds
 * the last issued id as four bytes. PrepareTable must run first to create or reset that row;
 * GetNextEventID then advances the counter under a lock, and AddEvent uses the id to insert a row
 * or overwrite the one already holding it. Rows are read back through ToObject into EventEx
 * objects, which also carry change flags and HTML-encoded text.
 */
using System;
using System.Collections.Generic;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    #region class TableEvents
    public class TableEventsEx : BaseTable
    {
        /// <summary>
        /// Table name handed to both base constructors.
        /// </summary>
        const string constTableName = "Events";

        /// <summary>
        /// Static, so every instance in the process shares it and the read-increment-write of a
        /// control row runs one caller at a time.
        /// </summary>
        static private readonly object nextIdLock = new object();
        #region constructors
        public TableEventsEx(IComputer computer, string pipe) : base(computer, pipe, constTableName)
        {
            LazyFlush = false;
        }

        public TableEventsEx(IComputer computer, IDataSessionManager dsm) : base(computer, dsm, constTableName)
        {
            LazyFlush = false;
        }

        /// <summary>
        /// Builds the data columns first, takes the next ring id, then either inserts a new row or
        /// overwrites the row that already has that id, so once the ring has wrapped the event in
        /// that slot is replaced.
        /// </summary>
        public IEventEx AddEvent(int installationId, DateTime date, QuariTo.AlbeNix.Signatures.Common.AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data, Guid dynamicUpdateGuid)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Date"] = date;
            row["Component"] = (short)component;
            row["Type"] = (short)type;
            row["Description"] = description;
            row["Data"] = data;
            // Stored as text; ToObject turns it back with new Guid(string).
            row["DynamicUpdateGuid"] = dynamicUpdateGuid.ToString();

            int newId = GetNextEventID(installationId);

            List<DBIndexValueDefinition> pkValueList = new List<DBIndexValueDefinition>();
            pkValueList.Add(new DBIndexValueDefinition(typeof(int), newId));
            pkValueList.Add(new DBIndexValueDefinition(typeof(int), installationId));

            // The ring id may already be in use from an earlier lap, so the composite key
            // (EventId, InstallationId) is looked up before choosing insert or update.
            List<Dictionary<string, object>> results = GetByIndex("PK", pkValueList);
            if (results.Count == 0)
            {
                // A new row needs its key columns in the dictionary before AddRow.
                row["EventId"] = newId;
                row["InstallationId"] = installationId;
                AddRow(row);
            }
            else
            {
                // The key columns are set only after this call, so the dictionary passed to
                // UpdateRow holds just the data columns; they are added afterwards because
                // ToObject reads them.
                UpdateRow("PK", pkValueList, row);
                row["EventId"] = newId;
                row["InstallationId"] = installationId;
            }

            return ToObject(row);
        }

        /// <summary>
        /// Looks up by id alone through the base table and returns null when no row comes back.
        /// </summary>
        public IEventEx GetEventByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row == null) return null;

            return ToObject(row);
        }

        /// <summary>
        /// Reads the control row for the installation, computes last id plus one, wraps it, and
        /// writes it back inside the lock so two callers cannot get the same value from one read.
        /// </summary>
        public int GetNextEventID(int installationId)
        {
            int nextID;
            lock (nextIdLock)
            {
                List<DBIndexValueDefinition> pkValueList = new List<DBIndexValueDefinition>();
                pkValueList.Add(new DBIndexValueDefinition(typeof(int), 0));
                pkValueList.Add(new DBIndexValueDefinition(typeof(int), installationId));

                List<Dictionary<string, object>> results = GetByIndex("PK", pkValueList);
                // The control row exists only after PrepareTable has run for this installation.
                if (results.Count == 0)
                    throw new Exception("Row 0 not found");
                // PrepareTable writes entries + 1 here as a decimal string.
                int maxID = Convert.ToInt32(results[0]["Description"]);
                // Data holds the last issued id as the four bytes from BitConverter.GetBytes, read
                // back from offset 0.
                nextID = BitConverter.ToInt32((byte[])results[0]["Data"], 0) + 1;
                // Example: entries = 3 gives maxID = 4; after ids 1, 2 and 3, the next value is 4,
                // which is not below 4, so it wraps to 1. Ids therefore run 1 to entries and never
                // reach 0, the control row's id.
                if (nextID >= maxID)
                    nextID = 1;
                Dictionary<string, object> row = new Dictionary<string, object>();
                // Only Data is written back, so the limit and other control columns stay as
                // PrepareTable set them.
                row.Add("Data", BitConverter.GetBytes(nextID));

                UpdateRow("PK", pkValueList, row);
            }
            return nextID;
        }

        #endregion constructors
        #region properties
        public List<IEventEx> Events
        {
            get
            {
                List<IEventEx> eventList = new List<IEventEx>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    // Skips the control row with EventId 0; every other row is a real event.
                    if ((int)row["EventId"] > 0)
                        eventList.Add(ToObject(row));
                }
                return eventList;
            }
        }
        #endregion properties
        /// <summary>
        /// The casts match the types this class writes: short for Component and Type, string for
        /// the Guid, int for the keys. A row stored with other types throws InvalidCastException
        /// when unboxed.
        /// </summary>
        IEventEx ToObject(Dictionary<string, object> row)
        {
            return new EventEx((int)row["InstallationId"], (int)row["EventId"], (DateTime)row["Date"], (QuariTo.AlbeNix.Signatures.Common.AlbeNixComponentEnum)(short)row["Component"],
                (EventTypeEnum)(short)row["Type"], (string)row["Description"], (byte[])row["Data"], new Guid((string)row["DynamicUpdateGuid"]) );
        }

        /// <summary>
        /// Creates or resets the control row that sets the ring size for one installation. entries
        /// is the number of event slots, and it is stored as entries + 1 because GetNextEventID
        /// wraps when the next id reaches that value.
        /// </summary>
        public void PrepareTable(int installationId, int entries)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Date"] = DateTime.Now;
            row["Component"] = (short)0;
            row["Type"] = (short)0;
            row["Description"] = (entries + 1).ToString();
            row["DynamicUpdateGuid"] = Guid.NewGuid().ToString();

            List<DBIndexValueDefinition> pkValueList = new List<DBIndexValueDefinition>();
            pkValueList.Add(new DBIndexValueDefinition(typeof(int), 0));
            pkValueList.Add(new DBIndexValueDefinition(typeof(int), installationId));
            // When the control row already exists, the update dictionary has no Data key, so the
            // counter keeps its last value under the new limit. If the counter is above the new
            // limit, the next id wraps to 1.
            List<Dictionary<string, object>> results = GetByIndex("PK", pkValueList);
            if (results.Count == 0)
            {
                row["EventId"] = 0;
                row["InstallationId"] = installationId;
                // A new control row starts the counter at 0, so the first event id handed out is
                // 1.
                row["Data"] = BitConverter.GetBytes(0);
                AddRow(row);
            }
            else
                UpdateRow("PK", pkValueList, row);
        }

        /// <summary>
        /// Holds the values of one event row as read or added by the table, along with record-state
        /// flags and HTML-encoded text for display.
        /// </summary>
        [Serializable]
        public class EventEx : IEventEx, ITableRecord, IEventExWebSafe
        {
            int _installationId;
            int _id;
            DateTime _date;
            QuariTo.AlbeNix.Signatures.Common.AlbeNixComponentEnum _component;
            EventTypeEnum _type;
            string _description;
            byte[] _data;
            Guid _dynamicUpdateGuid;

            /// <summary>
            /// These flags are only stored and returned here; nothing in this class sets them
            /// itself.
            /// </summary>
            bool _newRecord;
            bool _changedRecord;
            bool _deleteRecord;

            public EventEx(int installationId, int id, DateTime date, QuariTo.AlbeNix.Signatures.Common.AlbeNixComponentEnum component, EventTypeEnum type, string description, byte[] data, Guid dynamicUpdateGuid)
            {
                _installationId = installationId;
                _id = id;
                _date = date;
                _component = component;
                _type = type;
                _description = description;
                _data = data;
                _dynamicUpdateGuid = dynamicUpdateGuid;
            }

            #region IEventEx Members

            /// <summary>
            /// InstallationId, Id and DynamicUpdateGuid are read-only because they are set in the
            /// constructor; the other data properties can be changed.
            /// </summary>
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
                get { return _date;  }
                set { _date = value; }
            }

            public QuariTo.AlbeNix.Signatures.Common.AlbeNixComponentEnum Component
            {
                get { return _component; }
                set { _component = value; }
            }

            public string ComponentDescription
            {
                get
                {
                    switch (Component)
                    {
                        default: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_COMPONENT_UNKNOWN");
                    }
                }
            }

            public EventTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public string TypeDescription
            {
                get
                {
                    // Maps each known event type to its localized resource string, and any other
                    // value to the unknown-type string.
                    switch (Type)
                    {
                        case EventTypeEnum.Error: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_ERROR");
                        case EventTypeEnum.LicensingError: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_LICENSING");
                        case EventTypeEnum.Exchange: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_EXCHANGE");
                        case EventTypeEnum.GoogleApps: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_GOOGLEAPPS");
                        case EventTypeEnum.Office365: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_OFFICE365");
                        case EventTypeEnum.Outlook: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_OUTLOOK");
                        default: return ResourceUtils.GetString("PP4_EVENTS_TASKLIST_EVENT_TYPE_UNKNOWN");
                    }
                }
            }

            public string Description
            {
                get { return _description; }
                set { _description = value; }
            }

            public byte[] Data
            {
                get { return _data; }
                set { _data = value; }
            }

            public Guid DynamicUpdateGuid
            {
                get { return _dynamicUpdateGuid; }
            }

            #endregion IEventEx Memebers

            #region ITableRecord Members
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
            #endregion ITableRecord Members

            #region IEventExWebSafe Members

            public string IpAddressWebSafe
            {
                get { return ""; }
            }

            public string TypeDescriptionWebSafe
            {
                // Encodes the localized text with HttpUtility.HtmlEncode so it can be placed in
                // HTML markup as literal text.
                get { return System.Web.HttpUtility.HtmlEncode(TypeDescription); }
            }

            public string ComponentDescriptionWebSafe
            {
                get { return System.Web.HttpUtility.HtmlEncode(ComponentDescription); }
            }

            public string DescriptionWebSafe
            {
                // Description can hold arbitrary text, so it is encoded the same way before being
                // shown in a page.
                get { return System.Web.HttpUtility.HtmlEncode(Description); }
            }

            #endregion
        }
    }
    #endregion class TableEvents
}
