/*
 * Maps each triggered rule to its process document item and exposes LastRule.
 */
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRulesTriggeredList: IDictionary<IRule, IProcessDocumentItem>
	{
		IRule LastRule { get; }
		IProcessDocumentItem GetProcessDocumentItem(IRule rule);
	}
}
