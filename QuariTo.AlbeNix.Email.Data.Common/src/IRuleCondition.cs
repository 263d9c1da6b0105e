/*
 * One condition of a rule, placed by OrderId, with read-only type and condition and settable data.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRuleCondition: ITableRecord {
		IRule Rule { get; }

		int OrderId { get; set; }

		RuleConditionTypeEnum Type { get; }
		RuleConditionEnum Condition { get; }
		string ConditionData { get; set; }
	}
}
