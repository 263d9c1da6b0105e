using System;
using System.Xml.Serialization;

namespace QuariTo.Common
{
    /// <summary>
    /// Delivery status notifications a recipient asked for (RFC 3461 NOTIFY).
    /// </summary>
    [Flags]
    public enum RecipientDsnRequestedEnum
    {
        None = 0,
        [XmlIgnore] DEFAULT = None,
        SUCCESS = 1,
        FAILURE = 2,
        DELAY = 4,
        NEVER = 8,
        [XmlIgnore] Never = NEVER
    }

    public interface IEmailAddress
    {
        string Address { get; }
        int AddressHash { get; }
        string DisplayName { get; }
        int DomainHash { get; }
        string EmailDomain { get; }
        string EmailLocalPart { get; }
        bool IsPostmaster { get; }
        RecipientDsnRequestedEnum Reports { get; set; }
        System.Net.Mail.MailAddress ToMailAddress();
    }
}
