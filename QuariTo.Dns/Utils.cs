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

        /// <summary>
        /// The resolver that host look-ups go to: the setting QUARITO_DNS_SERVER (environment:
        /// "address" or "address:port"), or null when it is not set (the system resolver).
        /// </summary>
        public static IPEndPoint GetResolver()
        {
            string s = Environment.GetEnvironmentVariable("QUARITO_DNS_SERVER");
            if (String.IsNullOrEmpty(s))
                return null;
            int colon = s.LastIndexOf(':');
            IPAddress a;
            if (IPAddress.TryParse(s, out a))
                return new IPEndPoint(a, 53);
            if (colon > 0 && IPAddress.TryParse(s.Substring(0, colon).Trim('[', ']'), out a))
                return new IPEndPoint(a, Int32.Parse(s.Substring(colon + 1)));
            throw new FormatException(String.Format("QUARITO_DNS_SERVER '{0}' is not an address[:port]", s));
        }

        /// <summary>
        /// Resolves a host name (A records) through GetResolver, or through the system resolver
        /// when none is set.
        /// </summary>
        public static IPHostEntry GetHostEntry(string name)
        {
            IPEndPoint resolver = GetResolver();
            if (resolver == null)
                return System.Net.Dns.GetHostEntry(name);
            IPHostEntry entry = new IPHostEntry();
            entry.HostName = name;
            entry.Aliases = new string[0];
            entry.AddressList = new MxLookup(resolver).ALookup(name);
            return entry;
        }
    }
}
