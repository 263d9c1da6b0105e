namespace QuariTo.AlbeNix.Email.Data.Common
{
  /// <summary>
  /// Lists status codes for anti-spam messages.
  /// </summary>
  public enum AntiSpamStatusEnum
  {
    ///<summary>
    /// Process continue execution.
    ///</summary>
    Process = 1,

    ///<summary>
    /// The e-mail is spam and should be blocked by the anti-spam engine.
    ///</summary>
    Stop = 2,

    ///<summary>
    /// The e-mail should not be checked for antispam.
    ///</summary>
    Whitelisted = 3,

    ///<summary>
    /// The e-mail should be sent for a lookup using a sender supplied key which is then posted back to another
    /// server for verification.
    ///</summary>
    ChallengeResponse = 5,

    ///<summary>
    /// Skip this color classification
    ///</summary>
    Skip = 9,
		// Names the callers use that the members above lack. A new fork (NotProcessed), the exclusion
		// check's go-ahead (Proceed) and the undecided verdict the checks test (Unknown) are one status.
		Block = 1000, Blocked_NotEnabled = 1001, CompletedNotSpam = 1002, CompletedSpam = 1003, Failed = 1004,
		NotCheckedExcluded = 1005, NotProcessed = Process, Proceed = Process, SPAM = 1008, SUSPECT = 1009, Safe = 1010,
		Spam = SPAM, TerminateSpam = 1011, Unknown = Process, WhiteListed = Whitelisted,
  }
}
