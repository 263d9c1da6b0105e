namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.BayesianDataSetTableAdapters {
    
    
    /// <summary>
    ///Represents the connection and commands used to retrieve and save data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.ComponentModel.DataObjectAttribute(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    [global::System.ComponentModel.DesignerAttribute("Microsoft.VSDesigner.DataSource.Design.TableAdapterDesigner, Microsoft.VSDesigner" +
        ", Version=8.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
    public class ParameterSetTableAdapter : global::System.ComponentModel.Component {
        
        private global::System.Data.SQLite.SQLiteDataAdapter _adapter;
        
        private global::System.Data.SQLite.SQLiteConnection _connection;
        
        private global::System.Data.SQLite.SQLiteCommand[] _commandCollection;
        
        private bool _clearBeforeFill;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ParameterSetTableAdapter() {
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
            tableMapping.DataSetTable = "ParameterSet";
            tableMapping.ColumnMappings.Add("parameterSetId", "parameterSetId");
            tableMapping.ColumnMappings.Add("hamOffset", "hamOffset");
            tableMapping.ColumnMappings.Add("spamOffset", "spamOffset");
            tableMapping.ColumnMappings.Add("minScore", "minScore");
            tableMapping.ColumnMappings.Add("maxScore", "maxScore");
            tableMapping.ColumnMappings.Add("likelySpamScore", "likelySpamScore");
            tableMapping.ColumnMappings.Add("certainSpamScore", "certainSpamScore");
            tableMapping.ColumnMappings.Add("unknownTokenScore", "unknownTokenScore");
            tableMapping.ColumnMappings.Add("maxInterestingTokens", "maxInterestingTokens");
            tableMapping.ColumnMappings.Add("minTokens", "minTokens");
            tableMapping.ColumnMappings.Add("maxTokens", "maxTokens");
            tableMapping.ColumnMappings.Add("lowTreshold", "lowTreshold");
            tableMapping.ColumnMappings.Add("highTreshold", "highTreshold");
            this._adapter.TableMappings.Add(tableMapping);
            this._adapter.DeleteCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.DeleteCommand.Connection = this.Connection;
            this._adapter.DeleteCommand.CommandText = @"DELETE FROM [ParameterSet] WHERE (([parameterSetId] = @Original_parameterSetId) AND ([hamOffset] = @Original_hamOffset) AND ([spamOffset] = @Original_spamOffset) AND ([minScore] = @Original_minScore) AND ([maxScore] = @Original_maxScore) AND ([likelySpamScore] = @Original_likelySpamScore) AND ([certainSpamScore] = @Original_certainSpamScore) AND ([unknownTokenScore] = @Original_unknownTokenScore) AND ([maxInterestingTokens] = @Original_maxInterestingTokens) AND ([minTokens] = @Original_minTokens) AND ([maxTokens] = @Original_maxTokens) AND ([lowTreshold] = @Original_lowTreshold) AND ([highTreshold] = @Original_highTreshold))";
            this._adapter.DeleteCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter param_1 = new global::System.Data.SQLite.SQLiteParameter();
            param_1.ParameterName = "@Original_parameterSetId";
            param_1.DbType = global::System.Data.DbType.Int64;
            param_1.DbType = global::System.Data.DbType.Int64;
            param_1.SourceColumn = "parameterSetId";
            param_1.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_1);
            global::System.Data.SQLite.SQLiteParameter param_2 = new global::System.Data.SQLite.SQLiteParameter();
            param_2.ParameterName = "@Original_hamOffset";
            param_2.DbType = global::System.Data.DbType.Decimal;
            param_2.DbType = global::System.Data.DbType.Decimal;
            param_2.SourceColumn = "hamOffset";
            param_2.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_2);
            global::System.Data.SQLite.SQLiteParameter param_3 = new global::System.Data.SQLite.SQLiteParameter();
            param_3.ParameterName = "@Original_spamOffset";
            param_3.DbType = global::System.Data.DbType.Decimal;
            param_3.DbType = global::System.Data.DbType.Decimal;
            param_3.SourceColumn = "spamOffset";
            param_3.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_3);
            global::System.Data.SQLite.SQLiteParameter param_4 = new global::System.Data.SQLite.SQLiteParameter();
            param_4.ParameterName = "@Original_minScore";
            param_4.DbType = global::System.Data.DbType.Decimal;
            param_4.DbType = global::System.Data.DbType.Decimal;
            param_4.SourceColumn = "minScore";
            param_4.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_4);
            global::System.Data.SQLite.SQLiteParameter param_5 = new global::System.Data.SQLite.SQLiteParameter();
            param_5.ParameterName = "@Original_maxScore";
            param_5.DbType = global::System.Data.DbType.Decimal;
            param_5.DbType = global::System.Data.DbType.Decimal;
            param_5.SourceColumn = "maxScore";
            param_5.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_5);
            global::System.Data.SQLite.SQLiteParameter param_6 = new global::System.Data.SQLite.SQLiteParameter();
            param_6.ParameterName = "@Original_likelySpamScore";
            param_6.DbType = global::System.Data.DbType.Decimal;
            param_6.DbType = global::System.Data.DbType.Decimal;
            param_6.SourceColumn = "likelySpamScore";
            param_6.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_6);
            global::System.Data.SQLite.SQLiteParameter param_7 = new global::System.Data.SQLite.SQLiteParameter();
            param_7.ParameterName = "@Original_certainSpamScore";
            param_7.DbType = global::System.Data.DbType.Decimal;
            param_7.DbType = global::System.Data.DbType.Decimal;
            param_7.SourceColumn = "certainSpamScore";
            param_7.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_7);
            global::System.Data.SQLite.SQLiteParameter param_8 = new global::System.Data.SQLite.SQLiteParameter();
            param_8.ParameterName = "@Original_unknownTokenScore";
            param_8.DbType = global::System.Data.DbType.Decimal;
            param_8.DbType = global::System.Data.DbType.Decimal;
            param_8.SourceColumn = "unknownTokenScore";
            param_8.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_8);
            global::System.Data.SQLite.SQLiteParameter param_9 = new global::System.Data.SQLite.SQLiteParameter();
            param_9.ParameterName = "@Original_maxInterestingTokens";
            param_9.DbType = global::System.Data.DbType.Int64;
            param_9.DbType = global::System.Data.DbType.Int64;
            param_9.SourceColumn = "maxInterestingTokens";
            param_9.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_9);
            global::System.Data.SQLite.SQLiteParameter param_10 = new global::System.Data.SQLite.SQLiteParameter();
            param_10.ParameterName = "@Original_minTokens";
            param_10.DbType = global::System.Data.DbType.Int64;
            param_10.DbType = global::System.Data.DbType.Int64;
            param_10.SourceColumn = "minTokens";
            param_10.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_10);
            global::System.Data.SQLite.SQLiteParameter param_11 = new global::System.Data.SQLite.SQLiteParameter();
            param_11.ParameterName = "@Original_maxTokens";
            param_11.DbType = global::System.Data.DbType.Int64;
            param_11.DbType = global::System.Data.DbType.Int64;
            param_11.SourceColumn = "maxTokens";
            param_11.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_11);
            global::System.Data.SQLite.SQLiteParameter param_12 = new global::System.Data.SQLite.SQLiteParameter();
            param_12.ParameterName = "@Original_lowTreshold";
            param_12.DbType = global::System.Data.DbType.Decimal;
            param_12.DbType = global::System.Data.DbType.Decimal;
            param_12.SourceColumn = "lowTreshold";
            param_12.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_12);
            global::System.Data.SQLite.SQLiteParameter param_13 = new global::System.Data.SQLite.SQLiteParameter();
            param_13.ParameterName = "@Original_highTreshold";
            param_13.DbType = global::System.Data.DbType.Decimal;
            param_13.DbType = global::System.Data.DbType.Decimal;
            param_13.SourceColumn = "highTreshold";
            param_13.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.DeleteCommand.Parameters.Add(param_13);
            this._adapter.InsertCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.InsertCommand.Connection = this.Connection;
            this._adapter.InsertCommand.CommandText = @"INSERT INTO [ParameterSet] ([hamOffset], [spamOffset], [minScore], [maxScore], [likelySpamScore], [certainSpamScore], [unknownTokenScore], [maxInterestingTokens], [minTokens], [maxTokens], [lowTreshold], [highTreshold]) VALUES (@hamOffset, @spamOffset, @minScore, @maxScore, @likelySpamScore, @certainSpamScore, @unknownTokenScore, @maxInterestingTokens, @minTokens, @maxTokens, @lowTreshold, @highTreshold)";
            this._adapter.InsertCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter param_14 = new global::System.Data.SQLite.SQLiteParameter();
            param_14.ParameterName = "@hamOffset";
            param_14.DbType = global::System.Data.DbType.Decimal;
            param_14.DbType = global::System.Data.DbType.Decimal;
            param_14.SourceColumn = "hamOffset";
            this._adapter.InsertCommand.Parameters.Add(param_14);
            global::System.Data.SQLite.SQLiteParameter param_15 = new global::System.Data.SQLite.SQLiteParameter();
            param_15.ParameterName = "@spamOffset";
            param_15.DbType = global::System.Data.DbType.Decimal;
            param_15.DbType = global::System.Data.DbType.Decimal;
            param_15.SourceColumn = "spamOffset";
            this._adapter.InsertCommand.Parameters.Add(param_15);
            global::System.Data.SQLite.SQLiteParameter param_16 = new global::System.Data.SQLite.SQLiteParameter();
            param_16.ParameterName = "@minScore";
            param_16.DbType = global::System.Data.DbType.Decimal;
            param_16.DbType = global::System.Data.DbType.Decimal;
            param_16.SourceColumn = "minScore";
            this._adapter.InsertCommand.Parameters.Add(param_16);
            global::System.Data.SQLite.SQLiteParameter param_17 = new global::System.Data.SQLite.SQLiteParameter();
            param_17.ParameterName = "@maxScore";
            param_17.DbType = global::System.Data.DbType.Decimal;
            param_17.DbType = global::System.Data.DbType.Decimal;
            param_17.SourceColumn = "maxScore";
            this._adapter.InsertCommand.Parameters.Add(param_17);
            global::System.Data.SQLite.SQLiteParameter param_18 = new global::System.Data.SQLite.SQLiteParameter();
            param_18.ParameterName = "@likelySpamScore";
            param_18.DbType = global::System.Data.DbType.Decimal;
            param_18.DbType = global::System.Data.DbType.Decimal;
            param_18.SourceColumn = "likelySpamScore";
            this._adapter.InsertCommand.Parameters.Add(param_18);
            global::System.Data.SQLite.SQLiteParameter param_19 = new global::System.Data.SQLite.SQLiteParameter();
            param_19.ParameterName = "@certainSpamScore";
            param_19.DbType = global::System.Data.DbType.Decimal;
            param_19.DbType = global::System.Data.DbType.Decimal;
            param_19.SourceColumn = "certainSpamScore";
            this._adapter.InsertCommand.Parameters.Add(param_19);
            global::System.Data.SQLite.SQLiteParameter param_20 = new global::System.Data.SQLite.SQLiteParameter();
            param_20.ParameterName = "@unknownTokenScore";
            param_20.DbType = global::System.Data.DbType.Decimal;
            param_20.DbType = global::System.Data.DbType.Decimal;
            param_20.SourceColumn = "unknownTokenScore";
            this._adapter.InsertCommand.Parameters.Add(param_20);
            global::System.Data.SQLite.SQLiteParameter param_21 = new global::System.Data.SQLite.SQLiteParameter();
            param_21.ParameterName = "@maxInterestingTokens";
            param_21.DbType = global::System.Data.DbType.Int64;
            param_21.DbType = global::System.Data.DbType.Int64;
            param_21.SourceColumn = "maxInterestingTokens";
            this._adapter.InsertCommand.Parameters.Add(param_21);
            global::System.Data.SQLite.SQLiteParameter param_22 = new global::System.Data.SQLite.SQLiteParameter();
            param_22.ParameterName = "@minTokens";
            param_22.DbType = global::System.Data.DbType.Int64;
            param_22.DbType = global::System.Data.DbType.Int64;
            param_22.SourceColumn = "minTokens";
            this._adapter.InsertCommand.Parameters.Add(param_22);
            global::System.Data.SQLite.SQLiteParameter param_23 = new global::System.Data.SQLite.SQLiteParameter();
            param_23.ParameterName = "@maxTokens";
            param_23.DbType = global::System.Data.DbType.Int64;
            param_23.DbType = global::System.Data.DbType.Int64;
            param_23.SourceColumn = "maxTokens";
            this._adapter.InsertCommand.Parameters.Add(param_23);
            global::System.Data.SQLite.SQLiteParameter param_24 = new global::System.Data.SQLite.SQLiteParameter();
            param_24.ParameterName = "@lowTreshold";
            param_24.DbType = global::System.Data.DbType.Decimal;
            param_24.DbType = global::System.Data.DbType.Decimal;
            param_24.SourceColumn = "lowTreshold";
            this._adapter.InsertCommand.Parameters.Add(param_24);
            global::System.Data.SQLite.SQLiteParameter param_25 = new global::System.Data.SQLite.SQLiteParameter();
            param_25.ParameterName = "@highTreshold";
            param_25.DbType = global::System.Data.DbType.Decimal;
            param_25.DbType = global::System.Data.DbType.Decimal;
            param_25.SourceColumn = "highTreshold";
            this._adapter.InsertCommand.Parameters.Add(param_25);
            this._adapter.UpdateCommand = new global::System.Data.SQLite.SQLiteCommand();
            this._adapter.UpdateCommand.Connection = this.Connection;
            this._adapter.UpdateCommand.CommandText = @"UPDATE [ParameterSet] SET [hamOffset] = @hamOffset, [spamOffset] = @spamOffset, [minScore] = @minScore, [maxScore] = @maxScore, [likelySpamScore] = @likelySpamScore, [certainSpamScore] = @certainSpamScore, [unknownTokenScore] = @unknownTokenScore, [maxInterestingTokens] = @maxInterestingTokens, [minTokens] = @minTokens, [maxTokens] = @maxTokens, [lowTreshold] = @lowTreshold, [highTreshold] = @highTreshold WHERE (([parameterSetId] = @Original_parameterSetId) AND ([hamOffset] = @Original_hamOffset) AND ([spamOffset] = @Original_spamOffset) AND ([minScore] = @Original_minScore) AND ([maxScore] = @Original_maxScore) AND ([likelySpamScore] = @Original_likelySpamScore) AND ([certainSpamScore] = @Original_certainSpamScore) AND ([unknownTokenScore] = @Original_unknownTokenScore) AND ([maxInterestingTokens] = @Original_maxInterestingTokens) AND ([minTokens] = @Original_minTokens) AND ([maxTokens] = @Original_maxTokens) AND ([lowTreshold] = @Original_lowTreshold) AND ([highTreshold] = @Original_highTreshold))";
            this._adapter.UpdateCommand.CommandType = global::System.Data.CommandType.Text;
            global::System.Data.SQLite.SQLiteParameter param_26 = new global::System.Data.SQLite.SQLiteParameter();
            param_26.ParameterName = "@hamOffset";
            param_26.DbType = global::System.Data.DbType.Decimal;
            param_26.DbType = global::System.Data.DbType.Decimal;
            param_26.SourceColumn = "hamOffset";
            this._adapter.UpdateCommand.Parameters.Add(param_26);
            global::System.Data.SQLite.SQLiteParameter param_27 = new global::System.Data.SQLite.SQLiteParameter();
            param_27.ParameterName = "@spamOffset";
            param_27.DbType = global::System.Data.DbType.Decimal;
            param_27.DbType = global::System.Data.DbType.Decimal;
            param_27.SourceColumn = "spamOffset";
            this._adapter.UpdateCommand.Parameters.Add(param_27);
            global::System.Data.SQLite.SQLiteParameter param_28 = new global::System.Data.SQLite.SQLiteParameter();
            param_28.ParameterName = "@minScore";
            param_28.DbType = global::System.Data.DbType.Decimal;
            param_28.DbType = global::System.Data.DbType.Decimal;
            param_28.SourceColumn = "minScore";
            this._adapter.UpdateCommand.Parameters.Add(param_28);
            global::System.Data.SQLite.SQLiteParameter param_29 = new global::System.Data.SQLite.SQLiteParameter();
            param_29.ParameterName = "@maxScore";
            param_29.DbType = global::System.Data.DbType.Decimal;
            param_29.DbType = global::System.Data.DbType.Decimal;
            param_29.SourceColumn = "maxScore";
            this._adapter.UpdateCommand.Parameters.Add(param_29);
            global::System.Data.SQLite.SQLiteParameter param_30 = new global::System.Data.SQLite.SQLiteParameter();
            param_30.ParameterName = "@likelySpamScore";
            param_30.DbType = global::System.Data.DbType.Decimal;
            param_30.DbType = global::System.Data.DbType.Decimal;
            param_30.SourceColumn = "likelySpamScore";
            this._adapter.UpdateCommand.Parameters.Add(param_30);
            global::System.Data.SQLite.SQLiteParameter param_31 = new global::System.Data.SQLite.SQLiteParameter();
            param_31.ParameterName = "@certainSpamScore";
            param_31.DbType = global::System.Data.DbType.Decimal;
            param_31.DbType = global::System.Data.DbType.Decimal;
            param_31.SourceColumn = "certainSpamScore";
            this._adapter.UpdateCommand.Parameters.Add(param_31);
            global::System.Data.SQLite.SQLiteParameter param_32 = new global::System.Data.SQLite.SQLiteParameter();
            param_32.ParameterName = "@unknownTokenScore";
            param_32.DbType = global::System.Data.DbType.Decimal;
            param_32.DbType = global::System.Data.DbType.Decimal;
            param_32.SourceColumn = "unknownTokenScore";
            this._adapter.UpdateCommand.Parameters.Add(param_32);
            global::System.Data.SQLite.SQLiteParameter param_33 = new global::System.Data.SQLite.SQLiteParameter();
            param_33.ParameterName = "@maxInterestingTokens";
            param_33.DbType = global::System.Data.DbType.Int64;
            param_33.DbType = global::System.Data.DbType.Int64;
            param_33.SourceColumn = "maxInterestingTokens";
            this._adapter.UpdateCommand.Parameters.Add(param_33);
            global::System.Data.SQLite.SQLiteParameter param_34 = new global::System.Data.SQLite.SQLiteParameter();
            param_34.ParameterName = "@minTokens";
            param_34.DbType = global::System.Data.DbType.Int64;
            param_34.DbType = global::System.Data.DbType.Int64;
            param_34.SourceColumn = "minTokens";
            this._adapter.UpdateCommand.Parameters.Add(param_34);
            global::System.Data.SQLite.SQLiteParameter param_35 = new global::System.Data.SQLite.SQLiteParameter();
            param_35.ParameterName = "@maxTokens";
            param_35.DbType = global::System.Data.DbType.Int64;
            param_35.DbType = global::System.Data.DbType.Int64;
            param_35.SourceColumn = "maxTokens";
            this._adapter.UpdateCommand.Parameters.Add(param_35);
            global::System.Data.SQLite.SQLiteParameter param_36 = new global::System.Data.SQLite.SQLiteParameter();
            param_36.ParameterName = "@lowTreshold";
            param_36.DbType = global::System.Data.DbType.Decimal;
            param_36.DbType = global::System.Data.DbType.Decimal;
            param_36.SourceColumn = "lowTreshold";
            this._adapter.UpdateCommand.Parameters.Add(param_36);
            global::System.Data.SQLite.SQLiteParameter param_37 = new global::System.Data.SQLite.SQLiteParameter();
            param_37.ParameterName = "@highTreshold";
            param_37.DbType = global::System.Data.DbType.Decimal;
            param_37.DbType = global::System.Data.DbType.Decimal;
            param_37.SourceColumn = "highTreshold";
            this._adapter.UpdateCommand.Parameters.Add(param_37);
            global::System.Data.SQLite.SQLiteParameter param_38 = new global::System.Data.SQLite.SQLiteParameter();
            param_38.ParameterName = "@Original_parameterSetId";
            param_38.DbType = global::System.Data.DbType.Int64;
            param_38.DbType = global::System.Data.DbType.Int64;
            param_38.SourceColumn = "parameterSetId";
            param_38.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_38);
            global::System.Data.SQLite.SQLiteParameter param_39 = new global::System.Data.SQLite.SQLiteParameter();
            param_39.ParameterName = "@Original_hamOffset";
            param_39.DbType = global::System.Data.DbType.Decimal;
            param_39.DbType = global::System.Data.DbType.Decimal;
            param_39.SourceColumn = "hamOffset";
            param_39.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_39);
            global::System.Data.SQLite.SQLiteParameter param_40 = new global::System.Data.SQLite.SQLiteParameter();
            param_40.ParameterName = "@Original_spamOffset";
            param_40.DbType = global::System.Data.DbType.Decimal;
            param_40.DbType = global::System.Data.DbType.Decimal;
            param_40.SourceColumn = "spamOffset";
            param_40.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_40);
            global::System.Data.SQLite.SQLiteParameter param_41 = new global::System.Data.SQLite.SQLiteParameter();
            param_41.ParameterName = "@Original_minScore";
            param_41.DbType = global::System.Data.DbType.Decimal;
            param_41.DbType = global::System.Data.DbType.Decimal;
            param_41.SourceColumn = "minScore";
            param_41.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_41);
            global::System.Data.SQLite.SQLiteParameter param_42 = new global::System.Data.SQLite.SQLiteParameter();
            param_42.ParameterName = "@Original_maxScore";
            param_42.DbType = global::System.Data.DbType.Decimal;
            param_42.DbType = global::System.Data.DbType.Decimal;
            param_42.SourceColumn = "maxScore";
            param_42.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_42);
            global::System.Data.SQLite.SQLiteParameter param_43 = new global::System.Data.SQLite.SQLiteParameter();
            param_43.ParameterName = "@Original_likelySpamScore";
            param_43.DbType = global::System.Data.DbType.Decimal;
            param_43.DbType = global::System.Data.DbType.Decimal;
            param_43.SourceColumn = "likelySpamScore";
            param_43.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_43);
            global::System.Data.SQLite.SQLiteParameter param_44 = new global::System.Data.SQLite.SQLiteParameter();
            param_44.ParameterName = "@Original_certainSpamScore";
            param_44.DbType = global::System.Data.DbType.Decimal;
            param_44.DbType = global::System.Data.DbType.Decimal;
            param_44.SourceColumn = "certainSpamScore";
            param_44.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_44);
            global::System.Data.SQLite.SQLiteParameter param_45 = new global::System.Data.SQLite.SQLiteParameter();
            param_45.ParameterName = "@Original_unknownTokenScore";
            param_45.DbType = global::System.Data.DbType.Decimal;
            param_45.DbType = global::System.Data.DbType.Decimal;
            param_45.SourceColumn = "unknownTokenScore";
            param_45.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_45);
            global::System.Data.SQLite.SQLiteParameter param_46 = new global::System.Data.SQLite.SQLiteParameter();
            param_46.ParameterName = "@Original_maxInterestingTokens";
            param_46.DbType = global::System.Data.DbType.Int64;
            param_46.DbType = global::System.Data.DbType.Int64;
            param_46.SourceColumn = "maxInterestingTokens";
            param_46.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_46);
            global::System.Data.SQLite.SQLiteParameter param_47 = new global::System.Data.SQLite.SQLiteParameter();
            param_47.ParameterName = "@Original_minTokens";
            param_47.DbType = global::System.Data.DbType.Int64;
            param_47.DbType = global::System.Data.DbType.Int64;
            param_47.SourceColumn = "minTokens";
            param_47.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_47);
            global::System.Data.SQLite.SQLiteParameter param_48 = new global::System.Data.SQLite.SQLiteParameter();
            param_48.ParameterName = "@Original_maxTokens";
            param_48.DbType = global::System.Data.DbType.Int64;
            param_48.DbType = global::System.Data.DbType.Int64;
            param_48.SourceColumn = "maxTokens";
            param_48.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_48);
            global::System.Data.SQLite.SQLiteParameter param_49 = new global::System.Data.SQLite.SQLiteParameter();
            param_49.ParameterName = "@Original_lowTreshold";
            param_49.DbType = global::System.Data.DbType.Decimal;
            param_49.DbType = global::System.Data.DbType.Decimal;
            param_49.SourceColumn = "lowTreshold";
            param_49.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_49);
            global::System.Data.SQLite.SQLiteParameter param_50 = new global::System.Data.SQLite.SQLiteParameter();
            param_50.ParameterName = "@Original_highTreshold";
            param_50.DbType = global::System.Data.DbType.Decimal;
            param_50.DbType = global::System.Data.DbType.Decimal;
            param_50.SourceColumn = "highTreshold";
            param_50.SourceVersion = global::System.Data.DataRowVersion.Original;
            this._adapter.UpdateCommand.Parameters.Add(param_50);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitConnection() {
            this._connection = new global::System.Data.SQLite.SQLiteConnection();
            this._connection.ConnectionString = global::QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.Properties.Settings.Default.BayesianConnectionString;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitCommandCollection() {
            this._commandCollection = new global::System.Data.SQLite.SQLiteCommand[1];
            this._commandCollection[0] = new global::System.Data.SQLite.SQLiteCommand();
            ((global::System.Data.SQLite.SQLiteCommand)(this._commandCollection[0])).Connection = this.Connection;
            ((global::System.Data.SQLite.SQLiteCommand)(this._commandCollection[0])).CommandText = "SELECT [parameterSetId], [hamOffset], [spamOffset], [minScore], [maxScore], [lik" +
                "elySpamScore], [certainSpamScore], [unknownTokenScore], [maxInterestingTokens], " +
                "[minTokens], [maxTokens], [lowTreshold], [highTreshold] FROM [ParameterSet]";
            ((global::System.Data.SQLite.SQLiteCommand)(this._commandCollection[0])).CommandType = global::System.Data.CommandType.Text;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Fill, true)]
        public virtual int Fill(global::QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage.BayesianDataSet.ParameterSetDataTable dataTable) {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            if ((this.ClearBeforeFill == true)) {
                dataTable.Clear();
            }
            int returnValue = this.Adapter.Fill(dataTable);
            return returnValue;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Select, true)]
        public virtual BayesianDataSet.ParameterSetDataTable GetData() {
            this.Adapter.SelectCommand = this.CommandCollection[0];
            BayesianDataSet.ParameterSetDataTable dataTable = new BayesianDataSet.ParameterSetDataTable();
            this.Adapter.Fill(dataTable);
            return dataTable;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(BayesianDataSet.ParameterSetDataTable dataTable) {
            return this.Adapter.Update(dataTable);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(BayesianDataSet dataSet) {
            return this.Adapter.Update(dataSet, "ParameterSet");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow dataRow) {
            return this.Adapter.Update(new global::System.Data.DataRow[] {
                        dataRow});
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        public virtual int Update(global::System.Data.DataRow[] dataRows) {
            return this.Adapter.Update(dataRows);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Delete, true)]
        public virtual int Delete(long Original_parameterSetId, decimal Original_hamOffset, decimal Original_spamOffset, decimal Original_minScore, decimal Original_maxScore, decimal Original_likelySpamScore, decimal Original_certainSpamScore, decimal Original_unknownTokenScore, long Original_maxInterestingTokens, long Original_minTokens, long Original_maxTokens, decimal Original_lowTreshold, decimal Original_highTreshold) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[0])).Value = ((long)(Original_parameterSetId));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[1])).Value = ((decimal)(Original_hamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[2])).Value = ((decimal)(Original_spamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[3])).Value = ((decimal)(Original_minScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[4])).Value = ((decimal)(Original_maxScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[5])).Value = ((decimal)(Original_likelySpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[6])).Value = ((decimal)(Original_certainSpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[7])).Value = ((decimal)(Original_unknownTokenScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[8])).Value = ((long)(Original_maxInterestingTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[9])).Value = ((long)(Original_minTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[10])).Value = ((long)(Original_maxTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[11])).Value = ((decimal)(Original_lowTreshold));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.DeleteCommand.Parameters[12])).Value = ((decimal)(Original_highTreshold));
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
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Insert, true)]
        public virtual int Insert(decimal hamOffset, decimal spamOffset, decimal minScore, decimal maxScore, decimal likelySpamScore, decimal certainSpamScore, decimal unknownTokenScore, long maxInterestingTokens, long minTokens, long maxTokens, decimal lowTreshold, decimal highTreshold) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[0])).Value = ((decimal)(hamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[1])).Value = ((decimal)(spamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[2])).Value = ((decimal)(minScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[3])).Value = ((decimal)(maxScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[4])).Value = ((decimal)(likelySpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[5])).Value = ((decimal)(certainSpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[6])).Value = ((decimal)(unknownTokenScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[7])).Value = ((long)(maxInterestingTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[8])).Value = ((long)(minTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[9])).Value = ((long)(maxTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[10])).Value = ((decimal)(lowTreshold));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.InsertCommand.Parameters[11])).Value = ((decimal)(highTreshold));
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
        [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.TableAdapter")]
        [global::System.ComponentModel.DataObjectMethodAttribute(global::System.ComponentModel.DataObjectMethodType.Update, true)]
        public virtual int Update(decimal hamOffset, decimal spamOffset, decimal minScore, decimal maxScore, decimal likelySpamScore, decimal certainSpamScore, decimal unknownTokenScore, long maxInterestingTokens, long minTokens, long maxTokens, decimal lowTreshold, decimal highTreshold, long Original_parameterSetId, decimal Original_hamOffset, decimal Original_spamOffset, decimal Original_minScore, decimal Original_maxScore, decimal Original_likelySpamScore, decimal Original_certainSpamScore, decimal Original_unknownTokenScore, long Original_maxInterestingTokens, long Original_minTokens, long Original_maxTokens, decimal Original_lowTreshold, decimal Original_highTreshold) {
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[0])).Value = ((decimal)(hamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[1])).Value = ((decimal)(spamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[2])).Value = ((decimal)(minScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[3])).Value = ((decimal)(maxScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[4])).Value = ((decimal)(likelySpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[5])).Value = ((decimal)(certainSpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[6])).Value = ((decimal)(unknownTokenScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[7])).Value = ((long)(maxInterestingTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[8])).Value = ((long)(minTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[9])).Value = ((long)(maxTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[10])).Value = ((decimal)(lowTreshold));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[11])).Value = ((decimal)(highTreshold));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[12])).Value = ((long)(Original_parameterSetId));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[13])).Value = ((decimal)(Original_hamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[14])).Value = ((decimal)(Original_spamOffset));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[15])).Value = ((decimal)(Original_minScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[16])).Value = ((decimal)(Original_maxScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[17])).Value = ((decimal)(Original_likelySpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[18])).Value = ((decimal)(Original_certainSpamScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[19])).Value = ((decimal)(Original_unknownTokenScore));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[20])).Value = ((long)(Original_maxInterestingTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[21])).Value = ((long)(Original_minTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[22])).Value = ((long)(Original_maxTokens));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[23])).Value = ((decimal)(Original_lowTreshold));
            ((global::System.Data.SQLite.SQLiteParameter)(this.Adapter.UpdateCommand.Parameters[24])).Value = ((decimal)(Original_highTreshold));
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
