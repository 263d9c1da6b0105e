namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum UserSelectionTypeEnum
	{
		/// <summary>
		/// All is 1, so 0 is not a member.
		/// </summary>
		All = 1,
		Filter,
	}
}
