/*
 * Ordered mail backup condition, with a fixed type and condition kind and editable condition data.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMailBackupCondition : ITableRecord
		{
		int OrderId { get; set; }
		RuleConditionTypeEnum Type { get; }
		RuleConditionEnum Condition { get; }
		string ConditionData { get; set; }
		}
	}
