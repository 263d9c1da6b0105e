using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.XPath;
using System.DirectoryServices;
using System.IO;
using Interop.ActiveDS;
using ADODB;
using QuariTo.Common;
using Logging = QuariTo.Logging;
using Registry = QuariTo.Registry;
using QuariTo.Registry;

namespace QuariTo.Exchange.Sisa
{
	public static class Context
	{
        #region Fields

        /// <summary>
        /// Null until assigned from outside; the lookups and parsers below call it directly.
        /// </summary>
        public static Logging.Log log = null;
        
        #endregion

		#region Properties

		public static string DomainName
		{
            get
            {
                // The override is read from the HKLM values of the product named in settings, and
                // Enum.Parse throws if that setting is not a ProductTypeEnum name. An empty
                // override falls back to ADSystemInfo's domain DNS name.
                string domainOverride = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaDomainOverride, "");
                if (domainOverride.Length > 0)
                    return domainOverride;
                else
                    return new ADSystemInfoClass().DomainDNSName;
            }
		}

        public static string[] DomainNameEx
        {
            get
            {
                // The same override may list several domains separated by '|': 'a.local|b.local'
                // gives two entries. An empty override or '||' gives none and falls back to a
                // single ADSystemInfo domain, so the array always has at least one element.
                string[] domainOverride = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaDomainOverride, "").Split(new Char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                if (domainOverride.Length == 0)
                {
                    domainOverride = new string[1];
                    domainOverride[0] = new ADSystemInfoClass().DomainDNSName;
                }
                return domainOverride;
            }
        }
		#endregion
		
		#region Constructor

		static Context()
		{
            
		}

		/// <summary>
		/// Cache from mail address to Sent Items URL, filled only by GetSendItemsUrl; nothing here
		/// removes entries.
		/// </summary>
		private static readonly Hashtable SentItemsFolderUrls = new Hashtable();

		#endregion

        public static string GetMailNickname(string emailAddress)
        {
            string nickname = "";
            try
            {
                DirectorySearcher search = new DirectorySearcher();
                // No search root is set, so the searcher uses its default domain; both SMTP: and
                // smtp: prefixes are listed so primary and secondary proxy entries are searched.
                search.Filter = string.Format("(&(objectClass=user)(|(proxyAddresses=SMTP:{0})(proxyAddresses=smtp:{0})))", AD.EscapeLdapFilterValue(emailAddress));
                search.PropertiesToLoad.Add("mailNickname");
                SearchResult result = search.FindOne();

                if (result != null)
                {
                    // A matched user without mailNickname makes [0] throw; the catch logs it and
                    // an empty string is returned, as it also is when no user matches.
                    nickname = (string)result.Properties["mailNickname"][0];
                }
            }
            catch (Exception e)
            {
                log.ErrorFormat("Error retrieving mailNickname for address {0}", emailAddress);
                log.Error(e);
            }

            return nickname;
        }

		/// <summary>
		/// Gets the Send Items folder URL for a mail address.
		/// </summary>
		/// <param name="mailAddress">Mail address</param>
		/// <returns>URL to Send Items folder</returns>
		public static string GetSendItemsUrl(string mailAddress)
		{
			// Hashtable gives null for a missing key, so only absent or null entries trigger a
			// lookup; an entry holding an empty string is returned as is on later calls.
			if (SentItemsFolderUrls[mailAddress] == null)
			{
                log.DebugFormat("Determining mailbox for address: [{0}]", mailAddress);
                string mailNickname = GetMailNickname(mailAddress);
                log.DebugFormat("mail address: [{0}] - mailNickname: [{1}]", mailAddress, mailNickname);

                log.DebugFormat("Determining smtp primary alias for address: [{0}]", mailAddress);
                String primarySmtpAddress = GetSmtpPrimaryAlias(mailAddress);
                log.DebugFormat("mail address: [{0}] - smtp primary alias: [{1}]", mailAddress, primarySmtpAddress);

                int atPos = 0;
                string primarySmtpName = "";
                // Takes the local part of the primary address: 'name@domain' gives 'name'. With no
                // '@', or one at position 0, the name stays empty.
                if ((atPos = primarySmtpAddress.IndexOf('@')) > 0)
                    primarySmtpName = primarySmtpAddress.Substring(0, atPos);

                // The nickname is tried first and the SMTP local part second; the two may be equal
                // or empty and both are tried anyway.
                List<string> aliases = new List<string>();
                aliases.Add(mailNickname);
                aliases.Add(primarySmtpName);
                foreach(string @alias in aliases)
                {
                    Connection systemConnection = null;
                    try
                    {
                        // Null when no candidate mailbox URL opened, in which case this alias
                        // contributes nothing.
                        systemConnection = GetMailboxConnection(@alias);
                        if (systemConnection != null)
                        {
                            if (systemConnection.Errors.Count > 0)
                                log.Error(Sisa.GetConnectionErrorInformation(systemConnection.Errors));

                            // Fallback chain: the connection-based lookup, then the address-only
                            // lookup, then the mailbox URL plus 'Sent Items', then plus 'Gesendete
                            // objekte'. Each step runs only if the previous ones left the entry
                            // null or empty.
                            SentItemsFolderUrls[mailAddress] = Sisa.GetSendItemsUrl(systemConnection, primarySmtpAddress);

                            if (string.IsNullOrEmpty((string)SentItemsFolderUrls[mailAddress]))
                            {
                                SentItemsFolderUrls[mailAddress] = Sisa.GetSendItemsUrl(primarySmtpAddress);
                            }

                            // If that didn't work either then form sent items url by
                            // translating mailbox url manually. Try english first and then
                            // german if english doesn't work.

                            if (string.IsNullOrEmpty((string)SentItemsFolderUrls[mailAddress]))
                            {
                                // GetMailboxUrl uses DomainName rather than each entry of
                                // DomainNameEx, so this URL can differ from the one the connection
                                // was opened with.
                                string url = string.Format("{0}/Sent Items",
                                        GetMailboxUrl(alias));
                                log.DebugFormat("Sent items url could not be detected. Trying English connection string: [{0}]", url);
                                if (Sisa.VerifyConnection(url))
                                    SentItemsFolderUrls[mailAddress] = url;
                            }

                            if (string.IsNullOrEmpty((string)SentItemsFolderUrls[mailAddress]))
                            {
                                string url = string.Format("{0}/Gesendete objekte",
                                        GetMailboxUrl(alias));
                                log.DebugFormat("Sent items url could not be detected. Trying German connection string: [{0}]", url);
                                if (Sisa.VerifyConnection(url))
                                    SentItemsFolderUrls[mailAddress] = url;
                            }
                        }
                    }
                    catch(Exception e)
                    {
                        log.Error(e);
                    }
                    finally
                    {
                        // Closes the connection only if it is open, and releases the COM object
                        // whenever one was created, so it is not held while the next alias is
                        // tried.
                        if (systemConnection != null)
                        {
                            if (systemConnection.State == (int)ConnectionStateEnum.adStateOpen)
                                systemConnection.Close();
                            Marshal.ReleaseComObject(systemConnection);
                            systemConnection = null;
                        }
                    }
                    // Stops at the first alias that yields a URL; if none does, the entry keeps
                    // whatever the last attempt stored.
                    if (!string.IsNullOrEmpty((string)SentItemsFolderUrls[mailAddress]))
                        break;
                }
			}

			log.DebugFormat("Mailaddress: [{0}] - Sent items url: [{1}]", mailAddress, (string)SentItemsFolderUrls[mailAddress]);
			// Null if no attempt ever stored a value.
			return (string)SentItemsFolderUrls[mailAddress];
		}

		public static string GetSmtpPrimaryAlias(string emailAddress)
		{
			string alias = "";
            DirectorySearcher search = null;

			try
			{
				search = new DirectorySearcher();

                search.Filter = string.Format("(&(objectClass=user)(|(proxyAddresses=SMTP:{0})(proxyAddresses=smtp:{0})))", AD.EscapeLdapFilterValue(emailAddress));
                search.PropertiesToLoad.Add("proxyAddresses");

                SearchResult result = search.FindOne();
                if (result != null)
                {
                    // Only the uppercase SMTP: entry marks the primary address, and Substring(5)
                    // strips that prefix: 'SMTP:name@domain' yields 'name@domain'. Lowercase
                    // entries are skipped, and if there is no uppercase entry the result stays
                    // empty.
                    foreach (string proxyAddress in result.Properties["proxyAddresses"])
                    {
                        if (proxyAddress.StartsWith("SMTP:"))
                        {
                            alias = proxyAddress.Substring(5);
                            break;
                        }
                    }
                }
			}
            catch (Exception e)
			{
				log.ErrorFormat("Error retrieving primary smtp alias for address {0}", emailAddress);
                log.Error(e);
			}

			return alias;
		}
        
        // This method returns the exchange store root location as
        // per registry override, metabase.xml or applicationHost.config,
        // depending what we find.
        // If the requesting machine is unable to read the above
        // mentioned .xml files and/or there is an error with the
        // parsing of the files, return an empty string.
        /// <summary>
        /// Gets stores ExStore Root Url
        /// </summary>
        /// <returns>Store root url</returns>
        private static string GetExchangeStoreRootLocationUrl()
        {
            // A non-empty registry override wins and skips the IIS file checks entirely.
            string storeLocation = Registry.RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Properties.Settings.Default.ProductTypeName), Constants.regSisaStoreLocationOverride, "");
            if (storeLocation.Length == 0)
            {
                // Check OS
                string fullName = Path.Combine(new string[] {
                    Environment.GetFolderPath(Environment.SpecialFolder.System), "inetsrv", "inetmgr.exe"});
                System.Diagnostics.FileVersionInfo versionInfo = File.Exists(fullName) ? System.Diagnostics.FileVersionInfo.GetVersionInfo(fullName) : null;
                int osVersion = versionInfo != null ? versionInfo.FileMajorPart : 0;
                // The IIS manager's major file version decides which config file is read: 7 means
                // applicationHost.config and 6 means MetaBase.xml. Any other version leaves the
                // location empty. If inetmgr.exe is missing, the location also stays empty.
                if (osVersion == 7)
                    storeLocation = ParseApplicationHostConfig();
                if (osVersion == 6)
                    storeLocation = ParseMetabaseXml();
            }
            return storeLocation;
        }

        private static XPathDocument LoadXPathDocument(string fullName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTDs are ignored and no resolver is set, so no external DTD or entity is fetched
            // while parsing.
            settings.DtdProcessing = DtdProcessing.Ignore;
            settings.XmlResolver = null;
            // XPathDocument reads the whole document in its constructor, so the reader can be
            // disposed right after.
            using (XmlReader reader = XmlReader.Create(fullName, settings))
                return new XPathDocument(reader);
        }

        private static string ParseMetabaseXml()
        {
            string storeRootLocation = "";
            string fullName = Path.Combine(new string[] {
                Environment.GetFolderPath(Environment.SpecialFolder.System), "inetsrv", "MetaBase.xml"});
            
            log.InfoFormat("Reading Exchange Store Root location url from metabase.xml : {0}", fullName);
            
            // A missing file is checked up front and only logged as a warning.
            if (!File.Exists(fullName))
            {
                log.WarnFormat("MetaBase.xml file not found! in [{0}]", fullName);
                return "";
            }

            #region metabase.xml parse methods

            try
            {
                XPathDocument doc = LoadXPathDocument(fullName);
                XPathNavigator nav = doc.CreateNavigator();
                String strPath, strReturn;

                XmlNamespaceManager nsmgr = new XmlNamespaceManager(nav.NameTable);
                // The metabase elements sit in a default namespace, and XPath 1.0 needs a prefix
                // to match such elements, hence the 'default' prefix mapped to that namespace.
                nsmgr.AddNamespace("default", "urn:microsoft-catalog:XML_Metabase_V64_0");

                XPathExpression xpathExpr = nav.Compile("//default:configuration/default:MBProperty/default:IIsWebVirtualDir[@Location='/LM/W3SVC/1/ROOT/Exchange']");
                xpathExpr.SetContext(nsmgr);

                XPathNodeIterator nodes = nav.Select(xpathExpr);
                // Exactly one matching virtual directory is accepted; zero or several leave the
                // result empty.
                if (nodes.Count == 1)
                {
                    nodes.MoveNext();
                    // nav is still on the root node, whose namespace URI is empty, so this reads
                    // the unqualified Path attribute.
                    strPath = nodes.Current.GetAttribute("Path", nav.NamespaceURI);
                    strReturn = strPath;

                    log.DebugFormat("Exchange Store Root location url = [{0}]", strReturn);

                    storeRootLocation = strReturn;
                }
            }
            catch (Exception e)
            {
                log.Error("Error parsing metabase.xml");
                log.Error(e);
            }

            #endregion

            return storeRootLocation;
        }

        private static string ParseApplicationHostConfig()
        {
            string storeRootLocation = "";
            string fullName = Path.Combine(new string[] {
                Environment.GetFolderPath(Environment.SpecialFolder.System), "inetsrv", "config", "applicationHost.config"});

            log.InfoFormat("Reading Exchange Store Root location url from applicationHost.config : {0}", fullName);

            #region applicationHost.config parsing methods

            // There is no existence check here: a missing or unreadable file throws from
            // LoadXPathDocument and ends in the catch with an empty result.
            try
            {
                XPathDocument doc = LoadXPathDocument(fullName);
                XPathNavigator nav = doc.CreateNavigator();
                String strPath, strReturn;

                // The '//' steps allow any nesting between the named elements; only the /Exchange
                // application of the 'SBS Web Applications' site is considered.
                XPathExpression xpathExpr = nav.Compile("//configuration//system.applicationHost//sites//site[@name='SBS Web Applications']//application[@path='/Exchange']//virtualDirectory");
                XPathNodeIterator nodes = nav.Select(xpathExpr);
                // As with the metabase, only a single match is used.
                if (nodes.Count == 1)
                {
                    nodes.MoveNext();
                    // The physicalPath attribute is read from the matched virtual directory,
                    // unqualified because nav sits on the root node.
                    strPath = nodes.Current.GetAttribute("physicalPath", nav.NamespaceURI);
                    strReturn = strPath;

                    log.DebugFormat("Exchange Store Root location url = [{0}]", strReturn);

                    storeRootLocation = strReturn;
                }
            }
            catch (Exception e)
            {
                log.Error("Error parsing applicationHost.config");
                log.Error(e);
            }

            #endregion

            return storeRootLocation;
        }

		public static string GetMailboxUrl(string alias)
		{
			string urlBase = "";

            //First look at registry so we have possibility to override store root location if it cannot read it from metabase.xml or applicationHost.config.
            urlBase = GetExchangeStoreRootLocationUrl();

            // A known root gives e.g. 'file:X:\store\name' for root 'X:\store' and alias 'name'.
            if (urlBase.Length != 0)// will be empty if can't read from metabase.xml nor registry
            {
                urlBase = "file:" + urlBase + "\\" + alias;
            }

            if (urlBase.Length == 0)
            {
                urlBase = string.Format("file://./backofficestorage/{0}/mbx/{1}", DomainName, alias);
            }

			return urlBase.ToString();
		}

        /// <summary>
        /// The caller owns the returned ADO connection and must close and release it, as
        /// GetSendItemsUrl does; null means no candidate URL opened.
        /// </summary>
        public static Connection GetMailboxConnection(string alias)
        {
            Connection conn = null;
            string urlBase = "";

            //First look at registry so we have possibility to override store root location if it cannot read it from metabase.xml or applicationHost.config.
            urlBase = GetExchangeStoreRootLocationUrl();

            if (urlBase.Length != 0)// will be empty if can't read from metabase.xml nor registry
            {
                urlBase = "file:" + urlBase + "\\" + alias;
                log.DebugFormat("Attempting to use URL '{0}'", urlBase);
                try
                {
                    // An exception from Sisa.GetConnection is treated like a null result and moves
                    // on to the domain-based URLs.
                    conn = Sisa.GetConnection(urlBase);
                }
                catch
                {
                    conn = null;
                }
            }

            // Reached when no store root is known or its URL did not open.
            if ((conn == null) || (urlBase.Length == 0))
            {
                //Next try with SisaDomainOverride since get domain name (with new adsysteminfo) might give domain already migrated
                //and connection string cannot be guaranteed to be successfull.
                if (DomainNameEx.Length > 0)
                {
                    log.Debug("Attempting to us SisaDomainOverride to build URL...");
                    // Domains are tried in listed order until one opens; null or empty entries are
                    // skipped.
                    foreach (string domain in DomainNameEx)
                    {
                        if (!string.IsNullOrEmpty(domain))
                        {
                            urlBase = string.Format("file://./backofficestorage/{0}/mbx/{1}", domain, alias);
                            log.DebugFormat("Attempting to use URL '{0}'", urlBase);
                            try
                            {
                                conn = Sisa.GetConnection(urlBase);
                            }
                            catch
                            {
                                conn = null;
                            }
                            if (conn != null)
                                break;
                        }
                    }
                }
            }
            // Null if neither the store-root URL nor any domain URL produced a connection.
            return conn;
        }
	}
}
