namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Reflects the state an antivirus update is currently in.
  /// </summary>
  public enum AntiVirusEngineUpdateStateEnum
  {
    /// <summary>
    /// The update agent is either not active, or has been temporarily stopped for
    /// update coordination purposes.
    /// </summary>
    Stopped = 0,

    /// <summary>
    /// The update agent is currently not updating and is waiting for the next scheduled
    /// update date.
    /// </summary>
    Idle = 1,

    /// <summary>
    /// The update agent is currently performing an update.
    /// </summary>
    Running = 2,
		// Names the callers use for the members above.
		NotRunning = Stopped,
  }
}
