using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace QuariTo.Common
{
    /// <summary>
    /// String and byte-buffer helpers shared by all products.
    /// </summary>
    public static class StringUtils
    {
        /// <summary>Separator of the parts of a multi-value string.</summary>
        public const char MVSeparator = '|';

        private static readonly Random _random = new Random();

        /// <summary>
        /// A 32-bit hash that is the same on every platform and run (FNV-1a over the UTF-16
        /// characters), so it can be stored and looked up.
        /// </summary>
        public static int GetHashCode32(this string s)
        {
            unchecked
            {
                uint hash = 2166136261;
                foreach (char c in s)
                {
                    hash = (hash ^ (byte)c) * 16777619;
                    hash = (hash ^ (byte)(c >> 8)) * 16777619;
                }
                return (int)hash;
            }
        }

        /// <summary>A Guid derived from the MD5 of the string's UTF-8 bytes.</summary>
        public static Guid StringToGuid(string s)
        {
            using (MD5 md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(s)));
        }

        public static string ClipString(string s, int maxLength)
        {
            return ClipString(s, maxLength, "");
        }

        /// <summary>
        /// Cuts s to at most maxLength characters; when cut, the end is replaced by suffix.
        /// </summary>
        public static string ClipString(string s, int maxLength, string suffix)
        {
            if (s == null || s.Length <= maxLength) return s;
            suffix = suffix ?? "";
            if (suffix.Length >= maxLength) return s.Substring(0, maxLength);
            return s.Substring(0, maxLength - suffix.Length) + suffix;
        }

        /// <summary>
        /// Cuts s so that it fits width pixels in the given font, ending with suffix when cut.
        /// </summary>
        public static string ClipString(Control control, Font font, int width, string s, string suffix)
        {
            if (s == null || TextRenderer.MeasureText(s, font).Width <= width) return s;
            suffix = suffix ?? "";
            int len = s.Length;
            while (len > 0 && TextRenderer.MeasureText(s.Substring(0, len) + suffix, font).Width > width) len--;
            return s.Substring(0, len) + suffix;
        }

        public static string StripLineBreaks(string s, string replacement)
        {
            if (s == null) return null;
            return s.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", replacement);
        }

        public static bool HasWildcard(this string s)
        {
            return HasWildcard(s, true);
        }

        /// <summary>
        /// True when s holds '*', or '?' where questionMarkIsWildcard (off for URLs).
        /// </summary>
        public static bool HasWildcard(string s, bool questionMarkIsWildcard)
        {
            if (string.IsNullOrEmpty(s)) return false;
            return s.IndexOf('*') >= 0 || (questionMarkIsWildcard && s.IndexOf('?') >= 0);
        }

        /// <summary>
        /// A key whose ascending sort under the current culture (a SortedDictionary's default
        /// comparer) orders the originals descending: the complement of each byte of the
        /// culture's sort key as three digits, ended by a 'z' that sorts after every digit, so a
        /// longer key comes first and a tie suffix keeps the entry beside its twin.
        /// </summary>
        public static string ReverseSortString(string s)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder();
            foreach (byte b in CultureInfo.CurrentCulture.CompareInfo.GetSortKey(s).KeyData) sb.Append((255 - b).ToString("000"));
            return sb.Append('z').ToString();
        }

        public static string ReverseString(string s)
        {
            if (s == null) return null;
            char[] c = s.ToCharArray();
            Array.Reverse(c);
            return new string(c);
        }

        public static string GenerateString(string s, int count)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++) sb.Append(s);
            return sb.ToString();
        }

        public static string GenerateCharString(char c, int count)
        {
            return count > 0 ? new string(c, count) : "";
        }

        public static string ReplaceCharacters(string s, char[] chars)
        {
            return ReplaceCharacters(s, chars, "");
        }

        public static string ReplaceCharacters(string s, char[] chars, string replacement)
        {
            if (s == null) return null;
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                if (Array.IndexOf(chars, c) >= 0) sb.Append(replacement);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        public static string TrimCharacters(string s, char[] chars)
        {
            return s == null ? null : s.Trim(chars);
        }

        public static int CountOccurances(string s, char c)
        {
            return CountInString(s, c);
        }

        public static int CountInString(string s, char c)
        {
            int n = 0;
            if (s != null) foreach (char x in s) if (x == c) n++;
            return n;
        }

        public static bool IsNumeric(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            foreach (char c in s) if (c < '0' || c > '9') return false;
            return true;
        }

        public static bool Is7bit(string s)
        {
            if (s != null) foreach (char c in s) if (c > 127) return false;
            return true;
        }

        /// <summary>Replaces every character above 127 with '?'.</summary>
        public static string Ensure7bitAscii(string s)
        {
            if (s == null || Is7bit(s)) return s;
            char[] c = s.ToCharArray();
            for (int i = 0; i < c.Length; i++) if (c[i] > 127) c[i] = '?';
            return new string(c);
        }

        public static string RandomString(int length)
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            char[] c = new char[length];
            lock (_random)
                for (int i = 0; i < length; i++) c[i] = chars[_random.Next(chars.Length)];
            return new string(c);
        }

        /// <summary>Joins the values into one multi-value string (see GetMVString).</summary>
        public static string CreateMVString(params string[] values)
        {
            return string.Join(MVSeparator.ToString(), values);
        }

        /// <summary>The index-th value of a multi-value string, "" when it has fewer.</summary>
        public static string GetMVString(string mv, int index)
        {
            if (mv == null) return "";
            string[] parts = mv.Split(MVSeparator);
            return index >= 0 && index < parts.Length ? parts[index] : "";
        }

        /// <summary>The most frequent of ';', ',', tab and '|' in a CSV line (',' if none).</summary>
        public static char DetectLineSeparator(string line)
        {
            char best = ',';
            int bestCount = 0;
            foreach (char c in new char[] { ';', ',', '\t', '|' })
            {
                int n = CountInString(line, c);
                if (n > bestCount) { best = c; bestCount = n; }
            }
            return best;
        }

        /// <summary>
        /// Position just after the first occurrence of pattern in buffer, -1 if absent.
        /// </summary>
        public static int ByteFind(byte[] buffer, string pattern)
        {
            byte[] p = Encoding.Default.GetBytes(pattern);
            int i = IndexOf(buffer, p, 0);
            return i < 0 ? -1 : i + p.Length;
        }

        private static int IndexOf(byte[] buffer, byte[] pattern, int start)
        {
            if (pattern.Length == 0) return -1;
            for (int i = start; i <= buffer.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && buffer[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }

        public static byte[] ByteReplace(byte[] buffer, string find, string replace, Encoding encoding)
        {
            return ByteReplace(buffer, encoding.GetBytes(find), encoding.GetBytes(replace));
        }

        /// <summary>Replaces every occurrence of find in buffer with replace.</summary>
        public static byte[] ByteReplace(byte[] buffer, byte[] find, byte[] replace)
        {
            if (buffer == null) return null;
            int i = IndexOf(buffer, find, 0);
            if (i < 0) return buffer;
            using (MemoryStream ms = new MemoryStream(buffer.Length))
            {
                int last = 0;
                while (i >= 0)
                {
                    ms.Write(buffer, last, i - last);
                    ms.Write(replace, 0, replace.Length);
                    last = i + find.Length;
                    i = IndexOf(buffer, find, last);
                }
                ms.Write(buffer, last, buffer.Length - last);
                return ms.ToArray();
            }
        }

        /// <summary>Drops trailing spaces (and NULs) from the end of the buffer.</summary>
        public static byte[] TrimTrailingSpaces(byte[] buffer)
        {
            if (buffer == null) return null;
            int len = buffer.Length;
            while (len > 0 && (buffer[len - 1] == ' ' || buffer[len - 1] == 0)) len--;
            if (len == buffer.Length) return buffer;
            byte[] b = new byte[len];
            Array.Copy(buffer, b, len);
            return b;
        }

        /// <summary>
        /// Deletes the file, then each parent folder that is left empty.
        /// </summary>
        public static void DeleteFileAndEmptyParentDirs(FileInfo file)
        {
            DirectoryInfo dir = file.Directory;
            file.Delete();
            try
            {
                while (dir != null && dir.Parent != null && dir.GetFileSystemInfos().Length == 0)
                {
                    dir.Delete();
                    dir = dir.Parent;
                }
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
        }
    }
}
