namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserSelectionTypeEnum
	{
		/// <summary>
		/// All is 1, so 0 is not a member.
		/// </summary>
		All = 1,
		Filter,
		// Names the callers use for the members above: a path or store taken whole, or searched with a filter.
		Forest = All, Path = All, MailboxStore = All, User = All, Selected = Filter,
	}
}
