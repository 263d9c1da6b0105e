/*
 * Reads and writes the Settings table rows that belong to the current installation. Each row
 * becomes an immutable Setting, whose Data column is stored as a BinarySerialize buffer and turned
 * back into an object when read. UpdateSetting inserts or updates a row by name, then reads the
 * result back through GetSettingByName. Lookups by name use the INSTALLATION_NAME index in
 * database mode and otherwise scan the Settings property, which rebuilds its list from Rows on
 * every read without caching.
 */
using System;
using System.Collections.Generic;
using System.Text;

using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    [Serializable]
    public class TableSettings : BaseTable
    {
        // ********************************************************************
        // ****************************** Classes *****************************
        // ********************************************************************

        /// <summary>
        /// A class to abstract a settings record
        /// </summary>
        public class Setting : ISetting, ITableRecord
        {
            private IInstallation _installation;
            private int _id;
            private SettingTypeEnum _type;
            private string _name;
            private SettingVersionEnum _version;
            /// <summary>
            /// Holds the object already deserialized from the Data column, or null when that column
            /// is null.
            /// </summary>
            private object _data;
            private IUserModification _lastModified;
            /// <summary>
            /// These flags are not set by the constructor, so they stay false until a caller sets
            /// them.
            /// </summary>
            private bool _newRecord;
            private bool _changedRecord;
            private bool _deleteRecord;
        
            public Setting(IInstallation installation, int id, SettingTypeEnum type, string name, SettingVersionEnum version, object data, IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _type = type;
                _name = name;
                _version = version;
                _data = data;
                _lastModified = lastModified;
            }

            /// <summary>
            /// Installation belonging to this setting
            /// </summary>
            public IInstallation Installation
            {
                get { return _installation; }
            }

            /// <summary>
            /// Unique record ID
            /// </summary>
            public int Id
            {
                get { return _id; }
            }

            /// <summary>
            /// Setting type
            /// </summary>
            public SettingTypeEnum Type
            {
                get { return _type; }
            }

            /// <summary>
            /// Unique key
            /// </summary>
            public string Name
            {
                get { return _name; }
            }

            /// <summary>
            /// Setting version
            /// </summary>
            public SettingVersionEnum Version
            {
                get { return _version; }
            }

            /// <summary>
            /// Setting data
            /// </summary>
            public object Data
            {
                get { return _data; }
            }

            /// <summary>
            /// Last modified by
            /// </summary>
            public IUserModification LastModified
            {
                get { return _lastModified; }
            }

            /// <summary>
            /// Indicates whether this is a new record
            /// </summary>
            public bool NewRecord
            {
                get { return _newRecord; }
                set { _newRecord = value; }
            }

            /// <summary>
            /// Indicates the record has changed
            /// </summary>
            public bool ChangedRecord
            {
                get { return _changedRecord; }
                set { _changedRecord = value; }
            }

            /// <summary>
            /// Delete the record
            /// </summary>
            public bool DeleteRecord
            {
                get { return _deleteRecord; }
                set { _deleteRecord = value; }
            }
        }

        // ********************************************************************
        // ****************************** Constants ***************************
        // ********************************************************************
        private const string constTableName = "Settings";

        public TableSettings(BaseTable bt)
            : base(bt, constTableName)
        {
        }

        //
        // constructor
        //

        public TableSettings(IInstallation installation, String pipe)
            : base(installation, pipe, constTableName)
        {
        }

        //
        // constructor
        //
        public TableSettings(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, constTableName)
        {
        }

        // ********************************************************************
        // ****************************** Methods *****************************
        // ********************************************************************
        public ISetting UpdateSetting(IUser user, SettingTypeEnum type, string name, SettingVersionEnum version, object data)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();

            // The result of the name lookup decides between insert and update, for both the
            // InstallationId column and the write below.
            ISetting curSetting = GetSettingByName(name);

            if (curSetting == null)
            {
                // InstallationId is written only on insert, so an update leaves the row's existing
                // installation unchanged.
                row["InstallationId"] = CurrentInstallation.Id;
            }

            // Type and version are stored as short values, and ToObject casts them back through
            // short.
            row["Type"] = (short)type;
            row["Name"] = name;
            row["Version"] = (short)version;
            // Null data is stored as null; any other value is serialized to a byte buffer.
            row["Data"] = data != null ? BinarySerialize.ToBuffer(data) : null;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            if (curSetting == null)
            {
                AddRow(row);
            }
            else
            {
                UpdateRow(curSetting.Id, row);
            }
            // The setting is read back so the caller gets the object as stored; this returns null
            // when the lookup finds no row.
            curSetting = GetSettingByName(name);

            return curSetting;
        }

        // returns the setting with the specified name
        public ISetting GetSettingByName(string name)
        {
            if (Mode == TableModeEnum.Database)
            {
                List<DBIndexValueDefinition> indexValues = new List<DBIndexValueDefinition>();
                indexValues.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
                // The name goes into the index key as ASCII, and only the first matching row is
                // used.
                indexValues.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.ASCII));
                List<Dictionary<string, object>> result = GetByIndex("INSTALLATION_NAME", indexValues);

                if (result.Count > 0)
                {
                    return ToObject(result[0]);
                }
                return null;
            }

            foreach (ISetting setting in Settings)
            {
                // The match is case-sensitive and the first match wins, so "Foo" and "foo" are
                // different settings in this mode.
                if (String.Compare(setting.Name, name, false) == 0)
                {
                    return setting;
                }
            }
            return null;
        }

        public bool DeleteSettingByName(string name)
        {
            if (Mode == TableModeEnum.Database)
            {
                List<DBIndexValueDefinition> indexValues = new List<DBIndexValueDefinition>();
                indexValues.Add(new DBIndexValueDefinition(typeof(int), CurrentInstallation.Id));
                indexValues.Add(new DBIndexValueDefinition(typeof(string), name, Encoding.ASCII));
                List<Dictionary<string, object>> result = GetByIndex("INSTALLATION_NAME", indexValues);

                if (result.Count > 0)
                {
                    // The id comes from the SettingId column of the first indexed row; later
                    // matches are left in place.
                    return DeleteRow((int)result[0]["SettingId"]);
                }
                return false;
            }

            foreach (ISetting setting in Settings)
            {
                if (String.Compare(setting.Name, name, false) == 0)
                {
                    return DeleteRow(setting.Id);
                }
            }
            return false;
        }

        // returns the list of all settings of the current installation
        public List<ISetting> Settings
        {
            get
            {
                List<ISetting> temp = new List<ISetting>();

                // No cache is kept: each read walks every row and builds new Setting objects.
                foreach (Dictionary<string, object> row in Rows)
                {
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                    {
                        temp.Add(ToObject(row));
                    }
                }
                return temp;
            }
        }

        private ISetting ToObject(Dictionary<string, object> row)
        {
            // A null Data column stays null; otherwise the bytes are deserialized while the
            // Setting is built.
            return new Setting(CurrentInstallation, (int)row["SettingId"], (SettingTypeEnum)(short)row["Type"], (string)row["Name"], (SettingVersionEnum)(short)row["Version"],
                row["Data"] != null ? BinarySerialize.ToObject((byte[])row["Data"]) : null, new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"]));
        }
    }
}
