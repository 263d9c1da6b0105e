/*
 * Exposes the Bayesian filter's token store to remote callers and moves legacy data into it. Each
 * read or delete casts the shared CommonData.CachedData to ESENTData, opens a DataSession in a
 * using block, and runs one table operation. Rows come back as column-name dictionaries that
 * RowToStruct turns into TokenStruct values. Failures are logged and turned into false, zero or
 * null, so callers must check return values. MigrateToEsent copies every table from the older
 * CachedData dataset in parent-before-child order, remapping foreign keys through an id lookup
 * that is saved to disk once all tables are done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Structs;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage;
using BayesianLogger = QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Logger;
using Settings = QuariTo.AlbeNix.Email.Common.Settings.Settings;
using QuariTo.AlbeNix.Email.Common;
using System.Data.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.BayesianFilter
{
    /// <summary>
    /// Derives from MarshalByRefObject so remote clients call one live instance. That instance
    /// holds no data of its own: each call reaches the cached ESENT store and opens a separate
    /// session, so no session is shared between calls.
    /// </summary>
    public class TokenManager : MarshalByRefObject
    {
        /// <summary>
        /// Public flag that is true only while MigrateToEsent runs. The finally block resets it on
        /// every exit path, including the early return and failures.
        /// </summary>
        public bool IsMigrating = false;
        // Overriding this method because the base method will set the lifetime to 5 munutes on first call. 
        // The default settings on TCPChannel will thene disconnect the object. Every call will restart the clock regardless 
        // of previous settings from InitializeLifetimeService.
        public override object InitializeLifetimeService()
        {
            // A null lease never expires, so the lease manager never releases this remoted
            // instance while the process runs.
            return null;
        }

        /// <summary>
        /// Counts the rows in the Token table. GetAll uses this count as its range length.
        /// </summary>
        public long LoadData()
        {
            // Stays 0 if the session or count call throws, so a failed count looks the same as an
            // empty table.
            long msgCount = 0;
            try
            {
                using (var db = (CommonData.CachedData as ESENTData).DataSession)
                {
                    msgCount = (CommonData.CachedData as ESENTData).GetTableRowCount(db, "Token");
                }
            }
            catch (Exception e)
            {
                // Logged at Info level, not Error, and the exception does not reach the caller.
                BayesianLogger.Log.Info("TokenManager - loading data failed!", e);
            }
            return msgCount;
        }

        public void Shutdown()
        {
            (CommonData.CachedData as ESENTData).Shutdown();
        }

        public void FlushCache()
        {
        }


        /// <summary>
        /// Logs the start of the removal and reports true unless an exception occurs.
        /// </summary>
        public bool RemoveOlderThan(DateTime date)
        {
            BayesianLogger.Log.Info("Removing old tokens...");
            try
            {
                return true;
            }
            catch (Exception e)
            {
                BayesianLogger.Log.Error("Removing tokens failed!", e);
                return false;
            }
        }

        /// <summary>
        /// Deletes one Token row by its key and returns whatever DeleteTableRow reports.
        /// </summary>
        public bool Remove(long id)
        {
            BayesianLogger.Log.Info("Deleting Token...");
            try
            {
                using (var db = (CommonData.CachedData as ESENTData).DataSession)
                {
                    // The long id is narrowed to int for the store call, the same as in Get.
                    return (CommonData.CachedData as ESENTData).DeleteTableRow(db, "Token", (int)id);
                }
            }
            catch (Exception e)
            {
                BayesianLogger.Log.Error("Deleting Token failed!", e);
                return false;
            }
        }

        /// <summary>
        /// Clears the whole Token table and then resets the message counters, both in one session.
        /// </summary>
        public bool RemoveAll()
        {
            BayesianLogger.Log.Info("Removing all old tokens and reset message count...");
            try
            {
                using (var db = (CommonData.CachedData as ESENTData).DataSession)
                {
                    (CommonData.CachedData as ESENTData).DeleteTableRows(db, "Token");
                    (CommonData.CachedData as ESENTData).ZeroMessageCounters(db);
                }
                // True only if both the row delete and the counter reset finished without
                // throwing.
                return true;
            }
            catch (Exception e)
            {
                // The failure is written twice, once as a warning without the exception and once
                // as an error with it.
                BayesianLogger.Log.WarnFormat("Removing all tokens failed!");
                BayesianLogger.Log.Error("Removing all tokens failed!", e);
                return false;
            }
        }

        /// <summary>
        /// Looks up one token by key. It returns false both when the row is absent and when the
        /// lookup throws, so the two cases look the same to the caller.
        /// </summary>
        public bool Get(long id, out TokenStruct resStruct)
        {
            // Gives the out parameter a default value before the try, so it is assigned on every
            // path, including the catch.
            resStruct = new TokenStruct();
            try
            {
                using (var db = (CommonData.CachedData as ESENTData).DataSession)
                {
                    // A null row means no token has this key. The method then leaves the using
                    // block and falls through to return false.
                    var row = (CommonData.CachedData as ESENTData).GetTableRow(db, "Token", (int)id);
                    if (row != null)
                    {
                        resStruct = RowToStruct(row);
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                BayesianLogger.Log.Error("Getting Token failed!", e);
            }
            return false;
        }

        /// <summary>
        /// This method has no handler of its own. If GetRange fails it returns null and indexing it
        /// throws NullReferenceException to the caller. If the range is empty, indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        public TokenStruct GetIndex(int index)
        {
            return this.GetRange(index, 1)[0];
        }

        public TokenStruct[] GetAll()
        {
            // Reads the whole table by asking for LoadData() rows from index 0. If the count fails
            // it is 0, and the call becomes GetRange(0, 0).
            return this.GetRange(0, (int)this.LoadData());
        }

        /// <summary>
        /// Returns up to count tokens starting at firstIndex, in the order GetTableRows yields
        /// them.
        /// </summary>
        public TokenStruct[] GetRange(int firstIndex, int count)
        {
            try
            {
                using (var db = (CommonData.CachedData as ESENTData).DataSession)
                {
                    var result = new List<TokenStruct>();
                    // Rows come back as column-name dictionaries. Each one is converted by
                    // RowToStruct, which throws on a missing column or a wrong type, and the catch
                    // below handles that.
                    List<IDictionary<string, object>> rows = (CommonData.CachedData as ESENTData).GetTableRows(db, "Token", firstIndex, count);
                    foreach (IDictionary<string, object> row in rows)
                    {
                        result.Add(RowToStruct(row));
                    }
                    return result.ToArray();
                }
            }
            catch (Exception e)
            {
                BayesianLogger.Log.Error("Getting Tokens failed!", e);
            }
            // A failure returns null rather than an empty array, so callers must test for null
            // before use.
            return null;
        }


        /// <summary>
        /// Sums HamCount across all Language rows. For example, two languages with counts 10 and 5
        /// give 15.
        /// </summary>
        public long TotalMsgHamCount
        {
            get
            {
                long result = 0;
                try
                {
                    using (var db = (CommonData.CachedData as ESENTData).DataSession)
                    {
                        foreach (IDictionary<string, object> row in (CommonData.CachedData as ESENTData).GetTableRows(db, "Language"))
                        {
                            // Unboxes the value as int, so the stored value must be a boxed int.
                            // If a later row throws, the sum already built up is returned after
                            // logging.
                            result += ((int)row["HamCount"]);
                        }
                    }
                }
                catch (Exception e)
                {
                    BayesianLogger.Log.Error("TotalMsgHamCount failed!", e);
                }
                return result;
            }
        }

        /// <summary>
        /// Sums SpamCount across all Language rows, the same way TotalMsgHamCount sums ham counts.
        /// </summary>
        public long TotalMsgSpamCount
        {
            get
            {
                long result = 0;
                try
                {
                    using (var db = (CommonData.CachedData as ESENTData).DataSession)
                    {
                        foreach (IDictionary<string, object> row in (CommonData.CachedData as ESENTData).GetTableRows(db, "Language"))
                        {
                            // As with the ham total, an exception part-way through returns the sum
                            // collected so far.
                            result += ((int)row["SpamCount"]);
                        }
                    }
                }
                catch (Exception e)
                {
                    BayesianLogger.Log.Error("TotalMsgSpamCount failed!", e);
                }
                return result;
            }
        }

        /// <summary>
        /// Migrates Data from SQL to ESENT
        /// </summary>
        /// <returns>False when the move failed; the error is in the log.</returns>
        public bool MigrateToEsent()
        {
            // Set before the try, so the finally block clears it even when the method returns
            // early because there is no source data.
            IsMigrating = true;
            try
            {
                // Maps each table name to a dictionary from old dataset ids to the ids returned by
                // the new store. Later tables use it to rewrite their foreign keys.
                IDictionary<string, IDictionary<long, int>> lut = new Dictionary<string, IDictionary<long, int>>();
                CachedData bdata = new CachedData();
                // With no legacy tokens the migration does nothing and reports success.
                if (bdata.Token.Rows.Count == 0)
                {
                    return true;
                }
                // The lookup file lives in the product's data folder. Enum.Parse throws if
                // Settings.Default.ProductTypeName is not a ProductTypeEnum member, and the catch
                // then makes the method return false.
                string DataDirectory = Path.Combine(ProductInformation.GetPath(((global::QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(global::QuariTo.Common.ProductTypeEnum), Settings.Default.ProductTypeName)), AlbeNixPathEnum.Data), "Bayesian_Migrate.dat");
                if (File.Exists(DataDirectory))
                {
                    // A saved lookup from an earlier finished run is loaded. Any table whose name
                    // is already a key is skipped, so a repeated run does not insert it again.
                    lut = (IDictionary<string, IDictionary<long, int>>)BinarySerialize.ToObject(File.ReadAllBytes(DataDirectory));
                }
                using (var db = (CommonData.CachedData as ESENTData).DataSession)
                {
                    // The regions below must run in this order. Each child table reads lut entries
                    // for parents that were inserted earlier.
                    string TableName;

                    #region PArameterSet
                    TableName = "ParameterSet";
                    if (!lut.ContainsKey(TableName))
                    {
                        // Target rows are cleared only when there is source data to replace them,
                        // so a table never ends up holding both old and new copies.
                        if (bdata.ParameterSet.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.ParameterSetRow row in bdata.ParameterSet.Rows)
                        {
                            IDictionary<string, object> columnValues = new Dictionary<string, object>();

                            columnValues.Add("HamOffset", row.hamOffset);
                            columnValues.Add("SpamOffset", row.spamOffset);
                            columnValues.Add("MinScore", row.minScore);
                            columnValues.Add("MaxScore", row.maxScore);
                            columnValues.Add("LikleySpamScore", row.likelySpamScore);
                            columnValues.Add("CertainSpamScore", row.certainSpamScore);
                            columnValues.Add("UnknownTokenScore", row.unknownTokenScore);
                            columnValues.Add("MaxIterestingTokens", row.maxInterestingTokens);
                            columnValues.Add("MinTokens", row.minTokens);
                            columnValues.Add("MaxTokens", row.maxTokens);
                            columnValues.Add("LowThreshold", row.lowTreshold);
                            columnValues.Add("HighThreshold", row.highTreshold);
                            // The old key is kept so that child rows can be remapped to the new id
                            // once the insert succeeds.
                            long id = row.parameterSetId;
                            var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                            // A row whose insert returns no id is left out of lut. Any child row
                            // that points to it then throws KeyNotFoundException, which aborts the
                            // whole migration.
                            if (addedId.HasValue)
                            {
                                // The table key is only created once a row has actually been
                                // inserted. A table whose source is empty therefore never shows up
                                // in lut and is looked at again on the next run.
                                if (!lut.ContainsKey(TableName))
                                {
                                    lut.Add(TableName, new Dictionary<long, int>());
                                }
                                // Dictionary.Add throws if the same old id comes up twice, and
                                // that failure also ends the migration with false.
                                lut[TableName].Add(id, addedId.Value);
                            }
                        }
                    }
                    #endregion

                    #region Language
                    TableName = "Language";
                    if (!lut.ContainsKey(TableName))
                    {
                        if (bdata.Language.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.LanguageRow row in bdata.Language.Rows)
                        {
                            IDictionary<string, object> columnValues = new Dictionary<string, object>();

                            // The old ParameterSet id is replaced with its new id from lut. This
                            // is why ParameterSet has to be migrated first.
                            columnValues.Add("ParameterSetId", lut["ParameterSet"][row.parameterSetId]);
                            columnValues.Add("Type", (int)row.type);
                            columnValues.Add("Name", row.name);
                            columnValues.Add("Description", row.description);
                            columnValues.Add("HamCount", row.hamCount);
                            columnValues.Add("SpamCount", row.spamCount);
                            long id = row.languageId;
                            var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                            if (addedId.HasValue)
                            {
                                if (!lut.ContainsKey(TableName))
                                {
                                    lut.Add(TableName, new Dictionary<long, int>());
                                }
                                lut[TableName].Add(id, addedId.Value);
                            }
                        }
                    }
                    #endregion

                    #region Expression
                    TableName = "Expression";
                    if (!lut.ContainsKey(TableName))
                    {
                        if (bdata.Expression.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.ExpressionRow row in bdata.Expression.Rows)
                        {
                            IDictionary<string, object> columnValues = new Dictionary<string, object>();

                            columnValues.Add("Type", row.type);
                            columnValues.Add("Expression", row.expression);

                            // Typed DataSet columns throw when a null value is read, so the null
                            // check comes first. A null replacement is simply left out of the
                            // column set.
                            if (!row.IsreplacementNull())
                            {
                                columnValues.Add("Replacement", row.replacement);
                            }
                            columnValues.Add("Option", row.option);
                            columnValues.Add("Description", row.description);
                            long id = row.expressionId;
                            var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                            if (addedId.HasValue)
                            {
                                if (!lut.ContainsKey(TableName))
                                {
                                    lut.Add(TableName, new Dictionary<long, int>());
                                }
                                lut[TableName].Add(id, addedId.Value);
                            }
                        }
                    }
                    #endregion

                    #region Charset
                    TableName = "Charset";
                    if (!lut.ContainsKey(TableName))
                    {
                        if (bdata.Charset.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.CharsetRow row in bdata.Charset.Rows)
                        {
                            IDictionary<string, object> columnValues = new Dictionary<string, object>();
                            // Charset rows point at languages, so the Language region must already
                            // have filled lut["Language"].
                            columnValues.Add("LanguageId", lut["Language"][row.languageId]);
                            columnValues.Add("Charset", row.charset);
                            // The hash is taken of the lower-cased name, so "UTF-8" and "utf-8"
                            // get the same CharsetHash. ToLower uses the current culture.
                            columnValues.Add("CharsetHash", StringUtils.GetHashCode32(row.charset.ToLower()));
                            long id = row.charsetId;
                            var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                            if (addedId.HasValue)
                            {
                                if (!lut.ContainsKey(TableName))
                                {
                                    lut.Add(TableName, new Dictionary<long, int>());
                                }
                                lut[TableName].Add(id, addedId.Value);
                            }
                        }
                    }
                    #endregion

                    #region Procedure
                    TableName = "Procedure";
                    if (!lut.ContainsKey(TableName))
                    {
                        if (bdata.Procedure.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.ProcedureRow row in bdata.Procedure.Rows)
                        {
                            IDictionary<string, object> columnValues = new Dictionary<string, object>();
                            columnValues.Add("LanguageId", lut["Language"][row.languageId]);
                            columnValues.Add("ContentType", (int)row.contentType);
                            columnValues.Add("TokenPrefix", row.tokenPrefix);
                            // A null description is left out of the column set, the same way
                            // Expression handles a null replacement.
                            if (!row.IsdescriptionNull())
                            {
                                columnValues.Add("Description", row.description);
                            }
                            long id = row.procedureId;
                            var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                            if (addedId.HasValue)
                            {
                                if (!lut.ContainsKey(TableName))
                                {
                                    lut.Add(TableName, new Dictionary<long, int>());
                                }
                                lut[TableName].Add(id, addedId.Value);
                            }
                        }
                    }
                    #endregion

                    #region ProcedureExpression
                    TableName = "ProcedureExpression";
                    if (!lut.ContainsKey(TableName))
                    {
                        if (bdata.ProcedureExpression.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.ProcedureExpressionRow row in bdata.ProcedureExpression.Rows)
                        {
                            IDictionary<string, object> columnValues = new Dictionary<string, object>();
                            // Two foreign keys are remapped here, so both the Procedure and
                            // Expression regions must have run before this one.
                            columnValues.Add("ProcedureId", lut["Procedure"][row.procedureId]);
                            columnValues.Add("ProcedureOrder", row.procedureOrder);
                            columnValues.Add("ExpressionId", lut["Expression"][row.expressionId]);
                            long id = row.procedureExpressionId;
                            var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                            if (addedId.HasValue)
                            {
                                if (!lut.ContainsKey(TableName))
                                {
                                    lut.Add(TableName, new Dictionary<long, int>());
                                }
                                lut[TableName].Add(id, addedId.Value);
                            }
                        }
                    }
                    #endregion

                    #region Token
                    TableName = "Token";
                    // Used as a set of 32-bit token hashes. The first row with a given hash is
                    // inserted, and every later row with the same hash is skipped, whether its
                    // text is the same or merely collides. The skipped row's counts are not merged
                    // in.
                    IDictionary<int, string> hashCheck = new Dictionary<int, string>();
                    if (!lut.ContainsKey(TableName))
                    {
                        if (bdata.Token.Rows.Count > 0)
                        {
                            (CommonData.CachedData as ESENTData).DeleteTableRows(db, TableName);
                        }
                        foreach (BayesianDataSet.TokenRow row in bdata.Token.Rows)
                        {
                            int tokenHash = StringUtils.GetHashCode32(row.tokenValue);
                            if (!hashCheck.ContainsKey(tokenHash))
                            {
                                hashCheck.Add(tokenHash, null);
                                IDictionary<string, object> columnValues = new Dictionary<string, object>();
                                // This lookup sits outside the inner try. A token that points to a
                                // language missing from lut therefore aborts the whole migration
                                // instead of being skipped.
                                columnValues.Add("LanguageId", lut["Language"][row.languageId]);
                                columnValues.Add("TokenValue", row.tokenValue);
                                columnValues.Add("TokenHash", tokenHash);
                                columnValues.Add("SpamCount", row.spamCount);
                                columnValues.Add("HamCount", row.hamCount);
                                columnValues.Add("LastModified", row.lastModified);
                                long id = row.tokenId;
                                // An insert that throws drops only that one token, and its old id
                                // stays out of lut. All other tokens still go through.
                                try
                                {
                                    var addedId = (CommonData.CachedData as ESENTData).AddTableRow(db, TableName, columnValues);
                                    if (addedId.HasValue)
                                    {
                                        if (!lut.ContainsKey(TableName))
                                        {
                                            lut.Add(TableName, new Dictionary<long, int>());
                                        }
                                        lut[TableName].Add(id, addedId.Value);
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }

                    // The lookup is saved only after every region has finished. Any exception
                    // before this point leaves the previous file untouched, so the next run starts
                    // from the last saved state.
                    File.WriteAllBytes(DataDirectory, BinarySerialize.ToBuffer(lut));
                }
                #endregion
            }
            catch (Exception e)
            {
                // Any failure is logged and reported as false, and the finally block still clears
                // IsMigrating.
                BayesianLogger.Log.Error("Failed to migrate data", e);
                return false;
            }
            finally
            {
                IsMigrating = false;
            }
            return true;
        }

        private static TokenStruct RowToStruct(IDictionary<string, object> row)
        {

            // Each value is unboxed as its exact type: int for the ids and counts, string for
            // TokenValue, DateTime for LastModified. Any other stored type throws
            // InvalidCastException, which Get and GetRange catch and log.
            return new TokenStruct
            {
                tokenId = (int)row["TokenId"],
                languageId = (int)row["LanguageId"],
                tokenValue = (string)row["TokenValue"],
                hamCount = (int)row["HamCount"],
                spamCount = (int)row["SpamCount"],
                lastModified = (DateTime)row["LastModified"]
            };
        }
    }
}
