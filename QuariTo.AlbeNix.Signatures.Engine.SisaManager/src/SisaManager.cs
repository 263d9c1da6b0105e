/*
 * Runs a Windows service that exposes ExchangeUpdater as a singleton over a TCP remoting channel.
 * OnStart first builds the static log, using Settings and registry values for the product type,
 * log folder and port. It then registers a binary-formatted server channel and the well-known
 * type, and OnStop unregisters that channel. The static log is shared by every method, so OnStop
 * and the unhandled-exception handler depend on OnStart having created it. A failure during start
 * is passed to Log.Fatal, and the service then calls Stop.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.ServiceProcess;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Collections.Specialized;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using QuariTo.AlbeNix.Signatures.Engine.Sisa.Properties;

namespace QuariTo.AlbeNix.Signatures.Engine.Sisa
{
    public class SisaManager : ServiceBase
    {
        private System.ComponentModel.IContainer components;
        private IChannel channel;
        static Log _log;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = "AlbeNix.Signatures.SisaManager";
        }

        public SisaManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the log created in OnStart; it stays null until OnStart has run.
        /// </summary>
        public static Log Log { get { return _log; } }

        /// <summary>
        /// Runs the start sequence outside the service control manager, passing null arguments,
        /// which OnStart never reads.
        /// </summary>
        public void DebugStart()
        {
            OnStart(null);
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                Thread.CurrentThread.Name = "MAIN";
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                // Enum.Parse throws if ProductTypeName or DebugLogFormat matches no enum member,
                // so a bad setting ends in the catch block below.
                _log = new Log(
                    Settings.Default.DebugLogName,
                    Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), Constants.regLogPath, System.Environment.CurrentDirectory), Settings.Default.DebugLogFilename),
                    Settings.Default.DebugLogMaxSize,
                    (LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), Settings.Default.DebugLogFormat));

                _log.Info("Service starting...");

                //get the port from the registry
                int nPort = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "SisaPort", 8031);
                // The channel listens on the registry port, which falls back to 8031 when the
                // registry gives no value.
                ListDictionary properties = new ListDictionary();
                properties.Add("name", "");
                properties.Add("port", nPort);
                
                IServerChannelSinkProvider prov = new BinaryServerFormatterSinkProvider();

                //Keep TypeFilterLevel at Low so that only the types permitted at that level are deserialized
                //from incoming messages.
                (prov as BinaryServerFormatterSinkProvider).TypeFilterLevel = TypeFilterLevel.Low;

                // create the channel
                channel = new TcpServerChannel(properties, prov);
                // The second argument turns channel security on only when UseNetSecurity is true,
                // and its default is False.
                ChannelServices.RegisterChannel(channel, Settings.Default.UseNetSecurity);

                // register the remotable object
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ExchangeUpdater), typeof(ExchangeUpdater).ToString(), WellKnownObjectMode.Singleton);

                Log.DebugFormat("{0}->tcp://{1}:{2}", typeof(ExchangeUpdater), typeof(ExchangeUpdater), nPort);
                Log.Info("Service started");
            }
            catch (Exception ex)
            {
                Log.Fatal(ex);
                // Stop lets OnStop run even when the channel was never created.
                Stop();
            }
        }

        protected override void OnStop()
        {
            try
            {
                Log.Info("Service stopping");
                // The channel is still null here if OnStart failed before building it.
                if (channel != null)
                    ChannelServices.UnregisterChannel(channel);

                Log.Info("Service stopped");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The handler only logs the exception object and takes no other action.
            Log.FatalFormat("AppDomain exception occured ({0})", e.ExceptionObject);
        }
    }
}
