/*
 * Stores and reads dynamic update sources for one installation on top of BaseTable. Adding builds
 * a dictionary of column values and passes it to AddRow, while deleting needs only the row id.
 * Reading turns each row of Rows into a DynamicUpdate record. The installation id is written into
 * every new row and used to filter rows on read. The existence check goes through the same read
 * path, so it rebuilds the whole list on each call.
 */
using System;
using System.Collections.Generic;

using QuariTo.Data;
using QuariTo.Data.Common;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Data access for the "DynamicUpdate" table, scoped to one installation. Inserts, deletes and
    /// reads go through the base table; rows of other installations are filtered out on read.
    /// </summary>
    [Serializable]
    public class TableDynamicUpdate : BaseTable
    {
        /// <summary>
        /// The fixed table name is handed to the base constructor, and the dictionary keys used
        /// below are column names of that table.
        /// </summary>
        private const string constTableName = "DynamicUpdate";


        /// <summary>
        /// The installation and pipe go straight to the base constructor along with the fixed table
        /// name.
        /// </summary>
        public TableDynamicUpdate(IInstallation installation, string pipe)
            : base(installation, pipe, constTableName)
        {
        }

        /// <summary>
        /// Adds an update source for the current installation and returns the new row id, or null
        /// if the base insert gives none. proxyCredentials must not be null because its Descriptor
        /// is stored. Creation and last-modified stamps both use the local clock and the same user.
        /// </summary>
        public int? AddDynamicUpdate(IUser user, string name, string description, DynamicUpdateTypeEnum type, bool enabled,
                                     string component, string host, ProxyTypeEnum proxyType, ICredentials proxyCredentials,
                                     TimeSpan updateInterval)
        {
            Dictionary<string, object> rowValues = new Dictionary<string, object>();

            // DynamicUpdates compares this same column with CurrentInstallation.Id, so a row
            // written here is only read back by a table of the same installation.
            rowValues["InstallationId"] = CurrentInstallation.Id;
            rowValues["Name"] = name;
            rowValues["Description"] = description; 
            // Enums are stored as shorts and the reader casts the column back through short, so
            // enum values must fit in a short for the round trip to hold.
            rowValues["Type"] = (short)type;
            rowValues["Enable"] = enabled;
            rowValues["Component"] = component;
            rowValues["Host"] = host;
            rowValues["ProxyType"] = (short)proxyType;
            // The descriptor text is what the record later turns back into credentials through
            // Credentials.GetCredentials.
            rowValues["ProxyDescriptor"] = proxyCredentials.Descriptor;
            // Whole minutes, as the reader casts the column to int.
            rowValues["UpdateIntervalMin"] = (int)updateInterval.TotalMinutes;

            // CDate and LMDate come from two separate DateTime.Now calls, so they can differ by a
            // tick.
            rowValues["CDate"] = DateTime.Now;
            rowValues["CUser"] = user.Name;

            rowValues["LMDate"] = DateTime.Now;
            rowValues["LMUser"] = user.Name;

            // AddRow gets the finished column dictionary, and its nullable id is returned
            // unchanged.
            return AddRow(rowValues);
        }

        public bool DeleteDynamicUpdate(IDynamicUpdate dynUpdate)
        {
            // Only the record's Id is used, and none of its other fields take part in the delete.
            return DeleteRow(dynUpdate.Id);
        }

        /// <summary>
        /// Name match ignores case, so "Feed" and "feed" count as the same source. This is a linear
        /// scan over DynamicUpdates and only sees rows of the current installation.
        /// </summary>
        public bool DynamicUpdateExists(string name)
        {
            // The getter builds a new list, so one call reads and converts every row of the
            // installation before the first comparison.
            foreach (IDynamicUpdate dynUpdate in DynamicUpdates)
            {
                // With ignoreCase true, string.Compare uses the current culture, and a null name
                // matches only a stored null name.
                if ((string.Compare(dynUpdate.Name, name, true) == 0))
                {
                    return true;
                }
            }
            return false;
        }



        #region General Queries

        /// <summary>
        /// Builds a fresh list on each get, so callers may change it without touching the table.
        /// Null LastUpdate becomes DateTime.MinValue and null LastResult becomes result value 0.
        /// </summary>
        public List<IDynamicUpdate> DynamicUpdates
        {
            get
            {
                List<IDynamicUpdate> ret = new List<IDynamicUpdate>();
                // Each row is a dictionary keyed by column name. The direct casts below need the
                // exact stored types: int for the ids and the interval, short for the enum
                // columns, bool for Enable and string for the text columns.
                foreach (Dictionary<string, object> row in Rows)
                {
                    // Rows of other installations are dropped here, after they have been read, and
                    // not in the query.
                    if (((int)row["InstallationId"]) == CurrentInstallation.Id)
                    {
                        // An UpdateIntervalMin of 90 gives new TimeSpan(0, 90, 0), which is 1 hour
                        // 30 minutes. The creation and modification users are rebuilt from their
                        // stored names alone.
                        ret.Add(new DynamicUpdate(CurrentInstallation,
                                                  (int)row["DynamicUpdateId"],
                                                  (string)row["Name"],
                                                  (string)row["Description"],
                                                  (DynamicUpdateTypeEnum)((short)row["Type"]),
                                                  (bool)row["Enable"],
                                                  (string)row["Component"],
                                                  (string)row["Host"],
                                                  (ProxyTypeEnum)((short)row["ProxyType"]),
                                                  (string)row["ProxyDescriptor"],
                                                  new TimeSpan(0, (int)row["UpdateIntervalMin"], 0),
                                                  row["LastUpdate"] != null ? (DateTime)row["LastUpdate"] : DateTime.MinValue,
                                                  (DynamicUpdateResultEnum)(row["LastResult"] != null ? ((short)row["LastResult"]) : (short)0),
                                                  (string)row["LastError"],
                                                  new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                                                  new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"])));
                    }
                }
                return ret;
            }
        }

        #endregion General Queries

        /// <summary>
        /// Read-only record built from one table row. Only the record-state flags can be set after
        /// construction.
        /// </summary>
        public class DynamicUpdate : IDynamicUpdate, ITableRecord
        {
            IInstallation _installation;
            int _id;
            string _name;
            string _description;
            DynamicUpdateTypeEnum _type;
            bool _enabled;
            string _component;
            string _host;
            ProxyTypeEnum _proxyType;
            /// <summary>
            /// This field holds the credentials resolved once in the constructor, not the
            /// descriptor text.
            /// </summary>
            ICredentials _proxyCredentials;
            TimeSpan _updateInterval;
            DateTime _lastUpdated;
            DynamicUpdateResultEnum _lastResult;
            string _lastError;
            IUserModification _created;
            IUserModification _lastModified;
            /// <summary>
            /// These three flags start false and are the only fields with setters, and nothing in
            /// this class reads them.
            /// </summary>
            bool _newRecord;
            bool _changedRecord;
            bool _deleteRecord;


            /// <summary>
            /// The parameters follow the column order used by the DynamicUpdates getter, one
            /// parameter per column.
            /// </summary>
            public DynamicUpdate(IInstallation installation,
                                 int id,
                                 string name,
                                 string description,
                                 DynamicUpdateTypeEnum type,
                                 bool enabled,
                                 string component,
                                 string host,
                                 ProxyTypeEnum proxyType,
                                 string proxyDescriptor,
                                 TimeSpan updateInterval,
                                 DateTime lastUpdated,
                                 DynamicUpdateResultEnum lastResult,
                                 string lastError,
                                 IUserModification created,
                                 IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _name = name;
                _description = description;
                _type = type;
                _enabled = enabled;
                _component = component;
                _host = host;
                _proxyType = proxyType;
                // An empty or null descriptor leaves ProxyCredentials null, so callers must check
                // it before use.
                if (!string.IsNullOrEmpty(proxyDescriptor))
                {
                    // Resolution runs once per record, so every read of DynamicUpdates resolves
                    // the descriptor of each matching row again.
                    _proxyCredentials = Credentials.GetCredentials(proxyDescriptor);
                }
                _updateInterval = updateInterval;
                _lastUpdated = lastUpdated;
                _lastResult = lastResult;
                _lastError = lastError;
                _created = created;
                _lastModified = lastModified;
            }


            #region IDynamicUpdate Members

            public IInstallation Installation
            {
                get { return _installation; }
            }

            public int Id
            {
                get { return _id; }
            }

            public string Name
            {
                get { return _name; }
            }

            public string Description
            {
                get { return _description; }
            }

            public DynamicUpdateTypeEnum Type
            {
                get { return _type; }
            }

            public bool Enabled
            {
                get { return _enabled; }
            }

            public string Component
            {
                get { return _component; }
            }

            public string Host
            {
                get { return _host; }
            }

            public ProxyTypeEnum ProxyType
            {
                get { return _proxyType; }
            }

            public ICredentials ProxyCredentials
            {
                get { return _proxyCredentials; }
            }

            public TimeSpan UpdateInterval
            {
                get { return _updateInterval;}
            }

            /// <summary>
            /// A row with no LastUpdate reads back as DateTime.MinValue, so callers test for that
            /// value rather than null.
            /// </summary>
            public DateTime LastUpdated
            {
                get { return _lastUpdated; }
            }

            /// <summary>
            /// A stored 0 and a missing LastResult both read back as value 0 and cannot be told
            /// apart here.
            /// </summary>
            public DynamicUpdateResultEnum LastResult
            {
                get { return _lastResult; }
            }

            public string LastError
            {
                get { return _lastError; }
            }

            public IUserModification Created
            {
                get { return _created; }
            }

            public IUserModification LastModified
            {
                get { return _lastModified; }
            }

            /// <summary>
            /// The record-state flags are set by whoever holds the record, not by this class.
            /// </summary>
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
        }
    }
}
