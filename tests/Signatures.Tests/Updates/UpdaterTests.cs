using System;
using System.IO;
using QuariTo.AlbeNix.Signatures.Updates;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Signatures.Tests.Data;
using Signatures.Tests.Engine;
using Xunit;

namespace Signatures.Tests.Updates
{
    public class UpdaterTests : IDisposable
    {
        private readonly SignaturesDatabase _db = new SignaturesDatabase();
        private readonly SmtpSink _smtp = new SmtpSink();

        public void Dispose() { _smtp.Dispose(); _db.Dispose(); }

        [Fact]
        public void NotificationsOfTheFeedForThisVersionAreMailedOnce()
        {
            LicenseCheckerTests.SetMailParameters(_db, _smtp.Port);
            string feed = Path.Combine(_db.Dir, "AlbeNix.Signatures.Updates.xml");
            File.WriteAllText(feed, "<notifications>" +
                "<notification id='old' type='Email' format='Plain' version='1.5.0'><subject>Old</subject><body>1.5 is out</body></notification>" +
                "<notification id='n21' type='Email' format='Plain' version='2.1.0'><subject>Update</subject><body>2.1 is out</body></notification>" +
                "</notifications>");
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "PPUpdatePath", new Uri(feed).AbsoluteUri);
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "Version", "2.0.0");
            RegistryAccess.SetLMValue(ProductTypeEnum.Signatures, "DataPath", _db.Dir);

            Updater updater = new Updater(new Log("UpdaterTests", Path.Combine(_db.Dir, "updater.xml"), "1MB", LogFormatEnum.Xml), _db.Dsm);
            string mail = _smtp.WaitForMessage(20);
            updater.Shutdown();

            Assert.NotNull(mail);
            Assert.Contains("2.1 is out", mail);
            Assert.Single(_smtp.Messages);
            // the notification is remembered for the installation, so it is not sent again
            Assert.Equal(BitConverter.GetBytes(StringUtils.GetHashCode32(_db.Installation.Id + "_n21")),
                File.ReadAllBytes(Path.Combine(_db.Dir, "PPS_Updater.dat")));
        }
    }
}
