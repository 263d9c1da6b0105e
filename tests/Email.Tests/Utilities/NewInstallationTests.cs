using System;
using System.IO;
using System.Linq;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.SystemEvents;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Utilities
{
    // An installation as "AlbeNix.Email.Utilities.exe /i" creates it, before a console has opened it.
    [Collection("Utilities program")]
    public class NewInstallationTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "NewInstallation" + Guid.NewGuid().ToString("N"));
        private readonly string _pickupPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "PickupPath", "");

        public NewInstallationTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "Pickup"));
            UtilitiesJobTests.Run("/d", _dir);
            Assert.Contains("Instance create successfully.", UtilitiesJobTests.Run("/i", _dir, "Main", "Main installation", "en-US"));
        }

        public void Dispose()
        {
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "PickupPath", _pickupPath);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void TheLicenceNoticesAreMailedToTheAdministratorFromItsSystemTemplates()
        {
            string pickup = Path.Combine(_dir, "Pickup");
            RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "PickupPath", pickup);
            UtilitiesJobTests.WithDatabase(_dir, (computer, dsm) =>
            {
                IInstallation installation;
                using (TableInstallation t = new TableInstallation(computer, dsm))
                    installation = t.GetInstallationByID(1);
                using (TableSystemParameter t = new TableSystemParameter(installation, dsm))
                    t.AddSystemParameter(new User("AlbeNix"), "SYS_EMAIL_TO", "admin@example.com");
                using (SystemNotifciations notices = new SystemNotifciations(null, dsm, installation))
                {
                    notices.EvalExpired();
                    notices.Eval7DaysNotification();
                    notices.Eval1DayNotification();
                    notices.OverlicensingNotification();
                }
            });

            string[] mails = Directory.GetFiles(pickup, "__PP2__*.eml").Select(File.ReadAllText).ToArray();
            Assert.Equal(4, mails.Length);
            foreach (string subject in new[] { "the evaluation has expired", "the evaluation expires in 7 days", "the evaluation expires tomorrow", "more users than the license allows" })
                Assert.Single(mails, m => m.Contains("Subject: AlbeNix Email: " + subject));
            Assert.All(mails, m => Assert.Contains("admin@example.com", m));
        }

        [Fact]
        public void ItHoldsTheDisplaySettingThatTheMonitoringFolderListReads()
        {
            UtilitiesJobTests.WithDatabase(_dir, (computer, dsm) =>
            {
                using (TableInstallation t = new TableInstallation(computer, dsm))
                using (TableSettings settings = new TableSettings(t.GetInstallationByID(1), dsm))
                {
                    // as the monitored folders pad's folder list and the monitoring search pad read it; the folders pad's Options page writes these defaults
                    IMonitoringFolderDisplaySettings display = (IMonitoringFolderDisplaySettings)settings.GetSettingByName("PPE_MONITORING_FOLDER_DISPLAY").Data;
                    Assert.Equal(MonitoringFolderPagingEnum.Secured, display.Paging);
                    Assert.Equal(100, display.ItemsPerPage);
                }
            });
        }
    }
}
