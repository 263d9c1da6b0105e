using System;
using System.Net.Mail;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Splits an address as written in a header ("Name" &lt;user@domain&gt;) into its display name
    /// and address; text that is not an address is returned as the address with an empty name.
    /// </summary>
    internal static class SMTP
    {
        private static MailAddress Parse(string address)
        {
            try
            {
                return new MailAddress(address.Trim());
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static string GetEmailName(string address)
        {
            MailAddress parsed = Parse(address);
            return parsed == null ? "" : parsed.DisplayName;
        }

        public static string GetEmailAddress(string address)
        {
            MailAddress parsed = Parse(address);
            return parsed == null ? address.Trim() : parsed.Address;
        }
    }
}
