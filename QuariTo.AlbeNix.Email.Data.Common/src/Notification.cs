/*
 * Holds the settings for one notification email: a from address, a reply-to address, and a send
 * flag plus template for each of six audiences, with a separate recipient list for the "other"
 * audience. Instances are built either empty or fully through the constructor, and From is the
 * only value that can change afterwards outside ReadXml. ReadXml fills the fields from child
 * elements and resolves template ids through a TableTemplate opened on the passed table. WriteXml
 * emits each flag always and its template id only when the flag is true, so ReadXml and WriteXml
 * must agree on the element names.
 */
using System.DirectoryServices;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Data;
using QuariTo.AlbeNix.Email.Data.Common;
using System.Xml;
using System.Xml.Serialization;
using QuariTo.Data;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public class Notification : INotification, IXmlSerializable, IXmlDataRecordSerializable
    {
        private IEmailAddress _from;
        private IEmailAddress _replyTo;
        /// <summary>
        /// The flag is paired with the template below it, and every other flag/template pair
        /// follows the same rule. WriteXml reads SenderTemplate.Id whenever the flag is true, so a
        /// true flag needs a non-null template before writing.
        /// </summary>
        private bool _toSender;
        private ITemplate _senderTemplate;
        private bool _toSenderManager;
        private ITemplate _senderManagerTemplate;
        private bool _toRecipient;
        private ITemplate _recipientTemplate;
        private bool _toRecipientManager;
        private ITemplate _recipientManagerTemplate;
        private bool _toAdministrator;
        private ITemplate _administratorTemplate;
        private bool _toOther;
        private ITemplate _otherTemplate;
        /// <summary>
        /// Used only together with _toOther. It is written as "OtherRecipients" only when that flag
        /// is true, and it is rebuilt on read from the element's string content.
        /// </summary>
        private IRecipientList _otherEmail;

        /// <summary>
        /// Starts with null addresses, templates and recipient list and every flag false. This is
        /// the state ReadXml begins from, so any element missing from the input leaves its field at
        /// that default.
        /// </summary>
        public Notification() : this(null, null, false, null, false, null, false, null, false, null, false, null, false, null, null) { }
        public Notification(IEmailAddress from, IEmailAddress replyTo, bool toSender, ITemplate senderTemplate, bool toSenderManager, ITemplate senderManagerTemplate, bool toRecipient, ITemplate recipientTemplate, bool toRecipientManager, ITemplate recipientManagerTemplate, bool toAdministrator, ITemplate administratorTemplate, bool toOther, ITemplate otherTemplate, IRecipientList otherEmail)
        {
            _from = from;
            _replyTo = replyTo;
            _toSender = toSender;
            _senderTemplate = senderTemplate;
            _toSenderManager = toSenderManager;
            _senderManagerTemplate = senderManagerTemplate;
            _toRecipient = toRecipient;
            _recipientTemplate = recipientTemplate;
            _toRecipientManager = toRecipientManager;
            _recipientManagerTemplate = recipientManagerTemplate;
            _toAdministrator = toAdministrator;
            _administratorTemplate = administratorTemplate;
            _toOther = toOther;
            _otherTemplate = otherTemplate;
            _otherEmail = otherEmail;
        }

        /// <summary>
        /// From is the only property with a setter. Every other value is fixed by the constructor
        /// or overwritten by ReadXml.
        /// </summary>
        public IEmailAddress From { get { return _from; } set { _from = value; } }
        public IEmailAddress ReplyTo { get { return _replyTo; } }
        public bool ToSender { get { return _toSender; } }
        public ITemplate SenderTemplate { get { return _senderTemplate; } }
        public bool ToSenderManager { get { return _toSenderManager; } }
        public ITemplate SenderManagerTemplate { get { return _senderManagerTemplate; } }
        public bool ToRecipient { get { return _toRecipient; } }
        public ITemplate RecipientTemplate { get { return _recipientTemplate; } }
        public bool ToRecipientManager { get { return _toRecipientManager; } }
        public ITemplate RecipientManagerTemplate { get { return _recipientManagerTemplate; } }
        public bool ToAdministrator { get { return _toAdministrator; } }
        public ITemplate AdministratorTemplate { get { return _administratorTemplate; } }
        public bool ToOther { get { return _toOther; } }
        public ITemplate OtherTemplate { get { return _otherTemplate; } }
        public IRecipientList OtherEmail { get { return _otherEmail; } }

        #region IXmlDataRecordSerializable Members

        public System.Xml.Schema.XmlSchema GetSchema() { return null; }
        /// <summary>
        /// Passing no table means template id elements are read and thrown away. The template
        /// fields then stay null even when the matching flag reads as true.
        /// </summary>
        public void ReadXml(XmlReader reader) { ReadXml(reader, null); }
        public void ReadXml(XmlReader reader, BaseTable table)
        {
            // MoveToContent skips whitespace, comments and the declaration. If the reader does not
            // land on an element, nothing is read and the object is left unchanged.
            if (reader.MoveToContent() == XmlNodeType.Element)
            {
                using (XmlChunkReader cr = new XmlChunkReader(reader))
                {
                    // Every case consumes its element, either by reading its content or by
                    // skipping it, so the loop always moves forward. Elements are matched by name,
                    // so their order in the input does not matter.
                    while (cr.MoveToContent() == XmlNodeType.Element)
                    {
                        switch (cr.Name)
                        {
                            // Addresses are rebuilt from the same string form WriteXml gets from
                            // ToString().
                            case "From": _from = new EmailAddress(cr.ReadElementContentAsString()); break;
                            case "ReplyTo": _replyTo = new EmailAddress(cr.ReadElementContentAsString()); break;
                            // XmlConvert.ToBoolean accepts "true", "false", "1" and "0" and throws
                            // FormatException on anything else, which ends the whole read.
                            case "ToSender": _toSender = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
                            // The content is consumed in both branches so the reader moves past
                            // the element even without a table. With a table, a short-lived
                            // TableTemplate over that table turns the integer id into a template
                            // and is disposed right after the lookup. The other five template ids
                            // follow the same pattern.
                            case "SenderTemplateId":
                                if (table != null)
                                {
                                    using (TableTemplate t = new TableTemplate(table))
                                        _senderTemplate = t.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                }
                                else
                                    cr.ReadElementContentAsString();
                                break;
                            case "ToSenderManager": _toSenderManager = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
                            case "SenderManagerTemplateId":
                                if (table != null)
                                {
                                    using (TableTemplate t = new TableTemplate(table))
                                        _senderManagerTemplate = t.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                }
                                else
                                    cr.ReadElementContentAsString();
                                break;
                            case "ToRecipient": _toRecipient = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
                            case "RecipientTemplateId":
                                if (table != null)
                                {
                                    using (TableTemplate t = new TableTemplate(table))
                                        _recipientTemplate = t.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                }
                                else
                                    cr.ReadElementContentAsString();
                                break;
                            case "ToRecipientManager": _toRecipientManager = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
                            case "RecipientManagerTemplateId":
                                if (table != null)
                                {
                                    using (TableTemplate t = new TableTemplate(table))
                                        _recipientManagerTemplate = t.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                }
                                else
                                    cr.ReadElementContentAsString();
                                break;
                            case "ToAdministrator": _toAdministrator = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
                            case "AdministratorTemplateId":
                                if (table != null)
                                {
                                    using (TableTemplate t = new TableTemplate(table))
                                        _administratorTemplate = t.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                }
                                else
                                    cr.ReadElementContentAsString();
                                break;
                            case "ToOther": _toOther = XmlConvert.ToBoolean(cr.ReadElementContentAsString()); break;
                            case "OtherTemplateId":
                                if (table != null)
                                {
                                    using (TableTemplate t = new TableTemplate(table))
                                        _otherTemplate = t.GetTemplateByID(XmlConvert.ToInt32(cr.ReadElementContentAsString()));
                                }
                                else
                                    cr.ReadElementContentAsString();
                                break;
                            // The recipient list is built from one string, the same form WriteXml
                            // produces with OtherEmail.ToString().
                            case "OtherRecipients": _otherEmail = new RecipientList(cr.ReadElementContentAsString()); break;
                            // Unknown elements are skipped whole, content included, so new fields
                            // in the input do not stop the read.
                            default:
                                cr.Skip();
                                break;
                        }
                    }
                    // Consumes the closing tag of the wrapping element, so the caller's reader
                    // ends up positioned after this record.
                    cr.ReadEndElement();
                }
            }
        }

        /// <summary>
        /// Writes only child elements; no wrapping element is opened here. The order is From, then
        /// ReplyTo if set, then each flag followed by its template id when the flag is true.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            using (XmlChunkWriter cw = new XmlChunkWriter(writer))
            {
                // From is written unconditionally, so it must be non-null. ReplyTo is left out
                // when it is null, and on read it then keeps its default of null.
                cw.WriteElementString("From", From.ToString());
                if (ReplyTo != null)
                    cw.WriteElementString("ReplyTo", ReplyTo.ToString());
                cw.WriteElementString("ToSender", XmlConvert.ToString(ToSender));
                // A false flag drops the template id. If SenderTemplate is set while ToSender is
                // false, it is lost after a write and read, and the same applies to each other
                // pair.
                if (ToSender)
                    cw.WriteElementString("SenderTemplateId", XmlConvert.ToString(SenderTemplate.Id));
                cw.WriteElementString("ToSenderManager", XmlConvert.ToString(ToSenderManager));
                if (ToSenderManager)
                    cw.WriteElementString("SenderManagerTemplateId", XmlConvert.ToString(SenderManagerTemplate.Id));
                cw.WriteElementString("ToRecipient", XmlConvert.ToString(ToRecipient));
                if (ToRecipient)
                    cw.WriteElementString("RecipientTemplateId", XmlConvert.ToString(RecipientTemplate.Id));
                cw.WriteElementString("ToRecipientManager", XmlConvert.ToString(ToRecipientManager));
                if (ToRecipientManager)
                    cw.WriteElementString("RecipientManagerTemplateId", XmlConvert.ToString(RecipientManagerTemplate.Id));
                cw.WriteElementString("ToAdministrator", XmlConvert.ToString(ToAdministrator));
                if (ToAdministrator)
                    cw.WriteElementString("AdministratorTemplateId", XmlConvert.ToString(AdministratorTemplate.Id));
                cw.WriteElementString("ToOther", XmlConvert.ToString(ToOther));
                // Both the recipient list and the template depend on ToOther. When it is true,
                // OtherEmail and OtherTemplate must both be non-null.
                if (ToOther)
                {
                    cw.WriteElementString("OtherRecipients", OtherEmail.ToString());
                    cw.WriteElementString("OtherTemplateId", XmlConvert.ToString(OtherTemplate.Id));
                }
            }
        }

        #endregion
    }
}
