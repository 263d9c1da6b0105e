// Stand-in for Interop.DSOFile (Microsoft's DSOFile COM component for Office document properties;
// not served by any registry): reads the summary properties of Office Open XML files (docx, xlsx,
// pptx ...) from their docProps parts. Older binary (OLE) documents are not read. Written from the
// callers only.
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace Interop.DSOFile
{
    public enum dsoFileOpenOptions
    {
        dsoOptionDefault = 0,
        dsoOptionDontAutoCreate = 1,
        dsoOptionUseMBCStringsForNewSets = 2,
        dsoOptionOpenReadOnlyIfNoWriteAccess = 4
    }

    public class SummaryProperties
    {
        public string Title { get; internal set; }
        public string Subject { get; internal set; }
        public string Author { get; internal set; }
        public string Keywords { get; internal set; }
        public string Comments { get; internal set; }
        public string Category { get; internal set; }
        public string Company { get; internal set; }
        public string Manager { get; internal set; }
    }

    public class OleDocumentPropertiesClass
    {
        private SummaryProperties summary;

        public SummaryProperties SummaryProperties
        {
            get
            {
                if (summary == null)
                    throw new InvalidOperationException("No document is open.");
                return summary;
            }
        }

        public void Open(string sfilename, bool ReadOnly, dsoFileOpenOptions Options)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(sfilename))
                {
                    XmlDocument core = Part(zip, "docProps/core.xml");
                    XmlDocument app = Part(zip, "docProps/app.xml");
                    summary = new SummaryProperties();
                    summary.Title = Value(core, "title");
                    summary.Subject = Value(core, "subject");
                    summary.Author = Value(core, "creator");
                    summary.Keywords = Value(core, "keywords");
                    summary.Comments = Value(core, "description");
                    summary.Category = Value(core, "category");
                    summary.Company = Value(app, "Company");
                    summary.Manager = Value(app, "Manager");
                }
            }
            catch (InvalidDataException e)
            {
                throw new NotSupportedException("Only Office Open XML documents can be read: " + sfilename, e);
            }
        }

        public void Close(bool SaveBeforeClose)
        {
            summary = null;
        }

        private static XmlDocument Part(ZipArchive zip, string name)
        {
            ZipArchiveEntry entry = zip.GetEntry(name);
            if (entry == null)
                return null;
            XmlDocument doc = new XmlDocument();
            using (Stream s = entry.Open())
                doc.Load(s);
            return doc;
        }

        private static string Value(XmlDocument doc, string localName)
        {
            if (doc == null)
                return "";
            XmlNode node = doc.DocumentElement.SelectSingleNode("*[local-name()='" + localName + "']");
            return node == null ? "" : node.InnerText;
        }
    }
}
