using System;
using System.Net;

namespace QuariTo.AlbeNix.Email.Data.Common
{
    public static class UrlUtils
    {
        /// <summary>
        /// The part of a link that a URI block list is asked about: the registered domain of the
        /// host ("www.spam.example.com" gives "example.com", "x.example.co.uk" gives
        /// "example.co.uk"), or the reversed octets of a numeric host.
        /// </summary>
        public static string FormatLookupUrl(string link)
        {
            string host = link.Trim();
            int i = host.IndexOf("://", StringComparison.Ordinal);
            if (i >= 0) host = host.Substring(i + 3);
            int end = host.IndexOfAny(new char[] { '/', '?', '#', ':' });
            if (end >= 0) host = host.Substring(0, end);
            i = host.LastIndexOf('@');
            if (i >= 0) host = host.Substring(i + 1);
            host = host.Trim('.').ToLowerInvariant();

            IPAddress ip;
            string[] labels = host.Split('.');
            if (labels.Length == 4 && IPAddress.TryParse(host, out ip))
                return String.Join(".", new string[] { labels[3], labels[2], labels[1], labels[0] });
            int keep = (labels.Length > 2 && labels[labels.Length - 1].Length == 2 && labels[labels.Length - 2].Length <= 3) ? 3 : 2;
            if (labels.Length <= keep) return host;
            return String.Join(".", labels, labels.Length - keep, keep);
        }
    }
}
