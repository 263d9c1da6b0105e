/*
 * Describes how archived data is stored: the compression and encryption methods and a numeric data
 * id, read from XML attributes. It also derives an identifier from the two method names. The XML
 * constructor loads the first matching node and copies its fields into the new instance, leaving
 * defaults when nothing is found.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    #region Archiver Definitions
    [System.Xml.Serialization.XmlRootAttribute("ARCHIVER_DATA_STORAGE", Namespace = "", IsNullable = false, DataType = "QuariTo.AlbeNix.Archiver.ArchiverDataStorage")]
    [Serializable()]public class ArchiverDataStorage
    {
        public static readonly string XPath = "//ROOT/ARCHIVER_DATA_STORAGE";

        [XmlAttributeAttribute(AttributeName = "compressionMethod")]
        public Enums.CompressionMethod compressionMethod;

        [XmlAttributeAttribute(AttributeName = "encryptionMethod")]
        public Enums.EncryptionMethod encryptionMethod;

        [XmlAttributeAttribute(AttributeName = "dataId")]
        public Int64 dataId;

        /// <summary>
        /// Concatenates the two declared names, compression first, and passes the result to
        /// MD5.hash. For example, a compression name A and an encryption name B hash the string
        /// "AB", so swapping the two methods changes the result.
        /// </summary>
        public string encryptionid
        {
            get { return QuariTo.Utils.MD5.hash(DeclaredName(compressionMethod) + DeclaredName(encryptionMethod)); }
        }

        /// <summary>
        /// The first declared name of the value ("NONE", "GZIP"): the methods also carry the other
        /// parts' names as aliases, which ToString may return instead.
        /// </summary>
        public static string DeclaredName(Enum value)
        {
            // Walks the enum's public static fields, which are its named values. Each field's
            // boxed value is compared with Equals, which matches only the same enum type and the
            // same numeric value.
            foreach (System.Reflection.FieldInfo f in value.GetType().GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static))
            {
                if (f.GetValue(null).Equals(value))
                    return f.Name;
            }
            // Reached when no named field holds the value, such as an undefined number, and then
            // falls back to the default string form.
            return value.ToString();
        }

        public ArchiverDataStorage() { }
        /// <summary>
        /// If the document is null or LoadFromXml yields null, CopyForm returns early and all
        /// fields keep their default values.
        /// </summary>
        public ArchiverDataStorage(XmlDocument xmldoc) : this() { ArchiverDataStorage copy = ArchiverDataStorage.LoadFromXml(xmldoc);  this.CopyForm(copy); }
        private void CopyForm(ArchiverDataStorage Source)
        {
            if (Source == null) { return;  }

            this.compressionMethod = Source.compressionMethod;
            this.encryptionMethod = Source.encryptionMethod;
            this.dataId = Source.dataId;
        }
        /// <summary>
        /// Returns null for a null document and otherwise deserializes the first
        /// ARCHIVER_DATA_STORAGE node found under a ROOT element.
        /// </summary>
        public static ArchiverDataStorage LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return null; }

            XmlNode xmlnode = xmldoc.SelectSingleNode(ArchiverDataStorage.XPath);

            return (ArchiverDataStorage)XMLExImp.FromNode(typeof(ArchiverDataStorage), xmlnode);
        }

        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null) { return false; }
            return (xmldoc.SelectSingleNode(ArchiverDataStorage.XPath) != null);
        }
    }
    #endregion
}
