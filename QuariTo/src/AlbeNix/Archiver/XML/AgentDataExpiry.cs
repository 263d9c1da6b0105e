/*
 * Holds two agent expiry timestamps taken from the AGENT_DATA_EXPIRY element under ROOT in an XML
 * document. The XmlDocument constructor first sets both to DateTime.MaxValue. It then finds the
 * element by XPath, turns it into an instance through XMLExImp.FromNode and copies both values
 * across; a null result leaves the defaults. Exists lets a caller test for the element before
 * loading.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using QuariTo.Utils;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "AGENT_DATA_EXPIRY", DataType = "QuariTo.AlbeNix.Archiver.AgentDataExpiry", IsNullable = false)]
    public class AgentDataExpiry
    {
        [XmlElement]
        public DateTime AgentExpiry1;
        [XmlElement]
        public DateTime AgentExpiry2;

        public AgentDataExpiry()
        {
            // DateTime.MaxValue stays in place whenever the document gives no source object,
            // because CopyForm returns early on null.
            this.AgentExpiry1 = DateTime.MaxValue;
            this.AgentExpiry2 = DateTime.MaxValue;
        }
        public AgentDataExpiry(XmlDocument xmldoc)
            : this()
        {
            AgentDataExpiry Source = LoadFromXml(xmldoc);
            this.CopyForm(Source);
        }
        void CopyForm(AgentDataExpiry Source)
        {
            if (Source == null)
                return;
            this.AgentExpiry1 = Source.AgentExpiry1;
            this.AgentExpiry2 = Source.AgentExpiry2;
        }
        /// <summary>
        /// The leading // matches a ROOT element at any depth, and SelectSingleNode takes only the
        /// first match.
        /// </summary>
        public static readonly string XPath = "//ROOT/AGENT_DATA_EXPIRY";

        /// <summary>
        /// Loads from an XmlDocument that was posted from a remote /addcontent
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static AgentDataExpiry LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                return null;

            XmlNode tempNode = xmldoc.SelectSingleNode(XPath);

            AgentDataExpiry _returnObject =
                (AgentDataExpiry)XMLExImp.FromNode(typeof(AgentDataExpiry), tempNode);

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
