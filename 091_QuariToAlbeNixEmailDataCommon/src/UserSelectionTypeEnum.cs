namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserSelectionTypeEnum
	{
		/// <summary>
		/// All is 1, so 0 is not a member.
		/// </summary>
		All = 1,
		Filter,
		// Names the callers use that the members above lack.
		Forest = 1000, MailboxStore = 1001, Path = 1002, Selected = 1003, User = 1004,
	}
}
