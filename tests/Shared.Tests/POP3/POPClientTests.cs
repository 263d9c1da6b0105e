using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using QuariTo.POP3;
using Xunit;

namespace Shared.Tests.POP3
{
    public class POPClientTests
    {
        private const string Greeting = "+OK POP3 server ready <1896.697170952@dbc.mtview.ca.us>";

        /// <summary>
        /// A POP3 server on 127.0.0.1 for one session: answers each command from the script
        /// (by its first word) and records the commands received.
        /// </summary>
        private static int Server(Dictionary<string, string> script, List<string> received)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Thread t = new Thread(() =>
            {
                using (TcpClient c = listener.AcceptTcpClient())
                using (StreamReader r = new StreamReader(c.GetStream(), Encoding.ASCII))
                using (StreamWriter w = new StreamWriter(c.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                {
                    w.WriteLine(Greeting);
                    string line;
                    while ((line = r.ReadLine()) != null)
                    {
                        received.Add(line);
                        string cmd = line.Split(' ')[0];
                        string reply;
                        w.Write((script.TryGetValue(line, out reply) || script.TryGetValue(cmd, out reply) ? reply : "-ERR unknown") + "\r\n");
                        if (cmd == "QUIT") break;
                    }
                }
                listener.Stop();
            });
            t.IsBackground = true;
            t.Start();
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        [Fact]
        public void DownloadsAndDeletesAMessageAsTheDownloaderDoes()
        {
            List<string> received = new List<string>();
            int port = Server(new Dictionary<string, string>
            {
                { "USER", "+OK" }, { "PASS", "+OK logged in" }, { "STAT", "+OK 1 120" },
                { "UIDL", "+OK 1 whqtswO00WBw418f9t5JxYwZ" },
                { "RETR", "+OK 120 octets\r\nSubject: hi\r\n\r\n..leading dot\r\nbody\r\n." },
                { "DELE", "+OK" }, { "QUIT", "+OK bye" }
            }, received);

            POPClient pop = new POPClient("127.0.0.1", port, "mrose", "secret", AuthenticationMethod.USERPASS);
            Assert.Equal(1, pop.GetMessageCount());
            Assert.Equal("whqtswO00WBw418f9t5JxYwZ", pop.GetMessageUID(1));
            Assert.Equal("Subject: hi\r\n\r\n.leading dot\r\nbody\r\n.\r\n", pop.GetMessage(1, false));
            pop.DeleteMessage(1);
            pop.Disconnect();

            Assert.Equal(new[] { "USER mrose", "PASS secret", "STAT", "UIDL 1", "RETR 1", "DELE 1", "QUIT" }, received);
        }

        [Fact]
        public void ApopSendsTheDigestOfTheGreetingTimestamp()
        {
            List<string> received = new List<string>();
            int port = Server(new Dictionary<string, string> { { "APOP", "+OK" }, { "QUIT", "+OK" } }, received);

            new POPClient("127.0.0.1", port, "mrose", "tanstaaf", AuthenticationMethod.APOP).Disconnect();

            // the example of RFC 1939 section 7
            Assert.Equal("APOP mrose c4c9334bac560ecc979e58001b3e22fb", received[0]);
        }

        [Fact]
        public void RejectedLoginThrowsWithTheServerText()
        {
            List<string> received = new List<string>();
            int port = Server(new Dictionary<string, string> { { "USER", "+OK" }, { "PASS", "-ERR [AUTH] invalid password" } }, received);

            POPException ex = Assert.Throws<POPException>(() => new POPClient("127.0.0.1", port, "mrose", "wrong", AuthenticationMethod.USERPASS));
            Assert.Equal("[AUTH] invalid password", ex.Message);
        }
    }
}
