using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.CSharp;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.ConnectionStringParameters.Parameters;
using QuariTo.AlbeNix.Archiver.Enums;
using QuariTo.AlbeNix.Archiver.Queuing;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Xunit;

namespace Archiver.Tests.Archiver
{
    public class XmlMessageTests
    {
        [Fact]
        public void SProcRoundTripKeepsCommandAndVariablesUnderEveryPartsNames()
        {
            // Written with the restorer's names (QuariTo.AlbeNix.Archiver.Restorer), read with the metadata driver's (AlbeNix.Archiver.Metadata.Storage.MSSQL).
            ArchiverSProc sp = new ArchiverSProc();
            sp.component = "test";
            sp.COMMAND.name = "AlbeNix.Archiver.MetaData.GetItemLocationDetailsEx";
            sp.COMMAND.type = XmlCommandTypeEnum.exec;
            sp.COMMAND.VARIABLE = new[] {
                new ArchiverSProc.Variable("@ID", 8, XmlValueEncodingTypeEnum.plain, "42 \u00e4", XmlVariableTypeEnum.vtINT_IDENTITY, XmlVariableDirectionEnum.dtIN),
                new ArchiverSProc.Variable("@NAME", 40, XmlValueEncodingTypeEnum.none, "x", XmlVariableTypeEnum.vtVARCHAR, XmlVariableDirectionEnum.output) };

            XmlDocument doc = XMLExImp.ToDocument(typeof(ArchiverSProc), sp);
            Assert.True(ArchiverSProc.Exists(doc));
            ArchiverSProc back = ArchiverSProc.LoadFromXml(doc);

            Assert.Equal(XmlCommandTypeEnum.SPROC, back.COMMAND.type);
            Assert.Equal(sp.COMMAND.name, back.COMMAND.name);
            Assert.Equal("42 \u00e4", back.COMMAND.VARIABLE[0].VALUE);
            Assert.Equal(XmlVariableTypeEnum.INT, back.COMMAND.VARIABLE[0].type);
            Assert.Equal(XmlVariableDirectionEnum.IN, back.COMMAND.VARIABLE[0].direction);
            Assert.Equal(XmlVariableTypeEnum.VARCHAR, back.COMMAND.VARIABLE[1].type);
            Assert.Equal(XmlVariableDirectionEnum.OUT, back.COMMAND.VARIABLE[1].direction);
            Assert.NotEqual(XmlVariableTypeEnum.NVARCHAR, back.COMMAND.VARIABLE[1].type);
        }

        [Fact]
        public void NotificationEmailRoundTripKeepsUnicodeTextAndBodyType()
        {
            NotificationEmail mail = new NotificationEmail();
            mail.TO = "admin@example.com";
            mail.SUBJECT = "Data vault \u00fcber 90%";
            mail.BODY = "<b>line 1</b>\r\nline 2";
            mail.BODYTYPE = NotificationEmailBodyTypeEnum.HTML;

            XmlDocument doc = XMLExImp.ToDocument(typeof(NotificationEmail), mail);
            Assert.True(NotificationEmail.Exists(doc));
            NotificationEmail back = new NotificationEmail(doc);

            Assert.Equal(mail.TO, back.TO);
            Assert.Equal(mail.SUBJECT, back.SUBJECT);
            Assert.Equal(mail.BODY, back.BODY);
            Assert.Equal(NotificationEmailBodyTypeEnum.Html, back.BODYTYPE);
            Assert.Equal("", back.CC);
        }

        [Fact]
        public void EncryptionIdIsTheSameUnderEveryNameOfTheMethods()
        {
            ArchiverDataStorage a = new ArchiverDataStorage();
            a.compressionMethod = QuariTo.AlbeNix.Archiver.Enums.CompressionMethod.GZip;
            a.encryptionMethod = EncryptionMethod.none;
            ArchiverDataStorage b = new ArchiverDataStorage(XMLExImp.ToDocument(typeof(ArchiverDataStorage), a));

            Assert.Equal(MD5.hash("GZIP" + "NONE"), a.encryptionid);
            Assert.Equal(a.encryptionid, b.encryptionid);
        }

        [Fact]
        public void HashOfAFileThatCannotBeReadIsAnErrorNotTheErrorText()
        {
            Assert.Throws<FileNotFoundException>(() => MD5.optimizedHash(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dat")));
        }

        [Fact]
        public void RecipientFormattersKeepAddressesThatHaveNoName()
        {
            string to = "\"Ann Lee\" <ann@example.com>, bob@example.com, <carl@example.com>";
            Assert.Equal("Ann Lee, bob@example.com, carl@example.com", string.Format(new EmailAddrFormatProvider(), "{0}", to));
            Assert.Equal("Ann Lee &lt;ann@example.com&gt;, bob@example.com &lt;bob@example.com&gt;, carl@example.com &lt;carl@example.com&gt;",
                string.Format(new EmailNameAndAddrFormatProvider(), "{0}", to));
        }

        [Fact]
        public void ResultsThatDriversReturnCarryTheBitsTheServiceTests()
        {
            // Data storage drivers (AlbeNix.Archiver.Data.Storage.MSSQL, .MSSQLFS and .MYSQL) against the service's masks (AlbeNix.Archiver.Service).
            foreach (DataStorageResult ok in new[] { DataStorageResult.Succeeded, DataStorageResult.SUCCESS, DataStorageResult.DATA_STORAGE_OK, DataStorageResult.SucceededDuplicate, DataStorageResult.SUCCESS_LOCATION_REUSABLE })
                Assert.True((ok & DataStorageResult.EXCEPTION) == 0 && (ok & DataStorageResult.Succeeded) != 0);
            foreach (DataStorageResult bad in new[] { DataStorageResult.Failed, DataStorageResult.ERROR, DataStorageResult.DATA_STORAGE_ERROR, DataStorageResult.UNKNOWN_ERROR, DataStorageResult.Missing })
                Assert.True((bad & DataStorageResult.EXCEPTION) != 0);
            // Extractors (AlbeNix.Archiver.Metadata.Extractor.*) against the extractor worker.
            foreach (MetaExtractorResult ok in new[] { MetaExtractorResult.Add, MetaExtractorResult.OK, MetaExtractorResult.ExtractionSucceeded, MetaExtractorResult.RESULT_SUCCESS_NO_OTHER_METAEXTRACTORS })
                Assert.True((ok & MetaExtractorResult.Extracted) != 0 && (ok & MetaExtractorResult.Failed) == 0);
            Assert.Equal((MetaExtractorResult)0, (MetaExtractorResult.NotHandled | MetaExtractorResult.RESULT_SUCCESS) & (MetaExtractorResult.Extracted | MetaExtractorResult.Failed));
            // Notifiers (AlbeNix.Archiver.Monitoring.Database, .Email, .EventLog and .File) against the monitoring service.
            Assert.True((NotificationResult.Stop & NotificationResult.Error) != 0 && (NotificationResult.HANDLED & NotificationResult.Error) == 0);
            // Components hand back install scripts in the mode their loader passes.
            Assert.Equal(ComponentLoadMode.LoadScripts, ComponentLoadMode.Monitoring);
            Assert.Equal(ComponentLoadMode.DoNotLoadScripts, ComponentLoadMode.ByFilename);
        }
    }

    public class ConnectionStringParameterTests
    {
        private static Parameters NewParameters()
        {
            Parameters p = new Parameters(new DatabaseServerParameter("MSSQL"), new DatabaseNameParameter("MSSQL"),
                new UsernameParameter("MSSQL"), new PasswordParameter("MSSQL"), new FolderParameter("MSSQL"));
            p.DatabaseServer.ParameterValue = "db.example.com";
            p.DatabaseName.ParameterValue = "Vault1";
            p.Username.ParameterValue = "sa";
            p.Password.ParameterValue = "s3cr\u00e9t";
            p.Folder.ParameterValue = @"\\server\share\vault\";
            return p;
        }

        [Fact]
        public void ValuesSurviveSerializationAndEncryption()
        {
            byte[] stored = RijndaelEncryptor.EncryptBytes(new ParameterValues(NewParameters()).Serialize(), Constants.ConnectionStringPassword);
            ParameterValues back = ParameterValues.Deserialize<ParameterValues>(RijndaelEncryptor.DecryptBytes(stored, Constants.ConnectionStringPassword));

            Assert.Equal("db.example.com", back[ParameterTypes.DatabaseServer]);
            Assert.Equal("Vault1", back[ParameterTypes.Database]);
            Assert.Equal("s3cr\u00e9t", back[ParameterTypes.Password]);
            Assert.Equal(@"\\server\share\vault", back[ParameterTypes.Folder]);

            string conn = RijndaelEncryptor.EncryptString("Data Source=db;Initial Catalog=v;", Constants.ConnectionStringPassword);
            Assert.NotEqual("Data Source=db;Initial Catalog=v;", conn);
            Assert.Equal("Data Source=db;Initial Catalog=v;", RijndaelEncryptor.DecryptString(conn, Constants.ConnectionStringPassword));
        }

        [Fact]
        public void DeserializeRefusesTypesOutsideTheParameterData()
        {
            Dictionary<ParameterTypes, object> d = new Dictionary<ParameterTypes, object>();
            d.Add(ParameterTypes.Folder, new DirectoryInfo("."));
            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, d);

            Assert.Throws<SerializationException>(() => ParameterValues.Deserialize<ParameterValues>(ms.ToArray()));
        }

        [Fact]
        public void StoredSettingsAreReadBackAndOtherTypesRefused()
        {
            // as the archiver's expiry is kept in its directory attribute
            byte[] stored = new ArchiverExpirySelection(new ExpirySelection(2, TimeOperatorEnum.Days, false)).Serialize();
            Assert.Equal(2, QuariTo.AlbeNix.Archiver.Classes.ASerializableClass.Deserialize<ArchiverExpirySelection>(stored).DeleteItem.ExpiryValue);
            Assert.Equal(2, ArchiverExpirySelection.Deserialize(stored).DeleteItem.ExpiryValue);

            MemoryStream ms = new MemoryStream();
            new BinaryFormatter().Serialize(ms, new DirectoryInfo("."));
            Assert.Throws<SerializationException>(() => QuariTo.AlbeNix.Archiver.Classes.ASerializableClass.Deserialize<ArchiverExpirySelection>(ms.ToArray()));
            Assert.Throws<SerializationException>(() => ArchiverExpirySelection.Deserialize(ms.ToArray()));
        }

        [Fact]
        public void ValidationNamesTheDriverInItsMessage()
        {
            string msg;
            Assert.False(new DatabaseServerParameter("MYSQLFS").Validate("en", out msg));
            Assert.Contains("MYSQLFS", msg);
            Assert.False(new DatabaseNameParameter("MYSQLFS").Validate("en", out msg));
            Assert.Contains("MYSQLFS", msg);

            UsernameParameter user = new UsernameParameter("MSSQL");
            user.ParameterValue = "my user";
            Assert.False(user.Validate("en", out msg));
            user.ParameterValue = " sa ";
            Assert.True(user.Validate("en", out msg));

            Parameters p = NewParameters();
            Assert.True(p.DatabaseServer.Validate("en", out msg) && p.DatabaseName.Validate("en", out msg) && p.Folder.Validate("en", out msg));
            p.Folder.ParameterValue = "C:";
            Assert.False(p.Folder.Validate("en", out msg));
            Assert.NotEqual("", msg);
        }
    }

    public class ResourceTests
    {
        [Fact]
        public void StringsFillTheirPlaceholdersAndMissingKeysAreEmpty()
        {
            Assert.Equal("Scanned by BitDefender", ResourceUtils.GetString("PPA_FLAG_AVSCAN_DESC", "BitDefender"));
            Assert.Equal("Archived - Report", ResourceUtils.GetString(ResourceUtils.GetCulture("xx-unknown"), "PPA_RESTORING_CONTENT_REPLACER_SUBJECT", "Report"));
            Assert.Equal("", ResourceUtils.GetString("NO_SUCH_KEY"));
            Assert.Equal("ZIP archive", DatabaseLanguageResource.GetStringAllLanguages("ZIP_ARCHIVE")["en"]);
        }
    }

    public class ComponentLoaderTests
    {
        private static void Compile(string file, string name)
        {
            string code = @"using System.Xml;
namespace QuariTo.AlbeNix.Archiver.Monitoring {
  public class Notifier : QuariTo.AlbeNix.Archiver.IComponent {
    public string Name { get { return """ + name + @"""; } }
    public string Description(string language) { return """"; }
    public bool Load(QuariTo.AlbeNix.Archiver.ComponentLoadMode mode, out XmlDocument xml) {
      xml = null;
      if (mode == QuariTo.AlbeNix.Archiver.ComponentLoadMode.LoadScripts) { xml = new XmlDocument(); xml.LoadXml(""<ROOT/>""); }
      return true; }
    public bool Load(QuariTo.AlbeNix.Archiver.ComponentLoadMode mode, QuariTo.AlbeNix.Archiver.ComponentStorageDriveType t, out XmlDocument xml) { return Load(mode, out xml); }
    public bool Unload() { return true; }
  } }";
            CompilerParameters cp = new CompilerParameters(new[] { "System.dll", "System.Xml.dll", typeof(IComponent).Assembly.Location }, file);
            CompilerResults r = new CSharpCodeProvider().CompileAssemblyFromSource(cp, code);
            Assert.False(r.Errors.HasErrors, r.Errors.Count > 0 ? r.Errors[0].ToString() : "");
        }

        [Fact]
        public void LoadsEachMatchingFileOnceAndReportsTheRest()
        {
            string dir = Path.Combine(Path.GetTempPath(), "archivertests-" + Guid.NewGuid().ToString("n"));
            Directory.CreateDirectory(dir);
            try
            {
                Compile(Path.Combine(dir, "AlbeNix.Archiver.Monitoring.A.dll"), "A");
                Compile(Path.Combine(dir, "AlbeNix.Archiver.Monitoring.B.dll"), "B");
                Compile(Path.Combine(dir, "AlbeNix.Archiver.Monitoring.C.dll"), "A");
                Compile(Path.Combine(dir, "other.dll"), "D");

                List<XmlDocument> loaded = new List<XmlDocument>();
                List<Exception> errors = new List<Exception>();
                ComponentLoader cl = new ComponentLoader(dir, Constants.MonitoringComponentSearchFilter, Constants.MonitoringComponentNamespace, false);
                cl.ComponentLoaded += (s, e) => loaded.Add(e.XmlLoadData);
                cl.ComponentLoadError += (s, e) => errors.Add(e.ErrException);
                cl.LoadAll(ComponentLoadMode.Monitoring);

                string[] names = Array.ConvertAll(cl.Components, c => c.Name);
                Array.Sort(names);
                Assert.Equal(new[] { "A", "B" }, names);
                Assert.Equal(2, loaded.Count);
                Assert.All(loaded, x => Assert.NotNull(x));
                Assert.Single(errors);
                Assert.Contains("already loaded", errors[0].Message);
            }
            finally
            {
                try { Directory.Delete(dir, true); } catch (Exception) { }
            }
        }
    }

    public class CompressorTests
    {
        private static readonly byte[] Data = Encoding.UTF8.GetBytes(new string('x', 5000) + "Archiv \u00e4\u00f6\u00fc " + Guid.NewGuid());

        [Fact]
        public void BothGzipCompressorsRoundTripAndReadEachOther()
        {
            byte[] xceed = GZipCompressor.Compress(Data);
            byte[] sharp = GZipSharpZipLibCompressor.Compress(Data);
            Assert.True(xceed.Length < Data.Length && sharp.Length < Data.Length);
            Assert.Equal(Data, GZipCompressor.Decompress(sharp));
            Assert.Equal(Data, GZipSharpZipLibCompressor.Decompress(xceed));
            Assert.Equal(QuariTo.AlbeNix.Archiver.Enums.CompressionMethod.GZIP, GZipCompressor.Method);
            Assert.Equal(QuariTo.AlbeNix.Archiver.Enums.CompressionMethod.GZIPSharpZipLib, GZipSharpZipLibCompressor.Method);
        }

        [Fact]
        public void SharpZipLibBufferDecompressGivesNullForDataThatIsNotGzip()
        {
            Assert.Null(GZipSharpZipLibCompressor.Decompress(Data));
        }

        [Fact]
        public void StreamCompressionLeavesTheDestinationOpen()
        {
            MemoryStream dst = new MemoryStream();
            GZipCompressor.Compress(new MemoryStream(Data), dst);
            Assert.True(dst.CanWrite);
            dst.Position = 0;
            MemoryStream plain = new MemoryStream();
            GZipSharpZipLibCompressor.Decompress(dst, plain);
            Assert.Equal(Data, plain.ToArray());
        }

        [Fact]
        public void ZipArchiveCreatorKeepsOneEntryPerName()
        {
            ZipArchiveCreator zip = new ZipArchiveCreator();
            zip.AddItem("a.txt", new MemoryStream(Encoding.UTF8.GetBytes("first")));
            zip.AddItem("b.bin", new MemoryStream(Data));
            zip.AddItem("a.txt", new MemoryStream(Encoding.UTF8.GetBytes("second")));

            using (ZipFile zf = new ZipFile(zip.ZipStream))
            {
                Assert.Equal(2, (int)zf.Count);
                Assert.Equal("second", new StreamReader(zf.GetInputStream(zf.GetEntry("a.txt"))).ReadToEnd());
                MemoryStream b = new MemoryStream();
                zf.GetInputStream(zf.GetEntry("b.bin")).CopyTo(b);
                Assert.Equal(Data, b.ToArray());
            }
        }
    }

    public class QueueMonitorTests
    {
        [Fact]
        public void AMonitorThatNeverListenedStopsAtOnce()
        {
            // as the archiver's stop finds the queue of a stage that never started (no data vault yet)
            QueueMonitor monitor = new QueueMonitor(@".\private$\albenix.tests.idle", false);
            DateTime start = DateTime.Now;
            monitor.StopListen();
            Assert.Equal(MonitorStatus.Stopped, monitor.Status);
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(5));
        }
    }

    public class PendingDeletionQueueTests
    {
        private static XmlDocument Item(string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><ROOT><DATA name=\"" + name + "\"><VALUE_REFERENCES>"
                + "<DataReference host=\"elsewhere\" port=\"0\" path=\"" + name + "\" permanent=\"true\" /></VALUE_REFERENCES></DATA></ROOT>");
            return doc;
        }

        [Fact]
        public void QueuedItemsWhoseStreamsAreRemovedAllLeaveTheQueue()
        {
            string dir = Path.Combine(Path.GetTempPath(), "archivertests-" + Guid.NewGuid().ToString("n"));
            Directory.CreateDirectory(dir);
            PendingDeletionQueue.Filepath = dir;
            try
            {
                PendingDeletionQueue.AddPendingItem(Item("a"));
                PendingDeletionQueue.AddPendingItem(Item("b"));
                PendingDeletionQueue.AddPendingItem(Item("c"));

                Assert.True(XmlClassUtils.RemoveTemporaryDataStreams(Item("d"), QueueLocationEnum.Data));
                Assert.Empty(PendingDeletionQueue.GetAllPendingItems());
            }
            finally
            {
                PendingDeletionQueue.Filepath = null;
                try { Directory.Delete(dir, true); } catch (Exception) { }
            }
        }
    }
}
