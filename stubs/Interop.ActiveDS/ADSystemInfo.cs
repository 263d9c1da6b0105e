// Stand-in for Interop.ActiveDS (the Active Directory Service Interfaces COM library, activeds.dll; not
// served by any registry): what ADSystemInfo tells of this computer, read from the machine's own settings
// (its DNS domain and name). Written from the callers only.
using System;
using System.Net.NetworkInformation;

namespace Interop.ActiveDS
{
    public class ADSystemInfo
    {
        /// <summary>
        /// The DNS domain of this computer ("" when it has none).
        /// </summary>
        public string DomainDNSName
        {
            get { return IPGlobalProperties.GetIPGlobalProperties().DomainName ?? ""; }
        }

        public string ComputerName
        {
            get { return Environment.MachineName; }
        }

        /// <summary>
        /// A domain controller: the domain's DNS name, which resolves to its controllers.
        /// </summary>
        public string GetAnyDCName()
        {
            return DomainDNSName.Length > 0 ? DomainDNSName : Environment.MachineName;
        }
    }

    public class ADSystemInfoClass : ADSystemInfo { }
}
