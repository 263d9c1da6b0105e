using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Data.Common;
using QuariTo.Data;
using QuariTo.NamedPipes;
using System.Net.Sockets;
using System.IO;
using System.Collections;
using System.Threading;
using QuariTo.NamedPipes.Interop;
using System.IO.Pipes;
using Microsoft.Isam.Esent.Interop;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using QuariTo.Registry;
using QuariTo.Common;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Security.Principal;

namespace QuariTo.DataManager
{
    /// <summary>
    /// Manages NamedPipes and client requests
    /// </summary>
    public sealed class PipeManager : IChannelManager
    {
        /// <summary>
        /// Provides the thread synchronization for the <see cref="PipeManager"/>
        /// </summary>
        public object SyncRoot = new object();

        /// <summary>
        /// Holds the NamedPipes <see cref="ServerNamedPipe"/> instances 
        /// managed by the current <see cref="PipeManager"/>
        /// </summary>
        public Hashtable Pipes;

        private IDataSessionManager _dsm;
        private IRequestProcessor _requestProcessor;
        private int _pipeManagerNumber;
        private int _numChannels;
        private Hashtable _pipes = new Hashtable();
        private Thread _mainThread;
        private Thread _tcpThread;
        private Thread _ipcThread;
        private string _pipeName;
        private bool _listen = true;
        private ManualResetEvent _mre;

        private TcpListener _tcpListener;
        private IpcChannel _ipcListener;
        private IpcService _ipcService;

        /// <summary>
        /// Gets or sets the value that indicates wheater or not the current <see cref="PipeManager"/> is listening for <see cref="ServerNamedPipe"/> 
        /// connections
        /// </summary>
        public bool Listen { get { return _listen; } set { _listen = value; } }

        /// <summary>
        /// Gets the <see cref="IDataSessionManager"/> managed by the 
        /// current <see cref="PipeManager"/>
        /// </summary>
        public IDataSessionManager DataSessionManager { get { return _dsm; } }



        /// <summary>
        /// Initializes the current <see cref="PipeManager"/>
        /// </summary>
        /// <param name="pipeManagerNumber">The ordinal number of the 
        /// <see cref="PipeManager"/> initializing. This is used to
        /// query settings from the <see cref="Properties.Settings"/></param>
        public void Initialize(int pipeManagerNumber)
        {
            string requestProcessorPath;
            Assembly assembly;
            Type type;

            #region Load and initilize the RequestProcessor
            if (!Properties.Settings.Default.RequestProcessors[pipeManagerNumber].Equals("0"))
            {
                if (Properties.Settings.Default.RequestProcessors[pipeManagerNumber].Contains("\\"))
                {
                    requestProcessorPath = Properties.Settings.Default.RequestProcessors[pipeManagerNumber];
                }
                else
                {
                    requestProcessorPath = Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regProcessorPath, Environment.CurrentDirectory), Properties.Settings.Default.RequestProcessors[pipeManagerNumber]);
                }

                DataManager.Log.DebugFormat("Loading request processor '{0}'", requestProcessorPath);
                assembly = Assembly.LoadFile(requestProcessorPath);

                type = assembly.GetType(Properties.Settings.Default.RequestProcessorNamespace[pipeManagerNumber]);
                _requestProcessor = (IRequestProcessor)Activator.CreateInstance(type);
                _requestProcessor.Initalize(DataManager.Log);

                DataManager.Log.DebugFormat("Initalized request processor '{0}'", Properties.Settings.Default.RequestProcessors[pipeManagerNumber]);
            }
            #endregion

            #region Create the Jet Instance and Database

            Instance instance = new Instance(Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber]);

            instance.Parameters.CircularLog = Properties.Settings.Default.ESECircularLog;

            if (!Directory.Exists(Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regDataPath, Environment.CurrentDirectory), Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber])))
            {
                Directory.CreateDirectory(Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regDataPath, Environment.CurrentDirectory), Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber]));
            }

            instance.Parameters.LogFileDirectory = Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regDataPath, Environment.CurrentDirectory), Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber]);

            instance.Parameters.TempDirectory = Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regDataPath, Environment.CurrentDirectory), Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber]);

            instance.Parameters.SystemDirectory = Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regDataPath, Environment.CurrentDirectory), Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber]);

            instance.Parameters.EventSource = Properties.Settings.Default.ESEEventSource;
            instance.Parameters.LogBuffers = Properties.Settings.Default.ESELogBuffers;
            instance.Parameters.LogFileSize = Properties.Settings.Default.ESELogFileSize;
            instance.Parameters.MaxCursors = Properties.Settings.Default.ESEMaxCursors;
            instance.Parameters.MaxOpenTables = Properties.Settings.Default.ESEMaxOpenTables;
            instance.Parameters.MaxSessions = Properties.Settings.Default.ESEMaxSessions;
            instance.Parameters.MaxTemporaryTables = Properties.Settings.Default.ESEMaxTemporaryTables;
            instance.Parameters.MaxVerPages = Properties.Settings.Default.ESEMaxVerPages;
            instance.Parameters.PageTempDBMin = Properties.Settings.Default.ESEPageTempDBMin;
            instance.Init();


            _dsm = new DataSessionManager(instance, Path.Combine(RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regDataPath, Environment.CurrentDirectory), Properties.Settings.Default.ESEDBNames[pipeManagerNumber]));

            DataManager.Log.DebugFormat("Created database instance '{0}'", Properties.Settings.Default.ESEInstanceNames[pipeManagerNumber]);

            #endregion

            _pipeManagerNumber = pipeManagerNumber;
            _pipeName = Properties.Settings.Default.PipeManagerNames[pipeManagerNumber];

            if (_requestProcessor != null)
            {
                #region Main Pipes
                DataManager.Log.DebugFormat("Creating pipe '{0}'", _pipeName);

                Pipes = Hashtable.Synchronized(_pipes);

                _mre = new ManualResetEvent(false);

                _mainThread = new Thread(new ThreadStart(this.Start));
                _mainThread.IsBackground = true;
                _mainThread.Name = Properties.Settings.Default.PipeManagerNames[pipeManagerNumber];
                _mainThread.Start();
                Thread.Sleep(Properties.Settings.Default.PipeStartSleep);

                DataManager.Log.DebugFormat("Created pipe '{0}'", _pipeName);
                #endregion

                #region TCP listener
                DataManager.Log.DebugFormat("Creating TCP listener on {0}", Properties.Settings.Default.TcpListenerPort);

                _tcpThread = new Thread(new ThreadStart(this.StartTcp));
                _tcpThread.IsBackground = true;
                _tcpThread.Name = string.Format("{0} (TCP)", Properties.Settings.Default.PipeManagerNames[pipeManagerNumber]);
                _tcpThread.Start();

                DataManager.Log.DebugFormat("Created TCP listener'{0}'", _tcpThread.Name);
                #endregion

                #region IPC Listener
                DataManager.Log.DebugFormat("Creating IPC listener on {0}", IpcListenerPortSafe);

                _ipcThread = new Thread(new ThreadStart(this.StartIpc));
                _ipcThread.IsBackground = true;
                _ipcThread.Name = string.Format("{0} (IPC)", Properties.Settings.Default.PipeManagerNames[pipeManagerNumber]);
                _ipcThread.Start();

                DataManager.Log.DebugFormat("Created IPC listener'{0}' ({1})", _ipcThread.Name, _ipcThread.GetApartmentState());
                #endregion
            }
        }


        /// <summary>
        /// Handles a client request from a <see cref="ServerNamedPipe.Pipe"/> within NamedPipes mode.
        /// </summary>
        /// <remarks>NamedPipes Mode</remarks>
        /// <param name="sender">The object that requested that the handler handle the request.</param>
        /// <param name="request">The client request to handle.</param>
        /// <returns><see cref="PipeResponse"/> array of bytes.</returns>
        public byte[] HandleRequest(object sender, byte[] request)
        {
            try
            {
                if (DataManager.PerformanceMonitor != null)
                {
                    DataManager.PerformanceMonitor.IncreaseNumberOfRequests();
                }

                switch (DataManager.State)
                {
                    case DataManagerStateEnum.Starting:
                        DataManager.Log.DebugFormat("DataManager starting, waiting to complete...");
                        while (DataManager.State == DataManagerStateEnum.Starting)
                        {
                            Thread.Sleep(100);
                        }

                        if (DataManager.State != DataManagerStateEnum.Started)
                        {
                            throw new Exception("DataManager failed to start");
                        }

                        DataManager.Log.DebugFormat("DataManager started");
                        break;
                    case DataManagerStateEnum.Stopping:
                    case DataManagerStateEnum.Stopped:
                        throw new Exception("DataManager is stopping");
                }

                return _requestProcessor.Process(_dsm, request);
            }
            catch (Exception exc)
            {
                DataManager.Log.Error("HandleRequest failed", exc);
            }
            return null;
        }


        /// <summary>
        /// Pipe connection management thread entry point
        /// </summary>
        private void Start()
        {
            DataManager.Log.DebugFormat("Pipe '{0}' started", _pipeName);

            while (_listen)
            {
                try
                {
                    int[] keys = new int[Pipes.Keys.Count];
                    Pipes.Keys.CopyTo(keys, 0);
                    ServerNamedPipe snp;

                    #region Check if any running name pipes are stuffed
                    foreach (int key in keys)
                    {
                        snp = (ServerNamedPipe)Pipes[key];
                        if (snp != null)
                        {
                            if ((DateTime.Now.Subtract(snp.LastAction).TotalMilliseconds > Properties.Settings.Default.PipeMaxStuffedTime.TotalMilliseconds) && (snp.PipeConnection.GetState() != InterProcessConnectionState.WaitingForClient))
                            {
                                snp.Listen = false;
                                snp.PipeThread.Abort();
                                RemoveServerChannel(snp.PipeConnection.NativeHandle);
                            }
                        }
                    }
                    #endregion

                    #region Create new pipe if there room
                    if (_numChannels <= Properties.Settings.Default.NumberOfPipes)
                    {
                        snp = new ServerNamedPipe(_pipeManagerNumber, _pipeName, Properties.Settings.Default.PipeOutBuffer, Properties.Settings.Default.PipeInBuffer, Properties.Settings.Default.PipeMaxReadBytes, false);
                        try
                        {
                            snp.Connect();
                            snp.LastAction = DateTime.Now;
                            Interlocked.Increment(ref _numChannels);
                            snp.Start();
                            Pipes.Add(snp.PipeConnection.NativeHandle, snp);
                        }
                        catch (InterProcessIOException ex)
                        {
                            DataManager.Log.Error(ex);
                            RemoveServerChannel(snp.PipeConnection.NativeHandle);
                            snp.Dispose();
                        }
                    }
                    else
                    {
                        _mre.Reset();
                        _mre.WaitOne(Properties.Settings.Default.NoPipeAvailablePause, false);
                    }
                    #endregion
                }
                catch (Exception exc)
                {
                    DataManager.Log.Error(exc.Message, exc);
                }
            }
        }


        /// <summary>
        /// Tcp listener management thread entry point
        /// </summary>
        /// <remarks>This code is considered experimentall at this point. Need to look into a good way to terminate hung connections at the moment you cant. This should not entirely harm the process. See the <see cref="PipeManager.HandleRequest"/> for further information</remarks>
        private void StartTcp()
        {
            DataManager.Log.DebugFormat("Tcp listener '{0}' starting", _pipeName);
            try
            {
                _tcpListener = new TcpListener(Properties.Settings.Default.TcpListenerPort);
                _tcpListener.Start();
                DataManager.Log.DebugFormat("Tcp listener '{0}' started", _pipeName);

                while (_listen)
                {
                    try
                    {
                        if (_tcpListener.Pending())
                        {
                            using (MemoryStream ms = new MemoryStream())
                            {
                                Socket sock = _tcpListener.AcceptSocket();
                                try
                                {
                                    using (NetworkStream ns = new NetworkStream(sock))
                                    {
                                        if (ns.CanRead)
                                        {
                                            byte[] buf = new byte[sock.ReceiveBufferSize];
                                            int bytesRead = ns.Read(buf, 0, 4);

                                            if (bytesRead != 4)
                                            {
                                                throw new Exception("Invalid content length");
                                            }

                                            int length = BitConverter.ToInt32(buf, 0);
                                            do
                                            {
                                                bytesRead = ns.Read(buf, 0, buf.Length);
                                                if (bytesRead == 0 && length > 0)
                                                {
                                                    throw new Exception("Connection closed before content completed");
                                                }
                                                length -= bytesRead;
                                                ms.Write(buf, 0, bytesRead);

                                            }
                                            while (ns.DataAvailable || length > 0);

                                            ms.Position = 0;
                                            buf = HandleRequest(sock, ms.ToArray());

                                            ns.Write(BitConverter.GetBytes(buf.Length), 0, 4);
                                            ns.Write(buf, 0, buf.Length);
                                            ns.Flush();
                                        }
                                    }
                                }
                                finally
                                {
                                    sock.Close();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        DataManager.Log.Error(ex.Message, ex);
                    }
                    Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                DataManager.Log.Error(string.Format("Failed to start Tcp listener '{0}'. Tcp not available", _pipeName), ex);
            }
        }


        /// <summary>
        /// Ipc listener management thread entry point
        /// </summary>
        /// <remarks>This code is considered experimentall at this point. Need to look into a good way to terminate hung connections at the moment you cant. This should not entirely harm the process. See the <see cref="PipeManager.HandleRequest"/> for further information</remarks>
        private void StartIpc()
        {
            DataManager.Log.DebugFormat("Ipc listener '{0}' starting", _pipeName);

            try
            {
                IDictionary dict = new Hashtable();
                dict["exclusiveAddressUse"] = false;
                dict["authorizedGroup"] = IpcPermissionGroupNameSafe;
                dict["portName"] = IpcListenerPortSafe.ToString();

                _ipcListener = new IpcChannel(dict, null, null);
                ChannelServices.RegisterChannel(_ipcListener, Properties.Settings.Default.UseNetSecurity);
                DataManager.Log.DebugFormat("Ipc listener '{0}' started", _pipeName);

                _ipcService = new IpcService(DataManager.Log);
                RemotingServices.Marshal(_ipcService, typeof(IpcService).FullName);
                _ipcService.Request += new IpcServiceEventHandler(ipcService_Request);
            }
            catch (Exception ex)
            {
                DataManager.Log.Error(string.Format("Failed to start Ipc listener '{0}'. Ipc not available", _pipeName), ex);
            }
        }


        void ipcService_Request(object sender, IpcServiceEventArgs e)
        {
            e.Request = HandleRequest(sender, e.Request);
        }


        /// <summary>
        /// Returns the value of the local IpcListenerPort or the default value if 
        /// the local value is not set
        /// </summary>
        /// <remarks>This is a safe accessor for the IpcListenerPort setting. We want to 
        /// be able to call it without try/catch for every reference. It also abstracts 
        /// the location of the value, default or local, from the caller.</remarks>
        private int IpcListenerPortSafe
        {
            get
            {
                try
                {
                    return Properties.Settings.Default.IpcListenerPort;
                }
                catch
                {
                    return 8017;
                }
            }
        }


        /// <summary>
        /// Returns the local account name of the well known world group, or the 
        /// IpcPermissionGroupName setting if the name can not be resolved, or "Everyone"
        /// if neither is available
        /// </summary>
        /// <remarks>This is a safe accessor for the Ipc permission group name. We 
        /// want to be able to call it without try/catch for every reference. PermissionGroup names 
        /// are a core core value as they're the only definition that we can support under 
        /// .NET 2.0 for Ipc interop.</remarks>
        private string IpcPermissionGroupNameSafe
        {
            get
            {
                try
                {
                    SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
                    NTAccount ntaccount = (NTAccount)sid.Translate(typeof(NTAccount));
                    return ntaccount.Value;
                }
                catch
                {
                    try
                    {
                        if (string.IsNullOrEmpty(Properties.Settings.Default.IpcPermissionGroupName))
                        {
                            throw new Exception();
                        }
                        return Properties.Settings.Default.IpcPermissionGroupName;
                    }
                    catch
                    {
                        return "Everyone";
                    }
                }
            }
        }


        /// <summary>
        /// Stops the current <see cref="PipeManager"/>
        /// </summary>
        public void Stop()
        {
            try
            {
                if (_requestProcessor != null)
                {
                    // First we set the Listen loop value and 
                    // wake the Mre loop, if applicable, to get the
                    // main thread out
                    _listen = false;
                    _mre.Set();

                    // Second, we set the Terminate loop condition in the 
                    // remaining ServerNamedPipes
                    int[] keys = new int[Pipes.Keys.Count];
                    Pipes.Keys.CopyTo(keys, 0);
                    foreach (int key in keys)
                    {
                        ((ServerNamedPipe)Pipes[key]).Listen = false;
                    }

                    int loops = _numChannels * 3;
                    for (int i = 0; i < loops; i++)
                    {
                        StopServerPipe();
                    }

                    // Clear the list
                    Pipes.Clear();
                    _tcpListener.Stop();

                    // Clean up any resources used
                    _mre.Close();
                    _mre = null;
                    _requestProcessor.Dispose();
                    DataManager.Log.DebugFormat("Pipe '{0}' stopped", _pipeName);
                }
                _dsm.Dispose();
                DataManager.Log.DebugFormat("Database instance '{0}' stopped", Properties.Settings.Default.ESEInstanceNames[_pipeManagerNumber]);
            }
            catch (Exception exc)
            {
                DataManager.Log.Error(exc);
            }
        }


        /// <summary>
        /// Wakes and sets the current <see cref="PipeManager"/> wait handle
        /// </summary>
        public void WakeUp()
        {
            try
            {
                if (_mre != null)
                {
                    _mre.Set();
                }
            }
            catch (Exception exc)
            {
                DataManager.Log.Error(exc);
            }
        }


        /// <summary>
        /// Stop the client side of the <see cref="PipeManager.Start"/>
        /// </summary>
        private void StopServerPipe()
        {
            try
            {
                ClientPipeConnection cpc = new ClientPipeConnection(_pipeName);

                if (cpc.TryConnect())
                {
                    cpc.Close();
                }
            }
            catch (Exception exc)
            {
                DataManager.Log.Error(exc);
            }
        }


        /// <summary>
        /// Removes the ServerNamedPipe from the server list and decreases the connection count
        /// </summary>
        /// <param name="param"></param>
        /// <remarks>This is designed to be called on an external thread so it has a simple signature. Internally though the method call should be 
        /// RemoveServerChannel(int).</remarks>
        public void RemoveServerChannel(object param)
        {
            try
            {
                int key = (int)param;
                Interlocked.Decrement(ref _numChannels);
                Pipes.Remove(key);
                WakeUp();
            }
            catch (Exception exc)
            {
                DataManager.Log.Error(exc);
            }
        }
    }
}
