/*
 * Keeps a file-backed list of XML documents waiting for deletion, stored as
 * PendingItems/PendingItem/XmlDoc elements in the file named by Filepath and Filename.
 * AddPendingItem appends a document's root element to that file, creating the file with a
 * declaration and root when it is absent. GetAllPendingItems reads every entry back as a separate
 * XmlDocument in file order, and DeletePendingItem removes one entry by its 1-based position. Each
 * call loads and saves the whole file, and nothing is kept in memory between calls apart from the
 * two path settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Xml;

using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    public static class PendingDeletionQueue
    {
        private static string _xmlDeclaration;
        private static string _Filename;
        private static string _Filepath;

        public static string XmlDeclaration
        {
            get
            {
                _xmlDeclaration = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";
                return _xmlDeclaration;
            }
        }

        public static string Filename
        {
            get
            {
                // Falls back to a fixed file name on first read and keeps it until a setter call
                // replaces it.
                _Filename = _Filename ?? "PPAPendingDeletion.log";
                return _Filename;
            }
            set
            {
                _Filename = value;
            }
        }

        public static string Filepath
        {
            get
            {
                // Unlike Filename, the registry fallback is not stored, so the LogPath value is
                // read again on every access until a path is set.
                return _Filepath ?? RegistryAccess.GetPPAString("LogPath");
            }
            set
            {
                _Filepath = value;
            }
        }

        public static List<XmlDocument> GetAllPendingItems()
        {
            string logFile = Path.Combine(Filepath, Filename);
            List<XmlDocument> xmldocs = new List<XmlDocument>();

            if (File.Exists(logFile))
            {
                XmlDocument xmlDoc = new XmlDocument();
                // Load the XML document
                xmlDoc.Load(logFile);


                // Select a subset of nodes from the document.
                XmlNodeList nodes = xmlDoc.SelectNodes("/PendingItems/PendingItem");


                foreach (XmlNode node in nodes)
                {
                    // Each item's inner XML gets the declaration prefixed and is parsed as its own
                    // document. An item without an XmlDoc child makes node["XmlDoc"] null, and the
                    // call throws.
                    string xmlString = XmlDeclaration + node["XmlDoc"].InnerXml;
                    // create new xmldoc with xmlDeclaration
                    XmlDocument x = new XmlDocument();
                    x.LoadXml(xmlString);
                    xmldocs.Add(x);
                }
            }
            return xmldocs;
        }

        public static void AddPendingItem(XmlDocument newPendingItem)
        {
            string logFile = Path.Combine(Filepath, Filename);
            XmlDocument xmlDoc = new XmlDocument();

            try
            {
                XmlNode parentNode;

                if (File.Exists(logFile))
                {
                    // Load the XML document
                    xmlDoc.Load(logFile);
                    // An existing file must have PendingItems as its root element, since new
                    // entries are appended under it.
                    parentNode = xmlDoc.SelectSingleNode("PendingItems");

                }
                else
                {
                    xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", System.Text.Encoding.UTF8.WebName, string.Empty));
                    parentNode = xmlDoc.AppendChild(xmlDoc.CreateElement("PendingItems"));
                }
                // Create a new PendingItem node and add it 
                XmlNode rootNode = xmlDoc.CreateNode(XmlNodeType.Element, "PendingItem", null);
                XmlNode messageNode = xmlDoc.CreateElement("XmlDoc");

                // ChildNodes[1] is the document's second child, which is the root element when the
                // document begins with an XML declaration; only that node's markup is stored.
                string s = newPendingItem.ChildNodes[1].OuterXml;
                messageNode.InnerXml = s;
                rootNode.AppendChild(messageNode);

                parentNode.AppendChild(rootNode);

                // Save the document to a file and auto-indent the output.
                xmlDoc.Save(logFile);
            }
            catch (Exception e)
            {
                Log.Write("Adding new item to pending deletion list failed", e.Message, e.StackTrace);
                // Failures are logged and rethrown wrapped, so callers find the original exception
                // as InnerException.
                throw new Exception("Adding new item to pending deletion list failed", e);
            }
        }


        public static void DeletePendingItem(int position)
        {
            string logFile = Path.Combine(Filepath, Filename);
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                if (File.Exists(logFile))
                {
                    // Load the XML document
                    xmlDoc.Load(logFile);

                    // delete child with position
                    string searchText = "/PendingItems/PendingItem[position() = " + position + "]";
                    // XPath position() starts at 1, so position 1 removes the first entry, which
                    // is index 0 in the list GetAllPendingItems returns. When the file does not
                    // exist, the call does nothing.
                    xmlDoc.DocumentElement.RemoveChild(xmlDoc.SelectSingleNode(searchText));
                    // Save the modified document to a file and auto-indent the output.                   
                    xmlDoc.Save(logFile);
                }
            }
            catch (Exception e)
            {
                Log.Write("Deleting item from pending deletion list failed", e.Message, e.StackTrace);
                throw new Exception("Deleting item from pending deletion list failed", e);
            }
        }
    }
}
