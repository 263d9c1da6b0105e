/*
 * Removes every angle-bracketed run that starts with "<http" in any case, e.g. "a <HTTP:x> b"
 * becomes "a  b".
 */
using System.Text.RegularExpressions; 

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public static class ContentCheckUtils
    {
        public static string TrimPlainTextLinks(string text)
        {
            return Regex.Replace(text , @"\<http[^\>]+\>", "", RegexOptions.IgnoreCase);
        }
    }
}
