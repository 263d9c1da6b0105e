using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Email.Tests.Web
{
    /// <summary>A site folder served by bin/xsp4.exe on a free loopback port, as the README starts it.</summary>
    public sealed class Site : IDisposable
    {
        private readonly Process _server;
        private readonly CookieContainer _cookies = new CookieContainer();
        public readonly int Port;

        public Site(string root)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xsp4.exe") + "\" --root \"" +
                root + "\" --address 127.0.0.1 --port " + Port) { UseShellExecute = false, RedirectStandardOutput = true };
            _server = Process.Start(psi);
            while (!_server.StandardOutput.ReadLine().StartsWith("Listening on port")) { }
        }

        public void Dispose()
        {
            _server.Kill();
        }

        /// <summary>The response to a GET, without following a redirect; one session across calls.</summary>
        public HttpWebResponse Get(string page)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + Port + "/" + page);
            request.AllowAutoRedirect = false;
            request.CookieContainer = _cookies;
            request.Timeout = 120000;
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) { return (HttpWebResponse)e.Response; }
        }

        public string Text(string page)
        {
            using (HttpWebResponse r = Get(page))
            using (StreamReader s = new StreamReader(r.GetResponseStream()))
                return s.ReadToEnd();
        }
    }
}
