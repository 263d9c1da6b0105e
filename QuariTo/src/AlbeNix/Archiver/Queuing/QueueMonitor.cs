/*
 * Moves XML documents through a System.Messaging queue. Add puts a document as UTF-8 into the
 * message Extension, puts the retry count in the body, and sends it, retrying until a timeout.
 * Listen starts a read thread that peeks and waits out any read delay. It then receives the
 * message, inside a transaction on transactional queues, rebuilds the document and raises
 * NewQueueEntry on a worker thread limited by a commit timeout. The caller and the read thread
 * share the status field: StopListen sets Stopping and polls until the read loop writes Stopped.
 */
using System;
using System.Text;
using System.Messaging;
using System.Threading;
using System.Xml;
using System.IO;
using System.Collections;
using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.Queuing
{
    public class QueueMonitor
    {
        /// <summary>
        /// Holds the sender, handler and arguments so that the parameterless ThreadStart method can
        /// raise the event on its own thread. OnNewQueueEntry builds one of these per message.
        /// </summary>
        protected class QueueEventThread
        {
            object sender;
            QueueEventArgs e;
            NewQueueEntryEventHandler ev;

            public QueueEventThread(object sender, NewQueueEntryEventHandler ev, QueueEventArgs e)
            {
                this.sender = sender;
                this.ev = ev;
                this.e = e;
            }

            public void ThreadStart()
            {
                ev(sender, e);
            }
        }

        public event NewQueueEntryEventHandler NewQueueEntry;

        private MonitorStatus status;
        public MonitorStatus Status
        {
            get { return status; }
        }

        /// <summary>
        /// Each read-loop iteration takes one slot and releases it in its finally. If no slot frees
        /// within queueReadPoolWait, that iteration does nothing and the loop tries again.
        /// </summary>
        private System.Threading.Semaphore _pool = new System.Threading.Semaphore(Environment.ProcessorCount, Environment.ProcessorCount);

        System.TimeSpan queueReadDelay = new TimeSpan(0);
        /// <summary>
        /// Each timeout is built from a RegistryAccess.GetPPAInt value. The TimeSpan constructor
        /// puts the add, pool and peek values in seconds and the retry and commit values in
        /// minutes.
        /// </summary>
        System.TimeSpan queueAddTimeout = new System.TimeSpan(0, 0, RegistryAccess.GetPPAInt("QueueMonitorAddTimeoutSec", 30));
        System.TimeSpan queueReadPoolWait = new System.TimeSpan(0, 0, RegistryAccess.GetPPAInt("QueueMonitorReadPoolTimeoutSec", 5));
        System.TimeSpan queueReadPeekWait = new System.TimeSpan(0, 0, RegistryAccess.GetPPAInt("QueueMonitorReadPeekTimeoutSec", 1));
        System.TimeSpan queueRetryInterval = new System.TimeSpan(0, RegistryAccess.GetPPAInt("QueueMonitorRetryIntervalMin", 1), 0);
        System.TimeSpan queueCommitTimeout = new System.TimeSpan(0, RegistryAccess.GetPPAInt("QueueMonitorCommitTimeoutMin", 30), 0);
        
        Thread threadMain;
        readonly MessageQueue msgQueueAdd, msgQueueRead;
        readonly Hashtable listLargeMsgs, recentlyProcessedLargeMsgs;
        readonly bool transactional;

        /// <summary>
        /// Two MessageQueue objects on the same path keep sending and reading apart. SetAll makes
        /// peeked and received messages carry every property, so the Extension, ArrivedTime and
        /// body that the read loop uses are filled in.
        /// </summary>
        public QueueMonitor(string QueueName, bool Transactional)
        {
            status = MonitorStatus.Stopped;

            transactional = Transactional;
            listLargeMsgs = new Hashtable();
            recentlyProcessedLargeMsgs = new Hashtable();

            msgQueueAdd = new MessageQueue(FormatQueuePath(QueueName));
            msgQueueAdd.MessageReadPropertyFilter.SetAll();

            msgQueueRead = new MessageQueue(FormatQueuePath(QueueName));
            msgQueueRead.MessageReadPropertyFilter.SetAll();
        }

        /// <summary>
        /// A positive delay keeps each message at the head of the queue until it has been there
        /// that long, and later messages wait behind it. For example, with a 5-minute delay, a
        /// message that arrived 2 minutes ago is left for about 3 more minutes.
        /// </summary>
        public QueueMonitor( string QueueName, bool Transactional, System.TimeSpan queueReadDelay) : this(QueueName, Transactional)
        {          
            this.queueReadDelay = queueReadDelay;
        }

        /// <summary>
        /// The read thread sets the status to Running itself, so Status can still read Stopped just
        /// after this call.
        /// </summary>
        public void Listen()
        {
            threadMain = new Thread(ThreadMainEntryPoint);
            threadMain.Start();
        }

        public void StopListen()
        {
            // A monitor that never listened has no read loop to wait for.
            if (threadMain == null || !threadMain.IsAlive)
            {
                status = MonitorStatus.Stopped;
                return;
            }
            // Shutdown waits for the read loop to finish its current step and write Stopped, and
            // OnNewQueueEntry notices the change within one 10-second join. After 30 seconds an
            // exception is thrown and the status stays at Stopping.
            status = MonitorStatus.Stopping;
            DateTime beginTime = DateTime.Now.Add(new TimeSpan(0, 0, 30));
            while (status != MonitorStatus.Stopped)
            {
                //throw timeout after 30 seconds
                if (beginTime < DateTime.Now) throw new Exception(String.Format("Timeout while trying to stop queue monitor '{0}'.", msgQueueAdd.Path));
                Thread.Sleep(100);
            }

            status = MonitorStatus.Stopped;
        }

        public bool Add(XmlDocument xmlDoc)
        {
            return Add(xmlDoc, 0);
        }

        /// <summary>
        /// Returns true once the message is sent. It returns false after reporting any failure,
        /// such as a body over Constants.MaxQueueMessageSize bytes, a null document, or sends still
        /// failing after queueAddTimeout.
        /// </summary>
        public bool Add(XmlDocument xmlDoc, int retryCount)
        {
            Message msg;
            byte[] bodyBytes;
            bool success;
            DateTime startTime;
            MessageQueueTransaction transaction;

            try{
                msg = new Message();
                bodyBytes = Encoding.UTF8.GetBytes(xmlDoc.OuterXml);

                if (bodyBytes.Length > Constants.MaxQueueMessageSize)
                {
                    throw new Exception("Data is too large for queue (>3.8MB)");
                }

                // Set on each message: Mono's System.Messaging has no DefaultPropertiesToSend.
                msg.Recoverable = true;
                // Each message gets a fresh GUID label. The document travels as UTF-8 bytes in
                // Extension, and the retry count travels as the body, which GetRetryCount reads
                // back from an int element.
                msg.Label = Guid.NewGuid().ToString();
                msg.Extension = bodyBytes;
                msg.Body = retryCount;

                success = true;
                startTime = DateTime.Now.Add(queueAddTimeout);
                // Each failed send is logged and retried every 100 ms. Once queueAddTimeout has
                // passed since before the first attempt, the next failure is rethrown to the outer
                // handler. A transactional queue sends each attempt in its own committed
                // transaction.
                do
                {
                    try
                    {
                        success = true;
                        if (transactional)
                        {
                            transaction = new MessageQueueTransaction();
                            transaction.Begin();
                            msgQueueAdd.Send(msg, transaction);
                            transaction.Commit();
                        }
                        else
                        {
                            msgQueueAdd.Send(msg);
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write("EXCEPTION: ", ex.Message, ex.Source, ex.StackTrace, ex.InnerException);
                        if (DateTime.Now > startTime) throw ex;
                        success = false;
                        System.Threading.Thread.Sleep(100);
                    }
                } while (! success);

                return true;
            }
            catch (Exception ex)
            {
                ErrorReporting.Report(ErrorCodeEnum.FailedToAddToMessageQueue, ex);
                return false;
            }
        }

        /// <summary>
        /// Loops while the status is Running. Each pass takes a pool slot, peeks with
        /// queueReadPeekWait, and receives the head message only after any read delay has passed.
        /// An empty queue shows up as a MessageQueueException that is filtered below.
        /// </summary>
        void ThreadMainEntryPoint()
        {
            status = MonitorStatus.Running;
            XmlDocument xmlDoc;

            do
            {
                try
                {
                    if (_pool.WaitOne(queueReadPoolWait, false))
                    {
                        MessageQueueTransaction transaction = null;
                        Message msg = new Message();

                        try
                        {
                            msg = msgQueueRead.Peek(queueReadPeekWait);
                            if (queueReadDelay.Ticks > 0)
                            {
                                DateTime loopTime = msg.ArrivedTime.Add(queueReadDelay);
                                if (loopTime > DateTime.Now)
                                {
                                    // continue still runs the finally, so the slot is released,
                                    // and the message stays queued to be peeked again on the next
                                    // pass.
                                    continue;
                                }
                            }
                            if (transactional)
                            {
                                transaction = new MessageQueueTransaction();
                                transaction.Begin();
                                msg = msgQueueRead.Receive(queueReadPeekWait, transaction);
                            }
                            else
                            {
                                msg = msgQueueRead.Receive(queueReadPeekWait);
                            }

                            // A message with no Extension carries no document. Receiving it
                            // already removed it, and on a transactional queue the commit below
                            // makes that final.
                            if (msg.Extension != null)
                            {
                                xmlDoc = new XmlDocument();
                                xmlDoc.XmlResolver = null;
                                xmlDoc.LoadXml(Encoding.UTF8.GetString(msg.Extension));
                                QueueEventArgs e = new QueueEventArgs(xmlDoc, transaction, GetRetryCount(msg.BodyStream));

                                // If a stop began after the receive, handlers are skipped. A
                                // non-transactional message is sent again with the same retry
                                // count so it stays queued. A transactional message's transaction
                                // is only disposed in the finally, with no commit here.
                                if (status == MonitorStatus.Running)
                                {
                                    OnNewQueueEntry(e);
                                }
                                else if (!transactional)
                                {
                                    this.Add(e.Data, e.RetryCount);
                                }

                                //retry
                                if (status == MonitorStatus.Running)
                                {
                                    // When e.Retry is set after the handlers run, a copy is sent
                                    // back to the queue with RetryCount + 1. For example, a
                                    // message received with count 2 returns with 3.
                                    if (e.Retry)
                                    {
                                        this.Add(e.Data, e.RetryCount + 1);
                                    }
                                }

                                xmlDoc = null;
                            }
                            else if (transactional)
                            {
                                transaction.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                        finally
                        {
                            msg.Dispose();

                            if (transaction != null)
                            {
                                transaction.Dispose();
                            }

                            _pool.Release();
                        }
                    }
                }
                catch (MessageQueueException mex)
                {
                    // Mono's System.Messaging reports the wait on an empty queue as a Generic error.
                    if (mex.MessageQueueErrorCode != MessageQueueErrorCode.IOTimeout && mex.Message != "No Message Available")
                    {
                        ErrorReporting.Report(mex);
                    }
                }
                catch (Exception e)
                {
                    ErrorReporting.Report(e);
                }
            } while (status == MonitorStatus.Running);

            status = MonitorStatus.Stopped;
        }

        private bool isRecentlyProcessed(Message msg)
        {
            if (recentlyProcessedLargeMsgs[msg.Label] == null)
            {
                recentlyProcessedLargeMsgs.Add(msg.Label, DateTime.Now);
                return false;
            }
            else
            {
                DateTime ts = (DateTime)recentlyProcessedLargeMsgs[msg.Label];
                if ((ts + queueRetryInterval) > DateTime.Now)
                {
                    return true;
                }
                else
                {
                    recentlyProcessedLargeMsgs[msg.Label] = DateTime.Now;
                    return false;
                }
            }
        }

        /// <summary>
        /// Rewinds the body and reads an XML int element, so &lt;int&gt;2&lt;/int&gt; gives 2. A
        /// null stream or any read or parse failure yields 0, which restarts the count at zero.
        /// </summary>
        private int GetRetryCount(Stream bodyStream)
        {
            int returnValue = 0;

            try
            {
                if (bodyStream != null)
                {
                    // Mono hands the body stream over positioned at its end.
                    bodyStream.Position = 0;
                    XmlTextReader textReader = new XmlTextReader(bodyStream);
                    textReader.XmlResolver = null;
                    textReader.ReadStartElement("int");
                    returnValue = Convert.ToInt32(textReader.Value);
                    textReader.Close();
                }
            }
            catch
            { }

            return returnValue;
        }

        /// <summary>
        /// Runs the handlers on a new thread and joins it in 10-second slices, returning as soon as
        /// the thread ends. If queueCommitTimeout passes, or the status leaves Running first, the
        /// thread is aborted and the entry goes to e.Requeue. Only a timeout while running is
        /// reported, together with its data. If any step fails, the handlers are called directly on
        /// the read thread.
        /// </summary>
        protected virtual void OnNewQueueEntry(QueueEventArgs e)
        {
            Log.Write("DEBUG: OnNewQueueEntry started");

            if (NewQueueEntry != null)
            {
                try
                {
                    DateTime endTime = DateTime.Now.Add(queueCommitTimeout);
                    QueueEventThread et = new QueueEventThread(this, NewQueueEntry, e);
                    Thread t = new Thread(et.ThreadStart);
                    t.Start();
                    do
                    {
                        if (t.Join(new System.TimeSpan(0, 0, 10))) return;
                    } while (DateTime.Now < endTime && status == MonitorStatus.Running);

                    //timeout...
                    if (status == MonitorStatus.Running)
                    {
                        ErrorReporting.Report(
                            ErrorCodeEnum.QueueMonitorTimeout,
                            String.Format("Timeout ({0} minutes) when waiting for event to complete in QueueMonitor", queueCommitTimeout.TotalMinutes));
                        ErrorReporting.Report(e.Data);
                    }
                    try
                    {
                        t.Abort();
                    }
                    catch (Exception tex)
                    {
                        ErrorReporting.Report(ErrorCodeEnum.QueueMonitorTimeout, tex, "Failed to abort the event thread in QueueMonitor");
                    }
                    e.Requeue(e.Data);
                }
                catch (Exception ex)
                {
                    ErrorReporting.Report(ErrorCodeEnum.QueueMonitorTimeout, ex, "Failed to start or complete thread in QueueMonitor, firing event without threading...");
                    NewQueueEntry(this, e);
                }
            }

            Log.Write("DEBUG: OnNewQueueEntry ended");
        }

        /// <summary>
        /// A name that already starts with FormatName:, in any letter case, is returned unchanged.
        /// A name containing '=' gets the prefix, so DIRECT=OS:srv\private$\jobs becomes
        /// FormatName:DIRECT=OS:srv\private$\jobs.
        /// </summary>
        public static string FormatQueuePath(string queuePath)
        {
            if (queuePath.ToUpper().StartsWith("FORMATNAME:")) return queuePath;
            // A plain path (host\private$\name) is no format name and stays as it is.
            if (queuePath.IndexOf('=') < 0) return queuePath;

            return String.Format("FormatName:{0}", queuePath);
        }
    }
}
