/*
 * Maps rows of the "MergeField" table to merge-field objects and back, using the row helpers
 * inherited from BaseTable. Adds, updates and deletes pass dictionaries keyed by column name to
 * AddRow, UpdateRow and DeleteRow. Reads go through GetByID, or through MergeFields, which keeps
 * only the current installation's rows and converts each one with ToObject. The name and code
 * lookups scan that list case-insensitively, so each call rebuilds the whole list. The nested
 * MergeField class holds one record's values.
 */
namespace QuariTo.AlbeNix.Signatures.Data.Common
{
    using System;
    using System.Collections.Generic;
    using QuariTo.Data;
    using QuariTo.Data.Common;
    using QuariTo.Common;

    [Serializable]
    public class TableMergeField : BaseTable
    {
        /// <summary>
        /// Table name passed to every base constructor and used in the insert error message.
        /// </summary>
        const string constTableName = "MergeField";

        public TableMergeField(IInstallation installation, string pipe)
            : base(installation, pipe, TableMergeField.constTableName)
        {
        }

        public TableMergeField(BaseTable bt)
            : base(bt, TableMergeField.constTableName)
        {
        }

        public TableMergeField(IInstallation installation, IDataSessionManager dsm)
            : base(installation, dsm, TableMergeField.constTableName)
        {
        }

        /// <summary>
        /// The creation and last-modified columns start with the same user name; each DateTime.Now
        /// call reads the local clock separately.
        /// </summary>
        public IMergeField AddMergeField(IUser user, string name, MergeFieldTypeEnum type, string code)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["InstallationId"] = this.CurrentInstallation.Id;
            row["Name"] = name;
            // The enum is stored as a short, and ToObject unboxes it as a short, so enum values
            // must fit in that range.
            row["Type"] = (short)type;
            row["Code"] = code;
            row["CDate"] = DateTime.Now;
            row["CUser"] = user.Name;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            // A null id from AddRow becomes a DataAccessException. Otherwise the row is read back,
            // so the returned object carries the stored values, including its new MergeFieldId.
            int? newId = AddRow(row);
            if (! newId.HasValue)
            {
                throw new DataAccessException(string.Format("Failed to create record in table '{0}'", TableMergeField.constTableName));
            }

            return GetMergeFieldByID(newId.Value);
        }

        public bool DeleteMergeField(IMergeField mergeField)
        {
            return DeleteRow(mergeField.Id);
        }

        /// <summary>
        /// InstallationId, CDate and CUser are left out of the dictionary, so this call only
        /// supplies the editable columns and the last-modified stamp. UpdateRow's result is
        /// returned unchanged.
        /// </summary>
        public bool UpdateMergeField(IUser user, IMergeField mergeField)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            row["Name"] = mergeField.Name;
            row["Type"] = (short)mergeField.Type;
            row["Code"] = mergeField.Code;
            row["LMDate"] = DateTime.Now;
            row["LMUser"] = user.Name;

            return UpdateRow(mergeField.Id, row);
        }

        /// <summary>
        /// Same case-insensitive match as GetMergeFieldByName, limited to the current installation,
        /// so it equals GetMergeFieldByName(name) != null.
        /// </summary>
        public bool  MergeFieldExists(string name)
        {
            foreach (IMergeField mergeField in MergeFields)
            {
                if (string.Compare(mergeField.Name, name, true) == 0)
                {
                    return true; 
                }
            }
            return false;
        }

        /// <summary>
        /// Converts whatever row GetByID returns, with no InstallationId check, and returns null
        /// when GetByID returns null.
        /// </summary>
        public IMergeField GetMergeFieldByID(int id)
        {
            Dictionary<string, object> row = GetByID(id);
            if (row != null)
            {
                return ToObject(row);
            }
            return null;
    
        }

        public IMergeField GetMergeFieldByName(string name)
        {
            foreach (IMergeField mergeField in MergeFields)
            {
                if (string.Compare(mergeField.Name, name, true) == 0)
                {
                    return mergeField;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first match in Rows order. string.Compare treats two nulls as equal, so a
        /// null code matches a record whose Code is null.
        /// </summary>
        public IMergeField GetMergeFieldByCode(string code)
        {
            foreach (IMergeField mergeField in MergeFields)
            {
                if (string.Compare(mergeField.Code, code, true) == 0)
                {
                    return mergeField;
                }
            }
            return null;
        }

        public List<IMergeField> MergeFields
        {
            get
            {
                List<IMergeField> mergeFields = new List<IMergeField>();
                foreach (Dictionary<string, object> row in Rows)
                {
                    // The unboxing cast needs the column to hold a boxed int; any other type
                    // throws InvalidCastException.
                    if ((int)row["InstallationId"] == CurrentInstallation.Id)
                    {
                        mergeFields.Add(ToObject(row));
                    }
                }
                return mergeFields;
            }
        }

        /// <summary>
        /// Each column must be present with its exact boxed type. For example, a Type value of
        /// (short)2 becomes the enum member whose value is 2. Users are rebuilt from their stored
        /// names only.
        /// </summary>
        IMergeField ToObject(Dictionary<string, object> row)
        {
            return new MergeField(
                CurrentInstallation,
                (int)row["MergeFieldId"],
                (string)row["Name"],
                (MergeFieldTypeEnum)(short)row["Type"],
                (string)row["Code"],
                new UserModification(new User((string)row["CUser"]), (DateTime)row["CDate"]),
                new UserModification(new User((string)row["LMUser"]), (DateTime)row["LMDate"])
            );
        }

        /// <summary>
        /// Id, Installation and the two modification stamps are read-only. Name, Type and Code can
        /// be edited on the object and then saved with UpdateMergeField.
        /// </summary>
        public class MergeField : IMergeField, ITableRecord
        {
            IInstallation _installation;
            int _id;
            string _name;
            MergeFieldTypeEnum _type;
            string _code;
            IUserModification _created;
            IUserModification _lastModified;
            /// <summary>
            /// These flags start false; nothing in this class sets them, only callers through the
            /// ITableRecord properties.
            /// </summary>
            bool _newRecord;
            bool _changedRecord;
            bool _deleteRecord;

            public MergeField(IInstallation installation, int id, string name, MergeFieldTypeEnum type, string code, IUserModification created, IUserModification lastModified)
            {
                _installation = installation;
                _id = id;
                _name = name;
                _type = type;
                _code = code;
                _created = created;
                _lastModified = lastModified;
            }

            #region IMergeField Members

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
                set { _name = value; }
            }

            public MergeFieldTypeEnum Type
            {
                get { return _type; }
                set { _type = value; }
            }

            public string Code
            {
                get { return _code; }
                set { _code = value; }
            }

            #endregion

            #region ITableRecord Members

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

            #endregion
        }
    }

}
