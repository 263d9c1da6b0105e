using System;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Utils;
using QuariTo.Logger;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [Serializable]
    [XmlRoot(ElementName = "AUDIT_DETAILS", DataType = "QuariTo.AlbeNix.Archiver.AuditDetails", IsNullable = false) ]
    public class AuditDetails
    {
        [XmlAttribute(DataType = "string")]
        public string Application;
        [XmlAttribute(DataType = "string")]
        public string Host;
        [XmlAttribute(DataType = "dateTime")]
        public DateTime Date;
        [XmlAttribute(DataType = "string")]
        public string UserName;
        [XmlAttribute(DataType = "string")]
        public string UserGuid;
        [XmlAttribute(DataType = "int")]
        public int UserType;

        [XmlIgnore]
        public string HostDisplayName
        {
            get
            {
                // Upper-cases the host and cuts it at the first dot, so "ab.cd.ef" gives "AB". A
                // host with no dot is returned whole in upper case.
                string hostDisplayName = Host.ToUpper();
                if (hostDisplayName.Contains("."))
                {
                    hostDisplayName = hostDisplayName.Substring(0, hostDisplayName.IndexOf("."));
                }
                return hostDisplayName;
            }
        }

        [XmlIgnore]
        public string UserDisplayName
        {
            get
            {
                string userDisplayName = UserName;
                // Only a name containing a backslash is resolved: ADAccess gives its GUID, then
                // the name for that GUID. Any other name is returned as stored.
                if (userDisplayName.Contains("\\"))
                {
                    userDisplayName = ADAccess.GetUserName(ADAccess.GetUserGUID(userDisplayName));
                }
                return userDisplayName;
            }
        }

        #region constructors
        public AuditDetails()
        {
        }

        public AuditDetails(string xmlData)
            : this()
        {
            XmlDocument xml = new XmlDocument();
            // With no XmlResolver, LoadXml does not fetch external resources such as DTDs or
            // entities referenced by the string.
            xml.XmlResolver = null;
            xml.LoadXml(xmlData);
            // The string must have the AUDIT_DETAILS element under a ROOT element, because
            // LoadFromXml searches by that XPath.
            AuditDetails Source = LoadFromXml(xml);
            this.CopyForm(Source);
        }

        public AuditDetails(XmlDocument xmldoc)
            : this()
        {
            AuditDetails Source = LoadFromXml(xmldoc);
            this.CopyForm(Source);
        }

        /// <summary>
        /// New instance of the class
        /// </summary>
        /// <param name="application">application which generated the message</param>
        /// <param name="host">host where application is running</param>
        /// <param name="username">name of the user who generated the message</param>
        /// <param name="userGuid">user guid of the user who generated the message</param>
        /// <param name="userType">type of the user who generated the message</param>
        /// <param name="date">date of message generation</param>
        public AuditDetails(string application,
            string host,
            string username,
            Guid userGuid,
            UserTypeEnum userType,
            DateTime date)
            : this()
        {
            this.Application = application;
            this.Host = host;
            this.Date = date;
            this.UserName = username;
            // Stored as text in Guid's default format of 32 hex digits with hyphens, and the user
            // type is stored as the enum's integer value.
            this.UserGuid = userGuid.ToString();
            this.UserType = (int)userType;
        }

        /// <summary>
        /// Returns the auditdetails converted into XML representation as a string
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns the serialized XML text rather than a readable summary, so logging an
            // instance writes its full XML.
            XmlDocument xmldoc = XMLExImp.ToDocument(typeof(AuditDetails), this);
            return xmldoc.OuterXml;
        }
        #endregion constructors
        void CopyForm(AuditDetails Source)
        {
            if (Source == null)
                return;
            this.Application = Source.Application;
            this.Date = Source.Date;
            this.Host = Source.Host;
            this.UserGuid = Source.UserGuid;
            this.UserName = Source.UserName;
            this.UserType = Source.UserType;
        }
        public static readonly string XPath = "//ROOT/AUDIT_DETAILS";

        /// <summary>
        /// Loads from an XmlDocument that was posted from a remote /addcontent
        /// </summary>
        /// <param name="xmldoc"></param>
        /// <returns></returns>
        public static AuditDetails LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null)
                return null;

            XmlNode tempNode = xmldoc.SelectSingleNode(XPath);

            AuditDetails _returnObject =
                (AuditDetails)XMLExImp.FromNode(typeof(AuditDetails), tempNode);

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
