namespace QuariTo.AlbeNix.Archiver
{
	public enum NotificationResult
	{
		/// <summary>
		/// Same failure values as the storage results, from 128 up.
		/// </summary>
		Success        = 1,
		Skipped        = 2,
		Error          = 128,
		NoConnection   = 256,
		Timeout        = 512,
		Unknown        = 1024
	}
}
