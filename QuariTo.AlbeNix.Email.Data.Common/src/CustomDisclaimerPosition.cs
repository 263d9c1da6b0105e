using System;
using System.Text;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    /// <summary>
    /// A marker in a message body before which the disclaimer goes: plain text or a regular
    /// expression, for the body formats it is flagged for.
    /// </summary>
    [Serializable]
    public class CustomDisclaimerPosition : ICustomDisclaimerPosition
    {
        public CustomDisclaimerPosition() { }

        public CustomDisclaimerPosition(string map, bool html, bool rtf, bool plain, bool regularExpression)
        {
            Map = map;
            Html = html;
            Rtf = rtf;
            Plain = plain;
            RegularExpression = regularExpression;
        }

        public string Map { get; set; }
        public bool Html { get; set; }
        public bool Rtf { get; set; }
        public bool Plain { get; set; }
        public bool RegularExpression { get; set; }
    }

    /// <summary>
    /// A position map of a custom position component, which can also replace the marker.
    /// </summary>
    [Serializable]
    public class CustomDisclaimerPosition2 : CustomDisclaimerPosition, ICustomDisclaimerPosition2
    {
        public CustomDisclaimerPosition2() { }

        public CustomDisclaimerPosition2(string map, bool html, bool rtf, bool plain, bool regularExpression, bool replace)
            : base(map, html, rtf, plain, regularExpression)
        {
            Replace = replace;
        }

        public bool Replace { get; set; }

        /// <summary>The index of the first match in the text, ignoring case; -1 when none.</summary>
        public int Find(string content)
        {
            if (String.IsNullOrEmpty(content) || String.IsNullOrEmpty(Map)) return -1;
            if (!RegularExpression) return content.IndexOf(Map, StringComparison.OrdinalIgnoreCase);
            Match m = Regex.Match(content, Map, RegexOptions.IgnoreCase);
            return m.Success ? m.Index : -1;
        }

        /// <summary>The byte offset of the first match in the RTF (read as Latin-1); -1 when none.</summary>
        public int FindRtf(byte[] content, bool useMFTEdit)
        {
            return content == null ? -1 : Find(Encoding.GetEncoding("iso-8859-1").GetString(content));
        }
    }
}
