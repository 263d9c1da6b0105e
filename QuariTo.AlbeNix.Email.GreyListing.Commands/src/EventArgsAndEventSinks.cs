using System;

namespace QuariTo.AlbeNix.Email.GreyListing.Commands
{
    /// <summary>
    /// Flags lets one value combine states, so test with a bit mask rather than equality, e.g.
    /// Completed|Failed is 0x06.
    /// </summary>
    [Flags,Serializable]
    public enum Status { Progress=0x01,Completed=0x02,Failed=0x04 };

    
    /// <summary>
    /// Serializable so remoting copies these args by value to remote sinks; Data must also be
    /// serializable or that copy fails.
    /// </summary>
    [Serializable()]
    public class StatusEventArgs
    {

        private readonly Guid _id;
        private readonly double _progress;
        private readonly Status _status;
        private readonly object _data;

        /// <summary>
        /// Progress is stored exactly as given; nothing here checks its range.
        /// </summary>
        public StatusEventArgs(Guid id, Status status, double progress, object data)
        {
            _id = id;
            _status = status;
            _progress = progress;
            _data = data;
        }

        public Guid ID { get { return _id; } }
        public double Progress { get { return _progress; } }
        public Status Status { get { return _status; } }
        public object Data { get { return _data; } }
    }


    public delegate void CompletedEventHandler(object sender, StatusEventArgs e);

    /// <summary>
    /// An event sink for the CompletedEvent that exposes abstract HandleEvent
    /// as part of its interface.  
    /// Derived classes must override HandleEvent (and doesn't need to do 
    /// anything else, wink wink).
    /// </summary>
    public abstract class CompletedEventSink : MarshalByRefObject
    {
        // Abstract HandleEvent means that derived classes must override this procedure
        protected abstract void HandleEvent(object sender, StatusEventArgs e);

        /// <summary>
        /// A public non-virtual method gives remoting a concrete target to bind a delegate to on
        /// the client's proxy, while the work stays in HandleEvent.
        /// </summary>
        public void CompletedEventHandler(object sender, StatusEventArgs e)
        {
            HandleEvent(sender, e);
        }
    }

    /// <summary>
    /// An event sink for the StatusEvent that exposes abstract HandleEvent
    /// as part of its interface.  
    /// Derived classes must override HandleEvent (and doesn't need to do 
    /// anything else, wink wink).
    /// </summary>
    public abstract class StatusEventSink : MarshalByRefObject
    {
        // Abstract HandleEvent means that derived classes must override this procedure
        protected abstract void HandleEvent(object sender, StatusEventArgs e);

        /// <summary>
        /// Same role as the completed sink: the public entry point that listeners register and that
        /// forwards to HandleEvent.
        /// </summary>
        public void StatusEventHandler(object sender, StatusEventArgs e)
        {
            HandleEvent(sender, e);
        }
    }
}
