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
		// Names the callers use for the members above.
		ByPath = Date, DateProcessed = Date, DateScanned = Date, From = Sender, MonitoringFolderName = Folder,
		Recipients = Recipient, Time = Date,
	}
}
