/*
 * Stores and reads the counters of a Bayesian spam filter in an SQLite database through typed
 * table adapters, plus one raw SQLite query for filter expressions. Training writes go through
 * UpdateToken and IncreaseMessageCounter. Scoring reads go through GetTokenCounters and
 * GetTotalCounters. Tokenizing setup uses GetLanguageForCharset, GetProceduresForEmailPart and
 * GetExpressionsForProcedure. Three static locks serialize the read-then-write sequences for
 * tokens, languages and results across all instances in the process. Most methods catch every
 * exception, log it, and return a neutral value (false, -1, zero counters, null or a possibly
 * partial list) instead of throwing.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;

#endregion

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
    /// <summary>
    /// Keeps the designer from treating this DataSet-derived class as a visual component.
    /// </summary>
    [DesignerCategory("Code")]
    public class DirectData : BayesianDataSet, IBayesianData
    {
        /// <summary>
        /// Static, so every instance shares it; it makes the update-then-insert in UpdateToken one
        /// step for all threads of the process.
        /// </summary>
        private static readonly object _tokenLock = new object();
        private static readonly object _languageLock = new object();
        private static readonly object _resultLock = new object();
        /// <summary>
        /// Used only by the raw query in GetExpressionsForProcedure; the table adapters open their
        /// own connections.
        /// </summary>
        private string ConnectionString;

        /// <summary>
        /// Each read creates a new adapter and loads the whole Token table into a new DataTable.
        /// Nothing is cached and the inherited DataSet tables are not filled, so repeated reads hit
        /// the database each time. The properties below all work the same way.
        /// </summary>
        public BayesianDataSet.TokenDataTable Token
        {
            get
            {
                BayesianDataSetTableAdapters.TokenTableAdapter ta =
                    new BayesianDataSetTableAdapters.TokenTableAdapter();
                return ta.GetData();
            }
        }

        public BayesianDataSet.LanguageDataTable Language
        {
            get
            {
                BayesianDataSetTableAdapters.LanguageTableAdapter ta =
                    new BayesianDataSetTableAdapters.LanguageTableAdapter();
                return ta.GetData();
            }
        }

        public BayesianDataSet.CharsetDataTable Charset
        {
            get
            {
                BayesianDataSetTableAdapters.CharsetTableAdapter ta =
                    new BayesianDataSetTableAdapters.CharsetTableAdapter();
                return ta.GetData();
            }
        }

        public BayesianDataSet.ExpressionDataTable Expression
        {
            get
            {
                BayesianDataSetTableAdapters.ExpressionTableAdapter ta =
                    new BayesianDataSetTableAdapters.ExpressionTableAdapter();
                return ta.GetData();
            }
        }

        public BayesianDataSet.ProcedureDataTable Procedure
        {
            get
            {
                BayesianDataSetTableAdapters.ProcedureTableAdapter ta =
                    new BayesianDataSetTableAdapters.ProcedureTableAdapter();
                return ta.GetData();
            }
        }

        public BayesianDataSet.ProcedureExpressionDataTable ProcedureExpression
        {
            get
            {
                BayesianDataSetTableAdapters.ProcedureExpressionTableAdapter ta =
                    new BayesianDataSetTableAdapters.ProcedureExpressionTableAdapter();
                return ta.GetData();
            }
        }

        public BayesianDataSet.ResultDataTable Result
        {
            get
            {
                BayesianDataSetTableAdapters.ResultTableAdapter ta =
                    new BayesianDataSetTableAdapters.ResultTableAdapter();
                return ta.GetData();
            }
        }

        #region Constructors

        public DirectData()
            : base()
        {
            // Read once per instance; settings changes after construction are not seen by this
            // instance.
            ConnectionString = Properties.Settings.Default.BayesianConnectionString;
        }

        ~DirectData()
        {
        }

        #endregion

        #region Editing methods (Insert/Update/Delete)

        // update state for ham or spam counter
        // if token does not exists - insert a new token
        public bool UpdateToken(string token, long languageId, LearningType type)
        {
            // Never set to true, so the catch block returns false.
            bool ret = false;
            int _hamCounter = 0;
            int _spamCounter = 0;

            // Exactly one of the two values becomes 1 for HAM or SPAM; any other type leaves both
            // at 0.
            if (type == LearningType.HAM) _spamCounter++;
            if (type == LearningType.SPAM) _hamCounter++;

            // Computed outside the try, so an exception thrown here reaches the caller instead of
            // being logged.
            long tokenId = CommonData.GetTokenId(token, languageId);

            try
            {
                // Holding the lock across both the update and the insert stops two threads from
                // both missing the update and then inserting the same tokenId.
                lock (_tokenLock)
                {
                    int updatedRows = 0;


                    updatedRows = (new BayesianDataSetTableAdapters.TokenTableAdapter())
                        .UpdateTokenCounters(_hamCounter, _spamCounter, DateTime.Now, tokenId);

                    // One affected row means the token already existed, so no insert is needed.
                    if (updatedRows == 1) return true;

                    // Reached when no row matched (or more than one did); the new row starts with
                    // the same counter values and the current timestamp.
                    updatedRows = (new BayesianDataSetTableAdapters.TokenTableAdapter())
                        .Insert(tokenId, languageId, token, _hamCounter, _spamCounter, DateTime.Now);
                    if (updatedRows == 1) return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log.Error("DB Error! Updating token failed!", e);
                return ret;
            }

            return false;
        }

        public bool IncreaseMessageCounter(long languageId, LearningType type)
        {
            bool ret = false;
            int _hamCounter = 0;
            int _spamCounter = 0;

            if (type == LearningType.HAM) _spamCounter++;
            if (type == LearningType.SPAM) _hamCounter++;

            try
            {
                int iUpdatedRows = 0;

                // The lock guards only the adapter call. There is no insert fallback, so an
                // unknown languageId updates zero rows and the method returns false.
                lock (_languageLock)
                    iUpdatedRows = (new BayesianDataSetTableAdapters.LanguageTableAdapter())
                                       .IncreaseMessageCounters(_spamCounter, _hamCounter, languageId);

                if (iUpdatedRows == 1) return true;
            }
            catch (Exception e)
            {
                Logger.Log.Error(
                    "DB Error! Increasing message counter in Language table failed!",
                    e);
            }
            return ret;
        }

        /// <summary>
        /// Keeps one Result row per language and calendar day. For example, a second call on the
        /// same day for language 3 updates that day's row; the first call after midnight finds no
        /// row for the new DateTime.Today and inserts one.
        /// </summary>
        public bool UpdateResultRecord(long languageId, int messagesCounter, int hamCounter, int lowCounter, int highCounter)
        {
            int updatedRows = 0;

            try
            {
                lock (_resultLock)
                {
                    // Update is tried first and insert is the fallback, under _resultLock, the
                    // same pattern as UpdateToken.
                    updatedRows = (new BayesianDataSetTableAdapters.ResultTableAdapter()).UpdateResult(
                        messagesCounter, hamCounter, lowCounter, highCounter, languageId, DateTime.Today);

                    if (updatedRows == 1) return true;

                    updatedRows = (new BayesianDataSetTableAdapters.ResultTableAdapter())
                        .Insert(languageId, DateTime.Today, messagesCounter, hamCounter, lowCounter, highCounter);
                    if (updatedRows == 1) return true;
                }
            }
            catch (Exception e)
            {
                Logger.Log.Error("DB Error! Updating Result table failed!", e);
            }

            return false;
        }

        #endregion

        #region Getting Filter related methods

        public List<ExpressionParams> GetExpressionsForProcedure(long procedureId)
        {
            // The procedure id is bound as a parameter, not concatenated into the SQL.
            const string sqlString = @"SELECT pe.[procedureExpressionId], e.[expressionId], e.[type], e.[expression], e.[replacement], e.[option], e.[description] " +
                                     "FROM [Expression]  e join [ProcedureExpression] pe on (e.[expressionId] = pe.[expressionId]) " +
                                     "WHERE pe.[procedureId] = @procedureId";

            List<ExpressionParams> ret = new List<ExpressionParams>();

            try
            {
                // The adapter opens and closes its own connection during Fill; the using block
                // disposes it.
                using (SQLiteDataAdapter cmd = new SQLiteDataAdapter(sqlString, ConnectionString))
                {
                    cmd.SelectCommand.Parameters.Add(new SQLiteParameter("@procedureId", procedureId));

                    DataTable t = new DataTable();
                    cmd.Fill(t);

                    foreach (DataRow tr in t.Rows)
                    {
                        // A NULL replacement becomes an empty string, so callers never see null
                        // here.
                        string replacement = ((tr.IsNull("replacement")) ? "" : (string)tr["replacement"]);

                        // SQLite returns integer columns as Int64, so type and option are unboxed
                        // as long before narrowing to int; a direct (int) cast of the boxed value
                        // would throw.
                        ret.Add(new ExpressionParams(
                                    (string)tr["expression"],
                                    (int)(long)tr["type"],
                                    replacement,
                                    (int)(long)tr["option"]));
                    }
                }
            }
            catch (Exception e)
            {
                // Rows added before the failure stay in the list, so the caller may get a partial
                // result rather than an empty one.
                Logger.Log.Error("DB Error! Getting Expressions for procedure failed!", e);
            }

            return ret;
        }

        public List<ProcedureParams> GetProceduresForEmailPart(
            ContentType contentType, string charset)
        {
            Logger.Log.InfoFormat(
                "Getting list of tokenizing procedures for contentType='{0}' and charset='{1}'",
                contentType, charset);

            List<ProcedureParams> ret = new List<ProcedureParams>();

            try
            {
                // If no language can be resolved this returns -1 and the query below runs with -1,
                // which normally yields no procedures.
                long languageId = this.GetLanguageForCharset(charset);
                ProcedureDataTable dtProcedures = (new BayesianDataSetTableAdapters.ProcedureTableAdapter())
                    .GetDataByContentType(languageId, (int) contentType);

                foreach (ProcedureRow procedureRow in dtProcedures.Rows)
                {
                    // A NULL tokenPrefix becomes an empty string.
                    string tokenPrefix = ((!procedureRow.IstokenPrefixNull()) ? procedureRow.tokenPrefix : "");
                    ret.Add(new ProcedureParams(procedureRow.procedureId, tokenPrefix));
                }
            }
            catch (Exception e)
            {
                Logger.Log.Error("DB Error. Reading list of procedures failed!", e);
            }

            return ret;
        }
        
        /// <summary>
        /// Lookup order: the first Charset row matching the charset, then the default language,
        /// then -1. A null charset skips straight to the default.
        /// </summary>
        public long GetLanguageForCharset(string charset)
        {
            try
            {
                if (charset != null)
                {
                    CharsetDataTable dtCharsets =
                        (new BayesianDataSetTableAdapters.CharsetTableAdapter()).
                        GetDataByCharset(charset);

                    if (dtCharsets != null && dtCharsets.Rows.Count > 0)
                    {
                        return dtCharsets[0].languageId;
                    }
                }

                LanguageDataTable dtDefaultLanguage =
                    (new BayesianDataSetTableAdapters.LanguageTableAdapter()).GetDefault();
                if (dtDefaultLanguage != null && dtDefaultLanguage.Rows.Count > 0)
                {
                    return dtDefaultLanguage[0].languageId;
                }

                // Thrown only to reach the catch below, so the missing default turns into a logged
                // error and a -1 return.
                throw new Exception("Cant determine default language!");
            }
            catch (Exception)
            {
                // The exception object is not logged here, only the charset.
                Logger.Log.ErrorFormat("DB Error! GetLanguageForCharset failed! charset='{0}'", charset);
            }
            return -1;
        }

        /// <summary>
        /// This function reads counters for ham and spam from Language Table for given languageId
        /// </summary>
        /// <param name="languageId">Id of language from which to read the counter</param>
        /// <param name="hamCounter">Counter for ham messages</param>
        /// <param name="spamCounter">Counter for spam messages</param>
        public void GetTotalCounters(long languageId, out long hamCounter, out long spamCounter)
        {
            // default values for counters if nothing is read from DB
            hamCounter = spamCounter = 0;

            // Indexing [0] on an empty result throws. The exception is logged and languageRow
            // stays null, so both counters keep their default of zero.
            LanguageRow languageRow = null;
            try
            {
                languageRow = new BayesianDataSetTableAdapters.LanguageTableAdapter().GetDataByLanguageId(
                    languageId)[0];
            }
            catch (Exception ex)
            {
                Logger.Log.Error("DB Error! Reading Language table failed!", ex);
            }
            finally
            {
                // Runs in finally so the counters are copied only when a row was actually read.
                if (languageRow != null)
                {
                    hamCounter = languageRow.hamCount;
                    spamCounter = languageRow.spamCount;
                }
            }
        }

        /// <summary>
        /// This function reads ham and spam counters from table Token. tokenId is calculated from given token text and languageId
        /// </summary>
        /// <param name="token">Tokentext</param>
        /// <param name="languageId">Id of language from which to read the counter</param>
        /// <param name="hamCounter">Counter for token in ham messages</param>
        /// <param name="spamCounter">Counter for token in spam messages</param>
        public void GetTokenCounters(string token, long languageId, out long hamCounter, out long spamCounter)
        {
            hamCounter = 0;
            spamCounter = 0;

            try
            {
                TokenRow tokenRow = null;

                // Uses the same tokenId derivation as UpdateToken, so reads and writes address the
                // same row for a given token text and language.
                long tokenId = CommonData.GetTokenId(token, languageId);
                TokenDataTable tokenTable = (new BayesianDataSetTableAdapters.TokenTableAdapter()).GetDataByTokenId(tokenId);

                // Only an exact single match is used; zero or several rows leave both counters at
                // zero, the same as an unseen token.
                if (tokenTable.Count == 1) 
		{
                    tokenRow = tokenTable[0];
        		}

                if (tokenRow != null)
                {
                    hamCounter = tokenRow.hamCount;
                    spamCounter = tokenRow.spamCount;
                }
            }
            catch (Exception e)
            {
                Logger.Log.ErrorFormat("DB Error! while searching token '{0}' and languageId={1}", token, languageId);
                Logger.Log.Error(e);
            }
        }

        #endregion

        #region Maintenance of Token DB methods

        /// <summary>
        /// Succeeds without reporting how many rows were removed; true means only that no exception
        /// occurred.
        /// </summary>
        public bool TokenRemoveOlderThan(DateTime date)
        {
            Logger.Log.Info("Removing old tokens...");

            try
            {
                new BayesianDataSetTableAdapters.TokenTableAdapter().DeleteOlderThan(date);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.WarnFormat("Removing old tokens failed! date = '{0}'", date);
                Logger.Log.Error("Removing tokens failed!", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns true even when no token has that id.
        /// </summary>
        public bool TokenRemoveById(long id)
        {
            Logger.Log.Info("Removing Token...");

            try
            {
                new BayesianDataSetTableAdapters.TokenTableAdapter().DeleteById(id);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Deleting Token failed!", ex);
                return false;
            }
        }

        /// <summary>
        /// The deletion and the counter reset are separate calls. If the reset throws after the
        /// delete, the tokens are already gone and the method returns false.
        /// </summary>
        public bool TokenRemoveAll()
        {
            Logger.Log.Info("Removing all old tokens and reset message count...");

            try
            {
                new BayesianDataSetTableAdapters.TokenTableAdapter().DeleteAll();

                // Clears the per-language message counters so they stay consistent with the
                // now-empty Token table.
                new BayesianDataSetTableAdapters.LanguageTableAdapter().ResetAllCounters();

                return true;
            }
            catch (Exception ex)
            {
                Logger.Log.WarnFormat("Removing all tokens failed!");
                Logger.Log.Error("Removing all tokens failed!", ex);
                return false;
            }
        }

        /// <summary>
        /// Returns null when the id matches no row, matches several rows, or the query fails.
        /// </summary>
        public TokenRow TokenGetById(long id)
        {
            Logger.Log.Info("Getting Token...");

            TokenRow token = null;

            try
            {
                TokenDataTable tokens = new BayesianDataSetTableAdapters.TokenTableAdapter().GetDataByTokenId(id);

                if (tokens != null && tokens.Count == 1)
                {
                    token = tokens[0];
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error("Getting Token failed!", ex);
            }

            return token;
        }
        #endregion
    }
}
