using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace QuariTo.Dns
{
    /// <summary>
    /// One mail exchanger of a domain.
    /// </summary>
    [Serializable]
    public class MXRecord
    {
        public MXRecord(string domainName, int preference)
        {
            DomainName = domainName;
            Preference = preference;
        }

        public string DomainName { get; private set; }

        public int Preference { get; private set; }

        public override string ToString()
        {
            return String.Format("{0} {1}", Preference, DomainName);
        }
    }

    /// <summary>
    /// Asks one DNS server (RFC 1035, over UDP) for the MX records of a domain.
    /// </summary>
    public class MxLookup
    {
        internal const ushort TypeA = 1;
        internal const ushort TypeMX = 15;
        private const ushort ClassIN = 1;

        private readonly IPEndPoint _server;
        private static int _nextId = Environment.TickCount;

        public MxLookup(IPAddress dnsServer)
            : this(new IPEndPoint(dnsServer, 53))
        {
        }

        public MxLookup(IPEndPoint dnsServer)
        {
            _server = dnsServer;
            Timeout = 5000;
            Retries = 2;
        }

        /// <summary>Milliseconds to wait for each answer.</summary>
        public int Timeout { get; set; }

        public int Retries { get; set; }

        /// <summary>
        /// Returns the mail exchangers of the domain, lowest preference first. A domain that does
        /// not exist or has no MX record gives an empty list; a server failure throws.
        /// </summary>
        public MXRecord[] MXLookup(string domain)
        {
            if (String.IsNullOrEmpty(domain))
                throw new ArgumentException("No domain given", "domain");
            if (_server.Address.Equals(IPAddress.None) || _server.Address.Equals(IPAddress.Any))
                throw new InvalidOperationException("No DNS server configured");

            ushort id = (ushort)System.Threading.Interlocked.Increment(ref _nextId);
            byte[] answer = Query(DnsMessage.EncodeQuery(id, domain, TypeMX), id);
            DnsMessage response = DnsMessage.Decode(answer);
            if (response.ResponseCode == 3)
                return new MXRecord[0];
            if (response.ResponseCode != 0)
                throw new DnsException(String.Format("DNS server {0} answered with error {1} for '{2}'", _server, response.ResponseCode, domain));

            List<MXRecord> list = new List<MXRecord>();
            foreach (DnsMessage.Record r in response.Answers)
            {
                if (r.Type == TypeMX)
                    list.Add(new MXRecord(r.Target, r.Preference));
            }
            // stable sort: equal preferences keep the server's order
            MXRecord[] result = list.ToArray();
            int[] keys = new int[result.Length];
            for (int i = 0; i < keys.Length; i++)
                keys[i] = result[i].Preference * 65536 + i;
            Array.Sort(keys, result);
            return result;
        }

        /// <summary>
        /// Returns the IPv4 addresses of a host. A name that does not exist gives an empty list; a
        /// server failure throws.
        /// </summary>
        public IPAddress[] ALookup(string name)
        {
            if (String.IsNullOrEmpty(name))
                throw new ArgumentException("No name given", "name");
            ushort id = (ushort)System.Threading.Interlocked.Increment(ref _nextId);
            DnsMessage response = DnsMessage.Decode(Query(DnsMessage.EncodeQuery(id, name, TypeA), id));
            if (response.ResponseCode == 3)
                return new IPAddress[0];
            if (response.ResponseCode != 0)
                throw new DnsException(String.Format("DNS server {0} answered with error {1} for '{2}'", _server, response.ResponseCode, name));
            List<IPAddress> list = new List<IPAddress>();
            foreach (DnsMessage.Record r in response.Answers)
                if (r.Address != null)
                    list.Add(r.Address);
            return list.ToArray();
        }

        private byte[] Query(byte[] query, ushort id)
        {
            using (UdpClient udp = new UdpClient(_server.AddressFamily))
            {
                udp.Client.ReceiveTimeout = Timeout;
                udp.Connect(_server);
                SocketException last = null;
                for (int attempt = 0; attempt <= Retries; attempt++)
                {
                    udp.Send(query, query.Length);
                    try
                    {
                        while (true)
                        {
                            IPEndPoint from = null;
                            byte[] data = udp.Receive(ref from);
                            // ignore stray datagrams that do not answer this query
                            if (data.Length >= 12 && ((data[0] << 8) | data[1]) == id && (data[2] & 0x80) != 0)
                                return data;
                        }
                    }
                    catch (SocketException ex)
                    {
                        if (ex.SocketErrorCode != SocketError.TimedOut && ex.SocketErrorCode != SocketError.WouldBlock)
                            throw;
                        last = ex;
                    }
                }
                throw new DnsException(String.Format("No answer from DNS server {0}", _server), last);
            }
        }
    }

    public class DnsException : Exception
    {
        public DnsException(string message) : base(message) { }
        public DnsException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Encoding of queries and decoding of answers in the RFC 1035 message format.
    /// </summary>
    internal class DnsMessage
    {
        internal class Record
        {
            public string Name;
            public ushort Type;
            public uint Ttl;
            public int Preference;
            public string Target;
            public IPAddress Address;
        }

        public ushort Id;
        public int ResponseCode;
        public bool Truncated;
        public List<Record> Answers = new List<Record>();

        public static byte[] EncodeQuery(ushort id, string name, ushort type)
        {
            List<byte> b = new List<byte>(32 + name.Length);
            b.Add((byte)(id >> 8)); b.Add((byte)id);
            b.Add(0x01); b.Add(0x00);             // standard query, recursion desired
            b.Add(0); b.Add(1);                   // one question
            b.Add(0); b.Add(0); b.Add(0); b.Add(0); b.Add(0); b.Add(0);
            foreach (string label in name.TrimEnd('.').Split('.'))
            {
                byte[] l = Encoding.ASCII.GetBytes(label);
                if (l.Length == 0 || l.Length > 63)
                    throw new ArgumentException(String.Format("Invalid domain name '{0}'", name));
                b.Add((byte)l.Length);
                b.AddRange(l);
            }
            b.Add(0);
            b.Add((byte)(type >> 8)); b.Add((byte)type);
            b.Add(0); b.Add(1);                   // class IN
            return b.ToArray();
        }

        public static DnsMessage Decode(byte[] data)
        {
            if (data.Length < 12)
                throw new DnsException("DNS answer too short");
            DnsMessage m = new DnsMessage();
            m.Id = (ushort)((data[0] << 8) | data[1]);
            m.Truncated = (data[2] & 0x02) != 0;
            m.ResponseCode = data[3] & 0x0F;
            int qd = ReadUShort(data, 4), an = ReadUShort(data, 6);
            int pos = 12;
            for (int i = 0; i < qd; i++)
            {
                ReadName(data, ref pos);
                pos += 4;
            }
            for (int i = 0; i < an && pos < data.Length; i++)
            {
                Record r = new Record();
                r.Name = ReadName(data, ref pos);
                if (pos + 10 > data.Length)
                {
                    if (m.Truncated) break;
                    throw new DnsException("DNS answer cut short");
                }
                r.Type = ReadUShort(data, pos);
                r.Ttl = (uint)((ReadUShort(data, pos + 4) << 16) | ReadUShort(data, pos + 6));
                int length = ReadUShort(data, pos + 8);
                pos += 10;
                if (pos + length > data.Length)
                {
                    if (m.Truncated) break;
                    throw new DnsException("DNS answer cut short");
                }
                if (r.Type == MxLookup.TypeMX)
                {
                    int p = pos + 2;
                    r.Preference = ReadUShort(data, pos);
                    r.Target = ReadName(data, ref p);
                }
                else if (r.Type == MxLookup.TypeA && length == 4)
                {
                    byte[] a = new byte[4];
                    Array.Copy(data, pos, a, 0, 4);
                    r.Address = new IPAddress(a);
                }
                pos += length;
                m.Answers.Add(r);
            }
            return m;
        }

        private static ushort ReadUShort(byte[] data, int pos)
        {
            return (ushort)((data[pos] << 8) | data[pos + 1]);
        }

        /// <summary>Reads a (possibly compressed) name and moves pos past it.</summary>
        private static string ReadName(byte[] data, ref int pos)
        {
            StringBuilder sb = new StringBuilder();
            int p = pos, jumps = 0;
            bool jumped = false;
            while (true)
            {
                if (p >= data.Length)
                    throw new DnsException("Invalid name in DNS answer");
                int len = data[p];
                if ((len & 0xC0) == 0xC0)
                {
                    if (p + 1 >= data.Length || ++jumps > 64)
                        throw new DnsException("Invalid name pointer in DNS answer");
                    if (!jumped) pos = p + 2;
                    jumped = true;
                    p = ((len & 0x3F) << 8) | data[p + 1];
                    continue;
                }
                p++;
                if (len == 0)
                    break;
                if (p + len > data.Length)
                    throw new DnsException("Invalid name in DNS answer");
                if (sb.Length > 0) sb.Append('.');
                sb.Append(Encoding.ASCII.GetString(data, p, len));
                p += len;
            }
            if (!jumped) pos = p;
            return sb.ToString();
        }
    }
}
