/*
 * An event's data read as a typed item: its kind, an email address and an IP address.
 */
using System.Net;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public interface IEventData
    {
        EventDataTypeEnum Type { get; }

        EmailAddress EmailAddress { get; }

        IPAddress IpAddress { get; }
    }
}
