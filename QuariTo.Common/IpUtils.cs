using System;
using System.Net;
using System.Net.Sockets;

namespace QuariTo.Common
{
    public static class IpUtils
    {
        /// <summary>
        /// True for loopback, private (10/8, 172.16/12, 192.168/16), link-local and IPv6
        /// site/link-local or unique-local addresses.
        /// </summary>
        public static bool IsInternal(IPAddress address)
        {
            if (address == null) return false;
            if (IPAddress.IsLoopback(address)) return true;
            if (address.AddressFamily == AddressFamily.InterNetworkV6)
            {
                if (address.IsIPv4MappedToIPv6) return IsInternal(address.MapToIPv4());
                byte first = address.GetAddressBytes()[0];
                return address.IsIPv6LinkLocal || address.IsIPv6SiteLocal || (first & 0xFE) == 0xFC;
            }
            byte[] b = address.GetAddressBytes();
            return b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168) || (b[0] == 169 && b[1] == 254);
        }

        public static bool IsInternal(string address)
        {
            IPAddress ip;
            return IPAddress.TryParse(address, out ip) && IsInternal(ip);
        }

        /// <summary>The address in reverse octet order ("1.2.3.4" gives "4.3.2.1"), as DNS lists use.</summary>
        public static string Reverse(IPAddress address)
        {
            string[] parts = address.ToString().Split('.');
            Array.Reverse(parts);
            return string.Join(".", parts);
        }

        /// <summary>
        /// The address other machines reach this one at: the first IPv4 address of the host that
        /// is not loopback (loopback when there is none).
        /// </summary>
        public static IPAddress GetExternalIp()
        {
            try
            {
                foreach (IPAddress ip in Dns.GetHostAddresses(Dns.GetHostName()))
                    if (ip.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(ip)) return ip;
            }
            catch (SocketException) { }
            return IPAddress.Loopback;
        }
    }
}
