/*
 * One secondary action of a rule, placed by OrderId; Action is read-only while ActionData is
 * settable.
 */
using System;
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRuleAction: ITableRecord {
		IRule Rule { get; }

		int OrderId { get; set; }

		RuleSecondaryActionEnum Action { get; }
		String ActionData { get; set; }
	}
}
