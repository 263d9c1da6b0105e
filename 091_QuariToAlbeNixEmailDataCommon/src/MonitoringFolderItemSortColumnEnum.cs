namespace QuariTo.AlbeNix.Email.Data.Common {
	/// <summary>
	/// Columns that monitoring folder items can be sorted by.
	/// </summary>
	public enum MonitoringFolderItemSortColumnEnum
	{
		Date = 0,
		Sender = 1,
		Recipient = 2,
		Subject = 3,
		Folder = 4,
		// Names the callers use that the members above lack.
		ByPath = 1000, DateProcessed = 1001, DateScanned = 1002, From = 1003, MonitoringFolderName = 1004,
		Recipients = 1005, Time = 1006,
	}
}
