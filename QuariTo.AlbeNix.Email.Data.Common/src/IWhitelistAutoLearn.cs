/*
 * Whitelist auto-learn switch with an ExcludeChecked flag and a list of filter expressions as
 * exceptions.
 */
using System.Collections.Generic;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IWhitelistAutoLearn {
		bool Enable { get; set; }

		bool ExcludeChecked { get; set; }

		List<IFilterExpression> Exceptions { get; set; }
	}
}
