/*
 * Holds the single password attribute of an ARCHIVER_PASSWORD node under ROOT. The XML constructor
 * loads the first matching node and copies the value, leaving it null when nothing is found.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    #region Archiver Definitions

    [System.Xml.Serialization.XmlRootAttribute("ARCHIVER_PASSWORD", Namespace = "", IsNullable = false, DataType = "QuariTo.AlbeNix.Archiver.ArchiverPassword")]
    [Serializable()]public class ArchiverPassword
    {
        public static readonly string XPath = "//ROOT/ARCHIVER_PASSWORD";

        [XmlAttributeAttribute("password", DataType = "string", AttributeName = "password")]
        public string password;

        public ArchiverPassword() { }
        /// <summary>
        /// password stays null when the document is null or lacks the node.
        /// </summary>
        public ArchiverPassword(XmlDocument xmldoc) : this() { ArchiverPassword copy = ArchiverPassword.LoadFromXml(xmldoc); this.CopyForm(copy); }
        private void CopyForm(ArchiverPassword Source)
        {
            if (Source == null) { return; }

            this.password = Source.password;
        }
        /// <summary>
        /// Only the first matching node is deserialized.
        /// </summary>
        public static ArchiverPassword LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return null; }

            XmlNode xmlnode = xmldoc.SelectSingleNode(ArchiverPassword.XPath);

            return (ArchiverPassword)XMLExImp.FromNode(typeof(ArchiverPassword), xmlnode);
        }

        /// <summary>
        /// A null document counts as having no password entry.
        /// </summary>
        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return false; }
            return (xmldoc.SelectSingleNode(ArchiverPassword.XPath) != null);
        }
    }
    #endregion
}
