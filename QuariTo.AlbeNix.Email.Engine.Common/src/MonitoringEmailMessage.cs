using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    /// <summary>
    /// A read-only summary of a monitored message, with a MIME body tree used to pull out readable
    /// body text.
    /// </summary>
    [Serializable()]
    public class MonitoringEmailMessage : Data.Common.IMonitoringEmailMessage
    {
        private QuariTo.Common.IEmailAddress _from;
        private Data.Common.IRecipientList _to;
        private Data.Common.IRecipientList _cc;
        private String _subject;
        private long _sizeKB;
        private DateTime _dateSent;
        private Data.Common.IMonitoringEmailBodyPart _root;
        private List<Data.Common.IMonitoringEmailBodyPart> _attachments;

        public MonitoringEmailMessage(QuariTo.Common.IEmailAddress from, Data.Common.IRecipientList to, Data.Common.IRecipientList cc, String subject, long sizeKB, DateTime dateSent)
        {
            _from = from;
            _to = to;
            _cc = cc;
            _subject = subject;
            _sizeKB = sizeKB;
            _dateSent = dateSent;
            _root = null;
            _attachments = new List<Data.Common.IMonitoringEmailBodyPart>();
        }

        public QuariTo.Common.IEmailAddress From { get { return _from; } }
        public Data.Common.IRecipientList To { get { return _to; } }
        public Data.Common.IRecipientList Cc { get { return _cc; } }
        public String Subject { get { return _subject; } }
        public long SizeKB { get { return _sizeKB; } }
        public DateTime DateSent { get { return _dateSent; } }
        public Data.Common.IMonitoringEmailBodyPart Root
        {
            get { return _root; }
            set { _root = value; }
        }
        public List<Data.Common.IMonitoringEmailBodyPart> Attachments { get { return _attachments; } }

        #region Content Properties
        public String HtmlBodyContent
        {
            get
            {
                return GetBodyContent(_root, "text/html");
            }
        }
        public String PlainTextBodyContent
        {
            get
            {
                return GetBodyContent(_root, "text/plain");
            }
        }
        public String RtfBodyContent
        {
            get
            {
                return GetBodyContent(_root, "text/rtf");
            }
        }
        /// <summary>
        /// Depth-first search for the first part with the requested type, falling back to a TNEF
        /// body. RTF TNEF bodies are converted when plain text is asked for. Attached messages
        /// (message/rfc822) are skipped so their bodies are never taken for this message's body.
        /// The result is "" when nothing is found. bp must not be null, so Root must be set first.
        /// </summary>
        private String GetBodyContent(Data.Common.IMonitoringEmailBodyPart bp, String contentType)
        {
            byte[] buffer = null;
            if (String.Compare(bp.ContentType, contentType, true) == 0)
            { buffer = bp.Content; }
            else if (bp.TnefBody != null)
            {
                switch (bp.TnefBody.Format)
                {
                    case Data.Common.MonitoringEmailTnefBodyFormatEnum.Html:
                        if (String.Compare("text/html", contentType, true) == 0)
                        { buffer = bp.TnefBody.Content; }
                        break;
                    case Data.Common.MonitoringEmailTnefBodyFormatEnum.PlainText:
                        if (String.Compare("text/plain", contentType, true) == 0)
                        { buffer = bp.TnefBody.Content; }
                        break;
                    case Data.Common.MonitoringEmailTnefBodyFormatEnum.Rtf:
                        if (String.Compare("text/rtf", contentType, true) == 0)
                        {
                            buffer = bp.TnefBody.Content;
                        }
                        else if (String.Compare("text/plain", contentType, true) == 0)
                        {
                            using (AlbeNix.Email.Data.Common.RtfUtils rtf = new QuariTo.AlbeNix.Email.Data.Common.RtfUtils())
                            {
                                // The RTF is decoded with the system default code page and the
                                // plain text re-encoded as UTF-8, which the reader below expects.
                                buffer = Encoding.UTF8.GetBytes(rtf.RtfToPlain(Encoding.Default.GetString(bp.TnefBody.Content)));
                            }
                        }
                        break;
                }
            }

            if (buffer != null)
            {
                using (MemoryStream ms = new MemoryStream(buffer))
                {
                    // A byte-order mark, if present, picks the encoding; otherwise the reader
                    // defaults to UTF-8.
                    using (StreamReader sr = new StreamReader(ms, true))
                    {
                        return sr.ReadToEnd();
                    }
                }
            }

            String content;
            foreach (Data.Common.IMonitoringEmailBodyPart child in bp.Children)
            {
                if (String.Compare(child.ContentType, "message/rfc822", true) != 0)
                {
                    content = GetBodyContent(child, contentType);
                    // An empty match does not stop the search; later siblings are still tried.
                    if (!String.IsNullOrEmpty(content))
                    {
                        return content;
                    }
                }
            }

            return "";
        }
        #endregion
    }
}
