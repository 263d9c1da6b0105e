namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleUserScopeEnum
	{
		/// <summary>
		/// Include is 0, so it is the default for an unset value.
		/// </summary>
		Include = 0,
		Exclude = 1,
		// Names the callers use that the members above lack.
		All = 1000, Condition = 1001, EXCLUDE = Exclude, Exception = 1002, ExcludeLicensedUser = 1003,
		IncludeLicensedUser = 1004, Individually = 1005, NORMAL = Include, Normal = NORMAL, Recipient = 1007,
		Selected = 1008, User = 1009, UserExclude = 1010,
	}
}
