using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using QuariTo.NamedPipes.Interop;

namespace QuariTo.NamedPipes
{
    /// <summary>
    /// One server instance of a pipe: Connect waits for a client, Disconnect drops it so that
    /// Connect can wait for the next one. Several instances may share a name.
    /// </summary>
    public sealed class ServerPipeConnection : APipeConnection
    {
        private static int _lastHandle;
        private readonly int _handle = Interlocked.Increment(ref _lastHandle);

        /// <param name="secure">Windows pipe security; local sockets keep the file permissions.</param>
        public ServerPipeConnection(string name, uint outBuffer, uint inBuffer, int maxReadBytes, bool secure) : base(maxReadBytes)
        {
            try
            {
                Stream = new NamedPipeServerStream(SocketName(name), PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances,
                    PipeTransmissionMode.Byte, PipeOptions.None, (int)inBuffer, (int)outBuffer);
            }
            catch (IOException ex)
            {
                throw new InterProcessIOException(string.Format("Could not create pipe '{0}'", name), ex);
            }
            State = InterProcessConnectionState.Created;
        }

        /// <summary>Identifies this instance among the server pipes of the process.</summary>
        public int NativeHandle { get { return _handle; } }

        public override void Connect()
        {
            State = InterProcessConnectionState.WaitingForClient;
            try
            {
                ((NamedPipeServerStream)Stream).WaitForConnection();
            }
            catch (IOException ex)
            {
                State = InterProcessConnectionState.Error;
                throw new InterProcessIOException("Error waiting for a pipe client", ex);
            }
            State = InterProcessConnectionState.ConnectedToClient;
        }

        public void Disconnect()
        {
            if (Stream != null && Stream.IsConnected)
                ((NamedPipeServerStream)Stream).Disconnect();
            State = InterProcessConnectionState.Disconnected;
        }
    }
}
