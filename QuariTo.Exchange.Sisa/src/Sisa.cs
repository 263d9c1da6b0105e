/*
 * Wraps the Exchange OLE DB provider (ADODB) and CDO so the rest of the program can look up, read,
 * create and write mailbox items by URL. Most public helpers open their own connection with
 * GetConnection, do one record or query operation, and release every COM object in a finally
 * block. A few take a caller's Connection or Record and leave its lifetime to the caller. The four
 * FindItem methods build an SQL string over a shallow folder scope, pick a cursor type from
 * registry flags, and return the permanent URL of the first matching row. Failures are logged
 * through the shared static log and usually turned into null, false or an empty result, not
 * rethrown.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using ADODB;
using System.Runtime.InteropServices;
using CDO;
using System.Text.RegularExpressions;
using System.IO;
using QuariTo.Common;
using QuariTo.Registry;

namespace QuariTo.Exchange.Sisa
{
    /// <summary>
    /// Stateless apart from the shared log field, so every method depends only on its arguments,
    /// the registry flags it reads and the Exchange store.
    /// </summary>
    public static class Sisa
    {
        /// <summary>
        /// Shared logger used by every method without a null check, so it has to be assigned before
        /// any other member of this class is called.
        /// </summary>
        public static QuariTo.Logging.Log log = null;

        #region ADO methods

        /// <summary>
        /// Turns an ADO Errors collection into one log-ready string; with zero errors it returns an
        /// empty string, not null.
        /// </summary>
        public static string GetConnectionErrorInformation(Errors errors)
        {
            int count = errors.Count;

            StringBuilder sb = new StringBuilder();

            if (count > 0)
            {
                sb.AppendLine("ADO Connection errors: ");

                for (int i = 0; i < count; i++)
                {
                    ADODB.Error error = errors[i];

                    // Each error gives a header line with its number and description, then Source
                    // and SQLState on their own lines via the embedded \n.
                    sb.AppendLine(string.Format("[Error#{0}] {1} \nSource:{2} \nSQLState:{3}", error.Number, error.Description, error.Source, error.SQLState));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Opens a new connection through the Exchange OLE DB provider, using the item or folder
        /// URL itself as the connection string. The caller owns the returned connection and must
        /// close and release it.
        /// </summary>
        public static Connection GetConnection(string connUrl)
        {
            Connection connection = new Connection();
            // The provider has to be set before Open, because Open reads it to decide how to
            // interpret the URL.
            connection.Provider = "exoledb.datasource";

            string url = connUrl;

            try
            {
                connection.Open(url);
                // Open can return without throwing while the state is still not open, so that case
                // is turned into an exception and handled by the same catch path.
                if (connection.State != 1) throw new Exception("Connection is closed");
            }
            catch (Exception exc)
            {
                // Provider errors are only visible in the connection's Errors collection, so they
                // are logged here before the reference is dropped.
                if (connection.Errors.Count > 0)
                    log.Error(GetConnectionErrorInformation(connection.Errors));

                connection = null;

                // Unlike most helpers here, GetConnection rethrows, so each caller's own catch
                // decides what a failed connection means for its result.
                throw exc;
            }

            return connection;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Gets the Send Items folder url of certain user.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="user">User mailaddress or alias</param>
        /// <returns></returns>
        public static string GetSendItemsUrl(Connection connection, string user)
        {
            // Uses the caller's connection and does not close it. Any exception is swallowed, so
            // the method reports failure only by returning null.
            log.InfoFormat("Determining SentItems folder url for mailbox: {0}", user);

            string retVal = null;

            try
            {
                string sourceUrl = string.Format("mailto:{0}", user);
                log.DebugFormat("GetSendItemsUrl: sourceUrl: {0}", sourceUrl);

                CDO.Person person = new CDO.Person();

#pragma warning disable 618
                // CDO binds the Person object to the mailbox through a mailto: URL built from the
                // address or alias, over the given connection.
                person.DataSource.Open(sourceUrl, connection);
#pragma warning restore 618

                retVal = person.SentItems;
                log.InfoFormat("SentItem url = {0}", retVal);
            }
            catch (Exception exc)
            {
                log.ErrorFormat("Error retrieving SentItem url for user {0}", user);
                log.Error(exc);

                // This overload also has a connection, so provider errors from the failed bind are
                // logged alongside the exception.
                if (connection.Errors.Count > 0)
                    log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));
            }
            finally
            {
                // An empty SentItems value is treated the same as a failure, so callers only need
                // to test for null.
                if (string.IsNullOrEmpty(retVal))
                    retVal = null;
            }

            return retVal;
        }

        /// <summary>
        /// Same lookup as the overload above, but passes a null connection to the CDO bind, so
        /// there is no Errors collection to log on failure.
        /// </summary>
        public static string GetSendItemsUrl(string user)
        {
            log.InfoFormat("Determining SentItems folder url for mailbox (without connection object): {0}", user);

            string retVal = null;

            try
            {
                string sourceUrl = string.Format("mailto:{0}", user);
                log.DebugFormat("GetSendItemsUrl: sourceUrl: {0}", sourceUrl);

                CDO.Person person = new CDO.Person();

#pragma warning disable 618
                person.DataSource.Open(sourceUrl, null);
#pragma warning restore 618

                retVal = person.SentItems;
                log.InfoFormat("SentItem url = {0}", retVal);
            }
            catch (Exception exc)
            {
                log.ErrorFormat("Error retrieving SentItem url for user {0}", user);
                log.Error(exc);
            }
            finally
            {
                if (string.IsNullOrEmpty(retVal))
                    retVal = null;
            }

            return retVal;
        }

        public static ADODB.Record OpenExistingRecord(ADODB.Connection connection, string url, bool readOnly)
        {
            // The returned record belongs to the caller, who must close and release it; the
            // connection is not touched apart from reading its errors.
            ADODB.Record record = new ADODB.Record();

            // Read-only opens use adModeRead, and everything else asks for read-write access.
            ADODB.ConnectModeEnum mode = readOnly ? ADODB.ConnectModeEnum.adModeRead : ADODB.ConnectModeEnum.adModeReadWrite;

            try
            {
#pragma warning disable 618
                // adFailIfNotExists means a missing item raises an error here instead of being
                // created.
                record.Open(url, connection, mode, ADODB.RecordCreateOptionsEnum.adFailIfNotExists, ADODB.RecordOpenOptionsEnum.adOpenSource);
#pragma warning restore 618
            }
            catch (Exception exc)
            {
                log.WarnFormat("Opening record failed! url: {0}", url);
                log.Error(exc);
            }
            finally
            {
                // Connection errors are logged on success too, since the provider can leave
                // warnings in Errors without throwing.
                if (connection.Errors.Count > 0)
                    log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                // This check covers both a thrown Open and one that returned without opening, so
                // callers get either an open record or null and never a closed object.
                if (record.State != (int)ADODB.ObjectStateEnum.adStateOpen)
                    record = null;
            }

            return record;
        }

        /// <summary>
        /// Creates an item at url: it makes sure the parent folder chain exists, saves a fresh CDO
        /// message there, then reopens it as a read-write record. It returns null if any step
        /// fails.
        /// </summary>
        public static ADODB.Record CreateNewRecord(ADODB.Connection Connection, string url)
        {
            ADODB.Record record = new ADODB.Record();

            try
            {
                // Keeps the first GetDirectoryName(url).Length + 2 characters of url and uses that
                // prefix as the folder path given to CreateFolderTree.
                string parentFolderUrl = url.Remove(System.IO.Path.GetDirectoryName(url).Length + 2);

                // When the folder chain cannot be built, the message is never saved and the
                // unopened record turns into null in the finally block.
                if (CreateFolderTree(parentFolderUrl))
                {
                    CDO.Message message = new CDO.Message();
                    // Sets one MAPI property tag on the new message to 1. Update has to follow so
                    // the field change is part of what SaveTo writes.
                    message.Fields["http://schemas.microsoft.com/mapi/proptag/x0E070003"].Value = (ulong)1;
                    message.Fields.Update();

#pragma warning disable 618
                    // adCreateNonCollection stores the message as an ordinary item, not a folder,
                    // at exactly the given url.
                    message.DataSource.SaveTo(url, Connection, ADODB.ConnectModeEnum.adModeReadWrite, ADODB.RecordCreateOptionsEnum.adCreateNonCollection, ADODB.RecordOpenOptionsEnum.adOpenSource);
#pragma warning restore 618

                    message = null;

#pragma warning disable 618
                    // adOpenIfExists reopens the item that SaveTo has just written instead of
                    // failing because it already exists.
                    record.Open(url, Connection, ADODB.ConnectModeEnum.adModeReadWrite, ADODB.RecordCreateOptionsEnum.adOpenIfExists, ADODB.RecordOpenOptionsEnum.adOpenSource);
#pragma warning restore 618
                }
            }
            catch (Exception exc)
            {
                log.WarnFormat("CreateNewRecord failed! url: {0}", url);
                log.Error(exc);
            }
            finally
            {
                if (Connection.Errors.Count > 0)
                    log.Error(Sisa.GetConnectionErrorInformation(Connection.Errors));

                // Same rule as OpenExistingRecord: the caller gets an open record or null.
                if (record.State != (int)ADODB.ObjectStateEnum.adStateOpen)
                    record = null;
            }

            return record;
        }

        /// <summary>
        /// Returns the permanent URLs of the items directly inside the folder; the shallow
        /// traversal does not go into subfolders. On an error it returns whatever was collected
        /// before the failure, so the list can be partial or empty.
        /// </summary>
        public static List<string> ListItems(string folderurl)
        {
            log.DebugFormat("listing items in folder: {0}", folderurl);

            List<string> result = new List<string>();
            // Only the permanent URL column is requested, and the loop below reads that same
            // column name back from each row.
            string requestedFields = String.Format(" \"{0}\"  ", "http://schemas.microsoft.com/exchange/permanenturl");

            // Single quotes in the folder URL are doubled because the scope clause is a
            // single-quoted SQL string.
            string sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') ", requestedFields, EscapeQuotes(folderurl));

            log.DebugFormat("Running query: {0}", sql);

            ADODB.Connection connection = null;
            ADODB.Recordset recordset = new ADODB.Recordset();

            try
            {
                connection = GetConnection(folderurl);
                // Cursor choice, used the same way in every query method: forward-only when the
                // forward-cursor flag reads false; otherwise unspecified when the
                // unspecified-cursor flag reads false; static only when both flags read true.
                if (!RegistryAccess.GetLMValue(
                    (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                    QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaForwardCursor, true))
                {
                    log.DebugFormat("Using forward cursor");
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else if (!RegistryAccess.GetLMValue(
                        (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                            QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaUnspecifiedCursor, false))
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }

                // MoveFirst is only called when rows exist, since moving on an empty recordset
                // would fail.
                if (!recordset.BOF)
                    recordset.MoveFirst();

                // Each row adds one URL, in the order the provider returns them.
                while (!recordset.EOF)
                {
                    result.Add((string)recordset.Fields["http://schemas.microsoft.com/exchange/permanenturl"].Value);
                    recordset.MoveNext();
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
            }
            finally
            {
                // The recordset is closed and released before the connection it was opened on, and
                // both are released explicitly so COM does not keep store handles alive until
                // finalization.
                if (recordset != null)
                {
                    if (recordset.State == 1)
                        recordset.Close();
                    Marshal.ReleaseComObject(recordset);
                    recordset = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every field of one item into a Hashtable keyed by field name. The record is opened
        /// with read-write access, although it is only read.
        /// </summary>
        public static Hashtable GetAllProperties(string url)
        {
            log.DebugFormat("Getting all properties of item: {0}", url);

            Hashtable propertyTable = new Hashtable();
            ADODB.Connection connection = null;
            ADODB.Record record = null;

            try
            {
                connection = Sisa.GetConnection(url);
                // If the item is missing, OpenExistingRecord returns null and reading its Fields
                // throws. That exception is caught below, so the caller gets an empty table.
                record = Sisa.OpenExistingRecord(connection, url, false);

                // If two fields share a name, the later value overwrites the earlier one.
                foreach (ADODB.Field f in record.Fields)
                {
                    propertyTable[f.Name] = f.Value;
                }
            }
            catch (Exception exc)
            {
                log.Warn("Getting item properties failed!", exc);
            }
            finally
            {
                if (record != null)
                {
                    if (record.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        record.Close();
                    Marshal.ReleaseComObject(record);
                    record = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return propertyTable;
        }

        /// <summary>
        /// Returns true whenever GetConnection and OpenExistingRecord both return without throwing.
        /// OpenExistingRecord reports a missing item as null, not as an exception.
        /// </summary>
        public static bool VerifyConnection(string url)
        {
            log.DebugFormat("Opening the record to verify connection: {0}", url);

            ADODB.Connection connection = null;
            ADODB.Record record = null;

            try
            {
                connection = Sisa.GetConnection(url);
                record = Sisa.OpenExistingRecord(connection, url, false);
                // The finally block still runs after this return, so the record and connection are
                // released on the success path too.
                return true;
            }
            catch (Exception exc)
            {
                log.Warn("Opended the record failed!", exc);
            }
            finally
            {
                if (record != null)
                {
                    if (record.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        record.Close();
                    Marshal.ReleaseComObject(record);
                    record = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads only the named fields; the table keys are the names exactly as passed in.
        /// </summary>
        public static Hashtable GetProperties(string url, List<string> properties)
        {
            log.DebugFormat("Getting properties of item: {0}", url);

            Hashtable propertyTable = new Hashtable();
            ADODB.Connection connection = null;
            ADODB.Record record = null;

            try
            {
                connection = Sisa.GetConnection(url);
                record = Sisa.OpenExistingRecord(connection, url, false);

                // An exception on any name, or from a null record, stops the loop, leaving only
                // the entries gathered before it in the returned table.
                foreach (string property in properties)
                {
                    propertyTable[property] = record.Fields[property].Value;
                }
            }
            catch (Exception exc)
            {
                log.Warn("Getting item properties failed!", exc);
            }
            finally
            {
                if (record != null)
                {
                    if (record.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        record.Close();
                    Marshal.ReleaseComObject(record);
                    record = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return propertyTable;
        }

        /// <summary>
        /// Returns a single field value, or null when the item cannot be opened or the read fails.
        /// </summary>
        public static object GetProperty(string url, string propertyName)
        {
            log.DebugFormat("Getting property: {0} of item: {1}", propertyName, url);

            object propertyValue = null;
            ADODB.Connection connection = null;
            ADODB.Record record = null;

            try
            {
                connection = Sisa.GetConnection(url);
                record = Sisa.OpenExistingRecord(connection, url, false);

                // The null check on the record skips the read for a missing item, so that case
                // returns null without logging an exception.
                if (record != null && record.Fields[propertyName] != null)
                    propertyValue = record.Fields[propertyName].Value;
            }
            catch (Exception exc)
            {
                log.Warn("Getting item property failed!", exc);
            }
            finally
            {
                if (record != null)
                {
                    if (record.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        record.Close();
                    Marshal.ReleaseComObject(record);
                    record = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return propertyValue;
        }
        
        /// <summary>
        /// Finds an item in one folder by message identifier and returns the permanent URL of the
        /// first match, or null. Registry flags choose which property is matched; date is only used
        /// by the second query variant.
        /// </summary>
        public static string FindItemByMessageId(string folderUrl, string messageId, DateTime date)
        {
            string itemUrl = null;
            string requestedFields = String.Format(" \"{0}\"  ", "http://schemas.microsoft.com/exchange/permanenturl");
            string sql = "";

            // Escaped once here, so the same escaped value goes into whichever query branch is
            // chosen and into the warning log.
            messageId = EscapeQuotes(messageId);

            // The MAPI property-tag search wins when its flag is set. The date plus message-id
            // search is tried only when it is not, and the plain header search is the fallback.
            if (RegistryAccess.GetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaMapiMessageIdSearch, false))
            {
                sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""{2}"" = '{3}'",
                     requestedFields, EscapeQuotes(folderUrl), "http://schemas.microsoft.com/mapi/proptag/0x1035001E", messageId);
            }
            else if (RegistryAccess.GetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaDateMessageIdSearch, false))
            {
                // Sisa query result is in UTC time. Convert to UTC.
                date = date.ToUniversalTime();

                // Sisa query must be in this standard format
                string dateStr = string.Format("{0}T{1}Z", date.ToString("yyyy-MM-dd"), date.ToString("HH:mm:ss.000"));
                // The date is a lower bound only: items dated at or after it match. A UTC time of
                // 14:30:05.789 is written as T14:30:05.000Z, because the milliseconds in the
                // pattern are literal zeros.
                sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:date"" >= CAST(""{2}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:message-id"" = '{3}'",
                     requestedFields, EscapeQuotes(folderUrl), dateStr, messageId);
            }
            else
            {
                // Plain header match with no date condition, so any item with this message-id in
                // the folder qualifies.
                sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:message-id"" = '{2}'",
                     requestedFields, EscapeQuotes(folderUrl), messageId);
            }

            ADODB.Connection connection = null;
            ADODB.Recordset recordset = new ADODB.Recordset();

            log.DebugFormat("Running query: {0}", sql);
            try
            {
                // The three timestamps split the elapsed time into connecting (sTime to cTime) and
                // querying plus reading (cTime to eTime) for the debug log.
                DateTime sTime = DateTime.Now;
                connection = GetConnection(folderUrl);
                DateTime cTime = DateTime.Now;

                if (!RegistryAccess.GetLMValue(
                    (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                    QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaForwardCursor, true))
                {
                    log.DebugFormat("Using forward cursor");
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else if (!RegistryAccess.GetLMValue(
                        (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                            QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaUnspecifiedCursor, false))
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }

                // With several matches only the first row the provider returns is used, so the
                // result with duplicates depends on its ordering.
                if (!recordset.BOF)
                    recordset.MoveFirst();
                if (!recordset.EOF)
                {
                    itemUrl = (string)recordset.Fields["http://schemas.microsoft.com/exchange/permanenturl"].Value;
                }
                DateTime eTime = DateTime.Now;
                // Logged only on success; when an exception occurs the catch block writes the
                // search parameters instead.
                log.DebugFormat("Connection: {0}s Query: {1}s", cTime.Subtract(sTime).TotalSeconds.ToString(), eTime.Subtract(cTime).TotalSeconds.ToString());
            }
            catch (Exception exc)
            {
                log.Warn("Searching for item error!", exc);
                log.WarnFormat("Searching in folder: {0}, messageId: {1}", folderUrl, messageId);
            }
            finally
            {
                if (recordset != null)
                {
                    if (recordset.State == 1)
                        recordset.Close();
                    Marshal.ReleaseComObject(recordset);
                    recordset = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return itemUrl;
        }

        /// <summary>
        /// Finds an item by thread topic and, when usable, thread index; returns the first match's
        /// permanent URL or null. The date argument is not used in the query.
        /// </summary>
        public static string FindItemByThreadIndex(string folderUrl, string threadTopic, string threadIndex, DateTime date)
        {
            string itemUrl = null;
            string requestedFields = String.Format(" \"{0}\"  ", "http://schemas.microsoft.com/exchange/permanenturl");
            string sql = "";

            threadTopic = EscapeQuotes(threadTopic);

            // The topic-only query is used when the index is empty, contains "=?", or has
            // characters outside the base64 set. That keeps the index literal inside CAST limited
            // to letters, digits, +, /, = and whitespace.
            if (string.IsNullOrEmpty(threadIndex) || threadIndex.Contains("=?") || !IsBase64Text(threadIndex))
            {
                sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""{2}"" = '{3}'",
                     requestedFields, EscapeQuotes(folderUrl), "http://schemas.microsoft.com/mapi/proptag/0x0070001E", threadTopic);
            }
            else
            {
                // Both conditions must match, and the index text is converted by the provider with
                // a bin.base64 cast before the comparison.
                sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""{2}"" = '{3}' AND ""{4}"" = CAST(""{5}"" AS 'bin.base64')",
                     requestedFields, EscapeQuotes(folderUrl), "http://schemas.microsoft.com/mapi/proptag/0x0070001E", threadTopic, "http://schemas.microsoft.com/mapi/proptag/0x00710102", threadIndex);
            }

            ADODB.Connection connection = null;
            ADODB.Recordset recordset = new ADODB.Recordset();

            log.DebugFormat("Running query: {0}", sql);
            try
            {
                DateTime sTime = DateTime.Now;
                connection = GetConnection(folderUrl);
                DateTime cTime = DateTime.Now;

                if (!RegistryAccess.GetLMValue(
                    (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                    QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaForwardCursor, true))
                {
                    log.DebugFormat("Using forward cursor");
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else if (!RegistryAccess.GetLMValue(
                        (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                            QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaUnspecifiedCursor, false))
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }

                if (!recordset.BOF)
                    recordset.MoveFirst();
                if (!recordset.EOF)
                {
                    itemUrl = (string)recordset.Fields["http://schemas.microsoft.com/exchange/permanenturl"].Value;
                }
                DateTime eTime = DateTime.Now;
                log.DebugFormat("Connection: {0}s Query: {1}s", cTime.Subtract(sTime).TotalSeconds.ToString(), eTime.Subtract(cTime).TotalSeconds.ToString());
            }
            catch (Exception exc)
            {
                log.Warn("Searching for item error!", exc);
                log.WarnFormat("Searching in folder: {0}, thread topic: {1}, thread index: {2}", folderUrl, threadTopic, threadIndex);
            }
            finally
            {
                if (recordset != null)
                {
                    if (recordset.State == 1)
                        recordset.Close();
                    Marshal.ReleaseComObject(recordset);
                    recordset = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return itemUrl;
        }

        /// <summary>
        /// Matches the property named PR_RIM_INTERNET_MESSAGE_ID against the escaped identifier,
        /// with no registry-driven variants; date is accepted but not used.
        /// </summary>
        public static string FindItemByRIMMessageId(string folderUrl, string messageId, DateTime date)
        {
            string itemUrl = null;
            string requestedFields = String.Format(" \"{0}\"  ", "http://schemas.microsoft.com/exchange/permanenturl");
            messageId = EscapeQuotes(messageId);
            // The property name goes into the double-quoted column position just as the
            // property-tag URLs do in the other finders.
            string sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""{2}"" = '{3}'",
                 requestedFields, EscapeQuotes(folderUrl), "PR_RIM_INTERNET_MESSAGE_ID", messageId);

            ADODB.Connection connection = null;
            ADODB.Recordset recordset = new ADODB.Recordset();

            log.DebugFormat("Running query: {0}", sql);
            try
            {
                DateTime sTime = DateTime.Now;
                connection = GetConnection(folderUrl);
                DateTime cTime = DateTime.Now;

                if (!RegistryAccess.GetLMValue(
                    (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                    QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaForwardCursor, true))
                {
                    log.DebugFormat("Using forward cursor");
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else if (!RegistryAccess.GetLMValue(
                        (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                            QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaUnspecifiedCursor, false))
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }

                if (!recordset.BOF)
                    recordset.MoveFirst();
                if (!recordset.EOF)
                {
                    itemUrl = (string)recordset.Fields["http://schemas.microsoft.com/exchange/permanenturl"].Value;
                }
                DateTime eTime = DateTime.Now;
                log.DebugFormat("Connection: {0}s Query: {1}s", cTime.Subtract(sTime).TotalSeconds.ToString(), eTime.Subtract(cTime).TotalSeconds.ToString());
            }
            catch (Exception exc)
            {
                log.Warn("Searching for item error!", exc);
                log.WarnFormat("Searching in folder: {0}, messageId: {1}", folderUrl, messageId);
            }
            finally
            {
                if (recordset != null)
                {
                    if (recordset.State == 1)
                        recordset.Close();
                    Marshal.ReleaseComObject(recordset);
                    recordset = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }

            return itemUrl;
        }

        /// <summary>
        /// Escapes quotes to be used in SQL queries.
        /// In base of information found on http://support.microsoft.com/?id=916299
        /// </summary>
        /// <param name="s">String to escape</param>
        /// <returns>Escaped string</returns>
        private static string EscapeQuotes(string s)
        {
            // Escape quotes in SQL command
            if ((!string.IsNullOrEmpty(s)) && s.Contains("'"))
                s = s.Replace("'", "''");
            // For example it's becomes it''s. Null and empty strings come back unchanged, so a
            // null argument stays null for the caller.
            return s;
        }

        /// <summary>
        /// Checks that a value consists only of base64 characters, so it can be used as a bin.base64 literal.
        /// </summary>
        /// <param name="s">String to check</param>
        /// <returns>True if the string contains only base64 characters</returns>
        private static bool IsBase64Text(string s)
        {
            // An empty string also matches; FindItemByThreadIndex rules out null and empty before
            // calling this, and Regex.IsMatch would throw on null.
            return Regex.IsMatch(s, @"^[A-Za-z0-9+/=\s]*$");
        }

        /// <summary>
        /// Finds an item whose header date falls in a one-second window from date and whose subject
        /// matches; an empty subject matches items with no subject. Returns the first match's
        /// permanent URL or null.
        /// </summary>
        public static string FindItemBySubjectAndDate(string folderUrl, string subject, DateTime date)
        {
            string itemUrl = null;

            subject = EscapeQuotes(subject);

            // Sisa query result is in UTC time. Convert to UTC.
            date = date.ToUniversalTime();
            // Both window ends are inclusive. For 14:30:05.789 UTC the bounds are 14:30:05.000Z
            // and 14:30:06.000Z, since both are truncated to whole seconds.
            DateTime endDate = date.AddSeconds(1);

            // The date and time parts are formatted from the same converted value, so a window
            // that crosses midnight still gets the right day on each end.
            string dateStart = string.Format("{0}T{1}Z", date.ToString("yyyy-MM-dd"), date.ToString("HH:mm:ss.000"));
            string dateEnd = string.Format("{0}T{1}Z", endDate.ToString("yyyy-MM-dd"), endDate.ToString("HH:mm:ss.000"));

            string requestedFields = String.Format(" \"{0}\" ", "http://schemas.microsoft.com/exchange/permanenturl");
            string sql = "";
            // Length is read after escaping, so doubled quotes do not change which branch is
            // taken; only a truly empty subject reaches the IS NULL queries.
            if (subject.Length > 0)
            {
                // The date-subject flag only changes the order of the WHERE conditions, with the
                // date tests first; the set of matching items is the same either way.
                if (RegistryAccess.GetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaSearchDateSubject, false))
                {
                    // The encoded-subject flag compares against the mailheader subject property;
                    // without it the httpmail subject property is used.
                    if (RegistryAccess.GetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaSearchEncodedSubject, false))
                    {
                        sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:date"" >= CAST(""{2}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:date"" <= CAST(""{3}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:subject"" = '{4}'",
                             requestedFields, EscapeQuotes(folderUrl), dateStart, dateEnd, subject);
                    }
                    else
                    {
                        sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:date"" >= CAST(""{2}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:date"" <= CAST(""{3}"" AS 'dateTime.tz') and ""urn:schemas:httpmail:subject"" = '{4}'",
                             requestedFields, EscapeQuotes(folderUrl), dateStart, dateEnd, subject);
                    }

                }
                else
                {
                    if (RegistryAccess.GetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaSearchEncodedSubject, false))
                    {
                        sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:subject"" = '{2}' and ""urn:schemas:mailheader:date"" >= CAST(""{3}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:date"" <= CAST(""{4}"" AS 'dateTime.tz')",
                            requestedFields, EscapeQuotes(folderUrl), subject, dateStart, dateEnd);
                    }
                    else
                    {
                        sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:httpmail:subject"" = '{2}' and ""urn:schemas:mailheader:date"" >= CAST(""{3}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:date"" <= CAST(""{4}"" AS 'dateTime.tz')",
                            requestedFields, EscapeQuotes(folderUrl), subject, dateStart, dateEnd);
                    }
                }
            }
            else
            {
                // Query header names must be singular ("mailheader", not "mailheaders"), else the query fails.
                if (RegistryAccess.GetLMValue((ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum), QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaSearchDateSubject, false))
                {
                    sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:date"" >= CAST(""{2}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:date"" <= CAST(""{3}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:subject"" IS NULL",
                        requestedFields, EscapeQuotes(folderUrl), dateStart, dateEnd);
                }
                else
                {
                    // Placeholders 3 and 4 take the date bounds; the subject passed at position 2
                    // is not referenced in this string.
                    sql = String.Format(@"SELECT {0} FROM scope ('shallow traversal of ""{1}""') WHERE ""urn:schemas:mailheader:subject"" IS NULL and ""urn:schemas:mailheader:date"" >= CAST(""{3}"" AS 'dateTime.tz') and ""urn:schemas:mailheader:date"" <= CAST(""{4}"" AS 'dateTime.tz')",
                        requestedFields, EscapeQuotes(folderUrl), subject, dateStart, dateEnd);
                }
            }

            ADODB.Connection connection = null;
            ADODB.Recordset recordset = new ADODB.Recordset();

            log.DebugFormat("Running query: {0}", sql);

            try
            {
                DateTime sTime = DateTime.Now;
                connection = GetConnection(folderUrl);
                DateTime cTime = DateTime.Now;

                if (!RegistryAccess.GetLMValue(
                    (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                    QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaForwardCursor, true))
                {
                    log.DebugFormat("Using forward cursor");
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenForwardOnly, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else if (!RegistryAccess.GetLMValue(
                        (ProductTypeEnum)System.Enum.Parse(typeof(ProductTypeEnum),
                            QuariTo.Exchange.Sisa.Properties.Settings.Default.ProductTypeName), Constants.regSisaUnspecifiedCursor, false))
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenUnspecified, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }
                else
                {
#pragma warning disable 618
                    recordset.Open(sql, connection, ADODB.CursorTypeEnum.adOpenStatic, ADODB.LockTypeEnum.adLockUnspecified, 1);
#pragma warning restore 618
                }

                if (!recordset.BOF)
                    recordset.MoveFirst();
                if (!recordset.EOF)
                {
                    // As in the other finders, only the first returned row is used when several
                    // items fall in the window.
                    itemUrl = (string)recordset.Fields["http://schemas.microsoft.com/exchange/permanenturl"].Value;
                }
                DateTime eTime = DateTime.Now;
                log.DebugFormat("Connection: {0}s Query: {1}s", cTime.Subtract(sTime).TotalSeconds.ToString(), eTime.Subtract(cTime).TotalSeconds.ToString());
            }
            catch (Exception exc)
            {
                log.Warn("Searching for item error!", exc);
                log.WarnFormat("Searching in folder: {0}, subject: {1}, date: {2}", folderUrl, subject, dateStart);
            }
            finally
            {
                if (recordset != null)
                {
                    if (recordset.State == 1)
                        recordset.Close();
                    Marshal.ReleaseComObject(recordset);
                    recordset = null;
                }
                if (connection != null)
                {
                    if (connection.Errors.Count > 0)
                        log.Error(Sisa.GetConnectionErrorInformation(connection.Errors));

                    if (connection.State == 1)
                        connection.Close();
                    Marshal.ReleaseComObject(connection);
                    connection = null;
                }
            }
            
            return itemUrl;
        }

        /// <summary>
        /// Opens the record's content stream for read-write by default.
        /// </summary>
        public static ADODB.Stream GetStreamFromRecord(ADODB.Record rec)
        {
            return GetStreamFromRecord(rec, false);
        }

        /// <summary>
        /// Returns an open, binary stream positioned at 0 that the caller must close, or null if
        /// opening fails.
        /// </summary>
        public static ADODB.Stream GetStreamFromRecord(ADODB.Record rec, bool readOnly)
        {
            ADODB.Stream stream = new ADODB.Stream();
            log.DebugFormat("Getting DataStream from Record...\nreadonly = {0}", readOnly);

            try
            {
                if (readOnly)
#pragma warning disable 618
                    stream.Open(rec, ADODB.ConnectModeEnum.adModeRead, ADODB.StreamOpenOptionsEnum.adOpenStreamFromRecord);
#pragma warning restore 618
                else
#pragma warning disable 618
                    stream.Open(rec, ADODB.ConnectModeEnum.adModeReadWrite, ADODB.StreamOpenOptionsEnum.adOpenStreamFromRecord);
#pragma warning restore 618
                // The charset is set while the stream is in text mode, and the type is then
                // switched back so reads and writes work with raw bytes.
                stream.Type = ADODB.StreamTypeEnum.adTypeText;
                stream.Charset = "UTF-8";
                stream.Type = ADODB.StreamTypeEnum.adTypeBinary;

                // Position is reset so a following read or write starts at the beginning of the
                // content.
                stream.Position = 0;

                if (stream.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                    log.Debug("DataStream opened");

                // Also returned when the state check above fails, so an unopened stream can reach
                // the caller without anything being logged.
                return stream;
            }
            catch (Exception exc)
            {
                log.Error("Error while getting data stream from record!", exc);
                return null;
            }
        }

        /// <summary>
        /// This overload always closes the stream after writing. ReadDataFromStream's short
        /// overload leaves the stream open instead.
        /// </summary>
        public static bool WriteDataIntoStream(ref ADODB.Stream stream, byte[] data)
        {
            return WriteDataIntoStream(ref stream, data, true);
        }

        /// <summary>
        /// Replaces the whole stream content with data and returns whether the write happened. The
        /// stream is passed by ref, but this method does not reassign it.
        /// </summary>
        public static bool WriteDataIntoStream(ref ADODB.Stream stream, byte[] data, bool closeStream)
        {
            bool success = false;

            log.Debug("Writting message DataStream...");
            
            try
            {
                // A stream that is not open is skipped silently, and the method returns false.
                if (stream.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                {
                    stream.Position = 0;
                    stream.Write(data);
                    // SetEOS cuts the stream at the end of the new bytes, so writing 60 bytes over
                    // 100 existing bytes leaves exactly 60 and no old tail.
                    stream.SetEOS();

                    stream.Position = 0;
                    stream.Flush();

                    success = true;
                    log.Debug("DataStream written");
                }
            }
            catch (Exception exc)
            {
                log.Error("Error while writting data into stream!", exc);
            }
            finally
            {
                // With closeStream set, the stream is closed even after a failed or skipped write,
                // so callers must not reuse it.
                if (closeStream)
                    stream.Close();
            }

            return success;
        }

        /// <summary>
        /// Reads the whole stream and leaves it open by default.
        /// </summary>
        public static byte[] ReadDataFromStream(ADODB.Stream stream)
        {
            return ReadDataFromStream(stream, false);
        }

        /// <summary>
        /// Returns the stream's bytes from the current position to the end, or an empty array when
        /// the stream is not open or the read fails, so an empty result does not tell failure apart
        /// from empty content.
        /// </summary>
        public static byte[] ReadDataFromStream(ADODB.Stream stream, bool closeStream)
        {
            byte[] bytes = new byte[0];

            try
            {
                if (stream.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                {
                    // The same text, UTF-8, then binary sequence as GetStreamFromRecord, repeated
                    // so a stream opened elsewhere is also read in binary mode.
                    stream.Type = ADODB.StreamTypeEnum.adTypeText;
                    stream.Charset = "UTF-8";
                    stream.Type = ADODB.StreamTypeEnum.adTypeBinary;

                    // Read(-1) returns everything from the current position onward, so a stream
                    // not at 0 yields only its tail.
                    bytes = (byte[])stream.Read(-1);
                }
            }
            catch (Exception exc)
            {
                log.Error("Error while reading data stream!", exc);
            }
            finally
            {
                if (closeStream)
                    stream.Close();
            }

            return bytes;
        }

        /// <summary>
        /// Makes sure every folder from the mailbox root down to folderTreePath exists, creating
        /// any that are missing one level at a time. Returns false at the first level that fails.
        /// </summary>
        private static bool CreateFolderTree(string folderTreePath)
        {
            log.InfoFormat("Checking folder tree [{0}]", folderTreePath);

            // The root prefix is found by GetConnectionUrl and is not created here; only the
            // segments after it are created.
            string connectionUrl = GetConnectionUrl(folderTreePath);
            log.InfoFormat("Base mailbox path [{0}]", connectionUrl);

            // For …/MBX/user1/Inbox/Archive the root is …/MBX/user1 and the names are Inbox and
            // Archive. Both slash kinds split the path, and empty segments from doubled or
            // trailing slashes are dropped.
            string[] treeFolderNames = folderTreePath.Remove(0, connectionUrl.Length).Split("\\/".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            string currentFolderUrl = connectionUrl;
            foreach (string name in treeFolderNames)
            {
                // Levels are built from the root downward because each folder can only be created
                // inside a parent that already exists. The rebuilt URL always uses forward
                // slashes.
                currentFolderUrl += "/" + name;

                log.InfoFormat("Checking if folder exists [{0}]", currentFolderUrl);

                // Stops at the first level that fails, so deeper levels are never attempted.
                if (!CreateFolder(currentFolderUrl))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Creates one folder, or opens it if it already exists, and returns true in both cases. It
        /// uses its own connection to the mailbox root.
        /// </summary>
        private static bool CreateFolder(string folderPath)
        {
            ADODB.Connection connection = new ADODB.Connection();
            connection.Provider = "exoledb.datasource";

            string url = GetConnectionUrl(folderPath);
            log.InfoFormat("RestorerCommand - Creating folder, opening connection [{0}]", url);

            // Open sits outside the try, so a connection failure propagates to the caller as an
            // exception instead of returning false.
            connection.Open(url);

            ADODB.Record record = new ADODB.Record();

            try
            {
                log.InfoFormat("RestorerCommand - Creating folder [{0}]", folderPath);
#pragma warning disable 618
                // adCreateCollection creates a folder rather than an item, and with adOpenIfExists
                // an existing folder counts as success.
                record.Open(folderPath, connection, ADODB.ConnectModeEnum.adModeWrite, ADODB.RecordCreateOptionsEnum.adCreateCollection | ADODB.RecordCreateOptionsEnum.adOpenIfExists);
#pragma warning restore 618
                return true;
            }
            catch (Exception exc)
            {
                log.Error("Error while creating folder!", exc);
                return false;
            }
            finally
            {
                // The record is closed before its connection, on both the success and failure
                // paths.
                if (record.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                    record.Close();
                if (connection.State == 1)
                    connection.Close();
            }
        }

        /// <summary>
        /// Returns the leading part of url up to and including the segment after the first /MBX/ or
        /// /Public Folders/, matched case-insensitively. Returns null if there is no such segment
        /// or the match throws.
        /// </summary>
        private static string GetConnectionUrl(string url)
        {
            string connectionUrl = null;

            try
            {
                // get mailbox root path
                Match m = Regex.Match(url, @".*?/(MBX|Public Folders)/[^\/]*", RegexOptions.IgnoreCase | RegexOptions.Singleline);

                // The lazy .*? makes the first MBX or Public Folders segment win, so
                // …/MBX/user1/Inbox/Sub gives …/MBX/user1.
                if (m.Success)
                {
                    connectionUrl = m.Value;
                }
            }
            catch (Exception exc)
            {
                log.Error("Error while creating connection url!", exc);
            }

            // Null signals that no mailbox or public-folder root could be found in the URL.
            return connectionUrl;
        }

        #endregion
    }
}
