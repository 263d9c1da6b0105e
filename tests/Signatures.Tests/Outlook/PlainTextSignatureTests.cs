using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Profiles;
using Xunit;

namespace Signatures.Tests.Outlook
{
    public class PlainTextSignatureTests : IDisposable
    {
        private const string ProfileList = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\";
        private readonly string _sid = "S-1-5-21-" + new Random().Next(1000000) + "-1003";
        private readonly string _home = Path.Combine(Path.GetTempPath(), "Signatures.Tests.home." + Guid.NewGuid().ToString("N"), "cid");

        public PlainTextSignatureTests()
        {
            Directory.CreateDirectory(_home);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProfileList + _sid))
            {
                key.SetValue("ProfileImagePath", _home);
                key.SetValue("RefCount", 1);
            }
            using (RegistryKey key = Registry.Users.CreateSubKey(_sid + @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
                key.SetValue("AppData", Path.Combine(_home, "Roaming"));
            Registry.Users.CreateSubKey(_sid + @"\Software\Microsoft\Office\14.0\Common\MailSettings").Close();
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(ProfileList + _sid, false);
            Registry.Users.DeleteSubKeyTree(_sid, false);
            Directory.Delete(Path.GetDirectoryName(_home), true);
        }

        [Fact]
        public void ATemplateWithoutRtfGivesTheClientItsPlainTextSignature()
        {
            // what the server sends for a template made of HTML and plain text: an empty <RTF encoding="utf-8" />
            SerializableTemplate template = new SerializableTemplate(3, "Plain", "", TemplateTypeEnum.Signature, TemplateFormatEnum.HtmlAndPlainText,
                TemplateBodyOrientationEnum.LeftToRight, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, Encoding.UTF8, "", "<p>Cid</p>", null, "Regards, Cid",
                TemplateFontOptionsEnum.Skip, null, Color.Black, false, "", new Dictionary<string, byte[]>());
            string sent = new ClientUpdate(4, "Staff", DateTime.Now, template, null).ToXml();
            Assert.Contains("<RTF encoding=\"utf-8\" />", sent);

            // as the client service applies it
            Profile profile = new ProfileList().Single(p => string.Equals(p.Sid, _sid, StringComparison.OrdinalIgnoreCase));
            profile.ApplySignatures(new ClientUpdate(sent), true);

            Assert.Equal("Regards, Cid", File.ReadAllText(Path.Combine(profile.SignaturesPath, "Plain.txt"), Encoding.Unicode));
        }
    }
}
