/*
 * Holds a data vault's name, its id and its location id, all read from XML attributes. The XML
 * constructor loads the first DATA_VAULT node under ROOT and copies its three fields into the new
 * instance. Exists lets callers check for the node before loading.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    #region Archiver Definitions

    [System.Xml.Serialization.XmlRootAttribute("DATA_VAULT", Namespace = "", IsNullable = false, DataType = "QuariTo.AlbeNix.Archiver.DataVault")]
    [Serializable()]public class ArchiverDataVault
    {
        public static readonly string XPath = "//ROOT/DATA_VAULT";

        [XmlAttributeAttribute("name", DataType = "string", AttributeName = "name")]
        public string name;

        [XmlAttributeAttribute("datavaultid", DataType = "int", AttributeName = "datavaultid")]
        public int datavaultid;

        [XmlAttributeAttribute("datavaultlocationid", DataType = "int", AttributeName = "datavaultlocationid")]
        public int datavaultlocationid;

        public ArchiverDataVault() { }
        /// <summary>
        /// A null document or a null result from LoadFromXml leaves name null and both ids at zero.
        /// </summary>
        public ArchiverDataVault(XmlDocument xmldoc)  : this() { ArchiverDataVault copy = ArchiverDataVault.LoadFromXml(xmldoc); this.CopyForm(copy); }
        private void CopyForm(ArchiverDataVault Source)
        {
            if (Source == null) { return;  }

            this.name = Source.name;
            this.datavaultid = Source.datavaultid;
            this.datavaultlocationid = Source.datavaultlocationid;
        }
        /// <summary>
        /// Only the first DATA_VAULT node is used, even when the document contains several.
        /// </summary>
        public static ArchiverDataVault LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return null; }

            XmlNode xmlnode = xmldoc.SelectSingleNode(ArchiverDataVault.XPath);

            return (ArchiverDataVault)XMLExImp.FromNode(typeof(ArchiverDataVault), xmlnode);
        }

        /// <summary>
        /// A null document counts as having no vault entry.
        /// </summary>
        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return false; }
            return (xmldoc.SelectSingleNode(ArchiverDataVault.XPath) != null);
        }
    }
    #endregion
}
