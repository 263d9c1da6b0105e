/*
 * Holds one boolean setting and round-trips it through XML. WriteXml writes it as a single
 * NoDSNToNonWhitelisted element, and ReadXml hands the reader to
 * XmlSerializationUtils.PopulateObject to fill this instance back in.
 */
using QuariTo.Common;
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    [Serializable]
    public class DSN : IDSN
    {
        #region private member variables

        private bool _noDSNToNonWhitelisted;

        #endregion

        #region constructor

        /// <summary>
        /// The parameterless constructor starts with the flag false, so an instance can be created
        /// first and then filled by ReadXml.
        /// </summary>
        public DSN() : this(false) { }
        public DSN(bool noDSNToNonWhitelisted)
        {
            _noDSNToNonWhitelisted = noDSNToNonWhitelisted;
        }
        #endregion

        #region accessors


        public bool NoDSNToNonWhitelisted
        {
            get
            {
                return _noDSNToNonWhitelisted;
            }
            set
            {
                _noDSNToNonWhitelisted = value;
            }
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            XmlSerializationUtils.PopulateObject(reader, this);
        }

        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                // XmlConvert.ToString writes the XML Schema boolean form "true" or "false",
                // whatever the current culture.
                cw.WriteElementString("NoDSNToNonWhitelisted", XmlConvert.ToString(NoDSNToNonWhitelisted));
            }

        }
        #endregion


    }
}
