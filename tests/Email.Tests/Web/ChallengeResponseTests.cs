using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using QuariTo.AlbeNix.Email.ChallengeResponse;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Web
{
    /// <summary>The challenge/response pages served from their folder as the README starts them.</summary>
    public class ChallengeResponseTests : IDisposable
    {
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");
        private readonly int _port;
        private readonly Process _server;

        public ChallengeResponseTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", bin);
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            _port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "xsp4.exe") + "\" --root \"" +
                Path.Combine(bin, "..", "089_QuariToAlbeNixEmailChallengeResp") + "\" --address 127.0.0.1 --port " + _port) { UseShellExecute = false, RedirectStandardOutput = true };
            _server = Process.Start(psi);
            while (!_server.StandardOutput.ReadLine().StartsWith("Listening on port")) { }
        }

        public void Dispose()
        {
            _server.Kill();
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
        }

        private HttpWebResponse Get(string page)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://127.0.0.1:" + _port + "/" + page);
            request.AllowAutoRedirect = false;
            request.Timeout = 120000;
            try { return (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) { return (HttpWebResponse)e.Response; }
        }

        [Fact]
        public void AMessageWithoutIdGoesToNotFoundAndTheCaptchaIsAPicture()
        {
            using (HttpWebResponse r = Get("confirm.aspx?instance=0&id="))
            {
                Assert.Equal(HttpStatusCode.Found, r.StatusCode);
                Assert.EndsWith("/notfound.aspx", r.Headers["Location"]);
            }
            using (HttpWebResponse r = Get("notfound.aspx"))
            using (StreamReader s = new StreamReader(r.GetResponseStream()))
                Assert.Contains("The message was not found.", s.ReadToEnd());
            using (HttpWebResponse r = Get("JpegImage.aspx"))
            using (System.Drawing.Image jpeg = System.Drawing.Image.FromStream(r.GetResponseStream()))
            {
                Assert.Equal("image/jpg", r.ContentType);
                Assert.Equal(250, jpeg.Width);
            }
        }

        [Fact]
        public void CaptchaCodesLeaveOutTheLookAlikeCharacters()
        {
            string code = CaptchaImage.RandomCaptchaString(2000);
            Assert.Equal(2000, code.Length);
            Assert.True(code.All(c => (c >= '2' && c <= '9') || (c >= 'A' && c <= 'Y' && c != 'O' && c != 'I')), code);
            CaptchaImage image = new CaptchaImage("AB23", 250, 125, "Verdana", System.Drawing.Color.Black, System.Drawing.Color.White, System.Drawing.Color.Black);
            Assert.Equal(125, image.Image.Height);
            image.Dispose();
        }
    }
}
