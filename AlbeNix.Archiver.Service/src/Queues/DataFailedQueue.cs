/*
 * Receives queue entries that describe failed or warned processing. It saves each entry's XML,
 * plus a copy of any local data file it names, into a DataFailed or DataWarning folder under the
 * registry data path, and then settles the message transaction. The constructor creates the shared
 * monitor in Config. Startup attaches the entry handler and the schedule tick, and each tick
 * starts or stops listening to match Config.ServiceEnabled. Failed handling is requeued until the
 * retry limit and then reported as a process error. Shutdown removes what Startup attached.
 */
using System;
using System.Xml;
using System.Messaging;
using System.IO;
using System.Runtime.Remoting;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Collections;

using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.AlbeNix.Archiver.Remoting;

namespace QuariTo.AlbeNix.Archiver.Queues
{
    /// <summary>
    /// Handles the Data Failed Queue
    /// </summary>
    public class DataFailedQueue : ScheduleCheckEvent
    {
        #region Members

        /// <summary>
        /// Reads the status of the monitor held in Config, which the constructor creates. Any other
        /// code using Config sees the same monitor.
        /// </summary>
        public MonitorStatus Status { get { return Config.DataFailedQueueMonitor.Status; } }

        #endregion

        #region Contructors and methods

        /// <summary>
        /// .ctor
        /// </summary>
        public DataFailedQueue()
        {
            try
            {
                // Replaces whatever monitor Config held. A failure is reported and rethrown, so no
                // instance is created.
                Config.DataFailedQueueMonitor = new QueueMonitor(Config.DataFailedQueuePath, true);
            }
            catch (Exception exc)
            {
                ErrorReporting.Report(ErrorCodeEnum.QUEUE_OPEN_FAILED, exc);
                throw exc;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Startup only attaches handlers. Listening begins on a later schedule tick, and only
        /// while the service is enabled.
        /// </summary>
        public void Startup()
        {
            Log.Write("DataFailedQueue starting...");

            // Starting queue
            try
            {
                Config.DataFailedQueueMonitor.NewQueueEntry += new NewQueueEntryEventHandler(this.queueMonitor_NewQueueEntry);
            }
            catch (Exception exc)
            {
                ErrorReporting.Report(ErrorCodeEnum.QUEUE_LISTEN_FAILED, exc);
                throw exc;
            }

            // Starting schedule
            try
            {
                base.Tick += new EventHandler(DataFailedQueue_ScheduleCheckTick);
            }
            catch (Exception exc)
            {
                ErrorReporting.Report(ErrorCodeEnum.QUEUE_LISTEN_FAILED, exc);
                throw exc;
            }

            Log.Write("DataFailedQueue started");
        }

        /// <summary>
        /// The tick handler is removed first so it cannot restart listening while the monitor is
        /// being stopped.
        /// </summary>
        public void Shutdown()
        {
            Log.Write("DataFailedQueue stopping...");

            // Stopping schedule
            try
            {
                base.Tick -= new EventHandler(DataFailedQueue_ScheduleCheckTick);
            }
            catch (Exception exc)
            {
                ErrorReporting.Report(ErrorCodeEnum.QUEUE_LISTEN_FAILED_STOP, exc);
                throw exc;
            }

            // Stopping data failed queue
            try
            {
                Config.DataFailedQueueMonitor.StopListen();
                // A new delegate for the same method and target compares equal to the one that was
                // added, so this removes the Startup subscription.
                Config.DataFailedQueueMonitor.NewQueueEntry -= new NewQueueEntryEventHandler(this.queueMonitor_NewQueueEntry);
            }
            catch (Exception exc)
            {
                ErrorReporting.Report(ErrorCodeEnum.QUEUE_LISTEN_FAILED_STOP, exc);
                throw exc;
            }

            Log.Write("DataFailedQueue stoped");
        }

        /// <summary>
        /// Handle active/not active archiver
        /// </summary>
        private void DataFailedQueue_ScheduleCheckTick(object sender, EventArgs e)
        {
            // Runs on each schedule tick and makes the monitor match Config.ServiceEnabled. Errors
            // from starting or stopping are reported and kept inside their own blocks, so the next
            // tick simply tries again.
            try
            {
                if (Config.ServiceEnabled == false)
                {
                    // Service disabled, shutdown queue if not already shutting down to avoid errors
                    try
                    {
                        if (Config.DataFailedQueueMonitor.Status != MonitorStatus.ShuttingDown)
                        {
                            Config.DataFailedQueueMonitor.StopListen();
                        }
                    }
                    catch (Exception exz)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.QUEUE_LISTEN_FAILED_STOP, exz);
                    }
                }
                else
                {
                    // Service enabled, start up queue if not already listening
                    try
                    {
                        if (Config.DataFailedQueueMonitor.Status != MonitorStatus.Listening)
                        {
                            Config.DataFailedQueueMonitor.Listen();
                        }
                    }
                    catch (Exception exz)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.QUEUE_LISTEN_FAILED, exz);
                    }
                }
            }
            catch (Exception exc)
            {
                ErrorReporting.Report(ErrorCodeEnum.ARCHIVER_NOT_RUNNING, exc);
                Log.WriteDetails("CRITICAL ERROR, shutting down...");
                // Only an exception outside the inner try blocks, such as one thrown while reading
                // Config.ServiceEnabled, reaches this point. Abort raises ThreadAbortException on
                // the thread running the tick.
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// On every read this builds the DataFailed path under the registry data path and creates
        /// the directory if it does not exist yet, so callers can write to it at once.
        /// </summary>
        public static string DataFailedFolder
        {
            get
            {
                string result = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, ""), "DataFailed");
                if (!Directory.Exists(result))
                {
                    Directory.CreateDirectory(result);
                }

                return result;
            }
        }

        public static string DataWarningFolder
        {
            get
            {
                string result = Path.Combine(RegistryAccess.GetPPAString(Constants.regDataPath, ""), "DataWarning");
                if (!Directory.Exists(result))
                {
                    Directory.CreateDirectory(result);
                }

                return result;
            }
        }

        /// <summary>
        /// Deserializes the entry as a QueueException and chooses the target folder by severity. It
        /// then saves the entry's XML there and, when the entry names a local data file, copies
        /// that file next to it.
        /// </summary>
        private void queueMonitor_NewQueueEntry(object sender, QueueEventArgs e)
        {
            XmlDocument document = e.Data;
            bool removeTempFiles = false;
            ArchiverData archiverData = null;

            try
            {
                QueueException queueExceptionData = (QueueException) XMLExImp.FromDocument(typeof(QueueException), document);
                removeTempFiles = queueExceptionData.RemoveTempFiles;

                string originalFileLocation = "";
                string targetFilePath = "";
                string targetFilePathTmpExtension = "";

                archiverData = queueExceptionData.archiverData;
                try
                {
                    // If reading LocalDataPath throws, for example because archiverData is null,
                    // the location stays empty and a generated file name is used instead.
                    originalFileLocation = queueExceptionData.archiverData.LocalDataPath;
                }
                catch
                {
                }

                string targetPath = "";
                // For any severity other than FATAL or WARNING, targetPath stays empty and
                // Path.Combine returns just the file name.
                if (queueExceptionData.Severity == Severity.FATAL)
                {
                    targetPath = DataFailedQueue.DataFailedFolder;
                }
                else if (queueExceptionData.Severity == Severity.WARNING)
                {
                    targetPath = DataFailedQueue.DataWarningFolder;
                }

                if (originalFileLocation == "")
                {
                    // Without a data file, a unique .xml name is generated. The four-character
                    // tail kept here is not used, because no file is copied in this case.
                    targetFilePath = TmpPath.GetUniqueFileName(targetPath, "xml");
                    targetFilePathTmpExtension = targetFilePath.Substring(targetFilePath.Length - 4);
                }
                else
                {
                    targetFilePath = originalFileLocation + ".xml";
                    targetFilePathTmpExtension = originalFileLocation;
                }

                string targetFilePathNew = Path.Combine(targetPath, TmpPath.GetFileName(targetFilePath, true));

                document.Save(targetFilePathNew);

                if (originalFileLocation != "")
                {
                    // File.Copy without overwrite throws if the target already exists. That sends
                    // the entry to the catch block, where it is requeued or reported.
                    File.Copy(originalFileLocation, Path.Combine(targetPath, TmpPath.GetFileName(targetFilePathTmpExtension, true)));
                }
            }
            catch (Exception exc)
            {
                Log.Write("DataFailedQueue: EXCEPTION!", exc.Message, exc.StackTrace);

                // Report exception
                ErrorReporting.Report(exc);

                // Requeue if allowed, all exceptions should be moved to somewhere else if not failing
                if (e.RetryCount < Constants.MaxQueueRetryCount)
                {
                    // Requeueing clears removeTempFiles so the temporary data streams are still
                    // there for the retry. After MaxQueueRetryCount attempts the document is
                    // reported as a process error instead.
                    e.Requeue(document);
                    removeTempFiles = false;
                }
                else
                {
                    ErrorReporting.ReportProcessError("Service", Constants.ERR_DATA_CHECK, exc.Message, exc.StackTrace, document);
                }
            }
            finally
            {
                // Runs after success, or after the final failure, when the entry asked for
                // removal. The temporary streams referenced by the archiver data are removed for
                // the DataFailedQueue location.
                if (removeTempFiles)
                {
                    if (archiverData != null)
                    {
                        XmlDocument archiverDataDocument = XMLExImp.ToDocument(typeof(ArchiverData), archiverData);
                        XmlClassUtils.RemoveTemporaryDataStreams(archiverDataDocument, QueueLocationEnum.DataFailedQueue);
                    }
                }

                // As we enlist the transaction in MSDTC the client should always handle the transaction
                // However, the handling here is to make sure it is handled in case of network failures
                // in using the remoting framework.
                try
                {
                    // An Initialized transaction is begun and then committed right away, and a
                    // Pending one is committed. Other states are left as they are, and errors here
                    // are only logged and reported.
                    if (e.Transaction.Status == MessageQueueTransactionStatus.Initialized)
                    {
                        e.Transaction.Begin();
                    }

                    if (e.Transaction.Status == MessageQueueTransactionStatus.Pending)
                    {
                        e.Transaction.Commit();
                    }
                }
                catch (Exception xcinner)
                {
                    Log.Write(xcinner.Message);
                    ErrorReporting.Report(ErrorCodeEnum.TRANSACTION_HANDLING_HALTED, xcinner);
                }
            }
        }
        #endregion
    }
}
