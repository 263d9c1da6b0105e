/*
 * A set of rule names that can be added to and tested.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IRuleNameList {
		IEnumerable<String> Items { get; }

		void Add(String rule);
		bool Exists(String rule);
	}
}
