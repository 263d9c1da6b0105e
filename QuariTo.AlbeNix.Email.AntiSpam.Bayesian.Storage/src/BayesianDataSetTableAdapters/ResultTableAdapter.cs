#pragma warning disable 1591

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.BayesianDataSetTableAdapters {
    #region

    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Diagnostics;
    using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
    using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.Properties;

    #endregion

    [GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [DesignerCategoryAttribute("code")]
    [ToolboxItem(true)]
    [DataObjectAttribute(true)]
    [DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner, Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [HelpKeywordAttribute("vs.data.TableAdapter")]
    public class ResultTableAdapter : Component {

        private SQLiteDataAdapter _adapter;

        private SQLiteConnection _connection;

        private SQLiteCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [DebuggerNonUserCode()]
        public ResultTableAdapter() {
            this.ClearBeforeFill = true;
        }

        [DebuggerNonUserCode()]
        private SQLiteDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }

        [DebuggerNonUserCode()]
        internal SQLiteConnection Connection {
            get {
                if ((this._connection == null)) {
                    this.InitConnection();
                }
                return this._connection;
            }
            set {
                this._connection = value;
                if ((this.Adapter.InsertCommand != null)) {
                    this.Adapter.InsertCommand.Connection = value;
                }
                if ((this.Adapter.DeleteCommand != null)) {
                    this.Adapter.DeleteCommand.Connection = value;
                }
                if ((this.Adapter.UpdateCommand != null)) {
                    this.Adapter.UpdateCommand.Connection = value;
                }
                for (int i = 0; (i < this.CommandCollection.Length); i = (i + 1)) {
                    if ((this.CommandCollection[i] != null)) {
                        this.CommandCollection[i].Connection = value;
                    }
                }
            }
        }

        [DebuggerNonUserCode()]
        protected SQLiteCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }

        [DebuggerNonUserCode()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }

        [DebuggerNonUserCode()]
        private void InitAdapter() {
            this._adapter = new SQLiteDataAdapter();
            DataTableMapping tableMapping = new DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "Result";
            tableMapping.ColumnMappings.Add("resultId", "resultId");
            tableMapping.ColumnMappings.Add("languageId", "languageId");
            tableMapping.ColumnMappings.Add("date", "date");
            tableMapping.ColumnMappings.Add("totalMessages", "totalMessages");
            tableMapping.ColumnMappings.Add("totalHam", "totalHam");
            tableMapping.ColumnMappings.Add("totalLow", "totalLow");
            tableMapping.ColumnMappings.Add("totalHigh", "totalHigh");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM [Result] WHERE (([resultId] = @Original_resultId) AND ([languageId] =" +
                                                      " @Original_languageId) AND ((@IsNull_date = 1 AND [date] IS NULL) OR ([date] = @O" +
                                                      "riginal_date)) AND ([totalMessages] = @Original_totalMessages) AND ([totalHam] =" +
                                                      " @Original_totalHam) AND ([totalLow] = @Original_totalLow) AND ([totalHigh] = @Or" +
                                                      "iginal_totalHigh))";
            this._adapter.DeleteCommand.CommandType = CommandType.Text;
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_resultId", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "resultId", DataRowVersion.Original, false, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_languageId", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "languageId", DataRowVersion.Original, false, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@IsNull_date", DbType.Int32, 0, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Original, true, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_date", DbType.DateTime, 0, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Original, false, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_totalMessages", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalMessages", DataRowVersion.Original, false, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_totalHam", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHam", DataRowVersion.Original, false, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_totalLow", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalLow", DataRowVersion.Original, false, null));
            this._adapter.DeleteCommand.Parameters.Add(new SQLiteParameter("@Original_totalHigh", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHigh", DataRowVersion.Original, false, null));
            this._adapter.InsertCommand = new SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [Result] ([languageId], [date], [totalMessages], [totalHam], [totalL" +
                                                      "ow], [totalHigh]) VALUES (@languageId, @date, @totalMessages, @totalHam, @totalL" +
                                                      "ow, @totalHigh)";
            this._adapter.InsertCommand.CommandType = CommandType.Text;
            this._adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@languageId", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "languageId", DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@date", DbType.DateTime, 0, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@totalMessages", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalMessages", DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@totalHam", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHam", DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@totalLow", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalLow", DataRowVersion.Current, false, null));
            this._adapter.InsertCommand.Parameters.Add(new SQLiteParameter("@totalHigh", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHigh", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand = new SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [Result] SET [languageId] = @languageId, [date] = @date, [totalMessages] = @totalMessages, [totalHam] = @totalHam, [totalLow] = @totalLow, [totalHigh] = @totalHigh WHERE (([resultId] = @Original_resultId) AND ([languageId] = @Original_languageId) AND ((@IsNull_date = 1 AND [date] IS NULL) OR ([date] = @Original_date)) AND ([totalMessages] = @Original_totalMessages) AND ([totalHam] = @Original_totalHam) AND ([totalLow] = @Original_totalLow) AND ([totalHigh] = @Original_totalHigh))";
            this._adapter.UpdateCommand.CommandType = CommandType.Text;
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@languageId", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "languageId", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@date", DbType.DateTime, 0, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@totalMessages", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalMessages", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@totalHam", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHam", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@totalLow", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalLow", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@totalHigh", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHigh", DataRowVersion.Current, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_resultId", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "resultId", DataRowVersion.Original, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_languageId", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "languageId", DataRowVersion.Original, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@IsNull_date", DbType.Int32, 0, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Original, true, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_date", DbType.DateTime, 0, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Original, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_totalMessages", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalMessages", DataRowVersion.Original, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_totalHam", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHam", DataRowVersion.Original, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_totalLow", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalLow", DataRowVersion.Original, false, null));
            this._adapter.UpdateCommand.Parameters.Add(new SQLiteParameter("@Original_totalHigh", DbType.Int64, 0, ParameterDirection.Input, 0, 0, "totalHigh", DataRowVersion.Original, false, null));
        }

        [DebuggerNonUserCode()]
        private void InitConnection() {
            this._connection = new SQLiteConnection();
            this._connection.ConnectionString = global::QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.Properties.Settings.Default.BayesianConnectionString;
        }

        [DebuggerNonUserCode()]
        private void InitCommandCollection() {
            this._commandCollection = new SQLiteCommand[2];
            this._commandCollection[0] = new SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT [resultId], [languageId], [date], [totalMessages], [totalHam], [totalLow]" +
                                                     ", [totalHigh] FROM [Result]";
            this._commandCollection[0].CommandType = CommandType.Text;
            this._commandCollection[1] = new SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "UPDATE [Result] SET [totalMessages] =  [totalMessages] + @totalMessages, [totalHa" +
                                                     "m] = [totalHam] + @totalHam, [totalLow] =  [totalLow] + @totalLow, [totalHigh] =" +
                                                     " [totalHigh] +@totalHigh \r\nWHERE (([languageId] = @Original_languageId) AND ([date]" +
                                                     " = @Original_date))";
            this._commandCollection[1].CommandType = CommandType.Text;
            this._commandCollection[1].Parameters.Add(new SQLiteParameter("@totalMessages", DbType.Int64, 8, ParameterDirection.Input, 0, 0, "totalMessages", DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new SQLiteParameter("@totalHam", DbType.Int64, 8, ParameterDirection.Input, 0, 0, "totalHam", DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new SQLiteParameter("@totalLow", DbType.Int64, 8, ParameterDirection.Input, 0, 0, "totalLow", DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new SQLiteParameter("@totalHigh", DbType.Int64, 8, ParameterDirection.Input, 0, 0, "totalHigh", DataRowVersion.Current, false, null));
            this._commandCollection[1].Parameters.Add(new SQLiteParameter("@Original_languageId", DbType.Int64, 8, ParameterDirection.Input, 0, 0, "languageId", DataRowVersion.Original, false, null));
            this._commandCollection[1].Parameters.Add(new SQLiteParameter("@Original_date", DbType.DateTime, 8, ParameterDirection.Input, 0, 0, "date", DataRowVersion.Original, false, null));
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Fill, true)]
        public virtual int Fill(BayesianDataSet.ResultDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Select, true)]
        public virtual BayesianDataSet.ResultDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            BayesianDataSet.ResultDataTable dataTable = new BayesianDataSet.ResultDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(BayesianDataSet.ResultDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(BayesianDataSet dataSet) {
            return this.Adapter.Update(dataSet, "Result");
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataRow dataRow) {
            return this.Adapter.Update(new DataRow[] {
                dataRow});
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Delete, true)]
        public virtual int Delete(long Original_resultId, long Original_languageId, System.Nullable<System.DateTime> Original_date, long Original_totalMessages, long Original_totalHam, long Original_totalLow, long Original_totalHigh) {
            this.Adapter.DeleteCommand.Parameters[0].Value = ((long)(Original_resultId));
            this.Adapter.DeleteCommand.Parameters[1].Value = ((long)(Original_languageId));
            if ((Original_date.HasValue == true)) {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((object)(0));
                this.Adapter.DeleteCommand.Parameters[3].Value = ((System.DateTime)(Original_date.Value));
            }
            else {
                this.Adapter.DeleteCommand.Parameters[2].Value = ((object)(1));
                this.Adapter.DeleteCommand.Parameters[3].Value = System.DBNull.Value;
            }
            this.Adapter.DeleteCommand.Parameters[4].Value = ((long)(Original_totalMessages));
            this.Adapter.DeleteCommand.Parameters[5].Value = ((long)(Original_totalHam));
            this.Adapter.DeleteCommand.Parameters[6].Value = ((long)(Original_totalLow));
            this.Adapter.DeleteCommand.Parameters[7].Value = ((long)(Original_totalHigh));
            ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & ConnectionState.Open) 
                        != ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
            return returnValue;
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Insert, true)]
        public virtual int Insert(long languageId, System.Nullable<System.DateTime> date, long totalMessages, long totalHam, long totalLow, long totalHigh) {
            this.Adapter.InsertCommand.Parameters[0].Value = ((long)(languageId));
            if ((date.HasValue == true)) {
                this.Adapter.InsertCommand.Parameters[1].Value = ((System.DateTime)(date.Value));
            }
            else {
                this.Adapter.InsertCommand.Parameters[1].Value = System.DBNull.Value;
            }
            this.Adapter.InsertCommand.Parameters[2].Value = ((long)(totalMessages));
            this.Adapter.InsertCommand.Parameters[3].Value = ((long)(totalHam));
            this.Adapter.InsertCommand.Parameters[4].Value = ((long)(totalLow));
            this.Adapter.InsertCommand.Parameters[5].Value = ((long)(totalHigh));
            ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & ConnectionState.Open) 
                        != ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
            return returnValue;
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Update, true)]
        public virtual int Update(long languageId, System.Nullable<System.DateTime> date, long totalMessages, long totalHam, long totalLow, long totalHigh, long Original_resultId, long Original_languageId, System.Nullable<System.DateTime> Original_date, long Original_totalMessages, long Original_totalHam, long Original_totalLow, long Original_totalHigh) {
            this.Adapter.UpdateCommand.Parameters[0].Value = ((long)(languageId));
            if ((date.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[1].Value = ((System.DateTime)(date.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[1].Value = System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[2].Value = ((long)(totalMessages));
            this.Adapter.UpdateCommand.Parameters[3].Value = ((long)(totalHam));
            this.Adapter.UpdateCommand.Parameters[4].Value = ((long)(totalLow));
            this.Adapter.UpdateCommand.Parameters[5].Value = ((long)(totalHigh));
            this.Adapter.UpdateCommand.Parameters[6].Value = ((long)(Original_resultId));
            this.Adapter.UpdateCommand.Parameters[7].Value = ((long)(Original_languageId));
            if ((Original_date.HasValue == true)) {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((object)(0));
                this.Adapter.UpdateCommand.Parameters[9].Value = ((System.DateTime)(Original_date.Value));
            }
            else {
                this.Adapter.UpdateCommand.Parameters[8].Value = ((object)(1));
                this.Adapter.UpdateCommand.Parameters[9].Value = System.DBNull.Value;
            }
            this.Adapter.UpdateCommand.Parameters[10].Value = ((long)(Original_totalMessages));
            this.Adapter.UpdateCommand.Parameters[11].Value = ((long)(Original_totalHam));
            this.Adapter.UpdateCommand.Parameters[12].Value = ((long)(Original_totalLow));
            this.Adapter.UpdateCommand.Parameters[13].Value = ((long)(Original_totalHigh));
            ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & ConnectionState.Open) 
                        != ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
            return returnValue;
        }

        [DebuggerNonUserCode()]
        [HelpKeywordAttribute("vs.data.TableAdapter")]
        [DataObjectMethodAttribute(DataObjectMethodType.Update, false)]
        public virtual int UpdateResult(long totalMessages, long totalHam, long totalLow, long totalHigh, long Original_languageId, System.Nullable<System.DateTime> Original_date) {
            SQLiteCommand command = this.CommandCollection[1];
            command.Parameters[0].Value = ((long)(totalMessages));
            command.Parameters[1].Value = ((long)(totalHam));
            command.Parameters[2].Value = ((long)(totalLow));
            command.Parameters[3].Value = ((long)(totalHigh));
            command.Parameters[4].Value = ((long)(Original_languageId));
            if ((Original_date.HasValue == true)) {
                command.Parameters[5].Value = ((System.DateTime)(Original_date.Value));
            }
            else {
                command.Parameters[5].Value = System.DBNull.Value;
            }
            ConnectionState previousConnectionState = command.Connection.State;
            if (((command.Connection.State & ConnectionState.Open) 
                        != ConnectionState.Open)) {
                command.Connection.Open();
            }
            int returnValue;
            try {
                returnValue = command.ExecuteNonQuery();
            }
            finally {
                if ((previousConnectionState == ConnectionState.Closed)) {
                    command.Connection.Close();
                }
            }
            return returnValue;
        }
    }
}

#pragma warning restore 1591
