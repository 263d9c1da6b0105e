namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Run state of the mail backup processor.
	/// </summary>
	public enum MailBackupProcessorStateEnum {
		Stopped = 0,
		Started = 1,
	}
}
