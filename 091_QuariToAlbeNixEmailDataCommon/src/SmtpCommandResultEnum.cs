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
	}
}
