using QuariTo.NamedPipes;

namespace QuariTo.DataManager
{
    /// <summary>
    /// Provides data to the <see cref="IpcServiceEventHandler"/> delegate 
    /// </summary>
    public class IpcServiceEventArgs
    {
        private byte[] _buf;

        /// <summary>
        /// Creates a new instance of <see cref="IpcServiceEventArgs"/>
        /// </summary>
        /// <param name="buf">The buffered request</param>
        public IpcServiceEventArgs(byte[] buf)
        {
            // The array is kept by reference, so changes a handler makes to its contents also show
            // up in the caller's buffer.
            _buf = buf;
        }

        /// <summary>
        /// Gets or sets the current <see cref="IpcServiceEventArgs"/> request
        /// </summary>
        public byte[] Request { get { return _buf; } set { _buf = value; } }
    }
}
