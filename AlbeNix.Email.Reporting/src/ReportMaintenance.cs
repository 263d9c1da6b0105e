/*
 * Runs a low-priority background thread that keeps the reporting database ready for each local
 * installation holding an anti-spam or mail-tools license: it fills in hourly rows ten days ahead
 * and purges old spam rows. The constructor builds the local computer from settings and calls
 * Init, which picks the licensed installations and starts the thread. Reload and Shutdown set the
 * state to Stopped, which the thread polls, and wait up to 30 seconds before aborting it. Reload
 * then calls Init again, so the installation list is rebuilt and a fresh worker is started.
 */
using System;
using System.Collections.Generic;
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

using System.Threading;

namespace QuariTo.AlbeNix.Email.Reporting
{
    public class ReportMaintenance : MarshalByRefObject, IReportMaintenance, IRemoteObjectShutdown
    {
        private IComputer _localComputer;
        private Log _log;
        private IDataSessionManager _dsm;
        /// <summary>
        /// Written by Reload and Shutdown on the caller's thread and read by the worker after each
        /// installation and once a second while pausing; Stopped makes the worker leave its outer
        /// loop.
        /// </summary>
        private ReportMaintenanceStateEnum _state;
        private Thread _workerThread;
        /// <summary>
        /// Replaced with a new list on every Init; the worker only enumerates it.
        /// </summary>
        private List<IInstallation> _instances;

        public ReportMaintenance(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            _instances = null;
            // The product type is parsed from its configured name; Enum.Parse throws when the name
            // matches no member, so construction fails before Init runs.
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
            Init();
        }
        public override object InitializeLifetimeService()
        {
            // never expire lifetime of remote object
            return null;
        }

        public void Shutdown()
        {
            _state = ReportMaintenanceStateEnum.Stopped;
            // The worker sees Stopped only after finishing an installation or during its
            // one-second pause steps, so a slow database pass can outlast this 30-second wait and
            // end in Abort.
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                _workerThread.Abort();
            }
        }
        /// <summary>
        /// Each call builds a new list from the installation table and starts a new worker, so the
        /// previous worker has to be stopped first, as Reload does.
        /// </summary>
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
                        // Installations with neither license are left out until the next Reload
                        // rebuilds the list.
                        if (tableLicense.HasAntiSpamLicense || tableLicense.HasMailToolsLicense)
                            _instances.Add(inst);
                    }
                }
            }
            if (_instances.Count == 0)
                _log.Info("No valid license found for reporting maintenance");
            else
                _log.InfoFormat("{0} instance(s) found for reporting maintenance", _instances.Count);

            // Running is set before Start so the worker's loop conditions see it from the first
            // check.
            _state = ReportMaintenanceStateEnum.Running;
            _workerThread = new Thread(MaintenanceThread);
            _workerThread.Name = "REPORTING_MAINTENANCE";
            _workerThread.Priority = ThreadPriority.Lowest;
            _workerThread.Start();

            _log.Info("Reporting maintenance Inited");
        }
        public void Reload()
        {
            _state = ReportMaintenanceStateEnum.Stopped;
            if (!_workerThread.Join(new TimeSpan(0, 0, 30)))
            {
                _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
                // A failing Abort is logged and ignored so that Init still runs and a new worker
                // starts.
                try
                {
                    _workerThread.Abort();
                }
                catch
                {
                    _log.Warn("Failed to kill thread, ignoring...");
                }
            }

            Init();
        }

        /// <summary>
        /// Each pass handles every installation whose PPE_REPORTING setting is enabled and has a
        /// connection string, then pauses for ReportingMaintenanceInterval before the next pass.
        /// </summary>
        private void MaintenanceThread()
        {
            _log.Info("Reporting maintenance thread started");

            do
            {
                try
                {
                    foreach (IInstallation installation in _instances)
                    {
                        using (TableSettings tableSettings = new TableSettings(installation, _dsm))
                        {
                            ISetting reportSetting = tableSettings.GetSettingByName("PPE_REPORTING");
                            if (reportSetting != null)
                            {
                                IReporting reporting = (IReporting)reportSetting.Data;
                                if (reporting != null && reporting.Enable && !string.IsNullOrEmpty(reporting.ConnectionString))
                                {
                                    string errorMessage = "";
                                    // The helpers report errors through a false result and a
                                    // message rather than by throwing, so a database failure is
                                    // logged and the table cleanup and later installations still
                                    // run.
                                    if (!ReportUtils.EnsureReportLog10DaysLength(_log, ReportingDebugMaintenanceSafe, reporting.ConnectionString, out errorMessage))
                                        _log.ErrorFormat("Failed to extend report tables. Error:{0}", errorMessage);
                                    else
                                        _log.Info("Reporting tables extended successfully.");


                                    // The cutoff day is derived inside CleanSpamTables from the
                                    // current time minus ReportingKeepDataDays.
                                    if (!ReportUtils.CleanSpamTables(_log, ReportingDebugMaintenanceSafe, reporting.ConnectionString, Settings.Default.ReportingKeepDataDays, out errorMessage))
                                        _log.ErrorFormat("Failed to clean spam reporting tables. Error:{0}", errorMessage);
                                    else
                                        _log.Info("Spam reporting tables cleaned successfully.");
                                }
                            }
                        }

                        // Lets a stop request end the pass after the current installation instead
                        // of after all of them.
                        if (_state != ReportMaintenanceStateEnum.Running)
                            break;

                    } // foreach (IInstallation installation ...

                }
                catch (Exception error)
                {
                    // An exception from the settings lookup or the IReporting cast ends only the
                    // current pass; the pause and the next pass still follow.
                    _log.Error("Excpetion in Reporting maintenance thread", error);
                }

                // The pause is slept in one-second steps so a stop request is noticed within about
                // a second rather than after the whole interval.
                DateTime endTime = DateTime.Now.Add(Settings.Default.ReportingMaintenanceInterval);
                while (DateTime.Now < endTime && _state == ReportMaintenanceStateEnum.Running)
                    System.Threading.Thread.Sleep(1000);

            } while (_state == ReportMaintenanceStateEnum.Running);
            _log.Info("Reporting maintenance thread stopped");
        }
        /// <summary>
        /// Any failure while reading ReportingDebugMaintenance turns debug SQL logging off instead
        /// of throwing inside the worker.
        /// </summary>
        private bool ReportingDebugMaintenanceSafe
        {
            get
            {
                try
                {
                    return Settings.Default.ReportingDebugMaintenance;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
