using System;
using System.Collections.Generic;
using System.Net;
using System.Xml.Serialization;

namespace QuariTo.Common
{
    /// <summary>
    /// Kind of an IpAddressMask: one address, or a pair (start and end address, or address and
    /// subnet mask). The extra names are the ones callers use for the same kind.
    /// </summary>
    public enum IpAddressMaskTypeEnum
    {
        Single = 0,
        [XmlIgnore] IpAddress = Single,
        [XmlIgnore] Addr = Single,
        [XmlIgnore] Classful = Single,
        [XmlIgnore] Length = Single,
        Range = 1,
        [XmlIgnore] StartEnd = Range,
        [XmlIgnore] IpAddressMask = Range,
        [XmlIgnore] IpMask = Range,
        [XmlIgnore] Classless = Range,
        [XmlIgnore] SubnetMask = Range
    }

    public interface IIpAddressMask
    {
        IpAddressMaskTypeEnum Type { get; set; }
        IPAddress IpAddress1 { get; set; }
        IPAddress IpAddress2 { get; set; }
        bool IsInRange(IPAddress address);
    }

    /// <summary>
    /// One address or a pair. For a pair, the second address is a subnet mask when it is a
    /// contiguous mask starting 255. (e.g. 255.255.255.0), else the inclusive end of a range.
    /// </summary>
    [Serializable]
    public class IpAddressMask : IIpAddressMask
    {
        private IpAddressMaskTypeEnum _type;
        private IPAddress _ip1;
        private IPAddress _ip2;

        public IpAddressMask(IPAddress address) : this(IpAddressMaskTypeEnum.Single, address, null) { }

        public IpAddressMask(IpAddressMaskTypeEnum type, IPAddress ip1, IPAddress ip2)
        {
            _type = type;
            _ip1 = ip1;
            _ip2 = ip2;
        }

        public IpAddressMaskTypeEnum Type { get { return _type; } set { _type = value; } }
        public IPAddress IpAddress1 { get { return _ip1; } set { _ip1 = value; } }
        public IPAddress IpAddress2 { get { return _ip2; } set { _ip2 = value; } }

        public bool IsInRange(IPAddress address)
        {
            if (address == null || _ip1 == null) return false;
            if (_type == IpAddressMaskTypeEnum.Single || _ip2 == null) return address.Equals(_ip1);
            byte[] a = address.GetAddressBytes(), s = _ip1.GetAddressBytes(), e = _ip2.GetAddressBytes();
            if (a.Length != s.Length || a.Length != e.Length) return false;
            if (IsSubnetMask(e))
            {
                for (int i = 0; i < a.Length; i++)
                    if ((a[i] & e[i]) != (s[i] & e[i])) return false;
                return true;
            }
            return Compare(a, s) >= 0 && Compare(a, e) <= 0;
        }

        private static int Compare(byte[] x, byte[] y)
        {
            for (int i = 0; i < x.Length; i++)
                if (x[i] != y[i]) return x[i] < y[i] ? -1 : 1;
            return 0;
        }

        private static bool IsSubnetMask(byte[] m)
        {
            if (m[0] != 255) return false;
            bool zero = false;
            foreach (byte b in m)
                for (int bit = 7; bit >= 0; bit--)
                {
                    bool one = (b & (1 << bit)) != 0;
                    if (one && zero) return false;
                    if (!one) zero = true;
                }
            return true;
        }

        public override string ToString()
        {
            return _type == IpAddressMaskTypeEnum.Single || _ip2 == null ? string.Format("{0}", _ip1) : string.Format("{0}-{1}", _ip1, _ip2);
        }
    }

    /// <summary>
    /// A list of addresses and ranges; IncludeList tells whether a match includes (true) or
    /// excludes (false).
    /// </summary>
    [Serializable]
    public class IpAddressList : List<IIpAddressMask>
    {
        private bool _includeList;

        public IpAddressList(bool includeList)
        {
            _includeList = includeList;
        }

        public bool IncludeList { get { return _includeList; } set { _includeList = value; } }
    }
}
