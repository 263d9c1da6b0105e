namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Auto-delivery either after a time or between two times.
	/// </summary>
	public enum MonitoringFolderItemAutoDeliverEnum {
		After = 0,
		Between = 1,
		// Names the callers use for the members above.
		DateLess = After, DateRange = Between,
	}
}
