using System;
using System.Collections.Generic;

using System.Net;
using System.IO;

using QuariTo.Data.Common;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;

using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// The GeoIP database is loaded once per process and shared by all instances; every read of it
    /// is serialized on the same lock.
    /// </summary>
    public class CountryLookup : IDisposable
    {
        private static object staticLock = new object();

        private static GeoIP gip = null;

        private IDataSessionManager _dsm;
        private IInstallation _installation;

        public CountryLookup(IDataSessionManager dsm, IInstallation installation)
        {
            _dsm = dsm;
            _installation = installation;

            // Double-checked locking: the outer test avoids taking the lock after the first load,
            // and the inner test stops two threads that both passed the outer test from loading
            // the file twice.
            if (gip == null)
            {
                lock (staticLock)
                {
                    if (gip == null)
                    {
                        gip = new GeoIP(Path.Combine(ProductInformation.GetPath(installation.Computer, AlbeNixPathEnum.Data), "GeoIP.dat"), GeoIP.GEOIP_MEMORY_CACHE);
                    }
                }
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Returns one entry per address that resolves to a known country, so duplicates are
        /// possible when several addresses map to the same country. The list is empty when nothing
        /// resolves.
        /// </summary>
        public List<ICountry> GetGeoIpCountries(ISmtpCommand cmd, IEmailMessageFork fork)
        {
            List<ICountry> countryList = new List<ICountry>();


            List<System.Net.IPAddress> ipAddressList = new List<System.Net.IPAddress>();

            // Lookup based on IP address. Only use this if not behind a firewall
            if (!cmd.IpAddress.Equals(System.Net.IPAddress.Any) && !cmd.IpAddress.Equals(System.Net.IPAddress.None) && !IpUtils.IsInternal(cmd.IpAddress))
            {
                ipAddressList.Add(cmd.IpAddress);
            }

            // Also lookup based on contents of message
            ipAddressList.AddRange(fork.Parser.GetHeaderIpAddresses(false, true));

            using (TableCountry tc = new TableCountry(_installation, _dsm))
            {
                foreach (IPAddress ip in ipAddressList)
                {
                    GeoIP.Country gipCountry = null;

                    lock (staticLock)
                    {
                        gipCountry = gip.getCountry(ip);
                    }

                    if (gipCountry != null)
                    {
                        string code = gipCountry.getCode();

                        // "--" is treated as an unknown-country code and skipped, as is an empty
                        // code.
                        if (!string.IsNullOrEmpty(code) && string.Compare(code, "--", true) != 0)
                        {
                            ICountry country = tc.GetCountryByCode(code);
                            if (country != null)
                            {
                                countryList.Add(country);
                            }
                        }
                    }
                }
            }

            return countryList;
        }
    }
}
