using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using MySql.Data.MySqlClient;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Monitoring;
using QuariTo.AlbeNix.Archiver.Remoting;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Archiver.Tests.Storage;
using Xunit;

namespace Archiver.Tests.Services
{
    /// <summary>
    /// Stored items restored and removed through the archiver's remoting objects and its content
    /// remover, and the storage monitor's notice through the monitoring service.
    /// </summary>
    [Collection("ArchiverService")]
    public class RestoreAndMonitorTests
    {
        private readonly ArchiverServiceFixture service;

        public RestoreAndMonitorTests(ArchiverServiceFixture service)
        {
            this.service = service;
        }

        private static long Scalar(string database, string sql, string value)
        {
            using (MySqlConnection c = new MySqlConnection(MariaDb.ConnectionString(database)))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                cmd.Parameters.AddWithValue("@v", value);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>An item through the service's queues; returns its metadata source location id.</summary>
        private static long Store(string content, out ArchiverData data)
        {
            string file;
            XmlDocument item = MariaDb.Item(content, out file);
            data = new ArchiverData(item);
            string contentId = data.contentid;
            Assert.True(Config.DataStorageQueueMonitor.Add(item));
            long id = 0;
            Assert.True(ArchiverServiceFixture.WaitFor(() => (id = Scalar("albenix_archiver", "SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l " +
                "JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID WHERE s.contentID = @v", contentId)) > 0));
            return id;
        }

        private static int Port { get { return Config.DotNetRemotingPort; } }

        [Fact]
        public void RestoreRequestReachesTheRestorerAndStopsAtTheMailboxStore()
        {
            ArchiverData data;
            long id = Store("a report to restore " + Guid.NewGuid(), out data);

            IRemoteRestorer restorer = Connect.GetRemoteRestorerObject("127.0.0.1", Port);
            ItemLocationDetails details = restorer.GetLocationDetails(id);
            Assert.Equal(new object[] { id, data.entryid, data.locationid, "report" }, new object[] { details.metaDataSourceLocationID, details.entryID, details.locationID, details.name });

            // The restorer reads the item from its vault, then looks for the mailbox store agent
            // that would write it back; there is none here.
            bool exists;
            List<string> failed;
            Dictionary<int, bool> status;
            bool all, one;
            IRestoreWorker worker = Connect.GetRestoreWorkerObject("127.0.0.1", Port);
            Assert.False(worker.RestoreItems(new List<MasterKeysStruct> { new MasterKeysStruct((int)id, 0, data.name, data.extension, "FILE", "", "", 7) }, false, "", true,
                Guid.Empty, Guid.Empty, "", out exists, out failed, out status, out all, out one));
            Assert.False(status[7]);
        }

        [Fact]
        public void ExpiredItemIsMarkedByTheContentRemoverAndRemovedOnConfirmation()
        {
            ArchiverData data;
            long id = Store("an expired report " + Guid.NewGuid(), out data);
            Scalar("albenix_archiver", "UPDATE ppaMetaDataSourceLocation SET expiryDate = NOW() - INTERVAL 1 DAY WHERE metaDataSourceLocationID = @v", id.ToString());

            // A pass of the service's content remover, as its timer starts it.
            service.Part<QuariTo.AlbeNix.Archiver.Restorer.ContentRemover>("contentRemover").StartRemovalThread();
            IDataAccess access = Connect.GetDataAccessObject("127.0.0.1", Port);
            bool archive = false, agent1, agent2;
            Assert.True(ArchiverServiceFixture.WaitFor(() => access.IsMarkedForDeletion((int)id, out archive, out agent1, out agent2) && archive, 30));

            string content, location, type, computer;
            Assert.True(((IDataAccessAudited)access).DeleteItemFromArchive("FILE", (int)id, XMLExImp.ToDocument(typeof(AuditDetails), new AuditDetails()).OuterXml, out content, out location, out type, out computer));
            Assert.Equal(data.contentid, content);
            Assert.Equal(0L, Scalar("albenix_archiver", "SELECT COUNT(*) FROM ppaMetaDataSourceLocation WHERE metaDataSourceLocationID = @v", id.ToString()));
            Assert.Equal(0L, Scalar(service.Vault, "SELECT COUNT(*) FROM ppaDataStorage WHERE contentID = @v", data.contentid));
        }

        [Fact]
        public void SettingsTakeValuesButNoObjectLeftOnTheCallersSide()
        {
            ConfigurationBase settings = Connect.GetConfigurationObject("127.0.0.1", Port);
            Assert.False(settings.SetExtractorParameter("no such extractor", 0, true));
            Assert.Throws<System.Security.SecurityException>(() => settings.SetExtractorParameter("no such extractor", 0, new FileSize(1, FileSizeEnum.MB)));
        }

        [Fact]
        public void VaultOverItsLimitIsMailedByTheMonitoringService()
        {
            // The e-mail notifier's SMTP server, until the notice of this vault arrives.
            TcpListener smtp = new TcpListener(IPAddress.Loopback, RegistryAccess.GetPPAInt("SmtpServerPort", 25));
            smtp.Start();
            Task<string> mail = Task.Run(() =>
            {
                for (;;)
                    using (TcpClient c = smtp.AcceptTcpClient())
                    using (StreamReader r = new StreamReader(c.GetStream()))
                    using (StreamWriter w = new StreamWriter(c.GetStream()) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        StringBuilder text = new StringBuilder();
                        bool body = false;
                        w.WriteLine("220 localhost");
                        for (string line; (line = r.ReadLine()) != null && !line.StartsWith("QUIT"); )
                        {
                            if (body && line != ".")
                                text.AppendLine(line);
                            else
                                w.WriteLine((body = !body && line.StartsWith("DATA")) ? "354 go on" : "250 ok");
                        }
                        w.WriteLine("221 bye");
                        if (text.ToString().Contains(service.Vault))
                            return text.ToString();
                    }
            });

            // As the admin console sets them: the vault's name and its limit (1 MB), then 1.4 MB in the vault.
            IDataStatistics statistics = Connect.GetDataStatisticsObject("127.0.0.1", Port);
            ConfigurationBase settings = Connect.GetConfigurationObject("127.0.0.1", Port);
            int limit = statistics.DataStorageSizeLimit;
            string name = settings.DataVaultName;
            MonitoringQueue monitoring = new MonitoringQueue();
            monitoring.Startup();
            try
            {
                settings.DataVaultName = service.Vault;
                statistics.DataStorageSizeLimit = 1;
                string file;
                long size;
                Assert.Equal(DataStorageResult.Success, Config.DataStorageDriver.StoreData(Config.DataStorageConnectionString, MariaDb.Item(new string('x', 1400000), out file),
                    CompressionMethod.NONE, EncryptionMethod.NONE, out size));

                // The storage monitor's daily check, as its timer calls it.
                typeof(StorageMonitor).GetMethod("TimerClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service.Part<StorageMonitor>("storageMonitor"), new object[] { null });
                Assert.True(mail.Wait(60000), "no notice mailed");
                Assert.Contains("Subject: Data vault " + service.Vault + " is over its limit", mail.Result);
            }
            finally
            {
                monitoring.Shutdown();
                smtp.Stop();
                statistics.DataStorageSizeLimit = limit;
                settings.DataVaultName = name;
            }
        }
    }
}
