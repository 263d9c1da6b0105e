using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Isam.Esent.Interop;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Updates;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.Registry;
using Xunit;

namespace Email.Tests.Services
{
    /// <summary>The updater as the DataManager creates it, reading a feed from a file that the update path setting names.</summary>
    public class UpdaterTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "EmailUpdater" + Guid.NewGuid().ToString("N"));
        private readonly string _updatePath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "PPUpdatePath", "");
        private readonly string _pickupPath = RegistryAccess.GetLMValue(ProductTypeEnum.Officer, "PickupPath", "");

        public UpdaterTests()
        {
            ServiceSettings.Load();
            Directory.CreateDirectory(Path.Combine(_dir, "Pickup"));
        }

        public void Dispose()
        {
            // a value that was not there is removed again: an empty update path stops the updater's thread
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(ProductTypeEnum.Officer, true), true))
                foreach (string[] value in new[] { new[] { "PPUpdatePath", _updatePath }, new[] { "PickupPath", _pickupPath } })
                    if (value[1] == "") key.DeleteValue(value[0], false); else key.SetValue(value[0], value[1]);
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        [Fact]
        public void AFeedNoticeIsMailedToTheAdministrator()
        {
            string db = Path.Combine(_dir, "AlbeNixEmail.edb");
            AlbeNixDB.CreateDatabase(db);
            Instance instance = new Instance("EmailUpdater" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            using (DataSessionManager dsm = new DataSessionManager(instance, db))
            {
                IInstallation installation;
                using (TableInstallation t = new TableInstallation(new Computer(ProductTypeEnum.Officer, "127.0.0.1", 0), dsm))
                    installation = t.AddInstallation(new User("AlbeNix"), "Main", "Main", Guid.NewGuid(), CultureInfo.GetCultureInfo("en-US"), "UPDATERTEST");
                using (TableSystemParameter t = new TableSystemParameter(installation, dsm))
                    t.AddSystemParameter(new User("AlbeNix"), "SYS_EMAIL_TO", "admin@example.com");

                // a feed entry for this product and version, new to this installation
                string feed = Path.Combine(_dir, "updates.xml");
                File.WriteAllText(feed, "<notifications><notification id='" + Guid.NewGuid() + "' type='Email' format='Text' product='" +
                    ProductTypeEnum.Officer + "' version='8.0.1'><subject>Update 8.0.1 available</subject><body>Install it soon.</body></notification></notifications>");
                RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "PPUpdatePath", new Uri(feed).AbsoluteUri);
                RegistryAccess.SetLMValue(ProductTypeEnum.Officer, "PickupPath", Path.Combine(_dir, "Pickup"));

                Updater updater = new Updater(new Log("EmailUpdater", Path.Combine(_dir, "updater.xml"), "1MB", LogFormatEnum.Xml), dsm);
                string mail = null;
                for (int i = 0; i < 60 && mail == null; i++, Thread.Sleep(500))
                    mail = Directory.GetFiles(Path.Combine(_dir, "Pickup"), "__PP2__*.eml").FirstOrDefault();
                updater.Shutdown();

                Assert.NotNull(mail);
                string text = File.ReadAllText(mail);
                Assert.Contains("admin@example.com", text);
                Assert.Contains("Update 8.0.1 available", text);
            }
            instance.Term();
        }

        [Fact]
        public void WithNoUpdatePathSetTheFeedIsFetchedOverHttps()
        {
            string db = Path.Combine(_dir, "AlbeNixEmail.edb"), log = Path.Combine(_dir, "updater.xml");
            AlbeNixDB.CreateDatabase(db);
            Instance instance = new Instance("EmailUpdater" + Guid.NewGuid().ToString("N"));
            instance.Parameters.Recovery = false;
            instance.Init();
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(RegistryAccess.GetProductPath(ProductTypeEnum.Officer, true), true))
                key.DeleteValue("PPUpdatePath", false);
            using (DataSessionManager dsm = new DataSessionManager(instance, db))
                new Updater(new Log("EmailUpdater", log, "1MB", LogFormatEnum.Xml), dsm).Shutdown();
            instance.Term();

            // the thread names the feed it reads as it starts
            Assert.Contains("(https://", File.ReadAllText(log));
        }
    }
}
