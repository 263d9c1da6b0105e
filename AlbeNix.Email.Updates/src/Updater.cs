/*
 * Runs a low-priority background thread that, about once an hour, fetches update notifications for
 * the local product type and applies each one to every installation found on this computer at
 * startup whose licenses match the notification's components. Email notifications are saved as
 * .eml files in the product's mailbox folder, and an event is recorded on the installation's
 * computer. Application notifications are written to the spool folder, started, and given up to 60
 * minutes to finish. Each handled installation/notification pair is kept as a 32-bit hash in a
 * queue saved to PPE_Updater.dat, so it is not applied again after a restart. The constructor
 * loads the installations and starts the thread, and Shutdown stops it through the shared state
 * field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.Registry;
using QuariTo.Updates;

namespace QuariTo.AlbeNix.Email.Updates
{
    public class Updater : MarshalByRefObject, IRemoteObjectShutdown
    {
        
        #region Member variables
        
        /// <summary>
        /// Built from settings with port 0; used to look up installations, the product type and the
        /// local folder paths.
        /// </summary>
        private readonly IComputer _localComputer;
        private readonly Log _log;
        private readonly IDataSessionManager _dsm;
        
        #endregion

        #region Private member variables

        /// <summary>
        /// Shared by Shutdown and the worker thread; the worker keeps looping and sleeping only
        /// while this is Started.
        /// </summary>
        private UpdaterStateEnum _state;
        
        private Thread _workerThread;
        
        /// <summary>
        /// Snapshot taken once in Init, so installations added later are not seen by this instance.
        /// </summary>
        private List<IInstallation> _instances;

        /// <summary>
        /// Loaded lazily by the UIDList property and null until first read; holds hashes of
        /// installation id plus notification id already handled.
        /// </summary>
        private Queue<int> _UIDList;

        #endregion

        #region Constructor

        public Updater(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            _instances = null;
            // Enum.Parse throws if the ProductTypeName setting is not a ProductTypeEnum name, so a
            // bad setting makes construction fail.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
            // Init starts the worker thread, so every field the thread reads must already be
            // assigned before this call.
            Init();
        }

        #endregion

        #region MarshalByRefObject thingies

        /// <summary>
		/// Never expire this object
		/// </summary>
		/// <returns>null</returns>
		public override object InitializeLifetimeService()
		{
			return null;
		}

        #endregion

        #region IRemoteObjectShutdown implementation

        /// <summary>
        /// Stop the main worker thread
        /// </summary>
        public void Shutdown()
        {
            // The worker checks this after each pass and once a second while sleeping, so it
            // normally stops within about a second unless a pass is in progress.
            _state = UpdaterStateEnum.Stopping;
            // Wait a while for the worker thread to stop, then kill it
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                // Reached when a pass outlasts the 30-second join, for example while an update
                // application is being waited on for up to 60 minutes.
                _log.Warn("Timeout while waiting for thread to stop during shutdown, killing it.");
                _workerThread.Abort();
            }
        }

        #endregion
        #region Private methods

        private void Init()
        {
            // Create list of running instances
            _instances = new List<IInstallation>();
            // The installations are copied into the list so they stay usable after the table is
            // disposed.
            using (TableInstallation installations = new TableInstallation(_localComputer, _dsm))
            {
                foreach (IInstallation installation in installations.Installations)
                {
                    _instances.Add(installation);
                }
            }
            
            // Start worker thread
            _state = UpdaterStateEnum.Started;
            _workerThread = new Thread(UpdaterThread);
            _workerThread.Name = "UPDATER";
            _workerThread.Priority = ThreadPriority.Lowest;
            _workerThread.Start();
            _log.Info("Updater inited");
        }

        private void UpdaterThread()
        {
            // DownloadUri reads the registry on every access, so a changed value is picked up on
            // the next pass.
            _log.InfoFormat("Updater thread started ({0})", DownloadUri);
                
            do
            {
                // Any failure in a pass, such as a download or parsing error, is logged here and
                // the thread still sleeps and retries an hour later.
                try
                {
                    // Prepare Notifications instance
                    Notifications notifications = null;
                    // A proxy is used only when UpdateProxyUrl is set, with explicit credentials
                    // taken from settings.
                    if (!String.IsNullOrEmpty(Settings.Default.UpdateProxyUrl))
                    {
                        _log.InfoFormat("Using proxy '{0}'", Settings.Default.UpdateProxyUrl);
                        Uri proxyUrl = new Uri(Settings.Default.UpdateProxyUrl);
                        ICredentials proxyCredentials = new Credentials(CredentialsTypeEnum.Explicit, Settings.Default.UpdateProxyUser, Settings.Default.UpdateProxyPassword);
                        notifications = new Notifications(DownloadUri, proxyUrl, proxyCredentials);
                    }
                    else
                    {
                        notifications = new Notifications(DownloadUri);
                    }

                    // Get updated notifications
                    Version versionMin = ProductInformation.GetAlbeNixVersionDetailed(_localComputer.ProductType);
                    // Limits notifications to the installed major version: an installed 5.2.1
                    // gives the range 5.2.1 to 5.99.99999.
                    Version versionMax = new Version(versionMin.Major, 99, 99999);
                    foreach (Notification2 notification in notifications.GetNotifications(_localComputer.ProductType.ToString(), versionMin, versionMax))
                    {
                        // Loop installations
                        foreach (IInstallation installation in _instances)
                        {
                            // get local installation component licenses
                            using (TableLicense licenses = new TableLicense(installation, _dsm))
                            {
                                // check if any components should be applied at global level
                                bool found1 = (notification.Components.Count == 0);
                                // A notification with no components matches every installation.
                                // Otherwise found2 needs the installation's license product type
                                // among the component types, and found1 needs at least one
                                // licensed application code among the component codes. Both must
                                // hold, so components naming type X and code Y apply only to an
                                // installation of type X that holds a license for application Y.
                                bool found2 = (notification.Components.Count == 0) || notification.ContainsComponentType(licenses.ProductType.ToString());

                                // check if any components should be applied at component license level
                                foreach (ILicense license in licenses.Licenses)
                                {
                                    if (notification.ContainsComponentCode(license.Application.ToString()))
                                    {
                                        found1 = true;
                                    }
                                }
                                if (!found1 || !found2)
                                {
                                    continue;
                                }

                                // check uidl
                                int installationPlusNotificationIDHashCode = StringUtils.GetHashCode32(String.Format("{0}_{1}", installation.Id, notification.Id));

                                // The first access here loads the saved list from disk.
                                if (!UIDList.Contains(installationPlusNotificationIDHashCode))
                                {
                                    _log.InfoFormat("Running update {0}...", notification.Id);

                                    // A failure in one update is logged here, and the pair is not
                                    // enqueued, so it is tried again on the next pass.
                                    try
                                    {
                                        switch (notification.Type)
                                        {
                                            case NotificationTypeEnum.Email:
                                                // The sender falls back to "<>" and each recipient
                                                // list to empty when the system parameter is
                                                // missing.
                                                IEmailAddress from = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_FROM", "<>"));
                                                IRecipientList to = new RecipientList(SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_TO", ""));
                                                IRecipientList cc = new RecipientList(SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_CC", ""));
                                                IRecipientList bcc = new RecipientList(SystemParameters.GetSystemParameter(_dsm, installation, "SYS_EMAIL_BCC", ""));
                                                // The thrown exception is caught by the handler
                                                // below, so with no recipients the pair stays
                                                // unrecorded and is retried every hour.
                                                if (to.Count == 0 && cc.Count == 0 && bcc.Count == 0)
                                                {
                                                    throw new Exception("Failed to send update notification (No recipients specified)");
                                                }

                                                // Only the body matching Format is passed on and the
                                                // other is empty; any other format gives an empty
                                                // plain-text body.
                                                SendEmail(from, to, cc, bcc, notification.Subject, (notification.Format == NotificationFormatEnum.Text ? notification.Body : ""), (notification.Format == NotificationFormatEnum.Html ? notification.Body : ""));
                                                _log.InfoFormat("Update notification {0} sent", notification.Id);
                                                
                                                // The event is added through a remoting connection
                                                // to the installation's computer on RemotePort.
                                                IEventListEx eventListRemote = (IEventListEx)RemoteUtils.Connect(new Computer(installation.Computer.ProductType, installation.Computer.Name, Settings.Default.RemotePort), typeof(EventListEx), Settings.Default.UseNetSecurity);
                                                eventListRemote.Add(installation.Id, DateTime.Now, AlbeNixComponentEnum.Updater, EventTypeEnum.Update, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_UPDATER_NOTIFICATIONSENT"), null, Guid.NewGuid());
                                                break;
                                            case NotificationTypeEnum.Application:
                                                // Each application's failure is caught on its own,
                                                // so later applications still run and the
                                                // notification is still recorded afterwards.
                                                foreach (QuariTo.Updates.Application application in notification.Applications)
                                                {
                                                    _log.InfoFormat("Running application '{0}'...", application.Name);
                                                    try
                                                    {
                                                        // Path.GetFileName drops any directory part of
                                                        // "<notification id>_<application name>", so the
                                                        // file is written inside the spool folder.
                                                        string fileName = Path.Combine(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.Spool), Path.GetFileName(String.Format("{0}_{1}", notification.Id.ToString(), application.Name)));
                                                        if (File.Exists(fileName))
                                                        {
                                                            File.Delete(fileName);
                                                        }
                                                        File.WriteAllBytes(fileName, application.Data);
                                                        System.Diagnostics.Process process = System.Diagnostics.Process.Start(fileName);
                                                        if (!process.HasExited)
                                                        {
                                                            // 60 minutes is 3,600,000 milliseconds.
                                                            if (!process.WaitForExit(Convert.ToInt32(new TimeSpan(0, 60, 0).TotalMilliseconds)))
                                                            {
                                                                // On timeout the process is killed and the file
                                                                // removed; the exception is caught by the
                                                                // per-application handler and logged.
                                                                process.Kill();
                                                                File.Delete(fileName);
                                                                throw new Exception(String.Format("Timeout (60 minutes) while running application '{0}'", fileName));
                                                            }
                                                        }
                                                        File.Delete(fileName);
                                                        _log.InfoFormat("Application '{0}' completed", application.Name);
                                                    }
                                                    catch (Exception exception)
                                                    {
                                                        _log.Error("Excpetion while running application", exception);
                                                    }
                                                }
                                                break;
                                        }

                                        // Recorded after the switch whatever the notification
                                        // type, so a type with no case is marked as handled
                                        // without any action.
                                        UIDList.Enqueue(installationPlusNotificationIDHashCode);
                                        // The whole queue is written out after every new entry.
                                        SaveUIDL();
                                    }
                                    catch (Exception exception)
                                    {
                                        _log.Error(String.Format("Excpetion while running update {0}", notification.Id), exception);
                                    }
                                }
                            }
                        }
                    }

                    // Checked only after a full pass, so a Shutdown during a pass lets the pass
                    // finish first.
                    if (_state != UpdaterStateEnum.Started)
                    {
                        break;
                    }
                }
                catch (Exception exception)
                {
                    _log.Error("Excpetion in updater thread", exception);
                }

                // One hour, counted from the end of the pass.
                DateTime threadSleeUntilDateTime = DateTime.Now.Add(new TimeSpan(0, 1, 0, 0));
                // The one-second naps let Shutdown be noticed within about a second.
                while (DateTime.Now < threadSleeUntilDateTime && _state == UpdaterStateEnum.Started)
                {
                    Thread.Sleep(1000);
                }
            } while (_state == UpdaterStateEnum.Started);

            _log.Info("Updater thread stopped");
        }

        /// <summary>
        /// Read from the local machine registry value PPUpdatePath for the configured product type,
        /// with a fixed default when the value is missing.
        /// </summary>
        private Uri DownloadUri
        {
            get
            {
                return new Uri(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "PPUpdatePath", "https://updates.vendor.example/ppupdate/updates.xml"));
            }
        }

        /// <summary>
        /// The file is a flat run of 4-byte integers in BitConverter byte order; a missing file
        /// gives an empty queue, and repeated values are loaded once.
        /// </summary>
        private Queue<int> UIDList
        {
            get
            {
                // check for existing list
                if (_UIDList == null)
                {
                    _UIDList = new Queue<int>();

                    // load UID list
                    string fileName = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Root), "PPE_Updater.dat");

                    if (File.Exists(fileName))
                    {
                        _log.InfoFormat("Loading PPE_Updater.dat");
                        using (FileStream spoolFile = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                        {
                            Byte[] uidBytes = new Byte[4];
                            // Reads 4 bytes at a time until Read returns 0 at end of file.
                            while (spoolFile.Read(uidBytes, 0, 4) > 0)
                            {
                                Int32 uid = BitConverter.ToInt32(uidBytes, 0);
                                if (!_UIDList.Contains(uid))
                                {
                                    _UIDList.Enqueue(uid);
                                }
                            }
                        }
                    }
                }

                return _UIDList;
            }
        }

        /// <summary>
        /// FileMode.Create truncates the file and rewrites the full queue. Errors are only logged,
        /// so the entry still counts in memory for this run.
        /// </summary>
        private void SaveUIDL()
        {
            try
            {
                // Null only if the list was never loaded; in the worker loop it is always loaded
                // before a save.
                if (_UIDList != null)
                {
                    _log.InfoFormat("Saving PPE_Updater.dat");
                    string fileName = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Root), "PPE_Updater.dat");

                    using (FileStream spoolFile = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                    {
                        foreach (Int32 uid in _UIDList)
                        {
                            spoolFile.Write(BitConverter.GetBytes(uid), 0, 4);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                _log.Error("Failed to write PPE_Updater.dat", exception);
            }
        }

        /// <summary>
        /// The message is not sent here; it is built with the product's notification message type
        /// and saved as a .eml file in the Mailbox folder.
        /// </summary>
        private void SendEmail(IEmailAddress from, IRecipientList to, IRecipientList cc, IRecipientList bcc, string subject, string plainBody, string htmlBody)
        {
            INotificationEmailMessage message = EmailMessageParserLoader.CreateNotificationEmailInstance(_localComputer.ProductType, ProductInformation.GetMailServerVersion(_localComputer.ProductType));
            message.From = from;
            message.To = to;
            message.Cc = cc;
            message.Bcc = bcc;
            message.Subject = subject;

            // An HTML body takes precedence whenever it is non-empty; otherwise the plain body is
            // used as-is.
            if (!String.IsNullOrEmpty(htmlBody))
            {
                message.IsBodyHtml = true;
                message.Body = htmlBody;
            }
            else
            {
                message.IsBodyHtml = false;
                message.Body = plainBody;
            }
            
            // A new Guid in the name keeps each saved message from overwriting another.
            message.SaveToFile(Path.Combine(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.Mailbox), String.Format("__PP2__{0}.eml", Guid.NewGuid())));
        }
        
        #endregion
    }
}
