/*
 * Holds the user and manager GUIDs of an archiver's owner as string attributes read from
 * ARCHIVER_OWNER under ROOT. The XML constructor loads the first matching node and copies both
 * values, leaving them null when nothing is found.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    #region Archiver Definitions
    [System.Xml.Serialization.XmlRootAttribute("ARCHIVER_OWNER", Namespace = "", IsNullable = false, DataType = "QuariTo.AlbeNix.Archiver.ArchiverOwner")]
    [Serializable()]public class ArchiverOwner
    {
        public static readonly string XPath = "//ROOT/ARCHIVER_OWNER";

        [XmlAttributeAttribute("userGuid", DataType = "string", AttributeName = "userGuid")]
        public string userGuid;

        [XmlAttributeAttribute("managerGuid", DataType = "string", AttributeName = "managerGuid")]
        public string managerGuid;

        public ArchiverOwner() { }
        /// <summary>
        /// Both GUIDs stay null when the document is null or has no matching node.
        /// </summary>
        public ArchiverOwner(XmlDocument xmldoc) : this() { ArchiverOwner copy = ArchiverOwner.LoadFromXml(xmldoc); this.CopyForm(copy); }
        private void CopyForm(ArchiverOwner Source)
        {
            if (Source == null) { return; }

            this.managerGuid = Source.managerGuid;
            this.userGuid = Source.userGuid;
        }
        /// <summary>
        /// Returns null for a null document; otherwise deserializes the first matching node.
        /// </summary>
        public static ArchiverOwner LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return null; }

            XmlNode xmlnode = xmldoc.SelectSingleNode(ArchiverOwner.XPath);

            return (ArchiverOwner)XMLExImp.FromNode(typeof(ArchiverOwner), xmlnode);
        }

        /// <summary>
        /// A null document counts as having no owner entry.
        /// </summary>
        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return false; }
            return (xmldoc.SelectSingleNode(ArchiverOwner.XPath) != null);
        }
    }
    #endregion
}
