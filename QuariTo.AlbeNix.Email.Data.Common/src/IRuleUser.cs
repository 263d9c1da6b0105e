/*
 * Links a rule to a licensed user with a read-only scope.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRuleUser: ITableRecord {
		IRule Rule { get; }
		ILicensedUser User { get; }
		RuleUserScopeEnum Scope { get; }
	}
}
