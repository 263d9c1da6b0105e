using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace QuariTo.Dns
{
    public static class Utils
    {
        /// <summary>
        /// Returns the first DNS server of the machine's active network interfaces (IPv4 first),
        /// or IPAddress.None when the machine has none.
        /// </summary>
        public static IPAddress GetDnsServer()
        {
            IPAddress v6 = null;
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.OperationalStatus != OperationalStatus.Up && ni.OperationalStatus != OperationalStatus.Unknown)
                    continue;
                IPAddressCollection servers;
                try
                {
                    servers = ni.GetIPProperties().DnsAddresses;
                }
                catch (NetworkInformationException)
                {
                    continue;
                }
                foreach (IPAddress a in servers)
                {
                    if (a.AddressFamily == AddressFamily.InterNetwork)
                        return a;
                    if (v6 == null && a.AddressFamily == AddressFamily.InterNetworkV6 && !a.IsIPv6SiteLocal)
                        v6 = a;
                }
            }
            return v6 ?? IPAddress.None;
        }
    }
}
