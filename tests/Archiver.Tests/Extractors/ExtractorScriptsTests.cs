using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Archiver.Tests.Storage;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Xunit;

namespace Archiver.Tests.Extractors
{
    /// <summary>
    /// The extractors' MariaDB scripts as the archiver runs them: each extractor's load data stored
    /// through the MySQL metadata driver, then an e-mail's extracted metadata stored beside it.
    /// </summary>
    [Collection("MariaDB")]
    public class ExtractorScriptsTests : IClassFixture<DirectoryFixture>
    {
        private readonly DirectoryFixture directory;

        public ExtractorScriptsTests(DirectoryFixture directory)
        {
            this.directory = directory;
        }

        [Fact]
        public void ExtractorScriptsInstallAndAnEmailsMetadataIsStored()
        {
            string db = MariaDb.NewDatabaseName("albenix_extr_"), cs = MariaDb.ConnectionString(db) + "Allow User Variables=True;";
            MariaDb.Scalar("information_schema", "CREATE DATABASE `" + db + "`");
            try
            {
                XmlDocument doc;
                IMetaStorageDriver driver = (IMetaStorageDriver)ComponentLoader.LoadSingleComponent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "AlbeNix.Archiver.Metadata.Storage.MYSQL.dll"), Constants.MetadataStorageComponentNamespace, ComponentLoadMode.NewInstall, out doc);
                Assert.Equal(MetaStorageResult.NoErrors, driver.Store(cs, doc));
                IMetaExtractorComponent email = null;
                foreach (string name in new[] { "Office", "Text", "Zip", "Email" })
                {
                    email = (IMetaExtractorComponent)ComponentLoader.LoadAssemblyComponent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        "AlbeNix.Archiver.Metadata.Extractor." + name + ".dll"), Constants.MetadataExtractorComponentNamespace);
                    Assert.True(email.Load(ComponentLoadMode.LoadScripts, ComponentStorageDriveType.MYSQL, out doc), name);
                    Assert.Equal(MetaStorageResult.NoErrors, driver.Store(cs, doc));
                }
                Assert.Equal(9L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM information_schema.VIEWS WHERE TABLE_SCHEMA = DATABASE()")));

                // The archived item as MetaData.Store leaves it, then the extractor's analysis of it.
                MariaDb.Scalar(db, "INSERT INTO ppaMetaDataStorage (contentID, encryptionID, dataVaultID, dataVaultLocationID, documentTypeID, size, dateStored) " +
                    "VALUES ('c1', 'e1', 1, 1, 'EML', 120, NOW())");
                MariaDb.Scalar(db, "INSERT INTO ppaMetaDataSourceLocation (metaDataStorageID, locationID, name, dateArchived) VALUES (LAST_INSERT_ID(), 'l1', 'mail', NOW())");
                string file = Path.Combine(directory.DataPath, Guid.NewGuid().ToString("N") + ".eml");
                File.WriteAllText(file, "From: Alice <alice@example.com>\r\nTo: bob@example.com, carol@example.com\r\nSubject: Q3 report\r\n" +
                    "Message-ID: <7@example.com>\r\nContent-Type: text/plain\r\n\r\nnumbers\r\n", Encoding.ASCII);
                ArchiverData data = new ArchiverData();
                data.name = "mail";
                data.extension = ".eml";
                data.contenttype = "message/rfc822";
                data.datecreated = data.datemodified = DateTime.Now;
                data.AddDataReference(Environment.MachineName, 8015, file, true);
                XmlDocument item = XMLExImp.ToDocument(typeof(ArchiverData), data);
                ArchiverMetadataStorage storage = new ArchiverMetadataStorage();
                storage.metadatastorageid = Convert.ToInt32(MariaDb.Scalar(db, "SELECT metaDataStorageID FROM ppaMetaDataStorage"));
                storage.metadatasourcelocationid = Convert.ToInt32(MariaDb.Scalar(db, "SELECT metaDataSourceLocationID FROM ppaMetaDataSourceLocation"));
                LicenseInformation licence = new LicenseInformation();
                licence.AgentType = AgentTypeEnum.FileSystemAgent;
                foreach (XmlNode node in new XmlNode[] { XMLExImp.ToNode(typeof(ArchiverMetadataStorage), storage),
                    XMLExImp.ToNode(typeof(ArchiverDataStorage), new ArchiverDataStorage()), XMLExImp.ToNode(typeof(LicenseInformation), licence) })
                    item.DocumentElement.AppendChild(item.ImportNode(node, true));
                XmlDocument meta;
                List<XmlDocument> queue;
                Assert.Equal(MetaExtractorResult.Add, email.Analyze(item, out meta, out queue));

                Assert.Equal(MetaStorageResult.NoErrors, driver.Store(cs, meta));
                Assert.Equal("Q3 report|PLAIN|mail", MariaDb.Scalar(db, "SELECT CONCAT_WS('|', subject, format, name) FROM AlbeNix_Archiver_Data_EML"));
                Assert.Equal(2L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM ppaEmailMessageRecipient")));
                Assert.Equal("EXTR_EML|EML", MariaDb.Scalar(db, "SELECT CONCAT_WS('|', f.metaDataFlagID, c.documentTypeID) FROM ppaMetaDataStorageFlag f, ppaMetaDataContentType c WHERE c.contentType = 'message/rfc822'"));
                Assert.Contains("Q3 report", (string)MariaDb.Scalar(db, "SELECT headers FROM ppaMetaDataFullText"));
            }
            finally
            {
                MariaDb.Drop(db);
            }
        }
    }
}
