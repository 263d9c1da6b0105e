using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QuariTo.Dns;
using Xunit;

namespace Shared.Tests.Dns
{
    public class MxLookupTests
    {
        /// <summary>Answers one query on 127.0.0.1 with what respond builds from the query.</summary>
        private static IPEndPoint Responder(Func<byte[], byte[]> respond, List<byte[]> queries)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
            Thread t = new Thread(() =>
            {
                using (udp)
                {
                    IPEndPoint from = null;
                    byte[] q = udp.Receive(ref from);
                    queries.Add(q);
                    byte[] a = respond(q);
                    udp.Send(a, a.Length, from);
                }
            });
            t.IsBackground = true;
            t.Start();
            return (IPEndPoint)udp.Client.LocalEndPoint;
        }

        private static byte[] Answer(byte[] q, int rcode, params object[] mx)
        {
            List<byte> b = new List<byte>(q);
            b[2] = 0x81; b[3] = (byte)(0x80 | rcode);
            b[7] = (byte)(mx.Length / 2);
            for (int i = 0; i < mx.Length; i += 2)
            {
                b.AddRange(new byte[] { 0xC0, 12, 0, 15, 0, 1, 0, 0, 0x0E, 0x10 });
                List<byte> data = new List<byte> { 0, (byte)(int)mx[i] };
                string host = (string)mx[i + 1];
                // "mxN.<pointer to the question name>"
                data.Add((byte)host.Length); data.AddRange(Encoding.ASCII.GetBytes(host)); data.Add(0xC0); data.Add(12);
                b.Add(0); b.Add((byte)data.Count);
                b.AddRange(data);
            }
            return b.ToArray();
        }

        [Fact]
        public void ReturnsMailExchangersLowestPreferenceFirst()
        {
            List<byte[]> queries = new List<byte[]>();
            IPEndPoint server = Responder(q => Answer(q, 0, 20, "mx2", 10, "mx1", 20, "mx3"), queries);

            MXRecord[] list = new MxLookup(server).MXLookup("example.org");

            Assert.Equal(new[] { "mx1.example.org", "mx2.example.org", "mx3.example.org" }, Array.ConvertAll(list, r => r.DomainName));
            Assert.Equal(new[] { 10, 20, 20 }, Array.ConvertAll(list, r => r.Preference));
            byte[] query = queries[0];
            Assert.Equal(1, query[2] & 0x01);   // recursion desired
            Assert.Equal("\u0007example\u0003org\0", Encoding.ASCII.GetString(query, 12, 13));
            Assert.Equal(new byte[] { 0, 15, 0, 1 }, new ArraySegment<byte>(query, 25, 4));
        }

        [Fact]
        public void UnknownDomainGivesNoRecordsAndServerFailureThrows()
        {
            List<byte[]> queries = new List<byte[]>();
            Assert.Empty(new MxLookup(Responder(q => Answer(q, 3), queries)).MXLookup("nowhere.example"));
            Assert.Throws<DnsException>(() => new MxLookup(Responder(q => Answer(q, 2), queries)).MXLookup("example.org"));
            Assert.Throws<InvalidOperationException>(() => new MxLookup(IPAddress.None).MXLookup("example.org"));
        }

        [Fact]
        public void NoAnswerTimesOut()
        {
            using (UdpClient silent = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                MxLookup lookup = new MxLookup((IPEndPoint)silent.Client.LocalEndPoint) { Timeout = 200, Retries = 1 };
                Assert.Throws<DnsException>(() => lookup.MXLookup("example.org"));
            }
        }
    }
}
