namespace QuariTo.AlbeNix.Archiver
{
	/// <summary>
	/// Enumerates the different states a monitor can be in
	/// </summary>
	public enum MonitorStatus
	{
		/// <summary>
		/// Starts at 1, so a default of 0 is not a valid state.
		/// </summary>
		Running  = 1,
		Stopping = 2,
		Stopped = 3,
		Started = Running, Listen = Running, Listening = Running, ShuttingDown = Stopping,
	}

	public enum DriverState
	{
		Loaded = 0,
		Unloaded = 1,
		INITIALIZED = Loaded, UNINITIALIZED = Unloaded,
	}

}
