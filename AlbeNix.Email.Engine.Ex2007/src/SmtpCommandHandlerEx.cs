/*
 * Sends an SMTP command object to a remote data service and replaces it with the service's reply,
 * over a named pipe, over TCP with a 4-byte length prefix, or over .NET remoting IPC. ExecuteSync
 * times a call to DoWork, which picks the transport. Each transport serializes a RequestObject
 * tagged "SmtpCommand", deserializes a ReturnObject and, on success, overwrites the held command,
 * which callers then read back through SmtpCommand. Each call method catches and logs its
 * exceptions as fatal, so a failed request leaves the original command in place. The IPC proxy is
 * static, so every handler instance shares it until a failure clears it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using QuariTo.AlbeNix.Email.Engine.Common;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Smtp;
using Microsoft.Exchange.Data.Transport.Routing;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using System.Net.Sockets;
using QuariTo.NamedPipes.Interop;
using QuariTo.NamedPipes;


namespace QuariTo.AlbeNix.Email.Engine.Ex2007
{

    public class SmtpCommandHandlerEx : ISmtpCommandHandler
    {
        private SmtpCommandHandlerEventHandler _completed;
        private Log _log;
        private delegate void InvokeDelegate();
        readonly InvokeDelegate _invoker;
        private ISmtpCommand _smtpCommand;
        private IComputer _computer;
        private string _pipe;
        private ReceiveCommandEventSource _receiveCommandSource;
        private RoutedMessageEventSource _routedCommandSource;
        private MailItem _mailItem;
        private AgentAsyncContext _agentContext;
        private IDictionary<string, object> _miProps;
        /// <summary>
        /// Both stay at DateTime.MinValue until ExecuteSync sets them, so ExecutingTime reports
        /// zero before the first run.
        /// </summary>
        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;
        private bool _timeoutTriggered;
        private bool _useTcp;
        private bool _useIpc;
        /// <summary>
        /// This proxy is created lazily by CallIpc and shared across all instances; it is reset to
        /// null after any failure so the next call builds a new one.
        /// </summary>
        private static IIpcServer ips = null;

        public event SmtpCommandHandlerEventHandler Completed
        {
            // Synchronized locks the instance during add and remove, so concurrent subscribers
            // cannot lose each other's delegates while Combine and Remove rebuild the list.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this._completed = (SmtpCommandHandlerEventHandler)System.Delegate.Combine(this._completed, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this._completed = (SmtpCommandHandlerEventHandler)System.Delegate.Remove(this._completed, value);
            }
        }

        /// <summary>
        /// Receive-command variant: the caller supplies the property dictionary, and the mail item,
        /// routed source and agent context stay null.
        /// </summary>
        public SmtpCommandHandlerEx(Log log, ReceiveCommandEventSource receiveCommandSource, IDictionary<string, object> miProps, IComputer computer, string pipe, bool useTcp, bool useIpc, ISmtpCommand smtpCommand, TimeSpan timeout)
        {
            _log = log;
            _invoker = new InvokeDelegate(DoWork);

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
        }

        /// <summary>
        /// Routed-message variant: mailItem must be non-null because its Properties dictionary is
        /// read here and becomes MailItemProperties.
        /// </summary>
        public SmtpCommandHandlerEx(Log log, RoutedMessageEventSource routedCommandSource, MailItem mailItem, AgentAsyncContext agentContext, IComputer computer, string pipe, bool useTcp, bool useIpc, ISmtpCommand smtpCommand, TimeSpan timeout)
        {
            _log = log;
            _invoker = new InvokeDelegate(DoWork);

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
        }

        public ISmtpCommand SmtpCommand
        {
            get { return _smtpCommand; }
        }

        public IComputer Computer
        {
            get { return _computer; }
        }

        public string Pipe
        {
            get { return _pipe; }
        }

        public ReceiveCommandEventSource ReceiveCommandSource
        {
            get { return _receiveCommandSource; }
        }

        public RoutedMessageEventSource RoutedCommandSource
        {
            get { return _routedCommandSource; }
        }

        public MailItem MailItem
        {
            get { return _mailItem; }
        }

        public AgentAsyncContext AgentContext
        {
            get { return _agentContext; }
            set { _agentContext = value; }
        }

        public IDictionary<string, object> MailItemProperties
        {
            get { return _miProps; }
        }

        public TimeSpan ExecutingTime
        {
            get
            {
                // Zero is returned when the run never happened (both MinValue) or the stop time is
                // not after the start, for example if the clock moved backwards between the two
                // reads.
                if (this.tStop > this.tStart)
                    return this.tStop - this.tStart;
                else
                    return new TimeSpan(0);
            }
        }

        public bool Timeout
        {
            get { return _timeoutTriggered; }
        }

        /// <summary>
        /// TCP wins when both flags are true, and the named pipe is the fallback when neither is
        /// set.
        /// </summary>
        public void DoWork()
        {
            if (_useTcp)
            {
                CallTcp();
                return;
            }

            if (_useIpc)
            {
                CallIpc();
                return;
            }

            Call();
        }

        public void Call()
        {
            try
            {
                RequestObject reqObj = new RequestObject("SmtpCommand", _smtpCommand);

                using (IInterProcessConnection pipeConnection = new QuariTo.NamedPipes.ClientPipeConnection(_pipe, _computer.Name))
                {
                    pipeConnection.Connect();
                    pipeConnection.WriteBytes(reqObj.Serialize());

                    try
                    {
                        ReturnObject retObj = ReturnObject.Deserialize(pipeConnection.ReadBytes());
                        // A non-OK reply is expected to carry a RequestErrorObject; its message is
                        // thrown, then caught below and logged, so the command is not replaced.
                        if (retObj.Result != ReturnResultEnum.OK)
                            throw new DataAccessException((retObj.Object as RequestErrorObject).ErrorMessage);

                        _smtpCommand = (ISmtpCommand)retObj.Object;
                    }
                    finally
                    {
                        // Closing here runs even when deserialization throws; the using block then
                        // disposes the connection as well.
                        pipeConnection.Close();
                    }
                }
            }
            catch (Exception x)
            {
                _log.Fatal("Failed to process request", x);
            }
        }

        public void CallTcp()
        {
            TcpClient client = null;

            try
            {
                RequestObject reqObj = new RequestObject("SmtpCommand", _smtpCommand);

                client = new TcpClient(_computer.Name, _computer.RemotePort);

                using (NetworkStream stream = client.GetStream())
                {
                    // Send length
                    byte[] bytes = reqObj.Serialize();
                    // The prefix is the Int32 length in the machine's byte order; a 300-byte
                    // payload is sent as the four bytes of 300 followed by the payload.
                    stream.Write(BitConverter.GetBytes(bytes.Length), 0, 4);
                    stream.Write(bytes, 0, bytes.Length);

                    stream.Flush();

                    using (MemoryStream ms = new MemoryStream())
                    {
                        // One buffer, sized to the socket's receive buffer, serves both the 4-byte
                        // header read and the body reads.
                        bytes = new byte[client.ReceiveBufferSize];

                        // A read that returns fewer than 4 bytes is treated as a malformed reply,
                        // and the exception is logged by the catch below.
                        int bytesRead = stream.Read(bytes, 0, 4);
                        if (bytesRead != 4)
                            throw new Exception("Invalid content length");

                        int length = BitConverter.ToInt32(bytes, 0);

                        // Each pass subtracts the bytes read from the remaining length. For
                        // example, with a length of 10000 and an 8192-byte buffer, a full first
                        // read leaves 1808 and a second read finishes. The loop also stops when
                        // Read returns 0 because the peer closed.
                        do
                        {
                            bytesRead = stream.Read(bytes, 0, bytes.Length);
                            if (bytesRead == 0)
                                break;
                            length -= bytesRead;
                            ms.Write(bytes, 0, bytesRead);
                        }
                        while (stream.DataAvailable || length > 0);

                        ms.Position = 0;
                        ReturnObject retObj = ReturnObject.Deserialize(ms.ToArray());
                        // Unlike the pipe path, a non-OK reply here just leaves the command
                        // unchanged, with nothing logged.
                        if (retObj.Result == ReturnResultEnum.OK)
                            _smtpCommand = (ISmtpCommand)retObj.Object;
                    }
                }
            }
            catch (Exception x)
            {
                _log.Fatal("Failed to process request", x);
            }
            finally
            {
                // The client is closed only if it still reports a connection.
                if (client != null && client.Connected)
                    client.Close();
            }
        }

        public void CallIpc()
        {
            try
            {
                RequestObject req_obj = new RequestObject("SmtpCommand", _smtpCommand);

                // The remote port value is used as the IPC channel name in the URL.
                // Activator.GetObject only builds a proxy, so a missing server surfaces at
                // HandleRequest, not here.
                if (ips == null)
                    ips = (IIpcServer)Activator.GetObject(typeof(IIpcServer), String.Format("ipc://{0}/QuariTo.DataManager.IpcService", _computer.RemotePort));

                byte[] ret_bytes = req_obj.Serialize();

                ret_bytes = ips.HandleRequest(ret_bytes);

                ReturnObject ret_obj = ReturnObject.Deserialize(ret_bytes);
                if (ret_obj.Result == ReturnResultEnum.OK)
                    _smtpCommand = (ISmtpCommand)ret_obj.Object;
            }
            catch (Exception x)
            {
                // Clearing the shared proxy makes the next IPC call from any instance create a new
                // one.
                ips = null;
                _log.Fatal("Failed to process request", x);
            }
        }

        /// <summary>
        /// DoWork swallows transport exceptions, so tStop is recorded after failed requests too,
        /// and ExecutingTime covers the whole attempt.
        /// </summary>
        public virtual void ExecuteSync()
        {
            tStart = DateTime.Now;
            DoWork();
            tStop = DateTime.Now;
        }

        /// <summary>
        /// Execute does no work in this class; only ExecuteSync sends the request.
        /// </summary>
        public void Execute()
        {
        }

        public void Cleanup()
        {
            return;
        }
    }

    /// <summary>
    /// This is the contract for a handler: the transport target, the command, the event context it
    /// came from, a timing result and the entry points.
    /// </summary>
    public interface ISmtpCommandHandler
    {
        IComputer Computer { get; }
        string Pipe { get; }
        ISmtpCommand SmtpCommand { get; }
        IDictionary<string, object> MailItemProperties { get; }
        ReceiveCommandEventSource ReceiveCommandSource { get; }
        RoutedMessageEventSource RoutedCommandSource { get; }
        MailItem MailItem { get; }
        AgentAsyncContext AgentContext { get; set; }
        event SmtpCommandHandlerEventHandler Completed;
        TimeSpan ExecutingTime { get; }
        bool Timeout { get; }
        void Execute();
        void ExecuteSync();
        void Cleanup();
    }

    /// <summary>
    /// Both delegates share the same signature and take SmtpCommandHandlerEventArgs.
    /// </summary>
    public delegate void PostCatHandlerEventHandler(object sender, SmtpCommandHandlerEventArgs e);
    public delegate void SmtpCommandHandlerEventHandler(object sender, SmtpCommandHandlerEventArgs e);
}
