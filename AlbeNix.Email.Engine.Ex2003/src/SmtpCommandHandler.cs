/*
 * Sends one ISmtpCommand to a data manager service and reports the result through the Completed
 * event. DoWork picks TCP, then .NET remoting IPC, then a named pipe; each transport either
 * replaces the command with the returned one or marks it failed. Execute runs DoWork through a
 * delegate's BeginInvoke, while ExecuteSync runs it on the caller's thread; either way OnComplete
 * sets an event that the constructor registered with a one-shot thread pool wait. That wait ends
 * on the event or on the timeout, whichever comes first, records the stop time and raises
 * Completed once.
 */
using System;
using System.IO;
using System.Threading;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using Microsoft.Exchange.Transport.EventInterop;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.NamedPipes;
using QuariTo.NamedPipes.Interop;
using System.Net.Sockets;

namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
    /// <summary>
    /// Carries the command result and whether the handler's timeout elapsed before OnComplete.
    /// </summary>
    public class SmtpCommandHandlerEventArgs
    {
        private SmtpCommandResultEnum _result;
        private bool _timeout;


        public SmtpCommandHandlerEventArgs(SmtpCommandResultEnum result, bool timeout)
        {
            _result = result;
            _timeout = timeout;
        }

        public SmtpCommandResultEnum Result
        {
            get { return _result; }
        }

        public bool Timeout
        {
            get { return _timeout; }
        }
    }

    public class SmtpCommandHandler : ISmtpCommandHandler

    {
        /// <summary>
        /// Wraps DoWork so it can be started with BeginInvoke.
        /// </summary>
        private delegate void InvokeDelegate();
        private SmtpCommandHandlerEventHandler _completed;
        private Log _log = null;
        private readonly InvokeDelegate _invoker = null;
        private ISmtpInCommandContext _context = null;
        private IMailTransportNotify _notify = null;
        private IntPtr _notifyContext = IntPtr.Zero;
        private IMailMsgProperties _mailMsg = null;
        private ISmtpCommand _smtpCommand = null;
        private IComputer _computer = null;
        private string _pipe = null;
        private AutoResetEvent _autoResetEvent = null;
        private RegisteredWaitHandle _waitHandle = null;
        /// <summary>
        /// Set by WaitHandleCallback; true when the timeout, not completion, ended the wait.
        /// </summary>
        private bool _timeoutTriggered = false;
        private bool _useTcp = false;
        private bool _useIpc = false;
        /// <summary>
        /// Remoting proxy shared by every handler, created on first IPC use and dropped after any
        /// failure.
        /// </summary>
        private static IIpcServer ips = null;
        /// <summary>
        /// tStart is set by Execute or ExecuteSync and tStop by WaitHandleCallback; ExecutingTime
        /// reports the difference.
        /// </summary>
        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;

        /// <summary>
        /// Add and remove lock the instance, so subscribers can be changed from several threads.
        /// </summary>
        public event SmtpCommandHandlerEventHandler Completed
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _completed += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _completed -= value;
            }
        }


        public SmtpCommandHandler(Log log,
                                  ISmtpInCommandContext context, 
                                  IMailTransportNotify notify, 
                                  IntPtr notifyContext, 
                                  IMailMsgProperties mailMsg,
                                  IComputer computer,
                                  string pipe,
                                  bool useTcp,
                                  bool useIpc,
                                  ISmtpCommand smtpCommand,
                                  TimeSpan timeout)
        {
            _log = log;

            _invoker = new InvokeDelegate(this.DoWork);
            _context = context;
            _notify = notify;
            _notifyContext = notifyContext;
            _mailMsg = mailMsg;
            _smtpCommand = smtpCommand;
            _computer = computer;
            _pipe = pipe;
            _useTcp = useTcp;
            _useIpc = useIpc;
            _timeoutTriggered = false;

            _autoResetEvent = new AutoResetEvent(false);
            // The timeout starts counting here at construction, not at Execute; with
            // executeOnlyOnce true the callback runs only one time.
            _waitHandle = ThreadPool.RegisterWaitForSingleObject(
                             _autoResetEvent,
                             WaitHandleCallback,
                             this,
                             timeout,
                             true);
        }

        public ISmtpInCommandContext Context
        {
            get
            {
                return _context;
            }
        }

        public IMailTransportNotify Notify
        {
            get
            {
                return _notify;
            }
        }

        public IntPtr NotifyContext
        {
            get
            {
                return _notifyContext;
            }
        }

        public ISmtpCommand SmtpCommand
        {
            get
            {
                return _smtpCommand;
            }
        }

        public IMailMsgProperties MailMsg
        {
            get 
            {
                return _mailMsg;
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

        public TimeSpan ExecutingTime
        {
            get 
            {
                // Stays zero until a stop time later than the start time has been recorded.
                if (tStop <= tStart)
                {
                    return new TimeSpan(0);
                }
                return tStop - tStart;
            }
        }

        public bool Timeout
        {
            get
            {
                return _timeoutTriggered;
            }
        }


        public void DoWork()
        {
            // TCP takes precedence when both flags are set; with neither, the named pipe given by
            // Pipe is used.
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
        /// Writes the serialized request to the pipe on the target computer and reads one reply. On
        /// success the returned command replaces _smtpCommand; on any other result or an exception,
        /// the existing command is marked FAILURE.
        /// </summary>
        public void Call()
        {
            try
            {                
                RequestObject req = new RequestObject("SmtpCommand", _smtpCommand);
                using (IInterProcessConnection p = new ClientPipeConnection(_pipe, _computer.Name))
                {
                    p.Connect();
                    p.WriteBytes(req.Serialize());
                    try
                    {
                        ReturnObject ret = ReturnObject.Deserialize(p.ReadBytes(), RequestFormattingTypeEnum.OBJECT_SAVE_EXTERNAL);
                        if (ret.Result == ReturnResultEnum.SUCCESS)
                        {
                            _smtpCommand = (ISmtpCommand)ret.Object;
                        }
                        else
                        {
                            _smtpCommand.Result = SmtpCommandResultEnum.FAILURE;
                        }
                    }
                    finally
                    {
                        p.Close();
                    }
                }

            
            }
            catch (Exception ex)
            {
                _log.Fatal("Failed to process request", ex);
                _smtpCommand.Result = SmtpCommandResultEnum.FAILURE;
            }
        }

        /// <summary>
        /// Frames both the request and the reply as a 4-byte length, in BitConverter's machine byte
        /// order, followed by the payload.
        /// </summary>
        public void CallTcp()
        {
            TcpClient c = null;
            try
            {
                RequestObject req = new RequestObject("SmtpCommand", _smtpCommand);

                c = new TcpClient(_computer.Name, _computer.RemotePort);
                using (NetworkStream s = c.GetStream())
                {
                    // write the request
                    byte[] reqbuf = req.Serialize();
                    s.Write(BitConverter.GetBytes(reqbuf.Length), 0, 4);
                    s.Write(reqbuf, 0, reqbuf.Length);
                    s.Flush();
                    // wait for the result
                    //read
                    int read = s.Read(reqbuf, 0, 4);
                    // The reply length is read into the start of the request buffer, which is no
                    // longer needed at this point.
                    if (read != 4)
                    {
                        throw new Exception("Invalid content length");
                    }
                    int length = BitConverter.ToInt32(reqbuf, 0);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        reqbuf = new byte[c.ReceiveBufferSize];
                        // Keeps reading until the announced length is used up and no more data is
                        // waiting. For example, a 10000-byte reply with an 8192-byte receive
                        // buffer may arrive as 8192 and then 1808 bytes, leaving 0. A zero-byte
                        // read means the peer closed early.
                        do
                        {
                            read = s.Read(reqbuf, 0, reqbuf.Length);
                            if (read == 0)
                            {
                                throw new Exception("Connection closed before full content received");
                            }
                            length -= read;
                            ms.Write(reqbuf, 0, read); 
                        } while (s.DataAvailable || length > 0);
                        ms.Position = 0;

                        ReturnObject ret = ReturnObject.Deserialize(ms.ToArray(), RequestFormattingTypeEnum.OBJECT_SAVE_EXTERNAL);
                        if (ret.Result == ReturnResultEnum.SUCCESS)
                        {
                            _smtpCommand = (ISmtpCommand)ret.Object;
                        }
                        else
                        {
                            _smtpCommand.Result = SmtpCommandResultEnum.FAILURE;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _smtpCommand.Result = SmtpCommandResultEnum.FAILURE;
                _log.Fatal("Failed to process request", ex);
            }
            finally
            {
                // The client is closed only while it is still connected.
                if (c != null && c.Connected)
                {
                    c.Close();
                }
            }
        }

        public void CallIpc()
        {
            try
            {                
                RequestObject req = new RequestObject("SmtpCommand", _smtpCommand);
                if (ips == null)
                {
                    // RemotePort supplies the IPC port name in the remoting URL.
                    ips = (IIpcServer)Activator.GetObject(typeof(IIpcServer),
                      string.Format("ipc://{0}/QuariTo.DataManager.IpcService", _computer.RemotePort));
                }
                byte[] xstream = req.Serialize();
                xstream = ips.HandleRequest(xstream);
                ReturnObject ret = ReturnObject.Deserialize(xstream, RequestFormattingTypeEnum.OBJECT_SAVE_EXTERNAL);
                if (ret.Result == ReturnResultEnum.SUCCESS)
                {
                    _smtpCommand = (ISmtpCommand)ret.Object;
                }
                else
                {
                    _smtpCommand.Result = SmtpCommandResultEnum.FAILURE;
                }
            }
            catch (Exception ex)
            {
                // Dropping the proxy makes the next call build a new one.
                ips = null;
                _smtpCommand.Result = SmtpCommandResultEnum.FAILURE;
                _log.Fatal("Failed to process request", ex);
            }
        }

        /// <summary>
        /// Returns at once; DoWork runs asynchronously, and Callback follows when it ends.
        /// </summary>
        public virtual void Execute()
        {
            // record start time
            tStart = DateTime.Now;
            // start execution
            _invoker.BeginInvoke(new AsyncCallback(Callback), null);
        }

        private void Callback(IAsyncResult ar)
        {
            // EndInvoke rethrows any exception from DoWork; in that case OnComplete is not reached
            // and only the timeout ends the wait.
            _invoker.EndInvoke(ar);

            OnComplete();
        }

        /// <summary>
        /// Blocks the caller for the whole of DoWork; Completed is then raised on a thread pool
        /// thread once the event is set.
        /// </summary>
        public virtual void ExecuteSync()
        {
            // record start time
            tStart = DateTime.Now;
            // start execution
            _invoker.Invoke();

            OnComplete();
        }

        protected virtual void OnComplete()
        {
            // normal execution complete, invoke unregister method
            _autoResetEvent.Set();            
        }

        protected void WaitHandleCallback(object state, bool activated)
        {
            // activated is the thread pool's timed-out flag: false when OnComplete set the event,
            // true when the timeout elapsed first. On timeout, Completed reports whatever result
            // the command holds at that moment. A later OnComplete does not raise the event again,
            // because the wait is unregistered.
            _timeoutTriggered = activated;
            // seems like that we have completed execution
            // unregister
            _waitHandle.Unregister(null);
            // record stop time
            tStop = DateTime.Now;
            // propagate this event to subscribers
            if (_completed != null)
            {
                _completed(this, new SmtpCommandHandlerEventArgs(_smtpCommand.Result, activated));
            }
        }
    }
}
