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
		// Names the callers use that the members above lack.
		AffectedByVirus = 1000, Clean = 1001, Dirty = 1002, NotChecked = 1003, NotProcessed = 1004,
		StoppedProcessing = 1005,
  }
}
