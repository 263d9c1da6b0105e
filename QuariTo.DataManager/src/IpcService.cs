using System;
using QuariTo.NamedPipes;
using QuariTo.Logging;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;

namespace QuariTo.DataManager
{
    /// <summary>
    /// Represents the DataManager MarshalByRef object that is hosted by a 
    /// <see cref="IpcService"/> channel
    /// </summary>
    internal class IpcService : MarshalByRefObject, IIpcServer
    {
        private Log _log;

        /// <summary>
        /// Provides a threadsafe interface for the Request event
        /// </summary>
        private IpcServiceEventHandler _request;

        /// <summary>
        /// Occurs when the <see cref="IpcService"/> receives a request over its 
        /// channel.  It passes the service the request in the <see cref="IpcServiceEventArgs"/>.
        /// </summary>
        public event IpcServiceEventHandler Request
        {
            // The lock on this instance keeps concurrent subscribe and unsubscribe calls from
            // losing each other's handlers while the delegate chain is rebuilt.
            add { lock (this) { _request += value; } }
            remove { lock (this) { _request -= value; } }
        }

        /// <summary>
        /// Creates a new instance of <see cref="IpcService"/>
        /// </summary>
        /// <param name="log">Provides the <see cref="IpcService"/> with 
        /// access to the <see cref="Log"/></param>
        public IpcService(Log log)
        {
            _log = log;
        }

        /// <summary>
        /// Sets the lease time of association with this hosting service to infinite time
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService() { return null; }

        /// <summary>
        /// Handles an Ipc <see cref="PipeRequest"/> sent by a client
        /// </summary>
        /// <param name="buf">The <see cref="PipeRequest"/> byte buffer sent from the client</param>
        /// <returns></returns>
        public byte[] HandleRequest(byte[] buf)
        {
            // The buffer must not be null; its length is read before any handler runs.
            _log.DebugFormat("Ipc request received ({0} bytes)", buf.Length);
            
            // With no subscriber, the client gets its own request buffer echoed back unchanged.
            if (_request != null)
            {
                IpcServiceEventArgs args = new IpcServiceEventArgs(buf);
                // Every handler gets the same args object in subscription order, so the last one
                // to set Request decides the reply. A null Request fails at the length log below.
                _request(null, args);
                buf = args.Request;
            }
            _log.DebugFormat("Ipc request returned ({0} bytes)", buf.Length);

            return buf;
        }
    }
}
