using System;
using System.Collections.Generic;
using System.Threading;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using BitDefender;

namespace QuariTo.AlbeNix.Email.AntiVirus
{
    /// <summary>
    /// The BitDefender engine the DataManager publishes: one scanner shared by the installations
    /// of this computer, each seen through its BitDefenderAntiVirusInstance (settings, licence).
    /// </summary>
    public class BitDefenderAntiVirusEngine : MarshalByRefObject, IAntiVirusEngine, IRemoteObjectShutdown
    {
        private readonly Log _log;
        private readonly IDataSessionManager _dsm;
        private readonly IComputer _localComputer;
        private readonly object _lock = new object();
        private ThreatScanner _scanner;
        private AntiVirusEngineStateEnum _state = AntiVirusEngineStateEnum.Stopped;
        private Dictionary<IInstallation, IAntiVirusInstance> _instances = new Dictionary<IInstallation, IAntiVirusInstance>();
        private bool _updating;

        public BitDefenderAntiVirusEngine(Log log, IDataSessionManager dsm)
        {
            _log = log;
            _dsm = dsm;
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);
            Init(false);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public AntiVirusEngineTypeEnum Type { get { return AntiVirusEngineTypeEnum.BitDefender; } }
        public string DisplayName { get { return "BitDefender Anti-Virus"; } }
        public string Version { get { return typeof(ThreatScanner).Assembly.GetName().Version.ToString(); } }
        public AntiVirusEngineStateEnum State { get { return _state; } }

        public IAntiVirusInstance GetInstance(int installationId)
        {
            foreach (KeyValuePair<IInstallation, IAntiVirusInstance> pair in _instances)
                if (pair.Key.Id == installationId) return pair.Value;
            return null;
        }

        public bool AnyInstanceLicenseValid
        {
            get
            {
                foreach (IAntiVirusInstance i in _instances.Values)
                    if (i.License != null && i.License.IsValid) return true;
                return false;
            }
        }

        public bool AnyInstanceEnabled
        {
            get
            {
                foreach (IAntiVirusInstance i in _instances.Values)
                    if (i.Enable) return true;
                return false;
            }
        }

        public bool Init(bool reinit)
        {
            if (!ProductInformation.AlbeNixComponentInstalled(_localComputer.ProductType, AlbeNixComponentEnum.BitDefender))
            {
                _log.Info("BitDefender Anti-Virus engine not installed");
                return true;
            }
            if (!reinit)
            {
                Dictionary<IInstallation, IAntiVirusInstance> instances = new Dictionary<IInstallation, IAntiVirusInstance>();
                using (TableInstallation ti = new TableInstallation(_localComputer, _dsm))
                    foreach (IInstallation inst in ti.Installations)
                        instances.Add(inst, new BitDefenderAntiVirusInstance(this, inst, _dsm));
                _instances = instances;
            }
            _state = AntiVirusEngineStateEnum.Starting;
            ThreadPool.QueueUserWorkItem(StartEngine);
            return true;
        }

        private void StartEngine(object state)
        {
            try
            {
                ThreatScanner scanner = new ThreatScanner();
                scanner.Initialize(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.BitDefenderPath));
                lock (_lock) _scanner = scanner;
                _state = AntiVirusEngineStateEnum.Started;
                _log.Info("BitDefender Anti-Virus engine started");
            }
            catch (Exception ex)
            {
                _log.Error("Failed to init BitDefender", ex);
                _state = AntiVirusEngineStateEnum.StartingError;
            }
        }

        public void Reload()
        {
            try { Init(true); }
            catch (Exception ex) { _log.Error("Failed to reload BitDefender", ex); }
        }

        public void Shutdown()
        {
            lock (_lock) _scanner = null;
            _state = AntiVirusEngineStateEnum.Stopped;
            _log.Info("BitDefender shutdown complete");
        }

        public IUpdateSetting UpdateSettings
        {
            get
            {
                using (TableGlobalSettings tgs = new TableGlobalSettings(_localComputer, _dsm))
                {
                    IGlobalSetting gs = tgs.GetGlobalSettingByName("PPE_BD_UPDATE");
                    if (gs == null)
                        gs = tgs.UpdateSetting(new User("AlbeNix"), GlobalSettingTypeEnum.UpdateSetting, "PPE_BD_UPDATE", GlobalSettingVersionEnum.v1, new UpdateSetting(true, new TimeSpanEx(TimeSpanExOperatorEnum.Hour, 6), DateTime.MinValue));
                    return gs.Data as IUpdateSetting;
                }
            }
        }

        /// <summary>The licence key is held per installation (TableLicense); the engine reloads.</summary>
        public void UpdateLicenseKey(string license)
        {
            Reload();
        }

        public AntiVirusForceUpdateResultEnum UpdateNow()
        {
            if (_updating) return AntiVirusForceUpdateResultEnum.UpdaterCurrentlyRunning;
            ThreadPool.QueueUserWorkItem(s => Update(AntiVirusEngineUpdateOptionsEnum.Default));
            return AntiVirusForceUpdateResultEnum.Success;
        }

        /// <summary>Reloads the engine from its folder, where the update service puts new signatures.</summary>
        public AntiVirusUpdateResult Update(AntiVirusEngineUpdateOptionsEnum options)
        {
            _updating = true;
            try
            {
                _state = AntiVirusEngineStateEnum.Updating;
                StartEngine(null);
                if (_state != AntiVirusEngineStateEnum.Started)
                    return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.Error, "Engine failed to start after update");
                using (TableGlobalSettings tgs = new TableGlobalSettings(_localComputer, _dsm))
                {
                    IGlobalSetting gs = tgs.GetGlobalSettingByName("PPE_BD_UPDATE");
                    if (gs != null)
                    {
                        (gs.Data as IUpdateSetting).LastUpdated = DateTime.Now;
                        tgs.UpdateSetting(new User("AlbeNix"), gs.Type, gs.Name, gs.Version, gs.Data);
                    }
                }
                return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.NoErrors);
            }
            catch (Exception ex)
            {
                _log.Error("Exception while running BitDefender Anti-Virus updater", ex);
                return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.UnknownException, ex.Message);
            }
            finally
            {
                _updating = false;
            }
        }

        public AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options)
        {
            ThreatScanner scanner;
            lock (_lock) scanner = _scanner;
            if (scanner == null || _state != AntiVirusEngineStateEnum.Started)
                return new AntiVirusScanResult(AntiVirusScanResultEnum.ErrorEngineNotStarted);
            try
            {
                string threat;
                switch (scanner.ScanFile(file, out threat))
                {
                    case ThreatStatus.Clean:
                        return new AntiVirusScanResult(AntiVirusScanResultEnum.Clean);
                    case ThreatStatus.Infected:
                        return new AntiVirusScanResult(AntiVirusScanResultEnum.Infected, System.IO.Path.GetFileName(file), threat);
                    default:
                        return new AntiVirusScanResult(AntiVirusScanResultEnum.ErrorUnsupportedScanStatus);
                }
            }
            catch (Exception ex)
            {
                _log.Error("Failed to scan using BitDefender", ex);
                return new AntiVirusScanResult(AntiVirusScanResultEnum.ErrorUnknown, ex.Message);
            }
        }
    }
}
