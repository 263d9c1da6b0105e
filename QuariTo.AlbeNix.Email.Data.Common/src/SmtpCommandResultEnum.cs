namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum SmtpCommandResultEnum
	{
		/// <summary>
		/// Accept is the default of 0; the other results number 1 to 4 in the order declared.
		/// </summary>
		Accept = 0,
		Drop,
		Reject,
		TempFail,
		Error,
		// Names the callers use for the members above.
		Accepted = Accept, DropSession = Drop, FAILURE = Error, Failed = Error,
		None = Accept, Pass = Accept, PositiveResponse = Accept, RecipientRejected = Reject,
		RecipientVerificationRejected = Reject, SenderRejected = Reject, SenderTempRejected = TempFail, TempReject = TempFail,
		// A command nothing has decided on yet: set as Undefined by the engine, tested as None by its anti-spam checks.
		Undefined = None,
		// Read by the hosts' switches beside Reject and DropSession (Exchange 2003) or Reject (Exchange 2007) and set by
		// nothing, so no member can stand for them.
		Deleted = 1001, InvalidRecipient = 1005,
	}
}
