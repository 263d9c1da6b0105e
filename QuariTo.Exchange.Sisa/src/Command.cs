/*
 * Base for units of work that run DoWork either asynchronously through a delegate's BeginInvoke or
 * on the caller's thread, then stamp a stop time, log the duration and raise Completed. Deriving
 * from MarshalByRefObject lets a command be used by reference across application domains.
 */
using System;
using System.Runtime.CompilerServices;
using QuariTo.Logging;

namespace QuariTo.Exchange.Sisa
{
	public abstract class Command : MarshalByRefObject
	{
		public event CommandCompletedEventHandler Completed;

		private readonly Guid _Id = Guid.NewGuid();

		public Guid Id
		{
			get { return _Id; }
		}

		private DateTime tStart = DateTime.MinValue;
		private DateTime tStop = DateTime.MinValue;
        internal Log _log;
		
		protected Command(QuariTo.Logging.Log log)
		{
			_log = log;
			Invoker = new InvokeDelegate(DoWork);
		}

		public TimeSpan ExecutingTime
		{
			// Zero until OnComplete has stored a stop time later than the start time.
			get { return tStop > tStart ? tStop - tStart : new TimeSpan(0); }
		}

		public virtual void Execute()
		{
			tStart = DateTime.Now;
			_log.DebugFormat("Executing command [{0}]", this.GetType().Name.ToUpper());

			// EndInvoke is called in the callback so an exception thrown by DoWork is rethrown
			// there. It is logged, and Completed is still raised.
			Invoker.BeginInvoke(
				delegate(IAsyncResult ar)
				{
					try
					{
						Invoker.EndInvoke(ar);
					}
					catch (Exception ex)
					{
						_log.DebugFormat("Command [{0}] failed: {1}", this.GetType().Name, ex);
					}

					OnComplete();
					
				}, 
				null);
			
		}

		public virtual void ExecuteSync()
		{
			tStart = DateTime.Now;

			// An exception from DoWork propagates to the caller here and skips OnComplete, so
			// Completed is not raised and the stop time is not updated.
			Invoker.Invoke();
			OnComplete();
		}

		protected virtual void OnComplete()
		{
			tStop = DateTime.Now;
			_log.DebugFormat("Command [{0}] executed in {1}", this.GetType().Name, this.ExecutingTime);

			if(Completed != null)
				Completed(this, new EventArgs());
		}

		private readonly InvokeDelegate Invoker;

		private delegate void InvokeDelegate();
		protected abstract void DoWork();
	}
}
