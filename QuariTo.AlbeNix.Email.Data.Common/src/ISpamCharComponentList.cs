/*
 * The full set of components with lookup by code, a threshold and an optional generic action id.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISpamCharComponentList {
		List<ISpamCharComponent> Components { get; }
		
		ISpamCharComponent GetComponent(string code);

		int Threshold { get; set; }
		Nullable<int> GenericActionId { get; set; }
	}
}
