using System;
using System.IO;
using System.IO.Pipes;
using QuariTo.NamedPipes.Interop;

namespace QuariTo.NamedPipes
{
    /// <summary>
    /// Client end of a pipe. The pipes are local sockets, so the server name is not used: a pipe
    /// is always opened on this machine.
    /// </summary>
    public sealed class ClientPipeConnection : APipeConnection
    {
        private const int ConnectTimeout = 5000;
        private const int TryConnectTimeout = 200;
        private readonly string _name;

        public ClientPipeConnection(string name) : this(name, ".") { }

        public ClientPipeConnection(string name, string server) : base(-1)
        {
            _name = SocketName(name);
        }

        public override void Connect()
        {
            if (!Open(ConnectTimeout))
                throw new InterProcessIOException(string.Format("Pipe '{0}' is not available", _name));
        }

        public bool TryConnect()
        {
            return Open(TryConnectTimeout);
        }

        private bool Open(int timeout)
        {
            State = InterProcessConnectionState.ConnectingToServer;
            NamedPipeClientStream client = new NamedPipeClientStream(".", _name, PipeDirection.InOut);
            try
            {
                client.Connect(timeout);
            }
            catch (Exception ex) when (ex is TimeoutException || ex is IOException)
            {
                client.Dispose();
                State = InterProcessConnectionState.Error;
                return false;
            }
            Stream = client;
            State = InterProcessConnectionState.ConnectedToServer;
            return true;
        }
    }
}
