using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Xunit;

namespace Archiver.Tests.Storage
{
    /// <summary>
    /// The MySQL metadata storage driver on MariaDB: install, store and search metadata, and
    /// remove an expired item with its data the way the content remover does. The install reads
    /// the administrators' group from the directory, so a private slapd stands in for it.
    /// </summary>
    [Collection("MariaDB")]
    public class MetadataStorageMySqlTests : IClassFixture<Extractors.DirectoryFixture>, IDisposable
    {
        private const string Archiver = "CN=ARCHIVER1,OU=AlbeNix";
        private readonly string db = MariaDb.NewDatabaseName("albenix_meta_");
        private readonly string cs;
        private readonly IMetaStorageDriver driver;

        public MetadataStorageMySqlTests(Extractors.DirectoryFixture directory)
        {
            MariaDb.Scalar("information_schema", "CREATE DATABASE `" + db + "`");
            cs = MariaDb.ConnectionString(db) + "Allow User Variables=True;";
            XmlDocument install;
            driver = (IMetaStorageDriver)ComponentLoader.LoadSingleComponent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Archiver.Metadata.Storage.MYSQL.dll"),
                Constants.MetadataStorageComponentNamespace, ComponentLoadMode.NewInstall, out install);
            Assert.Equal(MetaStorageResult.NoErrors, driver.Store(cs, install));
        }

        public void Dispose()
        {
            MariaDb.Drop(db);
        }

        private static ArchiverSProc.Variable V(string name, object value, XmlVariableTypeEnum type, XmlVariableDirectionEnum direction = XmlVariableDirectionEnum.Input)
        {
            return new ArchiverSProc.Variable(name, 0, XmlValueEncodingTypeEnum.Text, value == null ? null : value.ToString(), type, direction);
        }

        private static XmlDocument SProc(string name, params ArchiverSProc.Variable[] vars)
        {
            ArchiverSProc sp = new ArchiverSProc();
            sp.component = "tests";
            sp.date = DateTime.Now;
            sp.COMMAND.type = XmlCommandTypeEnum.SProc;
            sp.COMMAND.name = name;
            sp.COMMAND.VARIABLE = vars;
            return XMLExImp.ToDocument(typeof(ArchiverSProc), sp);
        }

        private ReturnParameters Run(XmlDocument sproc)
        {
            XmlDocument output;
            Assert.Equal(MetaStorageResult.NoErrors, driver.Store(cs, sproc, out output));
            return new ReturnParameters(output);
        }

        private DataTable Query(XmlDocument sproc)
        {
            DataSet ds;
            Assert.True(driver.Query(cs, sproc, out ds));
            return ds.Tables[0];
        }

        /// <summary>Stores the metadata of an archived item in a new data vault; returns its location id.</summary>
        private long StoreItem(XmlDocument item, string dataConnectionString, DateTime expiry, string fullText)
        {
            XmlDocument doc = null;
            XmlClassUtils.CreateDataVault("tests", "Vault 1", "test vault", "AlbeNix.Archiver.Data.Storage.MYSQL", dataConnectionString, ref doc);
            long vault = long.Parse(Run(doc).GetParameter("@DATAVAULTID").VALUE);
            doc = null;
            XmlClassUtils.CreateDataVaultLocation("tests", (int)vault, Archiver, ref doc);
            long vaultLocation = long.Parse(Run(doc).GetParameter("@DATAVAULTLOCATIONID").VALUE);

            ArchiverData data = new ArchiverData(item);
            ArchiverDataStorage storage = new ArchiverDataStorage(item);
            ReturnParameters stored = Run(SProc("AlbeNix.Archiver.MetaData.Store",
                V("@CID", data.contentid, XmlVariableTypeEnum.VarChar), V("@ENID", storage.encryptionid, XmlVariableTypeEnum.VarChar),
                V("@DATAID", storage.dataId, XmlVariableTypeEnum.BigInt), V("@DATAVAULTID", vault, XmlVariableTypeEnum.BigInt),
                V("@DATAVAULTLOCATIONID", vaultLocation, XmlVariableTypeEnum.BigInt), V("@DOCUMENTTYPEID", "FILE", XmlVariableTypeEnum.Char),
                V("@CONTENTTYPE", "text/plain", XmlVariableTypeEnum.VarChar), V("@SIZE", data.ValueSize, XmlVariableTypeEnum.BigInt),
                V("@PARENTID", 0, XmlVariableTypeEnum.BigInt), V("@LOCATIONID", data.locationid, XmlVariableTypeEnum.Char),
                V("@ENTRYID", data.entryid, XmlVariableTypeEnum.VarChar), V("@NAME", data.name, XmlVariableTypeEnum.NVarChar),
                V("@EXTENSION", data.extension, XmlVariableTypeEnum.NVarChar), V("@LOCATION", data.location, XmlVariableTypeEnum.NVarChar),
                V("@LOCATIONTYPE", data.locationtype, XmlVariableTypeEnum.Char), V("@COMPUTERNAME", Environment.MachineName, XmlVariableTypeEnum.VarChar),
                V("@ARCHIVER", Archiver, XmlVariableTypeEnum.VarChar), V("@DATECREATED", data.datecreated.ToString("s"), XmlVariableTypeEnum.DateTime),
                V("@DATEMODIFIED", data.datemodified.ToString("s"), XmlVariableTypeEnum.DateTime),
                V("@EXPIRYDATE", expiry.ToString("s"), XmlVariableTypeEnum.DateTime),
                V("@USERGUID", data.userGuid, XmlVariableTypeEnum.Char), V("@MANAGERGUID", data.managerGuid, XmlVariableTypeEnum.Char),
                V("@METADATASTORAGEID", 0, XmlVariableTypeEnum.BigInt, XmlVariableDirectionEnum.Output),
                V("@METADATASOURCELOCATIONID", 0, XmlVariableTypeEnum.BigInt, XmlVariableDirectionEnum.Output),
                V("@ERRORCODE", 0, XmlVariableTypeEnum.Int, XmlVariableDirectionEnum.Output)));
            Assert.Equal("0", stored.GetParameter("@ERRORCODE").VALUE);
            doc = null;
            XmlClassUtils.StoreFullTextData("tests", int.Parse(stored.GetParameter("@METADATASTORAGEID").VALUE), fullText, ref doc);
            Run(doc);
            return long.Parse(stored.GetParameter("@METADATASOURCELOCATIONID").VALUE);
        }

        [Fact]
        public void InstalledDatabaseStoresAndFindsMetadata()
        {
            Assert.Equal(15L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM ppaMetaDataFlag")));
            Assert.Equal("AlbeNix.Archiver.Audit.Search.Simple", MariaDb.Scalar(db, "SELECT simpleSearchSProcName FROM ppaDocumentType WHERE documentTypeID = 'AUDIT'"));

            XmlDocument doc = null;
            XmlClassUtils.CreateDocumentType("tests", "FILE", "FILE_DOCUMENTS", 1, 1, "AlbeNix.Archiver.Search.Simple", "AlbeNix.Archiver.Search.Advanced",
                "AlbeNix.Archiver.Search.GetChildren", "", "", null, 1, true, true, false, 8, ref doc);
            Run(doc);
            string file;
            long location = StoreItem(MariaDb.Item("minutes of the board meeting", out file), "unused", DateTime.Now.AddYears(10), "the budget for 2021 was approved");

            // As the admin console searches: the document type names the search procedure.
            string simple = (string)Query(SProc("AlbeNix.Archiver.Search.GetSearchSProcNames", V("@DOCUMENTTYPEID", "FILE", XmlVariableTypeEnum.VarChar))).Rows[0][0];
            Func<string, DataTable> search = find => Query(SProc(simple, V("@SearchCriteria", find, XmlVariableTypeEnum.NVarChar),
                V("@USERGUID", Guid.Empty, XmlVariableTypeEnum.VarChar), V("@GROUPGUID", Guid.Empty, XmlVariableTypeEnum.VarChar)));
            DataTable found = search("budget");
            Assert.Equal(1, found.Rows.Count);
            Assert.Equal(location, Convert.ToInt64(found.Rows[0]["metaDataSourceLocationID"]));
            Assert.Equal("report", found.Rows[0]["name"]);
            Assert.Equal(0, search("holiday").Rows.Count);
            File.Delete(file);
        }

        [Fact]
        public void BatchWithAFailingProcedureIsRolledBackAndReportedAsFailed()
        {
            XmlDocument batch = null;
            XmlClassUtils.CreateFlag("tests", "BATCHTEST", "flag of a failed batch", ref batch);
            batch.DocumentElement.AppendChild(batch.ImportNode(SProc("AlbeNix.Archiver.MetaData.NotInstalled").DocumentElement.FirstChild, true));
            Assert.Equal(MetaStorageResult.Failed, driver.Store(cs, batch));
            Assert.Equal(0L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM ppaMetaDataFlag WHERE metaDataFlagID = 'BATCHTEST'")));
        }

        [Fact]
        public void ContentRemoverDeletesAnExpiredItemAndItsData()
        {
            IDataStorageDriver data = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "AlbeNix.Archiver.Data.Storage.MYSQL.dll"), Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);
            string dataDb = MariaDb.NewDatabaseName("albenix_data_"), dataCs, error, file;
            try
            {
                Assert.True(data.CreateDataVault(new Dictionary<string, object> { { "SERVER", MariaDb.Server }, { "DB", dataDb },
                    { "USER", MariaDb.User }, { "PASSWORD", MariaDb.Password } }, out dataCs, out error), error);
                XmlDocument expired = MariaDb.Item("old news", out file), kept = MariaDb.Item("fresh news", out file);
                long size;
                Assert.Equal(DataStorageResult.Success, data.StoreData(dataCs, expired, CompressionMethod.NONE, EncryptionMethod.NONE, out size));
                Assert.Equal(DataStorageResult.Success, data.StoreData(dataCs, kept, CompressionMethod.NONE, EncryptionMethod.NONE, out size));
                StoreItem(expired, dataCs, DateTime.Now.AddDays(-1), "");
                StoreItem(kept, dataCs, DateTime.Now.AddDays(30), "");

                // ContentRemover.DeleteExpiredItems and Remover.DeleteItemWithAttachmentsFromArchive, step by step.
                DataTable items = Query(SProc("AlbeNix.Archiver.MetaData.GetExpiredItemsByArchiver",
                    V("@ARCHIVERPATH", Archiver, XmlVariableTypeEnum.varchar), V("@FILTERMARKED", "0", XmlVariableTypeEnum.varchar)));
                Assert.Equal(1, items.Rows.Count);
                DataSet details;
                Assert.True(driver.Query(cs, SProc("AlbeNix.Archiver.MetaData.GetArchiverDataDetails",
                    V("@METADATASOURCELOCATIONID", items.Rows[0]["metaDataSourceLocationID"], XmlVariableTypeEnum.BigInt)), out details));
                ArchiverDataDetailsWrapper item = new ArchiverDataDetailsWrapper(details);
                ReturnParameters deleted = Run(SProc("AlbeNix.Archiver.MetaData.DeleteWithChildren",
                    V("@METADATASOURCELOCATIONID", items.Rows[0]["metaDataSourceLocationID"], XmlVariableTypeEnum.bigint),
                    V("@CONTENTIDS", "0", XmlVariableTypeEnum.varchar, XmlVariableDirectionEnum.inputoutput),
                    V("@ERRORCODE", "0", XmlVariableTypeEnum.integer, XmlVariableDirectionEnum.inputoutput)));
                ReturnParameters vault = Run(SProc("AlbeNix.Archiver.MetaData.GetDataDriver", V("@DATAVAULTID", item.DataVaultID, XmlVariableTypeEnum.BigInt),
                    V("@NAME", "", XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.output), V("@DRIVER", "", XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.output),
                    V("@CONNECTION", "", XmlVariableTypeEnum.VarChar, XmlVariableDirectionEnum.output), V("@ERRORCODE", "0", XmlVariableTypeEnum.Int, XmlVariableDirectionEnum.output)));
                Assert.Equal("AlbeNix.Archiver.Data.Storage.MYSQL", vault.GetParameter("@DRIVER").VALUE);
                string vaultCs = RijndaelEncryptor.DecryptString(vault.GetParameter("@CONNECTION").VALUE, Constants.ConnectionStringPassword);
                Assert.Equal(new ArchiverData(expired).contentid, deleted.GetParameter("@CONTENTIDS").VALUE);
                Assert.True(data.DeleteData(vaultCs, deleted.GetParameter("@CONTENTIDS").VALUE, item.LocationID, item.EncryptionID, out size));

                CompressionMethod c;
                EncryptionMethod e;
                Assert.False(data.QueryData(dataCs, item.ContentID, item.EncryptionID, MariaDb.TempFile(), out c, out e));
                Assert.True(data.QueryData(dataCs, new ArchiverData(kept).contentid, new ArchiverDataStorage(kept).encryptionid, file, out c, out e));
                Assert.Equal(1L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM ppaMetaDataSourceLocation")));
            }
            finally
            {
                MariaDb.Drop(dataDb);
            }
        }
    }
}
