namespace QuariTo.AlbeNix.Email.GreyListing.Storage.GreyListingDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class IPGroupTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        private global::System.Data.SQLite.SQLiteConnection _connection;

        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;

        private bool _clearBeforeFill;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public IPGroupTableAdapter() {
            this.ClearBeforeFill = true;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Data.SQLite.SQLiteDataAdapter Adapter {
            get {
                if ((this._adapter == null)) {
                    this.InitAdapter();
                }
                return this._adapter;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal global::System.Data.SQLite.SQLiteConnection Connection {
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
                        ((global::System.Data.SQLite.SQLiteCommand)(this.CommandCollection[i])).Connection = value;
                    }
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected global::System.Data.SQLite.SQLiteCommand[] CommandCollection {
            get {
                if ((this._commandCollection == null)) {
                    this.InitCommandCollection();
                }
                return this._commandCollection;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public bool ClearBeforeFill {
            get {
                return this._clearBeforeFill;
            }
            set {
                this._clearBeforeFill = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitAdapter() {
            this._adapter = new global::System.Data.SQLite.SQLiteDataAdapter();
            global::System.Data.Common.DataTableMapping tableMapping = new global::System.Data.Common.DataTableMapping();
            tableMapping.SourceTable = "Table";
            tableMapping.DataSetTable = "IPGroup";
            tableMapping.ColumnMappings.Add("groupId", "groupId");
            tableMapping.ColumnMappings.Add("type", "type");
            tableMapping.ColumnMappings.Add("name", "name");
            tableMapping.ColumnMappings.Add("description", "description");
            tableMapping.ColumnMappings.Add("createDate", "createDate");
            tableMapping.ColumnMappings.Add("createdBy", "createdBy");
            tableMapping.ColumnMappings.Add("lastModified", "lastModified");
            tableMapping.ColumnMappings.Add("lastModifiedBy", "lastModifiedBy");
            tableMapping.ColumnMappings.Add("dynamicUpdate", "dynamicUpdate");
            tableMapping.ColumnMappings.Add("updateType", "updateType");
            tableMapping.ColumnMappings.Add("updateDomain", "updateDomain");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = "DELETE FROM IPGroup\r\nWHERE        (groupId = @groupId)";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@groupId";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.Size = 8;
            parameter.SourceColumn = "groupId";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(parameter);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = "INSERT INTO [IPGroup] ([type], [name], [description], [createDate], [createdBy], " +
                "[lastModified], [lastModifiedBy], [dynamicUpdate], [updateType], [updateDomain]" +
                ") VALUES (@type, @name, @description, @createDate, @createdBy, @lastModified, " +
                "@lastModifiedBy, @dynamicUpdate, @updateType, @updateDomain)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@type";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.SourceColumn = "type";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "name";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@description";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "description";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@createDate";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "createDate";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@createdBy";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "createdBy";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@lastModified";
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.DbType = global::System.Data.DbType.DateTime;
            parameter.SourceColumn = "lastModified";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@lastModifiedBy";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "lastModifiedBy";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@dynamicUpdate";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.SourceColumn = "dynamicUpdate";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@updateType";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.SourceColumn = "updateType";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@updateDomain";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.SourceColumn = "updateDomain";
            this._adapter.InsertCommand.Parameters.Add(parameter);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = "UPDATE       IPGroup\r\nSET                type = @type, name = @name, description = @description, dynamicUpdate = @dynamicUpdate, updateType = @updateType, \r\n" +
                "                         updateDomain = @updateDomain\r\nWHERE        (groupId = @groupId)";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@type";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.Size = 8;
            parameter.SourceColumn = "type";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@name";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.Size = 100;
            parameter.SourceColumn = "name";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@description";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.Size = 200;
            parameter.SourceColumn = "description";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@dynamicUpdate";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.Size = 8;
            parameter.SourceColumn = "dynamicUpdate";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@updateType";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.Size = 8;
            parameter.SourceColumn = "updateType";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@updateDomain";
            parameter.DbType = global::System.Data.DbType.String;
            parameter.Size = 100;
            parameter.SourceColumn = "updateDomain";
            this._adapter.UpdateCommand.Parameters.Add(parameter);
            parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@groupId";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.Size = 8;
            parameter.SourceColumn = "groupId";
            parameter.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            ((global::System.Data.Common.DbConnection)(this._connection)).ConnectionString = QuariTo.AlbeNix.Email.GreyListing.Storage.Properties.Settings.Default.greylistConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[2];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[0].Connection = this.Connection;
            this._commandCollection[0].CommandText = "SELECT [groupId], [type], [name], [description], [createDate], [createdBy], [last" +
                "Modified], [lastModifiedBy], [dynamicUpdate], [updateType], [updateDomain] FROM " +
                "[IPGroup]";
            this._commandCollection[0].CommandType = global::System.Data.CommandType.Text;
            this._commandCollection[1] = new global::System.Data.SQLite.SQLiteCommand();
            this._commandCollection[1].Connection = this.Connection;
            this._commandCollection[1].CommandText = "SELECT [groupId], [type], [name], [description], [createDate], [createdBy], [lastModified], [lastModifiedBy], [dynamicUpdate], [updateType], [updateDomain] FROM [IPGroup]\r\n" +
                "WHERE [groupId] = @groupId";
            this._commandCollection[1].CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter parameter = new global::System.Data.SQLite.SQLiteParameter();
            parameter.ParameterName = "@groupId";
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.DbType = global::System.Data.DbType.Int64;
            parameter.Size = 8;
            parameter.SourceColumn = "groupId";
            this._commandCollection[1].Parameters.Add(parameter);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Fill(GreyListingDataSet.IPGroupDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual GreyListingDataSet.IPGroupDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            GreyListingDataSet.IPGroupDataTable dataTable = new GreyListingDataSet.IPGroupDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int FillByID(GreyListingDataSet.IPGroupDataTable dataTable, long groupId) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((long)(groupId));
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, false)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual GreyListingDataSet.IPGroupDataTable GetDataByID(long groupId) {
            this.Adapter.SelectCommand = this.CommandCollection[1];
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.SelectCommand.Parameters[0])).Value = ((long)(groupId));
            GreyListingDataSet.IPGroupDataTable dataTable = new GreyListingDataSet.IPGroupDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(GreyListingDataSet.IPGroupDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(GreyListingDataSet dataSet) {
            return this.Adapter.Update(dataSet, "IPGroup");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Delete(long groupId) {
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((long)(groupId));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.DeleteCommand.Connection.State;
            if (((this.Adapter.DeleteCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.DeleteCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.DeleteCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.DeleteCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Insert(long type, string name, string description, System.DateTime createDate, string createdBy, global::System.Nullable<System.DateTime> lastModified, string lastModifiedBy, global::System.Nullable<long> dynamicUpdate, global::System.Nullable<long> updateType, string updateDomain) {
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((long)(type));
            if ((name == null)) {
                throw new global::System.ArgumentNullException("name");
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((string)(name));
            }
            if ((description == null)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = System.DBNull.Value;
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((string)(description));
            }
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((System.DateTime)(createDate));
            if ((createdBy == null)) {
                throw new global::System.ArgumentNullException("createdBy");
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((string)(createdBy));
            }
            if ((lastModified.HasValue == true)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((System.DateTime)(lastModified.Value));
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = System.DBNull.Value;
            }
            if ((lastModifiedBy == null)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = System.DBNull.Value;
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((string)(lastModifiedBy));
            }
            if ((dynamicUpdate.HasValue == true)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((long)(dynamicUpdate.Value));
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = System.DBNull.Value;
            }
            if ((updateType.HasValue == true)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((long)(updateType.Value));
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = System.DBNull.Value;
            }
            if ((updateDomain == null)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = System.DBNull.Value;
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((string)(updateDomain));
            }
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.InsertCommand.Connection.State;
            if (((this.Adapter.InsertCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.InsertCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.InsertCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.InsertCommand.Connection.Close();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(long type, string name, string description, global::System.Nullable<long> dynamicUpdate, global::System.Nullable<long> updateType, string updateDomain, long groupId) {
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((long)(type));
            if ((name == null)) {
                throw new global::System.ArgumentNullException("name");
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((string)(name));
            }
            if ((description == null)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = System.DBNull.Value;
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((string)(description));
            }
            if ((dynamicUpdate.HasValue == true)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((long)(dynamicUpdate.Value));
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = System.DBNull.Value;
            }
            if ((updateType.HasValue == true)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((long)(updateType.Value));
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = System.DBNull.Value;
            }
            if ((updateDomain == null)) {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = System.DBNull.Value;
            }
            else {
                ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((string)(updateDomain));
            }
            ((System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((long)(groupId));
            global::System.Data.ConnectionState previousConnectionState = this.Adapter.UpdateCommand.Connection.State;
            if (((this.Adapter.UpdateCommand.Connection.State & global::System.Data.ConnectionState.Open) 
                        != global::System.Data.ConnectionState.Open)) {
                this.Adapter.UpdateCommand.Connection.Open();
            }
            try {
                int returnValue = this.Adapter.UpdateCommand.ExecuteNonQuery();
                return returnValue;
            }
            finally {
                if ((previousConnectionState == global::System.Data.ConnectionState.Closed)) {
                    this.Adapter.UpdateCommand.Connection.Close();
                }
            }
        }
    }
}

#pragma warning restore 1591
