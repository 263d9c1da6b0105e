// Stand-in for Interop.CDO (cdosys.dll): writing a loaded message back to an ADODB stream as MIME
// text, header values outside ASCII as RFC 2047 words. Written from the callers only.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace CDO
{
    public partial interface IMessage
    {
        bool AutoGenerateTextBody { get; set; }
    }

    public partial interface IDataSource
    {
        /// <summary>Saves the object into an ADODB stream ("_Stream") at its position.</summary>
        void SaveToObject(object Dest, string InterfaceName);
    }

    public partial class Message
    {
        public bool AutoGenerateTextBody { get; set; }

        public void SaveToObject(object Dest, string InterfaceName)
        {
            System.IO.Stream dest = Dest as System.IO.Stream;
            if (dest == null)
                throw new NotSupportedException("Only a stream can be written: " + InterfaceName);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, string> header in root.Headers)
            {
                string value = Regex.IsMatch(header.Value, "[^\x20-\x7e\t]")
                    ? "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(header.Value)) + "?=" : header.Value;
                sb.Append(header.Key).Append(": ").Append(value).Append("\r\n");
            }
            sb.Append("\r\n");
            byte[] body = root.DecodedContent;
            switch (root.Header("Content-Transfer-Encoding").Trim().ToLowerInvariant())
            {
                case "base64":
                    sb.Append(Regex.Replace(Convert.ToBase64String(body), ".{76}", "$0\r\n"));
                    break;
                case "quoted-printable":
                    foreach (byte b in body)
                        sb.Append(b == '\r' || b == '\n' || b == '\t' || (b >= 32 && b <= 126 && b != '=') ? ((char)b).ToString() : "=" + b.ToString("X2"));
                    break;
                default:
                    sb.Append(MimePart.Latin1.GetString(body));
                    break;
            }
            byte[] bytes = MimePart.Latin1.GetBytes(sb.ToString());
            dest.Write(bytes, 0, bytes.Length);
        }
    }

    public partial class Person
    {
        public void SaveToObject(object Dest, string InterfaceName)
        {
            throw new NotSupportedException("A person is not saved to a stream.");
        }
    }
}
