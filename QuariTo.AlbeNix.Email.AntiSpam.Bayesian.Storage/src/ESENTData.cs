/*
 * Stores the learning data of a Bayesian spam filter in an ESENT database: token spam and ham
 * counts per language, message counters per language, charset-to-language mapping and the
 * procedures and expressions tied to a language and content type. The constructor creates the
 * database file if needed, starts an ESENT instance and wraps it in a session manager. Callers
 * read DataSession and pass that session as ds to every other method; each method opens the table
 * it needs, positions a cursor with an index and key, and reads or writes inside an ESENT
 * transaction. Generic row methods convert between ESENT column types and dictionaries keyed by
 * column name, so tables can be handled without knowing their schema.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Microsoft.Isam.Esent.Interop;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common.Enums;
using QuariTo.AlbeNix.Email.Common;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
    using Data = global::QuariTo.Data;

    public class ESENTData : IBayesianDataEx
    {
        /// <summary>
        /// Full path of Bayesian.edb inside the product's data directory; the constructor creates
        /// the file when it is missing.
        /// </summary>
        private string _fileName;
        /// <summary>
        /// Subdirectory named Bayesian next to the database; it holds the ESENT log, temp and
        /// system files.
        /// </summary>
        private string _logPath;

        private Instance _instance;
        private Data.Common.IDataSessionManager _dsm;
        /// <summary>
        /// Static, so one lock is shared by every ESENTData in the process and serializes every
        /// token seek-then-write in UpdateToken.
        /// </summary>
        private static object UpdateToken_Lock = new object();

        /// <summary>
        /// Product type comes from the ProductTypeName setting through Enum.Parse, which throws if
        /// the setting is not a member name of ProductTypeEnum, so construction fails before any
        /// file is touched.
        /// </summary>
        public ESENTData()
        {
            // Create database if necessary

            _fileName = Path.Combine(ProductInformation.GetPath((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.Data), "Bayesian.edb");
            _logPath = Path.Combine(ProductInformation.GetPath((QuariTo.Common.ProductTypeEnum)Enum.Parse(typeof(QuariTo.Common.ProductTypeEnum), Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.Data), "Bayesian");

            // The file is checked before the instance starts, so a new database is created once
            // and later runs only attach the existing one.
            bool dbCreated = !System.IO.File.Exists(_fileName);

            // Create database if it does not exist.
            if (dbCreated)
            {
                BayesianDB.CreateDatabase(_fileName);
            }

            // Initilize database
            _instance = new Instance("RESBAYESIAN");

            // Circular logging lets ESENT reuse log files, so the log directory does not grow with
            // every learned message.
            _instance.Parameters.CircularLog = true;

            // ESENT needs the log directory to exist; it is created here on first run, along with
            // any missing parent directories.
            if (!Directory.Exists(_logPath))
            {
                Directory.CreateDirectory(_logPath);
            }

            // These instance parameters must all be set before Init; changing them afterwards has
            // no effect on the running instance.
            _instance.Parameters.LogFileDirectory = _logPath;
            _instance.Parameters.TempDirectory = _logPath;
            _instance.Parameters.SystemDirectory = _logPath;

            _instance.Init();

            // The session manager is built last because it needs both the initialized instance and
            // the database path.
            _dsm = new Data.DataSessionManager(_instance, _fileName);
        }

        /// <summary>
        /// Disposes the session manager built in the constructor.
        /// </summary>
        public void Shutdown()
        {
            _dsm.Dispose();
        }

        /// <summary>
        /// Each read calls GetSession on the manager; its result is the ds argument that every
        /// other method here expects.
        /// </summary>
        public Data.Common.IDataSession DataSession
        {
            get
            {
                return _dsm.GetSession();
            }
        }

        /// <summary>
        /// Returns true when the token already had a row and its count was incremented, false when
        /// a new row was inserted. Example: a token first learned as Spam gets SpamCount 1 and
        /// HamCount 0; learning it again as Ham replaces the row with HamCount 1. A type other than
        /// Ham or Spam leaves the counts as they are on an existing row and inserts 0/0 on a new
        /// one.
        /// </summary>
        public bool UpdateToken(Data.Common.IDataSession ds, string token, long languageId, Common.Enums.LearningType type)
        {
            bool tokenExists = false;

            using (Data.Common.IDataTable dt = ds.GetTable("Token"))
            {
                // LANGUAGE_TOKEN is keyed on language id then the token's 32-bit hash, so the key
                // is built with NewKey for the first column and None to append the second.
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "LANGUAGE_TOKEN");
                Api.MakeKey(ds.Id, dt.Id, (int)languageId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, token.GetHashCode32(), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                // Columns are resolved by name on each call; GetColumnByName supplies the column
                // ids used by every SetColumn and RetrieveColumn below.
                ColumnInfo idColInfo = dt.GetColumnByName("TokenId");
                ColumnInfo languageColInfo = dt.GetColumnByName("LanguageId");
                ColumnInfo tokenColInfo = dt.GetColumnByName("TokenValue");
                ColumnInfo hashColInfo = dt.GetColumnByName("TokenHash");
                ColumnInfo spamColInfo = dt.GetColumnByName("SpamCount");
                ColumnInfo hamColInfo = dt.GetColumnByName("HamCount");
                ColumnInfo modifiedColInfo = dt.GetColumnByName("LastModified");

                // The seek and the insert or replace run under one lock so that two threads
                // learning the same new token cannot both miss the row and both insert it.
                lock (UpdateToken_Lock)
                {
                    // Check for existing token

                    tokenExists = Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ);

                    using (var trx = new Transaction(dt.Session.Id))
                    {
                        // The update mode follows the seek result: Replace edits the row the
                        // cursor is on, Insert prepares a fresh record.
                        using (var up = new Update(dt.Session.Id, dt.Id, tokenExists ? JET_prep.Replace : JET_prep.Insert))
                        {
                            if (tokenExists)
                            {
                                switch (type)
                                {
                                    case Common.Enums.LearningType.Ham:

                                        // Reads the current count from the positioned row and
                                        // writes it back plus one; Value throws if the column is
                                        // null.
                                        Api.SetColumn(dt.Session.Id, dt.Id, hamColInfo.Columnid, 1 + Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, hamColInfo.Columnid).Value);

                                        break;

                                    case Common.Enums.LearningType.Spam:

                                        Api.SetColumn(dt.Session.Id, dt.Id, spamColInfo.Columnid, 1 + Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, spamColInfo.Columnid).Value);

                                        break;
                                }
                            }
                            else
                            {
                                /* Set the data.*/

                                Api.SetColumn(dt.Session.Id, dt.Id, languageColInfo.Columnid, (int)languageId);
                                Api.SetColumn(dt.Session.Id, dt.Id, tokenColInfo.Columnid, token, Encoding.Unicode);
                                // The hash written here must match the one built into the seek
                                // key, or later lookups for this token will not find the row.
                                Api.SetColumn(dt.Session.Id, dt.Id, hashColInfo.Columnid, token.GetHashCode32());
                                Api.SetColumn(dt.Session.Id, dt.Id, spamColInfo.Columnid, type == LearningType.Spam ? 1 : 0);
                                Api.SetColumn(dt.Session.Id, dt.Id, hamColInfo.Columnid, type == LearningType.Ham ? 1 : 0);
                            }

                            // LastModified is set on both branches, so every call marks the row as
                            // touched.
                            Api.SetColumn(dt.Session.Id, dt.Id, modifiedColInfo.Columnid, DateTime.Now);

                            // Commit the update.
                            up.Save();
                        }
                        // LazyFlush returns without waiting for the log to reach disk, keeping
                        // per-token updates fast during learning.
                        trx.Commit(CommitTransactionGrbit.LazyFlush);
                    }
                }
            }

            return tokenExists;

        }

        /// <summary>
        /// Adds one to HamCount or SpamCount of the Language row with this id. Returns false and
        /// writes nothing when no such row exists.
        /// </summary>
        public bool IncreaseMessageCounter(Data.Common.IDataSession ds, long languageId, LearningType type)
        {
            bool success = false;
            using (Data.Common.IDataTable dt = ds.GetTable("Language"))
            {
                // The Language primary key is the language id alone, so a single key column finds
                // the row.
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "PK");
                Api.MakeKey(ds.Id, dt.Id, (int)languageId, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                ColumnInfo spamColInfo = dt.GetColumnByName("SpamCount");
                ColumnInfo hamColInfo = dt.GetColumnByName("HamCount");

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    using (var trx = new Transaction(dt.Session.Id))
                    {

                        using (var up = new Update(dt.Session.Id, dt.Id, JET_prep.Replace))
                        {
                            switch (type)
                            {
                                case Common.Enums.LearningType.Ham:

                                    Api.SetColumn(dt.Session.Id, dt.Id, hamColInfo.Columnid, 1 + Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, hamColInfo.Columnid).Value);

                                    break;

                                case Common.Enums.LearningType.Spam:

                                    Api.SetColumn(dt.Session.Id, dt.Id, spamColInfo.Columnid, 1 + Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, spamColInfo.Columnid).Value);

                                    break;
                            }

                            // Commit the update.
                            up.Save();
                        }

                        // Like UpdateToken, the increment is committed with LazyFlush.
                        trx.Commit(CommitTransactionGrbit.LazyFlush);
                    }

                    success = true;
                }
            }

            return success;
        }

        /// <summary>
        /// Sets both counters of every Language row to 0 in one transaction, walking the table in
        /// the order of its current index. Returns false when the table has no rows.
        /// </summary>
        public bool ZeroMessageCounters(Data.Common.IDataSession ds)
        {
            bool success = false;
            using (Data.Common.IDataTable dt = ds.GetTable("Language"))
            {
                ColumnInfo spamColInfo = dt.GetColumnByName("SpamCount");
                ColumnInfo hamColInfo = dt.GetColumnByName("HamCount");

                if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
                {
                    // A single transaction around the whole loop means all rows are reset together
                    // when it commits.
                    using (var trx = new Transaction(dt.Session.Id))
                    {
                        do
                        {
                            using (var up = new Update(dt.Session.Id, dt.Id, JET_prep.Replace))
                            {

                                Api.SetColumn(dt.Session.Id, dt.Id, hamColInfo.Columnid, 0);
                                Api.SetColumn(dt.Session.Id, dt.Id, spamColInfo.Columnid, 0);


                                // Commit the update.
                                up.Save();
                            }

                        } while (Api.TryMoveNext(dt.Session.Id, dt.Id));

                        // Unlike the increments, this commit is made without LazyFlush.
                        trx.Commit(CommitTransactionGrbit.None);
                        success = true;
                    }
                }
            }

            return success;
        }

        public bool UpdateResultRecord(Data.Common.IDataSession ds, long languageId, int messagesCounter, int hamCounter, int lowCounter, int highCounter)
        {
            bool success = true;

            return success;
        }

        /// <summary>
        /// Returns the expressions of one procedure ordered by ProcedureOrder. Example: links with
        /// order 3 to expression 17 and order 1 to expression 9 yield expression 9 then 17. Two
        /// links of the same procedure with the same order make SortedDictionary.Add throw
        /// ArgumentException.
        /// </summary>
        public List<Common.ExpressionParams> GetExpressionsForProcedure(Data.Common.IDataSession ds, long procedureId)
        {
            List<Common.ExpressionParams> expressions = new List<Common.ExpressionParams>();
            // Keyed by ProcedureOrder, so iterating Values gives expression ids in ascending order
            // whatever the index order of the rows.
            SortedDictionary<int, int> procedureExpressionIds = new SortedDictionary<int, int>();

            // Get expression ids of the procedure
            using (Data.Common.IDataTable dt = ds.GetTable("ProcedureExpression"))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "PROCEDURE");
                Api.MakeKey(ds.Id, dt.Id, (int)procedureId, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                ColumnInfo procedureOrderColInfo = dt.GetColumnByName("ProcedureOrder");
                ColumnInfo expressionIdColInfo = dt.GetColumnByName("ExpressionId");

                // After finding the first matching row, the same key is rebuilt and set as an
                // inclusive upper limit, so TryMoveNext stops after the last row of this
                // procedure.
                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    Api.MakeKey(ds.Id, dt.Id, (int)procedureId, MakeKeyGrbit.NewKey);
                    Api.JetSetIndexRange(dt.Session.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                    do
                    {
                        int order = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, procedureOrderColInfo.Columnid).Value;
                        int expressionId = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, expressionIdColInfo.Columnid).Value;

                        procedureExpressionIds.Add(order, expressionId);

                    } while (Api.TryMoveNext(ds.Id, dt.Id));
                }
            }

            // The Expression table is only opened when the procedure has at least one link;
            // otherwise an empty list is returned.
            if (procedureExpressionIds.Count > 0)
            {
                // Get expressions

                using (Data.Common.IDataTable dt = ds.GetTable("Expression"))
                {
                    Api.JetSetCurrentIndex(ds.Id, dt.Id, "PK");

                    foreach (int id in procedureExpressionIds.Values)
                    {
                        Api.MakeKey(ds.Id, dt.Id, id, MakeKeyGrbit.NewKey);
                        // Each expression id is looked up separately by primary key; ids with no
                        // Expression row are skipped, so the list can be shorter than the number
                        // of links.
                        Api.MoveBeforeFirst(ds.Id, dt.Id);

                        ColumnInfo typeColInfo = dt.GetColumnByName("Type");
                        ColumnInfo exprColInfo = dt.GetColumnByName("Expression");
                        ColumnInfo replColInfo = dt.GetColumnByName("Replacement");
                        ColumnInfo optColInfo = dt.GetColumnByName("Option");

                        if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                        {
                            string expr = Api.RetrieveColumnAsString(dt.Session.Id, dt.Id, exprColInfo.Columnid, Encoding.Unicode);
                            int type = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, typeColInfo.Columnid).Value;
                            string repl = Api.RetrieveColumnAsString(dt.Session.Id, dt.Id, replColInfo.Columnid, Encoding.Unicode);
                            int options = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, optColInfo.Columnid).Value;

                            // A null or empty Replacement is passed on as an empty string.
                            Common.ExpressionParams parms = new Common.ExpressionParams(expr, type, string.IsNullOrEmpty(repl) ? "" : repl, options);

                            expressions.Add(parms);
                        }
                    }
                }
            }

            return expressions;
        }

        /// <summary>
        /// Resolves the charset to a language, then returns the procedures stored for that language
        /// and content type in LANGUAGE_CONTENT index order. If no language can be found, the
        /// exception from GetLanguageForCharset propagates.
        /// </summary>
        public List<Common.ProcedureParams> GetProceduresForEmailPart(Data.Common.IDataSession ds, Common.Enums.ContentType contentType, string charset)
        {
            List<Common.ProcedureParams> procedures = new List<Common.ProcedureParams>();

            int langId = (int)GetLanguageForCharset(ds, charset);

            using (Data.Common.IDataTable dt = ds.GetTable("Procedure"))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "LANGUAGE_CONTENT");
                // The seek key is two columns: language id first, then the content type as an int.
                Api.MakeKey(ds.Id, dt.Id, langId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, (int)contentType, MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                ColumnInfo idColInfo = dt.GetColumnByName("ProcedureId");
                ColumnInfo prefixColInfo = dt.GetColumnByName("TokenPrefix");

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    // The two-column key is rebuilt as an inclusive upper range limit, so the loop
                    // reads only rows with exactly this language and content type.
                    Api.MakeKey(ds.Id, dt.Id, langId, MakeKeyGrbit.NewKey);
                    Api.MakeKey(ds.Id, dt.Id, (int)contentType, MakeKeyGrbit.None);
                    Api.JetSetIndexRange(dt.Session.Id, dt.Id, SetIndexRangeGrbit.RangeInclusive | SetIndexRangeGrbit.RangeUpperLimit);

                    do
                    {
                        string prefix = Api.RetrieveColumnAsString(dt.Session.Id, dt.Id, prefixColInfo.Columnid, Encoding.Unicode);

                        // A null or empty TokenPrefix becomes an empty string.
                        procedures.Add(new Common.ProcedureParams(Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, idColInfo.Columnid).Value, string.IsNullOrEmpty(prefix) ? "" : prefix));

                    } while (Api.TryMoveNext(ds.Id, dt.Id));
                }
            }

            return procedures;
        }

        /// <summary>
        /// Looks up the charset by its 32-bit hash in the CHARSET index and returns the mapped
        /// language id. A null, empty or unknown charset falls back to the Language row whose type
        /// is Main; if that row is missing too, a plain Exception is thrown.
        /// </summary>
        public long GetLanguageForCharset(Data.Common.IDataSession ds, string charset)
        {
            // Search for a specific charset

            if (!string.IsNullOrEmpty(charset))
            {
                using (Data.Common.IDataTable dt = ds.GetTable("Charset"))
                {
                    Api.JetSetCurrentIndex(ds.Id, dt.Id, "CHARSET");
                    Api.MakeKey(ds.Id, dt.Id, charset.GetHashCode32(), MakeKeyGrbit.NewKey);
                    Api.MoveBeforeFirst(ds.Id, dt.Id);

                    ColumnInfo langColInfo = dt.GetColumnByName("LanguageId");

                    if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                    {
                        // The stored id is an Int32 and is widened to the long return type.
                        return Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, langColInfo.Columnid).Value;
                    }
                }
            }

            // Use default

            using (Data.Common.IDataTable dt = ds.GetTable("Language"))
            {

                // The fallback searches the TYPE index rather than the primary key, so it finds a
                // Language row by its LanguageType value.
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "TYPE");
                Api.MakeKey(ds.Id, dt.Id, (int)LanguageType.Main, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                ColumnInfo langColInfo = dt.GetColumnByName("LanguageId");

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    return Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, langColInfo.Columnid).Value;
                }
            }

            throw new Exception("No language found");
        }

        /// <summary>
        /// Both out values start at 0 and stay 0 when no row is found. The row is found through the
        /// TYPE index with LanguageType.Main, so the counters come from the main language row.
        /// </summary>
        public void GetTotalCounters(Data.Common.IDataSession ds, long languageId, out long hamCounter, out long spamCounter)
        {
            hamCounter = 0;
            spamCounter = 0;

            using (Data.Common.IDataTable dt = ds.GetTable("Language"))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "TYPE");
                Api.MakeKey(ds.Id, dt.Id, (int)LanguageType.Main, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                ColumnInfo hamColInfo = dt.GetColumnByName("HamCount");
                ColumnInfo spamColInfo = dt.GetColumnByName("SpamCount");

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    hamCounter = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, hamColInfo.Columnid).Value;
                    spamCounter = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, spamColInfo.Columnid).Value;
                }

            }

        }

        /// <summary>
        /// Read-only counterpart of UpdateToken: the same language-plus-hash key, but with no lock
        /// or transaction. A token that is not stored yields 0 for both counters.
        /// </summary>
        public void GetTokenCounters(Data.Common.IDataSession ds, string token, long languageId, out long hamCounter, out long spamCounter)
        {
            hamCounter = 0;
            spamCounter = 0;

            using (Data.Common.IDataTable dt = ds.GetTable("Token"))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "LANGUAGE_TOKEN");
                Api.MakeKey(ds.Id, dt.Id, (int)languageId, MakeKeyGrbit.NewKey);
                Api.MakeKey(ds.Id, dt.Id, token.GetHashCode32(), MakeKeyGrbit.None);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                ColumnInfo spamColInfo = dt.GetColumnByName("SpamCount");
                ColumnInfo hamColInfo = dt.GetColumnByName("HamCount");

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    hamCounter = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, hamColInfo.Columnid).Value;
                    spamCounter = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, spamColInfo.Columnid).Value;
                }
            }
        }

        /// <summary>
        /// Inserts one row built from a dictionary of column name to value and returns the
        /// autoincrement id, or null when the table has no autoincrement column. Names in the
        /// dictionary with no matching column are ignored, and columns that are absent or mapped to
        /// null are left at their defaults.
        /// </summary>
        public int? AddTableRow(Data.Common.IDataSession ds, string tableName, IDictionary<string, object> newRow)
        {
            int? id = null;

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                using (var trx = new Transaction(dt.Session.Id))
                {
                    using (var up = new Update(dt.Session.Id, dt.Id, JET_prep.Insert))
                    {
                        foreach (ColumnInfo col in dt.ColunmInfo)
                        {
                            // During an insert ESENT has already assigned the autoincrement value
                            // in the copy buffer, so RetrieveCopy reads the new id before Save is
                            // called.
                            if ((col.Grbit & ColumndefGrbit.ColumnAutoincrement) == ColumndefGrbit.ColumnAutoincrement)
                            {
                                // get id
                                id = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, col.Columnid, RetrieveColumnGrbit.RetrieveCopy);
                            }

                            if (newRow.ContainsKey(col.Name) && newRow[col.Name] != null)
                            {
                                // Numbers are converted to the column's type in SetRecordField,
                                // so the SQLite store's int64 and decimal values fit.
                                SetRecordField(dt, col, newRow[col.Name]);
                            }
                        }

                        up.Save();
                    }

                    // The insert is committed without LazyFlush.
                    trx.Commit(CommitTransactionGrbit.None);
                }

            }

            return id;
        }

        /// <summary>
        /// Finds a row by the int key of the PK index and returns it as a column-name dictionary,
        /// or null when there is no such row.
        /// </summary>
        public IDictionary<string, object> GetTableRow(Data.Common.IDataSession ds, string tableName, int id)
        {
            IDictionary<string, object> record = null;

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "PK");
                Api.MakeKey(ds.Id, dt.Id, id, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    record = GetRecord(dt);
                }

            }

            return record;
        }

        /// <summary>
        /// Same as the PK lookup but on the named index; the first key column of that index must
        /// take an int, and only the first matching row is returned.
        /// </summary>
        public IDictionary<string, object> GetTableRow(Data.Common.IDataSession ds, string tableName, string indexName, int id)
        {
            IDictionary<string, object> record = null;

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, indexName);
                Api.MakeKey(ds.Id, dt.Id, id, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    record = GetRecord(dt);
                }

            }

            return record;
        }

        /// <summary>
        /// Returns every row of the table in the order of the cursor's current index, or an empty
        /// list for an empty table.
        /// </summary>
        public List<IDictionary<string, object>> GetTableRows(Data.Common.IDataSession ds, string tableName)
        {
            List<IDictionary<string, object>> list = new List<IDictionary<string, object>>();

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
                {
                    do
                    {
                        list.Add(GetRecord(dt));
                    } while (Api.TryMoveNext(dt.Session.Id, dt.Id));
                }

            }

            return list;
        }


        /// <summary>
        /// Visits rows from the start and keeps those whose zero-based position is at least
        /// rowNoStart, stopping once the position reaches rowNoStart + rowNoCount. Example: start 2
        /// and count 3 skip rows 0 and 1, add rows 2, 3 and 4, and stop when rowNo becomes 5.
        /// </summary>
        public List<IDictionary<string, object>> GetTableRows(Data.Common.IDataSession ds, string tableName, int rowNoStart, int rowNoCount)
        {
            List<IDictionary<string, object>> list = new List<IDictionary<string, object>>();

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                int rowNo = 0;

                if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
                {
                    do
                    {
                        // Skipped rows are still walked one by one, so reading a late page costs
                        // time in proportion to rowNoStart.
                        if (rowNo >= rowNoStart)
                        {
                            list.Add(GetRecord(dt));
                        }

                        rowNo++;

                    } while (Api.TryMoveNext(dt.Session.Id, dt.Id) && rowNo < (rowNoStart + rowNoCount));
                }

            }

            return list;
        }

        /// <summary>
        /// Counts rows by walking the whole table, so the cost grows with the number of rows.
        /// </summary>
        public int GetTableRowCount(Data.Common.IDataSession ds, string tableName)
        {
            int count = 0;

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
                {
                    do
                    {
                        count++;

                    } while (Api.TryMoveNext(dt.Session.Id, dt.Id));
                }

            }

            return count;
        }


        /// <summary>
        /// Deletes the row with this PK value in its own transaction. Returns false and changes
        /// nothing when the id is not found.
        /// </summary>
        public bool DeleteTableRow(Data.Common.IDataSession ds, string tableName, int id)
        {
            bool found = false;

            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                Api.JetSetCurrentIndex(ds.Id, dt.Id, "PK");
                Api.MakeKey(ds.Id, dt.Id, id, MakeKeyGrbit.NewKey);
                Api.MoveBeforeFirst(ds.Id, dt.Id);

                if (Api.TrySeek(ds.Id, dt.Id, SeekGrbit.SeekEQ))
                {
                    using (var trx = new Transaction(dt.Session.Id))
                    {
                        Api.JetDelete(dt.Session.Id, dt.Id);

                        trx.Commit(CommitTransactionGrbit.None);

                        found = true;
                    }
                }

            }

            return found;
        }

        /// <summary>
        /// Deletes every row by walking from the first record; after JetDelete the cursor stays at
        /// the deleted row's position, so TryMoveNext reaches the following row. Returns true in
        /// every case, including an empty table.
        /// </summary>
        public bool DeleteTableRows(Data.Common.IDataSession ds, string tableName)
        {
            using (Data.Common.IDataTable dt = ds.GetTable(tableName))
            {
                if (Api.TryMoveFirst(dt.Session.Id, dt.Id))
                {
                    do
                    {
                        Api.JetDelete(dt.Session.Id, dt.Id);

                    } while (Api.TryMoveNext(dt.Session.Id, dt.Id));
                }

            }

            return true;
        }

        /// <summary>
        /// Reads the current row into a dictionary with one entry for every column. Column types
        /// not handled in the switch still get an entry, with the value null.
        /// </summary>
        private IDictionary<string, object> GetRecord(Data.Common.IDataTable dt)
        {
            IDictionary<string, object> row = new Dictionary<string, object>();

            foreach (ColumnInfo col in dt.ColunmInfo)
            {
                object val = null;

                switch (col.Coltyp)
                {
                    case JET_coltyp.Binary:

                        // Binary values are returned as byte arrays; LongBinary columns are
                        // deserialized back into the object that SetRecordField serialized into
                        // them.
                        val = Api.RetrieveColumn(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.LongBinary:

                        val = Api.DeserializeObjectFromColumn(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.Bit:

                        val = Api.RetrieveColumnAsBoolean(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.DateTime:

                        val = Api.RetrieveColumnAsDateTime(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.IEEEDouble:

                        val = Api.RetrieveColumnAsDouble(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.IEEESingle:

                        val = Api.RetrieveColumnAsFloat(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.Long:

                        val = Api.RetrieveColumnAsInt32(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.Text:
                    case JET_coltyp.LongText:

                        // Code page 1200 is read as Encoding.Unicode and any other code page as
                        // ASCII; SetRecordField makes the same choice, so values written by one
                        // are read back by the other.
                        val = Api.RetrieveColumnAsString(dt.Session.Id, dt.Id, col.Columnid, (int)col.Cp == 1200 ?  Encoding.Unicode : Encoding.ASCII);

                        break;
                    case JET_coltyp.Short:

                        val = Api.RetrieveColumnAsInt16(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                    case JET_coltyp.UnsignedByte:

                        val = Api.RetrieveColumnAsByte(dt.Session.Id, dt.Id, col.Columnid);

                        break;
                }

                row.Add(col.Name, val);
            }

            return row;
        }

        /// <summary>
        /// Writes one value into the prepared update, converted to the column type. Null clears the
        /// column.
        /// </summary>
        private void SetRecordField(Data.Common.IDataTable dt, ColumnInfo colInfo, object val)
        {
            if (val == null)
            {
                Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (byte[])null);
                return;
            }

            // Binary, Bit, DateTime and Text columns need a value of exactly that .NET type,
            // otherwise the cast throws InvalidCastException. Numeric columns go through Convert,
            // which accepts long or decimal but throws OverflowException when the value does not
            // fit, for example 70000 into a Short column.
            switch (colInfo.Coltyp)
            {
                case JET_coltyp.Binary:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (byte[])val);

                    break;
                case JET_coltyp.LongBinary:

                    Api.SerializeObjectToColumn(dt.Session.Id, dt.Id, colInfo.Columnid, val);

                    break;
                case JET_coltyp.Bit:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (bool)val);

                    break;
                case JET_coltyp.DateTime:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (DateTime)val);

                    break;
                case JET_coltyp.IEEEDouble:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, Convert.ToDouble(val));

                    break;
                case JET_coltyp.IEEESingle:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, Convert.ToSingle(val));

                    break;
                case JET_coltyp.Long:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, Convert.ToInt32(val));

                    break;
                case JET_coltyp.Text:
                case JET_coltyp.LongText:

                    // Text goes through the same code-page choice as GetRecord.
                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, (string)val, (int)colInfo.Cp == 1200 ? Encoding.Unicode : Encoding.ASCII);

                    break;
                case JET_coltyp.Short:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, Convert.ToInt16(val));

                    break;
                case JET_coltyp.UnsignedByte:

                    Api.SetColumn(dt.Session.Id, dt.Id, colInfo.Columnid, Convert.ToByte(val));

                    // Column types not listed here are left unwritten.
                    break;
            }
        }

    }
}
