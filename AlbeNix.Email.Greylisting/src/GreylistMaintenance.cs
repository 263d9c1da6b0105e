using System;
using System.Collections.Generic;

using System.Threading;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.GreyListing
{
  /// <summary>
  /// Periodically removes expired triplets on the licensed installations.
  /// </summary>
  public class GreylistMaintenance : MarshalByRefObject, IGreylistMaintenance, IRemoteObjectShutdown
  {
    /// <summary>
    ///  Computer of this AlbeNix installation. 
    ///  Requests of this AlbeNix installation are processed on 
    ///  database data stored at computer '_localComputer'.
    /// </summary>
    private IComputer _localComputer = null;
    /// <summary>
    /// Specifies the log to use.
    /// </summary>
    private Log _log;
    private IDataSessionManager _dsm;

    private GreylistMaintenanceStateEnum _state;
    /// <summary>
    /// Contains all installations which have a license for Antispam
    /// </summary>
    private List<IInstallation> _instances;

    private Thread _cleanupThread;
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="log">Log to use.</param>
    /// <param name="dsm">Data Session Manager, use for creating the data session as needed.</param>
    public GreylistMaintenance(Log log, IDataSessionManager dsm)
    {
      _log = log;
      _dsm = dsm;
      _instances = null;

      // Enum.Parse throws if the configured product type name is not a member, so construction
      // fails on bad settings.
      _localComputer = new QuariTo.AlbeNix.Email.Data.Common.Computer(
                      (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), 
                      Settings.Default.LocalComputerName,
                      Settings.Default.RemotePort);
      
      Init();
      _log.Info("Greylist processor Inited");
    }

    /// <summary>
    /// Never expire connection.
    /// </summary>
    /// <returns>null</returns>
    public override object InitializeLifetimeService()
    {
      // Returning null gives this remoted object an unlimited lease, so it is never collected
      // while clients hold it.
      return null;
    }

    /// <summary>
    /// Reads the installations that have an Antispam license and
    /// starts the cleanup thread.
    /// </summary>
    private void Init()
    {
      _instances = new List<IInstallation>();
      
      using (TableInstallation tableInstallations = new TableInstallation(_localComputer, _dsm))
      {
        foreach (IInstallation installation in tableInstallations.Installations)
        {
          using (TableLicense license = new TableLicense(installation, _dsm))
          {
            if (license.HasAntiSpamLicense)
            {
              _instances.Add(installation);
            }
          }
        }
      }

      // With no licensed installation the thread still starts; each pass then does nothing but
      // wait.
      if (_instances.Count == 0) 
      { 
        _log.Info("No valid license found for greylisting maintenance"); 
      } 
      else 
      { 
        _log.InfoFormat("{0} instance(s) found for greylisting maintenance", _instances.Count);
      }

      // The state must be Run before the thread starts, because the loop exits as soon as it sees
      // any other state.
      _state = GreylistMaintenanceStateEnum.Run;

      _cleanupThread = new Thread(CleanupThread);
      _cleanupThread.Name = "GREYLIST_CLEANUP";
      // Lowest priority keeps periodic cleanup from competing with mail processing.
      _cleanupThread.Priority = ThreadPriority.Lowest;

      _cleanupThread.Start();
      _log.Info("Greylist maintenance Inited");
    }

    /// <summary>
    /// Stop all Threads
    /// </summary>
    public void Shutdown()
    {
      _state = GreylistMaintenanceStateEnum.Stop;
      // Waits up to 30 seconds for the loop to notice the Stop state; the loop can only exit after
      // its current remote call returns.
      if (!_cleanupThread.Join(new TimeSpan(0, 0, 30)))
      {
        _log.Warn("Timeout while waiting for cleanup thread to stop during Reload, killing it.");
        _cleanupThread.Abort();
      }
    }

    /// <summary>
    /// Reloads the greylist maintenance.
    /// </summary>
    public void Reload()
    {
      //Clean thread must be stopped
      _state = GreylistMaintenanceStateEnum.Stop;
      if (!_cleanupThread.Join(new TimeSpan(0, 0, 30)))
      {
        _log.Warn("Timeout while waiting for thread to stop during Reload, killing it.");
        try
        {
          _cleanupThread.Abort();
        }
        catch
        {
          _log.Warn("Failed to kill thread, ignoring...");
        }
      }

      // Init builds a new list and a new thread, so Reload picks up installations licensed since
      // the last start.
      Init();
    }

    /// <summary>
    /// Cleanup Thread.
    /// </summary>
    private void CleanupThread()
    {
      _log.Info("Grelisting cleanup thread started");

      do
      {
        try
        {
          foreach (IInstallation installation in _instances)
          {
            try
            {
            using (TableSettings tableSettings = new TableSettings(installation, _dsm))
            {
              // Installations with no greylist setting, or with greylisting disabled, are skipped
              // on every pass.
              ISetting setting = tableSettings.GetSettingByName("PPE_GREYLIST");

              if (setting != null)
              {
                IGreylist greylist = (IGreylist)setting.Data;
                if (greylist != null && greylist.Enable == true)
                {
                  _log.InfoFormat("Removing expired triplets on '{0}'...", installation.Name);
                  // The cleanup runs on the installation's own computer through remoting; this
                  // process only triggers it.
                  TripletManager m = (TripletManager)RemoteUtils.Connect(installation.Computer, typeof(TripletManager), Settings.Default.UseNetSecurity);
                  m.RemoveExpiredTriplets();
                  _log.Info("Remove triplets completed.");
                }
              }
            }
            }
            catch (Exception ex)
            {
              _log.Error(String.Format("Exception while removing expired triplets on '{0}'", installation.Name), ex);
            }

            // The state is checked after each installation, so a stop request waits for at most
            // the current installation's cleanup before the pass ends.
            if (_state != GreylistMaintenanceStateEnum.Run)
            {
              break;
            }
          }
        }
        catch (Exception e)
        {
          _log.Error("Exception in Grelisting cleanup thread", e);
        }

        DateTime waitUntil = DateTime.Now.Add(Settings.Default.GreylistMaintenanceThreadPause);
        // The pause is polled once a second so that Stop from Shutdown or Reload ends the wait
        // within about a second, not after the whole interval.
        while (DateTime.Now < waitUntil && _state == GreylistMaintenanceStateEnum.Run)
        {
          Thread.Sleep(1000);
        }
      } while (_state == GreylistMaintenanceStateEnum.Run);

      _log.Info("Grelisting cleanup thread stopped");
    }
  }
}
