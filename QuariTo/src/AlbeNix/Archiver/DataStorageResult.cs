/*
 * Encodes storage outcomes as separate bits with many aliases, where combined values join a base
 * outcome with NoDataStored or Unknown.
 */
namespace QuariTo.AlbeNix.Archiver
{
	public enum DataStorageResult
	{
		Success         = 1,
		DataStored      = 2,
		NoDataStored    = 4,
		Skipped         = 8,
		Error           = 128,
		NoConnection    = 256,
		Timeout         = 512,
		Unknown         = 1024,
		SUCCESS = Success, Succeeded = Success, DATA_STORAGE_OK = Success,
		// Stored earlier: a success that adds no data
		SucceededDuplicate = Success | NoDataStored, SUCCESS_LOCATION_REUSABLE = Success | NoDataStored, DATA_STORAGE_FOLDERALREADYEXISTS = Success | NoDataStored,
		/// <summary>
		/// Each of these aliases is 128, the plain Error bit.
		/// </summary>
		SKIPPED = Skipped, ERROR = Error, Failed = Error, FAILED = Error, EXCEPTION = Error, DATA_STORAGE_ERROR = Error,
		/// <summary>
		/// Error | NoDataStored is 128 + 4 = 132, so a test for == Error misses these values and
		/// only a bitwise test on 128 catches both.
		/// </summary>
		Missing = Error | NoDataStored, FAILED_INVALID_DATA = Error | NoDataStored, DATA_STORAGE_ERROR_NODATA = Error | NoDataStored,
		/// <summary>
		/// Error | Unknown is 128 + 1024 = 1152.
		/// </summary>
		UNKNOWN_ERROR = Error | Unknown, DATA_STORAGE_UNKNOWN = Error | Unknown,
	}
}
