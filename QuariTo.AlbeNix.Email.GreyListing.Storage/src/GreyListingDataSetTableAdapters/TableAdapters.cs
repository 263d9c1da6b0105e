using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;

namespace QuariTo.AlbeNix.Email.GreyListing.Storage.GreyListingDataSetTableAdapters
{
    /// <summary>
    /// Fills and saves one table of the SQLite greylisting store; values go to the SQL as @p0, @p1...
    /// </summary>
    [DesignerCategory("code")]
    public abstract class TableAdapter<TTable> : Component where TTable : DataTable, new()
    {
        private readonly string _select;
        private SQLiteConnection _connection;

        protected TableAdapter(string table)
        {
            _select = "SELECT * FROM [" + table + "] ";
            ClearBeforeFill = true;
        }

        public bool ClearBeforeFill { get; set; }

        internal SQLiteConnection Connection
        {
            get { return _connection ?? (_connection = new SQLiteConnection(Properties.Settings.Default.greylistConnectionString)); }
            set { _connection = value; }
        }

        public virtual int Fill(TTable dataTable)
        {
            if (ClearBeforeFill)
                dataTable.Clear();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(_select)))
                return adapter.Fill(dataTable);
        }

        public virtual TTable GetData()
        {
            return Select("");
        }

        /// <summary>
        /// Writes the added, changed and deleted rows, matched by their key.
        /// </summary>
        public virtual int Update(TTable dataTable)
        {
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(_select)))
            using (SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter))
            {
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                return adapter.Update(dataTable);
            }
        }

        public virtual int Update(DataRow dataRow)
        {
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(_select)))
            using (SQLiteCommandBuilder builder = new SQLiteCommandBuilder(adapter))
            {
                builder.ConflictOption = ConflictOption.OverwriteChanges;
                return adapter.Update(new DataRow[] { dataRow });
            }
        }

        protected TTable Select(string where, params object[] args)
        {
            TTable table = new TTable();
            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(Command(_select + where, args)))
                adapter.Fill(table);
            return table;
        }

        protected int Execute(string sql, params object[] args)
        {
            using (SQLiteCommand command = Command(sql, args))
            {
                bool open = Connection.State == ConnectionState.Open;
                if (!open)
                    Connection.Open();
                try
                {
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    if (!open)
                        Connection.Close();
                }
            }
        }

        private SQLiteCommand Command(string sql, params object[] args)
        {
            SQLiteCommand command = new SQLiteCommand(sql, Connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return command;
        }
    }

    public class TripletTableAdapter : TableAdapter<GreyListingDataSet.TripletDataTable>
    {
        public TripletTableAdapter() : base("Triplet") { }

        public virtual GreyListingDataSet.TripletDataTable GetDataByHash(long tripletHash)
        {
            return Select("WHERE [tripletHash] = @p0", tripletHash);
        }

        public virtual int Insert(long tripletHash, long ipType, string senderIP, long? groupId, string senderEmail, string receipientEmail,
            DateTime blockUntil, DateTime acceptUntil, long blockCount, long acceptCount, DateTime? lastModified)
        {
            return Execute("INSERT INTO [Triplet] ([tripletHash], [ipType], [senderIP], [groupId], [senderEmail], [receipientEmail], [blockUntil], " +
                "[acceptUntil], [blockCount], [acceptCount], [lastModified]) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                tripletHash, ipType, senderIP, groupId, senderEmail, receipientEmail, blockUntil, acceptUntil, blockCount, acceptCount, lastModified);
        }

        /// <summary>
        /// Counts one more delivery attempt that was deferred.
        /// </summary>
        public virtual int Block(long tripletHash)
        {
            return Execute("UPDATE [Triplet] SET [blockCount] = [blockCount] + 1, [lastModified] = @p1 WHERE [tripletHash] = @p0", tripletHash, DateTime.Now);
        }

        /// <summary>
        /// Counts one more accepted delivery and moves the end of the accept period.
        /// </summary>
        public virtual int Accept(DateTime acceptUntil, long tripletHash)
        {
            return Execute("UPDATE [Triplet] SET [acceptUntil] = @p0, [acceptCount] = [acceptCount] + 1, [lastModified] = @p2 WHERE [tripletHash] = @p1",
                acceptUntil, tripletHash, DateTime.Now);
        }

        /// <summary>
        /// Deletes the triplets whose accept period is over.
        /// </summary>
        public virtual int DeleteExpired()
        {
            return Execute("DELETE FROM [Triplet] WHERE [acceptUntil] < @p0", DateTime.Now);
        }
    }

    public class IPGroupElemTableAdapter : TableAdapter<GreyListingDataSet.IPGroupElemDataTable>
    {
        public IPGroupElemTableAdapter() : base("IPGroupElem") { }

        public virtual GreyListingDataSet.IPGroupElemDataTable GetDataByGroupId(long groupId)
        {
            return Select("WHERE [groupId] = @p0", groupId);
        }

        public virtual int Insert(long groupId, long type, string ipNetAddress, string ipNetMask, long dynamicUpdate)
        {
            return Execute("INSERT INTO [IPGroupElem] ([groupId], [type], [ipNetAddress], [ipNetMask], [dynamicUpdate]) VALUES (@p0, @p1, @p2, @p3, @p4)",
                groupId, type, ipNetAddress, ipNetMask, dynamicUpdate);
        }

        public virtual int Update(long type, string ipNetAddress, string ipNetMask, long dynamicUpdate, long ipId)
        {
            return Execute("UPDATE [IPGroupElem] SET [type] = @p0, [ipNetAddress] = @p1, [ipNetMask] = @p2, [dynamicUpdate] = @p3 WHERE [ipId] = @p4",
                type, ipNetAddress, ipNetMask, dynamicUpdate, ipId);
        }

        public virtual int Delete(long ipId)
        {
            return Execute("DELETE FROM [IPGroupElem] WHERE [ipId] = @p0", ipId);
        }

        public virtual int DeleteByGroupId(long groupId)
        {
            return Execute("DELETE FROM [IPGroupElem] WHERE [groupId] = @p0", groupId);
        }
    }

    public class ConfigurationTableAdapter : TableAdapter<GreyListingDataSet.ConfigurationDataTable>
    {
        public ConfigurationTableAdapter() : base("Configuration") { }

        public virtual int Insert(string parameterId, string value)
        {
            return Execute("INSERT INTO [Configuration] ([parameterId], [Value]) VALUES (@p0, @p1)", parameterId, value);
        }

        public virtual int Update(string value, string parameterId)
        {
            return Execute("UPDATE [Configuration] SET [Value] = @p0 WHERE [parameterId] = @p1", value, parameterId);
        }
    }
}
