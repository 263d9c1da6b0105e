namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists all anti-virus force update results.
  /// </summary>
  public enum AntiVirusForceUpdateResultEnum
  {
    /// <summary>
    /// The forced update was successfully executed
    /// </summary>
    Success = 0,

    /// <summary>
    /// The AlbeNix update agent already is performing another update at this time.
    /// </summary>
    AlreadyRunning = 1,
		// Names the callers use for the members above.
		UpdaterCurrentlyRunning = AlreadyRunning,
  }
}
