// Stand-in for Interop.CDO (cdosys.dll): one MIME entity (RFC 2045-2047, 2231) parsed from its raw
// text: unfolded headers, Content-Type parameters, multipart children, and the body decoded from
// base64 or quoted-printable. The raw text holds one char per byte (Latin-1).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace CDO
{
    public class MimePart : IBodyPart
    {
        internal static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
        private readonly List<MimePart> children = new List<MimePart>();
        private string body = "";

        public List<KeyValuePair<string, string>> Headers { get { return headers; } }
        public List<MimePart> Children { get { return children; } }

        public static MimePart Parse(string raw)
        {
            MimePart part = new MimePart();
            Match end = Regex.Match(raw, @"^\r?\n|\r?\n\r?\n");
            string head = end.Success ? raw.Substring(0, end.Index) : raw;
            part.body = end.Success ? raw.Substring(end.Index + end.Length) : "";
            if (!end.Success && !Regex.IsMatch(raw, @"^[!-9;-~]+:"))
            {
                head = "";
                part.body = raw;
            }
            head = RawToText(head);
            foreach (string line in Regex.Split(Regex.Replace(head, @"\r?\n(?=[ \t])", ""), @"\r?\n"))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    part.headers.Add(new KeyValuePair<string, string>(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim()));
            }
            string boundary = part.Parameter("Content-Type", "boundary");
            if (part.MediaType.StartsWith("multipart/") && boundary.Length > 0)
            {
                // Each delimiter line takes the line break before it; a part runs from the line
                // after one delimiter to the next, and the close delimiter (--boundary--) ends them.
                MatchCollection delimiters = Regex.Matches(part.body, @"(?:^|\r?\n)--" + Regex.Escape(boundary) + @"(--)?[ \t]*(\r?\n|$)");
                for (int i = 0; i + 1 < delimiters.Count && !delimiters[i].Groups[1].Success; i++)
                {
                    int start = delimiters[i].Index + delimiters[i].Length;
                    part.children.Add(Parse(part.body.Substring(start, Math.Max(0, delimiters[i + 1].Index - start))));
                }
            }
            return part;
        }

        /// <summary>
        /// Header bytes as UTF-8 where they are valid UTF-8 (RFC 6532), else as Latin-1.
        /// </summary>
        private static string RawToText(string raw)
        {
            try
            {
                return new UTF8Encoding(false, true).GetString(Latin1.GetBytes(raw));
            }
            catch (ArgumentException)
            {
                return raw;
            }
        }

        public string Header(string name)
        {
            foreach (KeyValuePair<string, string> header in headers)
                if (String.Equals(header.Key, name, StringComparison.OrdinalIgnoreCase))
                    return header.Value;
            return "";
        }

        /// <summary>
        /// A parameter of a structured header (quoted or not, RFC 2231 continuations and charsets
        /// joined and decoded), or "" when it is missing.
        /// </summary>
        public string Parameter(string headerName, string name)
        {
            StringBuilder value = new StringBuilder();
            string charset = null;
            foreach (Match m in Regex.Matches(Header(headerName), @";\s*([^=;\s*]+)(\*\d+)?(\*)?\s*=\s*(""((?:[^""\\]|\\.)*)""|[^;\s]*)"))
            {
                if (!String.Equals(m.Groups[1].Value, name, StringComparison.OrdinalIgnoreCase))
                    continue;
                string v = m.Groups[5].Success ? Regex.Replace(m.Groups[5].Value, @"\\(.)", "$1") : m.Groups[4].Value;
                if (m.Groups[3].Success)
                {
                    Match ext = Regex.Match(v, @"^([^']*)'[^']*'(.*)$");
                    if (ext.Success)
                    {
                        charset = ext.Groups[1].Value;
                        v = ext.Groups[2].Value;
                    }
                    value.Append(Regex.Replace(v, "%([0-9A-Fa-f]{2})", x => ((char)Convert.ToByte(x.Groups[1].Value, 16)).ToString()));
                }
                else
                    value.Append(v);
                if (!m.Groups[2].Success)
                    break;
            }
            string result = value.ToString();
            return charset != null ? GetEncoding(charset).GetString(Latin1.GetBytes(result)) : DecodeWords(result);
        }

        public string ContentMediaType
        {
            get
            {
                string type = Header("Content-Type").Split(';')[0].Trim().ToLowerInvariant();
                return type.Contains("/") ? type : "text/plain";
            }
        }

        internal string MediaType { get { return ContentMediaType; } }

        internal bool IsAttachment
        {
            get { return Header("Content-Disposition").Split(';')[0].Trim().Equals("attachment", StringComparison.OrdinalIgnoreCase); }
        }

        public string FileName
        {
            get
            {
                string name = Parameter("Content-Disposition", "filename");
                return name.Length > 0 ? name : Parameter("Content-Type", "name");
            }
        }

        public string Charset
        {
            get
            {
                string charset = Parameter("Content-Type", "charset");
                return charset.Length > 0 ? charset : "us-ascii";
            }
        }

        /// <summary>
        /// The body bytes after the Content-Transfer-Encoding is undone.
        /// </summary>
        public byte[] DecodedContent
        {
            get
            {
                string encoding = Header("Content-Transfer-Encoding").Trim().ToLowerInvariant();
                if (encoding == "base64")
                {
                    string data = Regex.Replace(body, "[^A-Za-z0-9+/]", "");
                    data = data.Substring(0, data.Length - (data.Length % 4 == 1 ? 1 : 0));
                    return Convert.FromBase64String(data.PadRight((data.Length + 3) / 4 * 4, '='));
                }
                if (encoding == "quoted-printable")
                    return Latin1.GetBytes(Regex.Replace(Regex.Replace(body, @"=[ \t]*\r?\n", ""), "=([0-9A-Fa-f]{2})",
                        m => ((char)Convert.ToByte(m.Groups[1].Value, 16)).ToString()));
                return Latin1.GetBytes(body);
            }
        }

        /// <summary>
        /// The decoded body as text in its charset.
        /// </summary>
        public string Text
        {
            get { return GetEncoding(Charset).GetString(DecodedContent); }
        }

        public ADODB.Stream GetDecodedContentStream()
        {
            return new ADODB.Stream(DecodedContent);
        }

        internal static Encoding GetEncoding(string charset)
        {
            try
            {
                return Encoding.GetEncoding(charset.Trim().ToLowerInvariant() == "us-ascii" ? "iso-8859-1" : charset.Trim());
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// Decodes RFC 2047 encoded words (=?charset?B|Q?text?=); blanks between two words go.
        /// </summary>
        public static string DecodeWords(string value)
        {
            const string word = @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=";
            value = Regex.Replace(value, "(" + word + @")\s+(?==\?[^?]+\?[BbQq]\?)", "$1");
            return Regex.Replace(value, word, m =>
            {
                string charset = m.Groups[1].Value.Split('*')[0];
                byte[] bytes;
                if (m.Groups[2].Value.ToUpperInvariant() == "B")
                    bytes = Convert.FromBase64String(m.Groups[3].Value);
                else
                    bytes = Latin1.GetBytes(Regex.Replace(m.Groups[3].Value.Replace('_', ' '), "=([0-9A-Fa-f]{2})",
                        x => ((char)Convert.ToByte(x.Groups[1].Value, 16)).ToString()));
                return GetEncoding(charset).GetString(bytes);
            });
        }
    }
}
