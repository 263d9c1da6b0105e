using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using QuariTo.RemoteFileStreaming;
using Xunit;

namespace Archiver.Tests.RemoteFileStreaming
{
    public class RemoteFileStreamingTests
    {
        private static readonly int Port = FreePort();

        static RemoteFileStreamingTests()
        {
            // As the archiver service does: its own server channel, the factory registered on it. The service's
            // fixture, in this process too, may have registered the factory (served on every channel) and a
            // client channel already, and leaves its "AlbeNix Archiver" channel: this channel has a name of its own.
            ChannelServices.RegisterChannel(new TcpServerChannel("AlbeNix Archiver file streaming test", Port), false);
            Server.Register(Port, false);
            Client.RegisterChannel();
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void ClientReadsAndRemovesAFileOfTheServer()
        {
            string path = Path.GetTempFileName();
            byte[] data = new byte[200000];
            new Random(7).NextBytes(data);
            File.WriteAllBytes(path, data);

            using (Stream s = Client.GetRemoteFileStream("localhost", Port, path))
            {
                Assert.Equal(data.Length, s.Length);
                MemoryStream read = new MemoryStream();
                byte[] buf = new byte[65536];
                int n;
                while ((n = s.Read(buf, 0, buf.Length)) > 0)
                    read.Write(buf, 0, n);
                Assert.Equal(data, read.ToArray());
            }

            Assert.True(Client.RemoveRemoteFileStream("localhost", Port, path));
            Assert.False(File.Exists(path));
            Assert.Null(Client.GetRemoteFileStream("localhost", Port, path));
        }
    }
}
