/*
 * Holds license details: agent type, an id, a list of serials, an installation date and a user
 * count, read from the LICENSE_INFORMATION element under ROOT. The XmlDocument constructor
 * deserializes that element through XMLExImp.FromNode and copies each field over, giving SERIAL
 * its own array. When LoadFromXml returns null, every field keeps its default.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "LICENSE_INFORMATION", DataType = "QuariTo.AlbeNix.Archiver.LicenseInformation", IsNullable = false)]
    public class LicenseInformation
    {
        [XmlElement]
        public AgentTypeEnum AgentType;
        [XmlElement]
        public string ID;
        [XmlElement]
        public string[] SERIAL;
        [XmlElement]
        public DateTime INSTALLATION_DATE;
        [XmlElement]
        public int UserCount;

        public LicenseInformation()
        {
        }
        public LicenseInformation(XmlDocument xmldoc)
            : this()
        {
            LicenseInformation Source = LoadFromXml(xmldoc);
            this.CopyFrom(Source);
        }
        void CopyFrom(LicenseInformation Source)
        {
            if (Source == null)
                return;
            this.AgentType = Source.AgentType;
            this.ID = Source.ID;
            this.UserCount = Source.UserCount;
            // SERIAL is copied element by element into a new array, so later changes to the
            // deserialized array do not reach this one. A null source array leaves SERIAL null.
            if (Source.SERIAL != null)
            {
                this.SERIAL = new string[Source.SERIAL.Length];
                for (int i = 0; i < Source.SERIAL.Length; i++)
                {
                    SERIAL[i] = Source.SERIAL[i];
                }
            }
            this.INSTALLATION_DATE = Source.INSTALLATION_DATE;
        }
        public static readonly string XPath = "//ROOT/LICENSE_INFORMATION";

        /// <summary>
        /// Loads from an XmlDocument that was posted from a remote /addcontent
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static LicenseInformation LoadFromXml(XmlDocument xmldoc)
        {
            // A null document gives null, which CopyFrom ignores, leaving all fields at their
            // defaults.
            if (xmldoc == null)
                return null;

            XmlNode tempNode = xmldoc.SelectSingleNode(XPath);

            LicenseInformation _returnObject =
                (LicenseInformation)XMLExImp.FromNode(typeof(LicenseInformation), tempNode);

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
