using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Common.Settings;
using QuariTo.Common;
using Xunit;

namespace Signatures.Tests.Common
{
    public class ClientUpdateTests
    {
        static ClientUpdateTests()
        {
            // Under Mono, HKLM lives in files: keep the test's keys in a folder of its own.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Signatures.Tests.registry"));
        }

        internal static SerializableTemplate Template(string name, TemplateFontOptionsEnum fontOptions, Dictionary<string, byte[]> images)
        {
            return new SerializableTemplate(7, name, "desc", TemplateTypeEnum.Signature, TemplateFormatEnum.HtmlPlain,
                TemplateBodyOrientationEnum.LeftToRight, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.Unicode,
                "", "<b>" + name + "</b> é", @"{\rtf1 " + name + "}", name + " é",
                fontOptions, new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold), Color.FromArgb(1, 2, 3),
                false, "", images ?? new Dictionary<string, byte[]>());
        }

        [Fact]
        public void UpdateSurvivesItsXmlForm()
        {
            var images = new Dictionary<string, byte[]> { { "logo.png", new byte[] { 1, 2, 3 } }, { "line.gif", new byte[] { 4 } } };
            var newDelegates = new Dictionary<IEmailAddress, ISerializableTemplate> { { new EmailAddress("boss@example.com"), Template("Boss", TemplateFontOptionsEnum.Skip, null) } };
            var sent = new ClientUpdate(12, "Rule", new DateTime(2024, 1, 2, 3, 4, 5), Template("Sig", TemplateFontOptionsEnum.Update, images),
                Template("Reply", TemplateFontOptionsEnum.Skip, null), newDelegates, new Dictionary<IEmailAddress, ISerializableTemplate>());

            IClientUpdate got = new ClientUpdate(sent.ToXml());

            Assert.Equal(12, got.RuleId);
            Assert.Equal("Rule", got.RuleName);
            Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), got.LastUpdated);
            Assert.Equal("Sig", got.NewTemplate.Name);
            Assert.Equal(TemplateFormatEnum.HtmlPlain, got.NewTemplate.Format);
            Assert.Equal("<b>Sig</b> é", got.NewTemplate.Html);
            Assert.Equal(@"{\rtf1 Sig}", got.NewTemplate.Rtf);
            Assert.Equal("Sig é", got.NewTemplate.Plain);
            Assert.Equal(new[] { "line.gif", "logo.png" }, got.NewTemplate.Images.Keys.OrderBy(k => k));
            Assert.Equal(new byte[] { 1, 2, 3 }, got.NewTemplate.Images["logo.png"]);
            Assert.Equal(TemplateFontOptionsEnum.Update, got.NewTemplate.FontOptions);
            Assert.Equal(FontFamily.GenericSansSerif.Name, got.NewTemplate.Font.Name);
            Assert.True(got.NewTemplate.Font.Bold);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), got.NewTemplate.FontColor.ToArgb());

            Assert.Equal("Reply", got.ReplyTemplate.Name);
            Assert.Equal(TemplateFontOptionsEnum.Skip, got.ReplyTemplate.FontOptions);
            Assert.Null(got.ReplyTemplate.Font);

            var pair = got.NewTemplateDelegate.Single();
            Assert.Equal("boss@example.com", pair.Key.Address);
            Assert.Equal("Boss (boss@example.com)", pair.Value.Name);
            Assert.Empty(got.ReplyTemplateDelegate);
        }

        [Fact]
        public void SettingsComeFromTheConfigInTheInstallFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "Signatures.Tests.install." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string previous = ProductInformation.GetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath);
            try
            {
                File.WriteAllText(Path.Combine(dir, "AlbeNix.Signatures.Common.dll.config"),
                    "<configuration><applicationSettings><S>" +
                    "<setting name=\"RemotePort\" serializeAs=\"String\"><value>9123</value></setting>" +
                    "<setting name=\"EngineProcessorThreadPause\" serializeAs=\"String\"><value>00:00:05</value></setting>" +
                    "<setting name=\"Office365UseProxy\" serializeAs=\"String\"><value>True</value></setting>" +
                    "<setting name=\"Office365PSProxyAccessType\" serializeAs=\"String\"><value>IEConfig</value></setting>" +
                    "<setting name=\"Office365PSProxyAuthenticationMechanism\" serializeAs=\"String\"><value>Basic</value></setting>" +
                    "<setting name=\"Office365ProxyUser\" serializeAs=\"String\"><value>proxyuser</value></setting>" +
                    "<setting name=\"Office365AutodiscoverOverride\" serializeAs=\"Xml\"><value><ArrayOfString>" +
                    "<string>Contoso.COM=https://mail.contoso.example/EWS/Exchange.asmx</string><string>no-equals</string>" +
                    "</ArrayOfString></value></setting></S></applicationSettings></configuration>");
                ProductInformation.SetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath, dir);
                Assert.Equal(dir, ProductInformation.GetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath));

                var other = new OtherSettings();
                Assert.Equal(9123, other.RemotePort);
                Assert.Equal(TimeSpan.FromSeconds(5), other.EngineProcessorThreadPause);

                var o365 = new Office365Settings();
                Assert.Equal("https://mail.contoso.example/EWS/Exchange.asmx", o365.Office365AutodiscoverOverrideList["contoso.com"]);
                Assert.Single(o365.Office365AutodiscoverOverrideList);
                var proxy = o365.Proxy;
                Assert.Equal(QuariTo.Office365.Office365ProxyAccessType.IEConfig, proxy.AccessType);
                Assert.Equal(QuariTo.Office365.Office365AuthenticationMechanism.Basic, proxy.AuthenticationMechanism);
                Assert.Equal("proxyuser", proxy.Credentials.UserName);
            }
            finally
            {
                ProductInformation.SetPath(ProductTypeEnum.Outbound, AlbeNixPathEnum.InstallationPath, previous);
                Directory.Delete(dir, true);
            }
        }
    }
}
