using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace QuariTo.AlbeNix.Email.GreyListing.Storage
{
    /// <summary>
    /// The tables of the SQLite greylisting store (Greylisting.sql), as the table adapters fill them.
    /// </summary>
    [DesignerCategory("code")]
    public class GreyListingDataSet : DataSet
    {
        public GreyListingDataSet()
        {
            DataSetName = "GreyListingDataSet";
            Tables.Add(new TripletDataTable());
            Tables.Add(new IPGroupDataTable());
            Tables.Add(new IPGroupElemDataTable());
            Tables.Add(new ConfigurationDataTable());
        }

        /// <summary>
        /// A table of typed rows: columns are given as name/type pairs, the first one is the key.
        /// </summary>
        public abstract class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
        {
            private readonly Func<DataRowBuilder, TRow> _newRow;

            protected TypedTable(string name, Func<DataRowBuilder, TRow> newRow, params object[] columns)
            {
                TableName = name;
                _newRow = newRow;
                for (int i = 0; i < columns.Length; i += 2)
                    Columns.Add((string)columns[i], (Type)columns[i + 1]);
                PrimaryKey = new DataColumn[] { Columns[0] };
            }

            public int Count { get { return Rows.Count; } }
            public TRow this[int index] { get { return (TRow)Rows[index]; } }

            public IEnumerator<TRow> GetEnumerator()
            {
                foreach (TRow row in Rows)
                    yield return row;
            }

            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
            protected override Type GetRowType() { return typeof(TRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) { return _newRow(builder); }
            protected override DataTable CreateInstance() { return (DataTable)Activator.CreateInstance(GetType()); }
        }

        public class TripletDataTable : TypedTable<TripletRow>
        {
            public TripletDataTable() : base("Triplet", b => new TripletRow(b), "tripletHash", typeof(long), "ipType", typeof(long),
                "senderIP", typeof(string), "groupId", typeof(long), "senderEmail", typeof(string), "receipientEmail", typeof(string),
                "blockUntil", typeof(DateTime), "acceptUntil", typeof(DateTime), "blockCount", typeof(long), "acceptCount", typeof(long),
                "lastModified", typeof(DateTime)) { }
        }

        public class TripletRow : DataRow
        {
            internal TripletRow(DataRowBuilder rb) : base(rb) { }
            public long tripletHash { get { return (long)this["tripletHash"]; } }
            public long ipType { get { return (long)this["ipType"]; } }
            public string senderIP { get { return (string)this["senderIP"]; } }
            public long groupId { get { return (long)this["groupId"]; } }
            public string senderEmail { get { return (string)this["senderEmail"]; } }
            public string receipientEmail { get { return (string)this["receipientEmail"]; } }
            public DateTime blockUntil { get { return (DateTime)this["blockUntil"]; } set { this["blockUntil"] = value; } }
            public DateTime acceptUntil { get { return (DateTime)this["acceptUntil"]; } set { this["acceptUntil"] = value; } }
            public long blockCount { get { return (long)this["blockCount"]; } set { this["blockCount"] = value; } }
            public long acceptCount { get { return (long)this["acceptCount"]; } }
            public DateTime lastModified { get { return (DateTime)this["lastModified"]; } }
            public bool IsgroupIdNull() { return IsNull("groupId"); }
            public bool IslastModifiedNull() { return IsNull("lastModified"); }
        }

        public class IPGroupDataTable : TypedTable<IPGroupRow>
        {
            public IPGroupDataTable() : base("IPGroup", b => new IPGroupRow(b), "groupId", typeof(long), "type", typeof(long), "name", typeof(string),
                "description", typeof(string), "createDate", typeof(DateTime), "createdBy", typeof(string), "lastModified", typeof(DateTime),
                "lastModifiedBy", typeof(string), "dynamicUpdate", typeof(long), "updateType", typeof(long), "updateDomain", typeof(string)) { }
        }

        public class IPGroupRow : DataRow
        {
            internal IPGroupRow(DataRowBuilder rb) : base(rb) { }
            public long groupId { get { return (long)this["groupId"]; } }
            public long type { get { return (long)this["type"]; } }
            public string name { get { return (string)this["name"]; } }
            public string description { get { return IsNull("description") ? null : (string)this["description"]; } }
            public DateTime createDate { get { return (DateTime)this["createDate"]; } }
            public string createdBy { get { return (string)this["createdBy"]; } }
            public DateTime lastModified { get { return (DateTime)this["lastModified"]; } }
            public string lastModifiedBy { get { return (string)this["lastModifiedBy"]; } }
            public long dynamicUpdate { get { return (long)this["dynamicUpdate"]; } }
            public long updateType { get { return (long)this["updateType"]; } }
            public string updateDomain { get { return (string)this["updateDomain"]; } }
            public bool IsdescriptionNull() { return IsNull("description"); }
            public bool IslastModifiedNull() { return IsNull("lastModified"); }
            public bool IslastModifiedByNull() { return IsNull("lastModifiedBy"); }
            public bool IsdynamicUpdateNull() { return IsNull("dynamicUpdate"); }
            public bool IsupdateTypeNull() { return IsNull("updateType"); }
            public bool IsupdateDomainNull() { return IsNull("updateDomain"); }
        }

        public class IPGroupElemDataTable : TypedTable<IPGroupElemRow>
        {
            public IPGroupElemDataTable() : base("IPGroupElem", b => new IPGroupElemRow(b), "ipId", typeof(long), "groupId", typeof(long),
                "type", typeof(long), "ipNetAddress", typeof(string), "ipNetMask", typeof(string), "dynamicUpdate", typeof(long)) { }
        }

        public class IPGroupElemRow : DataRow
        {
            internal IPGroupElemRow(DataRowBuilder rb) : base(rb) { }
            public long ipId { get { return (long)this["ipId"]; } }
            public long groupId { get { return (long)this["groupId"]; } }
            public long type { get { return (long)this["type"]; } }
            public string ipNetAddress { get { return (string)this["ipNetAddress"]; } }
            public string ipNetMask { get { return (string)this["ipNetMask"]; } }
            public long dynamicUpdate { get { return (long)this["dynamicUpdate"]; } }
        }

        public class ConfigurationDataTable : TypedTable<ConfigurationRow>
        {
            public ConfigurationDataTable() : base("Configuration", b => new ConfigurationRow(b), "parameterId", typeof(string), "Value", typeof(string)) { }

            public ConfigurationRow FindByparameterId(string parameterId) { return (ConfigurationRow)Rows.Find(parameterId); }
        }

        public class ConfigurationRow : DataRow
        {
            internal ConfigurationRow(DataRowBuilder rb) : base(rb) { }
            public string Value { get { return (string)this["Value"]; } }
        }
    }
}
