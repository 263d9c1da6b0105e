using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32;
using QuariTo.AlbeNix.Signatures.Common;
using QuariTo.AlbeNix.Signatures.Profiles;
using Xunit;

namespace Signatures.Tests.Profiles
{
    public class ProfileTests : IDisposable
    {
        private const string ProfileList = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\ProfileList\";
        private const string Account = @"\Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles\Outlook\9375CFF0413111d3B88A00104B2A6676\00000002";
        private const string MailSettings = @"\Software\Microsoft\Office\14.0\Common\MailSettings";

        private readonly string _sid = "S-1-5-21-" + new Random().Next(1000000) + "-1001";
        private readonly string _home = Path.Combine(Path.GetTempPath(), "Signatures.Tests.home." + Guid.NewGuid().ToString("N"), "bob");

        static ProfileTests()
        {
            // Under Mono, HKLM lives in files: keep the test's keys in a folder of its own.
            // (Mono gives key names back in lower case, so SIDs are compared ignoring case.)
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "Signatures.Tests.registry"));
        }

        public ProfileTests()
        {
            Directory.CreateDirectory(_home);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ProfileList + _sid))
            {
                key.SetValue("ProfileImagePath", _home);
                key.SetValue("RefCount", 1);
                key.SetValue("PPOSUserOverride", "bob@example.com");
            }
            using (RegistryKey key = Registry.Users.CreateSubKey(_sid + @"\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders"))
                key.SetValue("AppData", Path.Combine(_home, "Roaming"));
            Registry.Users.CreateSubKey(_sid + MailSettings).Close();
            Registry.Users.CreateSubKey(_sid + Account).Close();
        }

        public void Dispose()
        {
            Registry.LocalMachine.DeleteSubKeyTree(ProfileList + _sid, false);
            Registry.Users.DeleteSubKeyTree(_sid, false);
            Directory.Delete(Path.GetDirectoryName(_home), true);
        }

        private static object Value(string key, string name)
        {
            using (RegistryKey k = Registry.Users.OpenSubKey(key))
                return k.GetValue(name);
        }

        [Fact]
        public void ProfileIsFoundFromTheWindowsProfileList()
        {
            Profile profile = new ProfileList().Single(p => string.Equals(p.Sid, _sid, StringComparison.OrdinalIgnoreCase));
            Assert.Equal("bob", profile.User.Name);
            Assert.Equal("bob@example.com", profile.EmailAddress.Address);
            Assert.Equal(_home, profile.ProfilePath);
            Assert.Equal(Path.Combine(_home, "Roaming", "Microsoft", "Signatures"), profile.SignaturesPath);
            Assert.Equal(OutlookVersionEnum.Outlook2010, profile.OutlookVersion);
            Assert.True(profile.LoggedOn);
        }

        [Fact]
        public void SignaturesAreWrittenAndSetForOutlook()
        {
            Profile profile = new ProfileList().Single(p => string.Equals(p.Sid, _sid, StringComparison.OrdinalIgnoreCase));
            var images = new Dictionary<string, byte[]> { { "logo.png", new byte[] { 9 } }, { "../evil.png", new byte[] { 6 } } };
            var update = new ClientUpdate(1, "Rule", DateTime.Now, Common.ClientUpdateTests.Template("Sig", TemplateFontOptionsEnum.Update, images),
                Common.ClientUpdateTests.Template("Reply", TemplateFontOptionsEnum.Skip, null));

            profile.ApplySignatures(update, true);

            string dir = profile.SignaturesPath;
            Assert.Equal("<b>Sig</b> é", File.ReadAllText(Path.Combine(dir, "Sig.htm")));
            Assert.Equal(@"{\rtf1 Sig}", File.ReadAllText(Path.Combine(dir, "Sig.rtf")));
            Assert.Equal("Sig é", File.ReadAllText(Path.Combine(dir, "Sig.txt"), Encoding.Unicode));
            Assert.True(File.Exists(Path.Combine(dir, "Reply.htm")));
            Assert.Equal(new byte[] { 9 }, File.ReadAllBytes(Path.Combine(dir, "logo.png")));
            Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(dir), "evil.png")));

            Assert.Equal("Sig", Value(_sid + MailSettings, "NewSignature"));
            Assert.Equal("Reply", Value(_sid + MailSettings, "ReplySignature"));
            Assert.Equal(60, ((byte[])Value(_sid + MailSettings, "ComposeFontSimple")).Length);
            Assert.Null(Value(_sid + MailSettings, "ReplyFontSimple"));
            Assert.Equal("Sig", Value(_sid + Account, "New Signature"));
            Assert.Equal("Reply", Value(_sid + Account, "Reply-Forward Signature"));

            // without the lock the user chooses: the defaults go, the accounts keep theirs
            profile.ApplySignatures(update, false);
            Assert.Null(Value(_sid + MailSettings, "NewSignature"));
            Assert.Equal("Sig", Value(_sid + Account, "New Signature"));
        }
    }
}
