/*
 * Sender connection check switch with an optional generic action id.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISenderConnection {
		bool Enable { get; set; }

		Nullable<int> GenericActionId { get; set; }
	}
}
