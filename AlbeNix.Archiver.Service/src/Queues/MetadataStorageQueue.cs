/*
 * Consumes the metadata storage queue that MetadataExtractorWorker fills, writing each document
 * through Config.MetaDataStorageDriver. A failed write is requeued until the message's retry count
 * reaches Constants.MaxQueueRetryCount, and then the document goes to the storage failed queue
 * along with a process error report. The shared Config.MetaDataStorageQueueMonitor is created in
 * the constructor, subscribed in Startup, unsubscribed in Shutdown, and started or stopped by the
 * schedule tick based on the service flag and a driver connection test. Every item updates the
 * queue counters and commits its transaction.
 */
using System;
using System.Diagnostics;
using System.Messaging;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Classes.Exceptions;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Queues
{
	/// <summary>
	/// Queue monitor for MetadataStorageQueue
	/// </summary>
	public class MetadataStorageQueue : ScheduleCheckEvent
	{
        private PerformanceCounter perfCounterNumberOfItemsProcessedInQueue;
        private PerformanceCounter perfCounterAvgTimeOfItemsProcessedInQueue;
        private PerformanceCounter perfCounterAvgTimeOfItemsProcessedInQueueBase;
        
		#region Properties

		/// <summary>
		/// Get / return status of queue monitor
		/// </summary>
		public MonitorStatus Status
		{
			get
			{
				return Config.MetaDataStorageQueueMonitor.Status;
			}
		}

		#endregion

		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		public MetadataStorageQueue()
		{
			try
			{
				// Start queue monitor
				Config.MetaDataStorageQueueMonitor = new QueueMonitor(Config.MetaDataStorageQueuePath, true);

                // These counters are opened as writable under the metadata storage instance name.
                // A failure opening any of them is reported and rethrown after the monitor has
                // already been stored in Config.
                perfCounterNumberOfItemsProcessedInQueue = new PerformanceCounter(Constants.perfCounterQueueCategoryName,
                                                                                  Constants.perfCounterNumberOfItemsProcessedInQueueName,
                                                                                  Constants.perfCounterMetaDataStorageInstance,
                                                                                  false);
                perfCounterAvgTimeOfItemsProcessedInQueue = new PerformanceCounter(Constants.perfCounterQueueCategoryName,
                                                                                   Constants.perfCounterAvgTimeOfItemsProcessedInQueueName,
                                                                                   Constants.perfCounterMetaDataStorageInstance,
                                                                                   false);
                perfCounterAvgTimeOfItemsProcessedInQueueBase = new PerformanceCounter(Constants.perfCounterQueueCategoryName,
                                                                                       Constants.perfCounterAvgTimeOfItemsProcessedInQueueBaseName,
                                                                                       Constants.perfCounterMetaDataStorageInstance,
                                                                                       false);
            }
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.initialize, ex);
				throw ex;
			}
		}	
		
		#endregion

		#region Methods
		
		/// <summary>
		/// Disposal of all resources and prepare to die
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Startup and initialize this instance 
		/// </summary>
		public void Startup()
		{
			Log.Write("MetadataStorageQueue starting...");

			// Setup new queue entry event
			try
			{
				Config.MetaDataStorageQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStart, ex);
				throw ex;
			}

			// Setup schedule event
			try
			{
				Tick += new EventHandler(MetadataStorageQueue_ScheduleCheckTick);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStart, ex);
				throw ex;
			}

			Log.Write("MetadataStorageQueue started");		
		}

		/// <summary>
		/// Stop and shutdown MetadataStorageQueue
		/// </summary>
		public void Shutdown()
		{
			Log.Write("MetadataStorageQueue stopping...");

			// Remove schedule event
			try
			{
				Tick -= new EventHandler(MetadataStorageQueue_ScheduleCheckTick);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStop, ex);
				throw ex;
			}

			// Stop queue monitors
			try
			{
				// StopListen runs before the handler is detached. An exception from either call is
				// reported and rethrown, so the stopped message is not logged.
				Config.MetaDataStorageQueueMonitor.StopListen();
				Config.MetaDataStorageQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStop, ex);
				throw ex;
			}

			Log.Write("MetadataStorageQueue stopped");
		}

		/// <summary>
		/// Handle a tick from a active schedule.
		/// </summary>
		/// <remarks>
		/// Used to check service enabled, metadata storage connection etc.
		/// </remarks>
		[MethodImpl(MethodImplOptions.Synchronized)] 
		private void MetadataStorageQueue_ScheduleCheckTick(object sender, EventArgs e)
		{
			// Because the method is marked Synchronized, it locks on this instance, so ticks run
			// one at a time.
			try
			{
				string error = "";
				if (!Config.ServiceEnabled || !Config.MetaDataStorageDriver.Test(Config.MetaDataStorageConnectionString, out error))
				{
                    // A failed test is reported only while the monitor is Started. As long as
                    // StopListen leaves a status other than Started, a long outage is reported
                    // once, on the tick that stops the monitor. A disabled service never reports,
                    // because Test is skipped and error stays empty.
                    if (Config.MetaDataStorageQueueMonitor.Status == MonitorStatus.Started && error.Length > 0)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.databaseConnectionTest, error);
                    }

					// Stop queue monitor
					try
					{
						if (Config.MetaDataStorageQueueMonitor.Status != MonitorStatus.Stopped) 
						{
							Config.MetaDataStorageQueueMonitor.StopListen();
						}
					}
					catch (Exception ex)
					{
						ErrorReporting.Report(ErrorCodeEnum.eventStop, ex);
					}

					return;
				}
				else
				{
					try
					{
						// Any status other than Started triggers Listen, so the first healthy tick
						// after an outage resumes consumption.
						if (Config.MetaDataStorageQueueMonitor.Status != MonitorStatus.Started) Config.MetaDataStorageQueueMonitor.Listen();
					}
					catch (Exception ex)
					{
						ErrorReporting.Report(ErrorCodeEnum.eventStart, ex);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.Critical, ex);
				Log.WriteDetails("CRITICAL ERROR, shutting down...");
				// This aborts the thread that raised the tick, after the Critical report.
				Thread.CurrentThread.Abort();
			}
		}

		/// <summary>
		/// Event handler for when a new queue message arrives
		/// </summary>
		private void queueMonitor_NewQueueEntry(object sender, QueueEventArgs e)
		{
			// read queue entry
			XmlDocument xmlInDoc = e.Data;

			// Read path, for error logging purpose only
			string path = "";
			
			try
			{
				Log.Write("MetadataStorageQueue: New item");
				
				long t1 = 0;
                PerformanceCounterUtils.QueryPerformanceCounter(ref t1);
				
				try
				{
					// Read path
					try
					{
						// The path lookup has its own empty catch, so a missing VALUE_REFERENCES
						// node only leaves path empty for the logs and does not stop the store.
						path = xmlInDoc.SelectSingleNode("ROOT/DATA/VALUE_REFERENCES").LastChild.Attributes["path"].Value;
					}
					catch{}

					try
					{
						// Only the Failed flag of the driver result is checked; any other
						// combination counts as stored. If the driver throws, that exception is
						// not a MetaDataStorageFailedException, so it passes straight to the outer
						// catch.
						MetaStorageResult result = Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, xmlInDoc);
						if ((result & MetaStorageResult.Failed) != 0) throw new MetaDataStorageFailedException("Metadata Storage failed");
					}
					catch(MetaDataStorageFailedException ex)
					{
						// No exceptions to catch
						throw ex;
					}
				}
				finally
				{
                    // The counters are updated in finally, so failed attempts are counted too. A
                    // document that is requeued counts once per attempt.
                    IncreatePerformanceCounters(t1);
				}
			}
			catch(Exception ex)	
			{
				Log.Write("MetadataStorageQueue: EXCEPTION!", ex.Message, ex.StackTrace, path);
				ErrorReporting.Report(new LocalizedException(path, ex.Message, ex));

				// Retries are limited by the message's RetryCount. For example, with
				// MaxQueueRetryCount 3, counts 0, 1 and 2 are requeued and count 3 goes to the
				// failed queue.
				if (e.RetryCount < Constants.MaxQueueRetryCount) 
				{
					e.Requeue(xmlInDoc);
				}
				else	
				{
					// put into failed queue
					if (ex is MetaDataStorageFailedException) Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.MetadataStorageFailed, QueueLocationEnum.MetaDataStorageFailed);
					else Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.General, QueueLocationEnum.MetaDataStorageFailed);
					// The failed-queue reason depends on the exception type:
					// MetaDataStorageFailedException gets MetadataStorageFailed and anything else
					// gets General. Both cases also get a process error report naming the storage
					// driver.
					ErrorReporting.ReportProcessError(Config.MetadataStorageDriverName, Constants.ERR_META_STORE, ex.Message, ex.StackTrace, xmlInDoc);
				}
			}
			finally
			{
				// Commit transaction
				try
				{
					// The commit runs after a successful store, a requeue or a failed-queue add. A
					// commit error is only logged and reported as Critical. The item is not added
					// to a failed queue, unlike in the extractor queue.
					e.Transaction.Commit();
				}
				catch (Exception ex) 
				{
					Log.Write(ex.Message);
					ErrorReporting.Report(ErrorCodeEnum.Critical, new LocalizedException(path, ex.Message, ex));
				}
			}
		}

        /// <summary>
        ///  IncreatePerformanceCounters
        /// </summary>
        /// <param name="startTime"></param>
        private void IncreatePerformanceCounters(long startTime)
        {
            try
            {
                long t2 = 0;
                PerformanceCounterUtils.QueryPerformanceCounter(ref t2);

                perfCounterNumberOfItemsProcessedInQueue.Increment();
                // The time counter gets the timestamp difference and its base gets one per item,
                // for example 800 and 1. Errors are reported and swallowed.
                perfCounterAvgTimeOfItemsProcessedInQueue.IncrementBy(t2 - startTime);
                perfCounterAvgTimeOfItemsProcessedInQueueBase.Increment();
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.PerformanceCounter, ex);
            }
        }
        #endregion
	}
}
