using System;
using System.IO;
using System.Net;
using QuariTo.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Web
{
    /// <summary>The web manager served from a copy of its folder whose Web.config names the signed-in user.</summary>
    [Collection("DataManager on the remoting port")]
    public class WebManagerTests : IDisposable
    {
        private readonly string _installPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "InstallPath", "");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "WebManager" + Guid.NewGuid().ToString("N"));
        private readonly Site _site;

        public WebManagerTests()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, root = Path.Combine(bin, "..", "133_QuariToAlbeNixEmailWebManager");
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(root.Length + 1);
                if (relative.StartsWith("src") || relative.EndsWith(".cs") || relative.EndsWith(".csproj")) continue;
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(_dir, relative)));
                File.Copy(file, Path.Combine(_dir, relative));
            }
            string config = Path.Combine(_dir, "Web.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"DebugOverrideUser\" value=\"\"", "\"DebugOverrideUser\" value=\"LOCAL\\albenix\""));
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", bin);
            _site = new Site(_dir);
        }

        public void Dispose()
        {
            _site.Dispose();
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void WithTheDataManagerStoppedTheUserIsSentToTheErrorPage()
        {
            using (HttpWebResponse r = _site.Get("WebManager.aspx"))
            {
                Assert.Equal(HttpStatusCode.Found, r.StatusCode);
                Assert.EndsWith("/Error.aspx", r.Headers["Location"]);
            }
        }
    }
}
