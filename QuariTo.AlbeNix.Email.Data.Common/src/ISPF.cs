/*
 * SPF check switch with optional action ids for hard fail, soft fail, and none or neutral results.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISPF {
		bool Enable { get; set; }

		Nullable<int> HardFailGenericActionId { get; set; }
		Nullable<int> SoftFailGenericActionId { get; set; }
		Nullable<int> NoneNeutralGenericActionId { get; set; }
	}
}
