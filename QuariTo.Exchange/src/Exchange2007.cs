/*
 * Wraps one mailbox, named by an email address and optional credentials, and works on it in two
 * ways: editing the hidden OWA user-options item through ExOLEDB, and calling Exchange Web Service
 * operations. The OWA setters first look up the item's path in one ExOLEDB session, then open a
 * second session to read its XML property, add or overwrite `e` entries keyed by their `k`
 * attribute, and write the whole document back. The EWS methods first resolve a samAccountName and
 * a server name, reading and filling a static cache shared by every instance, then open one
 * ExchangeWebService session per call. UpdateSentItemsItemEWS polls Sent Items until it finds a
 * match or a deadline passes, and prepends a Bcc header block to the new content before it writes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using QuariTo.Exchange.EWS;
using System.Xml;
using System.Drawing;

namespace QuariTo.Exchange {

    public class Exchange2007 : IDisposable {

        /// <summary>
        /// Static, so it is shared by every instance in the process. Keys are "samAccountName_"
        /// plus the email address, and "exchangeServerName_" plus the samAccountName. A value
        /// written by one instance is read by every later instance for the same address or account,
        /// which avoids repeating the Active Directory lookups.
        /// </summary>
        private static BufferedList _persistantCache = new BufferedList();

        /// <summary>
        /// With this constructor UserName and Password stay null, and those nulls are passed
        /// unchanged to every ExOLEDB and ExchangeWebService session.
        /// </summary>
        public Exchange2007(string emailAddress) {
            _emailAddress = emailAddress;
        }

        public Exchange2007(string emailAddress, string userName, string password)
            : this(emailAddress) {
            _userName = userName;
            _password = password;
        }

        private string _emailAlias = null;
        /// <summary>
        /// The alias is looked up from the email address on the first read while it is null or
        /// empty. The setter lets a caller supply it and skip the lookup; setting it back to null
        /// or empty makes the next read look it up again. Only the ExOLEDB sessions use it, because
        /// the EWS methods resolve the account name through the static cache.
        /// </summary>
        public string EmailAlias {
            get {
                if (string.IsNullOrEmpty(_emailAlias))
                    _emailAlias = ActiveDirectory.GetMailNickname(_emailAddress);
                return _emailAlias;
            }
            set {
                _emailAlias = value;
            }
        }
        private string _emailAddress;
        public string EmailAddress {
            get {
                return _emailAddress;
            }
        }

        private List<string> _domainNames = new List<string>();
        /// <summary>
        /// Every ExOLEDB session receives this list. It starts empty, and the setter replaces the
        /// list reference instead of copying items into it.
        /// </summary>
        public List<string> DomainNames {
            get { return _domainNames; }
            set { _domainNames = value; }
        }

        private string _userName;
        public string UserName {
            get { return _userName; }
        }

        private string _password;
        public string Password {
            get { return _password; }
        }

        #region OWA manipulation

        /// <summary>
        /// Searches the whole non-IPM subtree deeply for hidden non-folder items whose message
        /// class is the OWA user-options class, and asks only for DAV:href. Exactly one match is
        /// required. A count of zero or more than one, or a null href, raises
        /// OWANotConfiguredException carrying the email address. The session is disposed before the
        /// path is returned, so callers open their own session to read and write the item.
        /// </summary>
        private string GetOWAUserConfigurationObjectPath() {
            using (ExOLEDB odb = new ExOLEDB(EmailAlias, DomainNames, UserName, Password)) {
                //Find the hidden OWA user options item (Configuration.OWA.UserOptions)
                List<string> propertiesToFind = new List<string>();
                propertiesToFind.Add("DAV:href");
                Dictionary<string, object> restrictions = new Dictionary<string, object>();
                restrictions.Add("DAV:isfolder", false);
                restrictions.Add("DAV:ishidden", true);
                restrictions.Add("http://schemas.microsoft.com/exchange/outlookmessageclass", "IPM.Configuration.OWA.UserOptions");
                List<Dictionary<string, object>> objects = odb.FindProperties("/NON_IPM_SUBTREE", propertiesToFind, restrictions, ExOLEDB.SearchScope.Deep);

                // The count test comes first, so an empty result throws the intended exception
                // rather than an index error on objects[0].
                if (objects.Count != 1 || objects[0]["DAV:href"] == null)
                    throw new OWANotConfiguredException(this.EmailAddress);

                return (string)objects[0]["DAV:href"];
            }
        }

        /// <summary>
        /// Turns on the auto-add entry and then writes the signature into the HTML or the
        /// plain-text entry, depending on the format; the entry for the other format is left as it
        /// was. Any other SignatureFormat value updates only the auto-add entry. The signature is
        /// stored verbatim after its prefix, and XmlElement.SetAttribute escapes markup characters
        /// when the document is serialized.
        /// </summary>
        public void SetOWASignature(string signature, SignatureFormat signatureType) {

            // The path lookup opens and closes its own session before this one opens, so two
            // ExOLEDB sessions are used one after the other.
            string xmlDataObjectPath = GetOWAUserConfigurationObjectPath();

            using (ExOLEDB odb = new ExOLEDB(EmailAlias, DomainNames, UserName, Password)) {

                // The property is read as bytes and decoded with Encoding.Default. The final write
                // encodes with the same Encoding.Default, so the blob makes its round trip through
                // a single encoding.
                string xmlData = Encoding.Default.GetString((byte[])odb.GetProperty(xmlDataObjectPath, "http://schemas.microsoft.com/mapi/proptag/0x7C070102"));
                XmlDocument xmlDocument = new XmlDocument();
                // LoadXml throws XmlException if the blob is not well-formed, and in that case
                // nothing is written back.
                xmlDocument.LoadXml(xmlData);

                // The XPath matches an existing entry by its k attribute. When there is none, a
                // new `e` element is appended under UserConfiguration/Data. If that Data node is
                // missing, SelectSingleNode returns null and AppendChild throws
                // NullReferenceException.
                XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-autoaddsignature']");
                if (xmlElement == null) {
                    xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                    xmlElement.SetAttribute("k", "18-autoaddsignature");
                }
                // The value is overwritten whether the entry already existed or was just created.
                xmlElement.SetAttribute("v", "3-True");

                switch (signatureType) {
                    case SignatureFormat.HTML:
                        xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-signaturehtml']");
                        if (xmlElement == null) {
                            xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                            xmlElement.SetAttribute("k", "18-signaturehtml");
                        }
                        // For example, the signature "Regards" becomes v="18-Regards".
                        xmlElement.SetAttribute("v", string.Format("18-{0}", signature));
                        break;

                    case SignatureFormat.PlainText:
                        xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-signaturetext']");
                        if (xmlElement == null) {
                            xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                            xmlElement.SetAttribute("k", "18-signaturetext");
                        }
                        xmlElement.SetAttribute("v", string.Format("18-{0}", signature));
                        break;
                }

                // The whole serialized document replaces the property in one write. If any earlier
                // step threw, the stored item is left unchanged.
                odb.SetProperty(xmlDataObjectPath, "http://schemas.microsoft.com/mapi/proptag/0x7C070102", Encoding.Default.GetBytes(xmlDocument.OuterXml));
            }
        }

        /// <summary>
        /// Uses the same read, edit and write cycle as SetOWASignature, here on four entries: font
        /// name, size, style flags and color. Size, style and color go through FontUtils, and the
        /// name is written directly, so "Arial" becomes v="18-Arial". A null font throws
        /// NullReferenceException at font.Name after the XML has been loaded, and nothing is saved.
        /// </summary>
        public void SetOWAFont(Font font, Color color) {
            string xmlDataObjectPath = GetOWAUserConfigurationObjectPath();

            using (ExOLEDB odb = new ExOLEDB(EmailAlias, DomainNames, UserName, Password)) {

                string xmlData = Encoding.Default.GetString((byte[])odb.GetProperty(xmlDataObjectPath, "http://schemas.microsoft.com/mapi/proptag/0x7C070102"));
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(xmlData);

                XmlElement xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-composefontname']");
                if (xmlElement == null) {
                    xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                    xmlElement.SetAttribute("k", "18-composefontname");
                }
                xmlElement.SetAttribute("v", string.Format("18-{0}", font.Name));

                xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-composefontsize']");
                if (xmlElement == null) {
                    xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                    xmlElement.SetAttribute("k", "18-composefontsize");
                }
                // font.Size is in the font's own Unit. FontUtils converts it to the stored value,
                // and that converted value follows the "9-" prefix.
                xmlElement.SetAttribute("v", string.Format("9-{0}", FontUtils.GetOWAHtmlFontSize(font.Size)));

                xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-composefontflags']");
                if (xmlElement == null) {
                    xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                    xmlElement.SetAttribute("k", "18-composefontflags");
                }
                // font.Style is a FontStyle flag set. FontUtils turns the combination into the
                // stored number.
                xmlElement.SetAttribute("v", string.Format("9-{0}", FontUtils.GetOWAFontFlags(font.Style)));

                xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data/e[@k='18-composefontcolor']");
                if (xmlElement == null) {
                    xmlElement = (XmlElement)xmlDocument.SelectSingleNode("UserConfiguration/Data").AppendChild(xmlDocument.CreateElement("e"));
                    xmlElement.SetAttribute("k", "18-composefontcolor");
                }
                xmlElement.SetAttribute("v", string.Format("18-{0}", FontUtils.GetOWAFontColor(color)));
                // All four edits reach the store in this one SetProperty call, after the last
                // entry has been set.
                odb.SetProperty(xmlDataObjectPath, "http://schemas.microsoft.com/mapi/proptag/0x7C070102", Encoding.Default.GetBytes(xmlDocument.OuterXml));
            }
        }
        
        #endregion OWA manipulation

        #region Exchange Web Service commands

        /// <summary>
        /// Forwards with a null id, which selects the attribute-search branch of the main overload,
        /// and discards the returned update type.
        /// </summary>
        public void UpdateSentItemsItemEWS(string messageId, string subject, string threadContent,
                string threadIndex, DateTime dateSent, byte[] newContent, TimeSpan timeoutSpan, TimeSpan retryInterval,
                string overrideExchangeServer, TimeSpan dateSubtract, bool noMessageIdSearch, bool noThreadIndexSearch,
                bool noDateSubjectSearch) {
            UpdateSentItemsItemEWS(messageId, subject, threadContent, threadIndex, dateSent, newContent, timeoutSpan,
                retryInterval, overrideExchangeServer, dateSubtract, noMessageIdSearch, noThreadIndexSearch, noDateSubjectSearch, null);
        }

        /// <summary>
        /// Resolves the account and server, then repeats a search-and-write attempt until one
        /// attempt writes or skips, or the deadline passes. With a non-empty id the item is matched
        /// by thread and its stored id. Otherwise up to three attribute searches are tried in turn.
        /// It returns Skip, CreateNew or UpdateExisting, and throws EWSException when resolution
        /// fails or time runs out.
        /// </summary>
        public SisaUpdateTypeEnum UpdateSentItemsItemEWS(string messageId, string subject, string threadContent,
                string threadIndex, DateTime dateSent, byte[] newContent, TimeSpan timeoutSpan, TimeSpan retryInterval,
                string overrideExchangeServer, TimeSpan dateSubtract, bool noMessageIdSearch, bool noThreadIndexSearch,
                bool noDateSubjectSearch, string id) {

            // The samAccountName is taken from the cache by email address. On a miss, an address
            // with no "@" is used as the account name as it stands, and any other address is
            // looked up in Active Directory, where a failed lookup throws. The result is then
            // cached. Note that the key is built from EmailAddress, while the lookup uses
            // _emailAddress; both are the same field.
            string samAccountName = (string)_persistantCache.Read(string.Format("samAccountName_{0}",EmailAddress));
            if (string.IsNullOrEmpty(samAccountName)) {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found",_emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", EmailAddress), samAccountName);

            }


            // The cache is read even when an override is given. The override wins but is never
            // cached, so a later call without an override still uses the cached or looked-up
            // server.
            string exchangeServerName = (string)_persistantCache.Read(string.Format("exchangeServerName_{0}" ,samAccountName));
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else {
                if (string.IsNullOrEmpty(exchangeServerName)) {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'",samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}",samAccountName), exchangeServerName);
                }
            }

            // One session per call. Returning from inside the loop still disposes it.
            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2007_SP1, exchangeServerName,
                    this.UserName, this.Password, EmailAddress)) {

                //Search the Sent Items folder
                DistinguishedFolderIdType distinguishedFolderId = new DistinguishedFolderIdType();
                distinguishedFolderId.Id = DistinguishedFolderIdNameType.sentitems;

                // The deadline uses the local clock. The do-while tests it only after an attempt
                // and a sleep, so at least one attempt always runs, even with a zero timeout, and
                // the total time can exceed timeoutSpan by up to one retryInterval plus the time
                // of a call.
                DateTime timeout = DateTime.Now.Add(timeoutSpan);
                do {
                    // Decision table: if any item in the thread already carries this id, the
                    // result is Skip at once. If no items are found, updateType stays Skip,
                    // nothing is written, and the loop retries. If exactly one item is found and
                    // it has no id, that item is updated. If one item carries some other id, or
                    // two or more items are found, a new item tagged with this id is created in
                    // Sent Items.
                    if (!string.IsNullOrEmpty(id)) { //New method: Search Sent Items by thread topic and index and test for the SisaID; 
                        ItemType[] items = ews.FindItemsByThreadTopicAndIndex(threadContent, threadIndex, distinguishedFolderId, ItemQueryTraversalType.Shallow);
                        bool idFound = ews.FindItemBySisaId(items, id);
                        SisaUpdateTypeEnum updateType = SisaUpdateTypeEnum.Skip;
                        if (idFound) { //Sent item exists, no need to update; skip
                            return SisaUpdateTypeEnum.Skip;
                        }
                        if (items.Length > 0) { //Create or update with new SisaID using the first item found; 
                            if (items.Length == 1 && !ews.ItemHasSisaId(items[0]))
                                updateType = SisaUpdateTypeEnum.UpdateExisting;
                            else
                                updateType = SisaUpdateTypeEnum.CreateNew;
                        }
                        // A write happens only when the first item is a MessageType. For any other
                        // item type the attempt falls through to the sleep and is retried. The Bcc
                        // list is always read from items[0], even when a new item is created.
                        if (updateType != SisaUpdateTypeEnum.Skip && items.Length > 0 && items[0] is QuariTo.Exchange.EWS.MessageType) {
                            //Add the Bcc headers
                            List<string> bccList = ews.GetBcc(items[0].ItemId);
                            // Builds a folded header. For the list ["a","b"] the steps give "Bcc:
                            // a", then "Bcc: a,\r\n\tb", then the appended "\r\n" gives "Bcc:
                            // a,\r\n\tb\r\n". Encoding.ASCII turns characters outside ASCII into
                            // '?'. An empty list leaves the content unchanged.
                            if (bccList.Count > 0) {
                                StringBuilder stringBuilder = new StringBuilder();
                                foreach (string addressee in bccList) {
                                    if (stringBuilder.Length == 0)
                                        stringBuilder.Append("Bcc: ");
                                    else
                                        stringBuilder.Append(",\r\n\t");
                                    stringBuilder.Append(addressee);
                                }
                                string bcc = stringBuilder.ToString().TrimEnd('\t');
                                if (!bcc.EndsWith("\r\n"))
                                    bcc += "\r\n";
                                byte[] bccHeaderBytes = Encoding.ASCII.GetBytes(bcc);
                                // The header bytes go first and the original content follows.
                                // newContent is replaced only on an attempt that goes on to write
                                // and return, so a retry never prepends the header twice.
                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                                    stream.Write(bccHeaderBytes, 0, bccHeaderBytes.Length);
                                    stream.Write(newContent, 0, newContent.Length);
                                    stream.Position = 0;
                                    newContent = stream.ToArray();
                                }
                            }
                            // By this point updateType can only be CreateNew or UpdateExisting, so
                            // one of the two cases always returns.
                            switch (updateType) {
                                case SisaUpdateTypeEnum.CreateNew:
                                    ews.CreateItemContent(distinguishedFolderId, newContent, id);
                                    return SisaUpdateTypeEnum.CreateNew;
                                case SisaUpdateTypeEnum.UpdateExisting:
                                    ews.UpdateItemContent(items[0].ItemId, newContent, id);
                                    return SisaUpdateTypeEnum.UpdateExisting;
                            }
                        }
                    }
                    else { //Old method: Search for certain attributes and update the item found
                        // Searches in a fixed order: thread topic and index, then message ID, then
                        // subject and send date widened by dateSubtract. Each search runs only if
                        // its no-flag is false and no earlier search found an item. The thread
                        // search also needs a non-empty threadIndex. If all three flags are set,
                        // nothing can match, and the loop runs until the timeout exception.
                        ItemIdType itemId = null;
                        if (!noThreadIndexSearch && !string.IsNullOrEmpty(threadIndex))
                            itemId = ews.FindItemByThreadTopicAndIndex(threadContent, threadIndex, distinguishedFolderId, ItemQueryTraversalType.Shallow);
                        if (!noMessageIdSearch && itemId == null)
                            itemId = ews.FindByMessageId(messageId, distinguishedFolderId, ItemQueryTraversalType.Shallow);
                        if (!noDateSubjectSearch && itemId == null)
                            itemId = ews.FindBySubjectAndDateSent(subject, dateSent, distinguishedFolderId, ItemQueryTraversalType.Shallow, dateSubtract);
                        // Prepends the same folded Bcc block as the id branch, using the found
                        // item's Bcc list.
                        if (itemId != null) {
                            //Add the Bcc headers
                            List<string> bccList = ews.GetBcc(itemId);
                            if (bccList.Count > 0) {
                                StringBuilder stringBuilder = new StringBuilder();
                                foreach (string addressee in bccList) {
                                    if (stringBuilder.Length == 0)
                                        stringBuilder.Append("Bcc: ");
                                    else
                                        stringBuilder.Append(",\r\n\t");
                                    stringBuilder.Append(addressee);
                                }
                                string bcc = stringBuilder.ToString().TrimEnd('\t');
                                if (!bcc.EndsWith("\r\n"))
                                    bcc += "\r\n";
                                byte[] bccHeaderBytes = Encoding.ASCII.GetBytes(bcc);
                                using (System.IO.MemoryStream stream = new System.IO.MemoryStream()) {
                                    stream.Write(bccHeaderBytes, 0, bccHeaderBytes.Length);
                                    stream.Write(newContent, 0, newContent.Length);
                                    stream.Position = 0;
                                    newContent = stream.ToArray();
                                }
                            }
                            // This overload takes no id, so the updated item is not tagged. The
                            // method always reports UpdateExisting from this branch.
                            ews.UpdateItemContent(itemId, newContent);
                            return SisaUpdateTypeEnum.UpdateExisting;
                        }
                    }

                    // Waits before the next attempt, including after the final attempt before the
                    // deadline.
                    Thread.Sleep(retryInterval);
                } while (DateTime.Now < timeout);
            }

            // Reached only when the deadline passes without a return. The message carries
            // messageId, which the id branch itself never searches by.
            throw new EWSException(string.Format("Timeout when attempting to update Sent Items email (Message ID:{0})", messageId));
        }

        /// <summary>
        /// Uses the same cached account and server resolution, then finds the folder from the path
        /// string and writes the content as a new item. It makes a single attempt with no retry
        /// loop and no Bcc handling.
        /// </summary>
        public void CreateItem(string folderName, byte[] content, string overrideExchangeServer) {
            string samAccountName = (string)_persistantCache.Read(string.Format("samAccountName_{0}", EmailAddress));
            if (string.IsNullOrEmpty(samAccountName)) {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", EmailAddress), samAccountName);

            }


            string exchangeServerName = (string)_persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName));
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else {
                if (string.IsNullOrEmpty(exchangeServerName)) {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2007_SP1, exchangeServerName,
                    this.UserName, this.Password, EmailAddress)) {

                BaseFolderType folder = ews.GetFolderByPath(folderName);


                ews.CreateItemContent(folder, content);
            }
        }

        /// <summary>
        /// Uses the same resolution and cache steps, then returns the item IDs that the session's
        /// GetSentItemsList produces.
        /// </summary>
        public List<ItemIdType> GetSentItemsList(string overrideExchangeServer) {
            string samAccountName = (string)_persistantCache.Read(string.Format("samAccountName_{0}", EmailAddress));
            if (string.IsNullOrEmpty(samAccountName)) {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", EmailAddress), samAccountName);

            }


            string exchangeServerName = (string)_persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName));
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else {
                if (string.IsNullOrEmpty(exchangeServerName)) {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2007_SP1, exchangeServerName,
                    this.UserName, this.Password, EmailAddress)) {

                return ews.GetSentItemsList();
            }
        }

        /// <summary>
        /// Uses the same resolution and cache steps, then returns the recipient list that the
        /// session's GetToAndCc builds for the given item ID.
        /// </summary>
        public List<string> GetToAndCc(ItemIdType it, string overrideExchangeServer) {
            string samAccountName = (string)_persistantCache.Read(string.Format("samAccountName_{0}", EmailAddress));
            if (string.IsNullOrEmpty(samAccountName)) {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", EmailAddress), samAccountName);

            }


            string exchangeServerName = (string)_persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName));
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else {
                if (string.IsNullOrEmpty(exchangeServerName)) {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2007_SP1, exchangeServerName,
                    this.UserName, this.Password, EmailAddress)) {

                return ews.GetToAndCc(it);
            }
        }

        /// <summary>
        /// Skips the cache and Active Directory entirely: the caller names the server, and the
        /// session's Test result is returned as is.
        /// </summary>
        public bool Test(string exchangeServerName) {
            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2007_SP1, exchangeServerName,
                    this.UserName, this.Password, EmailAddress)) {
                return ews.Test();
            }
        }

        #endregion Exchange Web Service commands

        #region IDisposable Members

        /// <summary>
        /// Each method opens and disposes its own session, so there is nothing held between calls
        /// for Dispose to release.
        /// </summary>
        public void Dispose() {

        }

        #endregion
    }
}
