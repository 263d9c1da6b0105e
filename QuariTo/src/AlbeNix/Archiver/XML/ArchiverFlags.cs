/*
 * Holds a list of storage flags, each an id with a creation time, read from the
 * METADATA_STORAGE_FLAGS element under ROOT. The XmlDocument constructor deserializes that element
 * through XMLExImp.FromNode and rebuilds each flag as a new ArchiverFlag, copying only flagid and
 * datecreated. FlagExists then answers whether a given id is present.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Logger;
using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "METADATA_STORAGE_FLAGS", DataType = "QuariTo.AlbeNix.Archiver.ArchiverFlags", IsNullable = false)]
    public class ArchiverFlags
    {
        [XmlElement]
        public ArchiverFlag[] FLAGS;

        public ArchiverFlags()
        {
        }
        public ArchiverFlags(XmlDocument xmldoc)
            : this()
        {
            ArchiverFlags Source = LoadFromXml(xmldoc);
            this.CopyForm(Source);
        }
        void CopyForm(ArchiverFlags Source)
        {
            if (Source == null)
                return;
            if (Source.FLAGS != null)
            {
                // New ArchiverFlag objects are built rather than the array being reused, so this
                // instance shares no flag objects with the deserialized one. A null FLAGS in the
                // source leaves FLAGS null here.
                FLAGS = new ArchiverFlag[Source.FLAGS.Length];
                for (int i = 0; i < Source.FLAGS.Length; i++)
                {
                    FLAGS[i] = new ArchiverFlag();
                    FLAGS[i].flagid = Source.FLAGS[i].flagid;
                    FLAGS[i].datecreated = Source.FLAGS[i].datecreated;
                }
            }
        }

        /// <summary>
        /// A linear scan with string.Equals, which is ordinal and case-sensitive, so "A" does not
        /// match "a". It returns false when FLAGS is null or empty.
        /// </summary>
        public bool FlagExists(string flagId)
        {
            if (FLAGS != null)
            {
                foreach (ArchiverFlag flag in FLAGS)
                {
                    if (flag.flagid.Equals(flagId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public static readonly string XPath = "//ROOT/METADATA_STORAGE_FLAGS";

        /// <summary>
        /// Loads from an XmlDocument that was posted from a remote /addcontent
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static ArchiverFlags LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                return null;

            XmlNode tempNode = xmldoc.SelectSingleNode(XPath);

            ArchiverFlags _returnObject =
                (ArchiverFlags)XMLExImp.FromNode(typeof(ArchiverFlags), tempNode);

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

        [XmlRoot(ElementName = "FLAG", IsNullable = false)]
        public class ArchiverFlag
        {
            [XmlAttribute(DataType = "string")]
            public string flagid;
            /// <summary>
            /// Set to DateTime.Now, in local time, each time an ArchiverFlag is created; the
            /// two-argument constructor overwrites it.
            /// </summary>
            [XmlAttribute(DataType = "dateTime")]
            public DateTime datecreated = DateTime.Now;

            public ArchiverFlag()
            {
            }
            public ArchiverFlag(string flagid, DateTime datecreated)
                : this()
            {
                this.flagid = flagid;
                this.datecreated = datecreated;
            }
        }
    }
}
