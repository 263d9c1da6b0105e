/*
 * Locates Exchange mailbox stores and the mailbox users of a store in Active Directory through
 * LDAP searches, and returns their ADsPaths. Search roots are built by reading the configuration
 * or default naming context from rootDSE and putting a relative container in front of it. Each of
 * the four store and mailbox lookups collects hits in a SortedList keyed by cn plus a fresh GUID
 * and then copies the values out, so results come back ordered by cn and same-named objects do not
 * collide. Those lookups swallow directory errors, dispose their searcher and root, and report
 * success as a non-empty list.
 */
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Text;

namespace QuariTo.Exchange.Sisa
{
    /// <summary>
    /// Helper class to get AD configuration data.
    /// </summary>
    public class AD
    {
        #region Methods

        /// <summary>
        /// Gets collecion of store paths found in AD in the Configuration Root.
        /// </summary>
        /// <param name="storePaths">Collecion of store paths found</param>
        /// <returns>True if it considers it has found some store paths</returns>
        public static bool GetMailboxStorePaths(out List<string> storePaths)
        {
            // storePaths is assigned before the try so the out parameter is set on every path; if
            // anything in the try throws, it stays empty and the method returns false.
            storePaths = new List<string>();
            // Keys are cn followed by a new GUID, so two stores both named 'Mailbox Database' get
            // distinct keys and Add does not throw for the duplicate name, while the values still
            // come out sorted by cn.
            SortedList<string, string> storePathsFound = new SortedList<string, string>();

            DirectoryEntry searchRoot = null;
            DirectorySearcher search = null;

            try
            {
                string filter = "(objectClass=msExchPrivateMDB)";
                searchRoot =
                    new DirectoryEntry(ObjectConfigurationNamingContext("CN=Microsoft Exchange,CN=Services"));
                search = new DirectorySearcher(searchRoot, filter, null, SearchScope.Subtree);
                foreach (SearchResult result in search.FindAll())
                {                    
                    // Indexing cn with [0] throws for a result without cn, which ends the whole
                    // search in the catch with an empty result.
                    storePathsFound.Add(string.Format("{0}{1}", result.Properties["cn"][0], System.Guid.NewGuid()), result.Path);
                }

                // Copied out only after the loop finishes, so a failure partway through leaves the
                // caller with no paths rather than a partial list.
                storePaths = new List<string>(storePathsFound.Values);

            }
            catch
            {
                //Bollox!Results stay, keep the initial value
            }
            finally
            {
                if (search != null)
                    search.Dispose();

                if (searchRoot != null)
                    searchRoot.Dispose();
            }

            // True means at least one store; false covers both "no stores" and "search failed",
            // which the caller cannot tell apart.
            return storePaths.Count > 0;
        }

        /// <summary>
        /// Gets the store paths found in AD associated with a server
        /// </summary>
        /// <param name="serverName">Server's netbios name</param>
        /// <param name="storePaths">Collecion of store paths found</param>
        /// <returns>True if it considers it has found some store paths</returns>
        public static bool GetMailboxStorePaths(string serverName, out List<string> storePaths)
        {
            storePaths = new List<string>();
            SortedList<string, string> storePathsFound = new SortedList<string, string>();

            DirectoryEntry searchRoot = null;
            DirectorySearcher search = null;

            try
            {
                // Three steps: find the computer object by name in the default domain, find the
                // Exchange server object of the same name in the configuration container, then
                // collect the mailbox databases beneath that server object. The name is escaped,
                // so 'SRV(1)' becomes 'SRV\281\29'.
                string filter = string.Format("(&(objectClass=computer)(name={0}))", EscapeLdapFilterValue(serverName));
                search = new DirectorySearcher(new DirectoryEntry(), filter, new string[] { }, SearchScope.Subtree);
                SearchResult result = search.FindOne();

                if (result != null)
                {
                    // get msExchExchangeServer object on this computer
                    searchRoot = result.GetDirectoryEntry();
                    // The name is taken from the bound computer entry, so the server object is
                    // matched on the directory's spelling of the name rather than the caller's.
                    filter = string.Format("(&(objectClass=msExchExchangeServer)(name={0}))", searchRoot.Properties["name"][0].ToString());
                    // The server object lives in the configuration naming context, not the domain,
                    // so the search root switches there.
                    searchRoot = new DirectoryEntry(ObjectConfigurationNamingContext("CN=Microsoft Exchange,CN=Services"));
                    search = new DirectorySearcher(searchRoot, filter, new string[] { }, SearchScope.Subtree);
                    result = search.FindOne();

                    if (result != null)
                    {
                        filter = "(objectClass=msExchPrivateMDB)";
                        searchRoot = new DirectoryEntry(FormatPath(result.Path));
                        search = new DirectorySearcher(searchRoot, filter, null, SearchScope.Subtree);
                        foreach (SearchResult child in search.FindAll())
                        {
                            storePathsFound.Add(string.Format("{0}{1}", child.Properties["cn"][0], System.Guid.NewGuid()),
                                                child.Path);
                        }

                        storePaths = new List<string>(storePathsFound.Values);
                    }
                }
            }
            catch
            {
                //Bollox!Results stay, keep the initial value
            }
            finally
            {
                if (search != null)
                    search.Dispose();

                if (searchRoot != null)
                    searchRoot.Dispose();
            }

            return storePaths.Count > 0;
        }

        /// <summary>
        /// Same first two steps as the serverName overload, but databases are matched by their
        /// msExchOwningServer attribute anywhere under the Exchange services container, not by
        /// position beneath the server object. This also finds databases stored outside the server
        /// object's subtree. Returns true only when at least one store was found; errors leave the
        /// list empty.
        /// </summary>
        public static bool GetMailboxStorePathsEx2010(string serverName, out List<string> storePaths)
        {
            storePaths = new List<string>();
            SortedList<string, string> storePathsFound = new SortedList<string, string>();

            DirectoryEntry searchRoot = null;
            DirectorySearcher search = null;

            try
            {
                string filter = string.Format("(&(objectClass=computer)(name={0}))", EscapeLdapFilterValue(serverName));
                search = new DirectorySearcher(new DirectoryEntry(), filter, new string[] { }, SearchScope.Subtree);
                SearchResult result = search.FindOne();

                if (result != null)
                {
                    // exchange 2010, get msExchExchangeServer object on this computer
                    searchRoot = result.GetDirectoryEntry();
                    filter = string.Format("(&(objectClass=msExchExchangeServer)(name={0}))", searchRoot.Properties["name"][0].ToString());
                    searchRoot = new DirectoryEntry(ObjectConfigurationNamingContext("CN=Microsoft Exchange,CN=Services"));
                    search = new DirectorySearcher(searchRoot, filter, new string[] { }, SearchScope.Subtree);
                    result = search.FindOne();

                    if (result != null)
                    {
                        // get all mailbox stores on this exchange server using the configuration naming context
                        filter = string.Format("(&(objectClass=msExchPrivateMDB)(msExchOwningServer={0}))", EscapeLdapFilterValue(result.Properties["distinguishedName"][0].ToString()));
                        // searchRoot still refers to the configuration container used for the
                        // server search, so the database search covers that whole container.
                        search = new DirectorySearcher(searchRoot, filter, null, SearchScope.Subtree);
                        foreach (SearchResult child in search.FindAll())
                        {
                            storePathsFound.Add(string.Format("{0}{1}", child.Properties["cn"][0], System.Guid.NewGuid()), child.Path);
                        }
                        storePaths = new List<string>(storePathsFound.Values);
                    }
                }
            }
            catch
            {
                //Bollox!Results stay, keep the initial value
            }
            finally
            {
                if (search != null)
                    search.Dispose();

                if (searchRoot != null)
                    searchRoot.Dispose();
            }

            return storePaths.Count > 0;
        }

        /// <summary>
        /// Gets the list of mailboxes for a given store
        /// </summary>
        /// <param name="storePath">Store path to get mailboxes for</param>
        /// <param name="userPaths">Found users associated with the store</param>
        /// <returns>True if it considers it has found some users</returns>
        public static bool GetMailboxes(string storePath, out List<string> userPaths)
        {
            userPaths = new List<string>();
            SortedList<string, string> userPathsFound = new SortedList<string, string>();

            DirectoryEntry searchRoot = null;
            DirectorySearcher search = null;

            try
            {
                // The store is bound only to read its distinguishedName, because homeMDB on user
                // objects holds the store's DN, not its ADsPath.
                searchRoot = new DirectoryEntry(FormatPath(storePath));
                // The negated clause also keeps users that have no msExchHideFromAddressLists
                // value, because an absent attribute does not equal TRUE.
                string filter = string.Format("(&(objectClass=user)(homeMDB={0})(!(msExchHideFromAddressLists=TRUE)))",
                                              EscapeLdapFilterValue(searchRoot.Properties["distinguishedName"][0].ToString()));
                // Users live in the domain naming context, so the search moves from the store
                // entry to the domain root.
                searchRoot = new DirectoryEntry(DefaultDomainNamingContext());
                search = new DirectorySearcher(searchRoot, filter, new string[] { }, SearchScope.Subtree);
                foreach (SearchResult result in search.FindAll())
                {
                    // Same cn-plus-GUID key as the store lookups, so users sharing a cn keep
                    // separate entries.
                    userPathsFound.Add(string.Format("{0}{1}", result.Properties["cn"][0], System.Guid.NewGuid()), result.Path);
                }

                userPaths = new List<string>(userPathsFound.Values);

            }
            catch
            {
                //Bollox!Results stay, keep the initial value
            }
            finally
            {
                if (search != null)
                    search.Dispose();

                if (searchRoot != null)
                    searchRoot.Dispose();
            }

            return userPaths.Count > 0;
        }

        public static DirectoryEntry GetDirectoryEntry(string path)
        {
            return new DirectoryEntry(FormatPath(path));
        }

        #endregion

        private static string DefaultDomainNamingContext()
        {
            return DefaultDomainNamingContext("");
        }

        private static string DefaultDomainNamingContext(string dc)
        {
            return "LDAP://" + ((dc.Length > 0) ? dc + "/" : "") + getNamingContext(dc, "defaultNamingContext");
        }
        private static string ObjectConfigurationNamingContext(string prefix)
        {
            return ObjectConfigurationNamingContext("", prefix);
        }
        private static string ObjectConfigurationNamingContext(string dc, string prefix)
        {
            return "LDAP://" + ((dc.Length > 0) ? dc + "/" : "") + prefix + "," +
                   getNamingContext(dc, "configurationNamingContext");
        }

        private static string getNamingContext(string dc, string context)
        {
            string attributeValue = "";
            DirectoryEntry rootDSE = new DirectoryEntry();
            try
            {
                // rootDSE is bound fresh on every call; there is no cached naming context.
                rootDSE.Path = "LDAP://" + ((dc.Length > 0) ? dc + "/" : "") + "rootDSE";
                // Throws if the attribute is missing; finally still closes and disposes the entry
                // before the exception reaches the caller.
                attributeValue = rootDSE.Properties[context][0].ToString();
            }
            finally
            {
                rootDSE.Close();
                rootDSE.Dispose();
            }
            return attributeValue;
        }

        private static string FormatPath(string path)
        {
            if (!path.ToUpper().StartsWith("LDAP://"))
                path = path.Insert(0, "LDAP://");

            return path;
        }

        internal static string EscapeLdapFilterValue(string value)
        {
            // Null or empty input is returned as is.
            if (string.IsNullOrEmpty(value))
                return value;

            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                // Escapes the LDAP filter metacharacters as a backslash plus two hex digits, e.g.
                // 'a*b(c)' becomes 'a\2ab\28c\29'; every other character passes through unchanged.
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
    }
}
