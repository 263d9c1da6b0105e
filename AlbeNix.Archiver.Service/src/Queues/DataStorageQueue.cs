/*
 * Takes items from the data storage queue, stores their data through the configured storage
 * driver, and forwards them to the metadata extractor queue. The constructor creates the shared
 * queue monitor in Config and three performance counters. Startup subscribes the new-entry handler
 * and the schedule tick, and Shutdown removes both and stops listening. Each tick starts or stops
 * the monitor depending on whether the service is enabled and the storage connection tests good.
 * Each item is stored unless it is flagged otherwise, then forwarded or cleaned up. Failures are
 * requeued until the retry limit and then sent to failed data. Finally the message transaction is
 * committed and the stored size is added to the vault size.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Messaging;
using System.Xml;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Classes;
using QuariTo.AlbeNix.Archiver.Classes.Exceptions;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.AlbeNix.Archiver.Restorer;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using QuariTo.Logger;
using QuariTo.Licenses;

namespace QuariTo.AlbeNix.Archiver.Queues
{
	/// <summary>
	/// Processes items from the data storage queue.
	/// </summary>
	public class DataStorageQueue : ScheduleCheckEvent
	{
        #region perf counters
        /// <summary>
        /// Counts the items processed in this queue's counter instance.
        /// </summary>
        private PerformanceCounter perfCounterNumberOfItemsProcessedInQueue;
        /// <summary>
        /// Accumulates processing durations in raw timer ticks; together with its base counter it
        /// is the pair that Perfmon divides to show an average time per item.
        /// </summary>
        private PerformanceCounter perfCounterAvgTimeOfItemsProcessedInQueue;
        /// <summary>
        /// Base for the average: it is incremented once per item.
        /// </summary>
        private PerformanceCounter perfCounterAvgTimeOfItemsProcessedInQueueBase;
        #endregion

        /// <summary>
        /// Status of the monitor
        /// </summary>
        public MonitorStatus Status
        {
            get
            {
                // The status comes from the monitor shared in Config rather than from a field
                // here, so it reflects any change made to that monitor elsewhere.
                return Config.DataStorageQueueMonitor.Status;
            }
        }

        /// <summary>
        /// Default constructor
        /// </summary>
		public DataStorageQueue()
		{
			// Config.DataStorageQueueMonitor is assigned here, so Startup, Shutdown and the tick
			// handler all need this constructor to have run first, and building a second instance
			// replaces the shared monitor.
			try
			{
                // queue monitor
                Config.DataStorageQueueMonitor = new QueueMonitor(Config.DataStorageQueuePath, true);

                // init RT Perf Counters
                this.perfCounterNumberOfItemsProcessedInQueue = new PerformanceCounter(Constants.perfCounterQueueCategoryName, Constants.perfCounterNumberOfItemsProcessedInQueueName, Constants.perfCounterDataStorageInstance, false);
                // The final false opens the counters writable, which Increment and IncrementBy
                // require.
                this.perfCounterAvgTimeOfItemsProcessedInQueue = new PerformanceCounter(Constants.perfCounterQueueCategoryName, Constants.perfCounterAvgTimeOfItemsProcessedInQueueName, Constants.perfCounterDataStorageInstance, false);
                this.perfCounterAvgTimeOfItemsProcessedInQueueBase = new PerformanceCounter(Constants.perfCounterQueueCategoryName, Constants.perfCounterAvgTimeOfItemsProcessedInQueueBaseName, Constants.perfCounterDataStorageInstance, false);
            }
			catch(Exception ex) 
			{
                // Construction failures are reported and then rethrown to the caller.
                ErrorReporting.Report(ErrorCodeEnum.DS_StubConstruction, ex);
                throw ex;
			}
		}

        /// <summary>
        /// Releases all resources used by this object
        /// </summary>
        public override void Dispose()
        {
            // base
            base.Dispose();
        }

        
        /// <summary>
        /// Startup the queue monitor
        /// </summary>
		public void Startup()
		{
            // Startup does not call Listen itself; listening begins on the first tick that finds
            // the service enabled and storage reachable.
            Log.Write("DataStorageQueue starting...");

            //
            // event handlers
            //
            try
            {
                // The handler runs once for each entry the monitor delivers.
                Config.DataStorageQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.DS_StubStartup, ex);
                throw ex;
            }

            // schedule check
            try
            {
                this.Tick += new EventHandler(this.DataStorageQueue_ScheduleCheckTick);
            }
            catch (Exception exs)
            {
                ErrorReporting.Report(ErrorCodeEnum.DS_StubStartup, exs);
                throw exs;
            }

            Log.Write("DataStorageQueue started");
		}

        /// <summary>
        /// Stop the monitor
        /// </summary>
		public void Shutdown()
		{
            // The tick is unsubscribed before StopListen, so later ticks can no longer call Listen
            // again once the monitor has been stopped.
            Log.Write("DataStorageQueue stopping...");


            //
            // veto :)
            //
            try
            {
                // veto monitoring...
                this.Tick -= new EventHandler(this.DataStorageQueue_ScheduleCheckTick);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.DS_StubShutdown, ex);
                throw ex;
            }

            try
            {
                // stop sending notification messages
                Config.DataStorageQueueMonitor.StopListen();
                Config.DataStorageQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(queueMonitor_NewQueueEntry);
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.DS_StubShutdown, ex);
                throw ex;
            }

            Log.Write("DataStorageQueue stoped");
		}

        /// <summary>
        /// check the schedule
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="e">Empty arguments</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        private void DataStorageQueue_ScheduleCheckTick(object sender, System.EventArgs e)
        {
            // The Synchronized attribute locks on this instance, so overlapping ticks run one at a
            // time.
            try
            {
                // When ServiceEnabled is false the || short-circuits and Test never runs, so
                // tError stays empty and no bad-config report is made.
                string tError = "";
                //
                // check settings
                //
                if (Config.ServiceEnabled == false || Config.DataStorageDriver.Test(Config.DataStorageConnectionString, out tError) == false)
                {
                    // write to eventlog
                    if (Config.DataStorageQueueMonitor.Status == MonitorStatus.Started && tError.Length > 0)
                    {
                        // Reported only when the monitor status is Started and Test returned a
                        // message.
                        ErrorReporting.Report(ErrorCodeEnum.DS_BadConfig, tError);
                    }

                    // stop listening
                    try
                    {
                        // StopListen is skipped when the monitor is already Stopped; a failure
                        // here is reported and the tick still returns.
                        if (Config.DataStorageQueueMonitor.Status != MonitorStatus.Stopped)
                        {
                            Config.DataStorageQueueMonitor.StopListen();
                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.DS_StubShutdown, ex);
                    }
                    return;
                }
                //
                // start listening
                //
                try
                {
                    // Listen is called for any status other than Started, and a failure is
                    // reported without aborting the thread.
                    if (Config.DataStorageQueueMonitor.Status != MonitorStatus.Started)
                    {
                        Config.DataStorageQueueMonitor.Listen();
                    }
                    return;
                    }
                catch (Exception ex)
                {
                    ErrorReporting.Report(ErrorCodeEnum.DS_StubStartup, ex);
                    return;
                }
            }
            catch (Exception ex)
            {
                // shut down
                ErrorReporting.Report(ErrorCodeEnum.PPA_FatalExceptionError, ex);
                // Only failures outside the two inner try blocks reach here; they are treated as
                // fatal and the current thread is aborted.
                Log.WriteDetails("CRITICAL ERROR, shutting down...");
                // shut down
                System.Threading.Thread.CurrentThread.Abort();
            }
        }


        /// <summary>
        /// New Monitor event
        /// </summary>
        /// <param name="sender">Object who fired the event</param>
        /// <param name="e">Event arguments</param>
        private void queueMonitor_NewQueueEntry(object sender, QueueEventArgs e)
        {
            // The same XML document is updated in place, stored, forwarded, requeued or sent to
            // failed data.
            XmlDocument Xml = e.Data;
            QuariTo.AlbeNix.Archiver.XML.ArchiverData archiverData = null;
            // Filled by StoreData, reset to 0 on any failure, and added to the vault size in the
            // outer finally, so failed or unstored items add nothing.
            long StoredDataSize = 0;

            try
            {
                Log.Write("DataStorageQueue: New item");

                // perf counters
                long perfStart = 0;
                // Raw high-resolution timer ticks, which IncreatePerformanceCounters subtracts
                // from the end reading.
                QuariTo.Utils.PerformanceCounterUtils.QueryPerformanceCounter(ref perfStart);

                // The inner finally updates the performance counters and sleeps 10 ms for every
                // item, including failed ones.
                try
                {
                    // An item without ArchiverData goes to the NoArchiverDataException catch
                    // below, which sends it straight to failed data and does not rethrow, so it is
                    // never retried.
                    if (!ArchiverData.Exists(Xml)) throw new NoArchiverDataException();

                    archiverData = new ArchiverData(Xml);

                    string filepath = archiverData.LocalDataPath;

                    // update XML
                    QuariTo.Utils.XMLExImp.ReplaceNode(typeof(ArchiverData), archiverData, Xml);

                    DataStorageResult result = DataStorageResult.FAILED;
                    // Flagged items count as SUCCESS with StoredDataSize still 0, so they still go
                    // on to metadata extraction.
                    if (archiverData.doNotStoreOriginalData)
                    {
                        Log.Write("DataStorageQueue: doNotStoreOriginalData, skipping data storage...");
                        result = DataStorageResult.SUCCESS;
                    }
                    else
                    {
                        // The result is a flags value: the EXCEPTION bit fails the item, and the
                        // SKIPPED bit ends processing here.
                        result = Config.DataStorageDriver.StoreData(Config.DataStorageConnectionString, Xml, Constants.DefaultDataStorageCompression, Constants.DefaultDataStorageEncryption, out StoredDataSize);
                    }


                    // exception?
                    if ((result & DataStorageResult.EXCEPTION) != 0) throw new DataStorageFailedException("Data Storage failed");

                    // skip metadata for some types of archiving...
                    if ((result & DataStorageResult.SKIPPED) != 0)
                    {
                        // With the SKIPPED bit set the item is not forwarded, and only its
                        // temporary data streams are removed.
                        Log.Write("DataStorageQueue: Skipping metadata extraction...");

                        // clean up...
                        // this might happen if we have 1 message per file and don't send large message o the MDE
                        // in such cases no need to send XML to MDE queue which would convert it back to .arch file and store in temp folder
                        QuariTo.Utils.XmlClassUtils.RemoveTemporaryDataStreams(Xml, QueueLocationEnum.dataStorageQueue);
                    }
                    else
                    {
                        // add to next queue
                        Log.Write("DataStorageQueue: Adding data to metadata extraction queue");
                        // A failed Add becomes an XmlDataException, so it is retried like a
                        // storage failure.
                        if (!Config.MetaDataExtractorQueueMonitor.Add(Xml))
                        {
                            throw new XmlDataException(Xml, ErrorCodeEnum.DS_AddToMetaDataExtractorQueueFailure);
                        }
                    }
                }
                catch (DataStorageFailedException ex)
                {
                    // Rethrown directly so that the outer catch can choose the failure reason by
                    // type, skipping the general catch's reporting and removal of temporary
                    // streams.
                    throw ex;
                }
                catch (XmlDataException ex)
                {
                    // Same as above, for a failed forward to the metadata extractor queue.
                    throw ex;
                }
                catch (NoArchiverDataException)
                {
                    // This catch swallows the exception, so the outer catch does not run and no
                    // requeue happens.
                    Log.Write("DataStorageQueue: NO ARCHIVER DATA!");
                    // put to failed queue
                    Config.AddFailedData(Xml, ExceptionReasonEnum.NoArchiverData, QueueLocationEnum.dataStorageQueue, true);
                    ErrorReporting.Report(ErrorCodeEnum.PPA_NoArchiverObject, "No ArchiverData object found in XML");
                }
                catch (Exception ex)
                {
                    // Any other error is reported, the item's temporary data streams are removed,
                    // and the error is rethrown so that the outer catch can requeue the document.
                    Log.Write("DataStorageQueue: INNER EXCEPTION!", ex.Message, ex.StackTrace);
                    ErrorReporting.Report(ex);
                    ErrorReporting.ReportProcessError(Config.DataStorageDriverName, Constants.ERR_DATA_STORE, ex.Message, ex.StackTrace, Xml);
                    // temp files
                    QuariTo.Utils.XmlClassUtils.RemoveTemporaryDataStreams(Xml, QueueLocationEnum.dataStorageQueue);
                    // Rethrowing here still runs the inner finally before the outer catch.
                    throw ex;
                }
                finally
                {
                    // increase perf counters on every item
                    IncreatePerformanceCounters(perfStart);

                    // slow down a little to prevent AV/AP overload
                    System.Threading.Thread.Sleep(10);
                }
			}
			catch(Exception ex) 
            {
                // Items whose RetryCount is below MaxQueueRetryCount are requeued; if the limit
                // were 3, retry counts 0, 1 and 2 would requeue and 3 would go to failed data.
                StoredDataSize = 0;
                Log.Write("DataStorageQueue: EXCEPTION!", ex.Message, ex.StackTrace);
                // Reported on every attempt, while the process error below is reported only on the
                // last one.
                ErrorReporting.Report(ex);
                // requeue or send to faield messages folder
                if (e.RetryCount < Constants.MaxQueueRetryCount)
                {
                    // read and process next time
                    e.Requeue(Xml);
                }
                else
                {
                    // last chance to process...
                    if (ex is DataStorageFailedException)
                    {
                        // On the last attempt the failure reason is chosen by exception type.
                        Config.AddFailedData(Xml, ExceptionReasonEnum.DataStorageFailed, QueueLocationEnum.dataStorageQueue, true);
                    }
                    else if (ex is XmlDataException)
                    {
                        // A failed Add to the metadata extractor queue is recorded as XmlData.
                        Config.AddFailedData(Xml, ExceptionReasonEnum.XmlData, QueueLocationEnum.dataStorageQueue, true);
                    }
                    else
                    {
                        // Every other type, including errors from building ArchiverData, is
                        // recorded as XmlDeserializationFailed.
                        Config.AddFailedData(Xml, ExceptionReasonEnum.XmlDeserializationFailed, QueueLocationEnum.dataStorageQueue, true);
                    }

                    // Reported once, on the final attempt, together with the document.
                    ErrorReporting.ReportProcessError(Config.DataStorageDriverName, Constants.ERR_DATA_STORE, ex.Message, ex.StackTrace, Xml);
                }
            }
            finally
            {
                // Runs for success, requeue and final failure alike, so the message transaction is
                // committed in every case, and afterwards the vault size grows by StoredDataSize.
                try
                {
                    // try to recover the transaction in case this step failed due to previous errors
                    if(e.Transaction.Status == MessageQueueTransactionStatus.Initialized) 
                    {
                        // A transaction that is still only Initialized is begun so that the
                        // Pending check below commits it.
                        e.Transaction.Begin();
                    }
                    if(e.Transaction.Status == MessageQueueTransactionStatus.Pending) 
                    {
					    e.Transaction.Commit();
                    }
				}
                catch (Exception ex)
                {
                    Log.Write(ex.Message);
                    ErrorReporting.Report(ErrorCodeEnum.PPA_FatalExceptionError, ex);
                    // If the commit fails, the item is also written to failed data, with the
                    // fourth argument left out unlike the calls above.
                    Config.AddFailedData(Xml, ExceptionReasonEnum.XmlDeserializationFailed, QueueLocationEnum.dataStorageQueue);
                }

                // increase vault size
                QuariTo.AlbeNix.Archiver.Restorer.Config.AddToVaultSize(Config.DataVaultId, StoredDataSize);
            }
		}

        /// <summary>
        /// increare performance counter values
        /// performance counters are real-time and used to monitor performance in real time via perfomance counter's UI (Perfmon.exe)
        /// any counter incrementation must be protected by try/catch block
        /// </summary>
        /// <param name="startTime"></param>
        private void IncreatePerformanceCounters(long startTime)
        {
            // Counter errors are caught here, so a counter problem never fails an item.
            try
            {
                long duration = 0;
                // Reads the end time; for example, a start of 1000 and an end of 1500 add 500
                // ticks to the average counter and 1 to its base.
                QuariTo.Utils.PerformanceCounterUtils.QueryPerformanceCounter(ref duration);

                this.perfCounterNumberOfItemsProcessedInQueue.Increment();
                this.perfCounterAvgTimeOfItemsProcessedInQueue.IncrementBy(duration - startTime);
                this.perfCounterAvgTimeOfItemsProcessedInQueueBase.Increment();
            }
            catch (Exception e)
            {
                // Reported only, not rethrown, because this runs inside the item's finally.
                ErrorReporting.Report(ErrorCodeEnum.DesignError, e);
            }
        }
    }
}
