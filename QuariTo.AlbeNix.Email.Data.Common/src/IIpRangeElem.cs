/*
 * One entry of an IP range: an address and mask with a mask type, owned by its IIpRange.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IIpRangeElem : ITableRecord
		{
		IIpRange IpRange { get; }
		QuariTo.Common.IpAddressMaskTypeEnum Type { get; }
		System.Net.IPAddress IpAddress { get; set; }
		System.Net.IPAddress Mask { get; set; }
		}
	}
