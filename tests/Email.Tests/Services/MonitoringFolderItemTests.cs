using System;
using System.IO;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Common;
using Xunit;

namespace Email.Tests.Services
{
    public class MonitoringFolderItemTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "MonitoringFolderItem" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void ItemOfAMessageWithoutAddressIsCachedWithTheFormatterThatRemotingUses()
        {
            Directory.CreateDirectory(_dir);
            string eml = Path.Combine(_dir, Guid.NewGuid() + ".eml");
            File.WriteAllText(eml, "From: ann@example.com\r\nTo: bob@example.org\r\nSubject: held\r\n\r\nhello\r\n");
            // the processor writes an empty ip for a message that has no client address
            File.WriteAllText(Path.ChangeExtension(eml, ".pp"), "<ROOT pickupPath=\"" + _dir + "\"><MESSAGE ip=\"\"/></ROOT>");

            new MonitoringFolderItem(1, 1, "Quarantine", "Quarantine", eml, Guid.NewGuid());

            IMonitoringFolderItem cached = (IMonitoringFolderItem)BinarySerialize.ToObject(File.ReadAllBytes(Path.ChangeExtension(eml, ".cache")));
            Assert.Equal("held", cached.Subject);
        }

        [Fact]
        public void AVersion7ItemUnderARootIsTakenAsThe64BitLayout()
        {
            Directory.CreateDirectory(_dir);
            string pp = Path.Combine(_dir, "v7.pp");
            File.WriteAllText(pp, "<ROOT><MESSAGE version=\"7\" ip=\"203.0.113.5\"/></ROOT>");
            Assert.Equal(MonitoringFolderItemVersionEnum.V7_64, MonitoringFolderItemConversion.CheckPPFileVersion(pp));
        }
    }
}
