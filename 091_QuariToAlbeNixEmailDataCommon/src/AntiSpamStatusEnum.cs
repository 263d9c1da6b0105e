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
    Skip = 9
  }
}
