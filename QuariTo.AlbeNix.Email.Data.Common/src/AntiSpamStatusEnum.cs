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
		// Names the callers use for the members above. A new fork (NotProcessed), the exclusion check's
		// go-ahead (Proceed), the undecided verdict the checks test (Unknown) and a checked fork found
		// clean (CompletedNotSpam) are one status; a spam verdict stops; an excluded fork or anti-spam
		// switched off skips the checks; a DNS allow-list hit is whitelisted; "challenge all" is C/R.
		NotProcessed = Process, Proceed = Process, Unknown = Process, CompletedNotSpam = Process,
		Block = Stop, SPAM = Stop, Spam = Stop, TerminateSpam = Stop, CompletedSpam = Stop,
		NotCheckedExcluded = Skip, Blocked_NotEnabled = Skip, WhiteListed = Whitelisted, Safe = Whitelisted,
		SUSPECT = ChallengeResponse,
		// No member: nothing sets it; the reporter counts every fork not marked failed.
		Failed = 1004,
  }
}
