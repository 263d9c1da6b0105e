using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.XML;
using Xunit;

namespace Archiver.Tests.Storage
{
    /// <summary>
    /// The MySQL data storage drivers (MYSQL: chunks in the database; MYSQLFS: files in a folder),
    /// loaded by file name as the archiver loads them, on MariaDB.
    /// </summary>
    [Collection("MariaDB")]
    public class DataStorageMySqlTests
    {
        private static IDataStorageDriver Load(string driverName)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, driverName + ".dll");
            return (IDataStorageDriver)ComponentLoader.LoadSingleComponent(file, Constants.DataStorageComponentNamespace, ComponentLoadMode.ObjectOnly);
        }

        [Theory]
        [InlineData("AlbeNix.Archiver.Data.Storage.MYSQL", CompressionMethod.GZIPCSHARP)]
        [InlineData("AlbeNix.Archiver.Data.Storage.MYSQLFS", CompressionMethod.GZIP)]
        public void DataVaultStoresReadsAndRemovesAnItem(string driverName, CompressionMethod compression)
        {
            IDataStorageDriver driver = Load(driverName);
            string db = MariaDb.NewDatabaseName("albenix_data_");
            string folder = Path.Combine(Path.GetTempPath(), db);
            string file, back = MariaDb.TempFile();
            try
            {
                string cs, error;
                Dictionary<string, object> values = new Dictionary<string, object> {
                    { "SERVER", MariaDb.Server }, { "DB", db }, { "USER", MariaDb.User }, { "PASSWORD", MariaDb.Password }, { "FOLDER", folder } };
                Assert.True(driver.CreateDataVault(values, out cs, out error), error);
                Assert.Equal(6L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM ppaCompressionMethod")));

                string content = "Quarterly report " + new string('x', 5000);
                XmlDocument item = MariaDb.Item(content, out file);
                long size;
                Assert.Equal(DataStorageResult.Success, driver.StoreData(cs, item, compression, EncryptionMethod.NONE, out size));
                Assert.True(size > 0 && size < content.Length);

                // The archiver reads the item back under the ids it keeps in its metadata.
                ArchiverData data = new ArchiverData(item);
                string encryptionId = new ArchiverDataStorage(item).encryptionid;
                CompressionMethod c;
                EncryptionMethod e;
                Assert.True(driver.QueryData(cs, data.contentid, encryptionId, back, out c, out e));
                Assert.Equal(content, File.ReadAllText(back));
                Assert.Equal(compression, c);

                // The same content stored again is kept once.
                Assert.Equal(DataStorageResult.SucceededDuplicate, driver.StoreData(cs, MariaDb.Item(content, out file), compression, EncryptionMethod.NONE, out size));

                Assert.True(driver.DeleteData(cs, data.contentid, data.locationid, encryptionId, out size));
                Assert.True(driver.QueryData(cs, data.contentid, encryptionId, back, out c, out e), "the second location still refers to the content");
            }
            finally
            {
                MariaDb.Drop(db);
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BatchWithAFailingProcedureIsRolledBack()
        {
            IDataStorageDriver driver = Load("AlbeNix.Archiver.Data.Storage.MYSQL");
            string db = MariaDb.NewDatabaseName("albenix_data_");
            try
            {
                string cs, error;
                Assert.True(driver.CreateDataVault(new Dictionary<string, object> { { "SERVER", MariaDb.Server }, { "DB", db },
                    { "USER", MariaDb.User }, { "PASSWORD", MariaDb.Password } }, out cs, out error), error);
                MariaDb.Scalar(db, "DELETE FROM ppaEncryptionMethod");

                // The lookup rows are filled in again, then a procedure the database lacks is called.
                ArchiverSProc sp = new ArchiverSProc();
                sp.COMMAND.type = XmlCommandTypeEnum.SProc;
                sp.COMMAND.name = "AlbeNix.Archiver.Data.CreateTableZeroRecords";
                sp.COMMAND.VARIABLE = new[] { new ArchiverSProc.Variable("@ERRORCODE", 4, XmlValueEncodingTypeEnum.PLAIN, "0", XmlVariableTypeEnum.TINT, XmlVariableDirectionEnum.OUT) };
                XmlDocument batch = QuariTo.Utils.XMLExImp.ToDocument(typeof(ArchiverSProc), sp);
                sp.COMMAND.name = "AlbeNix.Archiver.Data.NotInstalled";
                batch.DocumentElement.AppendChild(batch.ImportNode(QuariTo.Utils.XMLExImp.ToNode(typeof(ArchiverSProc), sp), true));
                Assert.Equal(DataStorageResult.DATA_STORAGE_ERROR, driver.Store(cs, batch));
                Assert.Equal(0L, Convert.ToInt64(MariaDb.Scalar(db, "SELECT COUNT(*) FROM ppaEncryptionMethod")));
            }
            finally
            {
                MariaDb.Drop(db);
            }
        }

        [Fact]
        public void ItemReadBackOverALongerFileReplacesIt()
        {
            IDataStorageDriver driver = Load("AlbeNix.Archiver.Data.Storage.MYSQL");
            string db = MariaDb.NewDatabaseName("albenix_data_");
            string file, back = MariaDb.TempFile();
            try
            {
                string cs, error;
                Dictionary<string, object> values = new Dictionary<string, object> {
                    { "SERVER", MariaDb.Server }, { "DB", db }, { "USER", MariaDb.User }, { "PASSWORD", MariaDb.Password } };
                Assert.True(driver.CreateDataVault(values, out cs, out error), error);
                XmlDocument item = MariaDb.Item("short report", out file);
                long size;
                Assert.Equal(DataStorageResult.Success, driver.StoreData(cs, item, CompressionMethod.GZIPCSHARP, EncryptionMethod.NONE, out size));

                // An earlier, longer restore of another item left its file at the same path.
                File.WriteAllText(back, "an older and much longer restored file");
                CompressionMethod c;
                EncryptionMethod e;
                Assert.True(driver.QueryData(cs, new ArchiverData(item).contentid, new ArchiverDataStorage(item).encryptionid, back, out c, out e));
                Assert.Equal("short report", File.ReadAllText(back));
            }
            finally
            {
                MariaDb.Drop(db);
            }
        }
    }
}
