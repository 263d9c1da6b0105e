namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Auto-delivery either after a time or between two times.
	/// </summary>
	public enum MonitoringFolderItemAutoDeliverEnum {
		After = 0,
		Between = 1,
		// Names the callers use that the members above lack.
		DateLess = 1000, DateRange = 1001,
	}
}
