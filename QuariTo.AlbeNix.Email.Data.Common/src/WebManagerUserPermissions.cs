using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// Web manager user permissions information
    /// </summary>
    [Serializable]
    public class WebManagerUserPermissions : IWebManagerUserPermissions, IXmlSerializable
    {
        private AdminUserPermissionsTypeEnum _type;
        private IDomainUser _user;
        private int? _adminUserId;
        private IEmailAddress _primaryEmailAddress;
        private IRecipientList _emailAddresses;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebManagerUserPermissions"/> class.
        /// </summary>
        public WebManagerUserPermissions()
            : this(AdminUserPermissionsTypeEnum.None, null, null, null, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="WebManagerUserPermissions"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="user">The user.</param>
        /// <param name="adminUserId">The admin user id.</param>
        /// <param name="primaryEmailAddress">The primary email address.</param>
        /// <param name="emailAddresses">The email addresses.</param>
        public WebManagerUserPermissions(
            AdminUserPermissionsTypeEnum type, IDomainUser user, int? adminUserId,
            IEmailAddress primaryEmailAddress, IRecipientList emailAddresses
        )
        {
            _type = type;
            _user = user;
            _adminUserId = adminUserId;
            _primaryEmailAddress = primaryEmailAddress;
            _emailAddresses = emailAddresses;
        }

        #endregion

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public AdminUserPermissionsTypeEnum Type
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// Gets the admin user id.
        /// </summary>
        /// <value>The admin user id.</value>
        public int? AdminUserId
        {
            get
            {
                return _adminUserId;
            }
        }

        /// <summary>
        /// Gets the user.
        /// </summary>
        /// <value>The user.</value>
        public IDomainUser User
        {
            get
            {
                return _user;
            }
        }

        /// <summary>
        /// Gets the primary email address.
        /// </summary>
        /// <value>The primary email address.</value>
        public IEmailAddress PrimaryEmailAddress
        {
            get
            {
                return _primaryEmailAddress;
            }
        }

        /// <summary>
        /// Gets the email addresses.
        /// </summary>
        /// <value>The email addresses.</value>
        public IRecipientList EmailAddresses
        {
            get
            {
                return _emailAddresses;
            }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface,
        /// you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom
        /// schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute"/>
        /// to the class.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Xml.Schema.XmlSchema"/> that describes the XML representation
        /// of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"/>
        /// method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"/> method.
        /// </returns>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Reading happens only when the reader sits on an element; otherwise every field keeps
            // its current value.
            if (reader.MoveToContent() == XmlNodeType.Element)
                using (XmlChunkReader deserializationReader = new XmlChunkReader(reader))
                {
                    // Child elements may come in any order. Unknown names are stepped over one
                    // node at a time, so unexpected content does not stop the loop.
                    while (deserializationReader.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (deserializationReader.Name)
                        {
                            case "Type":
                                // Enum.Parse throws on a name the enum does not define, so a bad
                                // "Type" value aborts the whole read.
                                _type = (AdminUserPermissionsTypeEnum)Enum.Parse(typeof(AdminUserPermissionsTypeEnum),deserializationReader.ReadElementContentAsString());
                                break;
                            case "User":
                                _user = new DomainUser(deserializationReader.ReadElementContentAsString());
                                break;
                            case "AdminUserId":
                                // An element that is absent leaves AdminUserId null, which matches
                                // WriteXml leaving it out when null.
                                _adminUserId = int.Parse(deserializationReader.ReadElementContentAsString());
                                break;
                            case "PrimaryEmailAddress":
                                _primaryEmailAddress = new EmailAddress(deserializationReader.ReadElementContentAsString());
                                break;
                            case "EmailAddresses":
                                _emailAddresses = new RecipientList(deserializationReader.ReadElementContentAsString());
                                break;
                            default:
                                deserializationReader.Skip();
                                break;
                        }
                    }
                    // This consumes the wrapper element's end tag, leaving the reader just past
                    // this object.
                    deserializationReader.ReadEndElement();
                }
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter serializationWriter = new XmlChunkWriter(writer))
            {
                serializationWriter.WriteElementString("Type", this.Type.ToString());
                // User is written unconditionally, unlike the optional fields below, so User must
                // be set before writing; the default constructor leaves it null.
                serializationWriter.WriteElementString("User", this.User.ToString());
                // Null optional values are left out entirely instead of being written as empty
                // elements, and ReadXml then leaves them null.
                if (this.AdminUserId != null) serializationWriter.WriteElementString("AdminUserId", this.AdminUserId.ToString());
                if (this.PrimaryEmailAddress != null) serializationWriter.WriteElementString("PrimaryEmailAddress", this.PrimaryEmailAddress.ToString());
                if (this.EmailAddresses != null) serializationWriter.WriteElementString("EmailAddresses", this.EmailAddresses.ToString());
            }
        }

        #endregion
    }
}
