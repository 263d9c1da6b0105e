/*
 * Carries three integer ids for a metadata storage record, read from the METADATA_STORAGE element
 * under ROOT of an XML document. The XmlDocument constructor finds the element by XPath, turns it
 * into an instance through XMLExImp.FromNode and copies the three ids across. When LoadFromXml
 * gives null, all three stay 0. Exists checks for the element without deserializing it.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "METADATA_STORAGE", DataType = "QuariTo.AlbeNix.Archiver.MetaDataStorage", IsNullable = false)]
    public class ArchiverMetadataStorage
    {
        [XmlAttribute(DataType = "int")]
        public int metadataid;
        [XmlAttribute(DataType = "int")]
        public int metadatastorageid;
        [XmlAttribute(DataType = "int")]
        public int metadatasourcelocationid;

        public ArchiverMetadataStorage()
        {
        }
        public ArchiverMetadataStorage(XmlDocument xmldoc)
            : this()
        {
            ArchiverMetadataStorage Source = LoadFromXml(xmldoc);
            this.CopyForm(Source);
        }
        /// <summary>
        /// Copies value fields only, and a null source is ignored so the defaults of 0 remain.
        /// </summary>
        void CopyForm(ArchiverMetadataStorage Source)
        {
            if (Source == null)
                return;
            this.metadataid = Source.metadataid;
            this.metadatastorageid = Source.metadatastorageid;
            this.metadatasourcelocationid = Source.metadatasourcelocationid;
        }
        public static readonly string XPath = "//ROOT/METADATA_STORAGE";

        /// <summary>
        /// Loads from an XmlDocument that was posted from a remote /addcontent
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static ArchiverMetadataStorage LoadFromXml(XmlDocument xmldoc)
        {
            // A null document gives null, which the constructor treats as nothing to copy.
            if (xmldoc == null)
                return null;

            XmlNode tempNode = xmldoc.SelectSingleNode(XPath);

            ArchiverMetadataStorage _returnObject =
                (ArchiverMetadataStorage)XMLExImp.FromNode(typeof(ArchiverMetadataStorage), tempNode);

            return _returnObject;
        }

        public static Boolean Exists(XmlDocument xmldoc)
        {

            if (xmldoc == null)
                return false;

            if (xmldoc.SelectSingleNode(XPath) == null)
                return false;

            return true;
        }
    }
}
