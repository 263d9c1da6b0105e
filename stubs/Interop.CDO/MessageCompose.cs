// Stand-in for Interop.CDO (cdosys.dll): changing a message - header fields, bodies and
// attachments - and writing the changed MIME tree back out (RFC 2045/2046). Written from the
// callers only; every change rebuilds the message text and loads it again.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace CDO
{
    public enum CdoReferenceType { cdoRefTypeId = 0, cdoRefTypeLocation = 1 }

    public partial interface IMessage
    {
        IBodyPart AddAttachment(string URL, string UserName, string Password);
    }

    public partial class Message
    {
        /// <summary>Sets a header field (replacing the first of that name), or removes it when value is null.</summary>
        public void SetHeader(string name, string value)
        {
            int i = root.Headers.FindIndex(h => String.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            if (value == null)
                root.Headers.RemoveAll(h => String.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            else if (i >= 0)
                root.Headers[i] = new KeyValuePair<string, string>(root.Headers[i].Key, value);
            else
                root.Headers.Add(new KeyValuePair<string, string>(name, value));
            fields[MailHeader + name.ToLowerInvariant()].Value = value;
        }

        public IBodyPart AddAttachment(string URL, string UserName, string Password)
        {
            return AddAttachment(File.ReadAllBytes(URL), "application/octet-stream", Path.GetFileName(URL), null);
        }

        /// <summary>Adds an attachment (an inline one when cid is given) and returns its part.</summary>
        public IBodyPart AddAttachment(byte[] content, string contentType, string name, string cid)
        {
            string head = "Content-Type: " + (String.IsNullOrEmpty(contentType) ? "application/octet-stream" : contentType) + "; name=\"" + name + "\"\r\n"
                + "Content-Transfer-Encoding: base64\r\n"
                + "Content-Disposition: " + (cid == null ? "attachment" : "inline") + "; filename=\"" + name + "\"\r\n"
                + (cid == null ? "" : "Content-ID: <" + cid + ">\r\n");
            attachments.Add(MimePart.Parse(head + "\r\n" + Regex.Replace(Convert.ToBase64String(content), ".{76}", "$0\r\n")));
            Rebuild();
            return attachments[attachments.Count];
        }

        /// <summary>Removes the attachment; a part taken before the message was rebuilt is found by its header fields and content.</summary>
        public void DeleteAttachment(IBodyPart part)
        {
            MimePart old = (MimePart)part;
            foreach (MimePart p in attachments)
                if (p == old || (p.FileName == old.FileName && p.ContentMediaType == old.ContentMediaType
                    && Convert.ToBase64String(p.DecodedContent) == Convert.ToBase64String(old.DecodedContent)))
                {
                    part = p;
                    break;
                }
            attachments.Remove(part);
            Rebuild();
        }

        private void SetBody(bool html, string value)
        {
            if (html)
                htmlBody = value ?? "";
            else
                textBody = value ?? "";
            Rebuild();
        }

        /// <summary>
        /// Writes the bodies (multipart/alternative when both are set) and the attachments
        /// (multipart/mixed around them) under the root's own header fields, then loads the text.
        /// </summary>
        private void Rebuild()
        {
            List<string> parts = new List<string>();
            if (textBody.Length > 0 || htmlBody.Length == 0)
                parts.Add(TextPart("text/plain", textBody));
            if (htmlBody.Length > 0)
                parts.Add(TextPart("text/html", htmlBody));
            string body = parts.Count == 1 ? parts[0] : Multipart("alternative", parts);
            if (attachments.Count > 0)
            {
                List<string> all = new List<string> { body };
                foreach (IBodyPart part in attachments)
                    all.Add(Write((MimePart)part));
                body = Multipart("mixed", all);
            }
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> header in root.Headers)
                if (!header.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase) && !header.Key.Equals("MIME-Version", StringComparison.OrdinalIgnoreCase))
                    sb.Append(header.Key).Append(": ").Append(Regex.IsMatch(header.Value, "[^\x20-\x7e\t]")
                        ? "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(header.Value)) + "?=" : header.Value).Append("\r\n");
            sb.Append("MIME-Version: 1.0\r\n").Append(body);
            Load(MimePart.Latin1.GetBytes(sb.ToString()));
        }

        private static string TextPart(string type, string text)
        {
            return "Content-Type: " + type + "; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\n\r\n"
                + Regex.Replace(Convert.ToBase64String(Encoding.UTF8.GetBytes(text)), ".{76}", "$0\r\n") + "\r\n";
        }

        private static string Multipart(string subtype, List<string> parts)
        {
            string boundary = "----=_Part_" + Guid.NewGuid().ToString("N");
            StringBuilder sb = new StringBuilder("Content-Type: multipart/" + subtype + "; boundary=\"" + boundary + "\"\r\n\r\n");
            foreach (string part in parts)
                sb.Append("--").Append(boundary).Append("\r\n").Append(part).Append("\r\n");
            return sb.Append("--").Append(boundary).Append("--\r\n").ToString();
        }

        /// <summary>One part with its header fields, its body re-encoded as base64 where it is not multipart.</summary>
        private static string Write(MimePart part)
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> header in part.Headers)
                if (!header.Key.Equals("Content-Transfer-Encoding", StringComparison.OrdinalIgnoreCase))
                    sb.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            if (part.Children.Count > 0)
            {
                List<string> children = new List<string>();
                foreach (MimePart child in part.Children)
                    children.Add(Write(child));
                string multipart = Multipart(part.ContentMediaType.Substring(10), children);
                return Regex.Replace(sb.ToString(), @"(?im)^Content-Type:.*\r\n", "") + multipart;
            }
            return sb.Append("Content-Transfer-Encoding: base64\r\n\r\n")
                .Append(Regex.Replace(Convert.ToBase64String(part.DecodedContent), ".{76}", "$0\r\n")).ToString();
        }
    }

    public partial class BodyParts
    {
        internal void Remove(IBodyPart part)
        {
            list.Remove(part);
        }
    }
}
