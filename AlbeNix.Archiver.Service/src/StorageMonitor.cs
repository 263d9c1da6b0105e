/*
 * Watches the sizes of the data store and the metadata store against megabyte limits and raises
 * alert emails through error reporting. The constructor builds an idle timer, Startup arms it to
 * fire every hour, and Shutdown disarms it, with Status updated around each step. Each tick runs
 * TimerClick, which does real work only when the day has changed since the last check. It compares
 * each store's current size with 90%, 100% and 110% of its limit and calls the matching
 * notification method. Each of those methods keeps its own last-sent time, so each store gets at
 * most one email per calendar day, and nothing is checked until Startup has been called.
 */
using System;
using System.Data;
using System.Threading;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver
{
    /// <summary>
    /// PPA's storage monitor
    /// </summary>
    public class StorageMonitor : IDisposable
    {
        #region Constants
        /// <summary>
        /// Alert thresholds as fractions of the configured limit; for a 1000 MB limit the levels
        /// are 900 MB, 1000 MB and 1100 MB.
        /// </summary>
        private const double LIMIT90 = 0.9;
        private const double LIMIT100 = 1.0;
        private const double LIMIT110 = 1.1;
        #endregion
        #region Fields

        #region Private Fields
        /// <summary>
        /// All sizes and limits are read through this one instance, on every check and again inside
        /// the notification methods, so the figures quoted in an email are fetched afresh and can
        /// differ from the ones that triggered it.
        /// </summary>
        private readonly DataAccess Data = new DataAccess();
        private System.Threading.Timer _workTimer;
        /// <summary>
        /// Only Startup and Shutdown change this through the property, and TimerClick never reads
        /// it, so it reports state but does not gate the checks.
        /// </summary>
        private MonitorStatus _status = MonitorStatus.Stopped;
        /// <summary>
        /// MinValue makes the first tick run a check, since its day of year differs from today's on
        /// almost every day.
        /// </summary>
        private DateTime _lastSizeCheck;
        private DateTime _lastSizeNotificationSent;
        /// <summary>
        /// These per-store times are compared by calendar date, so the MinValue start lets the
        /// first alert of each store go out on any day.
        /// </summary>
        private DateTime _LastDataSizeNotificationSent = DateTime.MinValue;
        private DateTime _LastMetaDataSizeNotificationSent = DateTime.MinValue;
        #endregion

        #endregion
        #region Properties

        #region Public Properties

        /// <summary>
        /// Status of the monitor
        /// </summary>
        public MonitorStatus Status
        {
            get 
            {
                return _status;
            }
            set 
            {
                _status = value; 
            }
        }

        #endregion

        #endregion
        #region Constructor/Ctor Support Methods

        /// <summary>
        /// Constructor
        /// </summary>
        public StorageMonitor()
        {
            try
            {
                _lastSizeNotificationSent = DateTime.MinValue;
                _lastSizeCheck = DateTime.MinValue;
                // The timer is created with no due time, so nothing fires until Startup calls
                // Change.
                _workTimer = new System.Threading.Timer(new System.Threading.TimerCallback(this.TimerClick));
            }
            catch (Exception e)
            {
                // The error is recorded first and then rethrown, so the code constructing the
                // monitor also sees that construction failed.
                ErrorReporting.Report(ErrorCodeEnum.MDE_SM_StubInitializingFailed, e);
                throw e;
            }
        }

        #endregion
        #region IDisposable Support

        /// <summary>
        /// Releases the timer
        /// </summary>
        void System.IDisposable.Dispose()
        {
            // This is an explicit interface implementation, so it is reached only through an
            // IDisposable reference or a using block, and it releases the timer whatever the
            // current Status is.
            _workTimer.Dispose();
        }

        #endregion
        #region Methods

        /// <summary>
        /// startup the monitor
        /// </summary>
        public void Startup()
        {
            try
            {
                // start timer
                _workTimer.Change(new TimeSpan(1, 0, 0), new TimeSpan(1, 0, 0));
                // The first tick comes one hour after Startup and then every hour. Because a check
                // runs only when the day has changed, in practice it lands on the first tick of
                // each new day. Status becomes Started only if Change did not throw.
                Status = MonitorStatus.Started;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(ErrorCodeEnum.MDE_SM_StubInitializingFailed, e);
                throw e;
            }
        }

        /// <summary>
        /// shutdown the monitor
        /// </summary>
        public void Shutdown()
        {
            try
            {
                // Stopping is visible only between these two assignments, and Change does not wait
                // for a tick already running on a pool thread to finish.
                Status = MonitorStatus.Stopping;

                // stop timer
                _workTimer.Change(-1, -1);

                // The timer is disabled but not disposed, so a later Startup can arm it again.
                Status = MonitorStatus.Stopped;
            }
            catch (Exception e)
            {
                ErrorReporting.Report(ErrorCodeEnum.MDE_SM_StubShutdownFailed, e);
                throw e;
            }
        }

        #endregion
        #region Events

        #region Private Events

        /// <summary>
        /// Timer Event - it performs the check at most once a day
        /// </summary>
        /// <param name="oState"></param>
        private void TimerClick(Object oState)
        {
            // Both variables are reused, first for the data store and then for the metadata store.
            FileSize actSize, storageSizeLimit;

            // Monitoring only on next day 
            try
            {
            // For example, after a check at 10:00 on day 120, a tick at 23:00 on day 120 is
            // skipped, and the first tick after midnight on day 121 runs the check.
            if (this._lastSizeCheck.DayOfYear != DateTime.Now.DayOfYear)
            {
                // Data
                actSize = this.Data.DataStorageSize;
                // The limit is held in megabytes and turned into bytes by FileSize. A limit of
                // zero gives zero bytes, which fails the test below, so a zero limit turns the
                // data check off.
                storageSizeLimit = new FileSize(this.Data.DataStorageSizeLimit, FileSizeEnum.MB);
                 // Check DataStorage size
                if (storageSizeLimit.GetBytes() > 0)
                {
                    Log.Write("Checking data size...");
                    try
                    {
                        // The checks run from highest to lowest so only the most severe alert
                        // level is sent.
                        if (actSize.GetBytes() > LIMIT110 * storageSizeLimit.GetBytes())
                        {
                            // With a 1000 MB limit, 1150 MB sends OverSize10, 1050 MB sends
                            // OverSize and 950 MB sends Size90. Exactly 900 MB sends nothing,
                            // because every comparison is strict.
                            this.CreateDataSizeNotification(DataSizeNotificationEnum.OverSize10);
                        }
                        else if (actSize.GetBytes() > LIMIT100 * storageSizeLimit.GetBytes())
                        {
                            this.CreateDataSizeNotification(DataSizeNotificationEnum.OverSize);
                        }
                        else if (actSize.GetBytes() > LIMIT90 * storageSizeLimit.GetBytes())
                        {
                            this.CreateDataSizeNotification(DataSizeNotificationEnum.Size90);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The error is contained here so that the metadata check below still runs
                        // on this tick.
                        ErrorReporting.Report(ex, "Error Monitoring DataVault size.");
                    }
                }
                // Check MetaData Size
                actSize = this.Data.MetadataStorageSize;
                // The same rules as the data check apply, but this limit comes from its own
                // setting, so one store can be monitored while the other is switched off.
                storageSizeLimit = new FileSize(this.Data.MetaDataStorageSizeLimit, FileSizeEnum.MB);
                // Check MetaData size
                if (storageSizeLimit.GetBytes() > 0)
                {
                    Log.Write("Checking metadata size...");
                    try
                    {
                        // This uses the same strict highest-first ladder as the data store, so
                        // only one metadata alert level is raised per check.
                        if (actSize.GetBytes() > LIMIT110 * storageSizeLimit.GetBytes())
                        {
                            this.CreateMetaDataSizeNotification(MetaDataSizeNotificationEnum.OverSize10);
                        }
                        else if (actSize.GetBytes() > LIMIT100 * storageSizeLimit.GetBytes())
                        {
                            this.CreateMetaDataSizeNotification(MetaDataSizeNotificationEnum.OverSize);
                        }
                        else if (actSize.GetBytes() > LIMIT90 * storageSizeLimit.GetBytes())
                        {
                            this.CreateMetaDataSizeNotification(MetaDataSizeNotificationEnum.Size90);
                        }
                    }
                    catch (Exception ex)
                    {
                        // This catch keeps a metadata failure from skipping the update of
                        // _lastSizeCheck below.
                        ErrorReporting.Report(ex, "Error Monitoring Metadata db size.");
                    }
                }
                // Set even when a check threw, so a failing check is not retried until the next
                // day.
                this._lastSizeCheck = DateTime.Now;
            }
            }
            catch (Exception ex)
            {
                // Failures outside the inner catches, such as reading a size or a limit, land here
                // before _lastSizeCheck is set, so the whole check is tried again on the next
                // hourly tick.
                ErrorReporting.Report(ex, "Error Monitoring storage size.");
            }

        }
        #region Email Notification

        /// <summary>
        /// Create new storage size alert notification
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void CreateDataSizeNotification(DataSizeNotificationEnum type)
        {
            // The Synchronized option locks this instance for the whole method, and the metadata
            // method takes the same lock. Overlapping timer callbacks therefore cannot both pass
            // the date test and send the same alert twice.
            NotificationEmail NotificationEmail;
            FileSize storageSizeLimit;

            // At most one data size email per calendar day, whatever level is reached; a higher
            // level later that day is not sent.
            if (this._LastDataSizeNotificationSent.Date != DateTime.Now.Date)
            {

                Log.Write("Preparing Data Size Notification email...");
                // The limit is read again here only to quote it in the message text.
                storageSizeLimit = new FileSize(this.Data.DataStorageSizeLimit, FileSizeEnum.MB);
                // Starting from null means a value with no case in the switch sends nothing and
                // leaves the last-sent time unchanged, so a later alert that day can still go out.
                NotificationEmail = null;
                switch (type)
                {
                    case DataSizeNotificationEnum.Size90: // Over 90%
                        NotificationEmail = new NotificationEmail();
                        NotificationEmail.SUBJECT = ResourceUtils.GetString("PPA_DATA_SIZE_LIMIT_90_SUBJECT", Config.DataVaultName, storageSizeLimit);
                        NotificationEmail.BODY = ResourceUtils.GetString("PPA_DATA_SIZE_LIMIT_90_BODY", Config.DataVaultName, storageSizeLimit);
                        break;
                    case DataSizeNotificationEnum.OverSize: // Over 100%
                        NotificationEmail = new NotificationEmail();
                        // The over-100% message quotes the current size rather than the limit,
                        // unlike the other two levels.
                        NotificationEmail.SUBJECT = ResourceUtils.GetString("PPA_DATA_SIZE_LIMIT_100_SUBJECT", Config.DataVaultName, this.Data.DataStorageSize);
                        NotificationEmail.BODY = ResourceUtils.GetString("PPA_DATA_SIZE_LIMIT_100_BODY", Config.DataVaultName, this.Data.DataStorageSize);
                        break;
                    case DataSizeNotificationEnum.OverSize10: // Over 110%
                        NotificationEmail = new NotificationEmail();
                        NotificationEmail.SUBJECT = ResourceUtils.GetString("PPA_DATA_SIZE_LIMIT_110_SUBJECT", Config.DataVaultName, storageSizeLimit);
                        NotificationEmail.BODY = ResourceUtils.GetString("PPA_DATA_SIZE_LIMIT_110_BODY", Config.DataVaultName, storageSizeLimit);
                        break;
                }
                if (NotificationEmail != null)
                {
                    Log.Write("Sending Data Size Notification email");
                    NotificationEmail.BODYTYPE = NotificationEmailBodyTypeEnum.HTML;
                    // The sender and recipient are read from the registry each time an alert is
                    // built, so a changed address is used on the next alert.
                    NotificationEmail.FROM = RegistryAccess.GetPPAString(QuariTo.AlbeNix.Archiver.Constants.regMonitoringMailNotificationFrom);
                    NotificationEmail.TO = RegistryAccess.GetPPAString(QuariTo.AlbeNix.Archiver.Constants.regMonitoringMailNotificationTo);
                    // The email is handed to error reporting as an XML document rather than sent
                    // directly here.
                    ErrorReporting.Report(XMLExImp.ToDocument(typeof(NotificationEmail), NotificationEmail));
                    // This is recorded only after Report returns, so an exception thrown while
                    // building or reporting the email leaves today unmarked for this store.
                    this._LastDataSizeNotificationSent = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Create new storage size alert notification
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void CreateMetaDataSizeNotification(MetaDataSizeNotificationEnum type)
        {
            NotificationEmail NotificationEmail;
            FileSize storageSizeLimit;

            // This is tracked apart from the data store, so on the same day one data alert and one
            // metadata alert can both be sent.
            if (this._LastMetaDataSizeNotificationSent.Date != DateTime.Now.Date)
            {
                Log.Write("Preparing MetaData Size Notification email...");
                storageSizeLimit = new FileSize(this.Data.MetaDataStorageSizeLimit, FileSizeEnum.MB);
                NotificationEmail = null;
                switch (type)
                {
                    case MetaDataSizeNotificationEnum.Size90: // Over 90%
                        NotificationEmail = new NotificationEmail();
                        // Metadata messages carry no vault name, only the size.
                        NotificationEmail.SUBJECT = ResourceUtils.GetString("PPA_META_DATA_SIZE_LIMIT_90_SUBJECT", storageSizeLimit);
                        NotificationEmail.BODY = ResourceUtils.GetString("PPA_META_DATA_SIZE_LIMIT_90_BODY", storageSizeLimit);
                        break;
                    case MetaDataSizeNotificationEnum.OverSize: // Over 100%
                        NotificationEmail = new NotificationEmail();
                        // As with the data store, the over-100% level quotes the current metadata
                        // size rather than the limit.
                        NotificationEmail.SUBJECT = ResourceUtils.GetString("PPA_META_DATA_SIZE_LIMIT_100_SUBJECT", this.Data.MetadataStorageSize);
                        NotificationEmail.BODY = ResourceUtils.GetString("PPA_META_DATA_SIZE_LIMIT_100_BODY", this.Data.MetadataStorageSize);
                        break;
                    case MetaDataSizeNotificationEnum.OverSize10: // Over 110%
                        NotificationEmail = new NotificationEmail();
                        NotificationEmail.SUBJECT = ResourceUtils.GetString("PPA_META_DATA_SIZE_LIMIT_110_SUBJECT", storageSizeLimit);
                        NotificationEmail.BODY = ResourceUtils.GetString("PPA_META_DATA_SIZE_LIMIT_110_BODY", storageSizeLimit);
                        break;
                }
                if (NotificationEmail != null)
                {
                    Log.Write("Sending MetaData Size Notification email");
                    NotificationEmail.BODYTYPE = NotificationEmailBodyTypeEnum.HTML;
                    NotificationEmail.FROM = RegistryAccess.GetPPAString(QuariTo.AlbeNix.Archiver.Constants.regMonitoringMailNotificationFrom);
                    NotificationEmail.TO = RegistryAccess.GetPPAString(QuariTo.AlbeNix.Archiver.Constants.regMonitoringMailNotificationTo);
                    // The email is serialised and passed to error reporting in the same way as for
                    // the data store, with the same registry-based sender and recipient.
                    ErrorReporting.Report(XMLExImp.ToDocument(typeof(NotificationEmail), NotificationEmail));
                    // This marks only the metadata store, leaving the data store's daily allowance
                    // untouched.
                    this._LastMetaDataSizeNotificationSent = DateTime.Now;
                }
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
