using System;
using System.Threading;
using QuariTo.AlbeNix.Email.Data.Common;
using log = QuariTo.Logging.Log;

namespace QuariTo.AlbeNix.Email.AntiVirus
{
    public class AntiVirusUpdater : IAntiVirusUpdater
    {
        /// <summary>
        /// Backing delegate; add and remove lock on this instance so subscribing is atomic with
        /// respect to other subscribers.
        /// </summary>
        private event AntiVirusUpdateCompletedEventHandler _completed;
        /// <summary>
        /// An event that clients can use to be notified whenever the update operation has been completed.
        /// </summary>
        public event AntiVirusUpdateCompletedEventHandler Completed
        {
            add
            {
                lock (this)
                {
                    _completed += value;
                }
            }

            remove
            {
                lock (this)
                {
                    _completed -= value;
                }
            }
        }

        #region private members
        private delegate void InvokeDelegate();

        private readonly InvokeDelegate _invoker;

        private AutoResetEvent _evt;

        private RegisteredWaitHandle _waitHandle;

        private IAntiVirusEngine _engine;

        private AntiVirusEngineUpdateOptionsEnum _options;

        private AntiVirusUpdateResult _result;

        private log _log;
        #endregion

        #region constructor
        /// <summary>
        /// Initialize a new instance of the AntiVirusUpdater class.
        /// </summary>
        public AntiVirusUpdater(IAntiVirusEngine engine, log log)
        {
	        _log = log;
	        
            _engine = engine;

            _invoker = new InvokeDelegate(DoWork);

            _evt = null;
            _waitHandle = null;
        }
        #endregion

        /// <summary>
        /// Starts the anti virus engine update specified by the options.
        /// </summary>
        /// <param name="options">Options for the anti virus engine update.</param>
        public void Execute(AntiVirusEngineUpdateOptionsEnum options)
        {
            try
            {
                _evt = new AutoResetEvent(false);

                // A one-shot wait on the event, registered before the work starts, so either
                // completion or the timeout triggers WaitHandleCallback exactly once.
                _waitHandle = ThreadPool.RegisterWaitForSingleObject(_evt,
                    new WaitOrTimerCallback(WaitHandleCallback),
                    this,
						AlbeNix.Email.Common.Settings.Settings.Default.AntiVirusUpdateTimeout,
                    true);

                _options = options;
                // The result starts as FAILURE so a timeout or a throwing update still has a value
                // to report.
                _result = new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.FAILURE);

                // Runs DoWork on a thread-pool thread; Callback runs when it finishes.
                _invoker.BeginInvoke(new AsyncCallback(Callback), null);
            }
            catch (Exception ex)
            {
                // A failure here sets the result, but Completed may never be raised if no wait was
                // registered.
                _result = new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.FAILURE, ex.Message);
            }
        }

        /// <summary>
        /// A callback delegate.
        /// </summary>
        /// <param name="ar">Reference to the completed asynchronous operation.</param>
        private void Callback(IAsyncResult ar)
        {
            // EndInvoke rethrows any exception from DoWork, which is reported as a failure result.
            try
            {
                _invoker.EndInvoke(ar);
            }
            catch (Exception ex)
            {
                _result = new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.FAILURE, ex.Message);
            }

            OnComplete();
        }

        /// <summary>
        /// Signals the registered wait handle that the update has finished.
        /// </summary>
        protected virtual void OnComplete()
        {
            _evt.Set();
        }

        /// <summary>
        /// A callback delegate for registered wait handle.
        /// </summary>
        /// <param name="state">A user-defined object that is passed to the callback method.</param>
        /// <param name="activated">true if the timeout elapsed before the wait handle was signaled; false if the wait handle was signaled.</param>
        protected void WaitHandleCallback(Object state, bool activated)
        {
            // Unregisters the one-shot wait so the handle is released; both paths reach here once.
            _waitHandle.Unregister(null);

            _waitHandle = null;

            // On timeout the result becomes TIMEOUT even if the update later finishes and writes
            // its own result.
            if (activated)
            {
                _result = new AntiVirusUpdateResult(AntiVirusUpdateResultEnum.TIMEOUT);
            }

            // Subscribers are invoked on a thread-pool thread.
            if (_completed != null)
            {
                _completed(this, new AntiVirusUpdateCompletedEventArgs(_engine, _result));
            }
        }

        /// <summary>
        /// Runs the update on the anti virus engine.
        /// </summary>
        protected void DoWork()
        {
            _result = _engine.Update(_options);
        }
    }
}
