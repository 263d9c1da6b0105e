/*
 * Holds email notification settings in a form that XmlSerializer writes as a NOTIFICATION_EMAIL
 * element. Each text value is kept as UTF-8 bytes in a base64Binary field, and string properties
 * marked XmlIgnore convert to and from those bytes. An instance is read back from a document by
 * locating the element under ROOT, deserializing it through XMLExImp.FromNode, and copying the
 * values across property by property.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Xml;

namespace QuariTo.AlbeNix.Archiver.XML
{
    [System.Xml.Serialization.XmlRootAttribute(ElementName="NOTIFICATION_EMAIL", DataType = "QuariTo.AlbeNix.Archiver.NotificationEmail", IsNullable = false)]
    [Serializable]
    public class NotificationEmail: INotification
    {
        /// <summary>
        /// Only these byte fields and BODYTYPE are serialized. The base64Binary type writes each
        /// value as base64 text, so values with markup or line breaks keep their exact bytes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType = "base64Binary")]
        public byte[] _SMTPSERVERNAME;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _SMTPSERVERPORT;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _FROM;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _TO;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _CC;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _BCC;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _SUBJECT;
        [XmlElement(DataType = "base64Binary")]
        public byte[] _BODY;
        /// <summary>
        /// Serialized as an ordinary element holding the enum value as text.
        /// </summary>
        [XmlElement()]
        public NotificationEmailBodyTypeEnum BODYTYPE;

        /// <summary>
        /// Every string property follows the same pattern. A null field reads as an empty string,
        /// and setting null stores an empty array, so null and empty read back the same.
        /// </summary>
        [XmlIgnore]
        public string SMTPSERVERNAME
        {
            get
            {
                if (this._SMTPSERVERNAME == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._SMTPSERVERNAME);
            }
            set
            {
                this._SMTPSERVERNAME = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        /// <summary>
        /// The port is stored and returned as text, not as a number.
        /// </summary>
        [XmlIgnore]
        public string SMTPSERVERPORT
        {
            get
            {
                if (this._SMTPSERVERPORT == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._SMTPSERVERPORT);
            }
            set
            {
                this._SMTPSERVERPORT = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string FROM
        {
            get
            {
                if (this._FROM == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._FROM);
            }
            set
            {
                this._FROM = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string TO
        {
            get
            {
                if (this._TO == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._TO);
            }
            set
            {
                this._TO = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string CC
        {
            get
            {
                if (this._CC == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._CC);
            }
            set
            {
                this._CC = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string BCC
        {
            get
            {
                if (this._BCC == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._BCC);
            }
            set
            {
                this._BCC = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string SUBJECT
        {
            get
            {
                if (this._SUBJECT == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._SUBJECT);
            }
            set
            {
                this._SUBJECT = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string BODY
        {
            get
            {
                if (this._BODY == null)
                {
                    return "";
                }
                return System.Text.Encoding.UTF8.GetString(this._BODY);
            }
            set
            {
                this._BODY = (value != null) ? System.Text.Encoding.UTF8.GetBytes(value) : new byte[0];
            }
        }

        public NotificationEmail()
        {
        }

        /// <summary>
        /// Looks up the element with LoadFromXml and copies it into this instance. If the document
        /// is null, lacks the element, or fails to deserialize, the fields stay null and every
        /// string property reads as empty.
        /// </summary>
        public NotificationEmail(XmlDocument xmldoc)
            : this()
        {
            NotificationEmail n = NotificationEmail.LoadFromXml(xmldoc);
            CopyForm(n);
        }

        /// <summary>
        /// Copies through the properties, so each value is decoded and re-encoded into new byte
        /// arrays instead of sharing the source's arrays.
        /// </summary>
        private void CopyForm(NotificationEmail Source)
        {
            if (Source == null)
            {
                return;
            }
            this.BCC = Source.BCC;
            this.BODY = Source.BODY;
            this.BODYTYPE = Source.BODYTYPE;
            this.CC = Source.CC;
            this.FROM = Source.FROM;
            this.SUBJECT = Source.SUBJECT;
            this.TO = Source.TO;
            this.SMTPSERVERNAME = Source.SMTPSERVERNAME;
            this.SMTPSERVERPORT = Source.SMTPSERVERPORT;
        }

        public static readonly string XPath = @"//ROOT/NOTIFICATION_EMAIL";

        /// <summary>
        /// Deserializes the first match. It returns null when the document is null, nothing
        /// matches, or FromNode reports a failure.
        /// </summary>
        public static NotificationEmail LoadFromXml(XmlDocument xmldoc)
        {
            if (xmldoc == null)
            {
                return null;
            }
            XmlNode xn = xmldoc.SelectSingleNode(XPath);
            return (NotificationEmail)QuariTo.Utils.XMLExImp.FromNode(typeof(NotificationEmail), xn);
        }

        /// <summary>
        /// True when at least one matching element is present; the element is not deserialized.
        /// </summary>
        public static bool Exists(XmlDocument xmldoc)
        {
            if (xmldoc == null)
            {
                return false;
            }
            return (xmldoc.SelectSingleNode(XPath) != null);
        }

        #region INotification Members

        public string NotificationCode
        {
            get { return "NotificationEmail"; }
        }

        #endregion
    }
}
