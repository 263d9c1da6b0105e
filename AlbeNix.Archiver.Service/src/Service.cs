/*
 * Hosts the archiver as a Windows service. Main hands it to the service control manager, and
 * OnStart sets up the whole process in a fixed order. It opens the TCP remoting channel, publishes
 * the remote singletons and makes sure the performance counter categories exist. It then
 * constructs the queues and monitors, loads configuration into them through Config.InitAllObjects,
 * and only then starts them. OnStop saves configuration and shuts the same components down. The
 * storage monitor, content remover and restore request handler are started and stopped only when
 * the DebugNoDBMonitoring switch is off.
 */
using System;
using System.Diagnostics;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

using System.ServiceProcess;

using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.Logger;
using QuariTo.RemoteFileStreaming;
using QuariTo.AlbeNix.Archiver.Restorer;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queues;
using QuariTo.AlbeNix.Archiver.Classes;
using QuariTo.AlbeNix.Archiver.Data.EntryPoint;

namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// Description of Service.
	/// </summary>	
	public class Service : ServiceBase
	{
        /// <summary>
        /// Stays empty unless the service is started with arguments, in which case OnStart stores
        /// the first one here.
        /// </summary>
        public static string defaultDataStorageConnectionString = "";

        #region Service Boilerplate Code

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// These are created in OnStart and used again in OnStop, so OnStop relies on OnStart
        /// having got far enough to create them.
        /// </summary>
        private DataCheckQueue dataCheckQueue = null;
        private DataFailedQueue dataFailedQueue = null;
        private DataStorageQueue dataStorageQueue = null;
        private MetadataExtractorQueue metaDataExtractorQueue = null;
        private MetadataStorageQueue metaDataStorageQueue = null;
        private StorageMonitor storageMonitor = null;
        private ContentRemover contentRemover = null;
        private RequestHandler restorerReqHandler = null;
        private XMLBuffer xmlBuf = null;

        public Service()
        {
            InitializeComponent();
        }

        // The main entry point for the process
        static void Main()
        {

            ServiceBase[] ServicesToRun;
        
            ServicesToRun = new ServiceBase[] { new Service() };
            // Hooked before the service runs so that an exception escaping any thread is logged.
            // The handler only logs, so the process still terminates.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            try
            {
                // Blocks until the service process stops; an exception escaping it is logged with
                // its message only, without the stack trace.
                ServiceBase.Run(ServicesToRun);
            }
            catch (Exception ex)
            {                
                Log.Write(String.Format("CRITICAL ERROR: {0}", ex.Message));
            }
        }

        /// <summary>
        /// A sink for un handled exceptions
        /// won't work with .net 1.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is typed as object; when it is an Exception, ToString includes the
            // type, message and stack trace.
            Log.Write("CRITICAL ERROR: CurrentDomain_UnhandledException ", e.ExceptionObject.ToString());
        }

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // Service1
            // 
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "AlbeNix.Archiver.Service";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
                
        /// <summary>
        /// Called at when the service is first started.
        /// NOTE: This function needs to be FAST in order to start up on time and not 
        /// blow up in the event logs!  If you have to do something that causes the thread
        /// to halt for some period of time, start another thread from within this thread
        /// and return immediately back to the "system" this is so the service wont produce
        /// errors on startup.  Really it's just a simple rule of thumb to make apps that
        /// don't cause the OS to spew errors.
        /// </summary>
		protected override void OnStart(string[] args) 
        {
            try
            {
                Logger.Log.Write("Service on start");
                // Only the first start argument is used; any others are ignored.
                if (args.Length > 0) { defaultDataStorageConnectionString = args[0]; }
                // Failures inside are caught and reported there, so start-up continues even if the
                // channel or the remote objects could not be registered.
                RegisterDotNetRemotingChannel(Config.DotNetRemotingPort);

                // Also reports and swallows its own failures, so missing counter categories do not
                // stop start-up.
                RegisterPerformanceCounterCategory();
                Logger.Log.Write("dataCheckQueue on start");
                dataCheckQueue = new DataCheckQueue();
                Logger.Log.Write("dataFailedQueue on start");
                dataFailedQueue = new DataFailedQueue();
                Logger.Log.Write("dataStorageQueue on start");
                dataStorageQueue = new DataStorageQueue();
                Logger.Log.Write("metaDataExtractorQueue on start");
                metaDataExtractorQueue = new MetadataExtractorQueue();
                Logger.Log.Write("metaDataStorageQueue on start");
                metaDataStorageQueue = new MetadataStorageQueue();
                Logger.Log.Write("storageMonitor on start");
                storageMonitor = new StorageMonitor();

                Logger.Log.Write("contentRemover on start");
                contentRemover = new ContentRemover();

                restorerReqHandler = new RequestHandler();

                Logger.Log.Write("xml buffer on start");
                xmlBuf = new XMLBuffer();
                
                // Init all objects from the configuration and start processing
                Config.InitAllObjects();
                

                // All Startup calls come after Config.InitAllObjects, so the components start with
                // configuration loaded; the failed-data queue is started first.
                dataFailedQueue.Startup();
                    dataCheckQueue.Startup();
                    dataStorageQueue.Startup();
                    metaDataExtractorQueue.Startup();
                    metaDataStorageQueue.Startup();

                xmlBuf.Startup();

                // With the debug switch set, these three components are constructed but never
                // started, and OnStop checks the same switch to skip shutting them down.
                if (Config.DebugNoDBMonitoring)
                    Log.Write("DEBUG: database monitoring disabled.");
                else
                {
                    Log.Write("storageMonitor on Startup");
                    storageMonitor.Startup();
                    Log.Write("contentRemover on Startup");
                    contentRemover.Start();
                    Log.Write("restorerReqHandler on Startup");
                    restorerReqHandler.Startup();
                }
                
                Log.Write("Service started");
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while starting service", ex.Message);
                Log.Write("STACK trace:" + ex.StackTrace);
                if(ex.InnerException != null)
                    Log.Write("Inner exception ", ex.InnerException.Message);
                ErrorReporting.Report(ex);
                // Rethrowing makes the service start fail. throw ex resets the stack trace to this
                // point, so the original trace survives only in the log line above.
                throw ex;
            }
        }
 
        /// <summary>
        /// Called when the service is stopped.
        /// </summary>
		protected override void OnStop()
        {
            Log.Write("Stopping service...");
            try
            {
                try
                {
                    // The save has its own try so that a failure is only logged and shutdown still
                    // proceeds.
                    Config.SaveData();
                }
                catch (Exception e)
                {
                    Logger.Log.Write(e.Message);
                }

                // The components are shut down one after another; an exception from any of them
                // skips all later ones and goes to the outer catch.
                xmlBuf.Shutdown();
                dataCheckQueue.Shutdown();
                dataStorageQueue.Shutdown();
                metaDataExtractorQueue.Shutdown();
                metaDataStorageQueue.Shutdown();
                dataFailedQueue.Shutdown();
                
                // Mirrors the check in OnStart, so only components that were started get shut
                // down.
                if (!Config.DebugNoDBMonitoring)
                {                
                    storageMonitor.Shutdown();
                    contentRemover.Stop();
                    restorerReqHandler.Shutdown();
                }
                Log.Write("Service stopped");
            }
            catch (Exception ex)
            {
                Log.Write("ERROR while stopping service", ex.Message);
                ErrorReporting.Report(ex);
            }
        }

        /// <summary>
        /// Unregister remoting objects
        /// </summary>
        private void UnRegisterDotNetRemotingChannel()
        {
            Log.Write("Unregistering .NET remoting objects...");
            try
            {
                // Uses the static channel assigned in RegisterDotNetRemotingChannel; a failure is
                // logged and reported but not rethrown.
                ChannelServices.UnregisterChannel(tcpChannel);
            }
            catch (Exception e)
            {
                Log.Write("ERROR while unregistering .NET remoting channel", e.Message);
                ErrorReporting.Report(ErrorCodeEnum.UnsuccessfulDotNetRegister, e);
            }
       }

        /// <summary>
        /// TCP channel for remoting    
        /// </summary>
        static TcpServerChannel tcpChannel = null;

        /// <summary>
        /// Register remoting objects
        /// </summary>
        /// <param name="port">This port is used for both remoting and file streaming </param>
        private static void RegisterDotNetRemotingChannel(int port)
        {
            Log.Write("Registering .NET remoting objects... (" + port + ")");
            try
            {
                // TypeFilterLevel.Low limits which types the binary formatter deserializes from
                // incoming calls; for example, object references and delegates cannot be passed in
                // as arguments.
                BinaryServerFormatterSinkProvider soinkProvider = new BinaryServerFormatterSinkProvider();
                soinkProvider.TypeFilterLevel = TypeFilterLevel.Low;

                // If the port is already in use, this throws; the error is reported, and the
                // object registration in the next try still runs.
                tcpChannel = new TcpServerChannel("AlbeNix Archiver", port, soinkProvider);
                // The false argument registers the channel without security, so it neither
                // authenticates nor encrypts.
                ChannelServices.RegisterChannel(tcpChannel, false);
            }
            catch (Exception e)
            {
                Log.Write("ERROR while registering .NET remoting channel", e.Message);
                ErrorReporting.Report(ErrorCodeEnum.UnsuccessfulDotNetRegister, e);
            }

            try
            {
                // Remoting objects are registered here. They are instantiated
                // when the remote call arrives.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(Remoting.DataAccess),
                    "QuariTo.AlbeNix.Archiver.Remoting.DataAccess",
                    WellKnownObjectMode.Singleton);
                // Each type is published under its full type name as the URI. Singleton means one
                // shared instance serves every client, so any state these classes keep, such as
                // RestoreWorker's progress fields, is shared across callers.
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(Remoting.Configuration),
                    "QuariTo.AlbeNix.Archiver.Remoting.Configuration",
                    WellKnownObjectMode.Singleton);
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(Remoting.RemoteControlBase),                   
                    "QuariTo.AlbeNix.Archiver.Remoting.RemoteControl",
                    WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                                typeof(DataEntryPoint),
                                "QuariTo.AlbeNix.Archiver.Remoting.DataEntryPoint",
                                WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(UpdateStubbedItems),                                        
                    "QuariTo.AlbeNix.Archiver.Remoting.UpdateStubbedItems",
                    WellKnownObjectMode.Singleton);
                
                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(RestoreWorker),                    
                    "QuariTo.AlbeNix.Archiver.Remoting.RestoreWorker",
                    WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(AntiVirusInfo),
                    "QuariTo.AlbeNix.Archiver.Remoting.AntiVirusInfo",
                    WellKnownObjectMode.Singleton);

                RemotingConfiguration.RegisterWellKnownServiceType(
                    typeof(Remoting.RemoteRestorer),
                    "QuariTo.AlbeNix.Archiver.Remoting.RemoteRestorer",
                    WellKnownObjectMode.Singleton);

                // Off sends full exception details, including stack traces, to every remote caller
                // instead of a generic error.
                RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;

                Logger.Log.Write("Registering RemoteFileStreaming.Server...");
                Server.Register(port, false);

                Log.Write("Registering .NET remoting objects OK");
            }
            catch (Exception e)
            {
                Log.Write("ERROR while registering .NET remoting objects", e.Message);
                ErrorReporting.Report(ErrorCodeEnum.UnsuccessfulDotNetRegister, e);
            }
        }

        /// <summary>
        /// Register our performance counters.
        /// </summary>
        private static void RegisterPerformanceCounterCategory()
        {
            try
            {
                Log.Write("Registering Performance objects...");
                // A category is created only when it is missing, so counters added to it later
                // will not appear on a machine where it already exists until the category is
                // deleted and recreated.
                if (!PerformanceCounterCategory.Exists(Constants.perfCounterQueueCategoryName))
                {
                    CounterCreationDataCollection ccdc = new CounterCreationDataCollection();

                    // Instantiate the Counters and add them to the CounterCreationDataCollection.
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterNumberOfItemsProcessedInQueueName,
                            Constants.perfCounterNumberOfItemsProcessedInQueueDescription,
                            PerformanceCounterType.NumberOfItems32));
                    // An AverageTimer32 counter needs its AverageBase counter added directly after
                    // it, so these two must stay adjacent and in this order.
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAvgTimeOfItemsProcessedInQueueName,
                            Constants.perfCounterAvgTimeOfItemsProcessedInQueueDescription,
                            PerformanceCounterType.AverageTimer32));
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAvgTimeOfItemsProcessedInQueueBaseName,
                            Constants.perfCounterAvgTimeOfItemsProcessedInQueueBaseDescription,
                            PerformanceCounterType.AverageBase));

                    // MultiInstance allows several named instances of each counter in the
                    // category.
                    PerformanceCounterCategory.Create(Constants.perfCounterQueueCategoryName,
                        Constants.perfCounterQueueCategoryDescription,
                        PerformanceCounterCategoryType.MultiInstance, ccdc);
                }

                if (!PerformanceCounterCategory.Exists(Constants.perfCounterExtractorCategoryName))
                {
                    CounterCreationDataCollection ccdc = new CounterCreationDataCollection();

                    // Instantiate the Counters and add them to the CounterCreationDataCollection.
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterNumberOfItemsProcessedInExtractorName,
                            Constants.perfCounterNumberOfItemsProcessedInExtractorDescription,
                            PerformanceCounterType.NumberOfItems32));
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAvgTimeOfItemsProcessedInExtractorName,
                            Constants.perfCounterAvgTimeOfItemsProcessedInExtractorDescription,
                            PerformanceCounterType.AverageTimer32));
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAvgTimeOfItemsProcessedInExtractorBaseName,
                            Constants.perfCounterAvgTimeOfItemsProcessedInExtractorBaseDescription,
                            PerformanceCounterType.AverageBase));

                    PerformanceCounterCategory.Create(Constants.perfCounterExtractorCategoryName,
                        Constants.perfCounterExtractorCategoryDescription,
                        PerformanceCounterCategoryType.MultiInstance, ccdc);
                }

                // This category holds four plain item counts and no averaged timers, so it needs
                // no base counter.
                if (!PerformanceCounterCategory.Exists(Constants.perfCounterAVCategoryName))
                {
                    CounterCreationDataCollection ccdc = new CounterCreationDataCollection();

                    // Instantiate the Counters and add them to the CounterCreationDataCollection.
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAVNumberOfItemsScannedName,
                            Constants.perfCounterAVNumberOfItemsScannedDescription,
                            PerformanceCounterType.NumberOfItems32));
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAVNumberOfItemsInfectedName,
                            Constants.perfCounterAVNumberOfItemsInfectedDescription,
                            PerformanceCounterType.NumberOfItems32));
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAVNumberOfItemsCleanedName,
                            Constants.perfCounterAVNumberOfItemsCleanedDescription,
                            PerformanceCounterType.NumberOfItems32));
                    ccdc.Add(new CounterCreationData(
                            Constants.perfCounterAVNumberOfItemsMovedName,
                            Constants.perfCounterAVNumberOfItemsMovedDescription,
                            PerformanceCounterType.NumberOfItems32));

                    PerformanceCounterCategory.Create(Constants.perfCounterAVCategoryName,
                        Constants.perfCounterAVCategoryDescription,
                        PerformanceCounterCategoryType.MultiInstance, ccdc);
                }
                Log.Write("Registering Performance objects OK");
            }
            catch (Exception e)
            {
                // Counter failures, such as lacking the rights to create categories, are reported,
                // and start-up continues without the counters.
                Log.Write("ERROR while registering Performance objects", e.Message);
                ErrorReporting.Report(ErrorCodeEnum.PerformanceCounterException, e);
            }
        }
    }
}
