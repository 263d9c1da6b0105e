namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// ErrorUnknown uses 99 to keep it apart from the specific errors.
	/// </summary>
	public enum MonitoringFolderActionEnum {
		Success = 0,
		ErrorItemNotFound = 1,
		ErrorUnknown = 99,
		// Names the callers use for the members above.
		NotFound = ErrorItemNotFound, OK = Success, Skipped = ErrorUnknown, Unknown = ErrorUnknown,
	}
}
