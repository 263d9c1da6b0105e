/*
 * Polls an update feed once an hour on a low-priority background thread. For each notification
 * that applies to an installation on the local computer, it either emails the notification to that
 * installation's configured recipients or writes the attached files to the updates folder and runs
 * them. The constructor builds the local computer from settings and calls Init, which loads the
 * installations once and starts the thread; Shutdown changes the shared state field that the loop
 * polls. Each handled pairing of installation and notification is kept as a 32-bit hash in a queue
 * that is loaded lazily from a file and rewritten after every handled notification, so that
 * pairing is skipped on later passes and after a restart.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Linq;
using System.Text;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Updates;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.AlbeNix.Signatures.Data.Common;
using QuariTo.AlbeNix.Signatures.Engine.Common;
using QuariTo.AlbeNix.Signatures.Events;
using QuariTo.AlbeNix.Signatures.Resources;

namespace QuariTo.AlbeNix.Signatures.Updates
{
    /// <summary>
    /// Central update management.
    /// Provides update notifications for all installations of the local computer
    /// </summary>
    public class Updater : MarshalByRefObject, IRemoteObjectShutdown
    {
        /// <summary>
        /// Built from settings in the constructor; its product type picks the version range
        /// requested from the feed and the paths for the updates folder and the state file.
        /// </summary>
        private IComputer _localComputer;
        private Log _log;
        private IDataSessionManager _dsm;
        /// <summary>
        /// Set to Running by Init and to Stopped by Shutdown; the worker reads it once a second
        /// while waiting and again at the end of each pass.
        /// </summary>
        private ProcessorEngineStateEnum _state;
        private Thread _workerThread;
        /// <summary>
        /// Filled once in Init, so installations added later are not seen by this Updater.
        /// </summary>
        private List<IInstallation> _instances;
        /// <summary>
        /// Backing field for UIDList; it stays null until first read, and SaveUIDL writes nothing
        /// while it is null.
        /// </summary>
        private Queue<int> _UIDList;

        //-----------------------------------------------------------------------
        // C+D

        /// <summary>
        /// Creates a new Updater object
        /// </summary>
        /// <param name="log">Log to use</param>
        /// <param name="dsm">DSM to use</param>
        public Updater(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;

            _instances = null;

            // Enum.Parse throws if the configured product type name is not a member of
            // ProductTypeEnum, so construction fails before any thread starts. Port 0 is used
            // here; the remote event-list connection builds its own Computer with the configured
            // remote port.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), CommonSettings.Default.ProductTypeName), CommonSettings.Default.LocalComputerName, 0);

            // Init starts the worker thread, so updates are already being polled when the
            // constructor returns.
            Init();
        }

        //-----------------------------------------------------------------------
        // Lifetime

        /// <summary>
        /// Gets the lifetime service object to control the lifetime policy for this instance.
        /// </summary>
        /// <returns><B>null</B> in all cases</returns>
        public override object InitializeLifetimeService()
        {
            // A null lifetime service gives this remoted object an unlimited lease, so it is not
            // released after idle time.
            return null;
        }


        //-----------------------------------------------------------------------
        // Public methods

        /// <summary>
        /// Stops the worker thread
        /// </summary>
        public void Shutdown()
        {
            // A pass already in progress runs on until it next checks this flag, which happens
            // only during the hourly wait and at the end of a pass.
            _state = ProcessorEngineStateEnum.Stopped;
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during shutdown, killing it.");
                _workerThread.Abort();
            }
        }


        //-----------------------------------------------------------------------
        // Private methods

        /// <summary>
        /// Loads the installations of the local computer and starts the worker thread
        /// </summary>
        private void Init()
        {
            _instances = new List<IInstallation>();

            // The table is disposed as soon as its installations have been copied into the list.
            using (TableInstallation installations = new TableInstallation(_localComputer, _dsm))
                foreach (IInstallation inst in installations.Installations)
                    _instances.Add(inst);

            //-------------------------------------------------------------------
            // Worker thread

            _state = ProcessorEngineStateEnum.Running;

            // The state is set to Running before Start; otherwise the loop would make one pass and
            // exit.
            _workerThread = new Thread(new ThreadStart(UpdaterThread));
            _workerThread.Name = "UPDATER";
            // Lowest priority keeps downloads, mailing and file runs from competing with the
            // host's other threads.
            _workerThread.Priority = ThreadPriority.Lowest;
            _workerThread.Start();

            _log.Info("Updater inited");
        }


        /// <summary>
        /// Main loop of updater thread
        /// </summary>
        private void UpdaterThread()
        {
            // DownloadUri reads the registry on every access, so a changed update path takes
            // effect on the next pass.
            _log.InfoFormat("Updater thread started ({0})", DownloadUri);

            do
            {
                try
                {
                    Notifications notifications;

                    // Proxy settings are re-read on each pass; a malformed proxy URL makes new Uri
                    // throw, which the outer catch logs before waiting an hour to retry.
                    if(!String.IsNullOrEmpty(CommonSettings.Default.UpdateProxyUrl))
                    {
                        _log.InfoFormat("Using proxy '{0}'", CommonSettings.Default.UpdateProxyUrl);
                        Uri proxyUri = new Uri(CommonSettings.Default.UpdateProxyUrl);
                        ICredentials proxyCredentials = new Credentials(CredentialsTypeEnum.Basic, CommonSettings.Default.UpdateProxyUser, CommonSettings.Default.UpdateProxyPassword);
                        notifications = new Notifications(DownloadUri, proxyUri, proxyCredentials);
                    }
                    else
                    {
                        notifications = new Notifications(DownloadUri);
                    }

                    // Requests updates for this product from the current version up to the last version of the same major version

                    Version minVersion = ProductInformation.GetAlbeNixVersionDetailed(_localComputer.ProductType);
                    // For a current version of 5.2.1234 the range is 5.2.1234 to 5.99.99999, so
                    // notifications for major version 6 are never requested.
                    Version maxVersion = new Version(minVersion.Major, 99, 99999);

                    // Every notification is checked against every installation, so one
                    // notification can run once per installation.
                    foreach (Notification2 notification in notifications.GetNotifications(_localComputer.ProductType.ToString(), minVersion, maxVersion))
                    {
                        foreach (IInstallation _instance in _instances)
                        {
                            
                            // Check if this AlbeNix installation actually uses this product and if it's registered (has a license in the license table)

                            TableLicense licenseTable = new TableLicense(_instance, _dsm);

                            try
                            {
                                // A notification with no components applies everywhere. Otherwise
                                // it needs both a component type equal to the installation's
                                // product type and a component code equal to the application of at
                                // least one license. For example, a matching type with no matching
                                // license application skips the installation.
                                bool hasApplicationOrProduct = notification.Components.Count == 0;
                                bool containsProduct = notification.Components.Count == 0 || notification.ContainsComponentType(licenseTable.ProductType.ToString());

                                // A license that is not an ISimpleLicense throws here; with only a
                                // finally around this block, that exception ends the whole pass in
                                // the outer catch.
                                foreach (ILicense license in licenseTable.Licenses)
                                    if (notification.ContainsComponentCode(((ISimpleLicense)license).Application.ToString()))
                                        hasApplicationOrProduct = true;

                                if (!hasApplicationOrProduct || !containsProduct)
                                    continue;

                                // Run this notification

                                int uid = StringUtils.GetHashCode32(String.Format("{0}_{1}", _instance.Id, notification.Id));
                                // The first access to UIDList loads the queue from
                                // PPS_Updater.dat.
                                if (UIDList.Contains(uid))
                                    continue;

                                _log.InfoFormat("Running update {0}...", notification.Id);

                                try
                                {
                                    switch (notification.Type)
                                    {
                                        case NotificationTypeEnum.Email:
                                            try
                                            {
                                                // Unset system parameters fall back to the defaults
                                                // given here, such as port 25 on the local host.
                                                string smtpServer = SystemParameters.GetSystemParameter(_dsm, _instance, "SYS_EMAIL_SERVER", "127.0.0.1");
                                                int smtpPort = SystemParameters.GetSystemParameter(_dsm, _instance, "SYS_EMAIL_PORT", 25);
                                                IEmailAddress from = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, _instance, "SYS_EMAIL_FROM", "<>"));
                                                IRecipientList to = new RecipientList(SystemParameters.GetSystemParameter(_dsm, _instance, "SYS_EMAIL_TO", ""));

                                                IRecipientList cc = new RecipientList(SystemParameters.GetSystemParameter(_dsm, _instance, "SYS_EMAIL_CC", ""));
                                                IRecipientList bcc = new RecipientList(SystemParameters.GetSystemParameter(_dsm, _instance, "SYS_EMAIL_BCC", ""));

                                                // This throw is caught by the email catch below, so
                                                // the notification still reaches the enqueue after
                                                // the switch and is recorded as handled.
                                                if (to.Count == 0 && cc.Count == 0 && bcc.Count == 0)
                                                    throw new Exception("Failed to send update notification (No recipients specified)");

                                                // Only the body matching Format is passed as
                                                // non-empty; for any other format both bodies are
                                                // empty and a plain, empty mail is sent.
                                                SendEmail(smtpServer, smtpPort, from, to, cc, bcc, notification.Subject,
                                                    notification.Format == NotificationFormatEnum.Plain ? notification.Body : "",
                                                    notification.Format == NotificationFormatEnum.Html ? notification.Body : "");
                                                
                                                _log.InfoFormat("Update notification {0} sent", notification.Id);

                                                // The event is added on the installation's own
                                                // computer through a remote connection. A failure
                                                // here is logged by the same catch, after the mail
                                                // has already gone out.
                                                IEventListEx eventList = (IEventListEx)RemoteUtils.Connect(new Computer(_instance.Computer.ProductType, _instance.Computer.Name, CommonSettings.Default.RemotePort), typeof(EventListEx), CommonSettings.Default.UseNetSecurity);
                                                eventList.Add(_instance.Id, DateTime.Now, AlbeNixComponentEnum.PolicyLimit, EventTypeEnum.Information, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_UPDATER_NOTIFICATIONSENT"), null, Guid.NewGuid());
                                            }
                                            catch (Exception exc)
                                            {
                                                _log.Error("Excpetion while sending update notification", exc);
                                            }
                                            break;
                                        // Each application is written out, run and awaited in
                                        // turn; a failure in one is logged and the next one still
                                        // runs.
                                        case NotificationTypeEnum.Files:
                                            foreach (Application app in notification.Applications)
                                            {
                                                _log.InfoFormat("Running application '{0}'...", app.Name);
                                                
                                                try
                                                {
                                                    // Path.GetFileName drops any directory part of the
                                                    // notification-and-name string, so the file always
                                                    // lands directly in the updates folder.
                                                    string file = Path.Combine(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.UpdatesPath), Path.GetFileName(String.Format("{0}_{1}", notification.Id.ToString(), app.Name)));

                                                    // A leftover file from an earlier interrupted run is
                                                    // removed before writing.
                                                    if (File.Exists(file))
                                                        File.Delete(file);

                                                    File.WriteAllBytes(file, app.Data);

                                                    Process p = Process.Start(file);
                                                    if(!p.HasExited)
                                                    {
                                                        // Sixty minutes is 3,600,000 milliseconds; a process
                                                        // still running then is killed and its file deleted.
                                                        if(!p.WaitForExit(Convert.ToInt32(new TimeSpan(0, 60, 0).TotalMilliseconds)))
                                                        {
                                                            p.Kill();
                                                            File.Delete(file);
                                                            // The per-application catch below logs this timeout,
                                                            // so the remaining applications still run.
                                                            throw new Exception(String.Format("Timeout (60 minutes) while running application '{0}'", file));
                                                        }
                                                    }
                                                    
                                                    File.Delete(file);

                                                    _log.InfoFormat("Application '{0}' completed", app.Name);
                                                }
                                                catch (Exception exc)
                                                {
                                                    _log.Error("Excpetion while running application", exc);
                                                }
                                            }
                                            // Notification types other than Email and Files do
                                            // nothing in the switch but are still recorded as
                                            // handled.
                                            break;
                                    }

                                    // This is reached even when sending or running failed, because
                                    // those steps have their own catches; only an exception
                                    // outside them leaves the pair unrecorded, so it is retried on
                                    // the next pass.
                                    UIDList.Enqueue(uid);
                                    // The whole file is rewritten after each handled notification,
                                    // so a crash loses at most the record of the notification in
                                    // progress.
                                    SaveUIDL();
                                }
                                catch (Exception exc)
                                {
                                    _log.Error(String.Format("Excpetion while running update {0}", notification.Id), exc);
                                }
                            }
                            finally
                            {
                                if (licenseTable != null)
                                    licenseTable.Dispose();
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    _log.Error("Excpetion in updater thread", exc);
                }

                // The hour is counted from the end of a pass, and the flag is checked every
                // second, so Shutdown is seen within about a second during the wait.
                DateTime nextRun = DateTime.Now.Add(new TimeSpan(1, 0, 0));
                while (DateTime.Now < nextRun && _state == ProcessorEngineStateEnum.Running)
                    Thread.Sleep(1000);
            }
            while (_state == ProcessorEngineStateEnum.Running);

            _log.Info("Updater thread stopped");
        }

        private Uri DownloadUri
        {
            // The registry value is read and parsed on every access, with a built-in default used
            // when it is missing.
            get { return new Uri(RegistryAccess.GetLMValue(ProductTypeEnum.PP5, "PPUpdatePath", "https://files.example/ppupdate/AlbeNix.Signatures.Updates.xml")); }
        }


        /// <summary>
        /// Loaded on first access from the file SaveUIDL writes, then kept in memory for the life
        /// of the object.
        /// </summary>
        private Queue<int> UIDList
        {
            get
            {
                if (_UIDList == null)
                {
                    _UIDList = new Queue<int>();

                    string file = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.VarPath), "PPS_Updater.dat");
                    if (File.Exists(file))
                    {
                        _log.InfoFormat("Loading PPS_Updater.dat");
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            byte[] buffer = new byte[4];
                            // Each record is a 4-byte integer in BitConverter's machine byte
                            // order, the same layout SaveUIDL writes; duplicates in the file are
                            // dropped.
                            while (fs.Read(buffer, 0, 4) > 0)
                            {
                                int uid = BitConverter.ToInt32(buffer, 0);
                                if (!_UIDList.Contains(uid))
                                    _UIDList.Enqueue(uid);
                            }
                        }
                    }
                }
                return _UIDList;
            }
        }

        /// <summary>
        /// Saves completed jobs in PPS_Updater.dat
        /// </summary>
        private void SaveUIDL()
        {
            try
            {
                // Nothing is written while the queue has never been loaded.
                if (_UIDList != null)
                {
                    _log.InfoFormat("Saving PPS_Updater.dat");
                    string file = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.VarPath), "PPS_Updater.dat");
                    // FileMode.Create truncates the file, so it holds exactly the queued values. A
                    // write failure is only logged, and the in-memory queue still prevents repeats
                    // until the process ends.
                    using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Read))
                        foreach (int uid in _UIDList)
                            fs.Write(BitConverter.GetBytes(uid), 0, 4);
                }
            }
            catch (Exception exc)
            {
                _log.Error("Failed to write PPS_Updater.dat", exc);
            }
        }

        /// <summary>
        /// Builds a single message from the recipient lists and sends it synchronously through the
        /// given SMTP server, so a send error reaches the caller's email catch.
        /// </summary>
        private void SendEmail(string smtpServer, int smtpPort, IEmailAddress from, IRecipientList to, IRecipientList cc, IRecipientList bcc, string subject, string plainBody, string htmlBody)
        {
            MailMessage mailMessage = new MailMessage();
            mailMessage.From = from.ToMailAddress();

            // The recipient lists are cast to IEnumerable<IEmailAddress>; each entry is converted
            // with ToMailAddress.
            foreach(IEmailAddress item in (IEnumerable<IEmailAddress>)to)
                mailMessage.To.Add(item.ToMailAddress());

            foreach(IEmailAddress item in (IEnumerable<IEmailAddress>)cc)
                mailMessage.CC.Add(item.ToMailAddress());

            foreach(IEmailAddress item in (IEnumerable<IEmailAddress>)bcc)
                mailMessage.Bcc.Add(item.ToMailAddress());


            mailMessage.Subject = subject;
                            
            // The HTML body is used whenever it is non-empty; otherwise the plain body is sent,
            // even when that is empty too.
            if(!String.IsNullOrEmpty(htmlBody))
            {
                mailMessage.IsBodyHtml = true;
                mailMessage.Body = htmlBody;
            }
            else
            {
                mailMessage.IsBodyHtml = false;
                mailMessage.Body = plainBody;
            }

            // No credentials are set on the client, so the server must accept the mail without
            // authentication.
            SmtpClient client = new SmtpClient(smtpServer, smtpPort);
            client.Send(mailMessage);
        }
    }
}
