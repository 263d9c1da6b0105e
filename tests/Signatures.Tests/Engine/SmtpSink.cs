using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Signatures.Tests.Engine
{
    /// <summary>
    /// An SMTP server on 127.0.0.1 for the notification tests: it answers the dialogue and keeps
    /// the text of each message it is given.
    /// </summary>
    public sealed class SmtpSink : IDisposable
    {
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Messages = new List<string>();

        public SmtpSink()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public string WaitForMessage(int seconds)
        {
            for (int i = 0; i < seconds * 10; i++)
            {
                lock (Messages)
                    if (Messages.Count > 0) return Messages[0];
                Thread.Sleep(100);
            }
            return null;
        }

        private void Serve()
        {
            try
            {
                while (true)
                    using (TcpClient client = _listener.AcceptTcpClient())
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                    using (StreamWriter writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
                    {
                        writer.WriteLine("220 sink");
                        string line;
                        while ((line = reader.ReadLine()) != null)
                        {
                            string command = line.ToUpperInvariant();
                            if (command == "DATA")
                            {
                                writer.WriteLine("354 go on");
                                StringBuilder message = new StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".")
                                    message.AppendLine(line);
                                lock (Messages) Messages.Add(message.ToString());
                                writer.WriteLine("250 kept");
                            }
                            else if (command == "QUIT")
                            {
                                writer.WriteLine("221 bye");
                                break;
                            }
                            else
                                writer.WriteLine("250 ok");
                        }
                    }
            }
            catch (Exception) { }   // stopped
        }

        public void Dispose() { _listener.Stop(); }
    }
}
