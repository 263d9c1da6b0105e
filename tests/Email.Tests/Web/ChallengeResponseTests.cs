using System;
using System.IO;
using System.Linq;
using System.Net;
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
        private readonly Site _site;

        public ChallengeResponseTests()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", AppDomain.CurrentDomain.BaseDirectory);
            _site = new Site(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "QuariTo.AlbeNix.Email.ChallengeResponse"));
        }

        public void Dispose()
        {
            _site.Dispose();
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "InstallPath", _installPath);
        }

        [Fact]
        public void AMessageWithoutIdGoesToNotFoundAndTheCaptchaIsAPicture()
        {
            using (HttpWebResponse r = _site.Get("confirm.aspx?instance=0&id="))
            {
                Assert.Equal(HttpStatusCode.Found, r.StatusCode);
                Assert.EndsWith("/notfound.aspx", r.Headers["Location"]);
            }
            Assert.Contains("The message was not found.", _site.Text("notfound.aspx"));
            using (HttpWebResponse r = _site.Get("JpegImage.aspx"))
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
