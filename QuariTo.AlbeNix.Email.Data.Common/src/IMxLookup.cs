/*
 * MX lookup settings: an enable flag and a nullable generic action id.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IMxLookup
		{
		bool Enable { get; set; }
		int? GenericActionId { get; set; }
		}
	}
