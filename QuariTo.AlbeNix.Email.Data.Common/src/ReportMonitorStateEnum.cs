namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Run state of the report monitor.
	/// </summary>
	public enum ReportMonitorStateEnum {
		Stopped = 0,
		Started = 1,
		// Names the callers use for the members above.
		Running = Started,
	}
}
