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
		// Names the callers use that the members above lack.
		Accepted = 1000, Deleted = 1001, DropSession = 1002, FAILURE = 1003, Failed = 1004, InvalidRecipient = 1005,
		None = 1006, Pass = 1007, PositiveResponse = 1008, RecipientRejected = 1009,
		RecipientVerificationRejected = 1010, SenderRejected = 1011, SenderTempRejected = 1012, TempReject = 1013,
		// A command nothing has decided on yet: set as Undefined (108), tested as None (093).
		Undefined = None,
	}
}
