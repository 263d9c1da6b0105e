/*
 * Maps reporting values (spam component names, category names, user mailboxes, engine names, virus
 * names, attachment extensions and rule names) to integer row ids in lookup tables, adding a row
 * when none matches. Each public method clips its input, asks GetIntByValue for an existing id
 * with a parameterized SELECT, and on a miss runs a parameterized INSERT inside its own
 * transaction. It then reads the new id through SqlUtils.GetLastId on that same transaction and
 * commits. The result is true only when the final id is positive, and an insert that does not
 * affect exactly one row throws instead.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Sql;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.Reporting
{
    public static class ReporterUtils
    {
        public static bool GetSqlSpamComponentId(OleDbConnection conn, string name, out int id)
        {
            id = 0;

            // Clipping happens before the lookup, so the SELECT and the INSERT use the same text.
            // Two names that share their first 100 characters therefore resolve to the same id.
            name = StringUtils.ClipString(name, 100, "");

            // A miss here means either no matching row or a NULL id column, and both cases fall
            // through to the insert.
            if (!GetIntByValue(conn, "SELECT SPAMCHARNAMEID FROM SPAMCHARNAMES WHERE NAME = ?", "SPAMCHARNAMEID", name, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                shortStatement.Append("INSERT INTO SPAMCHARNAMES (NAME) VALUES(?)");

                // If the insert check throws, Commit is skipped and disposing the uncommitted
                // transaction rolls the insert back.
                using (OleDbTransaction transaction1 = conn.BeginTransaction())
                { 
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", name);

                        // Exactly one affected row is the only accepted outcome; any other count
                        // aborts before an id is read.
                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to SPAMCHARNAMES table");

                        // The new id is read on the same connection and transaction as the insert,
                        // before Commit, so it belongs to the row just added.
                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();    
                }
            }

            // A lookup or insert that leaves id at 0 or below is reported as failure, even though
            // no exception was raised.
            return (id > 0);
        }

        public static bool GetSqlCategoryNameId(OleDbConnection conn, string name, int catid, out int id)
        {
            id = 0;

            name = StringUtils.ClipString(name, 100, "");

            if (!GetIntByValue(conn, "SELECT CATEGORYNAMEID FROM CATEGORYNAMES WHERE NAME=?", "CATEGORYNAMEID", name, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                // Only the name is a bound parameter; catid is written into the SQL text as an
                // integer literal. Because the lookup matches on name alone, catid is stored only
                // for new rows. An existing name with a different CBCATID returns its old id
                // unchanged.
                shortStatement.Append("INSERT INTO CATEGORYNAMES (NAME, CBCATID) VALUES(?," + catid + ")");

                using (OleDbTransaction transaction1 = conn.BeginTransaction())
                {                    
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", name);

                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to CATEGORYNAMES table");

                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();
                }
            }

            return id > 0;
        }

        public static bool GetSqlUserId(OleDbConnection conn, IAlbeNixUser user, out int id)
        {
            id = 0;

            // Users are keyed by mailbox address, clipped to 100 characters, rather than by
            // user.Id.
            string mailbox = StringUtils.ClipString(user.EmailAddress.Address, 100, "");

            if (!GetIntByValue(conn, "SELECT USERID FROM USERS WHERE EMAIL=?", "USERID", mailbox, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                // A newly created user row stores user.Id in CBUSERID and always sets ISLICENSED
                // to 1. Existing rows are returned as found, without changing these columns.
                shortStatement.Append("INSERT INTO USERS (EMAIL, CBUSERID, ISLICENSED) ");
                shortStatement.Append("VALUES (?");
                shortStatement.Append("," + user.Id.ToString());
                shortStatement.Append(",1");
                shortStatement.Append(")");

                using (OleDbTransaction transaction1 = conn.BeginTransaction())
                {
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", mailbox);

                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to USERS table");

                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();
                }
            }

            return (id > 0);
        }

        public static bool GetSqlEngineNameId(OleDbConnection conn, string name, out int id)
        {
            id = 0;

            name = StringUtils.ClipString(name, 100, "");

            if (!GetIntByValue(conn, "SELECT ENGINENAMEID FROM ENGINENAMES WHERE NAME=?", "ENGINENAMEID", name, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                shortStatement.Append("INSERT INTO ENGINENAMES (NAME) ");
                shortStatement.Append("VALUES (?");
                shortStatement.Append(")");

                using (OleDbTransaction transaction1 = conn.BeginTransaction())
                {
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", name);

                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to ENGINENAMES table");

                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();
                }
            }

            return (id > 0);
        }

        public static bool GetSqlVirusNameId(OleDbConnection conn, string name, out int id)
        {
            id = 0;

            // Virus names are clipped to 50 characters, not the 100 used by the other name tables.
            name = StringUtils.ClipString(name, 50, "");

            if (!GetIntByValue(conn, "SELECT VIRUSNAMEID FROM VIRUSNAMES WHERE NAME=?", "VIRUSNAMEID", name, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                shortStatement.Append("INSERT INTO VIRUSNAMES (NAME) ");
                shortStatement.Append("VALUES (?");
                shortStatement.Append(")");

                using (OleDbTransaction transaction1 = conn.BeginTransaction())
                {
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", name);

                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to VIRUSNAMES table");

                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();
                }
            }

            return (id > 0);
        }

        public static bool GetSqlAttachmentTypeId(OleDbConnection conn, string ext, out int id)
        {
            id = 0;

            // A null or empty extension is replaced by a resource string, so every attachment
            // without an extension shares one ATTACHMENTTYPES row.
            if (string.IsNullOrEmpty(ext)) ext = ResourceUtils.GetString("PP4_EX2K7AGENT_ATTACHMENTS_NOEXTENSION_NAME");

            // Lowercasing happens before clipping to 10 characters, so "DOCX" and "docx" both
            // become "docx" and map to one row. ToLower uses the current culture.
            ext = StringUtils.ClipString(ext.ToLower(), 10, "");

            if (!GetIntByValue(conn, "SELECT ATTACHMENTTYPEID FROM ATTACHMENTTYPES WHERE TYPE=?", "ATTACHMENTTYPEID", ext, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                shortStatement.Append("INSERT INTO ATTACHMENTTYPES (TYPE) ");
                shortStatement.Append("VALUES (?");
                shortStatement.Append(")");

                using(OleDbTransaction transaction1 = conn.BeginTransaction())
                {
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", ext);

                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to ATTACHMENTTYPES table");

                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();
                }
            }

            return (id > 0);
        }

        public static bool GetSqlRuleNameId(OleDbConnection conn, string name, int ruleId, out int id)
        {
            id = 0;

            name = StringUtils.ClipString(name, 100, "");

            if (!GetIntByValue(conn, "SELECT RULENAMEID FROM RULENAMES WHERE NAME=?", "RULENAMEID", name, out id))
            {
                StringBuilder shortStatement = new StringBuilder();
                // As with categories, the lookup ignores ruleId. CBRULEID is set only when the
                // rule name is first inserted, from ruleId written as a literal.
                shortStatement.Append("INSERT INTO RULENAMES (NAME, CBRULEID) ");
                shortStatement.Append("VALUES (?");
                shortStatement.Append("," + ruleId.ToString());
                shortStatement.Append(")");

                using (OleDbTransaction transaction1 = conn.BeginTransaction())
                {
                    using (OleDbCommand instCommand = new OleDbCommand(shortStatement.ToString(), conn, transaction1))
                    {
                        instCommand.Parameters.AddWithValue("?", name);

                        if (instCommand.ExecuteNonQuery() != 1) throw new Exception("Failed to insert to RULENAMES table");

                        id = SqlUtils.GetLastId(conn, transaction1);
                    }

                    transaction1.Commit();
                }
            }

            return (id > 0);
        }

        /// <summary>
        /// Runs a statement that has one positional placeholder, binding value to it, and reads
        /// only the first returned row. It returns true and sets id only when that row's named
        /// column is not NULL. The command is built without a transaction, unlike the inserts in
        /// the callers.
        /// </summary>
        private static bool GetIntByValue(OleDbConnection conn, string statement, string column, string value, out int id)
        {
            id = 0;

            using (OleDbCommand command = new OleDbCommand(statement, conn))
            {
                // OleDb binds parameters by position, so the "?" name only fills the single
                // placeholder in statement.
                command.Parameters.AddWithValue("?", value);

                using (OleDbDataReader reader = command.ExecuteReader())
                {
                    // With no rows, Read returns false and the NULL check is skipped. With several
                    // matching rows, only the first one is used.
                    if (reader.Read() && !reader.IsDBNull(reader.GetOrdinal(column)))
                    {
                        // Convert.ToInt32 accepts whatever numeric type the provider returns for
                        // the column, and throws if the value does not fit in an int.
                        id = Convert.ToInt32(reader[column]);
                        return true;
                    }
                }
            }

            // Returning false leaves id at 0, which the callers treat as the cue to insert.
            return false;
        }

    }
}
