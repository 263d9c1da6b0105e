namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Folders marked Deleted keep their record.
	/// </summary>
	public enum MonitoringFolderStatusEnum {
		Normal = 0,
		Deleted = 1,
		// Names the callers use for the members above.
		Active = Normal, Deliver = Deleted, Delivered = Deleted, Success = Normal,
	}
}
