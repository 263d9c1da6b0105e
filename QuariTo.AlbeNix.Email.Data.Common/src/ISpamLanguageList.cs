/*
 * A typed list of language ids with an optional generic action id.
 */
using System;
using System.Collections.Generic;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface ISpamLanguageList
	{
		SpamLanguageListTypeEnum Type { get; set; }
		List<int> Languages { get; set; }
		Nullable<int> GenericActionId { get; set; }
	}
}
