/*
 * Creates an ESENT database for Bayesian scoring data and writes single records into its tables.
 * CreateDatabase creates the file if it is missing, then creates each of eight tables that does
 * not yet exist. Each table gets an autoincrement primary key, and most get secondary indexes for
 * lookups by hash, language, type, procedure or date. AddRow inserts one record in its own
 * transaction, reads the autoincrement id ESENT assigns, and passes each supplied value to
 * SetRecordField, which stores it according to the column's type. AddRow works on a table that is
 * already open, so the schema must exist before any row is added.
 */
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;
using QuariTo.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Data;
using System.IO;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Storage
{
    public static class BayesianDB
    {
        /// <summary>
        /// Can be called repeatedly: the file and each table are created only if absent. A table
        /// that already exists is left unchanged, so a column added to one of these blocks never
        /// reaches databases that already have that table.
        /// </summary>
        public static void CreateDatabase(string fileName) {
            if(!Database.Exists(fileName))
            {
                Database.Create(fileName);
            }
            
            // One variable holds the current table name and is reassigned before each block.
            string m_Table = "Charset";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                // ESENT fills autoincrement columns itself on insert, and AddRow reads the new
                // value back as the row id.
                Database.CreateTableColumn(fileName, m_Table, "CharsetId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "LanguageId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                // The text uses the ASCII code page, so SetRecordField encodes values for this
                // column with Encoding.ASCII rather than Unicode.
                Database.CreateTableColumn(fileName, m_Table, "Charset", Database.CreateColumnDefinition(JET_coltyp.Text, 15, JET_CP.ASCII, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "CharsetHash", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                // In the key description, '+' means ascending, each column name ends with \0, and
                // an extra \0 ends the list.
                Database.CreateTableIndex(fileName, m_Table, "PK", "+CharsetId\0\0", CreateIndexGrbit.IndexPrimary, 100);
                // This index is not unique, so charsets whose hashes collide can all be stored,
                // and a hash seek can return more than one row.
                Database.CreateTableIndex(fileName, m_Table, "CHARSET", "+CharsetHash\0\0", CreateIndexGrbit.None, 100);
            }
           
            m_Table = "Expression";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "ExpressionId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "Type", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                // Long text in the Unicode code page; SetRecordField writes it with
                // Encoding.Unicode.
                Database.CreateTableColumn(fileName, m_Table, "Expression", Database.CreateColumnDefinition(JET_coltyp.LongText, 2000, JET_CP.Unicode, ColumndefGrbit.None));
                Database.CreateTableColumn(fileName, m_Table, "Replacement", Database.CreateColumnDefinition(JET_coltyp.LongText, 100, JET_CP.Unicode, ColumndefGrbit.None));
                Database.CreateTableColumn(fileName, m_Table, "Option", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "Description", Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.None));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+ExpressionId\0\0", CreateIndexGrbit.IndexPrimary, 100);
            }
            
            m_Table = "Language";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "LanguageId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "ParameterSetId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "Type", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "Name", Database.CreateColumnDefinition(JET_coltyp.Text, 100, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "Description", Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.None));
                Database.CreateTableColumn(fileName, m_Table, "HamCount", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "SpamCount", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+LanguageId\0\0", CreateIndexGrbit.IndexPrimary, 100);
                // Not unique, so several languages may share one Type value.
                Database.CreateTableIndex(fileName, m_Table, "TYPE", "+Type\0\0", CreateIndexGrbit.None, 100);
            }

            m_Table = "ParameterSet";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "ParameterSetId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                // Every IEEESingle column here is written through a (Single) unboxing, so callers
                // must supply boxed float values, not double.
                Database.CreateTableColumn(fileName, m_Table, "HamOffset", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "SpamOffset", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "MinScore", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "MaxScore", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "LikleySpamScore", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "CertainSpamScore", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "UnknownTokenScore", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "MaxIterestingTokens", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "MinTokens", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "MaxTokens", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "LowThreshold", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "HighThreshold", Database.CreateColumnDefinition(JET_coltyp.IEEESingle, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+ParameterSetId\0\0", CreateIndexGrbit.IndexPrimary, 100);
            }

            m_Table = "Procedure";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "ProcedureId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "LanguageId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "ContentType", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "TokenPrefix", Database.CreateColumnDefinition(JET_coltyp.Text, 10, JET_CP.Unicode, ColumndefGrbit.None));
                Database.CreateTableColumn(fileName, m_Table, "Description", Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.None));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+ProcedureId\0\0", CreateIndexGrbit.IndexPrimary, 100);
                // The composite key puts LanguageId first, so the index supports seeks on
                // LanguageId alone or on LanguageId with ContentType.
                Database.CreateTableIndex(fileName, m_Table, "LANGUAGE_CONTENT", "+LanguageId\0+ContentType\0\0", CreateIndexGrbit.None, 100);
            }

            m_Table = "ProcedureExpression";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "ProcedureExpressionId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "ProcedureId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                // ProcedureOrder is not part of the PROCEDURE index. Rows that share a ProcedureId
                // come back in primary-key order, so the order stored here has to be applied by
                // whoever reads the rows.
                Database.CreateTableColumn(fileName, m_Table, "ProcedureOrder", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "ExpressionId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+ProcedureExpressionId\0\0", CreateIndexGrbit.IndexPrimary, 100);
                Database.CreateTableIndex(fileName, m_Table, "PROCEDURE", "+ProcedureId\0\0", CreateIndexGrbit.None, 100);
            }

            m_Table = "Result";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "ResultId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "LanguageId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "Date", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                // DateTimeT is stored as a Long next to the DateTime column, and it is the column
                // the unique LANGUAGE_DATE index uses.
                Database.CreateTableColumn(fileName, m_Table, "DateTimeT", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "TotalMessages", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "TotalHam", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "TotalLow", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "TotalHigh", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+ResultId\0\0", CreateIndexGrbit.IndexPrimary, 100);
                // Unique key: a second Result row with the same LanguageId and DateTimeT makes the
                // insert fail.
                Database.CreateTableIndex(fileName, m_Table, "LANGUAGE_DATE", "+LanguageId\0+DateTimeT\0\0", CreateIndexGrbit.IndexUnique, 100);
            }

            m_Table = "Token";
            if (!Database.TableExists(fileName, m_Table))
            {
                Database.CreateTable(fileName, m_Table);
                Database.CreateTableColumn(fileName, m_Table, "TokenId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnAutoincrement));
                Database.CreateTableColumn(fileName, m_Table, "LanguageId", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "TokenValue", Database.CreateColumnDefinition(JET_coltyp.Text, 255, JET_CP.Unicode, ColumndefGrbit.ColumnNotNULL));
                // The token hash, not the token text, is part of the unique index below.
                Database.CreateTableColumn(fileName, m_Table, "TokenHash", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "SpamCount", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "HamCount", Database.CreateColumnDefinition(JET_coltyp.Long, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableColumn(fileName, m_Table, "LastModified", Database.CreateColumnDefinition(JET_coltyp.DateTime, 0, JET_CP.None, ColumndefGrbit.ColumnNotNULL));
                Database.CreateTableIndex(fileName, m_Table, "PK", "+TokenId\0\0", CreateIndexGrbit.IndexPrimary, 100);
                // Unique on LanguageId plus TokenHash: if two different token strings in one
                // language have the same hash, the second insert fails even though TokenValue
                // differs.
                Database.CreateTableIndex(fileName, m_Table, "LANGUAGE_TOKEN", "+LanguageId\0+TokenHash\0\0", CreateIndexGrbit.IndexUnique, 100);
            }
        }

        /// <summary>
        /// Inserts newRow into the open table dt and returns the autoincrement value ESENT
        /// assigned. Keys in newRow are matched to column names, and keys that match no column are
        /// ignored.
        /// </summary>
        static Int32? AddRow(IDataTable dt, Dictionary<string, object> newRow)
        {
            // The id stays null when the table has no autoincrement column.
            var id = new Int32?();
            // If an exception escapes before Commit, disposing the transaction rolls the insert
            // back.
            using (var transaction = new Microsoft.Isam.Esent.Interop.Transaction((JET_SESID)dt.Session.Id))
            {
                // Prepares an insert buffer; if disposed without Save, the update is cancelled and
                // no record is written.
                using (var update = new Microsoft.Isam.Esent.Interop.Update((JET_SESID)dt.Session.Id, dt.Id, JET_prep.Insert))
                {
                    // The loop runs over every column of the table, so it both finds the
                    // autoincrement column and fills the supplied fields in one pass.
                    foreach (var colInfo in dt.ColunmInfo)
                    {
                        if ((colInfo.Grbit & ColumndefGrbit.ColumnAutoincrement) > 0)
                        {
                            // RetrieveCopy reads from the pending insert buffer, where ESENT has
                            // already placed the new autoincrement value. If a table had two
                            // autoincrement columns, the last one read would win.
                            id = Api.RetrieveColumnAsInt32((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, RetrieveColumnGrbit.RetrieveCopy);
                        }
                        // Missing or null entries are skipped and the column is left unset. A
                        // ColumnNotNULL column left this way, for example Token.SpamCount, makes
                        // Save throw, and the transaction is then rolled back.
                        if (newRow.ContainsKey(colInfo.Name) && newRow[colInfo.Name] != null)
                        {
                            SetRecordField(dt, colInfo, newRow[colInfo.Name]);
                        }
                    }
                    // Save writes the record. Constraint errors, such as a duplicate key on a
                    // unique index, are raised here.
                    update.Save();
                }
                // The record becomes permanent only after this commit. Until then it can still be
                // rolled back when the using block disposes the transaction.
                transaction.Commit(CommitTransactionGrbit.None);
            }
            return id;
        }

        /// <summary>
        /// Writes one value into the current update buffer. The CLR type of val must match the
        /// column's ESENT type exactly, because each case unboxes or casts to one fixed type.
        /// </summary>
        static void SetRecordField(IDataTable dt, ColumnInfo colInfo, object val)
        {
            if(val == null) {
                // Setting a null byte array clears the column to NULL.
                Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (byte[])null);
                return;
            }

            // Unboxing needs the exact boxed type: a Long column given a boxed long (5L) or a
            // boxed short throws InvalidCastException instead of converting. Column types with no
            // case here are skipped without any write.
            switch (colInfo.Coltyp)
            {
                case JET_coltyp.Binary:
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (byte[])val);
                    break;
                case JET_coltyp.LongBinary:
                    // LongBinary columns take any object, which is serialized into the column
                    // rather than cast to byte[].
                    Api.SerializeObjectToColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, val);
                    break;
                case JET_coltyp.Bit:
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (bool)val);
                    break;
                case JET_coltyp.DateTime:
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (DateTime)val);
                    break;
                case JET_coltyp.IEEEDouble:
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (Double)val);
                    break;
                case JET_coltyp.IEEESingle:
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (Single)val);
                    break;
                case JET_coltyp.Long:
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (Int32)val);
                    break;
                case JET_coltyp.Text:
                case JET_coltyp.LongText:
                    // The encoding follows the column's code page: Unicode columns use
                    // Encoding.Unicode, and any other code page, such as Charset's ASCII, uses
                    // Encoding.ASCII.
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (String)val, colInfo.Cp == JET_CP.Unicode ? Encoding.Unicode : Encoding.ASCII);
                    break;
                case JET_coltyp.Short:
                    // Short columns expect a boxed Int16; an int literal such as 3 must be cast to
                    // short before it is boxed.
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id,colInfo.Columnid, (Int16)val);
                    break;
                case JET_coltyp.UnsignedByte:
                    // UnsignedByte columns expect a boxed Byte, and the same exact-type rule
                    // applies.
                    Api.SetColumn((JET_SESID)dt.Session.Id, dt.Id, colInfo.Columnid, (Byte)val);
                    break;
            }
        }
    }
}
