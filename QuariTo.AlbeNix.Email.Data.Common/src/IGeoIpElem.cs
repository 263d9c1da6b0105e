/*
 * Read-only element of a GeoIp rule holding one country, its own generic action and a dynamic
 * update guid.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IGeoIpElem : ITableRecord
		{
		IGeoIp GeoIp { get; }
		GeoIpElemTypeEnum Type { get; }
		ICountry Country { get; }
		IGenericAction GenericAction { get; }
		System.Guid DynamicUpdateGuid { get; }
		}
	}
