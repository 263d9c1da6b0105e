namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Run state of report maintenance.
	/// </summary>
	public enum ReportMaintenanceStateEnum {
		Stopped = 0,
		Started = 1,
		// Names the callers use for the members above.
		Running = Started,
	}
}
