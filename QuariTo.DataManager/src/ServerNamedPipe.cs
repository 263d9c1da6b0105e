using System;
using System.Threading;
using QuariTo.NamedPipes;

namespace QuariTo.DataManager
{
    /// <summary>
    /// a server named pipe is one half of a connection.
    /// </summary>
    public sealed class ServerNamedPipe : IDisposable
    {
        private bool disposed = false;
        internal int _pipeManagerNumber = 0;
        internal Thread PipeThread;
        internal ServerPipeConnection PipeConnection;
        internal Boolean Listen = true;
        internal DateTime LastAction;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="pipeManagerNumber">reference to the pipe manager which created the pipe.</param>
        /// <param name="name">name of the pipe (without "\\.\pipe\")</param>
        /// <param name="outBuffer">outgoing buffer size</param>
        /// <param name="inBuffer">incoming buffer size</param>
        /// <param name="maxReadBytes">maximum number of bytes that can be read</param>
        /// <param name="secure">create in a secure mannor</param>
        internal ServerNamedPipe(Int32 pipeManagerNumber, String name, UInt32 outBuffer, UInt32 inBuffer, Int32 maxReadBytes, Boolean secure)
        {
            _pipeManagerNumber = pipeManagerNumber;
            PipeConnection = new ServerPipeConnection(name, outBuffer, inBuffer, maxReadBytes, secure);
            PipeThread = new Thread(PipeListener);
            PipeThread.IsBackground = true;
            PipeThread.Name = String.Format("{0}:{1}", name, PipeConnection.NativeHandle);
            LastAction = DateTime.Now;
            DataManager.Log.DebugFormat("Created pipe thread '{0}'", PipeThread.Name);
        }

        /// <summary>
        /// this is the thread function that will listen on the named pipe.  once a message is heard,
        /// execution is sent to the server named pipe's related pipe manager.
        /// </summary>
        private void PipeListener()
        {
       
            CheckIfDisposed();

            try
            {
                Listen = DataManager.PipeManagers[_pipeManagerNumber].Listen;

                while (Listen)
                {
                    LastAction = DateTime.Now;

                    // block until a read has been initiated
                    Byte[] request = PipeConnection.ReadBytes();
                    LastAction = DateTime.Now;

                    // service the request and talk back to the client
                    PipeConnection.WriteBytes(DataManager.PipeManagers[_pipeManagerNumber].HandleRequest(this, request));
                    LastAction = DateTime.Now;

                    // "go back to sleep" until another client wants to connect
                    PipeConnection.Disconnect();

                    // allow any reuse of this pipe
                    if (Listen)
                    {
                        Connect();
                    }

                    DataManager.PipeManagers[_pipeManagerNumber].WakeUp();
                }
            }
            catch (ThreadAbortException exception)
            {
                DataManager.Log.Warn(exception);
            }
            catch (ThreadStateException exception)
            {
                DataManager.Log.Warn(exception);
            }
            catch (Exception exception)
            {
                DataManager.Log.Error(exception);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// start listening on the named pipe.
        /// </summary>
        internal void Connect()
        {
            CheckIfDisposed();

            PipeConnection.Connect();
        }

        /// <summary>
        /// shutdown the named pipe
        /// </summary>
        internal void Close()
        {
            CheckIfDisposed();

            // make sure no other connection can attempt use this pipe again
            Listen = false;

            DataManager.PipeManagers[_pipeManagerNumber].RemoveServerChannel(PipeConnection.NativeHandle);

            // release the pipe resources
            Dispose();
        }

        internal void Start()
        {
            CheckIfDisposed();

            // start the pipe listener
            PipeThread.Start();
        }

        private void CheckIfDisposed()
        {
            if (disposed)
            {
                throw new ObjectDisposedException("ServerNamedPipe");
            }
        }

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>        
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose(bool disposing) executes in two distinct scenarios.
        /// If disposing equals true, the method has been called directly
        /// or indirectly by a user's code.  Managed and unmanaged resources
        /// can be disposed.
        /// If disposing equals false, the method has been called by the 
        /// runtime from inside the finalizer and you should not reference 
        /// other objects.  Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                if (PipeThread != null)
                {
                    try
                    {
                        Listen = false;
                        PipeThread.Join(10000);

                        PipeConnection.Dispose();
                    }
                    catch (ThreadAbortException exception)
                    {
                        DataManager.Log.Warn(exception);
                    }
                    catch (ThreadStateException exception)
                    {
                        DataManager.Log.Warn(exception);
                    }
                    catch (Exception exception)
                    {
                        DataManager.Log.Error(exception);
                    }
                }
            }

            disposed = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~ServerNamedPipe()
        {
            // Do not recreate this code. Put cleanup code in 
            // Dispose(Boolean disposing) above.
            Dispose(false);
        }
    }
}
