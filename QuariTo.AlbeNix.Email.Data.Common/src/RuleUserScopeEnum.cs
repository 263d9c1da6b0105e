/*
 * Two scope values, 0 and 1; every other name is an alias of one of them, and Normal reaches 0
 * through NORMAL.
 */
namespace QuariTo.AlbeNix.Email.Data.Common
{
	public enum RuleUserScopeEnum
	{
		Include = 0,
		Exclude = 1,
		// Names the callers use for the members above.
		All = Exclude, Condition = Include, EXCLUDE = Exclude, Exception = Exclude, ExcludeLicensedUser = Exclude,
		IncludeLicensedUser = Include, Individually = Include, NORMAL = Include, Normal = NORMAL, Recipient = Include,
		Selected = Include, User = Include, UserExclude = Exclude,
	}
}
