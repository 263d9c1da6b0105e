/*
 * Owns the lifecycle of the shared monitoring QueueMonitor. The constructor creates the monitor
 * from the directory-configured path and stores it in Config, so Status, Startup and Shutdown must
 * follow construction. Startup subscribes to new entries and then listens, and Shutdown reverses
 * both steps. Each entry is handed to a NotificationWorker on the thread pool, so the listening
 * thread does not wait for the notification components. Lifecycle failures are reported and then
 * rethrown, while failures to queue an entry are reported together with that entry's data and not
 * rethrown.
 */
using System;
using System.Threading;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Queuing;

namespace QuariTo.AlbeNix.Archiver.Monitoring
{
	/// <summary>
	/// Serves up messages submitted by the Transport hook
	/// </summary>
	public class MonitoringQueue : IDisposable
	{
		public MonitorStatus Status
		{
			get{	return Config.MonitoringQueueMonitor.Status;	}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public MonitoringQueue()
		{
			try
			{
				// Replaces any monitor already held in Config, so a second instance would take
				// over the shared reference.
				Config.MonitoringQueueMonitor = new QueueMonitor(Config.MonitoringQueuePath, false);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.MonitoringServiceConstructorFailure, ex );
				throw ex;
			}
		}

		public void Dispose()
		{
		}


		public void Startup()
		{
			try
			{
				// The handler is attached before Listen so entries that arrive straight away are
				// not missed.
				Config.MonitoringQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
				Config.MonitoringQueueMonitor.Listen();
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.MonitoringServiceStartFailure, ex );
				throw ex;
			}
		}

		public void Shutdown()
		{
			try
			{
				Config.MonitoringQueueMonitor.StopListen();
				// A new delegate still removes the earlier one because delegate equality compares
				// the target and method.
				Config.MonitoringQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.MonitoringServiceStopFailure, ex );
				throw ex;
			}
		}

		/// <summary>
		/// Called when a new message has arrived in the queue
		/// </summary>
		/// <param name="sender">The instance that sent the event</param>
		/// <param name="e">The eventarguments</param>
		private void queueMonitor_NewQueueEntry(object sender, QueueEventArgs e)
		{
			try
			{
				NotificationWorker nh = new NotificationWorker( e.Data );
				// The state argument is null; the worker already holds the document.
				ThreadPool.QueueUserWorkItem( new WaitCallback(nh.Analyze) );
			}
			catch(Exception ex)
			{
				ErrorReporting.Report(new XmlDataException(e.Data, ErrorCodeEnum.MonitoringServiceQueuingFailure, ex ) );
			}
		}
	}
}
