using System;
using System.IO;
using System.IO.Pipes;
using System.Text.RegularExpressions;
using QuariTo.NamedPipes.Interop;

namespace QuariTo.NamedPipes
{
    /// <summary>
    /// Shared part of both pipe ends. Each message is a 4-byte length (BitConverter order) and the
    /// bytes. Under Mono the pipes are Unix domain sockets in the temp folder, so a name is mapped
    /// to a plain file name.
    /// </summary>
    public abstract class APipeConnection : IInterProcessConnection
    {
        private static readonly Regex _prefix = new Regex(@"^\\\\[^\\]+\\pipe\\", RegexOptions.IgnoreCase);

        protected PipeStream Stream;
        protected InterProcessConnectionState State = InterProcessConnectionState.NotSet;
        private readonly int _maxReadBytes;

        /// <param name="maxReadBytes">Largest message accepted; zero or less for no limit.</param>
        protected APipeConnection(int maxReadBytes)
        {
            _maxReadBytes = maxReadBytes;
        }

        public InterProcessConnectionState GetState()
        {
            return State;
        }

        public abstract void Connect();

        public byte[] ReadBytes()
        {
            State = InterProcessConnectionState.Reading;
            byte[] length = ReadExactly(4);
            int count = BitConverter.ToInt32(length, 0);
            if (count < 0 || (_maxReadBytes > 0 && count > _maxReadBytes))
            {
                State = InterProcessConnectionState.Error;
                throw new InterProcessIOException(string.Format("Pipe message of {0} bytes exceeds the limit of {1} bytes", count, _maxReadBytes));
            }
            byte[] bytes = ReadExactly(count);
            State = InterProcessConnectionState.ReadData;
            return bytes;
        }

        /// <summary>Writes one message; null is sent as an empty message.</summary>
        public void WriteBytes(byte[] bytes)
        {
            State = InterProcessConnectionState.Writing;
            bytes = bytes ?? new byte[0];
            byte[] message = new byte[bytes.Length + 4];
            BitConverter.GetBytes(bytes.Length).CopyTo(message, 0);
            bytes.CopyTo(message, 4);
            try
            {
                CheckConnected().Write(message, 0, message.Length);
                Stream.Flush();
            }
            catch (IOException ex)
            {
                State = InterProcessConnectionState.Error;
                throw new InterProcessIOException("Error writing to pipe", ex);
            }
            State = InterProcessConnectionState.WroteData;
        }

        public virtual void Close()
        {
            if (Stream != null)
                Stream.Dispose();
            Stream = null;
            State = InterProcessConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }

        /// <summary>Drops a "\\server\pipe\" prefix and replaces path separators.</summary>
        protected static string SocketName(string name)
        {
            return _prefix.Replace(name, "").Replace('\\', '_').Replace('/', '_');
        }

        private PipeStream CheckConnected()
        {
            if (Stream == null || !Stream.IsConnected)
                throw new InterProcessIOException("Pipe is not connected");
            return Stream;
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            try
            {
                for (int read = 0, n; read < count; read += n)
                {
                    n = CheckConnected().Read(buffer, read, count - read);
                    if (n == 0)
                        throw new InterProcessIOException("Pipe closed by the other end");
                }
            }
            catch (IOException ex)
            {
                State = InterProcessConnectionState.Error;
                throw new InterProcessIOException("Error reading from pipe", ex);
            }
            return buffer;
        }
    }
}
