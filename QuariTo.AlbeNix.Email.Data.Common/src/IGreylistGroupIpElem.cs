/*
 * Table record for an IP entry in a greylist group, holding ids, type and dynamic-update values as
 * longs, plus a network address and mask.
 */
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
	{
	public interface IGreylistGroupIpElem : ITableRecord
		{
		long IpId { get; set; }
		long GroupId { get; set; }
		long Type { get; set; }
		System.Net.IPAddress IpNetAddress { get; set; }
		System.Net.IPAddress IpNetMask { get; set; }
		long DynamicUpdate { get; set; }
		}
	}
