namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Run state of the mail backup processor.
	/// </summary>
	public enum MailBackupProcessorStateEnum {
		Stopped = 0,
		Started = 1,
		// Names the callers use for the members above.
		STARTED = Started, STOPPING = Stopped,
	}
}
