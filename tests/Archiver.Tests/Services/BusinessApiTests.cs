using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using AlbeNix.Archiver.Common.Business;
using MySql.Data.MySqlClient;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Archiver.Tests.Storage;
using Xunit;

namespace Archiver.Tests.Services
{
    /// <summary>
    /// The business API (AlbeNix.Archiver.Common.Business) over remoting on the archiver service with its MySQL metadata
    /// database: vaults and document types, an archived e-mail's header, the audit row of a read,
    /// and the advanced search by sender.
    /// </summary>
    [Collection("ArchiverService")]
    public class BusinessApiTests
    {
        private const string Subject = "Quarterly figures";
        private static readonly Guid Owner = Guid.NewGuid();
        private static readonly string Eml = "From: \"Alice Archer\" <alice.archer@example.com>\r\nTo: bob@example.com\r\nSubject: " + Subject +
            "\r\nDate: Tue, 1 Jul 2003 10:52:37 +0200\r\nMessage-ID: <" + Guid.NewGuid() + "@example.com>\r\nContent-Type: text/plain\r\n\r\nthe numbers\r\n";
        private static long emailId;

        private readonly ArchiverServiceFixture service;

        public BusinessApiTests(ArchiverServiceFixture service)
        {
            this.service = service;
        }

        private static object Scalar(string sql, object value)
        {
            using (MySqlConnection c = new MySqlConnection(MariaDb.ConnectionString("albenix_archiver")))
            {
                c.Open();
                MySqlCommand cmd = new MySqlCommand(sql, c);
                cmd.Parameters.AddWithValue("@v", value);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>The archiver object in the directory, used by a user of the given kind.</summary>
        private static ArchiverClass Archiver(UserTypeEnum userType)
        {
            UserDetails user = (UserDetails)FormatterServices.GetUninitializedObject(typeof(UserDetails));
            user.UserName = user.UserDisplayName = "tester";
            user.UserGuid = Owner;
            user.GroupGuid = Guid.NewGuid();
            user.UserType = userType;
            return new ArchiverClass(ADAccess.AllArchivers[0], user);
        }

        /// <summary>An e-mail archived through the queues (as the data check hands it on); its location id.</summary>
        private static long ArchivedEmail()
        {
            if (emailId > 0)
                return emailId;
            string file = Path.ChangeExtension(MariaDb.TempFile(), ".eml");
            File.WriteAllText(file, Eml, Encoding.ASCII);
            ArchiverData data = new ArchiverData();
            data.name = Subject;
            data.extension = ".eml";
            data.contenttype = "message/rfc822";
            data.location = @"\\mail\alice";
            data.locationtype = "FILE";
            data.entryid = Guid.NewGuid().ToString("N");
            data.contentid = MD5.hash(Eml) + "-" + Eml.Length;
            data.datecreated = data.datemodified = DateTime.Now;
            data.userGuid = Owner.ToString();
            data.managerGuid = Guid.NewGuid().ToString();
            data.AddDataReference(Environment.MachineName, 0, file, true);
            XmlDocument item = XMLExImp.ToDocument(typeof(ArchiverData), data);
            LicenseInformation licence = new LicenseInformation();
            licence.AgentType = AgentTypeEnum.FileSystemAgent;
            item.DocumentElement.AppendChild(item.ImportNode(XMLExImp.ToNode(typeof(LicenseInformation), licence), true));
            Assert.True(Config.DataStorageQueueMonitor.Add(item));
            const string sql = "SELECT l.metaDataSourceLocationID FROM ppaMetaDataSourceLocation l JOIN ppaMetaDataStorage s ON s.metaDataStorageID = l.metaDataStorageID " +
                "JOIN ppaEmailMessage e ON e.metaDataStorageID = s.metaDataStorageID WHERE s.contentID = @v";
            Assert.True(ArchiverServiceFixture.WaitFor(() => Scalar(sql, data.contentid) != null), "the e-mail's metadata was not stored");
            return emailId = Convert.ToInt64(Scalar(sql, data.contentid));
        }

        [Fact]
        public void VaultsAndDocumentTypesAreListed()
        {
            ArchiverClass archiver = Archiver(UserTypeEnum.Administrator);
            DataRow vault = Assert.Single(archiver.MetaDataStorageVaults.Select("name = '" + service.Vault + "'"));
            Assert.Equal("AlbeNix.Archiver.Data.Storage.MYSQL", vault["driver"]);

            DataTable types = archiver.DocumentTypes;
            Assert.Equal("Email message", Assert.Single(types.Select("documentTypeID = 'EML'"))["text"]);
            // The audit log is shown to compliance officers only.
            Assert.Empty(types.Select("documentTypeID = 'AUDIT'"));
            Assert.Single(Archiver(UserTypeEnum.Administrator | UserTypeEnum.ComplianceOfficer).DocumentTypes.Select("documentTypeID = 'AUDIT'"));
        }

        [Fact]
        public void ArchivedEmailsHeaderIsReadOverRemoting()
        {
            string header = Archiver(UserTypeEnum.Administrator).GetHeader((int)ArchivedEmail());
            Assert.Contains("alice.archer@example.com", header);
            Assert.Contains(Subject, header);
        }

        [Fact]
        public void ReadingAnItemWritesAnAuditRow()
        {
            long id = ArchivedEmail();
            byte[] content;
            Assert.True(Archiver(UserTypeEnum.Administrator).GetItemData("EML", (int)id, out content));
            Assert.Equal(Eml, Encoding.ASCII.GetString(content));
            Assert.True(ArchiverServiceFixture.WaitFor(() => Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ppaAuditLog WHERE auditLogTypeID = 'DATA_READ' AND loginName = @v", "tester")) > 0));
            // The read's audit entry names the item it read.
            Assert.True(ArchiverServiceFixture.WaitFor(() => Convert.ToInt64(Scalar("SELECT COUNT(*) FROM ppaAuditLogItem i JOIN ppaAuditLog a ON a.auditLogID = i.auditLogID " +
                "WHERE a.auditLogTypeID = 'DATA_READ' AND i.metaDataSourceLocationID = @v", id)) > 0), "no audit item row for the read item");
        }

        [Fact]
        public void ZipOfItemsHandsBackTheItemsThatCouldNotBeRead()
        {
            List<KeyValuePair<int, string>> items = new List<KeyValuePair<int, string>>();
            items.Add(new KeyValuePair<int, string>((int)ArchivedEmail(), "figures.eml"));
            items.Add(new KeyValuePair<int, string>(int.MaxValue, "missing.eml"));
            List<KeyValuePair<int, string>> failed = new List<KeyValuePair<int, string>>();
            byte[] zip;
            Assert.True(Archiver(UserTypeEnum.Administrator).GetItemsDataZIP("EML", items, "items.zip", out zip, failed));
            Assert.NotEmpty(zip);
            Assert.Equal(int.MaxValue, Assert.Single(failed).Key);
        }

        [Fact]
        public void EmailIsFoundBySender()
        {
            long id = ArchivedEmail();
            ArchiverClass archiver = Archiver(UserTypeEnum.Administrator);
            Func<string, DataTable> search = criteria =>
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml("<SEARCH>" + criteria + "</SEARCH>");
                return archiver.DoAdvancedSearch("EML", doc);
            };
            const string sender = "<CRITERIA constant=\"PPA.Search.Advanced.Criteria.EML.From.C\" value=\"alice.archer@example.com\"/>";
            DataRow found = Assert.Single(search(sender).Select("metaDataSourceLocationID = " + id));
            Assert.Equal(Subject, found["subject"]);
            Assert.Empty(search(sender + "<CRITERIA condition=\"NOT\" constant=\"PPA.Search.Advanced.Criteria.EML.Subject.C\" value=\"figures\"/>")
                .Select("metaDataSourceLocationID = " + id));
            // Another user sees no e-mail of Alice's.
            ArchiverClass other = Archiver(UserTypeEnum.Administrator);
            other.UserDetails.UserGuid = Guid.NewGuid();
            XmlDocument bySender = new XmlDocument();
            bySender.LoadXml("<SEARCH>" + sender + "</SEARCH>");
            Assert.Empty(other.DoAdvancedSearch("EML", bySender).Select("metaDataSourceLocationID = " + id));
        }
    }
}
