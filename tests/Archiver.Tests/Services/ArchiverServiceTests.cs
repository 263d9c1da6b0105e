using System;
using System.IO;
using System.Xml;
using MySql.Data.MySqlClient;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Data.EntryPoint;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Archiver.Tests.Storage;
using Xunit;

namespace Archiver.Tests.Services
{
    /// <summary>
    /// Items through the archiver service's queues: stored in a data vault and found in MariaDB
    /// with their metadata, or recorded in DataFailed; and the monitoring notifiers.
    /// </summary>
    [Collection("ArchiverService")]
    public class ArchiverServiceTests
    {
        private static long Count(string database, string sql, string value)
        {
            using (MySqlConnection c = new MySqlConnection(MariaDb.ConnectionString(database)))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                cmd.Parameters.AddWithValue("@v", value);
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }

        /// <summary>Where and why the item failed, as the DataFailed folder records it.</summary>
        private static string FailedReason(XmlDocument item)
        {
            string entry = new ArchiverData(item).entryid, found = null;
            Assert.True(ArchiverServiceFixture.WaitFor(() => (found = Array.Find(Directory.GetFiles(ArchiverServiceFixture.DataFailedFolder, "*.xml"),
                f => File.ReadAllText(f).Contains(entry))) != null), "not in DataFailed");
            XmlDocument doc = new XmlDocument();
            doc.Load(found);
            return doc.SelectSingleNode("//QueueException/Location").InnerText + "/" + doc.SelectSingleNode("//QueueException/Reason").InnerText;
        }

        private readonly ArchiverServiceFixture service;

        public ArchiverServiceTests(ArchiverServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void CheckedItemIsStoredInTheVaultAndFoundWithItsMetadata()
        {
            // As the data check hands on an item that passed: onto the data storage queue.
            string file;
            XmlDocument item = MariaDb.Item("minutes of the board meeting " + Guid.NewGuid(), out file);
            string content = new ArchiverData(item).contentid;
            Assert.True(Config.DataStorageQueueMonitor.Add(item));

            Assert.True(ArchiverServiceFixture.WaitFor(() => Count("albenix_archiver", "SELECT COUNT(*) FROM ppaMetaDataFullText t JOIN ppaMetaDataStorage s " +
                "ON s.metaDataStorageID = t.metaDataStorageID WHERE s.contentID = @v AND t.dataFullText LIKE 'minutes of the board meeting%'", content) == 1));
            Assert.Equal(1L, Count("albenix_archiver", "SELECT COUNT(*) FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s " +
                "ON s.metaDataStorageID = l.metaDataStorageID WHERE s.contentID = @v AND l.name = 'report'", content));
            Assert.Equal(1L, Count(service.Vault, "SELECT COUNT(*) FROM ppaDataStorage WHERE contentID = @v", content));
        }

        [Fact]
        public void PushedItemFailsTheLicenceCheckAndLandsInDataFailed()
        {
            string file;
            XmlDocument item = MariaDb.Item("an unlicensed item", out file);
            Assert.True(new DataEntryPoint().PushData("cn=Agent", item.OuterXml));
            Assert.Equal("DataCheckQueue/ArchiverLicenseInvalid", FailedReason(item));
        }

        [Fact]
        public void ItemWhoseDataIsGoneIsRetriedThenRecordedAsFailed()
        {
            string file;
            XmlDocument item = MariaDb.Item("gone", out file);
            File.Delete(file);
            Assert.True(Config.DataStorageQueueMonitor.Add(item));
            Assert.StartsWith("DataStorageQueue/", FailedReason(item));
        }

        [Fact]
        public void NotifiersHandleTheirOwnNoticesAndPassOverOthers()
        {
            ComponentLoader loader = new ComponentLoader(AppDomain.CurrentDomain.BaseDirectory, Constants.MonitoringComponentSearchFilter, Constants.MonitoringComponentNamespace, false);
            loader.LoadAll(ComponentLoadMode.Monitoring);
            Assert.Equal(4, loader.Components.Length);
            NotificationError notice = new NotificationError();
            notice.description = "disk " + Guid.NewGuid();
            XmlDocument doc = XMLExImp.ToDocument(typeof(NotificationError), notice);
            foreach (IComponent c in loader.Components)
                Assert.True((((INotificationComponent)c).Notify(doc) & NotificationResult.Error) == 0, c.Name);
            string log = Path.Combine(RegistryAccess.GetPPAString("LogPath"), "PPA_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains(notice.description, File.ReadAllText(log));
        }

        [Fact]
        public void DatabaseNotifierReportsAStoredNoticeAsSuccess()
        {
            ComponentLoader loader = new ComponentLoader(AppDomain.CurrentDomain.BaseDirectory, Constants.MonitoringComponentSearchFilter, Constants.MonitoringComponentNamespace, false);
            loader.LoadAll(ComponentLoadMode.Monitoring);
            IComponent database = Array.Find(loader.Components, c => c.Name == "AlbeNix.Archiver.Monitoring.Database");
            XmlDocument doc = null;
            XmlClassUtils.CreateFlag("tests", "NOTIFIED", "flag stored through the notifier", ref doc);
            Assert.Equal(NotificationResult.Success, ((INotificationComponent)database).Notify(doc));
            Assert.Equal(1L, Count("albenix_archiver", "SELECT COUNT(*) FROM ppaMetaDataFlag WHERE metaDataFlagID = @v", "NOTIFIED"));
        }
    }
}
