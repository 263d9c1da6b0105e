/*
 * Runs a background thread that periodically checks the SQL reports of every licensed local
 * installation. For each report with auto-generation settings and RunNow set, it starts an
 * external process to build the report file, mails the file as an attachment and stores the
 * generation time. Init selects installations with an anti-spam or mail-tools license and starts
 * the thread. Reload and Shutdown set the state to Stopped, wait up to 30 seconds and then abort.
 * Mail goes out through SendEmail, which writes a .eml file into the product's traffic directory.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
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
using System.Threading;

namespace QuariTo.AlbeNix.Email.Reporting
{
    public class ReportMonitor : MarshalByRefObject, IReportMonitor, IRemoteObjectShutdown
    {
        private IComputer _localComputer;
        private Log _log;
        private IDataSessionManager _dsm;
        /// <summary>
        /// Shared between the caller's thread and the worker, which checks it after each
        /// installation and during each one-second pause step; Stopped ends the outer loop.
        /// </summary>
        private ReportMonitorStateEnum _state;
        private Thread _workerThread;
        /// <summary>
        /// Rebuilt on every Init from the installation table, keeping only installations with an
        /// anti-spam or mail-tools license.
        /// </summary>
        private List<IInstallation> _instances;

        public ReportMonitor(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            _instances = null;
            // Enum.Parse throws when the configured product type name matches no member, so
            // construction fails before Init.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
            Init();
        }
        public override object InitializeLifetimeService() 
        {
            // never expire lifetime of remote object
            return null;
        }

        /// <summary>
        /// Unlike Reload, this does not catch an exception thrown by Abort, so it reaches the
        /// caller.
        /// </summary>
        public void Shutdown()
        {
            _state = ReportMonitorStateEnum.Stopped;
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                _workerThread.Abort();
            }
        }
        private void Init()
        {
            // get sites...
            _instances = new List<IInstallation>();
            using (TableInstallation tableInst = new TableInstallation(_localComputer, _dsm))
            {
                foreach (IInstallation inst in tableInst.Installations)
                {
                    using (TableLicense tableLicense = new TableLicense(inst, _dsm))
                    {
                        // A broad first filter; each report is checked again against the license
                        // table inside the worker.
                        if (tableLicense.HasAntiSpamLicense || tableLicense.HasMailToolsLicense)
                            _instances.Add(inst);
                    }
                }
            }
            if (_instances.Count == 0)
                _log.Info("No valid license found for reporting monitor");
            else
                _log.InfoFormat("{0} instance(s) found for reporting monitor", _instances.Count);

            _state = ReportMonitorStateEnum.Running;
            _workerThread = new Thread(MonitorThread);
            _workerThread.Name = "REPORTING_MONITOR";
            _workerThread.Start();

            _log.Info("Reporting monitor Inited");
        }
		public void Reload()
		{
            // Setting Stopped first lets the worker leave at its next check, so the Join can
            // return before the 30-second limit.
            _state = ReportMonitorStateEnum.Stopped;
			if(!_workerThread.Join(new TimeSpan(0,0,30)))
			{
				_log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                try
                {
                    _workerThread.Abort();
                }
                catch
                {
                    _log.Warn("Failed to kill thread, ignoring...");
                }
			}

            // A fresh installation list and a new worker thread replace the stopped ones.
            Init();
		}

        /// <summary>
        /// Each pass visits every installation with reporting enabled and a connection string, and
        /// handles reports that have AutoGenerate set. A report that fails is logged, and the
        /// other reports and installations still run.
        /// </summary>
        private void MonitorThread()
        {
            _log.Info("Reporting monitor thread started");

            do
            {
                try
                {
                    foreach (IInstallation installation in _instances)
                    {
                        // Kept open for the whole installation because every report is checked
                        // against its license flags.
                        using (TableLicense tableLicense = new TableLicense(installation, _dsm))
                        {
                            using (TableSettings tableSettings = new TableSettings(installation, _dsm))
                            {
                                ISetting reportSetting = tableSettings.GetSettingByName("PPE_REPORTING");
                                if (reportSetting != null)
                                {
                                    IReporting reporting = (IReporting)reportSetting.Data;
                                    if (reporting != null && reporting.Enable && !string.IsNullOrEmpty(reporting.ConnectionString))
                                    {
                                        // Built from the open settings table and nested inside its
                                        // using block, so it is disposed before that table.
                                        using (TableSqlReport tableSqlReport = new TableSqlReport(tableSettings))
                                        {
                                            tableSqlReport.FlushCache();
                                            foreach (ISqlReport sqlReport in tableSqlReport.SqlReports)
                                            {
                                                // Reports without auto-generation settings are
                                                // skipped, since the code below reads
                                                // AutoGenerate.Format, LastGenerated and Recipients.
                                                if (sqlReport.AutoGenerate == null) continue;
                                                // A mail-tools license allows every report; with
                                                // only an anti-spam license, a report passes only if
                                                // its LicenseType is AntiSpam. Example: anti-spam
                                                // only and LicenseType not AntiSpam gives true for
                                                // the first test and true for the negated second, so
                                                // the report is skipped.
                                                if (!tableLicense.HasMailToolsLicense && !(tableLicense.HasAntiSpamLicense && sqlReport.LicenseType == LicenseApplicationTypeEnum.AntiSpam)) continue;

                                                // The try covers one report, so a timeout, a
                                                // non-zero exit, a missing file or a mail error is
                                                // logged for that report and the loop moves on to
                                                // the next one.
                                                try
                                                {
                                                // Reports without RunNow are looked at on every pass
                                                // but left alone.
                                                if (sqlReport.RunNow)
                                                {
                                                    string processFilePath = Path.Combine(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.InstallationBaseDirectory), "AlbeNix.Email.Reporting.Process.exe");
                                                    // The temp file is the report name, passed through
                                                    // PathUtils.EnsureValidFilename, with the format as
                                                    // its extension; for example, format "pdf" gives a
                                                    // file ending in ".pdf". Here the product type is
                                                    // parsed again from settings instead of being taken
                                                    // from _localComputer.
                                                    string tempFileName = Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.TempDirectory), string.Format("{0}.{1}", PathUtils.EnsureValidFilename(sqlReport.Name), sqlReport.AutoGenerate.Format));
                                                    // Seven quoted positional arguments in fixed order:
                                                    // format, connection string, report name, report
                                                    // filename, last-generated time, current time and
                                                    // output path. Both times are 14-digit
                                                    // yyyyMMddHHmmss stamps.
                                                    string arguments = string.Format("{0} {1} {2} {3} {4} {5} {6}", QuoteArgument(sqlReport.AutoGenerate.Format), QuoteArgument(reporting.ConnectionString), QuoteArgument(sqlReport.Name), QuoteArgument(sqlReport.Filename), QuoteArgument(sqlReport.AutoGenerate.LastGenerated.ToString("yyyyMMddHHmmss")), QuoteArgument(DateTime.Now.ToString("yyyyMMddHHmmss")), QuoteArgument(tempFileName));
                                                    ProcessStartInfo psInfo = new ProcessStartInfo(processFilePath, arguments);
                                                    // Redirecting stdout requires UseShellExecute to be
                                                    // false so that BeginOutputReadLine can read it;
                                                    // CreateNoWindow keeps the child from opening a
                                                    // console.
                                                    psInfo.RedirectStandardOutput = true;
                                                    psInfo.UseShellExecute = false;
                                                    psInfo.CreateNoWindow = true;

                                                    Process process = Process.Start(psInfo);
                                                    // Stdout is collected asynchronously while waiting,
                                                    // so a child that fills the redirected pipe cannot
                                                    // deadlock. The text collected here is only
                                                    // used as the error detail when the exit code is
                                                    // non-zero.
                                                    StringBuilder output = new StringBuilder();
                                                    // The final event carries null Data when the stream
                                                    // closes and is ignored; the lock guards the builder
                                                    // because events are raised on another thread.
                                                    process.OutputDataReceived += delegate(object sender, DataReceivedEventArgs e) { if (e.Data != null) lock (output) output.AppendLine(e.Data); };
                                                    process.BeginOutputReadLine();

                                                    // The timeout covers the whole run of the child,
                                                    // whether or not it closes stdout.
                                                    if (!process.WaitForExit(3 * 60 * 1000)) //3 minutes
                                                        throw new Exception(string.Format("Timeout while waiting for '{0}' to complete.", processFilePath));
                                                    // Waiting again lets the asynchronous reads finish.
                                                    process.WaitForExit();
                                                    string error;
                                                    // Read under the same lock the handler uses, after
                                                    // the second WaitForExit has drained the reads.
                                                    lock (output) error = output.ToString();
                                                    if (process.ExitCode != 0)
                                                        throw new Exception(string.Format("Failed to generate report (Error:{0})", error));
                                                    // A zero exit code is not enough: the output file
                                                    // must also exist before it is mailed.
                                                    if (!File.Exists(tempFileName))
                                                        throw new Exception(string.Format("Failed to generate report (Report file '{0}' not found)", tempFileName));

                                                    // The sender is the installation's SYS_EMAIL_FROM
                                                    // system parameter, with an empty string passed as
                                                    // the default.
                                                    IEmailAddress fromAddress = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_FROM", ""));

                                                    IRecipientList toList = sqlReport.AutoGenerate.Recipients;
                                                    // The subject resource is formatted with the report
                                                    // name; both bodies are formatted with the current
                                                    // local time.
                                                    string reportSubject = ResourceUtils.GetString("PP4_REPORTS_AUTOGENERATE_EMAIL_SUBJECT", sqlReport.Name);
                                                    string plainTextBody = ResourceUtils.GetString("PP4_REPORTS_AUTOGENERATE_EMAIL_PLAINBODY", DateTime.Now.ToString());
                                                    string htmlBody = ResourceUtils.GetString("PP4_REPORTS_AUTOGENERATE_EMAIL_HTMLBODY", DateTime.Now.ToString());

                                                    // No CC or BCC is used; SendEmail sends the HTML
                                                    // body whenever it is non-empty.
                                                    SendEmail(fromAddress, toList, null, null, reportSubject, plainTextBody, htmlBody, tempFileName);
                                                    // Stored only after the message file is written, so
                                                    // a failure earlier leaves LastGenerated unchanged
                                                    // and the next run receives the same start stamp.
                                                    tableSqlReport.UpdateSqlReportLastGenerated(sqlReport, DateTime.Now);
                                                    _log.InfoFormat("Auto-generated report '{0}' has been sent to '{1}'.", sqlReport.Name, sqlReport.AutoGenerate.Recipients.Format(RecipientListTypeEnum.Semicolon));
                                                    // Reached only on success; when an earlier step
                                                    // throws, the temp file stays in the temp directory.
                                                    File.Delete(tempFileName);
                                                }
                                                }
                                                catch (Exception error)
                                                {
                                                    _log.Error(string.Format("Failed to auto-generate report '{0}'", sqlReport.Name), error);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Lets a stop request end the pass after the current installation.
                        if (_state != ReportMonitorStateEnum.Running)
                            break;

                    } // foreach (IInstallation installation ...


                }
                catch (Exception error)
                {
                    // An exception outside the per-report try, such as from the settings lookup or
                    // the IReporting cast, ends only the current pass.
                    _log.Error("Excpetion in Reporting monitor thread", error);
                }

                // The pause is slept in one-second steps so Stopped is noticed within about a
                // second.
                DateTime endTime = DateTime.Now.Add(Settings.Default.ReportingJobPauseInterval);
                while (DateTime.Now < endTime && _state == ReportMonitorStateEnum.Running)
                    System.Threading.Thread.Sleep(1000);

            } while (_state == ReportMonitorStateEnum.Running);
            _log.Info("Reporting monitor thread stopped");
        }
        /// <summary>
        /// Quotes a value so the child's command-line parser returns it as one argument.
        /// Backslashes before a quote are doubled and the quote is escaped, and trailing
        /// backslashes are doubled so they cannot escape the closing quote. Examples: a"b becomes
        /// "a\"b", C:\dir\ becomes "C:\dir\\", and null becomes "".
        /// </summary>
        private static string QuoteArgument(object value)
        {
            string text = Convert.ToString(value) ?? "";
            text = Regex.Replace(text, @"(\\*)""", @"$1$1\""");
            text = Regex.Replace(text, @"(\\+)$", @"$1$1");
            return "\"" + text + "\"";
        }
        /// <summary>
        /// Builds a notification message for the product's mail server version. It is not sent over
        /// a connection here; it is saved as a .eml file in the traffic directory under the
        /// "__PP2__" prefix and a new GUID, so the names do not clash.
        /// </summary>
        private void SendEmail(IEmailAddress from, IRecipientList to, IRecipientList cc, IRecipientList bcc, string subject, string plainBody, string htmlBody, string fileName)
        {
            INotificationEmailMessage message = EmailMessageParserLoader.CreateNotificationEmailInstance(_localComputer.ProductType, ProductInformation.GetMailServerVersion(_localComputer.ProductType));
            message.From = from;
            message.To = to;
            message.Cc = cc;
            message.Bcc = bcc;
            message.Subject = subject;
            // HTML wins whenever it is non-empty; the plain body is used only otherwise, and the
            // two are never combined in one message.
            if (!string.IsNullOrEmpty(htmlBody))
            {
                message.IsBodyHtml = true;
                message.Body = htmlBody;
            }
            else
            {
                message.IsBodyHtml = false;
                message.Body = plainBody;
            }

            // Attaches the file by path, so the file has to exist until SaveToFile has run.
            message.AddAttachment(fileName);

            message.SaveToFile(Path.Combine(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.TrafficDirectory), string.Format("__PP2__{0}.eml", Guid.NewGuid())));
        }
    }
}
