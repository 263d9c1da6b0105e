namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// ErrorUnknown uses 99 to keep it apart from the specific errors.
	/// </summary>
	public enum MonitoringFolderActionEnum {
		Success = 0,
		ErrorItemNotFound = 1,
		ErrorUnknown = 99,
		// Names the callers use that the members above lack.
		NotFound = 1000, OK = 1001, Skipped = 1002, Unknown = 1003,
	}
}
