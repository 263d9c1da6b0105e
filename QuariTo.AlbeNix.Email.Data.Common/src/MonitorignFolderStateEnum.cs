namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Run state for monitoring folders.
	/// </summary>
	public enum MonitorignFolderStateEnum {
		Stopped = 0,
		Started = 1,
		// Names the callers use for the members above.
		Stopping = Stopped,
	}
}
