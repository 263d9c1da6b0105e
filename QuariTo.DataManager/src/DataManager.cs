/*
 * Runs as a Windows service that, on start, builds a debug log from settings and a registry path,
 * sets ESE engine parameters, creates a configured number of pipe managers and, unless migration
 * mode is on, opens a TCP remoting channel and publishes the configured remote classes, then
 * optionally starts performance reporting. Most state sits in static fields behind static
 * properties, so code such as the named pipe listeners reaches the log and the pipe managers
 * through the class rather than through an instance. OnStop works in the other direction: it
 * disposes the timer, shuts down published objects that support it, then stops each pipe manager.
 * A startup exception is logged as fatal and the service asks to be stopped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.ServiceProcess;
using System.Threading;
using System.Security.Principal;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters;
using Microsoft.Isam.Esent.Interop;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.NamedPipes;
using QuariTo.NamedPipes.Interop;
using QuariTo.Registry;
using QuariTo.Common;

namespace QuariTo.DataManager
{
    public class DataManager : ServiceBase
    {
        /// <summary>
        /// Holds only the objects published through RemotingServices.Marshal, so that OnStop can
        /// ask them to shut down; types registered as well-known service types never appear here.
        /// </summary>
        private List<Object> _marshalledObjects = new List<Object>();

        private IContainer components;
        private static System.Threading.Timer _performanceTimer;
        private static PerformanceMonitor _performanceMonitor;
        private static IChannelManager[] _pipeManagers;
        private static IChannel _remotingServerChannel;
        private LoadedAssemblyList _loadedRemotingAssemblies;
        private static Log _log;
        /// <summary>
        /// Moves Starting then Running in OnStart, and Stopping then Stopped in OnStop; it stays at
        /// Starting if startup throws before the end.
        /// </summary>
        private static DataManagerStateEnum _state;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "AlbeNix.Email.DataManager";
        }

        #endregion

        /// <summary>
        /// Null unless the PerformanceMonitor setting is on and the output flags include PerfMon.
        /// </summary>
        public static PerformanceMonitor PerformanceMonitor
        {
            get { return _performanceMonitor; }
        }

        /// <summary>
        /// Null until OnStart fills it; a pipe finds its manager here by the number it was created
        /// with.
        /// </summary>
        public static IChannelManager[] PipeManagers
        {
            get { return _pipeManagers; }
        }

        /// <summary>
        /// Stays null when migration mode skips remoting.
        /// </summary>
        public static IChannel RemoteServerChannel
        {
            get { return _remotingServerChannel; }
        }

        /// <summary>
        /// Keyed by the configured assembly string exactly as written in settings, not by the
        /// loaded assembly's name.
        /// </summary>
        public LoadedAssemblyList LoadedRemotingAssemblies
        {
            get { return _loadedRemotingAssemblies; }
        }

        public List<Object> MarshalledObjects
        {
            get { return _marshalledObjects; }
        }

        public static Log Log
        {
            get { return _log; }
        }

        public static DataManagerStateEnum State
        {
            get { return _state; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public DataManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// To be used ONLY when debugging!!
        /// </summary>
        public void DebugStart()
        {
            // OnStart never reads its args, so passing null is enough to run the same startup path
            // outside the service host.
            OnStart(null);
        }

        /// <summary>
        /// To be used ONLY when debugging!!
        /// </summary>
        public void DebugStop()
        {
            OnStop();
        }

        protected override void OnStart(String[] args)
        {
            try
            {
                // name the main thread
                Thread.CurrentThread.Name = "MAIN";

                // Hooks exceptions from any thread in this domain so they reach the log as fatal
                // entries.
                AppDomain.CurrentDomain.UnhandledException +=new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                _state = DataManagerStateEnum.Starting;
                
                // The folder comes from a local machine registry value for the product type named
                // in settings, falling back to the current directory, and is joined with the log
                // file name; every Enum.Parse here needs an exact member name or it throws.
                _log = new Log(Properties.Settings.Default.DebugLogName,
                    System.IO.Path.Combine(
                        RegistryAccess.GetLMValue(
                            (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName),
                            Constants.regLogPath,
                            Environment.CurrentDirectory),
                        Properties.Settings.Default.DebugLogFilename),
                    Properties.Settings.Default.DebugLogMaxSize,
                    (LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), Properties.Settings.Default.DebugLogFormat),
                    (LogLevelEnum)Enum.Parse(typeof(LogLevelEnum), Properties.Settings.Default.DebugLogLevel),
                    (LogLockTypeEnum)Enum.Parse(typeof(LogLockTypeEnum), Properties.Settings.Default.DebugLogLockType));

                Log.InfoFormat("Service starting...({0})", Environment.Version);

                StartupProcessCheck.KillProcessesOnStartup();

                // bump up the number of threads that the DataManager can use
                ThreadPool.SetMaxThreads(Properties.Settings.Default.ThreadPoolMaxThreads, 1000);

                // set ESE 
                SystemParameters.CacheSize = Properties.Settings.Default.ESECacheSize;
                // ESE system parameters are process-wide, and most of them only take effect if set
                // before any ESE instance is initialized, so they come ahead of the pipe managers.
                SystemParameters.CacheSizeMax = Properties.Settings.Default.ESECacheSizeMax;
                SystemParameters.CacheSizeMin = Properties.Settings.Default.ESECacheSizeMin;
                SystemParameters.DatabasePageSize = Properties.Settings.Default.ESEDatabasePageSize;
                SystemParameters.MaxInstances = Properties.Settings.Default.ESEMaxInstances;

                // create our pipe managers
                _pipeManagers = new PipeManager[Properties.Settings.Default.NumberOfPipeManagers];
                // Each manager gets its array index, which is the number its pipes use to look it
                // up and the number RemoteObjectDataSessionManager settings refer to.
                for (Int32 pipeManagerCounter = 0; pipeManagerCounter < Properties.Settings.Default.NumberOfPipeManagers; pipeManagerCounter++)
                {
                    _pipeManagers[pipeManagerCounter] = new PipeManager();
                    _pipeManagers[pipeManagerCounter].Initialize(pipeManagerCounter);
                }

                // Migration mode skips the whole remoting block, leaving RemoteServerChannel and
                // LoadedRemotingAssemblies null and MarshalledObjects empty.
                if (!Properties.Settings.Default.MigrationMode)
                {
                    BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider();
                    serverSinkProvider.TypeFilterLevel = TypeFilterLevel.Low;  // no remote call passes an object by reference or a delegate

                    // register the remoting
                    _remotingServerChannel = new TcpServerChannel("QuariTo.DataManager", Properties.Settings.Default.RemotePort, serverSinkProvider);
                    Log.DebugFormat("Using .NET remoting port {0}", Properties.Settings.Default.RemotePort);
                    // The false argument turns off channel security for this registration.
                    ChannelServices.RegisterChannel(_remotingServerChannel, false);

                    _loadedRemotingAssemblies = new LoadedAssemblyList();

                    // publish the remoting assemblies
                    for (Int32 remotingAssemblyCounter = 0; remotingAssemblyCounter < Properties.Settings.Default.RemoteAssemblies.Count; remotingAssemblyCounter++)
                    {
                        // RemoteAssemblies, RemoteClasses, RemoteObjectMarshal and
                        // RemoteObjectDataSessionManager are read as parallel lists with the same
                        // index, and RemoteObjectMode is read only for unmarshalled entries; the
                        // loop count comes from RemoteAssemblies alone.
                        Log.DebugFormat("Registering .NET remoting assembly '{0}' ({1})", Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter], Properties.Settings.Default.RemoteClasses[remotingAssemblyCounter]);

                        // Several classes may share one assembly entry, and the assembly is loaded
                        // only the first time its configured string appears.
                        if (!_loadedRemotingAssemblies.ContainsKey(Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter]))
                        {
                            if (Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter].Contains(","))
                            {
                                // full assembly name, so use the GAC load
                                _loadedRemotingAssemblies.Add(Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter],
                                    Assembly.Load(Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter]));
                            }
                            else if (Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter].Contains("\\"))
                            {
                                // full path, so use the standard file load
                                _loadedRemotingAssemblies.Add(Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter],
                                    Assembly.LoadFile(Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter]));
                            }
                            else
                            {
                                // just the assembly name, it is located in the same directory as the data manager
                                _loadedRemotingAssemblies.Add(Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter],
                                    Assembly.LoadFrom(
                                        System.IO.Path.Combine(
                                            RegistryAccess.GetLMValue(
                                                (ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum),
                                                Properties.Settings.Default.ProductTypeName),
                                                Constants.regRemotingPath,
                                                Environment.CurrentDirectory),
                                            Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter])));
                            }
                        }

                        // Assembly.GetType returns null rather than throwing for an unknown name,
                        // hence the explicit check that follows.
                        Type classToMarshal = _loadedRemotingAssemblies[Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter]].GetType(Properties.Settings.Default.RemoteClasses[remotingAssemblyCounter]);

                        if (classToMarshal == null)
                        {
                            throw new Exception(String.Format(@"Failed to find type '{0}' in assembly '{1}'",
                                Properties.Settings.Default.RemoteClasses[remotingAssemblyCounter],
                                _loadedRemotingAssemblies[Properties.Settings.Default.RemoteAssemblies[remotingAssemblyCounter]]));
                        }

                        // Boolean.Parse accepts "True" or "False" in any case and throws on
                        // anything else. For true, one instance is built with the log and the
                        // DataSessionManager of the pipe manager at the configured index, then
                        // published. For false, the type is registered, and the runtime creates
                        // instances in the configured WellKnownObjectMode.
                        if (Boolean.Parse(Properties.Settings.Default.RemoteObjectMarshal[remotingAssemblyCounter]))
                        {
                            // get the session manager associated with this object
                            Object marshalledObject = Activator.CreateInstance(classToMarshal, Log, (_pipeManagers[Convert.ToInt32(Properties.Settings.Default.RemoteObjectDataSessionManager[remotingAssemblyCounter])] as PipeManager).DataSessionManager);

                            // The object's URI is its full type name, so a class A.B is reached at
                            // the remoting port under the path A.B.
                            RemotingServices.Marshal((MarshalByRefObject)marshalledObject, classToMarshal.ToString());
                            MarshalledObjects.Add(marshalledObject);
                        }
                        else
                        {
                            // this must be a talked to (connect) object
                            RemotingConfiguration.RegisterWellKnownServiceType(classToMarshal, classToMarshal.ToString(),
                                (WellKnownObjectMode)Enum.Parse(typeof(WellKnownObjectMode), Properties.Settings.Default.RemoteObjectMode[remotingAssemblyCounter]));
                        }
                    }
                }
                else
                {
                    // No remoting objects are published in this mode; only the pipe managers serve
                    // requests.
                    Log.DebugFormat("Migration mode");
                }

                // start the performance timer
                if (Properties.Settings.Default.PerformanceMonitor)
                {
                    // The setting is parsed as flags, so Log and PerfMon output are tested
                    // independently and can both be active.
                    PerformanceMonitorOutputEnum outputType = (PerformanceMonitorOutputEnum)Enum.Parse(typeof(PerformanceMonitorOutputEnum), Properties.Settings.Default.PerformanceMonitorOutput);

                    if ((outputType & PerformanceMonitorOutputEnum.Log) > 0)
                    {
                        // A zero due time fires the first sample at once, then once every
                        // configured interval on a thread-pool thread.
                        _performanceTimer = new System.Threading.Timer(new TimerCallback(PerformanceTimerCallback),
                            null,
                            new TimeSpan(0, 0, 0),
                            Properties.Settings.Default.PerformanceMonitorInterval);
                        Log.Info("Performance timer created");
                    }

                    if ((outputType & PerformanceMonitorOutputEnum.PerfMon) > 0)
                    {
                        _performanceMonitor = new PerformanceMonitor();
                        Log.Info("Performance monitor created");
                    }
                }

                // Reached only if every startup step above succeeded.
                _state = DataManagerStateEnum.Running;

                Log.Info("Service started");
            }
            catch (Exception exception)
            {
                // ServiceBase.Stop asks the service control manager to stop the service, which in
                // turn runs OnStop.
                Log.Fatal(exception);

                // tell the service manager that it should stop this service
                Stop();
            }
        }

        protected void PerformanceTimerCallback(Object state)
        {
            // USAGE is the current private byte count, while the other three figures are the
            // process's peak values.
            Process process = Process.GetCurrentProcess();

            Log.DebugFormat("USAGE:{0}MB ^WORKINGSET:{1}MB ^PAGED:{2}MB ^VIRTUAL:{3}MB",
                BytesToMB(process.PrivateMemorySize64),
                BytesToMB(process.PeakWorkingSet64),
                BytesToMB(process.PeakPagedMemorySize64),
                BytesToMB(process.PeakVirtualMemorySize64));
        }

        private static Int64 BytesToMB(Int64 bytes)
        {
            // Integer division rounds down and the result is never below 1. For example, 524,288
            // bytes gives 0 and is reported as 1, while 3,670,016 bytes gives 3.
            return Math.Max(1, bytes / (1024 * 1024));
        }

        protected override void OnStop()
        {
            try
            {
                // set the state to stopping
                _state = DataManagerStateEnum.Stopping;

                // log and status updates
                Log.Info("Service stopping");

                // clean out the disposables
                if (_performanceTimer != null)
                {
                    // Disposing the timer stops further callbacks from being queued before the
                    // objects they might log about are torn down.
                    _performanceTimer.Dispose();
                }                
                _performanceTimer = null;

                // shutdown the publisher objects
                foreach (Object marshalledObject in MarshalledObjects)
                {
                    // Only objects that implement IRemoteObjectShutdown are told to stop; other
                    // published objects stay as they are.
                    if (marshalledObject is IRemoteObjectShutdown)
                    {
                        (marshalledObject as IRemoteObjectShutdown).Shutdown();
                    }
                }

                // shutdown the pipe managers
                for (Int32 pipeManagerCounter = 0; pipeManagerCounter < Properties.Settings.Default.NumberOfPipeManagers; pipeManagerCounter++)
                {
                    // The bound comes from the setting, not from the array length, matching how
                    // OnStart sized and filled the array.
                    _pipeManagers[pipeManagerCounter].Stop();
                }

                // set the state to stopped
                _state = DataManagerStateEnum.Stopped;

                // log and sync
                Log.Info("Service stopped");
            }
            catch (Exception exception)
            {
                // The first exception ends the remaining shutdown steps, so State is left at
                // Stopping.
                Log.Error(exception);
            }
        }

        // log unhandled exceptions from any thread
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            // The exception object is written through its string form, which for an Exception
            // includes the message and stack trace.
            Log.FatalFormat("AppDomain exception occured ({0})", e.ExceptionObject);
        }

    }
}
