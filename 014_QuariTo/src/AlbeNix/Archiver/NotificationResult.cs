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
		Unknown        = 1024,
		SUCCESS = Success, HANDLED = Success, Continue = Success, ERROR = Error, FATALERROR = Error, PARAMETER_ERROR = Error, Failure = Error, Stop = Error, COMPONENT_NEEDS_RESTART = Error, UnhandledException = Error, UnknownFailure = Error, RW_UNSPECIFIED = Unknown,
	}
}
