using System;
using System.ComponentModel;
using System.ServiceProcess;
using System.IO;
using QuariTo.AlbeNix.Archiver.Monitoring;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	/// <summary>
	/// Service that handles the monitoring queue. The service monitors the message queue, sends the
	/// messages to registered notification components and puts the messages on a central meta data storage queue
	/// where is picks it up and serves it up to registered meta data storage components.
	/// </summary>
	public class Service : System.ServiceProcess.ServiceBase
	{
		#region Variables

			/// <summary>
			/// Handle that monitors the message queue.
			/// </summary>
			private MonitoringQueue monitoringQueue;
 
			/// <summary>
			/// Required designer variable.
			/// </summary>
			private System.ComponentModel.Container components = null;

		#endregion

		#region Constructors

			/// <summary>
			/// Constructor
			/// </summary>
			public Service()
			{
				InitializeComponent();
			}

		#endregion


		#region Service

		// The main entry point for the process
		static void Main()
		{
			System.ServiceProcess.ServiceBase[] ServicesToRun;
	
			ServicesToRun = new System.ServiceProcess.ServiceBase[] { new Service() };

			System.ServiceProcess.ServiceBase.Run(ServicesToRun);
		}

		/// <summary>
		/// Does the designerwork for this Service class.
		/// </summary>
		private void InitializeComponent()
		{
			this.ServiceName = "AlbeNix.Archiver.Monitoring.Service";
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Called when the service is started.
		/// </summary>
		/// <param name="args">No parameters accepted.</param>
		protected override void OnStart(string[] args)
		{
			try
			{
				try
				{
					//	This throws if the object does not exist
					QuariTo.Utils.ADAccess.GetMonitor(QuariTo.Utils.ADAccess.MyDistinguishedName).Properties[Constants.adMonitorMsgQueueAttribute][0].ToString();
				}
				catch(Exception ex)
				{
					// Only this directory probe is logged to the local file; the exception message
					// is written without a newline or time, so entries run together.
					File.AppendAllText(@"c:\ppalog.txt", ex.Message);
				}

				//	Create and run the worker that monitors the message queue
				monitoringQueue = new MonitoringQueue();
				// Failures here are reported but OnStart returns normally, so the service shows as
				// running without listening.
				monitoringQueue.Startup();
			}
			catch(Exception ex)
			{	ErrorReporting.Report(ex);	}
		}

		/// <summary>
		/// Called when the service is stopped.
		/// </summary>
		protected override void OnStop()
		{
			try
			{
				// Null when construction in OnStart failed, so there is nothing to stop.
				if(monitoringQueue != null)
				{
					//	Stopping the queue and removing the event handler
					monitoringQueue.Shutdown();
					monitoringQueue.Dispose();
				}
			}
			catch(Exception ex)
			{	ErrorReporting.Report(ex);	}
		}

		#endregion

	}
}
