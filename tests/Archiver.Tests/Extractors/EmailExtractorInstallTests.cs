using System;
using System.IO;
using System.Xml;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.Logger;
using Xunit;

namespace Archiver.Tests.Extractors
{
    /// <summary>
    /// The e-mail extractor's MySQL load data, as the archiver asks for it at every start.
    /// </summary>
    public class EmailExtractorInstallTests : IClassFixture<DirectoryFixture>
    {
        [Fact]
        public void EveryShippedMySqlScriptIsLoadedAndNoneIsMissing()
        {
            string[] scripts = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "AlbeNix.Archiver.Metadata.Extractor.Email", "Resources", "MYSQL"), "*.sql");
            string log = Path.Combine(Path.GetTempPath(), "email-extractor-log-" + Guid.NewGuid().ToString("N")), saved = Log.FilePath;
            Directory.CreateDirectory(log);
            XmlDocument doc;
            try
            {
                Log.FilePath = log;
                IMetaExtractorComponent email = (IMetaExtractorComponent)ComponentLoader.LoadAssemblyComponent(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                    "AlbeNix.Archiver.Metadata.Extractor.Email.dll"), Constants.MetadataExtractorComponentNamespace);
                Assert.True(email.Load(ComponentLoadMode.LoadScripts, ComponentStorageDriveType.MYSQL, out doc));
            }
            finally
            {
                Log.FilePath = saved;
            }

            // A listed script that is not in the assembly logs "Object reference not set ..." and is left out.
            foreach (string file in Directory.GetFiles(log))
                Assert.DoesNotContain("Object reference", File.ReadAllText(file));
            Assert.Equal(scripts.Length, MetadataStorageScript.LoadAllFromXml(doc).FindAll(s => s.objectname != null).Count);
        }
    }
}
