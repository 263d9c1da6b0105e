namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Folders marked Deleted keep their record.
	/// </summary>
	public enum MonitoringFolderStatusEnum {
		Normal = 0,
		Deleted = 1,
		// Names the callers use that the members above lack.
		Active = 1000, Deliver = 1001, Delivered = 1002, Success = 1003,
	}
}
