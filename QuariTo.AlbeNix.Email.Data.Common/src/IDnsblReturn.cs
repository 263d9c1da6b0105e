/*
 * Links one kind of DNS blocklist answer, matched by an IP mask, to a generic action.
 */
using QuariTo.Common;
using QuariTo.Data.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IDnsblReturn : ITableRecord
    {
        IDnsbl Dnsbl { get; }

        DnsblReturnTypeEnum Type { get; set; }

        IIpAddressMask IpMask { get; set; }

        IGenericAction GenericAction { get; set; }
    }
}
