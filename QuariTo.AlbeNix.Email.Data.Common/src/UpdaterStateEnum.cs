namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UpdaterStateEnum
	{
		/// <summary>
		/// Stopped is 0, so a newly created value starts out as Stopped.
		/// </summary>
		Stopped = 0,
		Started,
		// Names the callers use for the members above.
		Stopping = Stopped,
	}
}
