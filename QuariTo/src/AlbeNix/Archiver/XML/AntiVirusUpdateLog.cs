/*
 * Maps one AVUpdate log entry to and from XML. It records the archiver name, antivirus name, file
 * and byte counts, a timestamp and a result status. Static helpers find the entries under ROOT
 * with a fixed XPath and hand each node to XMLExImp for deserialization.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;
using System.Runtime.InteropServices.ComTypes;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    #region Archiver Definitions

    [System.Xml.Serialization.XmlRootAttribute("AVUpdate", Namespace = "", IsNullable = false, DataType = "QuariTo.AlbeNix.Archiver.Events.AntiVirus")]
    [Serializable()]public class AntiVirusUpdateLog
    {
        /// <summary>
        /// The leading // lets the path match a ROOT element at any depth, not just the document
        /// element.
        /// </summary>
        public static readonly string XPath = "//ROOT/AVUpdate";

        [XmlElementAttribute("ArchiverName", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ArchiverName;

        [XmlElementAttribute("AntiVirus", DataType = "string", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string AntiVirus;

        /// <summary>
        /// Plain int elements, so counts above Int32.MaxValue cannot be represented.
        /// </summary>
        [XmlElementAttribute("noOfFilesUpdated", DataType = "int", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int noOfFilesUpdated;

        [XmlElementAttribute("bytesDownloaded", DataType = "int", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int bytesDownloaded;

        [XmlElementAttribute("date", DataType = "dateTime", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public DateTime date;

        [XmlElementAttribute("result", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Enums.ThreadStatusOperation result;

        /// <summary>
        /// Returns null for a null document. Otherwise it deserializes only the first matching
        /// node, even when several exist.
        /// </summary>
        public static AntiVirusUpdateLog LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return null; }

            XmlNode xmlnode = xmldoc.SelectSingleNode(AntiVirusUpdateLog.XPath);

            return (AntiVirusUpdateLog)XMLExImp.FromNode(typeof(AntiVirusUpdateLog), xmlnode);
        }
        /// <summary>
        /// Produces one object per matching node in document order, and an empty list when none
        /// match.
        /// </summary>
        public static List<AntiVirusUpdateLog> LoadAllFromXml(XmlDocument xmldoc)
        {
            List<AntiVirusUpdateLog> logs =  new List<AntiVirusUpdateLog>();

            foreach (XmlNode node in xmldoc.SelectNodes(AntiVirusUpdateLog.XPath))
            {
                logs.Add((AntiVirusUpdateLog) XMLExImp.FromNode(typeof(AntiVirusUpdateLog), node));
            }

            return logs;
        }
        /// <summary>
        /// True as soon as at least one AVUpdate node exists under a ROOT element.
        /// </summary>
        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return false; }
            return (xmldoc.SelectSingleNode(AntiVirusUpdateLog.XPath) != null);
        }
    }
    #endregion
}
