using System;
using System.Collections.Generic;
using System.Text;

namespace QuariTo.Exchange
{
    public static class ActiveDirectory
    {
        /// <summary>
        /// Ensures that the path starts with 'LDAP://'.
        /// </summary>
        /// <param name="path">The path to validate.</param>
        public static string ValidatePath(string path)
        {
            if (!path.ToUpper().StartsWith("LDAP://"))
                return String.Format("LDAP://{0}", path);
            else
                return path;
        }

        /// <summary>
        /// Escapes a value so it can be safely placed inside an LDAP search filter.
        /// </summary>
        /// <param name="value">The value to escape.</param>
        private static string EscapeFilterValue(string value)
        {
            // Null and empty values are returned as they are, so a null account name ends up as an
            // empty value in the filter.
            if (String.IsNullOrEmpty(value))
                return value;

            // Each special character becomes a backslash followed by its two-digit hex code, e.g.
            // "a*b" becomes "a\2ab", so it is matched literally rather than read as a wildcard or
            // grouping.
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(c); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Gets a Mailbox Alias based on an e-mail address.
        /// </summary>
        /// <param name="emailAddress">The user's e-mail address.</param>
        public static string GetMailNickname(string emailAddress)
        {
            string mailAlias = "";
            // The Boolean result is dropped; a failed lookup simply yields the empty string.
            TryGetMailNickname(emailAddress, out mailAlias);
            return mailAlias;
        }

        /// <summary>
        /// Tries to retrieve an account's Mailbox Alias (e.g. 'MailNickname') base on the e-mail address provided.
        /// </summary>
        /// <param name="emailAddress">The user's e-mail address.</param>
        /// <param name="emailAlias">Returns the mailbox alias or an empty string if the alias could not be obtained.</param>
        public static bool TryGetMailNickname(string emailAddress, out string emailAlias)
        {
            emailAlias = "";

            try
            {
                System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher();
                // proxyAddresses entries carry a type prefix, so both the primary "SMTP:" and
                // secondary "smtp:" forms are matched; the address is escaped so that characters
                // like '*' or ')' cannot change the filter.
                ds.Filter = String.Format("(&(objectClass=user)(|(proxyAddresses=SMTP:{0})(proxyAddresses=smtp:{0})))", EscapeFilterValue(emailAddress));
                ds.PropertiesToLoad.Add("mailNickname");
                System.DirectoryServices.SearchResult sr = ds.FindOne();
                // Reading index 0 throws if the matched user has no mailNickname; the catch below
                // turns that into a false result.
                if (sr != null)
                    emailAlias = (string)sr.Properties["mailNickname"][0];
            }
            catch
            {
                // if there's a problem we'll just return an empty string.
            }

            // An empty alias and a failed lookup both give false, so the result is the only sign
            // of success.
            return emailAlias.Length > 0;
        }

        /// <summary>
        /// Tries to get the name of the Exchange Server that hosts the user's mailbox base on the account's SAM Account Name.
        /// </summary>
        /// <param name="samAccountName">The user's SAM Account Name.</param>
        public static string GetExchangeServerName(string samAccountName)
        {
            string exchangeServerName = null;
            // Null is returned when the server could not be found, since the out value starts as
            // null.
            TryGetExchangeServerName(samAccountName, out exchangeServerName);
            return exchangeServerName;
        }

        /// <summary>
        /// Tries to get the name of the Exchange server that hosts the user's mailbox base on the account's SAM Account Name.
        /// </summary>
        /// <param name="samAccountName">The user's SAM Account Name.</param>
        /// <param name="serverName">Returns the name of the user's exchange server.</param>
        public static bool TryGetExchangeServerName(string samAccountName, out string serverName)
        {
            serverName = null;
            try
            {
                System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher();
                ds.Filter = String.Format("(&(objectClass=user)(samAccountName={0}))", EscapeFilterValue(samAccountName));
                System.DirectoryServices.SearchResult sr = ds.FindOne();
                if (sr != null)
                {
                    // Each hop follows a distinguished-name value stored on the previous object,
                    // user to mailbox database to owning server; if any attribute is absent the
                    // chain stops and serverName stays null.
                    System.DirectoryServices.DirectoryEntry storeEntry = new System.DirectoryServices.DirectoryEntry(sr.Path);
                    if (storeEntry.Properties.Contains("homeMDB"))
                    {
                        storeEntry = new System.DirectoryServices.DirectoryEntry(ValidatePath((string)storeEntry.Properties["homeMDB"][0]));
                        if (storeEntry.Properties.Contains("msExchOwningServer"))
                        {
                            storeEntry = new System.DirectoryServices.DirectoryEntry(ValidatePath((string)storeEntry.Properties["msExchOwningServer"][0]));
                            if (storeEntry.Properties.Contains("name"))
                            {
                                // Property names are looked up case-insensitively, so "NAME" reads
                                // the same attribute that was checked as "name".
                                serverName = (string)storeEntry.Properties["NAME"][0];
                            }
                        }
                    }
                }
            }
            catch
            {
                // if there's a problem we'll just return false.
            }
            return !String.IsNullOrEmpty(serverName);
        }

        /// <summary>
        /// The version number returned from Microsoft Exchange
        /// </summary>
        [Serializable()]
        public enum ExchangeVersion
        {
            Exchange2000,
            Exchange2003,
            Exchange2007,
            Exchange2010,
            Unknown,
            E2000 = Exchange2000,
            E2003 = Exchange2003,
            E2007 = Exchange2007,
            E2010 = Exchange2010,
            Ex2k = Exchange2000,
            Ex2k3 = Exchange2003,
            Ex2k7 = Exchange2007,
            Ex2k10 = Exchange2010
        }

        /// <summary>
        /// Retrieves the Exchnage Version Number based on a user's SAM Account Name
        /// </summary>
        /// <param name="samAccountName">The user's SAM account name.</param>
        public static ExchangeVersion GetExchangeVersion(string samAccountName)
        {
            ExchangeVersion exchangeVersion = ExchangeVersion.Unknown;
            // Unknown is returned both when the account has no mailbox server and when the version
            // attribute is absent.
            TryGetExchangeVersion(samAccountName, out exchangeVersion);
            return exchangeVersion;
        }

        /// <summary>
        /// Tries to retrieve the Exchange Version Number based on a user's SAM Account Name
        /// </summary>
        /// <param name="samAccountName">The user's SAM account name.</param>
        /// <param name="version">Returns the major version number of the Exchange server the user's mailbox resides on.</param>
        public static bool TryGetExchangeVersion(string samAccountName, out ExchangeVersion version)
        {
            version = ExchangeVersion.Unknown;
            // Unlike the other Try methods, no exception is caught here, so a directory failure or
            // a versionNumber that is not an int escapes to the caller instead of returning false.
            System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher();
            ds.Filter = String.Format("(&(objectClass=user)(samAccountName={0}))", EscapeFilterValue(samAccountName));
            System.DirectoryServices.SearchResult sr = ds.FindOne();
            if (sr != null)
            {
                System.DirectoryServices.DirectoryEntry storeEntry = new System.DirectoryServices.DirectoryEntry(sr.Path);
                if (storeEntry.Properties.Contains("homeMDB"))
                {
                    storeEntry = new System.DirectoryServices.DirectoryEntry(ValidatePath((string)storeEntry.Properties["homeMDB"][0]));
                    if (storeEntry.Properties.Contains("msExchOwningServer"))
                    {
                        storeEntry = new System.DirectoryServices.DirectoryEntry(ValidatePath((string)storeEntry.Properties["msExchOwningServer"][0]));
                        if (storeEntry.Properties.Contains("versionNumber"))
                        {
                            int exchMajorVersion = (int)storeEntry.Properties["versionNumber"][0];
                            // versionNumber holds the owning server's raw directory value, not a
                            // plain major number; only these thresholds decide the bucket, e.g.
                            // 6944 gives Exchange2000 and 1912345678 gives Exchange2007. A value
                            // of 1930000000 or more always maps to Exchange2010.
                            if (exchMajorVersion < 7000)
                                version = ExchangeVersion.Exchange2000;
                            else if (exchMajorVersion < 1900000000)
                                version = ExchangeVersion.Exchange2003;
                            else if (exchMajorVersion < 1930000000)
                                version = ExchangeVersion.Exchange2007;
                            else
                                version = ExchangeVersion.Exchange2010;
                        }
                    }
                }
            }

            return version != ExchangeVersion.Unknown;
        }

        /// <summary>
        /// Gets the primary SMTP e-mail address of a user based on that user's SAM Account Name.
        /// </summary>
        /// <param name="samAccountName">The user's SAM Account Name.</param>
        public static string GetSmtpPrimaryEmailAddress(string samAccountName)
        {
            // A DirectoryEntry with no path binds to the default naming context of the current
            // domain; it is disposed once the search returns.
            using (System.DirectoryServices.DirectoryEntry rootDE = new System.DirectoryServices.DirectoryEntry())
            {
                return GetSmtpPrimaryEmailAddress(rootDE, samAccountName);
            }
        }

        /// <summary>
        /// Gets the primary SMTP e-mail address of a user based on that user's SAM Account Name.
        /// <param name="de">An already open DirectoryEntry.</param>
        /// <param name="samAccountName">The user's SAM Account Name.</param>
        /// </summary>
        public static string GetSmtpPrimaryEmailAddress(System.DirectoryServices.DirectoryEntry de, string samAccountName)
        {
            // The searcher is rooted at the caller's entry, which is left open for the caller to
            // dispose.
            using (System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher(de))
            {
                ds.Filter = String.Format("(&(objectClass=user)(samAccountName={0}))", EscapeFilterValue(samAccountName));
                ds.PropertiesToLoad.Add("proxyAddresses");
                System.DirectoryServices.SearchResult sr = ds.FindOne();
                if (sr != null)
                {
                    foreach (string address in sr.Properties["proxyAddresses"])
                    {
                        // The prefix check is case-sensitive on purpose: the upper-case "SMTP:"
                        // entry is the primary address, while lower-case "smtp:" entries are
                        // secondary ones and are skipped.
                        if (address.StartsWith("SMTP:"))
                        {
                            return address.Substring(5);
                        }
                    }
                }
            }
            // Reached both when no user matches and when the user has no primary SMTP entry, so
            // callers cannot tell those two cases apart from the message.
            throw new Exception(String.Format("Email address for account '{0}' not found.", samAccountName));
        }

        /// <summary>
        /// Gets a list of SMTP email addresses for an account based on their SAM Account Name.
        /// </summary>
        /// <param name="samAccountName">The user's SAM Account Name.</param>
        public static string[] GetSmtpEmailAddresses(string samAccountName)
        {
            using (System.DirectoryServices.DirectoryEntry rootDE = new System.DirectoryServices.DirectoryEntry())
            {
                return GetSmtpEmailAddresses(rootDE, samAccountName);
            }
        }

        /// <summary>
        /// Gets a list of SMTP email addresses for an account based on their SAM Account Name.
        /// </summary>
        /// <param name="de">An already open DirectoryEntry.</param>
        /// <param name="samAccountName">The user's SAM Account Name.</param>
        public static string[] GetSmtpEmailAddresses(System.DirectoryServices.DirectoryEntry de, string samAccountName)
        {
            List<string> emailAccounts = new List<string>();
            using (System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher(de))
            {
                ds.Filter = String.Format("(&(objectClass=user)(samAccountName={0}))", EscapeFilterValue(samAccountName));
                ds.PropertiesToLoad.Add("proxyAddresses");
                System.DirectoryServices.SearchResult sr = ds.FindOne();
                if (sr != null)
                {
                    foreach (string address in sr.Properties["proxyAddresses"])
                    {
                        // Here the prefix is upper-cased first, so both the primary "SMTP:" entry
                        // and the secondary "smtp:" entries are returned, in directory order.
                        if (address.ToUpper().StartsWith("SMTP:"))
                            emailAccounts.Add(address.Substring(5));
                    }
                }
            }
            // An unknown account or one with no SMTP entries gives an empty array, never null and
            // never an exception from this method itself.
            return emailAccounts.ToArray();
        }
    }
}
