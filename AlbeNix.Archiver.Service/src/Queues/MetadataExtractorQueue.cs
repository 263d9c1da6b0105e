/*
 * Takes XML items from the metadata extractor queue, checks them, adds the data vault identity to
 * them, writes storage and location metadata, and then runs a MetadataExtractorWorker on its own
 * thread with a configurable timeout. The monitor lives in the shared
 * Config.MetaDataExtractorQueueMonitor: the constructor creates it, Startup subscribes to it,
 * Shutdown unsubscribes from it, and the schedule tick starts or stops it. Within this class, the
 * tick handler is the only place that calls Listen. Every item ends the same way, whether it
 * succeeded, was skipped or failed: the queue counters are updated and its transaction is
 * committed.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Messaging;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Classes.Exceptions;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Queues
{
	/// <summary>
	/// Queue monitor for MetaData extractor queue
	/// </summary>
	public class MetadataExtractorQueue : ScheduleCheckEvent
	{
        /// <summary>
        /// These are queue-level counters for the extractor instance. IncreatePerformanceCounters
        /// always updates the time counter and its base together, so the pair holds summed elapsed
        /// time and the item count.
        /// </summary>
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
				return Config.MetaDataExtractorQueueMonitor.Status;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MetadataExtractorQueue()
		{
			// The monitor is stored in Config before the counters are opened. If a counter fails
			// to open, the monitor stays assigned even though the constructor reports the error
			// and rethrows.
			try
			{
				// Start queue monitor
				Config.MetaDataExtractorQueueMonitor = new QueueMonitor(Config.MetaDataExtractorQueuePath, true);

                perfCounterNumberOfItemsProcessedInQueue = new PerformanceCounter(Constants.perfCounterQueueCategoryName,
                                                                                  Constants.perfCounterNumberOfItemsProcessedInQueueName,
                                                                                  Constants.perfCounterMetaDataExtractorInstance,
                                                                                  false);
                perfCounterAvgTimeOfItemsProcessedInQueue = new PerformanceCounter(Constants.perfCounterQueueCategoryName,
                                                                                   Constants.perfCounterAvgTimeOfItemsProcessedInQueueName,
                                                                                   Constants.perfCounterMetaDataExtractorInstance,
                                                                                   false);
                perfCounterAvgTimeOfItemsProcessedInQueueBase = new PerformanceCounter(Constants.perfCounterQueueCategoryName,
                                                                                       Constants.perfCounterAvgTimeOfItemsProcessedInQueueBaseName,
                                                                                       Constants.perfCounterMetaDataExtractorInstance,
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
			Log.Write("MetadataExtractorQueue starting...");

			// Setup new queue entry event
			try
			{
				Config.MetaDataExtractorQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStart, ex);
				throw ex;
			}

			// Setup schedule event
			try
			{
				// Tick comes from the ScheduleCheckEvent base. From this point on, each tick
				// decides whether the monitor should be listening.
				Tick += new EventHandler(MetadataExtractorQueue_ScheduleCheckTick);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStart, ex);
				throw ex;
			}

			Log.Write("MetadataExtractorQueue started.");
		}

		/// <summary>
		/// Stop and shutdown MetadataExtractorQueue
		/// </summary>
		public void Shutdown()
		{
			Log.Write("MetadataExtractorQueue stopping...");

			// Remove schedule event
			try
			{
				Tick -= new EventHandler(MetadataExtractorQueue_ScheduleCheckTick);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStop, ex);
				throw ex;
			}

			// Stop queue monitors
			try
			{
				Config.MetaDataExtractorQueueMonitor.StopListen();
				Config.MetaDataExtractorQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
			}
			catch (Exception ex)
			{
				ErrorReporting.Report(ErrorCodeEnum.eventStop, ex);
				throw ex;
			}

			Log.Write("MetadataExtractorQueue stopped.");
		}

		/// <summary>
		/// Handle a tick from a active schedule.
		/// </summary>
		/// <remarks>
		/// Used to check service enabled, metadata storage connection etc.
		/// </remarks>
		[MethodImpl(MethodImplOptions.Synchronized)] 
		private void MetadataExtractorQueue_ScheduleCheckTick(object sender, EventArgs e)
		{
			// Because the method is marked Synchronized, it locks on this instance, so overlapping
			// ticks run one at a time.
			try
			{
				string error = "";
				// When the service is disabled, the || short-circuits and Test is never called, so
				// error stays empty and nothing is reported. Only a failed connection test that
				// returns a non-empty message is reported. In both cases the monitor is stopped.
				if (!Config.ServiceEnabled || !Config.MetaDataStorageDriver.Test(Config.MetaDataStorageConnectionString, out error))
				{
					if (error.Length > 0) ErrorReporting.Report(ErrorCodeEnum.databaseConnectionTest, error);
			
					// Stop queue monitor
					try
					{
						if (Config.MetaDataExtractorQueueMonitor.Status != MonitorStatus.Stopped) 
						{
							Config.MetaDataExtractorQueueMonitor.StopListen();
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
						// Listen is called for any status other than Started, so the first healthy
						// tick after an outage or a disable restarts consumption.
						if (Config.MetaDataExtractorQueueMonitor.Status != MonitorStatus.Started) Config.MetaDataExtractorQueueMonitor.Listen();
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
				// This aborts the thread that raised the tick, after the Critical report. Only
				// exceptions from outside the inner try blocks get here, such as the Config reads
				// or the driver test throwing.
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
				// Reads the path attribute of the last child under ROOT/DATA/VALUE_REFERENCES. If
				// the node or attribute is missing, the lookup throws and the empty catch leaves
				// path as an empty string, which then appears in the logs.
				path = xmlInDoc.SelectSingleNode("ROOT/DATA/VALUE_REFERENCES").LastChild.Attributes["path"].Value;
			}
			catch{}

			try
			{
				Log.Write("MetadataExtractorQueue: New item");

				long t1 = 0;
				PerformanceCounterUtils.QueryPerformanceCounter(ref t1);

				try
				{
					// Validate data
					if (!ArchiverData.Exists(xmlInDoc))
						throw new NoArchiverDataException();

					// Create archiver instance
					new ArchiverData(xmlInDoc);
				
					// Update datavault name, id and location id
					ArchiverDataVault vault = new ArchiverDataVault();
					// The vault name and ids come from Config. XMLExImp serializes them, and the
					// node is imported into this document and appended under the root element, so
					// both the storage write and the worker see it.
					vault.name = Config.DataVaultName;
					vault.datavaultid = Config.DataVaultId;
					vault.datavaultlocationid = Config.DataVaultLocationId;
					xmlInDoc.DocumentElement.AppendChild(xmlInDoc.ImportNode(XMLExImp.ToNode(typeof(ArchiverDataVault), vault), true));

					// Store MetaData (site / user, etc.)
					MetaStorageResult result = DataAccessUtils.WriteMetaDataStorageAndLocation(xmlInDoc);
					// The storage result is tested as flags. If the Failed bit is set, the item
					// goes to the failed queue through the catch below. SkipLocation is only
					// checked when Failed is clear.
					if ((result & MetaStorageResult.Failed) != 0) throw new MetadataExtractorFailedException("Metadata Extractor Store failed");
					if ((result & MetaStorageResult.SkipLocation) != 0)
					{
						Log.Write("MetadataExtractorQueue: Skipping metadata extraction (Skip result from WriteMetaDataStorageAndLocation) at path " + path);

						// Remove temporary datastream data
						XmlClassUtils.RemoveTemporaryDataStreams(xmlInDoc, QueueLocationEnum.MetaDataExtractorFailed);

						// Returning here skips the worker but still passes through both finally
						// blocks, so the counters are updated and the transaction is committed.
						return;
					}

					Log.Write("MetadataExtractorQueue: Running worker thread at path " + path);

					MetadataExtractorWorker worker = new MetadataExtractorWorker(this, e.Transaction, xmlInDoc);
					DateTime timeOut = DateTime.Now.Add(Config.MetaDataExtractorsTimeout);
					Thread analyzeThread = new Thread(new ThreadStart(worker.Analyze));
					analyzeThread.Start();

					// Wait for thread to finish
					do {} while (analyzeThread.Join(new TimeSpan(0, 0, 15)) == false && DateTime.Now <= timeOut);

					// Kill thread if timeout
					if (DateTime.Now > timeOut)
					{
						// The timeout decision uses only the clock. If the deadline has passed at
						// this point, the worker is aborted and the item is recorded as timed out.
						analyzeThread.Abort();
						throw new ThreadTimeOutException("Metadata extractor thread timeout.");
					}

					// Analysis failed
					if ((worker.result & MetaExtractorResult.Failed) != 0)
					{
						throw new MetadataExtractorFailedException("Metadata extraction failed");
					}

					// Remove temporary datastream data
					XmlClassUtils.RemoveTemporaryDataStreams(xmlInDoc, QueueLocationEnum.MetaDataExtractorFailed);
				}
				catch (ThreadTimeOutException ex)
				{
                    Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.metaDataExtractorTimeOut, QueueLocationEnum.MetaDataExtractorFailed, true);
                    // isReQueued no matter
				}
				catch (MetadataExtractorFailedException ex)
				{
					Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.MetadataExtractorFailed, QueueLocationEnum.MetaDataExtractorFailed, true);
                    // isReQueued no matter
				}
				catch (NoArchiverDataException ex)
				{
					// No ARCHIVERDATA object found by this service, but nobody else can recover this file
					Log.Write("MetadataExtractorQueue: NO ARCHIVER DATA! at path " + path);
					Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.wrongOrMissingArchiverData, QueueLocationEnum.MetaDataExtractorFailed, true);
                    ErrorReporting.Report(ErrorCodeEnum.objectError, "No ArchiverData object found in XML at path " + path);
				}
				catch (Exception ex)
				{
					// Any other failure ends up here and is recorded with reason General, along
					// with its message, stack trace and path. This includes the ArchiverData
					// constructor throwing, the vault serialization, and the worker constructor
					// failing to open its monitors.
					Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.General, QueueLocationEnum.MetaDataExtractorFailed, true);
                    Log.Write("MetadataExtractorQueue: EXCEPTION!", ex.Message, ex.StackTrace, path);
                    ErrorReporting.Report(ex);
                }
                finally
                {
                    IncreatePerformanceCounters(t1);
                }
			}
			catch(Exception ex)	// Possible fail to add to failed queue
			{
				// This catch is reached only when something outside the inner catches throws, for
				// example an AddFailedData or logging call inside them. The item is then added
				// with reason General, which can add it a second time if the earlier add had
				// already succeeded.
				Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.General, QueueLocationEnum.MetaDataExtractorFailed, true);
				Log.Write("MetadataExtractorQueue: EXCEPTION!", ex.Message, ex.StackTrace, path);
				ErrorReporting.Report(ex);
			}
			finally
			{
				// Commit transaction
				try
				{
					// The commit runs on every path, including the skip return. If the commit
					// fails, the item goes to the failed queue without the fourth argument used
					// elsewhere, and the error is reported as Critical.
					e.Transaction.Commit();
				}
				catch (Exception ex) 
				{
					Config.AddFailedData(xmlInDoc, ExceptionReasonEnum.General, QueueLocationEnum.MetaDataExtractorFailed);
					Log.Write(ex.Message);
					ErrorReporting.Report(ErrorCodeEnum.Critical, ex);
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
                // The time counter gets the difference between the two timestamps and the base
                // gets one per item. For example, t1 = 1000 and t2 = 1600 add 600 and 1. Any
                // counter error is reported and swallowed, so it never fails an item.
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
