// Stand-in for Interop.CDO (the CDO for Windows 2000 COM library, cdosys.dll; not served by any
// registry): a message loaded from an RFC 822/MIME stream with its header fields, bodies and
// attachments. Written from the callers only; the MIME work is done by MimePart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace CDO
{
    public partial interface IDataSource
    {
        /// <summary>
        /// Loads the object from an ADODB stream ("_Stream"), read from its current position.
        /// </summary>
        void OpenObject(object Source, string InterfaceName);
    }

    public partial interface IMessage
    {
        ADODB.Fields Fields { get; }
        IDataSource DataSource { get; }
        IBodyPart BodyPart { get; }
        IBodyParts Attachments { get; }
        string TextBody { get; set; }
        string HTMLBody { get; set; }
        IBodyPart TextBodyPart { get; }
        IBodyPart HTMLBodyPart { get; }
        DateTime SentOn { get; }
        string From { get; set; }
        string ReplyTo { get; set; }
        string To { get; set; }
        string CC { get; set; }
        string BCC { get; set; }
        string Subject { get; set; }
    }

    public interface IBodyPart
    {
        string ContentMediaType { get; }
        string FileName { get; }
        string Charset { get; }
        ADODB.Stream GetDecodedContentStream();
    }

    public interface IBodyParts : IEnumerable
    {
        int Count { get; }
        IBodyPart this[int Index] { get; }
    }

    public partial class Message : IMessage, IDataSource
    {
        public const string MailHeader = "urn:schemas:mailheader:";
        private MimePart root = MimePart.Parse("");
        private ADODB.Fields fields = new ADODB.Fields();
        private BodyParts attachments = new BodyParts();
        private string textBody = "";
        private string htmlBody = "";
        private MimePart textPart, htmlPart;

        public void OpenObject(object Source, string InterfaceName)
        {
            System.IO.Stream source = Source as System.IO.Stream;
            if (source == null)
                throw new NotSupportedException("Only a stream can be opened: " + InterfaceName);
            MemoryStream content = new MemoryStream();
            source.CopyTo(content);
            Load(content.ToArray());
        }

        private void Load(byte[] content)
        {
            root = MimePart.Parse(MimePart.Latin1.GetString(content));
            fields = new ADODB.Fields();
            foreach (KeyValuePair<string, string> header in root.Headers)
            {
                ADODB.Field field = fields[MailHeader + header.Key.ToLowerInvariant()];
                if (field.Value == null)
                    field.Value = MimePart.DecodeWords(header.Value);
            }
            attachments = new BodyParts();
            textBody = htmlBody = "";
            textPart = htmlPart = null;
            Collect(root);
        }

        /// <summary>
        /// The first plain and HTML parts that are not attachments are the bodies; the first part
        /// of a multipart/related is its body, the others its embedded resources.
        /// </summary>
        private void Collect(MimePart part)
        {
            if (part.MediaType.StartsWith("multipart/"))
            {
                for (int i = 0; i < part.Children.Count; i++)
                    if (part.MediaType != "multipart/related" || i == 0)
                        Collect(part.Children[i]);
                return;
            }
            bool inline = !part.IsAttachment && part.FileName.Length == 0;
            if (inline && part.MediaType == "text/plain" && textBody.Length == 0)
                textBody = (textPart = part).Text;
            else if (inline && part.MediaType == "text/html" && htmlBody.Length == 0)
                htmlBody = (htmlPart = part).Text;
            else
                attachments.Add(part);
        }

        private string Header(string name)
        {
            object value = fields[MailHeader + name].Value;
            return value == null ? "" : value.ToString();
        }

        public ADODB.Fields Fields { get { return fields; } }
        public IDataSource DataSource { get { return this; } }
        public IBodyPart BodyPart { get { return root; } }
        public IBodyParts Attachments { get { return attachments; } }
        public string TextBody { get { return textBody; } set { SetBody(false, value); } }
        public string HTMLBody { get { return htmlBody; } set { SetBody(true, value); } }
        public IBodyPart TextBodyPart { get { return textPart; } }
        public IBodyPart HTMLBodyPart { get { return htmlPart; } }
        public string From { get { return Header("from"); } set { SetHeader("From", value); } }
        public string ReplyTo { get { return Header("reply-to"); } set { SetHeader("Reply-To", value); } }
        public string To { get { return Header("to"); } set { SetHeader("To", value); } }
        public string CC { get { return Header("cc"); } set { SetHeader("Cc", value); } }
        public string BCC { get { return Header("bcc"); } set { SetHeader("Bcc", value); } }
        public string Subject { get { return Header("subject"); } set { SetHeader("Subject", value); } }

        /// <summary>
        /// The Date header (RFC 2822) in local time; DateTime.MinValue when it is missing or
        /// can't be read.
        /// </summary>
        public DateTime SentOn
        {
            get
            {
                string date = Regex.Replace(Header("date"), @"\([^)]*\)", " ");
                date = Regex.Replace(date, @"^\s*[A-Za-z]{3},", "").Trim();
                date = Regex.Replace(date, @"\s+", " ");
                Match m = Regex.Match(date, @"^(\d{1,2} \w{3} \d{2,4} \d{1,2}:\d{2}(:\d{2})?)\s*([+-]\d{4}|[A-Za-z]+)?");
                DateTime time;
                if (!m.Success || !DateTime.TryParseExact(m.Groups[1].Value, new string[] { "d MMM yyyy H:mm:ss", "d MMM yyyy H:mm", "d MMM yy H:mm:ss", "d MMM yy H:mm" },
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                    return DateTime.MinValue;
                string zone = m.Groups[3].Value.ToUpperInvariant();
                int offset = 0;
                if (zone.StartsWith("+") || zone.StartsWith("-"))
                    offset = (zone[0] == '-' ? -1 : 1) * (int.Parse(zone.Substring(1, 2)) * 60 + int.Parse(zone.Substring(3, 2)));
                else if (zone.Length == 3 && "EDT EST CDT CST MDT MST PDT PST".Contains(zone))
                    offset = (-5 - "ECMP".IndexOf(zone[0]) + (zone[1] == 'D' ? 1 : 0)) * 60;
                return new DateTimeOffset(time, TimeSpan.FromMinutes(offset)).LocalDateTime;
            }
        }
    }

    public class MessageClass : Message
    {
    }

    public partial class BodyParts : IBodyParts
    {
        private readonly List<IBodyPart> list = new List<IBodyPart>();

        internal void Add(IBodyPart part)
        {
            list.Add(part);
        }

        public int Count { get { return list.Count; } }
        public IBodyPart this[int Index] { get { return list[Index - 1]; } }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
