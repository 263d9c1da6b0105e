namespace QuariTo.AlbeNix.Archiver.Queues
{
	using System;
	using System.Threading;

	/// <summary>
	/// Raises Tick at a fixed interval (the schedule check interval by default) on a pool thread, so
	/// each queue can follow Config.ServiceEnabled; a tick still running is not entered again.
	/// </summary>
	public class ScheduleCheckEvent : IDisposable
	{
		private readonly Timer timer;
		private int busy;

		public event EventHandler Tick;

		public ScheduleCheckEvent() : this(Constants.timeSpanScheduleCheckInterval) { }

		public ScheduleCheckEvent(TimeSpan interval)
		{
			timer = new Timer(OnTimer, null, TimeSpan.FromSeconds(1), interval);
		}

		private void OnTimer(object state)
		{
			if (Interlocked.Exchange(ref busy, 1) == 1)
				return;
			try
			{
				EventHandler tick = Tick;
				if (tick != null)
					tick(this, EventArgs.Empty);
			}
			catch (ThreadAbortException)
			{
				Thread.ResetAbort();
			}
			finally
			{
				busy = 0;
			}
		}

		public virtual void Dispose()
		{
			timer.Dispose();
		}
	}
}
