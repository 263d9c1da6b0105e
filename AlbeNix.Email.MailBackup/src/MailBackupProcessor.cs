/*
 * Copies mail backup records from .ppx XML files on disk into SQL Server and deletes aged rows
 * there, for each licensed installation on the local computer. The constructor calls Init, which
 * builds the installation list and starts two threads that share it. ProcessThread parses each
 * free file into XmlDataTable objects and inserts them in one transaction per file; CleanupThread
 * deletes rows older than the AutoDelete setting. Both threads run while _state is STARTED, so
 * Shutdown and Reload set STOPPING, join each thread for up to 30 seconds and abort it after that,
 * and Reload then runs Init again.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Threading;
using System.Xml;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using System.IO;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.MailBackup
{
    public class MailBackupProcessor : MarshalByRefObject, IMailBackupProcessor, IRemoteObjectShutdown
    {
        #region private declarations
        /// <summary>
        /// Built from settings in the constructor; it selects the installations to serve and the
        /// data store path where the backup files are looked for.
        /// </summary>
        IComputer _localComputer;

        Log _log;
        IDataSessionManager _dsm;
        /// <summary>
        /// Written by the calling thread in Shutdown, Reload and Init, and read by both worker
        /// threads as their stop signal between steps and during their sleeps.
        /// </summary>
        MailBackupProcessorStateEnum _state;
        System.Threading.Thread _workerThread;
        System.Threading.Thread _cleanupThread;
        /// <summary>
        /// Replaced with a new list on each Init, which is called only after both threads have
        /// stopped or been aborted, so neither thread sees it change while iterating.
        /// </summary>
        List<IInstallation> _instances;
        DateTime _lastAutoDelete;
        /// <summary>
        /// Keyed by full file path and used only by ProcessThread once it runs. A file gets an
        /// entry only after a failed store, and the entry is removed on success or on permanent
        /// failure. Init does not clear it, so retry state survives a Reload.
        /// </summary>
        Dictionary<string, MailBackupRetry> _retryList;
        #endregion

        #region constructors
        public MailBackupProcessor(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            _instances = null;
            // Enum.Parse is case-sensitive here and throws ArgumentException when the setting
            // names no ProductTypeEnum member, so construction fails.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
            _lastAutoDelete = DateTime.MinValue;
            _retryList = new Dictionary<string, MailBackupRetry>();
            // Init starts both threads, so the processor is already running when the constructor
            // returns.
            Init();
        }
        #endregion

        #region public methods

        /// <summary>
        /// Under .NET remoting a null lease means the object is never collected by lease expiry and
        /// stays alive while its application domain lives.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// A thread sees STOPPING within about a second while sleeping, or at its next state check
        /// while working. With two 30-second joins, a call can take about a minute before the
        /// threads are aborted.
        /// </summary>
        public void Shutdown()
        {
            _state = MailBackupProcessorStateEnum.STOPPING;

            if (!_cleanupThread.Join(new TimeSpan(0, 0, 30)))
            { 
                _log.Warn("Timeout while waiting for cleanup thread to stop during Reload, killing it.");
                _cleanupThread.Abort();
            }

            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            { 
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                _workerThread.Abort();
            }
        }


        /// <summary>
        /// Only installations with an archiver or mail tools license are kept. An empty list still
        /// starts both threads, which then just sleep and loop.
        /// </summary>
        void Init()
        {
            _instances = new List<IInstallation>();
            using (TableInstallation t = new TableInstallation(_localComputer, _dsm))
            {
                foreach (IInstallation inst in t.Installations)
                {
                    using (TableLicense tblLic = new TableLicense(inst, _dsm))
                    {
                        if (tblLic.HasArchiverLicense || tblLic.HasMailToolsLicense)
                            _instances.Add(inst);
                    }
                }
            }

            if (_instances.Count == 0)
                _log.Info("No valid license found for Mail Backup");
            else
                _log.InfoFormat("{0} instance(s) found for Mail Backup", _instances.Count);
            // Must be STARTED before the threads start, because each thread leaves its loop as
            // soon as it reads any other state.
            _state = MailBackupProcessorStateEnum.STARTED;
            _workerThread = new Thread(new ThreadStart(ProcessThread));
            _workerThread.Name = "MAILBACKUP";
            _workerThread.Start();
            _cleanupThread = new Thread(new ThreadStart(CleanupThread));
            _cleanupThread.Name = "MB_CLEANUP";
            _cleanupThread.Priority = ThreadPriority.Lowest;
            _cleanupThread.Start();
            _log.Info("MailBackup processor Inited");
        }

        /// <summary>
        /// Stops both threads as Shutdown does, catching and logging an Abort failure, and then
        /// calls Init, which reads licenses again and starts new threads.
        /// </summary>
        public void Reload()
        {
            _state = MailBackupProcessorStateEnum.STOPPING;
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                try { _workerThread.Abort(); }
                catch { _log.Warn("Failed to kill thread, ignoring..."); }
            }

            if (!_cleanupThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for cleanup thread to stop during Reload, killing it.");
                try { _cleanupThread.Abort(); }
                catch { _log.Warn("Failed to kill cleanup thread, ignoring..."); }
            }
            Init();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Each pass goes through every installation whose PPE_MAILBACKUP setting is enabled with a
        /// connection string and tries each waiting .ppx file. It then sleeps for the configured
        /// pause. A failure outside the per-file handling is logged, and the next pass starts
        /// normally.
        /// </summary>
        private void ProcessThread()
        {
            _log.Info("MailBackup processor thread started");
            do
            {
                try
                {
                    foreach (IInstallation inst in _instances)
                    {
                        using (TableSettings tbl = new TableSettings(inst, _dsm))
                        {
                            ISetting settingMB = tbl.GetSettingByName("PPE_MAILBACKUP");
                            if (settingMB != null)
                            {
                                IMailBackup settings = (IMailBackup)settingMB.Data;
                                if (settings != null &&
                                    settings.Enable &&
                                    !String.IsNullOrEmpty(settings.ConnectionString))
                                {
                                    // Files for an installation sit in a subfolder, named by the
                                    // installation Guid, of the MailBackup data store path.
                                    string fileBackupFolder = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.DataStore_MailBackup), inst.Guid.ToString());
                                    if (Directory.Exists(fileBackupFolder))
                                    {
                                        // Only the top folder is searched, so files moved into the
                                        // Failed subfolder are not picked up again.
                                        string[] filess = Directory.GetFiles(fileBackupFolder, "*.ppx", SearchOption.TopDirectoryOnly);
                                        foreach (string f in filess)
                                        {
                                            // A file that is not free is skipped until a later
                                            // pass.
                                            if (Misc.FileIsFree(f))
                                            {
                                                // A file with a retry entry is only processed when
                                                // MailBackupRetry allows it: on permanent failure it
                                                // is moved aside, and while RetryNow is false it is
                                                // skipped. A file without an entry is processed at
                                                // once.
                                                if (_retryList.ContainsKey(f))
                                                {
                                                    MailBackupRetry retry = _retryList[f];
                                                    if (retry.PermanentFailure())
                                                    {
                                                        _log.ErrorFormat("Failed to store file '{0}'. Reached max Retry count ({1}). Moving file to failed folder", f, retry.CurrentRetryCount);
                                                        try
                                                        {
                                                            // move files to failed folder
                                                            string failedFolder = Path.Combine(fileBackupFolder, "Failed");
                                                            if (!Directory.Exists(failedFolder))
                                                                Directory.CreateDirectory(failedFolder);
                                                            // Moves every file that shares the base name, so for
                                                            // "abc.ppx" the pattern "abc.*" also takes any other
                                                            // abc file next to it.
                                                            foreach (string failFile in Directory.GetFiles(fileBackupFolder, Path.ChangeExtension(Path.GetFileName(f), ".*")))
                                                            {
                                                                File.Move(failFile, Path.Combine(failedFolder, Path.GetFileName(failFile)));
                                                            }
                                                        }
                                                        catch(System.Exception ex)
                                                        {
                                                            _log.Error("Failed to move files to Failed folder", ex);
                                                            // delete files from the backup folder
                                                            Misc.DeleteRelatedFiles(f);
                                                        }
                                                        // The entry is dropped whether the files were moved
                                                        // or, after a failed move, deleted.
                                                        _retryList.Remove(f);
                                                        continue; // max number of retries reached - Move to next file
                                                    }
                                                    else if (!retry.RetryNow())
                                                        continue; // Not the time to retry, Move to next	
                                                    else
                                                        _log.InfoFormat("Retrying to store file '{0}'.... ({1})", f, retry.CurrentRetryCount);
                                                }
                                                else
                                                    _log.InfoFormat("Processing file '{0}'...", f);
                                            }
                                            else
                                                continue; // file still in use - Move to next file
                                            // Removes any "provider=...;" part,
                                            // case-insensitively, because SqlClient rejects the
                                            // OLE DB Provider keyword. For example,
                                            // "Provider=SQLOLEDB;Data Source=srv;" becomes "Data
                                            // Source=srv;".
                                            using (SqlConnection cn = new SqlConnection(System.Text.RegularExpressions.Regex.Replace(settings.ConnectionString, "provider=[^;]+;", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
                                            {
                                                try
                                                {
                                                    cn.Open();
                                                }
                                                catch (Exception exCon)
                                                {
                                                    // A failed connection waits 5 seconds and moves on
                                                    // to the next file without creating a retry entry,
                                                    // so the file keeps its current retry state for the
                                                    // next pass.
                                                    _log.Error("Failed to connect to SQL server...", exCon);
                                                    Thread.Sleep(new TimeSpan(0, 0, 5));
                                                    continue;
                                                }

                                                try
                                                {
                                                    // build tables and insert string
                                                    List<XmlDataTable> dataSetForSql = new List<XmlDataTable>();

                                                    // Expects an ARCHIVE root whose child elements are
                                                    // tables and whose grandchildren are fields carrying
                                                    // their value as inner XML. With XmlResolver set to
                                                    // null, the reader does not fetch external
                                                    // resources. If the root is not ARCHIVE, the list
                                                    // stays empty, nothing is inserted, and the file is
                                                    // still deleted as stored.
                                                    using (StreamReader sr = File.OpenText(f))
                                                    using (XmlReader xr = new XmlTextReader(sr) { XmlResolver = null })
                                                        if (xr.Read() && xr.IsStartElement("ARCHIVE"))
                                                        {
                                                            string noAdd = xr.GetAttribute("noAdd");
                                                            Misc.SkipToStartElemet(xr);
                                                            while (xr.IsStartElement())
                                                            {
                                                                XmlDataTable dataTable = new XmlDataTable(xr.Name);
                                                                dataTable.PrimaryKey = Misc.GetAttribute(xr, "primaryKey", "");
                                                                dataTable.PrimaryKeyType = Misc.GetSqlDbType(Misc.GetAttribute(xr, "primaryKeyFieldType", ""));
                                                                // A non-numeric size makes Convert.ToInt32 throw
                                                                // FormatException, which the catch below turns into
                                                                // a retry entry for the file.
                                                                dataTable.PrimaryKeyLength = Convert.ToInt32(Misc.GetAttribute(xr, "primaryKeyFieldSize", "0"));
                                                                Misc.SkipToStartElemet(xr);
                                                                while (xr.IsStartElement())
                                                                {
                                                                    XmlDataField xdataField = new XmlDataField(
                                                                        dataTable,
                                                                        xr.Name,
                                                                        Misc.GetSqlDbType(Misc.GetAttribute(xr, "fieldType", "")),
                                                                        Convert.ToInt32(Misc.GetAttribute(xr, "fieldSize", "-1")),
                                                                        Misc.GetEncodingType(Misc.GetAttribute(xr, "sourceEncoding", "")),
                                                                        Misc.GetCompressionType(Misc.GetAttribute(xr, "targetCompression", "")),
                                                                        Misc.GetAttribute(xr, "compressionIndicatorField", ""),
                                                                        Misc.GetAttribute(xr, "fromExtFile", "").Equals("1"),
                                                                        Misc.GetAttribute(xr, "passParameter", "").Equals("1")
                                                                        );
                                                                    // ReadInnerXml returns the element's inner markup as
                                                                    // text and moves the reader past the end tag. The
                                                                    // trim removes only CR, LF and tab characters, not
                                                                    // spaces.
                                                                    xdataField.Value = xr.ReadInnerXml().Trim("\r\n\t".ToCharArray());
                                                                    dataTable.Fields.Add(xdataField);
                                                                    // Moves to the next content node so IsStartElement
                                                                    // sees the next sibling.
                                                                    xr.MoveToContent();
                                                                }
                                                                dataSetForSql.Add(dataTable);
                                                                Misc.SkipToStartElemet(xr);
                                                            }
                                                        }
                                                    // All tables from one file go into a single
                                                    // transaction. An exception before Commit disposes
                                                    // the transaction uncommitted, which rolls it back,
                                                    // so a file is stored entirely or not at all.
                                                    using (SqlTransaction trans = cn.BeginTransaction())
                                                    {

                                                        foreach (XmlDataTable dt in dataSetForSql)
                                                        {
                                                            // do insert
                                                            using (SqlCommand insertCmd = new SqlCommand(dt.InsertString, cn, trans))
                                                            {
                                                                foreach (SqlParameter parameter in dt.ParameterList)
                                                                    insertCmd.Parameters.Add(parameter);
                                                                // An affected-row count other than 1 is only logged,
                                                                // and the transaction still commits.
                                                                int numMod = insertCmd.ExecuteNonQuery();
                                                                if (numMod != 1)
                                                                    _log.WarnFormat("Number of records affected != 1 ({0})", numMod);
                                                            }
                                                        }
                                                        trans.Commit();
                                                    }

                                                    // delete files from the backup folder
                                                    Misc.DeleteRelatedFiles(f);
                                                    // Deletion comes after Commit, so a file is removed
                                                    // only once its rows are stored.
                                                    if(_retryList.ContainsKey(f))
                                                        _retryList.Remove(f);
                                                    _log.InfoFormat("File '{0}' stored sucessfully", f);
                                                }
                                                catch (Exception ex)
                                                {
                                                    // A new entry is made with the configured maximum
                                                    // count and interval only on the first failure.
                                                    // Later failures keep the existing entry, whose
                                                    // RetryNow and PermanentFailure decide the next try.
                                                    _log.Error("Failed to store file '" + f+"'", ex);
                                                    if (!_retryList.ContainsKey(f))
                                                        _retryList.Add(f, new MailBackupRetry(Settings.Default.MailBackupMaxRetryCount, Settings.Default.MailBackupRetryInterval));
                                                }

                                                // Checked after every file, so a stop request ends
                                                // the pass without starting another insert.
                                                if (_state != MailBackupProcessorStateEnum.STARTED)
                                                    break; // stop
                                            }
                                        }
                                    }
                                }
                                if (_state != MailBackupProcessorStateEnum.STARTED)
                                    break; // stop
                            }
                        }
                        if (_state != MailBackupProcessorStateEnum.STARTED)
                            break; // stop
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("Exception in MailBackup processor thread", ex);
                }

                // Sleep
                DateTime stopSleep = DateTime.Now.Add(Settings.Default.MailBackupProcessorThreadPause);
                while (DateTime.Now < stopSleep && _state == MailBackupProcessorStateEnum.STARTED)
                    Thread.Sleep(1000);
            }
            while (_state == MailBackupProcessorStateEnum.STARTED);
            _log.Info("MailBackup processor thread stopped");
        }

        /// <summary>
        /// Each pass, for every installation with mail backup enabled and AutoDelete above 0, reads
        /// the ids of rows older than the cutoff and deletes them from both tables, then sleeps for
        /// the configured cleanup pause.
        /// </summary>
        private void CleanupThread()
        {
            _log.Info("MailBackup cleanup thread started");
            do
            {
                try
                {
                    foreach (IInstallation inst in _instances)
                    {
                        // The try covers one installation, so a failing database is logged and the
                        // next installation is still cleaned.
                        try
                        {
                        using (TableSettings tbl = new TableSettings(inst, _dsm))
                        {
                            ISetting settingMB = tbl.GetSettingByName("PPE_MAILBACKUP");
                            if (settingMB != null)
                            {
                                IMailBackup settings = (IMailBackup)settingMB.Data;

                                // An AutoDelete value of 0 or less turns cleanup off for that
                                // installation.
                                if (settings != null &&
                                    settings.Enable &&
                                    !String.IsNullOrEmpty(settings.ConnectionString) &&
                                    settings.AutoDelete.Value > 0)
                                {
                                    List<string> toClean = new List<string>();
                                    using (SqlConnection cn = new SqlConnection(System.Text.RegularExpressions.Regex.Replace(settings.ConnectionString, "provider=[^;]+;", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase)))
                                    {
                                        cn.Open();
                                        // The cutoff is written as midnight of its day with style
                                        // 120. For example, a cutoff of 14:30 on some day selects
                                        // rows dated before 00:00 of that same day.
                                        DateTime olderThan = DateTime.Now.Subtract(settings.AutoDelete.ToTimeSpan());
                                        string sql = "SELECT P_unique_verify FROM PP4_MAILBACKUP WHERE P_unique_verify<>'0' AND BACKUP_date < CONVERT(DATETIME , '" + olderThan.ToString("yyyy-MM-dd 00:00:00", System.Globalization.CultureInfo.InvariantCulture) + "', 120)";
                                        using (SqlCommand cmd = new SqlCommand(sql, cn))
                                        using (SqlDataReader dataReader = cmd.ExecuteReader())
                                        {
                                            // Ids are collected first, so the reader is closed
                                            // before deletes run on the same connection, which
                                            // cannot run a second command while a reader is open
                                            // unless MARS is on.
                                            while (_state == MailBackupProcessorStateEnum.STARTED && dataReader.Read())
                                            {
                                                string id = (string)dataReader["P_unique_verify"];
                                                // NUL characters are removed before the comparison,
                                                // so "0\0\0" counts as "0" and is skipped, as are
                                                // null and empty ids.
                                                if (!String.IsNullOrEmpty(id) && !id.Replace("\0", "").Equals("0"))
                                                    toClean.Add(id);
                                            }
                                        }

                                        _log.InfoFormat("Cleaning {0} entries...", toClean.Count);
                                        foreach (string id in toClean)
                                        {
                                            // Each delete runs without a transaction and commits
                                            // on its own. A stop request is checked after each
                                            // statement.
                                            sql = "DELETE FROM PP4_MAILBACKUP WHERE P_unique_verify=@id";
                                            using (SqlCommand cmd = new SqlCommand(sql, cn))
                                            {
                                                cmd.Parameters.AddWithValue("@id", id);
                                                cmd.ExecuteNonQuery();
                                            }
                                            if (_state != MailBackupProcessorStateEnum.STARTED)
                                                break; // stop;
                                            sql = "DELETE FROM PP4_MAILBACKUP_RECIPIENTS WHERE P_unique_verify=@id";
                                            using (SqlCommand cmd = new SqlCommand(sql, cn))
                                            {
                                                cmd.Parameters.AddWithValue("@id", id);
                                                cmd.ExecuteNonQuery();
                                            }
                                            if (_state != MailBackupProcessorStateEnum.STARTED)
                                                break; // stop;
                                        }
                                    }
                                }
                                if (_state != MailBackupProcessorStateEnum.STARTED)
                                    break; // stop
                            }
                        }
                        }
                        catch (Exception ex)
                        {
                            _log.Error(String.Format("Exception while cleaning mail backup on '{0}'", inst.Name), ex);
                        }
                        if (_state != MailBackupProcessorStateEnum.STARTED)
                            break; // stop
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("Exception in MailBackup cleanup thread", ex);
                }

                // Sleep
                DateTime stopSleep = DateTime.Now.Add(Settings.Default.MailBackupCleanupThreadPause);
                while (DateTime.Now < stopSleep && _state == MailBackupProcessorStateEnum.STARTED)
                    Thread.Sleep(1000);
            }
            while (_state == MailBackupProcessorStateEnum.STARTED);
            _log.Info("MailBackup cleanup thread stopped");
        }
        #endregion
    }
}
