using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.BayesianDataSetTableAdapters
{
    /// <summary>
    /// Fills and saves one table of the SQLite Bayesian store; values go to the SQL as @p0, @p1...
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
            get { return _connection ?? (_connection = new SQLiteConnection(Properties.Settings.Default.BayesianConnectionString)); }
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

    public class TokenTableAdapter : TableAdapter<BayesianDataSet.TokenDataTable>
    {
        public TokenTableAdapter() : base("Token") { }

        public virtual BayesianDataSet.TokenDataTable GetDataByTokenId(long tokenId)
        {
            return Select("WHERE [tokenId] = @p0", tokenId);
        }

        public virtual int Insert(long tokenId, long languageId, string tokenValue, long spamCount, long hamCount, DateTime lastModified)
        {
            return Execute("INSERT INTO [Token] ([tokenId], [languageId], [tokenValue], [spamCount], [hamCount], [lastModified]) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                tokenId, languageId, tokenValue, spamCount, hamCount, lastModified);
        }

        /// <summary>
        /// Adds the counts to the token's own.
        /// </summary>
        public virtual int UpdateTokenCounters(long spamCount, long hamCount, DateTime lastModified, long tokenId)
        {
            return Execute("UPDATE [Token] SET [spamCount] = [spamCount] + @p0, [hamCount] = [hamCount] + @p1, [lastModified] = @p2 WHERE [tokenId] = @p3",
                spamCount, hamCount, lastModified, tokenId);
        }

        public virtual int DeleteOlderThan(DateTime date)
        {
            return Execute("DELETE FROM [Token] WHERE [lastModified] < @p0", date);
        }

        public virtual int DeleteById(long tokenId)
        {
            return Execute("DELETE FROM [Token] WHERE [tokenId] = @p0", tokenId);
        }

        public virtual int DeleteAll()
        {
            return Execute("DELETE FROM [Token]");
        }
    }

    public class LanguageTableAdapter : TableAdapter<BayesianDataSet.LanguageDataTable>
    {
        public LanguageTableAdapter() : base("Language") { }

        public virtual BayesianDataSet.LanguageDataTable GetDataByLanguageId(long languageId)
        {
            return Select("WHERE [languageId] = @p0", languageId);
        }

        /// <summary>
        /// The main language (type 1), used when no charset matches.
        /// </summary>
        public virtual BayesianDataSet.LanguageDataTable GetDefault()
        {
            return Select("WHERE [type] = 1");
        }

        public virtual int IncreaseMessageCounters(long hamCount, long spamCount, long languageId)
        {
            return Execute("UPDATE [Language] SET [hamCount] = [hamCount] + @p0, [spamCount] = [spamCount] + @p1 WHERE [languageId] = @p2",
                hamCount, spamCount, languageId);
        }

        public virtual int ResetAllCounters()
        {
            return Execute("UPDATE [Language] SET [hamCount] = 0, [spamCount] = 0");
        }
    }

    public class CharsetTableAdapter : TableAdapter<BayesianDataSet.CharsetDataTable>
    {
        public CharsetTableAdapter() : base("Charset") { }

        public virtual BayesianDataSet.CharsetDataTable GetDataByCharset(string charset)
        {
            return Select("WHERE [charset] = @p0", charset);
        }
    }

    public class ProcedureTableAdapter : TableAdapter<BayesianDataSet.ProcedureDataTable>
    {
        public ProcedureTableAdapter() : base("Procedure") { }

        public virtual BayesianDataSet.ProcedureDataTable GetDataByContentType(long languageId, long contentType)
        {
            return Select("WHERE [languageId] = @p0 AND [contentType] = @p1", languageId, contentType);
        }
    }

    public class ProcedureExpressionTableAdapter : TableAdapter<BayesianDataSet.ProcedureExpressionDataTable>
    {
        public ProcedureExpressionTableAdapter() : base("ProcedureExpression") { }
    }

    public class ExpressionTableAdapter : TableAdapter<BayesianDataSet.ExpressionDataTable>
    {
        public ExpressionTableAdapter() : base("Expression") { }
    }
}
