/*
 * Wraps a native anti-virus scanning library behind the engine interface and picks the 32-bit or
 * 64-bit wrapper DLL on each call from the pointer size of the running process. Construction
 * starts the native engine on a pool thread. The first initialisation also builds one anti-virus
 * instance per installation and starts a low-priority background thread that decides when
 * signature updates run. An update runs through either the native Update entry or an external
 * updater process; its completion handler stamps the stored update time, reloads or restarts the
 * engine, and posts an event for each licensed installation. Scan pins a file's bytes for the
 * native scanner and maps the native verdict onto the product's scan result, while Shutdown ends
 * the updater through the shared update state and closes the native engine.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using QuariTo.Logging;
using QuariTo.Data.Common;
using System.Threading;
using System.Runtime.InteropServices;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.Common;
using System.Diagnostics;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Events;

namespace QuariTo.AlbeNix.Email.AntiVirus
{
    /// <summary>
    /// Derives from MarshalByRefObject so remoting callers get a proxy to this one engine object
    /// rather than a copy of it.
    /// </summary>
    public class KasperskyAntiVirusEngine : MarshalByRefObject, IAntiVirusEngine, IRemoteObjectShutdown
    {
        /// <summary>
        /// Native scan verdicts, numbered implicitly from zero; Scan casts the raw integer from the
        /// wrapper onto this enum, so the member order must match the wrapper's codes, e.g. a raw 3
        /// is read as KAV_S_R_SUSPICIOUS.
        /// </summary>
        private enum KAV_RESULT
        {
            KAV_S_R_CLEAN,
            KAV_S_R_INFECTED,
            KAV_S_R_DISINFECTED,
            KAV_S_R_SUSPICIOUS,
            KAV_S_R_NONSCANNED,
            KAV_S_R_CORRUPTED,
            KAV_S_R_ACCESSDENIED,
            KAV_S_R_CANCELED,
            KAV_S_R_FAILURE,
            KAV_S_R_SKIPPED,
            KAV_S_R_PASSWORD_PROTECTED
        }

        /// <summary>
        /// Codes from the native Update entry, also used to read the external updater's exit code;
        /// Update treats only SDK_CORE_NO_ERROR (0) and SDK_CORE_NOTHING_TO_UPDATE (10) as success,
        /// and every other value, listed here or not, becomes an Error result carrying the number.
        /// </summary>
        private enum KAV_UPDATE_RESULT
        {
            SDK_CORE_NO_ERROR = 0,
            SDK_CORE_FailedToCreateFolder = 1,
            SDK_CORE_NotEnoughPermissions = 2,
            SDK_CORE_NoSuchFileOrDirectory = 3,
            SDK_CORE_NO_SOURCE_FILE = 6,
            SDK_CORE_URLS_EXHAUSTED = 9,
            SDK_CORE_NOTHING_TO_UPDATE = 10,
            SDK_CORE_NotAllComponentsAreUpdated = 11,
            SDK_CORE_WRONG_KEY = 14,
            SDK_CORE_ADMKIT_FAILURE = 15,
            SDK_CORE_INVALID_SIGNATURE = 17,
            SDK_CORE_GenericFileOperationFailure = 18,
            SDK_CORE_CANCELLED = 19,
            SDK_CORE_CURRENT_VERSION_NEWER = 20,
            SDK_CORE_NO_RESERVED_UPDATE_DESCRIPTION = 21,
            SDK_CORE_UPDATE_DESCRIPTION_DAMAGED = 22,
            SDK_CORE_INTERNAL_ERROR = 27,
            SDK_CORE_DOWNLOAD_ERROR = 28,
            SDK_CORE_REMOTE_HOST_CLOSED_CONNECTION = 29,
            SDK_CORE_DOWNLOAD_TIMEOUT = 30,
            SDK_CORE_FTP_AUTH_ERROR = 31,
            SDK_CORE_PROXY_AUTH_ERROR = 32,
            SDK_CORE_CANT_RESOLVE_NAME = 33,
            SDK_CORE_CANT_CONNECT_ADM_SERVER = 34,
            SDK_CORE_RETRANSLATION_SUCCESSFUL = 35,
            SDK_CORE_NO_OPERATION_REQUESTED = 36,
            SDK_CORE_UpdateSuccessfulRetranslationFailed = 37,
            SDK_CORE_CANT_CONNECT_INET_SERVER = 38,
            SDK_CORE_BASE_CHECK_FAILED = 39,
            SDK_CORE_CANT_CONNECT_TO_PROXY = 41,
            SDK_CORE_CANT_RESOLVE_PROXY = 42,
            SDK_CORE_AK_WrongReceiverId = 43,
            SDK_CORE_AK_ServerBusy = 44,
            SDK_CORE_AK_ConnectionError = 45,
            SDK_CORE_AK_ConnectionNagentError = 46,
            SDK_CORE_AK_ConnectionServerError = 47,
            SDK_CORE_AK_CannotConnectToServer = 48,
            SDK_CORE_AK_WrongArguments = 49,
            SDK_CORE_AK_ErrorInOperation = 50,
            SDK_CORE_AK_UnknownError = 51
        }

        #region Native AVServer 32-bit

        /// <summary>
        /// Entry points of the 32-bit wrapper; kaveInit binds Init when the out-of-process setting
        /// is on and InitInProc otherwise, both taking the engine data folder first and the
        /// signature folder second.
        /// </summary>
        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "Init", SetLastError = true)]
        private static extern int kaveInitOutOfProc32([MarshalAs(UnmanagedType.LPWStr)] String installPath, [MarshalAs(UnmanagedType.LPWStr)] string dataPath);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "InitInProc", SetLastError = true)]
        private static extern int kaveInitInProc32([MarshalAs(UnmanagedType.LPWStr)] String installPath, [MarshalAs(UnmanagedType.LPWStr)] string dataPath);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "Shutdown", SetLastError = true)]
        private static extern int kaveShutdown32();

        /// <summary>
        /// Scan treats a return of 0 as success; the wrapper then reports the verdict in result and
        /// two UTF-16 strings with their character counts, which are released with
        /// Marshal.FreeCoTaskMem, so they must come from the COM task allocator.
        /// </summary>
        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "Scan", SetLastError = true)]
        private static extern int kaveScan32(IntPtr buf, [MarshalAs(UnmanagedType.I4)] int len, [MarshalAs(UnmanagedType.I4)] out int result, out IntPtr objectName, [MarshalAs(UnmanagedType.I4)] out int objectNameLen, out IntPtr virusName, [MarshalAs(UnmanagedType.I4)] out int virusNameLen);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "Update", SetLastError = true)]
        private static extern int kaveUpdate32([MarshalAs(UnmanagedType.LPWStr)] String installPath, [MarshalAs(UnmanagedType.LPWStr)] string dataPath);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "ReloadDatabases", SetLastError = true)]
        private static extern int kaveReloadDatabases32();

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper.dll", EntryPoint = "GetEngineVersion", SetLastError = true)]
        private static extern float kaveGetVersion32();

        #endregion

        #region Native AVServer 64-bit

        /// <summary>
        /// Same entry points bound to the x64 wrapper; a DLL of the wrong bitness can't load into
        /// the process, so the switch methods below only ever call the block matching IntPtr.Size.
        /// </summary>
        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "Init", SetLastError = true)]
        private static extern int kaveInitOutOfProc64([MarshalAs(UnmanagedType.LPWStr)] String installPath, [MarshalAs(UnmanagedType.LPWStr)] string dataPath);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "InitInProc", SetLastError = true)]
        private static extern int kaveInitInProc64([MarshalAs(UnmanagedType.LPWStr)] String installPath, [MarshalAs(UnmanagedType.LPWStr)] string dataPath);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "Shutdown", SetLastError = true)]
        private static extern int kaveShutdown64();

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "Scan", SetLastError = true)]
        private static extern int kaveScan64(IntPtr buf, [MarshalAs(UnmanagedType.I4)] int len, [MarshalAs(UnmanagedType.I4)] out int result, out IntPtr objectName, [MarshalAs(UnmanagedType.I4)] out int objectNameLen, out IntPtr virusName, [MarshalAs(UnmanagedType.I4)] out int virusNameLen);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "Update", SetLastError = true)]
        private static extern int kaveUpdate64([MarshalAs(UnmanagedType.LPWStr)] String installPath, [MarshalAs(UnmanagedType.LPWStr)] string dataPath);

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "ReloadDatabases", SetLastError = true)]
        private static extern int kaveReloadDatabases64();

        [DllImport("AlbeNix.Email.Engine.AntiVirus.KavWrapper_x64.dll", EntryPoint = "GetEngineVersion", SetLastError = true)]
        private static extern float kaveGetVersion64();

        #endregion

        #region Native Access Switch


        /// <summary>
        /// IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one, which picks the wrapper DLL;
        /// the KAVOutOfProcess setting then picks the Init or InitInProc entry. The setting is read
        /// on every call, so a changed value takes effect at the next Reload.
        /// </summary>
        private int kaveInit(String installPath, string dataPath)
        {
            int pSize = IntPtr.Size;
            if (pSize == 8)
            {
                if (Settings.Default.KAVOutOfProcess)
                    return kaveInitOutOfProc64(installPath, dataPath);
                else
                    return kaveInitInProc64(installPath, dataPath);
            }
            else
            {
                if (Settings.Default.KAVOutOfProcess)
                    return kaveInitOutOfProc32(installPath, dataPath);
                else
                    return kaveInitInProc32(installPath, dataPath);
            }
        }

        /// <summary>
        /// Like every switch in this region, bitness is tested per call; P/Invoke targets bind
        /// lazily, so the DLL for the other bitness is never loaded.
        /// </summary>
        private int kaveShutdown()
        {
            int pSize = IntPtr.Size;
            if (pSize == 8)
                return kaveShutdown64();
            else
                return kaveShutdown32();
        }

        /// <summary>
        /// Passes the out parameters straight through; on a zero return the pointers are native
        /// allocations that Scan frees in its finally block.
        /// </summary>
        private int kaveScan(IntPtr buf, int len, out int result, out IntPtr objectName, out int objectNameLen, out IntPtr virusName, out int virusNameLen)
        {
            int pSize = IntPtr.Size;
            if (pSize == 8)
                return kaveScan64(buf, len, out result, out objectName, out objectNameLen, out virusName, out virusNameLen);
            else
                return kaveScan32(buf, len, out result, out objectName, out objectNameLen, out virusName, out virusNameLen);
        }

        /// <summary>
        /// Blocks until the native update finishes; Update calls this only when the updater is not
        /// configured to run out of process.
        /// </summary>
        private int kaveUpdate(String installPath, string dataPath)
        {
            int pSize = IntPtr.Size;
            if (pSize == 8)
                return kaveUpdate64(installPath, dataPath);
            else
                return kaveUpdate32(installPath, dataPath);
        }

        private int kaveReloadDatabases()
        {
            int pSize = IntPtr.Size;
            if (pSize == 8)
                return kaveReloadDatabases64();
            else
                return kaveReloadDatabases32();
        }

        private float kaveGetVersion()
        {
            int pSize = IntPtr.Size;
            if (pSize == 8)
                return kaveGetVersion64();
            else
                return kaveGetVersion32();
        }

        #endregion

        private string _displayName;
        /// <summary>
        /// Empty until the engine starts, then the native version number as text.
        /// </summary>
        private string _version;
        /// <summary>
        /// Identity of this machine; every settings table, installation table and path lookup goes
        /// through it, so the constructor sets it before calling Init.
        /// </summary>
        private IComputer _localComputer;

        private Log _log;
        private IDataSessionManager _dsm;
        /// <summary>
        /// Written by the engine start thread, Shutdown and the update completion handler: Stopped
        /// at construction, Started after a successful native init, FileCorrupt or EngineCrash
        /// after a failed one.
        /// </summary>
        private AntiVirusEngineStateEnum _state;
        private Thread _updateThread;
        /// <summary>
        /// Drives the updater: NotRunning until UpdateThread starts, Idle between updates, Running
        /// during one; Shutdown setting NotRunning ends both the updater loop and any wait inside
        /// Update.
        /// </summary>
        private AntiVirusEngineUpdateStateEnum _updstate;
        /// <summary>
        /// One anti-virus instance per installation on this computer, filled only by the first Init
        /// and kept across reloads.
        /// </summary>
        private Dictionary<IInstallation, IAntiVirusInstance> _instances;

        /// <summary>
        /// Request flag raised by UpdateNow and cleared by the update loop, which either starts an
        /// update for it or drops it.
        /// </summary>
        private bool _updateNow;

        /// <summary>
        /// Puts every field at an idle value, builds the local computer from settings (Enum.Parse
        /// throws when ProductTypeName is not a ProductTypeEnum name), then calls Init(false); the
        /// native start runs on a pool thread, so the object is returned before the engine is
        /// ready.
        /// </summary>
        public KasperskyAntiVirusEngine(Log log, IDataSessionManager dsm)
        {
            _displayName = "Kaspersky Anti-Virus";
            _version = "";
            _log = log;
            _dsm = dsm;
            _state = AntiVirusEngineStateEnum.Stopped;
            _updateThread = null;
            _updstate = AntiVirusEngineUpdateStateEnum.NotRunning;
            _updateNow = false;
            _instances = null;

            _localComputer = null;

      
            _localComputer = new Computer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Settings.Default.LocalComputerName, 0);

            Init(false);
        }

        /// <summary>
        /// Returning null gives this remoted object an infinite lease, so the remoting runtime
        /// never disconnects it for inactivity.
        /// </summary>
        public override object InitializeLifetimeService()//Never expires
        {
            return null;
        }

        #region IAntiVirusEngine Members

        public AntiVirusEngineTypeEnum Type
        {
            get { return AntiVirusEngineTypeEnum.Kaspersky; }
        }

        public string Version
        {
            get { return _version; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }

        public AntiVirusEngineStateEnum State
        {
            get { return _state; }
        }

        /// <summary>
        /// Linear search over the instance map by installation id; returns null when no
        /// installation matches.
        /// </summary>
        public IAntiVirusInstance GetInstance(int installationId)
        {
            foreach (KeyValuePair<IInstallation, IAntiVirusInstance> keypair in _instances)
            {
                if (keypair.Key.Id == installationId)
                    return keypair.Value;
            }
            return null;
        }

        /// <summary>
        /// True as soon as one instance has a license object that reports valid; with no instances,
        /// or only unlicensed ones, it is false. The update loop uses it as one of its gates.
        /// </summary>
        public bool AnyInstanceLicenseValid
        {
            get
            {
                foreach (IAntiVirusInstance ii in _instances.Values)
                {
                    if (ii.License != null && ii.License.IsValid)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// True if at least one instance is enabled; automatic updates are skipped while every
        /// instance is disabled.
        /// </summary>
        public bool AnyInstanceEnabled
        {
            get
            {
                foreach (IAntiVirusInstance ii in _instances.Values)
                {
                    if (ii.Enable)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each call queues a fresh engine start and returns true at once, whatever the start's
        /// outcome; callers learn that outcome from State. With reinit false it also builds the
        /// instance map and starts the updater thread, so those happen once; Reload passes true and
        /// only restarts the engine. When the component is not installed, only a log line is
        /// written.
        /// </summary>
        public bool Init(bool reinit)
        {
            //init engine if installed
            if (ProductInformation.AlbeNixComponentInstalled(_localComputer.ProductType, AlbeNixComponentEnum.AntiVirus))
            {
                // Queued before the instance map is built, so the engine start can run alongside
                // the table reads below.
                ThreadPool.QueueUserWorkItem(StartEngineThread);
                //init only once
                if (reinit == false)
                {
                    //populate support list
                    _instances = new Dictionary<IInstallation, IAntiVirusInstance>();
                    using (TableInstallation ti = new TableInstallation(_localComputer, _dsm))
                    {
                        foreach (IInstallation inst in ti.Installations)
                        {
                            // Each instance gets this engine and its installation; its license is
                            // read here only to log whether one exists and when it expires.
                            KasperskyAntiVirusInstance kvi = new KasperskyAntiVirusInstance(this, inst, _dsm);
                            _instances.Add(inst, kvi);
                            if (kvi.License == null)
                                _log.InfoFormat("Kaspersky Anti-Virus instance '{0}' NO license detected", inst.Name);
                            else
                                _log.InfoFormat("Kaspersky Anti-Virus instance '{0}' license expires '{1}'", inst.Name, kvi.License.Expires.ToShortDateString());
                        }
                    }

                    // Background, so it won't keep the process alive, and lowest priority, so
                    // update decisions yield to other work.
                    _updateThread = new Thread(UpdateThread);
                    _updateThread.IsBackground = true;
                    _updateThread.Priority = ThreadPriority.Lowest;
                    _updateThread.Start();
                }
            }
            else
            {
                _log.Info("Kaspersky Anti-Virus engine not installed");
            }
            return true;
        }

        /// <summary>
        /// Runs on a pool thread. A failure to set debug mode is only logged so it cannot block the
        /// start, while a nonzero code from the native init is turned into an exception so the
        /// handler below can classify it.
        /// </summary>
        private void StartEngineThread(object state)
        {
            try
            {
               
                Thread.CurrentThread.Name = "KAV_ENGINE";

                if (Settings.Default.KAVOutOfProcess == true)
                    _log.InfoFormat("Kaspersky Anti-Virus engine in Out-of-process mode ({0}-bit)", IntPtr.Size == 8 ? "64" : "32");
                else
                    _log.InfoFormat("Kaspersky Anti-Virus engine in In-process mode ({0}-bit)", IntPtr.Size == 8 ? "64" : "32");

                try
                {
                    KasperskyDebug.SetEngineDebugMode(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV), Settings.Default.KAVEngineDebug);
                }
                catch (Exception ex)
                {
                    _log.Warn("Failed to configure engine debug mode", ex);
                }

                int result = kaveInit(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV), ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Signatures));
                if (result != 0) throw new Exception(String.Format("kaveInit error code:{0}", result));
                _state = AntiVirusEngineStateEnum.Started;

                // GetEngineVersion returns a float, so the text is its ToString in the current
                // culture, e.g. a returned 8.5 becomes "8.5" or "8,5".
                _version = kaveGetVersion().ToString();
                _log.Info("Kaspersky Anti-Virus engine started");
            }
            catch (Exception ex)
            {
                _log.Error("Failed to init Kaspersky", ex);
                // A failure while still Stopped means the native init never succeeded: the state
                // becomes FileCorrupt and an update is requested, and update_Completed calls
                // Reload after a successful update. From any other state, e.g. Started when the
                // version call throws, or FileCorrupt on a second failed try, the state becomes
                // EngineCrash.
                if (_state == AntiVirusEngineStateEnum.Stopped)
                {
                    _state = AntiVirusEngineStateEnum.FileCorrupt;
                    UpdateNow();
                }
                else
                {
                    _state = AntiVirusEngineStateEnum.EngineCrash;
                }
            }

        }

        /// <summary>
        /// Only raises a flag; the update loop sees it within about a second and starts an update
        /// if an instance is licensed and enabled, otherwise drops it. Success is returned either
        /// way; only a running update refuses.
        /// </summary>
        public AntiVirusForceUpdateResultEnum UpdateNow()
        {
            switch (_updstate)
            {
                case AntiVirusEngineUpdateStateEnum.Running:
                    return AntiVirusForceUpdateResultEnum.UpdaterCurrentlyRunning;
                
                default:
                    _updateNow = true;
                    return AntiVirusForceUpdateResultEnum.Success;
            }
        }

        /// <summary>
        /// The updater's single loop: after a start-up sleep it decides once per pass whether to
        /// start an update, then waits. Shutdown ends it by setting NotRunning, and any exception
        /// ends it too; Reload does not restart it because Init(true) skips thread creation.
        /// </summary>
        private void UpdateThread()
        {
            try
            {
                Thread.CurrentThread.Name = "KAV_UPDATER";

                _updstate = AntiVirusEngineUpdateStateEnum.Idle;
                _log.Info("Kaspersky Anti-Virus updater started");
                try
                {
                    KasperskyDebug.SetUpdateDebugMode(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV), Settings.Default.KAVUpdaterDebug);
                }
                catch (Exception ex)
                {
                    _log.Warn("Failed to configure updater debug mode", ex);
                }

                Thread.Sleep(Settings.Default.AntiVirusUpdateInitSleep);//wait for app to init
                do
                {
                    //start an update if idle, licensed, enabled and an update is required
                    if (_updstate == AntiVirusEngineUpdateStateEnum.Idle && AnyInstanceLicenseValid && AnyInstanceEnabled && this.RunUpdateNow())
                    {
                        // The request is consumed before running; _updstate stays Running until
                        // update_Completed sets it back to Idle, so no second update starts in
                        // between and UpdateNow reports the updater busy.
                        _updateNow = false;
                        _updstate = AntiVirusEngineUpdateStateEnum.Running;
                        AntiVirusUpdater av = new AntiVirusUpdater(this, _log);
                        av.Completed += new AntiVirusUpdateCompletedEventHandler(update_Completed);
                        av.Execute(AntiVirusEngineUpdateOptionsEnum.Default);
                    }
                    else
                    {
                        // A pending request that can't be served now is discarded rather than kept
                        // for a later pass.
                        if (_updateNow) _updateNow = false;//don't run update now
                    }

                    // Sleep
                    DateTime sleepTo = DateTime.Now.Add(Settings.Default.AntiVirusUpdateLoopSleep);
                    // Waits in one-second steps so a shutdown or an UpdateNow request is seen
                    // within about a second; otherwise the next pass comes after
                    // AntiVirusUpdateLoopSleep, e.g. a one-hour value gives one check per hour.
                    while (_updstate != AntiVirusEngineUpdateStateEnum.NotRunning && sleepTo > DateTime.Now && _updateNow == false)
                    {
                        Thread.Sleep(1000);
                    }
                } while (_updstate != AntiVirusEngineUpdateStateEnum.NotRunning);
            }
            catch (Exception ex)
            {
                _log.Error("Exception in Kaspersky Anti-Virus updater thread", ex);
                _updstate = AntiVirusEngineUpdateStateEnum.NotRunning;
            }
            _log.Info("Kaspersky Anti-Virus updater stopped");
        }

        /// <summary>
        /// An explicit request always wins; otherwise an update is due only when updates are
        /// enabled in the stored setting. A setting implementing IUpdateSettingEx decides by
        /// itself; a plain one is due once LastUpdated plus Interval lies in the past, e.g. last
        /// update 08:00 with a 6-hour interval is due after 14:00. Each UpdateSettings access reads
        /// the setting again.
        /// </summary>
        private bool RunUpdateNow()
        {
            if (_updateNow)
                return true;

            if (UpdateSettings.Enable)
            {
                if (UpdateSettings is IUpdateSettingEx)
                    return (UpdateSettings as IUpdateSettingEx).RunNow();

                if (UpdateSettings.LastUpdated.Add(UpdateSettings.Interval.ToTimeSpan()) < System.DateTime.Now)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs when an update finishes. On success it stamps the stored setting with the current
        /// time and refreshes the engine: a Started engine reloads its databases in place, a
        /// crashed or corrupt one is restarted through Reload, and a Stopped one is left alone.
        /// Then, whatever the outcome, each licensed installation may get an event.
        /// </summary>
        private void update_Completed(object sender, AntiVirusUpdateCompletedEventArgs e)
        {
            try
            {
                //update successful, update last sucess date
                try
                {

                    if (e.Result.IsError == false)
                    {
                        using (TableGlobalSettings tgs = new TableGlobalSettings(_localComputer, _dsm))
                        {
                            // Read by name and written back with the new time; when the setting is
                            // missing, nothing is stamped.
                            IGlobalSetting gs = tgs.GetGlobalSettingByName("PPE_KAV_UPDATE");
                            if (gs != null)
                            {
                                (gs.Data as IUpdateSetting).LastUpdated = System.DateTime.Now;
                                tgs.UpdateSetting(new User("AlbeNix"), gs.Type, gs.Name, gs.Version, gs.Data);
                            }
                        }


                        switch (_state)
                        {
                            case AntiVirusEngineStateEnum.Started:
                                kaveReloadDatabases();
                                break;
                            case AntiVirusEngineStateEnum.EngineCrash:
                            case AntiVirusEngineStateEnum.FileCorrupt:
                                Reload();
                                break;
                        }
                        _log.InfoFormat("Kaspersky engine reloaded after update");
                    }
                    //log events for those licence instances
                    foreach (IInstallation inst in _instances.Keys)
                    {
                        // Looks the instance up again by the installation's record id to read its
                        // license.
                        IAntiVirusInstance instance = this.GetInstance(((ITableRecord)inst).Id);
                        if (instance.License != null && instance.License.IsValid)
                        {
                            // Connects over remoting to the event list on the installation's own
                            // computer, using the configured remote port and security flag.
                            IEventListEx evtl = (IEventListEx)RemoteUtils.Connect(new Computer(inst.Computer.ProductType, inst.Computer.Name, Settings.Default.RemotePort), typeof(EventListEx), Settings.Default.UseNetSecurity);
                            switch (e.Result.Result)
                            {
                                // An update cut short by Shutdown is deliberately left out of the
                                // event log.
                                case AntiVirusUpdateResultEnum.StoppedByService:
                                   //do nothing, we don't want to have events added for this
                                    break;
                                case AntiVirusUpdateResultEnum.NoErrors:
                                    evtl.Add(inst.Id, DateTime.Now, AlbeNixComponentEnum.AntiVirus, EventTypeEnum.AntiVirus, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_KASPERSKY_UPDATESUCCESS"), BinarySerialize.ToBuffer(e.Result), Guid.NewGuid());
                                    UpdateSettings.LastUpdated = System.DateTime.Now;
                                    break;
                                default:
                                    // Any other result, e.g. Timeout, Error or UnknownException,
                                    // is posted as an anti-virus error event carrying the
                                    // serialized result.
                                    evtl.Add(inst.Id, DateTime.Now, AlbeNixComponentEnum.AntiVirus, EventTypeEnum.AntiVirusError, ResourceUtils.GetString("PP4_EVENTS_TASKLIST_KASPERSKY_UPDATEFAIL"), BinarySerialize.ToBuffer(e.Result), Guid.NewGuid());
                                    break;

                            } 
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.Error("Exception while updating Kaspersky Anti-Virus update information", ex);
                }
            }
            finally
            {
                // Runs even when the handler throws, so the loop can start later updates; a
                // shutdown during the update keeps NotRunning so the loop still ends.
                if (_updstate != AntiVirusEngineUpdateStateEnum.NotRunning)
                    _updstate = AntiVirusEngineUpdateStateEnum.Idle;
            }
        }

        /// <summary>
        /// Acts only when the component is installed. A running update is stopped by killing every
        /// process named like the external updater and setting NotRunning, which also ends the wait
        /// in Update and the updater loop; the native engine is then shut down and State set to
        /// Stopped.
        /// </summary>
        public void Shutdown()
        {
            //if engine is installed
            if (ProductInformation.AlbeNixComponentInstalled(_localComputer.ProductType, AlbeNixComponentEnum.AntiVirus))
            {
                if (_updstate == AntiVirusEngineUpdateStateEnum.Running)
                {
                    // Matches by process name, so any process of that name on the machine is
                    // killed, not only one started by Update.
                    foreach (Process process in Process.GetProcessesByName("keepup2date8"))
                    {
                        try
                        {
                            _log.Debug("Killing update process 'keepup2date8.exe'...");
                            process.Kill();
                        }
                        catch (Exception ex)
                        {
                            _log.Warn("Failed to kill 'keepup2date8.exe'", ex);
                        }
                    }
                    _updstate = AntiVirusEngineUpdateStateEnum.NotRunning;
                }
               
                kaveShutdown();
                _state = AntiVirusEngineStateEnum.Stopped;
                _log.Info("Kaspersky shutdown complete");

            }
        }

        /// <summary>
        /// Restarts the native engine through Init(true), keeping the instance map and updater
        /// thread. Init only queues the start, so errors from the native init go to
        /// StartEngineThread's handler, not this catch.
        /// </summary>
        public void Reload()
        {
            try
            {
                Init(true);
            }
            catch (Exception ex)
            {
                _log.Error("Failed to reload Kaspersky", ex);
            }
        }

        /// <summary>
        /// Reads the stored update setting on every access; when it does not exist yet, it is
        /// created enabled with a 6-hour interval and LastUpdated of DateTime.MinValue, so an
        /// interval check against it is due at once.
        /// </summary>
        public IUpdateSetting UpdateSettings
        {
            get 
            {
                using (TableGlobalSettings tgs = new TableGlobalSettings(_localComputer, _dsm))
                {
                    IGlobalSetting gs = tgs.GetGlobalSettingByName("PPE_KAV_UPDATE");
                    if (gs == null)
                    {
                        gs = tgs.UpdateSetting(new User("AlbeNix"), GlobalSettingTypeEnum.UpdateSetting, "PPE_KAV_UPDATE", GlobalSettingVersionEnum.v1, new QuariTo.AlbeNix.Email.Data.Common.UpdateSetting(true, new TimeSpanEx(TimeSpanExOperatorEnum.Hour, 6),DateTime.MinValue));
                    }
                    return gs.Data as IUpdateSetting;
                }
            }
        }

        public void UpdateLicenseKey(string license)
        {
            // Malformed Base64 throws before anything is written; after the write, Reload restarts
            // the engine so it can pick up the new key.
            File.WriteAllBytes(ProductInformation.GetPath(_localComputer.ProductType, AlbeNixPathEnum.Data_KAV), Convert.FromBase64String(license));
            Reload();
        }

        /// <summary>
        /// Reads the whole file into memory and pins the array so its address stays fixed while
        /// native code reads it; options is not consulted.
        /// </summary>
        public AntiVirusScanResult Scan(string file, AntiVirusEngineScanOptionsEnum options)
        {
            int result = 0;
            IntPtr objectName = IntPtr.Zero;
            int objectNameLen = 0;
            IntPtr virusName = IntPtr.Zero;
            int virusNameLen = 0;

            byte[] buffer = File.ReadAllBytes(file);
            GCHandle pinnedArray = GCHandle.Alloc(buffer, GCHandleType.Pinned);

            try
            {
                // Only a zero status is interpreted; any other status, or a verdict not listed,
                // falls through to the UNKNOWN result after the finally block.
                int err = kaveScan(pinnedArray.AddrOfPinnedObject(), buffer.Length, out result, out objectName, out objectNameLen, out virusName, out virusNameLen);
                if (err == 0)
                {
                    switch ((KAV_RESULT)result)
                    {
                        // Not-scanned and skipped objects are reported as clean, so they pass
                        // exactly like clean data.
                        case KAV_RESULT.KAV_S_R_CLEAN:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.CLEAN);
                        case KAV_RESULT.KAV_S_R_NONSCANNED:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.CLEAN);
                        case KAV_RESULT.KAV_S_R_SKIPPED:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.CLEAN);
                        case KAV_RESULT.KAV_S_R_DISINFECTED:
                            // Names are copied into managed strings by their returned character
                            // counts before the finally block frees the native memory.
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.VIRUS_REMOVED, objectName != IntPtr.Zero ? Marshal.PtrToStringUni(objectName, objectNameLen) : null, virusName != IntPtr.Zero ? Marshal.PtrToStringUni(virusName, virusNameLen) : null);
                        case KAV_RESULT.KAV_S_R_SUSPICIOUS:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.HEURISTIC,objectName!=IntPtr.Zero?Marshal.PtrToStringUni(objectName, objectNameLen):null,virusName!=IntPtr.Zero?Marshal.PtrToStringUni(virusName, virusNameLen):null);
                        // A plain infected verdict, where nothing was removed, maps to
                        // VIRUS_REMOVE_FAILED.
                        case KAV_RESULT.KAV_S_R_INFECTED:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.VIRUS_REMOVE_FAILED, objectName != IntPtr.Zero ? Marshal.PtrToStringUni(objectName, objectNameLen) : null, virusName != IntPtr.Zero ? Marshal.PtrToStringUni(virusName, virusNameLen) : null);
                        case KAV_RESULT.KAV_S_R_PASSWORD_PROTECTED:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.PASSWORD_PROTECTED, objectName != IntPtr.Zero ? Marshal.PtrToStringUni(objectName, objectNameLen) : null, virusName != IntPtr.Zero ? Marshal.PtrToStringUni(virusName, virusNameLen) : null);
                        // A cancelled scan is reported as a scan timeout.
                        case KAV_RESULT.KAV_S_R_CANCELED:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.SCANTIMEOUT);
                        // Corrupted and access-denied objects both become ERROR, while a native
                        // failure becomes UNKNOWN.
                        case KAV_RESULT.KAV_S_R_CORRUPTED:
                        case KAV_RESULT.KAV_S_R_ACCESSDENIED:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.ERROR);
                        case KAV_RESULT.KAV_S_R_FAILURE:
                            return new AntiVirusScanResult(AntiVirusScanResultEnum.UNKNOWN);
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Error("Failed to scan using Kaspersky", ex);
                // The exception message travels in the result.
                return new AntiVirusScanResult(AntiVirusScanResultEnum.UNKNOWN, ex.Message);
            }
            finally
            {
                //Free memory of anything passed back
                if (objectName != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(objectName);
                if(virusName != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(virusName);

                // Runs on every path, including the early returns from the switch, so the pin is
                // always released.
                pinnedArray.Free();
            }
            return new AntiVirusScanResult(AntiVirusScanResultEnum.UNKNOWN);
        }

        /// <summary>
        /// Runs one update with retries on the calling thread, which it renames. Out of process it
        /// starts the external updater from the data folder with download arguments and its
        /// settings file, sets its priority from settings and waits at most one hour, polling each
        /// second; in process it blocks in the native Update.
        /// </summary>
        public AntiVirusUpdateResult Update(AntiVirusEngineUpdateOptionsEnum options)
        {
            int result, retryCnt;
            try
            {
                Thread.CurrentThread.Name = "KAV_UPDATER_WORKER";

                _log.Info("Running KAV update");

                result = 0;
                retryCnt = 0;
                do
                {

                    if (Settings.Default.KAVUpdaterOutOfProcess == true)
                    {
                        using (Process ex = new Process())
                        {
                            ex.StartInfo.FileName = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV), "keepup2date8.exe");
                            ex.StartInfo.WorkingDirectory = Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV));
                            ex.StartInfo.Arguments = string.Format("--download --simplelic --xmlfile \"{0}\"", Path.Combine(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV), "settings.xml"));
                            ex.StartInfo.UseShellExecute = false;
                            ex.StartInfo.CreateNoWindow = true;
                            ex.Start();
                            // Set after Start because it needs a live process; an unknown priority
                            // name throws, and the outer catch turns that into UnknownException.
                            ex.PriorityClass = (ProcessPriorityClass)Enum.Parse(typeof(ProcessPriorityClass), Settings.Default.KAVUpdaterPriority);
                            DateTime kill = DateTime.Now.Add(new TimeSpan(1, 0, 0));
                            while (ex.HasExited == false && kill > DateTime.Now && _updstate != AntiVirusEngineUpdateStateEnum.NotRunning)
                            {
                                Thread.Sleep(1000);
                            }

                            // A shutdown or a timeout kills the process and returns at once,
                            // without further retries.
                            if (_updstate == AntiVirusEngineUpdateStateEnum.NotRunning)
                            {
                                try { ex.Kill(); }
                                catch { }
                                return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.StoppedByService);
                            }

                            if (ex.HasExited == false)
                            {
                                try { ex.Kill(); }
                                catch { }
                                return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.Timeout);
                            }
                            // The exit code is read as a KAV_UPDATE_RESULT value, just like the
                            // native return.
                            result = ex.ExitCode;
                        }
                    }
                    else
                    {
                        result = kaveUpdate(ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Data_KAV), ProductInformation.GetPath(_localComputer, AlbeNixPathEnum.Signatures));
                    }

                    // Stops at success; otherwise retryCnt++ < count allows count+1 attempts, e.g.
                    // with AntiVirusUpdateRetryCount 2 attempts run with retryCnt 0, 1 and 2, and
                    // the test 2 < 2 ends the loop.
                    if (result == (int)KAV_UPDATE_RESULT.SDK_CORE_NO_ERROR || result == (int)KAV_UPDATE_RESULT.SDK_CORE_NOTHING_TO_UPDATE)
                        break;
                } while (retryCnt++ < Settings.Default.AntiVirusUpdateRetryCount);

                _log.InfoFormat("KAV update result:{0}", result);

                // Only the last attempt's code decides the result; NOTHING_TO_UPDATE counts as
                // success because the signatures are already current.
                switch ((KAV_UPDATE_RESULT)result)
                {
                    case KAV_UPDATE_RESULT.SDK_CORE_NO_ERROR:
                    case KAV_UPDATE_RESULT.SDK_CORE_NOTHING_TO_UPDATE:
                        return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.NoErrors);
                    default:
                        return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.Error, String.Format("Error code:{0}", result));
                }
            }
            catch (Exception ex)
            {
                _log.Error("Exception while running Kaspersky Anti-Virus updater", ex);
                return new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.UnknownException, ex.Message);
            }
        }

        #endregion

    }
}
