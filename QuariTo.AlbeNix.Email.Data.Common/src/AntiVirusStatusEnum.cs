namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists status codes for anti-virus messages.
  /// </summary>
  public enum AntiVirusStatusEnum
  {
    ///<summary>
    /// Process continue execution.
    ///</summary>
    Process = 1,

    ///<summary>
    /// The e-mail should be blocked by the anti-virus engine.
    ///</summary>
    Stop = 2,

    ///<summary>
    /// Skip this color classification
    ///</summary>
    Skip = 9,
		// Names the callers use for the members above: the engines scan while the status is still Process,
		// a stop action ends it, and an unscanned fork is skipped.
		NotProcessed = Process, Clean = Process, Dirty = Stop, AffectedByVirus = Stop, StoppedProcessing = Stop,
		NotChecked = Skip,
  }
}
