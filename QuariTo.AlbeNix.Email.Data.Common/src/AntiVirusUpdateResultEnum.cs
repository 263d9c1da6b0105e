namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains codes that descriebe the results of antivius updates performed by the
  /// AlbeNix antivirus update agent.
  /// </summary>
  public enum AntiVirusUpdateResultEnum
  {
    /// <summary>
    /// The update has successfully completed performing a download of available updates for
    /// all antivirus engines.
    /// </summary>
    Success = 0,

    /// <summary>
    /// There was a generic problem encountered while trying to perform the download.
    /// </summary>
    ErrorGeneric = 91,

    /// <summary>
    /// There was a problem with the download of the updates. The update has timed out
    /// before all downloads could be performed.
    /// </summary>
    ErrorTimeout = 90,

    /// <summary>
    /// The download was performed; however, a shutdown was requested while the updater 
    /// was running. The downloads that were still pending have been skipped by the updater.
    /// </summary>
    ErrorShutdown = 92,

    /// <summary>
    /// The updater agent encountered an unknown error condition while trying to perform
    /// the update download.
    /// </summary>
    ErrorUnknown = 999,
		// Names the callers use for the members above.
		NoErrors = Success, FAILURE = ErrorGeneric, Error = ErrorGeneric, TIMEOUT = ErrorTimeout, Timeout = ErrorTimeout,
		StoppedByService = ErrorShutdown, UnknownException = ErrorUnknown,
	}
}
