/*
 * Sends an ISmtpCommand to a separate service and replaces it with the command the service sends
 * back. The transport is a length-prefixed TCP exchange, a .NET remoting IPC proxy, or a named
 * pipe. Each instance is built for either a receive-command event or a routed-message event, and
 * registers a one-shot thread-pool wait on an AutoResetEvent with the given timeout. When the work
 * finishes it sets the event; either that signal or the timeout runs WaitHandleCallback once,
 * which records the stop time and raises Completed with the command's result and whether the
 * timeout fired. Execute runs the work asynchronously; ExecuteSync runs it inline and returns only
 * after the callback has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.IO;

using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;
using Microsoft.Exchange.Data.Transport.Routing;

using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.NamedPipes;
using QuariTo.NamedPipes.Interop;

using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.Ex2007
{
    public class SmtpCommandHandler : ISmtpCommandHandler
    {
        public event SmtpCommandHandlerEventHandler Completed;

        private delegate void InvokeDelegate();

        private Log _log;
        /// <summary>
        /// Bound to DoWork in both constructors, so Execute and ExecuteSync run the same transport
        /// choice.
        /// </summary>
        private readonly InvokeDelegate _invoker;
        private ISmtpCommand _smtpCommand;
        private IComputer _computer;
        private string _pipe;

        private AutoResetEvent _autoResetEvent;
        /// <summary>
        /// Holds the thread-pool registration until WaitHandleCallback unregisters it and sets the
        /// field to null. ExecuteSync waits on that null.
        /// </summary>
        private RegisteredWaitHandle _waitHandle;

        private ReceiveCommandEventSource _receiveCommandSource;
        private RoutedMessageEventSource _routedCommandSource;
        private MailItem _mailItem;

        private AgentAsyncContext _agentContext;
        private IDictionary<string, object> _miProps;
        private bool _timeoutTriggered;
        private bool _useTcp;
        private bool _useIpc;

        // We do the static initialization, so we only have to do it for the
        // instance of SmtpCommandHandler and not on each call.
        private static IIpcServer ips;

        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;

        /// <summary>
        /// Receive-side handler: it has no MailItem and no async context, and the properties
        /// dictionary comes from the caller.
        /// </summary>
        public SmtpCommandHandler(Log log, ReceiveCommandEventSource receiveCommandSource, IDictionary<string, object> miProps, IComputer computer, string pipe, bool useTcp, bool useIpc, ISmtpCommand smtpCommand, TimeSpan timeout)
        {

            _log = log;
            _invoker = DoWork;
            _computer = computer;
            _pipe = pipe;
            _useTcp = useTcp;
            _useIpc = useIpc;

            _receiveCommandSource = receiveCommandSource;
            _routedCommandSource = null;
            _mailItem = null;

            _miProps = miProps;
            _timeoutTriggered = false;
            _smtpCommand = smtpCommand;
            _agentContext = null;

            _autoResetEvent = new AutoResetEvent(false);
            // Registered for a single execution, so only the first of event signal or timeout runs
            // the callback.
            _waitHandle = ThreadPool.RegisterWaitForSingleObject(_autoResetEvent, WaitHandleCallback, this, timeout, true);
        }

        /// <summary>
        /// Routed-side handler: the properties are the mail item's own, and agentContext is kept
        /// for Cleanup to complete.
        /// </summary>
        public SmtpCommandHandler(Log log, RoutedMessageEventSource routedCommandSource, MailItem mailItem, AgentAsyncContext agentContext, IComputer computer, string pipe, bool useTcp, bool useIpc, ISmtpCommand smtpCommand, TimeSpan timeout)
        {
            _log = log;
            _invoker = DoWork;
            _computer = computer;
            _pipe = pipe;
            _useTcp = useTcp;
            _useIpc = useIpc;

            _receiveCommandSource = null;
            _routedCommandSource = routedCommandSource;
            _mailItem = mailItem;

            _miProps = mailItem.Properties;
            _timeoutTriggered = false;
            _smtpCommand = smtpCommand;
            _agentContext = agentContext;

            _autoResetEvent = new AutoResetEvent(false);
            _waitHandle = ThreadPool.RegisterWaitForSingleObject(_autoResetEvent, WaitHandleCallback, this, timeout, true);
        }

        public ISmtpCommand SmtpCommand
        {
            get
            {
                return _smtpCommand;
            }
        }

        public IComputer Computer
        {
            get
            {
                return _computer;
            }
        }

        public string Pipe
        {
            get
            {
                return _pipe;
            }
        }

        public ReceiveCommandEventSource ReceiveCommandSource
        {
            get
            {
                return _receiveCommandSource;
            }
        }

        public RoutedMessageEventSource RoutedCommandSource
        {
            get
            {
                return _routedCommandSource;
            }
        }

        public MailItem MailItem
        {
            get
            {
                return _mailItem;
            }
        }

        public AgentAsyncContext AgentContext
        {
            get
            {
                return _agentContext;
            }
            set
            {
                _agentContext = value;
            }
        }

        public IDictionary<string, object> MailItemProperties
        {
            get
            {
                return _miProps;
            }
        }

        /// <summary>
        /// Zero until both timestamps are set and the stop time is later than the start time.
        /// </summary>
        public TimeSpan ExecutingTime
        {
            get
            {
                if (tStop > tStart)
                {
                    return (tStop - tStart);
                }
                else
                {
                    return new TimeSpan(0);
                }
            }
        }

        /// <summary>
        /// True when the timeout elapsed before the work set the event.
        /// </summary>
        public bool Timeout
        {
            get
            {
                return _timeoutTriggered;
            }
        }

        /// <summary>
        /// TCP takes precedence over IPC, and the named pipe is used only when both flags are
        /// false.
        /// </summary>
        public void DoWork()
        {
            if (_useTcp)
            {
                CallTcp();
            }
            else if (_useIpc)
            {
                CallIpc();
            }
            else
            {
                Call();
            }
        }

        /// <summary>
        /// Named-pipe transport to _pipe on the computer's name. Unlike the TCP and IPC paths, a
        /// non-success reply throws here; the throw is caught and logged as fatal, so _smtpCommand
        /// keeps the command that was sent.
        /// </summary>
        public void Call()
        {
            try
            {
                RequestObject requestObject = new RequestObject("SmtpCommand", _smtpCommand);

                using (IInterProcessConnection conn = new ClientPipeConnection(_pipe, _computer.Name))
                {
                    conn.Connect();
                    conn.WriteBytes(requestObject.Serialize());

                    try
                    {
                        ReturnObject returnObject = ReturnObject.Deserialize(conn.ReadBytes(), RequestFormattingTypeEnum.Default);
                        if (returnObject.Result != ReturnResultEnum.Success)
                        {
                            throw new DataAccessException((returnObject.Object as RequestErrorObject).ErrorMessage);
                        }
                        _smtpCommand = (ISmtpCommand)returnObject.Object;
                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Fatal("Failed to process request", ex);
            }
        }

        /// <summary>
        /// The request is sent as a 4-byte length from BitConverter, in machine byte order,
        /// followed by the serialized bytes; the reply is expected in the same framing. A
        /// non-success reply leaves _smtpCommand unchanged without logging.
        /// </summary>
        public void CallTcp()
        {
            TcpClient client = null;

            try
            {
                RequestObject requestObject = new RequestObject("SmtpCommand", _smtpCommand);

                client = new TcpClient(_computer.Name, _computer.RemotePort);
                using (NetworkStream netStream = client.GetStream())
                {
                    Byte[] returnBytes;
                    Byte[] bytes = requestObject.Serialize();
                    netStream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                    netStream.Write(bytes, 0, bytes.Length);
                    netStream.Flush();

                    using (MemoryStream outStream = new MemoryStream())
                    {
                        returnBytes = new Byte[client.ReceiveBufferSize];
                        int iBytesRead;
                        int iTotalLen;

                        iBytesRead = netStream.Read(returnBytes, 0, 4);
                        // A reply whose first read yields fewer than 4 bytes is rejected, even if
                        // the rest of the length would arrive later.
                        if (iBytesRead != 4)
                        {
                            throw new Exception("Invalid content length");
                        }
                        else
                        {
                            iTotalLen = BitConverter.ToInt32(returnBytes, 0);
                        }

                        // Reads until the announced length is used up and no more data is waiting,
                        // or the connection closes, so any extra bytes already waiting are appended as well.
                        do
                        {
                            iBytesRead = netStream.Read(returnBytes, 0, returnBytes.Length);
                            iTotalLen -= iBytesRead;
                            outStream.Write(returnBytes, 0, iBytesRead);
                        } while (iBytesRead > 0 && (netStream.DataAvailable || iTotalLen > 0));

                        outStream.Position = 0;

                        ReturnObject returnObject = ReturnObject.Deserialize(outStream.ToArray(), RequestFormattingTypeEnum.Default);
                        if (returnObject.Result == ReturnResultEnum.Success)
                        {
                            _smtpCommand = (ISmtpCommand)returnObject.Object;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _log.Fatal("Failed to process request", ex);
            }
            finally
            {
                // The client is closed only while still connected.
                if (client != null && client.Connected)
                {
                    client.Close();
                }
            }
        }

        /// <summary>
        /// The remoting proxy in the static field is created on first use, at a URL built from the
        /// computer's RemotePort. It is then reused by every instance.
        /// </summary>
        public void CallIpc()
        {
            try
            {
                RequestObject requestObject = new RequestObject("SmtpCommand", _smtpCommand);

                if (ips == null)
                {
                    ips = (IIpcServer)Activator.GetObject(typeof(IIpcServer), string.Format("ipc://{0}/QuariTo.DataManager.IpcService", _computer.RemotePort));
                }

                byte[] returnBytes = requestObject.Serialize();
                
                returnBytes = ips.HandleRequest(returnBytes);
                ReturnObject returnObject = ReturnObject.Deserialize(returnBytes, RequestFormattingTypeEnum.Default);

                if (returnObject.Result == ReturnResultEnum.Success)
                {
                    _smtpCommand = (ISmtpCommand)returnObject.Object;
                }
            }
            catch (Exception ex)
            {
                // Clearing the shared proxy makes the next call by any instance build a new one.
                ips = null;

                _log.Fatal("Failed to process request", ex);
            }
        }

        /// <summary>
        /// Runs DoWork on a thread-pool thread via BeginInvoke. Callback ends the invoke, which
        /// rethrows anything that escaped DoWork, and then signals completion.
        /// </summary>
        public virtual void Execute()
        {
            tStart = DateTime.Now;

            _invoker.BeginInvoke(new AsyncCallback(Callback), null);
        }

        private void Callback(IAsyncResult ar)
        {
            _invoker.EndInvoke(ar);

            OnComplete();
        }

        /// <summary>
        /// Runs the work on the calling thread. The loop then spins until WaitHandleCallback has
        /// nulled _waitHandle, so Completed has fired before this method returns.
        /// </summary>
        public virtual void ExecuteSync()
        {
            tStart = DateTime.Now;

            _invoker.Invoke();

            OnComplete();

            while (_waitHandle != null)
            {
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// If the timeout already fired, setting the event has no effect, because the wait was
        /// registered for one execution only.
        /// </summary>
        protected virtual void OnComplete()
        {
            // Trigger the thread pool thread
            _autoResetEvent.Set();
        }

        protected void WaitHandleCallback(object state, bool activated)
        {
            // The second argument is the thread pool's timed-out flag: true when the timeout
            // elapsed, false when the event was set.
            _timeoutTriggered = activated;

            // Unregister excuting thread
            _waitHandle.Unregister(null);

            // Set timestamp and fire Completed event
            tStop = DateTime.Now;
            if (Completed != null)
            {
                // On a timeout, _smtpCommand may still be the command that was sent, because the
                // work can still be running.
                Completed(this, new SmtpCommandHandlerEventArgs(_smtpCommand.Result, activated));
            }

            _waitHandle = null;
        }

        /// <summary>
        /// Completes the Exchange async context once; later calls find it null and do nothing.
        /// Receive-side handlers never have a context to complete.
        /// </summary>
        public void Cleanup()
        {
            if (_agentContext != null)
            {
                _agentContext.Complete();
            }
            _agentContext = null;
        }
    }
}
