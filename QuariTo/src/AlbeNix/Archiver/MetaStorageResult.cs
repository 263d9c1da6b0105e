/*
 * Metadata storage outcomes that use the same numeric codes as DataStorageResult, from Success 1
 * to Unknown 1024, plus aliases.
 */
namespace QuariTo.AlbeNix.Archiver
{
	public enum MetaStorageResult
	{
		Success         = 1,
		DataStored      = 2,
		NoDataStored    = 4,
		Skipped         = 8,
		Error           = 128,
		NoConnection    = 256,
		Timeout         = 512,
		Unknown         = 1024,
		Done = Success, NoErrors = Success, Failed = Error, StorageHasErrors = Error, SkipLocation = Skipped,
	}
}
