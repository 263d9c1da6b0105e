using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
    /// <summary>
    /// The tables of the SQLite Bayesian store (Bayesian.sql), as the table adapters fill them.
    /// </summary>
    [DesignerCategory("code")]
    public class BayesianDataSet : DataSet
    {
        public BayesianDataSet()
        {
            DataSetName = "BayesianDataSet";
            Tables.Add(new TokenDataTable());
            Tables.Add(new ResultDataTable());
            Tables.Add(new LanguageDataTable());
            Tables.Add(new ParameterSetDataTable());
            Tables.Add(new CharsetDataTable());
            Tables.Add(new ProcedureDataTable());
            Tables.Add(new ProcedureExpressionDataTable());
            Tables.Add(new ExpressionDataTable());
        }

        public TokenDataTable Token { get { return (TokenDataTable)Tables["Token"]; } }
        public ResultDataTable Result { get { return (ResultDataTable)Tables["Result"]; } }
        public LanguageDataTable Language { get { return (LanguageDataTable)Tables["Language"]; } }
        public ParameterSetDataTable ParameterSet { get { return (ParameterSetDataTable)Tables["ParameterSet"]; } }
        public CharsetDataTable Charset { get { return (CharsetDataTable)Tables["Charset"]; } }
        public ProcedureDataTable Procedure { get { return (ProcedureDataTable)Tables["Procedure"]; } }
        public ProcedureExpressionDataTable ProcedureExpression { get { return (ProcedureExpressionDataTable)Tables["ProcedureExpression"]; } }
        public ExpressionDataTable Expression { get { return (ExpressionDataTable)Tables["Expression"]; } }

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

            protected TRow FindByKey(object key) { return (TRow)Rows.Find(key); }
            protected TRow AddRow(params object[] values) { return (TRow)Rows.Add(values); }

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

        public class TokenDataTable : TypedTable<TokenRow>
        {
            public TokenDataTable() : base("Token", b => new TokenRow(b), "tokenId", typeof(long), "languageId", typeof(long),
                "tokenValue", typeof(string), "spamCount", typeof(long), "hamCount", typeof(long), "lastModified", typeof(DateTime)) { }

            public TokenRow FindBytokenId(long tokenId) { return FindByKey(tokenId); }

            public TokenRow AddTokenRow(long tokenId, long languageId, string tokenValue, long spamCount, long hamCount, DateTime lastModified)
            {
                return AddRow(tokenId, languageId, tokenValue, spamCount, hamCount, lastModified);
            }
        }

        public class TokenRow : DataRow
        {
            internal TokenRow(DataRowBuilder rb) : base(rb) { }
            public long tokenId { get { return (long)this["tokenId"]; } }
            public long languageId { get { return (long)this["languageId"]; } }
            public string tokenValue { get { return (string)this["tokenValue"]; } }
            public long spamCount { get { return (long)this["spamCount"]; } set { this["spamCount"] = value; } }
            public long hamCount { get { return (long)this["hamCount"]; } set { this["hamCount"] = value; } }
            public DateTime lastModified { get { return (DateTime)this["lastModified"]; } }
        }

        public class ResultDataTable : TypedTable<ResultRow>
        {
            public ResultDataTable() : base("Result", b => new ResultRow(b), "resultId", typeof(long), "languageId", typeof(long), "date", typeof(DateTime),
                "totalMessages", typeof(long), "totalHam", typeof(long), "totalLow", typeof(long), "totalHigh", typeof(long))
            {
                // Ids of rows added here come from the database when they are saved.
                Columns[0].AutoIncrement = true;
                Columns[0].AutoIncrementSeed = -1;
                Columns[0].AutoIncrementStep = -1;
            }

            public ResultRow AddResultRow(long languageId, DateTime date, long totalMessages, long totalHam, long totalLow, long totalHigh)
            {
                return AddRow(null, languageId, date, totalMessages, totalHam, totalLow, totalHigh);
            }
        }

        public class ResultRow : DataRow
        {
            internal ResultRow(DataRowBuilder rb) : base(rb) { }
            public long totalMessages { get { return (long)this["totalMessages"]; } set { this["totalMessages"] = value; } }
            public long totalHam { get { return (long)this["totalHam"]; } set { this["totalHam"] = value; } }
            public long totalLow { get { return (long)this["totalLow"]; } set { this["totalLow"] = value; } }
            public long totalHigh { get { return (long)this["totalHigh"]; } set { this["totalHigh"] = value; } }
        }

        public class LanguageDataTable : TypedTable<LanguageRow>
        {
            public LanguageDataTable() : base("Language", b => new LanguageRow(b), "languageId", typeof(long), "type", typeof(long), "name", typeof(string),
                "description", typeof(string), "hamCount", typeof(long), "spamCount", typeof(long), "parameterSetId", typeof(long)) { }

            public LanguageRow FindBylanguageId(long languageId) { return FindByKey(languageId); }
        }

        public class LanguageRow : DataRow
        {
            internal LanguageRow(DataRowBuilder rb) : base(rb) { }
            public long languageId { get { return (long)this["languageId"]; } }
            public long type { get { return (long)this["type"]; } }
            public string name { get { return (string)this["name"]; } }
            public string description { get { return (string)this["description"]; } }
            public long hamCount { get { return (long)this["hamCount"]; } set { this["hamCount"] = value; } }
            public long spamCount { get { return (long)this["spamCount"]; } set { this["spamCount"] = value; } }
            public long parameterSetId { get { return (long)this["parameterSetId"]; } }
        }

        public class ParameterSetDataTable : TypedTable<ParameterSetRow>
        {
            public ParameterSetDataTable() : base("ParameterSet", b => new ParameterSetRow(b), "parameterSetId", typeof(long),
                "hamOffset", typeof(decimal), "spamOffset", typeof(decimal), "minScore", typeof(decimal), "maxScore", typeof(decimal),
                "likelySpamScore", typeof(decimal), "certainSpamScore", typeof(decimal), "unknownTokenScore", typeof(decimal),
                "maxInterestingTokens", typeof(long), "minTokens", typeof(long), "maxTokens", typeof(long),
                "lowTreshold", typeof(decimal), "highTreshold", typeof(decimal)) { }
        }

        public class ParameterSetRow : DataRow
        {
            internal ParameterSetRow(DataRowBuilder rb) : base(rb) { }
            public long parameterSetId { get { return (long)this["parameterSetId"]; } }
            public decimal hamOffset { get { return (decimal)this["hamOffset"]; } }
            public decimal spamOffset { get { return (decimal)this["spamOffset"]; } }
            public decimal minScore { get { return (decimal)this["minScore"]; } }
            public decimal maxScore { get { return (decimal)this["maxScore"]; } }
            public decimal likelySpamScore { get { return (decimal)this["likelySpamScore"]; } }
            public decimal certainSpamScore { get { return (decimal)this["certainSpamScore"]; } }
            public decimal unknownTokenScore { get { return (decimal)this["unknownTokenScore"]; } }
            public long maxInterestingTokens { get { return (long)this["maxInterestingTokens"]; } }
            public long minTokens { get { return (long)this["minTokens"]; } }
            public long maxTokens { get { return (long)this["maxTokens"]; } }
            public decimal lowTreshold { get { return (decimal)this["lowTreshold"]; } }
            public decimal highTreshold { get { return (decimal)this["highTreshold"]; } }
        }

        public class CharsetDataTable : TypedTable<CharsetRow>
        {
            public CharsetDataTable() : base("Charset", b => new CharsetRow(b), "charsetId", typeof(long), "languageId", typeof(long), "charset", typeof(string)) { }
        }

        public class CharsetRow : DataRow
        {
            internal CharsetRow(DataRowBuilder rb) : base(rb) { }
            public long charsetId { get { return (long)this["charsetId"]; } }
            public long languageId { get { return (long)this["languageId"]; } }
            public string charset { get { return (string)this["charset"]; } }
        }

        public class ProcedureDataTable : TypedTable<ProcedureRow>
        {
            public ProcedureDataTable() : base("Procedure", b => new ProcedureRow(b), "procedureId", typeof(long), "languageId", typeof(long),
                "contentType", typeof(long), "tokenPrefix", typeof(string), "description", typeof(string)) { }
        }

        public class ProcedureRow : DataRow
        {
            internal ProcedureRow(DataRowBuilder rb) : base(rb) { }
            public long procedureId { get { return (long)this["procedureId"]; } }
            public long languageId { get { return (long)this["languageId"]; } }
            public long contentType { get { return (long)this["contentType"]; } }
            public string tokenPrefix { get { return (string)this["tokenPrefix"]; } }
            public string description { get { return (string)this["description"]; } }
            public bool IstokenPrefixNull() { return IsNull("tokenPrefix"); }
            public bool IsdescriptionNull() { return IsNull("description"); }
        }

        public class ProcedureExpressionDataTable : TypedTable<ProcedureExpressionRow>
        {
            public ProcedureExpressionDataTable() : base("ProcedureExpression", b => new ProcedureExpressionRow(b), "procedureExpressionId", typeof(long),
                "procedureId", typeof(long), "procedureOrder", typeof(long), "expressionId", typeof(long)) { }
        }

        public class ProcedureExpressionRow : DataRow
        {
            internal ProcedureExpressionRow(DataRowBuilder rb) : base(rb) { }
            public long procedureExpressionId { get { return (long)this["procedureExpressionId"]; } }
            public long procedureId { get { return (long)this["procedureId"]; } }
            public long procedureOrder { get { return (long)this["procedureOrder"]; } }
            public long expressionId { get { return (long)this["expressionId"]; } }
        }

        public class ExpressionDataTable : TypedTable<ExpressionRow>
        {
            public ExpressionDataTable() : base("Expression", b => new ExpressionRow(b), "expressionId", typeof(long), "type", typeof(long),
                "expression", typeof(string), "replacement", typeof(string), "option", typeof(long), "description", typeof(string)) { }

            public ExpressionRow FindByexpressionId(long expressionId) { return FindByKey(expressionId); }
        }

        public class ExpressionRow : DataRow
        {
            internal ExpressionRow(DataRowBuilder rb) : base(rb) { }
            public long expressionId { get { return (long)this["expressionId"]; } }
            public long type { get { return (long)this["type"]; } }
            public string expression { get { return (string)this["expression"]; } }
            public string replacement { get { return (string)this["replacement"]; } }
            public long option { get { return (long)this["option"]; } }
            public string description { get { return (string)this["description"]; } }
            public bool IsreplacementNull() { return IsNull("replacement"); }
        }
    }
}
