namespace QuariTo.AlbeNix.Archiver
{
	public enum DataStorageResult
	{
		/// <summary>
		/// Powers of two; Error is 128 and the failure values are 256 and up, 512 and 1024.
		/// </summary>
		Success         = 1,
		DataStored      = 2,
		NoDataStored    = 4,
		Skipped         = 8,
		Error           = 128,
		NoConnection    = 256,
		Timeout         = 512,
		Unknown         = 1024
	}
}
