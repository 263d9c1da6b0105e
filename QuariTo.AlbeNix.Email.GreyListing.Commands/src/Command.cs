using System;
using System.Threading;
using QuariTo.Logging;

namespace QuariTo.AlbeNix.Email.GreyListing.Commands
{
    /// <summary>
    /// Delegate for the CompletedEvent
    /// </summary>
    public delegate void CommandCompletedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// A Command.
    /// </summary>
    public abstract class Command : MarshalByRefObject
    {
        /// <summary>
        /// CompletedEvent to process during marshalling
        /// </summary>
        public event CommandCompletedEventHandler Completed;

        /// <summary>
        /// The command's unique ID
        /// </summary>
        private Guid _Id = Guid.NewGuid();
        public Guid Id { get { return _Id; } }

        private DateTime tStart = DateTime.MinValue;
        private DateTime tStop = DateTime.MinValue;
        
        /// <summary>
        /// The amount of time that the command was executing
        /// </summary>
        public TimeSpan ExecutingTime { get { return tStop>tStart ? tStop - tStart : new TimeSpan(0); } }

        /// <summary>
        /// Sets the invoker delegate to DoWork
        /// </summary>
        protected Command()
        {
            Invoker = new InvokeDelegate( DoWork );
        }


        /// <summary>
        /// Executes the command and returns. OnComplete will be called when work is complete.
        /// </summary>
        public virtual void Execute()
        {
            // Names the calling thread only if it has none yet, since a thread's name can be set
            // just once.
            if (String.IsNullOrEmpty(Thread.CurrentThread.Name))
                Thread.CurrentThread.Name = "GREYLISTING";

            tStart = DateTime.Now;
            Logger.Log.InfoFormat("Executing command [{0}]", GetType().Name.ToUpper() );
            // Returns at once; DoWork runs on a thread-pool thread and Callback later runs on that
            // worker thread, not the caller's.
            Invoker.BeginInvoke( Callback, null );
        }

        private void Callback(IAsyncResult ar)
        {
            // EndInvoke must be called so the async call's resources are released; if DoWork
            // threw, it is rethrown here, logged, and OnComplete still runs.
            try
            {
                Invoker.EndInvoke( ar );
            }
            catch (Exception ex)
            {
                Logger.Log.InfoFormat("Command [{0}] failed: {1}", GetType().Name, ex);
            }
            OnComplete();
        }

        /// <summary>
        /// Runs DoWork on the calling thread, then calls OnComplete.
        /// </summary>
        public virtual void ExecuteSync()
        {
            tStart = DateTime.Now;
            Invoker();
            OnComplete();
        }

        protected virtual void OnComplete()
        {
            tStop = DateTime.Now;
            Logger.Log.InfoFormat("Command [{0}] executed in {1}", GetType().Name, ExecutingTime);
            // Copy-free null check; a handler removed on another thread between check and call is
            // not guarded against.
            if (Completed != null)
                Completed(this, new EventArgs());
        }
        /// <summary>
        /// Runs on a worker thread for Execute and on the calling thread for ExecuteSync.
        /// </summary>
        protected abstract void DoWork();

        private delegate void InvokeDelegate();
        private readonly InvokeDelegate Invoker;
    }
}
