using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Utils;
using Xunit;

namespace Archiver.Tests.Extractors
{
    /// <summary>
    /// The metadata extractors as the archiver joins them: loaded by file name through
    /// ComponentLoader, loaded for the storage driver, then asked to analyze an archived item.
    /// </summary>
    public class ExtractorTests : IClassFixture<DirectoryFixture>
    {
        private readonly DirectoryFixture directory;

        public ExtractorTests(DirectoryFixture directory)
        {
            this.directory = directory;
        }

        private static IMetaExtractorComponent Load(string name)
        {
            IMetaExtractorComponent extractor = (IMetaExtractorComponent)ComponentLoader.LoadAssemblyComponent(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AlbeNix.Archiver.Metadata.Extractor." + name + ".dll"),
                Constants.MetadataExtractorComponentNamespace);
            XmlDocument install;
            extractor.Load(ComponentLoadMode.LoadScripts, ComponentStorageDriveType.MYSQL, out install);
            return extractor;
        }

        private MetaExtractorResult Analyze(string name, string extension, string contentType, byte[] content, out XmlDocument meta, out List<XmlDocument> queue)
        {
            string file = Path.Combine(directory.DataPath, Guid.NewGuid().ToString("N") + extension);
            File.WriteAllBytes(file, content);
            ArchiverData data = new ArchiverData();
            data.name = "item";
            data.extension = extension;
            data.contenttype = contentType;
            data.datecreated = data.datemodified = DateTime.Now;
            data.AddDataReference(Environment.MachineName, 8015, file, true);
            XmlDocument item = XMLExImp.ToDocument(typeof(ArchiverData), data);
            ArchiverMetadataStorage storage = new ArchiverMetadataStorage();
            storage.metadataid = 7;
            storage.metadatastorageid = 42;
            LicenseInformation licence = new LicenseInformation();
            licence.AgentType = AgentTypeEnum.FileSystemAgent;
            foreach (XmlNode node in new XmlNode[] { XMLExImp.ToNode(typeof(ArchiverMetadataStorage), storage),
                XMLExImp.ToNode(typeof(ArchiverDataStorage), new ArchiverDataStorage()), XMLExImp.ToNode(typeof(LicenseInformation), licence) })
                item.DocumentElement.AppendChild(item.ImportNode(node, true));
            return Load(name).Analyze(item, out meta, out queue);
        }

        private static string Value(XmlDocument meta, string command, string variable)
        {
            foreach (ArchiverSProc sproc in ArchiverSProc.LoadAllFromXml(meta))
                if (sproc.COMMAND.name == command)
                    foreach (ArchiverSProc.Variable v in sproc.COMMAND.VARIABLE)
                        if (v.name == variable)
                            return v.VALUE;
            return null;
        }

        private static byte[] Zip(string comment, params string[] namesAndTexts)
        {
            MemoryStream result = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(result))
            {
                if (comment != null)
                    zip.SetComment(comment);
                for (int i = 0; i < namesAndTexts.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(namesAndTexts[i]));
                    byte[] text = Encoding.UTF8.GetBytes(namesAndTexts[i + 1]);
                    zip.Write(text, 0, text.Length);
                }
            }
            return result.ToArray();
        }

        [Fact]
        public void EmailGivesHeadersRecipientsBodyAndAttachmentsAsNewItems()
        {
            string eml = "From: \"Alice\" <Alice@Example.com>\r\nTo: \"Bob\" <bob@example.com>, carol@example.com\r\n" +
                "Subject: =?UTF-8?B?R3LDvMOfZQ==?=\r\nDate: Tue, 1 Jul 2003 10:52:37 +0200\r\nMessage-ID: <1@example.com>\r\n" +
                "MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"b1\"\r\n\r\npreamble\r\n--b1\r\n" +
                "Content-Type: text/plain; charset=iso-8859-1\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nBericht f=FCr =\r\nQ3\r\n--b1\r\n" +
                "Content-Type: text/plain; name=notes.txt\r\nContent-Disposition: attachment; filename=\"notes.txt\"\r\n" +
                "Content-Transfer-Encoding: base64\r\n\r\n" + Convert.ToBase64String(Encoding.ASCII.GetBytes("Attached notes")) + "\r\n--b1--\r\n";
            XmlDocument meta;
            List<XmlDocument> queue;

            Assert.Equal(MetaExtractorResult.Add, Analyze("Email", ".eml", "message/rfc822", Encoding.ASCII.GetBytes(eml), out meta, out queue));

            Assert.Equal("Grüße", Value(meta, "AlbeNix.Archiver.MetaData.Email.Store", "@SUBJECT"));
            Assert.Equal("alice@example.com", Value(meta, "AlbeNix.Archiver.MetaData.Email.Store", "@SENDER"));
            Assert.Equal(new DateTimeOffset(2003, 7, 1, 8, 52, 37, TimeSpan.Zero).LocalDateTime.ToString("s"), Value(meta, "AlbeNix.Archiver.MetaData.Email.Store", "@SENTON"));
            Assert.Equal("1", Value(meta, "AlbeNix.Archiver.MetaData.Email.Store", "@HASATTACHMENTS"));
            Assert.Equal(2, ArchiverSProc.LoadAllFromXml(meta).FindAll(s => s.COMMAND.name == "AlbeNix.Archiver.MetaData.EmailMessageRecipient.Store").Count);
            Assert.Equal("PLAIN", Value(meta, "AlbeNix.Archiver.MetaData.EmailMessageFormat.Store", "@EMAILMESSAGEFORMATTYPEID"));
            Assert.Equal("Bericht für Q3", Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreData", "@FULLTEXT"));
            Assert.Contains("subject:Grüße", Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreHeaders", "@HEADERS"));

            ArchiverData attachment = new ArchiverData(Assert.Single(queue));
            Assert.Equal("notes.txt", attachment.name + attachment.extension);
            Assert.Equal(7, attachment.belongsto);
            Assert.Equal(8015, attachment.VALUE_REFERENCES[0].port);
            Assert.Equal("Attached notes", File.ReadAllText(attachment.LocalDataPath));
        }

        [Fact]
        public void EncryptedEmailIsFlaggedAndItsContentNotRead()
        {
            string eml = "From: a@example.com\r\nTo: b@example.com\r\nSubject: secret\r\nContent-Type: application/pkcs7-mime; name=smime.p7m\r\n" +
                "Content-Transfer-Encoding: base64\r\n\r\nAAECAw==\r\n";
            XmlDocument meta;
            List<XmlDocument> queue;

            Assert.Equal(MetaExtractorResult.Add, Analyze("Email", ".eml", "message/rfc822", Encoding.ASCII.GetBytes(eml), out meta, out queue));

            Assert.Equal("1", Value(meta, "AlbeNix.Archiver.MetaData.Email.Store", "@ISENCRYPTED"));
            Assert.Contains(ArchiverSProc.LoadAllFromXml(meta), s => s.COMMAND.name == "AlbeNix.Archiver.MetaData.SetFlag" && s.COMMAND.VARIABLE[2].VALUE == Constants.MetadataStorageFlag_ENCRYPT);
            Assert.Null(Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreData", "@FULLTEXT"));
            Assert.Null(queue);
        }

        [Fact]
        public void TextExtractorStoresHtmlWithoutTagsAndPlainTextAndLeavesOtherItems()
        {
            XmlDocument meta;
            List<XmlDocument> queue;
            byte[] html = Encoding.UTF8.GetBytes("<html><head><title>Notes &amp; more</title></head><body><h1>Version 2</h1><p>Fixed the <b>archiver</b>.</p></body></html>");

            Assert.Equal(MetaExtractorResult.OK, Analyze("Text", ".html", "text/html", html, out meta, out queue));
            Assert.Equal("Notes & more Version 2 Fixed the archiver .", Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreData", "@FULLTEXT"));
            Assert.Equal("title:Notes & more\r\n", Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreHeaders", "@HEADERS"));

            Assert.Equal(MetaExtractorResult.OK, Analyze("Text", ".log", "text/plain", Encoding.UTF8.GetBytes("line <1>\n"), out meta, out queue));
            Assert.Equal("line <1>\n", Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreData", "@FULLTEXT"));

            Assert.Equal(MetaExtractorResult.NotHandled, Analyze("Text", ".zip", "application/zip", new byte[1], out meta, out queue));
            Assert.Null(meta);
        }

        [Fact]
        public void ZipGivesItsCommentAndEachFileAsANewItem()
        {
            XmlDocument meta;
            List<XmlDocument> queue;

            Assert.Equal(MetaExtractorResult.OK, Analyze("Zip", ".zip", "application/zip", Zip("Quarterly", "dir/", "", "dir/a.txt", "alpha", "b.csv", "beta"), out meta, out queue));

            Assert.Equal("Quarterly", Value(meta, "AlbeNix.Archiver.MetaData.Zip.Store", "@COMMENT"));
            Assert.Equal(2, queue.Count);
            ArchiverData first = new ArchiverData(queue[0]);
            Assert.Equal("a.txt", first.name + first.extension);
            Assert.Equal("alpha", File.ReadAllText(first.LocalDataPath));
            Assert.Equal(7, first.belongsto);
            Assert.Equal("beta", File.ReadAllText(new ArchiverData(queue[1]).LocalDataPath));
        }

        [Fact]
        public void OfficeGivesDocumentPropertiesAndTextOfADocx()
        {
            byte[] docx = Zip(null,
                "docProps/core.xml", "<cp:coreProperties xmlns:cp=\"http://schemas.openxmlformats.org/package/2006/metadata/core-properties\" xmlns:dc=\"http://purl.org/dc/elements/1.1/\"><dc:title>Q3 Report</dc:title><dc:creator>Alice</dc:creator></cp:coreProperties>",
                "docProps/app.xml", "<Properties xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/extended-properties\"><Company>Example Ltd</Company></Properties>",
                "word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body><w:p><w:r><w:t>Revenue grew</w:t></w:r><w:r><w:t xml:space=\"preserve\"> by 12%.</w:t></w:r></w:p></w:body></w:document>");
            XmlDocument meta;
            List<XmlDocument> queue;

            Assert.Equal(MetaExtractorResult.OK, Analyze("Office", ".docx", "", docx, out meta, out queue));

            Assert.Equal("Q3 Report", Value(meta, "AlbeNix.Archiver.MetaData.MsOfficeDoc.Store", "@TITLE"));
            Assert.Equal("Alice", Value(meta, "AlbeNix.Archiver.MetaData.MsOfficeDoc.Store", "@AUTHOR"));
            Assert.Equal("Example Ltd", Value(meta, "AlbeNix.Archiver.MetaData.MsOfficeDoc.Store", "@COMPANY"));
            Assert.Equal("Revenue grew by 12%." + Environment.NewLine, Value(meta, "AlbeNix.Archiver.MetaData.FullText.StoreData", "@FULLTEXT"));
        }
    }
}
