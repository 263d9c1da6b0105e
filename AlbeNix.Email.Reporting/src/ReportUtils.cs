/*
 * Static OLE DB helpers for the reporting database. EnsureReportLog10DaysLength makes sure the
 * ANTISPAM and RECIPVER tables have at least one row for each of the 240 hours starting with the
 * current one, inserting only the missing hours. CleanSpamTables deletes SpamSenders,
 * SpamRecipients and CRREPLIES rows whose IDs are below the lowest ID recorded on the day KeepDays
 * back. Both open their own connection per call and report failure through a false return and an
 * error message instead of throwing, and each has a shorter overload without logging.
 */
using System;
using System.Data;
using System.Data.OleDb;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Resources;

using System.Diagnostics;

namespace QuariTo.AlbeNix.Email.Reporting
{
    public static class ReportUtils
    {
        /// <summary>
        /// Passes a null log with debug off, so log.Debug is never reached.
        /// </summary>
        public static bool EnsureReportLog10DaysLength(string ConnectionString, out string ErrorMessage)
        {
            return EnsureReportLog10DaysLength(null, false, ConnectionString, out ErrorMessage);
        }
        /// <summary>
        /// log may be null only when debug is false, because every query is written through
        /// log.Debug when debug is set.
        /// </summary>
        public static bool EnsureReportLog10DaysLength(Log log, bool debug, string ConnectionString, out string ErrorMessage)
        {
            ErrorMessage = "";
            try
            {
                // MinValue marks the first iteration: the first slot is DateTime.Now itself and
                // each later slot adds one hour, so AddHours handles day, month and year rollover.
                DateTime time = DateTime.MinValue;

                // Ensure 10 days length for logs in report database
                using (OleDbConnection connection = new OleDbConnection(ConnectionString))
                {
                    connection.Open();
                    // 24 * 10 gives 240 hourly slots; starting at 14:30, the slots run from hour
                    // 14 today to hour 13 ten days later.
                    for (int i = 0; i < 24 * 10; i++)
                    {
                        time = (time == DateTime.MinValue) ? DateTime.Now : time.AddHours(1);

                        // Only whether any row exists for the year, month, day and hour matters;
                        // the ID itself is never read.
                        string query = "SELECT ANTISPAMID FROM ANTISPAM WHERE DATEYEAR=" + (time).Year.ToString();
                        query = query + " AND DATEMONTH=" + (time).Month.ToString();
                        query = query + " AND DATEDAY=" + (time).Day;
                        query = query + " AND DATEHOUR=" + (time).Hour.ToString();
                        if (debug) log.Debug(query);
                        using (OleDbCommand cmdChk = new OleDbCommand(query, connection))
                        using (OleDbDataReader reader = cmdChk.ExecuteReader())
                        {
                            // Inserting only when no row exists makes repeated runs add nothing
                            // for hours already present, and existing rows are never modified.
                            if (!reader.HasRows)
                            {
                                // Only the four date columns are given; every other column takes
                                // its database default.
                                string query2 = "INSERT INTO ANTISPAM (DateYear, DateMonth, DateDay, DateHour) VALUES ({0},{1},{2},{3})";
                                query2 = string.Format(query2, time.Year, time.Month, time.Day, time.Hour);
                                if (debug) log.Debug(query2);
                                using (OleDbCommand cmdIns = new OleDbCommand(query2, connection))
                                {
                                    cmdIns.ExecuteNonQuery();
                                }
                            }
                        }
                    }

                    // Reset so the RECIPVER loop restarts from the current time. If the clock
                    // passes an hour boundary between the loops, its first slot is one hour later
                    // than the ANTISPAM one.
                    time = DateTime.MinValue;
                    for (int i = 0; i < 24 * 10; i++)
                    {
                        time = (time == DateTime.MinValue) ? DateTime.Now : time.AddHours(1);

                        string query = "SELECT RECIPVERID FROM RECIPVER WHERE DATEYEAR=" + (time).Year.ToString();
                        query = query + " AND DATEMONTH=" + (time).Month.ToString();
                        query = query + " AND DATEDAY=" + (time).Day;
                        query = query + " AND DATEHOUR=" + (time).Hour.ToString();
                        if (debug) log.Debug(query);

                        using (OleDbCommand cmdChk = new OleDbCommand(query, connection))
                        {
                            using (OleDbDataReader reader = cmdChk.ExecuteReader())
                            {
                                if (!reader.HasRows)
                                {
                                    string query2 = "INSERT INTO RECIPVER (DateYear, DateMonth, DateDay, DateHour) VALUES ({0},{1},{2},{3})";
                                    query2 = string.Format(query2, time.Year, time.Month, time.Day, time.Hour);
                                    if (debug) log.Debug(query2);
                                    using (OleDbCommand cmdIns = new OleDbCommand(query2, connection))
                                    {
                                        cmdIns.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            {
                // No transaction is used, so rows inserted before the failure remain and the later
                // hours and tables are skipped.
                ErrorMessage = error.Message;
                return false;
            }
            return true;
        }

        public static bool CleanSpamTables(string ConnectionString, int KeepDays, out string ErrorMessage)
        {
            // Passes a null log with debug off, so log.Debug is never reached.
            return CleanSpamTables(null, false, ConnectionString, KeepDays, out ErrorMessage);
        }
        public static bool CleanSpamTables(Log log, bool debug, string ConnectionString, int KeepDays, out string ErrorMessage)
        {
            ErrorMessage = "";
            try
            {
                // The cutoff is a calendar day: now minus KeepDays whole days, compared only by
                // year, month and day. KeepDays 30 picks the day 30 days back, and KeepDays 0
                // picks today.
                DateTime time = DateTime.Now.Subtract(new TimeSpan(KeepDays, 0, 0, 0));

                using (OleDbConnection connection = new OleDbConnection(ConnectionString))
                {
                    int minId;
                    string query;

                    connection.Open();
                    minId = 0;
                    query = "SELECT MIN(SpamSenderID) AS MINID FROM SpamSenders";
                    query = query + " WHERE DATEYEAR=" + time.Year.ToString();
                    query = query + " AND DATEMONTH=" + time.Month.ToString();
                    query = query + " AND DATEDAY=" + time.Day.ToString();
                    if (debug) log.Debug(query);
                    using (OleDbCommand cmdChk = new OleDbCommand(query, connection))
                    using (OleDbDataReader reader = cmdChk.ExecuteReader())
                    {
                        // MIN over no rows returns one NULL row, so minId stays 0 and nothing is
                        // deleted when no row was written on the cutoff day.
                        if (reader.Read())
                            if (!reader.IsDBNull(0))
                                minId = Convert.ToInt32(reader["MINID"]);
                    }

                    // Deletes by ID rather than by date, so it depends on IDs rising with time.
                    // Example: minId 5000 deletes IDs up to 4999 and keeps the cutoff day's rows.
                    if (minId > 0)
                    {
                        query = string.Format("DELETE FROM SpamSenders WHERE SpamSenderID<{0}", minId);
                        if (debug) log.Debug(query);
                        using (OleDbCommand cmdDel = new OleDbCommand(query, connection))
                            cmdDel.ExecuteNonQuery();
                    }

                    // minId is reset so a value from SpamSenders cannot carry over when
                    // SpamRecipients has no rows on the cutoff day.
                    minId = 0;
                    query = "SELECT MIN(SpamRecipientID) AS MINID FROM SpamRecipients";
                    query = query + " WHERE DATEYEAR=" + time.Year.ToString();
                    query = query + " AND DATEMONTH=" + time.Month.ToString();
                    query = query + " AND DATEDAY=" + time.Day.ToString();
                    if (debug) log.Debug(query);
                    using (OleDbCommand cmdChk = new OleDbCommand(query, connection))
                    using (OleDbDataReader reader = cmdChk.ExecuteReader())
                    {
                        if (reader.Read())
                            if (!reader.IsDBNull(0))
                                minId = Convert.ToInt32(reader["MINID"]);
                    }

                    if (minId > 0)
                    {
                        query = string.Format("DELETE FROM SpamRecipients WHERE SpamRecipientID<{0}", minId);
                        if (debug) log.Debug(query);
                        using (OleDbCommand cmdDel = new OleDbCommand(query, connection))
                            cmdDel.ExecuteNonQuery();
                    }

                    // Same lookup and delete for CRREPLIES, using its own lowest ID on the cutoff
                    // day.
                    minId = 0;
                    query = "SELECT MIN(CRReplyID) AS MINID FROM CRREPLIES";
                    query = query + " WHERE DATEYEAR=" + time.Year.ToString();
                    query = query + " AND DATEMONTH=" + time.Month.ToString();
                    query = query + " AND DATEDAY=" + time.Day.ToString();
                    if (debug) log.Debug(query);
                    using (OleDbCommand cmdChk = new OleDbCommand(query, connection))
                    using (OleDbDataReader reader = cmdChk.ExecuteReader())
                    {
                        if (reader.Read())
                            if (!reader.IsDBNull(0))
                                minId = Convert.ToInt32(reader["MINID"]);
                    }

                    if (minId > 0)
                    {
                        query = string.Format("DELETE FROM CRREPLIES WHERE CRReplyID<{0}", minId);
                        if (debug) log.Debug(query);
                        using (OleDbCommand cmdDel = new OleDbCommand(query, connection))
                            cmdDel.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception error)
            {
                // Deletes already run on earlier tables stay in place, and the later tables are
                // skipped.
                ErrorMessage = error.Message;
                return false;
            }
            return true;
        }
    }
}
