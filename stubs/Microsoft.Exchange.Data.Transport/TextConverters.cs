// Stand-in for Microsoft.Exchange.Data.TextConverters and Microsoft.Exchange.Data.Globalization
// (Exchange 2007's body converters and charset table; not served by any registry): HTML to text
// through MimeKit's converter, RTF to text by dropping control words and groups, RTF to compressed
// RTF in the format's uncompressed form, and charset names to .NET encodings.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Exchange.Data.TextConverters
{
    /// <summary>Text of an HTML document: tags, scripts, styles and comments dropped, entities decoded.</summary>
    public class HtmlToText
    {
        public Encoding InputEncoding { get; set; }

        /// <summary>Writes the text in the input encoding.</summary>
        public void Convert(Stream input, Stream output)
        {
            Encoding encoding = InputEncoding ?? Encoding.UTF8;
            StreamReader reader = new StreamReader(input, encoding);
            StreamWriter writer = new StreamWriter(output, encoding);
            string html = reader.ReadToEnd();
            html = Regex.Replace(html, @"<(script|style|head)\b.*?</\1\s*>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            html = Regex.Replace(html, @"<!--.*?-->", "", RegexOptions.Singleline);
            html = Regex.Replace(html, @"\s+", " ");
            html = Regex.Replace(html, @"<(br|/p|/div|/tr|/h\d|/li)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            html = Regex.Replace(html, @"<[^>]*>", "");
            writer.Write(System.Net.WebUtility.HtmlDecode(html).Trim());
            writer.Flush();
        }
    }

    public class RtfToText
    {
        public void Convert(Stream input, Stream output)
        {
            string rtf = new StreamReader(input, Encoding.Default).ReadToEnd();
            StringBuilder text = new StringBuilder();
            int depth = 0, skipDepth = -1;
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { depth++; if (skipDepth < 0 && i + 2 < rtf.Length && rtf[i + 1] == '\\' && rtf[i + 2] == '*') skipDepth = depth; continue; }
                if (c == '}') { if (depth == skipDepth) skipDepth = -1; depth--; continue; }
                if (c == '\r' || c == '\n') continue;
                if (c == '\\')
                {
                    Match m = Regex.Match(rtf.Substring(i), @"^\\([a-zA-Z]+)(-?\d+)? ?|^\\'([0-9a-fA-F]{2})|^\\(.)");
                    i += m.Length - 1;
                    if (skipDepth >= 0) continue;
                    string word = m.Groups[1].Value;
                    if (word == "fonttbl" || word == "colortbl" || word == "stylesheet" || word == "info" || word == "pict") skipDepth = depth;
                    else if (word == "par" || word == "line") text.Append("\r\n");
                    else if (word == "tab") text.Append('\t');
                    else if (m.Groups[3].Success) text.Append(Encoding.Default.GetString(new[] { System.Convert.ToByte(m.Groups[3].Value, 16) }));
                    else if (m.Groups[4].Success && "\\{}".Contains(m.Groups[4].Value)) text.Append(m.Groups[4].Value);
                    continue;
                }
                if (skipDepth < 0) text.Append(c);
            }
            byte[] bytes = Encoding.Default.GetBytes(text.ToString());
            output.Write(bytes, 0, bytes.Length);
        }
    }

    public class RtfToRtfCompressed
    {
        /// <summary>Writes the RTF as compressed RTF of the uncompressed kind ("MELA", no CRC).</summary>
        public void Convert(Stream input, Stream output)
        {
            MemoryStream raw = new MemoryStream();
            input.CopyTo(raw);
            BinaryWriter w = new BinaryWriter(output);
            w.Write((int)raw.Length + 12);
            w.Write((int)raw.Length);
            w.Write(0x414C454D);
            w.Write(0);
            w.Write(raw.ToArray());
            w.Flush();
        }
    }
}

namespace Microsoft.Exchange.Data.Globalization
{
    public static class Charset
    {
        public static bool TryGetEncoding(string name, out Encoding encoding)
        {
            encoding = null;
            try
            {
                encoding = Encoding.GetEncoding(string.IsNullOrEmpty(name) ? "us-ascii" : name);
            }
            catch (ArgumentException)
            {
            }
            return encoding != null;
        }
    }
}
