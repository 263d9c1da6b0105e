namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// The kind of monitoring folder.
	/// </summary>
	public enum MonitoringFolderTypeEnum {
		Normal = 0,
		ChallengeResponse = 1,
		// Names the callers use for the members above.
		FileSystem = Normal, Inbox = Normal,
	}
}
