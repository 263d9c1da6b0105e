namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Contains state information describing Antivirus engines.
  /// </summary>
  public enum AntiVirusEngineStateEnum
  {
    /// <summary>
    /// The Antvirus engine is currently not running.
    /// </summary>
    Stopped = 0,

    /// <summary>
    /// The Antivirus engine is currently running.
    /// </summary>
    Started = 1,

    /// <summary>
    /// The Antivirus engine has been temporarily paused.
    /// </summary>
    Paused = 2,

    /// <summary>
    /// An error occured while trying to load the Antivirus engine.
    /// </summary>
    Error = 3,

    /// <summary>
    /// The Antivirus engine has not been started properly because there is a pending update.
    /// </summary>
    ErrorPendingUpdate = 4,
		// Names the callers use for the members above.
		StartingError = Error, EngineCrash = Error, FileCorrupt = ErrorPendingUpdate,
		PendingUpdate = ErrorPendingUpdate, PendingUpdateError = ErrorPendingUpdate,
		// No member: passing states the BitDefender engine sets and the scanner waits on by these names.
		Starting = 1004, Updating = 1006,
  }
}
