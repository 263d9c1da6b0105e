using System;
using System.Text;

namespace QuariTo.Common
{
    public static class CharsetEncoding
    {
        /// <summary>
        /// The encoding for a charset name ("iso-8859-1", "iso8859-1", "utf8" ...); the system
        /// default encoding when the name is empty or unknown.
        /// </summary>
        public static Encoding GetEncodingSafe(string charset)
        {
            if (string.IsNullOrEmpty(charset)) return Encoding.Default;
            string name = charset.Trim().Trim('"').ToLowerInvariant();
            foreach (string candidate in new string[] { name, name.Replace("iso8859", "iso-8859"), name.Replace("utf8", "utf-8") })
            {
                try { return Encoding.GetEncoding(candidate); }
                catch (ArgumentException) { }
            }
            return Encoding.Default;
        }

        /// <summary>
        /// The encoding of a text buffer: from its byte order mark, else UTF-8 when the bytes are
        /// valid UTF-8, else the system default.
        /// </summary>
        public static Encoding DetectInputCodepages(byte[] data)
        {
            if (data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF) return Encoding.UTF8;
            if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xFE && data[2] == 0 && data[3] == 0) return Encoding.UTF32;
            if (data.Length >= 2 && data[0] == 0xFF && data[1] == 0xFE) return Encoding.Unicode;
            if (data.Length >= 2 && data[0] == 0xFE && data[1] == 0xFF) return Encoding.BigEndianUnicode;
            try
            {
                new UTF8Encoding(false, true).GetString(data);
                return Encoding.UTF8;
            }
            catch (DecoderFallbackException)
            {
                return Encoding.Default;
            }
        }
    }
}
