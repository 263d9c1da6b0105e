// Stand-in for Microsoft.Exchange.Data.Transport.Email (Exchange 2007's message object model; not
// served by any registry): a message over a MIME tree (Mime.cs) with its addresses, subject, body,
// attachments and TNEF part, as the callers (AlbeNix.Email.Engine.Ex2007.Parser and AlbeNix.Email.Engine.Ex2007) use it. MimeKit parses and writes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Exchange.Data.Mime;
using MimeKit;
using MimeKit.Utils;
using MimePart = Microsoft.Exchange.Data.Mime.MimePart;
using ContentType = MimeKit.ContentType;

namespace Microsoft.Exchange.Data.Transport.Email
{
    public enum BodyFormat { None = 0, Text = 1, Rtf = 2, Html = 3 }

    public enum AttachmentType { Regular, Inline, EmbeddedMessage }

    public enum Priority { Normal, Urgent, NonUrgent }

    public enum Sensitivity { None, Personal, Private, CompanyConfidential }

    [Flags]
    public enum MessageSecurityType { None = 0, Encrypted = 1, OpaqueSigned = 2, ClearSigned = 4 }

    public class EmailMessage : IDisposable
    {
        private MimeEntity _root;

        private EmailMessage(MimeEntity root)
        {
            _root = root;
            if (_root.Headers["MIME-Version"] == null)
                _root.Headers.Add("MIME-Version", "1.0");
        }

        public static EmailMessage Create(Stream stream)
        {
            return new EmailMessage(MimeEntity.Load(stream));
        }

        public static EmailMessage Create(BodyFormat format) { return Create(format, false); }

        public static EmailMessage Create(BodyFormat format, bool createAlternative)
        {
            TextPart body = new TextPart(format == BodyFormat.Html ? "html" : "plain") { Text = "" };
            body.ContentType.Charset = "utf-8";
            body.ContentTransferEncoding = ContentEncoding.QuotedPrintable;
            body.Headers.Add("Date", DateUtils.FormatDate(DateTimeOffset.Now));
            body.Headers.Add("Message-ID", "<" + MimeUtils.GenerateMessageId() + ">");
            return new EmailMessage(body);
        }

        internal MimePart Wrap(MimeEntity e) { return new MimePart(e, () => _root); }

        public MimePart RootPart { get { return Wrap(_root); } }

        public MimeDocument MimeDocument { get { return new MimeDocument(() => RootPart); } }

        internal string GetHeader(string name) { return _root.Headers[name]; }

        internal void SetHeader(string name, string value)
        {
            if (value == null) _root.Headers.RemoveAll(name); else _root.Headers[name] = value;
        }

        public EmailRecipient From
        {
            get { return EmailRecipientCollection.Parse(GetHeader("From")).FirstOrDefault(); }
            set { SetHeader("From", value == null ? null : value.ToMailbox().ToString()); }
        }

        public EmailRecipientCollection To { get { return new EmailRecipientCollection(this, "To"); } }
        public EmailRecipientCollection Cc { get { return new EmailRecipientCollection(this, "Cc"); } }
        public EmailRecipientCollection Bcc { get { return new EmailRecipientCollection(this, "Bcc"); } }
        public EmailRecipientCollection ReplyTo { get { return new EmailRecipientCollection(this, "Reply-To"); } }

        public EmailRecipient DispositionNotificationTo
        {
            get { return EmailRecipientCollection.Parse(GetHeader("Disposition-Notification-To")).FirstOrDefault(); }
        }

        public string Subject
        {
            get { string s = GetHeader("Subject"); return s == null ? "" : s.Trim(); }
            set { _root.Headers["Subject"] = value ?? ""; }
        }

        public string MessageId { get { return GetHeader("Message-ID"); } }

        /// <summary>The Date header in UTC; DateTime.MinValue when absent or unreadable.</summary>
        public DateTime Date
        {
            get
            {
                DateTimeOffset date;
                string s = GetHeader("Date");
                return s != null && DateUtils.TryParse(s, out date) ? date.UtcDateTime : DateTime.MinValue;
            }
        }

        public Priority Priority
        {
            get
            {
                string v = (GetHeader("Priority") ?? GetHeader("Importance") ?? GetHeader("X-Priority") ?? "").Trim().ToLowerInvariant();
                if (v == "urgent" || v == "high" || v.StartsWith("1") || v.StartsWith("2")) return Priority.Urgent;
                if (v == "non-urgent" || v == "low" || v.StartsWith("4") || v.StartsWith("5")) return Priority.NonUrgent;
                return Priority.Normal;
            }
            set { SetHeader("Importance", value == Priority.Urgent ? "high" : value == Priority.NonUrgent ? "low" : "normal"); }
        }

        public Sensitivity Sensitivity
        {
            get
            {
                switch ((GetHeader("Sensitivity") ?? "").Trim().ToLowerInvariant())
                {
                    case "personal": return Sensitivity.Personal;
                    case "private": return Sensitivity.Private;
                    case "company-confidential": return Sensitivity.CompanyConfidential;
                    default: return Sensitivity.None;
                }
            }
        }

        public MessageSecurityType MessageSecurityType
        {
            get
            {
                ContentType type = _root.ContentType;
                if (type.IsMimeType("multipart", "signed")) return MessageSecurityType.ClearSigned;
                if (type.IsMimeType("application", "pkcs7-mime") || type.IsMimeType("application", "x-pkcs7-mime"))
                    return string.Equals(type.Parameters["smime-type"], "signed-data", StringComparison.OrdinalIgnoreCase) ? MessageSecurityType.OpaqueSigned : MessageSecurityType.Encrypted;
                return MessageSecurityType.None;
            }
        }

        /// <summary>The MAPI class: the TNEF part's when there is one, else from the content type.</summary>
        public string MapiMessageClass
        {
            get
            {
                MimePart tnef = TnefPart;
                if (tnef != null)
                    using (Stream s = tnef.GetContentReadStream())
                    using (ContentTypes.Tnef.TnefReader reader = new ContentTypes.Tnef.TnefReader(s))
                        while (reader.ReadNextAttribute())
                            if (reader.AttributeTag == ContentTypes.Tnef.TnefAttributeTag.MessageClass)
                            {
                                byte[] b = new byte[reader.AttributeRawValueLength];
                                reader.ReadAttributeRawValue(b, 0, b.Length);
                                return Encoding.ASCII.GetString(b).TrimEnd('\0');
                            }
                ContentType type = _root.ContentType;
                if (type.IsMimeType("multipart", "report"))
                {
                    string report = (type.Parameters["report-type"] ?? "").ToLowerInvariant();
                    return report == "disposition-notification" ? "Report.IPM.Note.IPNRN" : "Report.IPM.Note.NDR";
                }
                return MessageSecurityType != MessageSecurityType.None ? "IPM.Note.SMIME" : "IPM.Note";
            }
        }

        public MimePart TnefPart
        {
            get
            {
                MimeEntity e = Leaves(_root).FirstOrDefault(p => p.ContentType.IsMimeType("application", "ms-tnef") || p.ContentType.IsMimeType("application", "vnd.ms-tnef"));
                return e == null ? null : Wrap(e);
            }
        }

        /// <summary>The body: HTML before plain text in an alternative, else the first text part that is no attachment.</summary>
        public Body Body
        {
            get { MimeEntity e = FindBody(_root); return new Body(this, e == null ? null : Wrap(e)); }
        }

        private static MimeEntity FindBody(MimeEntity e)
        {
            Multipart multipart = e as Multipart;
            if (multipart != null)
            {
                if (multipart.ContentType.IsMimeType("multipart", "alternative"))
                {
                    MimeEntity html = multipart.FirstOrDefault(p => p.ContentType.IsMimeType("text", "html"));
                    if (html != null) return html;
                }
                foreach (MimeEntity child in multipart)
                {
                    MimeEntity body = FindBody(child);
                    if (body != null) return body;
                    if (multipart.ContentType.IsMimeType("multipart", "mixed")) break;
                }
                return null;
            }
            if (e is TextPart && !e.IsAttachment && (e.ContentType.IsMimeType("text", "plain") || e.ContentType.IsMimeType("text", "html") || e.ContentType.IsMimeType("text", "rtf")))
                return e;
            return null;
        }

        public AttachmentCollection Attachments { get { return new AttachmentCollection(this); } }

        internal IEnumerable<MimeEntity> AttachmentEntities()
        {
            MimeEntity body = FindBody(_root);
            MimeEntity tnef = TnefPart == null ? null : TnefPart.Entity;
            return Leaves(_root).Where(e => !ReferenceEquals(e, body) && !ReferenceEquals(e, tnef) && (!ReferenceEquals(e, _root) || e.IsAttachment)
                && !(e is TextPart && !e.IsAttachment && MimePart.FindParent(_root, e) != null && MimePart.FindParent(_root, e).ContentType.IsMimeType("multipart", "alternative")));
        }

        private static IEnumerable<MimeEntity> Leaves(MimeEntity e)
        {
            Multipart multipart = e as Multipart;
            if (multipart == null)
                return new[] { e };
            return multipart.SelectMany(Leaves);
        }

        /// <summary>Adds a part to the message, making its root a multipart/mixed when it is not.</summary>
        internal void AddPart(MimeEntity part)
        {
            Multipart mixed = _root as Multipart;
            if (mixed == null || !mixed.ContentType.IsMimeType("multipart", "mixed"))
            {
                mixed = new Multipart("mixed");
                foreach (MimeKit.Header h in _root.Headers.ToList())
                    if (!h.Field.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                    {
                        _root.Headers.Remove(h);
                        mixed.Headers.Add(h);
                    }
                mixed.Add(_root);
                _root = mixed;
            }
            mixed.Add(part);
        }

        internal void RemovePart(MimeEntity part)
        {
            Multipart parent = MimePart.FindParent(_root, part);
            if (parent != null)
                parent.Remove(part);
        }

        public void Normalize()
        {
            if (_root.Headers["MIME-Version"] == null)
                _root.Headers.Add("MIME-Version", "1.0");
        }

        public void Dispose() { }
    }

    public class Body
    {
        private readonly EmailMessage _msg;
        internal Body(EmailMessage msg, MimePart part) { _msg = msg; MimePart = part; }

        public MimePart MimePart { get; private set; }

        public BodyFormat BodyFormat
        {
            get
            {
                if (MimePart == null) return BodyFormat.None;
                string type = MimePart.ContentType;
                return type == "text/html" ? BodyFormat.Html : type == "text/rtf" ? BodyFormat.Rtf : BodyFormat.Text;
            }
        }

        public string CharsetName
        {
            get { return MimePart == null ? null : MimePart.Entity.ContentType.Charset ?? "us-ascii"; }
        }

        public Stream GetContentReadStream() { return MimePart.GetContentReadStream(); }

        public bool TryGetContentReadStream(out Stream stream)
        {
            stream = null;
            return MimePart != null && MimePart.TryGetContentReadStream(out stream);
        }

        public Stream GetContentWriteStream() { return GetContentWriteStream(CharsetName); }

        /// <summary>Writes the body in the charset named (its label is set to match).</summary>
        public Stream GetContentWriteStream(string charsetName)
        {
            MimePart part = MimePart;
            if (!string.IsNullOrEmpty(charsetName))
                part.Entity.ContentType.Charset = charsetName;
            return part.GetContentWriteStream(ContentTransferEncoding.QuotedPrintable);
        }
    }

    public class EmailRecipient
    {
        public EmailRecipient(string displayName, string smtpAddress)
        {
            DisplayName = displayName ?? "";
            SmtpAddress = smtpAddress ?? "";
        }
        public string DisplayName { get; private set; }
        public string SmtpAddress { get; private set; }
        internal MailboxAddress ToMailbox() { return new MailboxAddress(DisplayName, SmtpAddress); }
    }

    /// <summary>The addresses of one header (To, Cc, Bcc, Reply-To); changes rewrite the header.</summary>
    public class EmailRecipientCollection : IEnumerable<EmailRecipient>
    {
        private readonly EmailMessage _msg;
        private readonly string _header;
        internal EmailRecipientCollection(EmailMessage msg, string header) { _msg = msg; _header = header; }

        internal static List<EmailRecipient> Parse(string value)
        {
            InternetAddressList list;
            if (string.IsNullOrEmpty(value) || !InternetAddressList.TryParse(value, out list))
                return new List<EmailRecipient>();
            return list.Mailboxes.Select(m => new EmailRecipient(m.Name, m.Address)).ToList();
        }

        private void Write(List<EmailRecipient> list)
        {
            _msg.SetHeader(_header, list.Count == 0 ? null : new InternetAddressList(list.Select(r => r.ToMailbox())).ToString());
        }

        public int Count { get { return Parse(_msg.GetHeader(_header)).Count; } }

        public void Add(EmailRecipient recipient)
        {
            List<EmailRecipient> list = Parse(_msg.GetHeader(_header));
            list.Add(recipient);
            Write(list);
        }

        public void Clear() { Write(new List<EmailRecipient>()); }

        public IEnumerator<EmailRecipient> GetEnumerator() { return Parse(_msg.GetHeader(_header)).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Attachment
    {
        private readonly EmailMessage _msg;
        internal readonly MimeEntity Entity;
        internal Attachment(EmailMessage msg, MimeEntity entity) { _msg = msg; Entity = entity; }

        public MimePart MimePart { get { return _msg.Wrap(Entity); } }

        public string FileName
        {
            get
            {
                string name = Entity is MimeKit.MimePart ? ((MimeKit.MimePart)Entity).FileName : Entity.ContentType.Name;
                if (name == null && Entity is MessagePart && ((MessagePart)Entity).Message != null)
                    name = ((MessagePart)Entity).Message.Subject;
                return name;
            }
            set
            {
                if (Entity is MimeKit.MimePart) ((MimeKit.MimePart)Entity).FileName = value;
                else Entity.ContentType.Name = value;
            }
        }

        public string ContentType
        {
            get { return Entity.ContentType.MimeType.ToLowerInvariant(); }
            set
            {
                MimeKit.ContentType type = MimeKit.ContentType.Parse(value);
                Entity.ContentType.MediaType = type.MediaType;
                Entity.ContentType.MediaSubtype = type.MediaSubtype;
            }
        }

        public AttachmentType AttachmentType
        {
            get
            {
                if (Entity is MessagePart) return AttachmentType.EmbeddedMessage;
                bool inline = Entity.ContentDisposition != null ? !Entity.ContentDisposition.IsAttachment : Entity.ContentId != null;
                return inline && Entity.ContentId != null ? AttachmentType.Inline : AttachmentType.Regular;
            }
        }

        /// <summary>The attached message, for a message/rfc822 attachment.</summary>
        public EmailMessage EmbeddedMessage
        {
            get
            {
                MessagePart part = Entity as MessagePart;
                if (part == null || part.Message == null) return null;
                using (MemoryStream ms = new MemoryStream())
                {
                    part.Message.WriteTo(MimeDocument.Options, ms);
                    ms.Position = 0;
                    return EmailMessage.Create(ms);
                }
            }
        }

        public Stream GetContentReadStream() { return MimePart.GetContentReadStream(); }

        public Stream GetContentWriteStream() { return MimePart.GetContentWriteStream(ContentTransferEncoding.Base64); }
    }

    public class AttachmentCollection : IEnumerable<Attachment>
    {
        private readonly EmailMessage _msg;
        internal AttachmentCollection(EmailMessage msg) { _msg = msg; }

        public int Count { get { return _msg.AttachmentEntities().Count(); } }

        public Attachment Add() { return Add(null, "application/octet-stream"); }

        public Attachment Add(string fileName) { return Add(fileName, "application/octet-stream"); }

        public Attachment Add(string fileName, string contentType)
        {
            ContentType type = MimeKit.ContentType.Parse(string.IsNullOrEmpty(contentType) ? "application/octet-stream" : contentType);
            MimeEntity part;
            if (type.IsMimeType("message", "rfc822"))
            {
                part = new MessagePart("rfc822");
                part.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment) { FileName = fileName };
            }
            else
            {
                MimeKit.MimePart mp = new MimeKit.MimePart(type.MediaType, type.MediaSubtype) { Content = new MimeContent(new MemoryStream()), ContentTransferEncoding = ContentEncoding.Base64 };
                mp.ContentDisposition = new ContentDisposition(ContentDisposition.Attachment);
                if (fileName != null) mp.FileName = fileName;
                part = mp;
            }
            _msg.AddPart(part);
            return new Attachment(_msg, part);
        }

        public void Remove(Attachment attachment) { _msg.RemovePart(attachment.Entity); }

        public IEnumerator<Attachment> GetEnumerator()
        {
            return _msg.AttachmentEntities().Select(e => new Attachment(_msg, e)).ToList().GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
