// Stand-in for xsp4, Mono's small ASP.NET web server: Debian's mono-xsp4 does not start on the
// Mono that Debian ships with it (its server classes need TLS types that this Mono.Security no
// longer has). The same command line (--root, --port, --address); each request goes through
// ASP.NET's own HttpRuntime in an application domain of the site, over HttpListener. No TLS.
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Xsp4
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string root = ".", address = "0.0.0.0";
            int port = 8080;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--root") root = args[i + 1];
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--address") address = args[i + 1];
            }
            root = Path.GetFullPath(root);
            // the site's domain loads this host from the site's bin, as it does the site's own code
            string bin = Path.Combine(root, "bin");
            Directory.CreateDirectory(bin);
            File.Copy(typeof(Program).Assembly.Location, Path.Combine(bin, Path.GetFileName(typeof(Program).Assembly.Location)), true);
            Console.WriteLine("Listening on address: {0}", address);
            Console.WriteLine("Root directory: {0}", root);
            // ASP.NET unloads the site's domain when its files change; a new one then takes over
            for (bool first = true; ; first = false)
            {
                Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", root);
                host.Start(address, port);
                if (first) Console.WriteLine("Listening on port: {0}", port);
                while (Alive(host)) Thread.Sleep(500);
            }
        }

        private static bool Alive(Host host)
        {
            try { return host.Alive(); }
            catch (AppDomainUnloadedException) { return false; }
            catch (System.Runtime.Remoting.RemotingException) { return false; }
        }
    }

    public class Host : MarshalByRefObject
    {
        private HttpListener _listener;

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public bool Alive()
        {
            return true;
        }

        public void Start(string address, int port)
        {
            AppDomain.CurrentDomain.DomainUnload += delegate { _listener.Close(); };
            _listener = new HttpListener();
            _listener.Prefixes.Add("http://" + (address == "0.0.0.0" ? "*" : address) + ":" + port + "/");
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = _listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    ThreadPool.QueueUserWorkItem(c => HttpRuntime.ProcessRequest(new Request((HttpListenerContext)c)), context);
                }
            }) { IsBackground = true }.Start();
        }
    }

    internal class Request : HttpWorkerRequest
    {
        private readonly HttpListenerContext _c;

        public Request(HttpListenerContext c)
        {
            _c = c;
        }

        public override string GetUriPath() { return _c.Request.Url.AbsolutePath; }
        public override string GetQueryString() { return _c.Request.Url.Query.TrimStart('?'); }
        public override string GetRawUrl() { return _c.Request.RawUrl; }
        public override string GetHttpVerbName() { return _c.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/" + _c.Request.ProtocolVersion; }
        public override string GetRemoteAddress() { return _c.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return _c.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return _c.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return _c.Request.LocalEndPoint.Port; }
        public override string GetFilePath() { return GetUriPath(); }
        public override string GetFilePathTranslated() { return MapPath(GetUriPath()); }
        public override string GetPathInfo() { return ""; }
        public override string GetAppPath() { return HttpRuntime.AppDomainAppVirtualPath; }
        public override string GetAppPathTranslated() { return HttpRuntime.AppDomainAppPath; }
        public override string MapPath(string virtualPath)
        {
            return Path.Combine(HttpRuntime.AppDomainAppPath, virtualPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }

        public override string GetKnownRequestHeader(int index) { return _c.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return _c.Request.Headers[name]; }
        public override string[][] GetUnknownRequestHeaders()
        {
            string[][] headers = new string[_c.Request.Headers.Count][];
            for (int i = 0; i < headers.Length; i++)
                headers[i] = new[] { _c.Request.Headers.GetKey(i), _c.Request.Headers.Get(i) };
            return headers;
        }
        public override byte[] GetPreloadedEntityBody() { return new byte[0]; }
        public override bool IsEntireEntityBodyIsPreloaded() { return false; }
        public override int ReadEntityBody(byte[] buffer, int size) { return _c.Request.InputStream.Read(buffer, 0, size); }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _c.Response.StatusCode = statusCode;
            _c.Response.StatusDescription = statusDescription;
        }
        public override void SendKnownResponseHeader(int index, string value) { SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value); }
        public override void SendUnknownResponseHeader(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "content-length": _c.Response.ContentLength64 = long.Parse(value); break;
                case "content-type": _c.Response.ContentType = value; break;
                case "location": _c.Response.RedirectLocation = value; break;
                case "connection": case "keep-alive": case "transfer-encoding": case "server": case "date": break;
                default: _c.Response.AddHeader(name, value); break;
            }
        }
        public override void SendResponseFromMemory(byte[] data, int length) { _c.Response.OutputStream.Write(data, 0, length); }
        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (FileStream f = File.OpenRead(filename))
            {
                f.Position = offset;
                byte[] b = new byte[length < 0 ? f.Length - offset : length];
                int n = f.Read(b, 0, b.Length);
                _c.Response.OutputStream.Write(b, 0, n);
            }
        }
        public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
        public override void FlushResponse(bool finalFlush) { _c.Response.OutputStream.Flush(); }
        public override void EndOfRequest() { _c.Response.Close(); }
    }
}
