/*
 * A date stamp paired with a user count.
 */
using System;

namespace QuariTo.AlbeNix.Email.Data.Common {
	public interface IUserStatisticsEntry {
		DateTime DateStamp { get; }
		int UserCount { get; }
	}
}
