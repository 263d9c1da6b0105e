/*
 * Runs a subclass's DoWork either asynchronously through a delegate's BeginInvoke (Execute) or on
 * the caller's thread (ExecuteSync), and times the run. Both paths record the start time. On
 * success both go through OnComplete, which records the stop time, logs the duration and raises
 * Completed.
 */
using System;

namespace QuariTo.AlbeNix.Email.AntiSpam.Bayesian.Common
{
    public delegate void CommandCompletedEventHandler(Object sender, EventArgs e);

    public abstract class Command : MarshalByRefObject
    {
        #region Event and Delegate declarations
        event CommandCompletedEventHandler InternalCompleted;
        public event CommandCompletedEventHandler Completed
        {
            add
            {
                // Handlers are added and removed under a lock on the instance, so concurrent
                // subscriptions do not lose one another.
                lock (this)
                {
                    InternalCompleted += value;
                }
            }
            remove
            {
                lock (this)
                {
                    InternalCompleted -= value;
                }
            }
        }
        private delegate void InvokeDelegate();
        #endregion

        #region Command properties
        Guid _Id = Guid.NewGuid();
        public Guid Id
        {
            get { return _Id; }
        }
        public TimeSpan ExecutingTime
        {
            get
            {
                // tStop stays at DateTime.MinValue until the first completion, so the result is
                // zero before then; a start of 10:00:00 and a stop of 10:00:03 give 3 seconds.
                if (tStop > tStart)
                    return tStop - tStart;
                return new TimeSpan(0);
            }
        }
        #endregion

        DateTime tStart = DateTime.MinValue;
        DateTime tStop = DateTime.MinValue;

        readonly InvokeDelegate Invoker;

        protected Command()
        {
            // The delegate is bound once here, so both BeginInvoke and the direct call in
            // ExecuteSync dispatch to the subclass's DoWork override.
            Invoker = new InvokeDelegate(DoWork);
        }

        public virtual void Execute()
        {
            tStart = DateTime.Now;
            Logger.Log.InfoFormat("Executing command [{0}]", this.GetType().Name.ToUpper());
            Invoker.BeginInvoke(Callback, null);
        }
        void Callback(IAsyncResult ar)
        {
            // EndInvoke rethrows any exception from DoWork; it is logged here, OnComplete is skipped
            // and Completed is never raised.
            try
            {
                Invoker.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                Logger.Log.InfoFormat("Command [{0}] failed: {1}", this.GetType().Name, ex);
                return;
            }
            OnComplete();
        }
        public virtual void ExecuteSync()
        {
            tStart = DateTime.Now;
            // An exception from DoWork propagates to the caller and skips OnComplete.
            Invoker();
            OnComplete();
        }

        protected abstract void DoWork();

        protected virtual void OnComplete()
        {
            tStop = DateTime.Now;
            Logger.Log.InfoFormat("Command [{0}] executed in {1}", this.GetType().Name, ExecutingTime);
            if (InternalCompleted != null)
                InternalCompleted(this, new EventArgs());
        }
    }
}
