/*
 * Runs as a Windows service whose start step builds the shared log from settings plus a registry
 * path, then creates the Monitor that polls in the background. Log, MonitorObject and State are
 * static so the monitor thread can read them, and it keeps polling only while State is Started.
 */
using System;
using System.ServiceProcess;
using QuariTo.Common;
using QuariTo.Logging;
using DataManagerStateEnum = QuariTo.DataManager.DataManagerStateEnum;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Client.Outlook.Properties;

namespace QuariTo.AlbeNix.Signatures.Client.Outlook {
    public partial class Client : ServiceBase {
    #region Private Fields	
        private static Monitor _monitorObject;

        private static Log _log;
        private static DataManagerStateEnum _state;

    #endregion

    #region Public Properties

	    public static Monitor MonitorObject {
		    get { return _monitorObject; }
	    }

	    public static Log Log {
		    get { return _log; }
	    }

	    public static DataManagerStateEnum State {
		    get { return _state; }
	    }

    #endregion

    #region Constructors & Destructors

		public Client() {
			InitializeComponent();
		}

    #endregion

    #region Public Methods

        /// <summary>
        /// Lets the service run outside the service control manager by calling the start logic
        /// directly with no arguments.
        /// </summary>
        public void DebugStart() {
            this.OnStart(null);
        }

    #endregion

    #region Service Methods

        protected override void OnStart(string[] args) {
            try {
                System.Threading.Thread.CurrentThread.Name = "MAIN";
                // Any exception that escapes a thread in this domain is logged as fatal by the
                // handler below.
                AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException; 
                _state = DataManagerStateEnum.Starting;
                // The log folder comes from a local-machine registry value and falls back to the
                // current directory; an unknown DebugLogFormat name makes Enum.Parse throw, which
                // goes to the catch and stops the service.
                _log = new Log(Settings.Default.DebugLogName,
                        System.IO.Path.Combine(
                            RegistryAccess.GetLMValue("SOFTWARE\\QuariTo\\AlbeNix\\Signatures client", Constants.regLogPath, System.Environment.CurrentDirectory),
                            Settings.Default.DebugLogFilename),
                        Settings.Default.DebugLogMaxSize,
                        (LogFormatEnum) Enum.Parse(typeof(LogFormatEnum), Settings.Default.DebugLogFormat));
                Client.Log.Info("Service starting...");
		        _monitorObject = new Monitor(Client.Log); 
		        // Set only after the monitor exists, and the monitor loop keeps running only while
		        // this value is Started.
		        _state = DataManagerStateEnum.Started;
                Client.Log.Info("Service started");
            } catch (Exception ex) {
                Client.Log.Fatal(ex);
                this.Stop();
            }
        }

	    protected override void OnStop() {
            try {
                _state = DataManagerStateEnum.Stopping;
                Client.Log.Info("Service stopping");
		        // Leaving Started makes the monitor's one-second sleep checks and its outer loop
		        // end, so the thread stops on its own.
		        _state = DataManagerStateEnum.Stopped;
                Client.Log.Info("Service stopped");
            } catch (Exception ex) {
                Client.Log.Error(ex);
            }
	    }
        #endregion

        #region Event Handlers

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
            Client.Log.FatalFormat("AppDomain exception occured ({0})", e.ExceptionObject);
        }
        #endregion
    }
}
