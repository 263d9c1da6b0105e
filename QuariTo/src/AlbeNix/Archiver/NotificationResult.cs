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
		SUCCESS = Success, HANDLED = Success, Continue = Success, FATALERROR = Error, PARAMETER_ERROR = Error, Stop = Error, COMPONENT_NEEDS_RESTART = Error, UnhandledException = Error, RW_UNSPECIFIED = Unknown,
		// What a notifier returns for a message that is not its kind (nothing sent): no error, or
		// each such message would raise an error report, itself a message, without end.
		ERROR = Skipped, Failure = Skipped, UnknownFailure = Skipped,
	}
}
