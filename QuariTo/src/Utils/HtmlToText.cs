/*
 * Turns HTML into plain text. It deletes style blocks, comments, script blocks and then every
 * remaining tag with regular expressions, and finally decodes HTML entities. The one-argument
 * Convert detects a meta charset first and passes the resulting encoding to the two-argument form.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace QuariTo.Utils
{
    public static class HtmlToText
    {
        /// <summary>
        /// Takes the text after 'charset=' up to the first '"&gt;' inside a meta tag. A name that
        /// Encoding.GetEncoding rejects leaves Encoding.Default in place.
        /// </summary>
        private static Encoding GetEncoding(string html)
        {
            Encoding encoding = Encoding.Default;

            string pattern = @"<meta[^>]*charset=(.*?)\"">";
            Match m = Regex.Match(html, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            if (m.Success)
            {
                try
                {
                    encoding = Encoding.GetEncoding(m.Groups[1].Value);
                }
                catch
                {
                }
                //If something bad happen, just use the default encoding
                if (encoding == null)
                {
                    encoding = Encoding.Default;
                }

            }

            return encoding;
        }

        /// <summary>
        /// Style, comment and script blocks are removed before the generic tag pattern, which would
        /// otherwise strip only their tags and leave their contents as text. Lazy '.*?' with
        /// Singleline makes each match end at the nearest closing marker, even across line breaks.
        /// </summary>
        private static string StripAllTags(string html)
        {
            string patternSTYLE = "<STYLE.*?</STYLE>";
            string patternSCRIPT = "<SCRIPT.*?</SCRIPT>";
            string patternCOMMENT = "<!--.*?-->";
            string patternTAGS = "<.*?>";
            string s = html;

            s = Regex.Replace(s, patternSTYLE, "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, patternCOMMENT, "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, patternSCRIPT, "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            s = Regex.Replace(s, patternTAGS, "", RegexOptions.IgnoreCase | RegexOptions.Singleline);

            return s;
        }

        public static string Convert(string html)
        {
            return Convert(html, GetEncoding(html));
        }
        
        public static string Convert(string html, Encoding encoding)
        {
            string s = html;
            s = StripAllTags(html);
            // Decoding after stripping keeps entities such as '&lt;b&gt;' as the text '<b>'
            // instead of having them removed as tags.
            s = HttpUtility.HtmlDecode(s);

            return s;
        }
    }
}
