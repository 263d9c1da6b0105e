/*
 * Runs a subclass's DoWork either asynchronously through a delegate's BeginInvoke or
 * synchronously, recording start and stop times and raising Completed when the work ends. Both run
 * paths set tStart first, and OnComplete sets tStop before firing the event, so ExecutingTime
 * reads the span.
 */
using System;
using System.Reflection;
using System.Security.Principal;

namespace QuariTo.AlbeNix.Email.Printing.Common
{
	#region COMMAND
	public abstract class Command : MarshalByRefObject
	{

		private readonly Guid _Id=Guid.NewGuid();
		public Guid Id {
			get{
				return _Id;
			}
		}
	
		private DateTime tStart=DateTime.MinValue;
		private DateTime tStop=DateTime.MinValue;

		public event CommandCompletedEventHandler Completed;
		private delegate void InvokeDelegate();
		private readonly InvokeDelegate Invoker;

		protected Command()
		{
			Invoker=new InvokeDelegate(DoWork);
		}

		public TimeSpan ExecutingTime{
			get{
				// Yields zero before the first completion, and again while a rerun is in flight,
				// because the new tStart is later than the old tStop.
				if(tStop>tStart)return tStop-tStart;
				else 
					return new TimeSpan(0);
			}
		}
		
		protected abstract void DoWork();
		public virtual void Execute()
		{
			tStart=DateTime.Now;
			Invoker.BeginInvoke(new AsyncCallback(Callback) , null);
		}
		private void Callback(IAsyncResult ar)
		{
			// EndInvoke rethrows any exception from DoWork; it is caught here so OnComplete
			// still runs and Completed fires.
			try
			{
				Invoker.EndInvoke(ar);
			}
			catch(Exception)
			{
			}
			OnComplete();
		}
		public virtual void ExecuteSync()
		{
			tStart=DateTime.Now;
			// An exception from DoWork propagates from here and skips OnComplete, so Completed
			// does not fire on this path.
			Invoker.Invoke();
			OnComplete();
		}

		protected virtual void OnComplete() 
		{
			tStop=DateTime.Now;
			if (Completed != null)
			{
				Completed(this,new EventArgs());
			}
		}

		private static string LoggerName
		{
			get
			{
				try
				{
                    return MethodBase.GetCurrentMethod().DeclaringType.ToString();
				}
				catch
				{
					return "PPE_PRINTING";
				}
			}
		}


	}
	#endregion
	#region ARGS
	[Serializable]
	public class StatusEventArgs : EventArgs{
		public StatusEventArgs(){}
		public int ErrorCode;
	}
	#endregion
}
