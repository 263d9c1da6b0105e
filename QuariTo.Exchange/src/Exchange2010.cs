/*
 * Wraps one Exchange 2010 mailbox, named by an email address with optional explicit credentials,
 * for two kinds of work over Exchange Web Services. The OWA methods read the mailbox's
 * OWA.UserOptions configuration through a generated service binding at Url, edit entries with
 * SetDictionaryValue, and write the whole configuration back. The mail methods first turn the
 * email address into an account name and then into an Exchange server name. Both are cached in a
 * static store shared by all instances, with Active Directory lookups on a miss, and the method
 * then opens a disposable ExchangeWebService on that server. Several of them prepend a Bcc header,
 * rebuilt from the stored item's Bcc recipients, to the raw message bytes before writing.
 * Constructing any instance installs a process-wide server certificate check through
 * ServicePointManager.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using QuariTo.Exchange.EWS;
using System.Text;
using System.IO;

namespace QuariTo.Exchange
{
    /// <summary>
    /// Holds only strings and a list per instance; the ExchangeWebService objects opened in each
    /// method's using block are what hold connections, not this class.
    /// </summary>
    public class Exchange2010 : IDisposable
    {

        /// <summary>
        /// Set only by the constructor; it is the mailbox whose OWA configuration is read and the
        /// key for the cached account name.
        /// </summary>
        public string EmailAddress
        {
            get { return _emailAddress; }
        }

        /// <summary>
        /// Starts as an empty list, so reading it yields null only if a caller assigns null.
        /// </summary>
        public List<string> DomainNames
        {
            get { return _domainNames; }
            set { _domainNames = value; }
        }

        public string UserName
        {
            get { return _userName; }
        }

        public string UserNameNoDomain
        {
            get
            {
                if (UserName.Contains("\\"))
                    return UserName.Substring(UserName.IndexOf("\\") + 1);
                else
                    return UserName;
            }
        }

        public string UserDomain
        {
            get
            {
                if (UserName.Contains("\\"))
                    return UserName.Substring(0, UserName.IndexOf("\\"));
                else
                    return string.Empty;
            }
        }

        public string Password
        {
            get { return _password; }
        }

        /// <summary>
        /// Used only by the two OWA methods; without a server URL from the four-argument
        /// constructor it falls back to the EWS endpoint on localhost. The mail methods pass a
        /// resolved server name to ExchangeWebService instead.
        /// </summary>
        public string Url
        {
            get
            {
                if (!string.IsNullOrEmpty(_url))
                    return _url;
                else
                    return string.Format("https://localhost/EWS/exchange.asmx");
            }
        }

        private string _emailAddress;
        private List<string> _domainNames = new List<string>();

        private string _userName;
        private string _password;
        private string _url;

        /// <summary>
        /// Static so the delegate is created on first construction and reused by every later
        /// instance.
        /// </summary>
        private static RemoteCertificateValidationCallback _certificateValidationCallback;
        /// <summary>
        /// Static, so shared by every instance in the process. It holds account names under
        /// "samAccountName_&lt;email&gt;" and server names under
        /// "exchangeServerName_&lt;account&gt;", letting later calls skip the Active Directory
        /// lookups while an entry is present.
        /// </summary>
        private static BufferedList _persistantCache = new BufferedList();

        /// <summary>
        /// Base constructor that the other two chain to, so every instance installs the certificate
        /// callback. The assignment replaces any callback set earlier and governs all HTTPS
        /// connections that go through ServicePointManager in the AppDomain, not only this
        /// object's.
        /// </summary>
        public Exchange2010(string emailAddress)
        {
            _emailAddress = emailAddress;


            if (_certificateValidationCallback == null)
                _certificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
            System.Net.ServicePointManager
                .ServerCertificateValidationCallback =
                _certificateValidationCallback;
        }

        /// <summary>
        /// Runs the email-only constructor first, then stores the credentials that UserNameNoDomain
        /// and UserDomain later split.
        /// </summary>
        public Exchange2010(string emailAddress, string userName, string password) : this(emailAddress)
        {
            _userName = userName;
            _password = password;
        }

        /// <summary>
        /// Adds an explicit endpoint for Url; it has no effect on the server name the mail methods
        /// resolve.
        /// </summary>
        public Exchange2010(string emailAddress, string userName, string password, string serverUrl) : this(emailAddress, userName, password)
        {
            _url = serverUrl;
        }

        /// <summary>
        /// Enables OWA's automatic signature and stores the given text under the HTML or plain-text
        /// key. This is a read-modify-write of OWA.UserOptions: fetch it, copy it, edit the
        /// dictionary, and send it back whole. Any other SignatureFormat value changes only the
        /// auto-add flag.
        /// </summary>
        public void SetOWASignature(string signature, SignatureFormat signatureType)
        {
            // Talks to Url directly with a generated binding, bypassing the cached server-name
            // resolution used by the mail methods.
            ExchangeServiceBinding esb = new ExchangeServiceBinding();
            esb.RequestServerVersionValue = new RequestServerVersion();
            esb.RequestServerVersionValue.Version = ExchangeVersionType.Exchange2010;

            // With a UserName, the domain part is split off into NetworkCredential's third
            // argument; without one, the caller's Windows identity is used.
            if (!string.IsNullOrEmpty(UserName))
            {
                esb.Credentials = new NetworkCredential(UserNameNoDomain, Password,UserDomain);
            }
            else
            {
                esb.Credentials = CredentialCache.DefaultCredentials;
            }

            esb.Url = Url;

            // The configuration lives in the root folder of the mailbox named by EmailAddress,
            // which may differ from the authenticating user.
            DistinguishedFolderIdType _folder = new DistinguishedFolderIdType();
            _folder.Mailbox = new EmailAddressType();
            _folder.Mailbox.EmailAddress = EmailAddress;
            _folder.Id = DistinguishedFolderIdNameType.root;

            GetUserConfigurationType gucType = new GetUserConfigurationType();
            gucType.UserConfigurationName = new UserConfigurationNameType();
            gucType.UserConfigurationName.Name = "OWA.UserOptions";
            gucType.UserConfigurationName.Item = _folder;
            // All properties are requested because the binary, XML and dictionary parts are all
            // copied back in the update below.
            gucType.UserConfigurationProperties = UserConfigurationPropertyType.All;

            GetUserConfigurationResponseType gucrType = esb.GetUserConfiguration(gucType);
            // Only the first response message is inspected. ErrorItemNotFound is tested before the
            // general failure check, so a mailbox with no OWA configuration yet gets
            // OWANotConfiguredException rather than a generic EWSException.
            if (gucrType.ResponseMessages.Items[0].ResponseCode == ResponseCodeType.ErrorItemNotFound)
                throw new OWANotConfiguredException(EmailAddress);
            if (gucrType.ResponseMessages.Items[0].ResponseClass != ResponseClassType.Success)
                throw new EWSException(gucrType.ResponseMessages.Items[0].MessageText);

            // A fresh object is filled from the four returned parts, so the update sends the same
            // name, binary data and XML data back with only the dictionary changed.
            UserConfigurationType owaConfiguration = new UserConfigurationType();
            owaConfiguration.BinaryData = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.BinaryData;
            owaConfiguration.Dictionary = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.Dictionary;
            owaConfiguration.UserConfigurationName = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.UserConfigurationName;
            owaConfiguration.XmlData = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.XmlData;

            // For a new entry the key is typed String and the value Boolean; an existing entry
            // keeps its stored types, and only its value text becomes "true".
            owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "autoaddsignature", UserConfigurationDictionaryObjectTypesType.String, "true", UserConfigurationDictionaryObjectTypesType.Boolean);
            switch (signatureType)
            {
                case SignatureFormat.HTML:
                    // HTML and plain-text signatures sit under separate keys, so setting one
                    // leaves the other entry as it was.
                    owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "signaturehtml", UserConfigurationDictionaryObjectTypesType.String, signature, UserConfigurationDictionaryObjectTypesType.String);
                    break;
                case SignatureFormat.PlainText:
                    owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "signaturetext", UserConfigurationDictionaryObjectTypesType.String, signature, UserConfigurationDictionaryObjectTypesType.String);
                    break;
            }

            UpdateUserConfigurationType updateConfigType = new UpdateUserConfigurationType();
            updateConfigType.UserConfiguration = owaConfiguration;
            UpdateUserConfigurationResponseType updateConfigResponseType = esb.UpdateUserConfiguration(updateConfigType);
            // A failed write is reported with the server's message text; success returns nothing.
            if (updateConfigResponseType.ResponseMessages.Items[0].ResponseClass != ResponseClassType.Success)
                throw new EWSException(updateConfigResponseType.ResponseMessages.Items[0].MessageText);
        }

        /// <summary>
        /// Same read-modify-write of OWA.UserOptions as SetOWASignature, but it sets the four
        /// compose-font entries from a System.Drawing font and color.
        /// </summary>
        public void SetOWAFont(System.Drawing.Font font, System.Drawing.Color color)
        {
            ExchangeServiceBinding esb = new ExchangeServiceBinding();
            esb.RequestServerVersionValue = new RequestServerVersion();
            esb.RequestServerVersionValue.Version = ExchangeVersionType.Exchange2010;

            if (!string.IsNullOrEmpty(UserName))
            {
                esb.Credentials = new NetworkCredential(UserNameNoDomain, Password, UserDomain);
            }
            else
            {
                esb.Credentials = CredentialCache.DefaultCredentials;
            }

            esb.Url = Url;

            DistinguishedFolderIdType _folder = new DistinguishedFolderIdType();
            _folder.Mailbox = new EmailAddressType();
            _folder.Mailbox.EmailAddress = EmailAddress;
            _folder.Id = DistinguishedFolderIdNameType.root;

            GetUserConfigurationType gucType = new GetUserConfigurationType();
            gucType.UserConfigurationName = new UserConfigurationNameType();
            gucType.UserConfigurationName.Name = "OWA.UserOptions";
            gucType.UserConfigurationName.Item = _folder;
            gucType.UserConfigurationProperties = UserConfigurationPropertyType.All;

            // Error handling matches SetOWASignature: a missing configuration raises
            // OWANotConfiguredException, and any other failure raises EWSException.
            GetUserConfigurationResponseType gucrType = esb.GetUserConfiguration(gucType);
            if (gucrType.ResponseMessages.Items[0].ResponseCode == ResponseCodeType.ErrorItemNotFound)
                throw new OWANotConfiguredException(EmailAddress);
            if (gucrType.ResponseMessages.Items[0].ResponseClass != ResponseClassType.Success)
                throw new EWSException(gucrType.ResponseMessages.Items[0].MessageText);

            UserConfigurationType owaConfiguration = new UserConfigurationType();
            owaConfiguration.BinaryData = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.BinaryData;
            owaConfiguration.Dictionary = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.Dictionary;
            owaConfiguration.UserConfigurationName = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.UserConfigurationName;
            owaConfiguration.XmlData = ((GetUserConfigurationResponseMessageType)gucrType.ResponseMessages.Items[0]).UserConfiguration.XmlData;

            owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "composefontname", UserConfigurationDictionaryObjectTypesType.String, font.Name, UserConfigurationDictionaryObjectTypesType.String);
            // FontUtils converts size and style to numbers, which are then written as text because
            // dictionary values are strings. The Integer32 type is applied only when the entry is
            // created.
            owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "composefontsize", UserConfigurationDictionaryObjectTypesType.String, Convert.ToString(FontUtils.GetOWAHtmlFontSize(font.Size)), UserConfigurationDictionaryObjectTypesType.Integer32);
            owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "composefontflags", UserConfigurationDictionaryObjectTypesType.String, Convert.ToString(FontUtils.GetOWAFontFlags(font.Style)), UserConfigurationDictionaryObjectTypesType.Integer32);
            owaConfiguration.Dictionary = SetDictionaryValue(owaConfiguration.Dictionary, "composefontcolor", UserConfigurationDictionaryObjectTypesType.String, FontUtils.GetOWAFontColor(color), UserConfigurationDictionaryObjectTypesType.String);

            UpdateUserConfigurationType updateConfigType = new UpdateUserConfigurationType();
            updateConfigType.UserConfiguration = owaConfiguration;
            UpdateUserConfigurationResponseType updateConfigResponseType = esb.UpdateUserConfiguration(updateConfigType);
            if (updateConfigResponseType.ResponseMessages.Items[0].ResponseClass != ResponseClassType.Success)
                throw new EWSException(updateConfigResponseType.ResponseMessages.Items[0].MessageText);
        }

        /// <summary>
        /// Convenience overload that passes a null id, which selects the search-and-overwrite
        /// branch, and drops the result kind.
        /// </summary>
        public void UpdateSentItemsItem(string messageId, string subject, string threadContent, string threadIndex, DateTime dateSent, byte[] newContent, TimeSpan timeoutSpan, TimeSpan retryInterval, string overrideExchangeServer, TimeSpan dateSubtract, bool noMessageIdSearch, bool noThreadIndexSearch, bool noDateSubjectSearch)
        {
            UpdateSentItemsItem(messageId, subject, threadContent, threadIndex, dateSent, newContent, timeoutSpan, retryInterval, overrideExchangeServer, dateSubtract, noMessageIdSearch, noThreadIndexSearch, noDateSubjectSearch, null);
        }

        /// <summary>
        /// Replaces the raw content of a sent message in the mailbox's Sent Items, retrying until
        /// timeoutSpan passes. With an id, items are matched by thread topic and index: one already
        /// carrying the id is skipped, a single untagged item is updated, and anything else gets a
        /// new tagged copy. Without an id, up to three searches look for one item to overwrite.
        /// Either way, Bcc recipients read from the stored item are prepended to newContent as a
        /// header.
        /// </summary>
        public SisaUpdateTypeEnum UpdateSentItemsItem(string messageId, string subject, string threadContent, string threadIndex, DateTime dateSent, byte[] newContent, TimeSpan timeoutSpan, TimeSpan retryInterval, string overrideExchangeServer, TimeSpan dateSubtract, bool noMessageIdSearch, bool noThreadIndexSearch, bool noDateSubjectSearch, string id)
        {
            // Account name resolution checks the cache first. On a miss, an address without "@" is
            // taken as the account name itself; otherwise Active Directory supplies the mail
            // nickname, and a failed lookup throws. The result is then cached under the email
            // address.
            var samAccountName = _persistantCache.Read(string.Format("samAccountName_{0}", this.EmailAddress)) as string;
            if (string.IsNullOrEmpty(samAccountName))
            {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else
                {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", this.EmailAddress), samAccountName);
            }

            // The cached server is read before the override check, but an override takes
            // precedence and is never written to the cache, so a later call without one still uses
            // the cached or looked-up server.
            var exchangeServerName = _persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName)) as string;
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else
            {
                if (string.IsNullOrEmpty(exchangeServerName))
                {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            // The service is disposed on every exit: a return from inside the loop, an exception,
            // or the timeout throw.
            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                // Only the Sent Items folder is searched and written, with shallow traversal.
                DistinguishedFolderIdType _folder = new DistinguishedFolderIdType { Id = DistinguishedFolderIdNameType.sentitems };
                // The deadline is taken from the local clock once, and the do-while runs at least
                // one attempt even with a zero timeoutSpan. Example: 30 s with a 5 s retryInterval
                // gives attempts near 0, 5, 10, 15, 20 and 25 s, plus search time, before the
                // check fails.
                DateTime timeout = DateTime.Now.Add(timeoutSpan);
                do
                {
                    //first look for a matching thread index and thread topic
                    if (!string.IsNullOrEmpty(id))
                    {
                        // Every item matching the thread topic and index is fetched, so the id
                        // check sees all copies and not just the first.
                        ItemType[] it = ews.FindItemsByThreadTopicAndIndex(threadContent, threadIndex, _folder, ItemQueryTraversalType.Shallow);
                        // An item already tagged with this id means an earlier call finished its
                        // write, so Skip is returned without writing anything.
                        if (ews.FindItemBySisaId(it, id))
                        {
                            return SisaUpdateTypeEnum.Skip;
                        }
                        else
                        {
                            // Worked cases: no matches leaves Skip and the loop retries; exactly
                            // one match without a Sisa id gives UpdateExisting; one match carrying
                            // a different id, or two or more matches, gives CreateNew.
                            SisaUpdateTypeEnum updateType = SisaUpdateTypeEnum.Skip;
                            if (it.Length > 0)
                                if (it.Length == 1 && !ews.ItemHasSisaId(it[0]))
                                    updateType = SisaUpdateTypeEnum.UpdateExisting;
                                else
                                    updateType = SisaUpdateTypeEnum.CreateNew;

                            // A write happens only when the first match is a MessageType;
                            // otherwise this attempt falls through to the sleep and retries.
                            if (updateType != SisaUpdateTypeEnum.Skip && it.Length > 0 && it[0] is MessageType)
                            {
                                // Bcc recipients come from the first match, even when a new item
                                // is created.
                                List<string> bcc = ews.GetBcc(it[0].ItemId);
                                if (bcc.Count > 0)
                                {
                                    // Example: recipients "a" and "b" give "Bcc: a,\r\n\tb"
                                    // followed by a CRLF; the comma, CRLF and tab continue the
                                    // header on a folded line.
                                    StringBuilder sb = new StringBuilder();
                                    foreach (string s in bcc)
                                    {
                                        if (sb.Length == 0)
                                            sb.Append("Bcc: ");
                                        else
                                            sb.Append(",\r\n\t");

                                        sb.Append(s);
                                    }
                                    // The tab trim and the check below leave exactly one CRLF at
                                    // the end. If the last recipient is an empty string, the text
                                    // ends in ",\r\n\t", the tab is removed, and no second CRLF is
                                    // added.
                                    string bccString = sb.ToString().TrimEnd('\t');
                                    if (!bccString.EndsWith("\r\n"))
                                        bccString += "\r\n";
                                    // Encoding.ASCII replaces any non-ASCII character in an
                                    // address with '?'.
                                    byte[] bccInsert = Encoding.ASCII.GetBytes(bccString);
                                    // The header bytes go first and the original content after
                                    // them in a new array. newContent is reassigned, so the write
                                    // below uses the combined bytes.
                                    using (MemoryStream ms = new MemoryStream())
                                    {
                                        ms.Write(bccInsert, 0, bccInsert.Length);
                                        ms.Write(newContent, 0, newContent.Length);
                                        ms.Position = 0;
                                        newContent = ms.ToArray();
                                    }
                                }

                                switch (updateType)
                                {
                                    // The new item is created with the id, so a later call finds
                                    // it through FindItemBySisaId and returns Skip.
                                    case SisaUpdateTypeEnum.CreateNew:
                                        ews.CreateItemContent(_folder, newContent, id);
                                        return SisaUpdateTypeEnum.CreateNew;

                                    // Overwrites the single untagged match in place, passing the
                                    // id along with the content.
                                    case SisaUpdateTypeEnum.UpdateExisting:
                                        ews.UpdateItemContent(it[0].ItemId, newContent, id);
                                        return SisaUpdateTypeEnum.UpdateExisting;
                                }
                            }
                        }
                    }
                    else
                    {
                        //first look for a matching thread index and thread topic
                        ItemIdType it = null;
                        // Without an id, searches run in order: thread topic and index, then
                        // Message-ID, then subject and send date with dateSubtract. Each stage
                        // runs only when its no-flag is false and nothing has been found yet; the
                        // thread search also needs a non-empty threadIndex.
                        if (!noThreadIndexSearch && !(string.IsNullOrEmpty(threadIndex)))
                            it = ews.FindItemByThreadTopicAndIndex(threadContent, threadIndex, _folder, ItemQueryTraversalType.Shallow);
                        if (! noMessageIdSearch  && it == null)
                            it = ews.FindByMessageId(messageId, _folder, ItemQueryTraversalType.Shallow);
                        if (! noDateSubjectSearch && it == null)
                            it = ews.FindBySubjectAndDateSent(subject, dateSent, _folder, ItemQueryTraversalType.Shallow, dateSubtract);


                        // When every enabled search fails, or all are disabled, nothing is written
                        // and the loop sleeps and retries until the deadline.
                        if (it != null)
                        {
                            // Same Bcc header prepend as in the id branch, built from the item
                            // that was found.
                            List<string> bcc = ews.GetBcc(it);
                            if (bcc.Count > 0)
                            {
                                StringBuilder sb = new StringBuilder();
                                foreach (string s in bcc)
                                {
                                    if (sb.Length == 0)
                                        sb.Append("Bcc: ");
                                    else
                                        sb.Append(",\r\n\t");

                                    sb.Append(s);
                                }
                                string bccString = sb.ToString().TrimEnd('\t');
                                if (!bccString.EndsWith("\r\n"))
                                    bccString += "\r\n";
                                byte[] bccInsert = Encoding.ASCII.GetBytes(bccString);
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    ms.Write(bccInsert, 0, bccInsert.Length);
                                    ms.Write(newContent, 0, newContent.Length);
                                    ms.Position = 0;
                                    newContent = ms.ToArray();
                                }
                            }
                            // No id is passed here, unlike the UpdateExisting call in the id
                            // branch.
                            ews.UpdateItemContent(it, newContent);
                            return SisaUpdateTypeEnum.UpdateExisting;
                        }
                    }
                    // Sleeps on the calling thread, so the caller blocks for up to timeoutSpan
                    // plus one retryInterval plus search time.
                    System.Threading.Thread.Sleep(retryInterval);
                } while (DateTime.Now < timeout);
            }

            // Reached only after the deadline passes with no write or Skip; the message reports
            // messageId even when the id branch was used.
            throw new EWSException(string.Format("Timeout when attempting to update Sent Items email (Message ID:{0})", messageId));
        }

        /// <summary>
        /// Overwrites one already-known item by id, with no search or retry loop. A null itemId
        /// still resolves the account and server, which may throw, but writes nothing.
        /// </summary>
        public void UpdateSentItemsItem(ItemIdType itemId, byte[] newContent, string overrideExchangeServer)
        {
            // Same cached account and server resolution as in the search-based
            // UpdateSentItemsItem.
            var samAccountName = _persistantCache.Read(string.Format("samAccountName_{0}", this.EmailAddress)) as string;
            if (string.IsNullOrEmpty(samAccountName))
            {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else
                {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", this.EmailAddress), samAccountName);
            }

            var exchangeServerName = _persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName)) as string;
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else
            {
                if (string.IsNullOrEmpty(exchangeServerName))
                {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                if (itemId != null)
                {
                    // The Bcc header is rebuilt from the stored item and prepended, as in the
                    // search-based update.
                    List<string> bcc = ews.GetBcc(itemId);
                    if (bcc.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (string s in bcc)
                        {
                            if (sb.Length == 0)
                                sb.Append("Bcc: ");
                            else
                                sb.Append(",\r\n\t");

                            sb.Append(s);
                        }
                        string bccString = sb.ToString().TrimEnd('\t');
                        if (!bccString.EndsWith("\r\n"))
                            bccString += "\r\n";
                        byte[] bccInsert = Encoding.ASCII.GetBytes(bccString);
                        using (MemoryStream ms = new MemoryStream())
                        {
                            ms.Write(bccInsert, 0, bccInsert.Length);
                            ms.Write(newContent, 0, newContent.Length);
                            ms.Position = 0;
                            newContent = ms.ToArray();
                        }

                    }
                    ews.UpdateItemContent(itemId, newContent);
                }

            }
        }

        /// <summary>
        /// Like the by-id update, but the Bcc-prefixed content is written as a new item in Sent
        /// Items; this method reads the original item only for its Bcc list.
        /// </summary>
        public void CreateSentItemCopy(ItemIdType itemId, byte[] newContent, string overrideExchangeServer)
        {
            var samAccountName = _persistantCache.Read(string.Format("samAccountName_{0}", this.EmailAddress)) as string;
            if (string.IsNullOrEmpty(samAccountName))
            {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else
                {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", this.EmailAddress), samAccountName);
            }

            var exchangeServerName = _persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName)) as string;
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else
            {
                if (string.IsNullOrEmpty(exchangeServerName))
                {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                if (itemId != null)
                {
                    List<string> bcc = ews.GetBcc(itemId);
                    if (bcc.Count > 0)
                    {
                        StringBuilder sb = new StringBuilder();
                        foreach (string s in bcc)
                        {
                            if (sb.Length == 0)
                                sb.Append("Bcc: ");
                            else
                                sb.Append(",\r\n\t");

                            sb.Append(s);
                        }
                        string bccString = sb.ToString().TrimEnd('\t');
                        if (!bccString.EndsWith("\r\n"))
                            bccString += "\r\n";
                        byte[] bccInsert = Encoding.ASCII.GetBytes(bccString);
                        using (MemoryStream ms = new MemoryStream())
                        {
                            ms.Write(bccInsert, 0, bccInsert.Length);
                            ms.Write(newContent, 0, newContent.Length);
                            ms.Position = 0;
                            newContent = ms.ToArray();
                        }

                    }
                    // Unlike the CreateNew path in the search-based update, no id is passed to
                    // CreateItemContent.
                    DistinguishedFolderIdType _folder = new DistinguishedFolderIdType { Id = DistinguishedFolderIdNameType.sentitems };
                    ews.CreateItemContent(_folder, newContent);
                }

            }
        }

        /// <summary>
        /// Creates an item from raw content in a folder found by path, after the same account and
        /// server resolution; unlike the Sent Items methods, no Bcc header is added.
        /// </summary>
        public void CreateItem(string folderName, byte[] content, string overrideExchangeServer)
        {
            var samAccountName = _persistantCache.Read(string.Format("samAccountName_{0}", this.EmailAddress)) as string;
            if (string.IsNullOrEmpty(samAccountName))
            {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else
                {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", this.EmailAddress), samAccountName);
            }

            var exchangeServerName = _persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName)) as string;
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else
            {
                if (string.IsNullOrEmpty(exchangeServerName))
                {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                // The folder is looked up by path on every call; nothing about it is cached.
                BaseFolderType f = ews.GetFolderByPath(folderName);
                ews.CreateItemContent(f, content);
            }
        }

        /// <summary>
        /// Sets one entry in an OWA configuration dictionary, which must not be null. Keys are
        /// compared through the first element of each entry's key array, using case-sensitive
        /// ordinal string equality. A hit overwrites the first value element in place and returns
        /// the same array with the stored types unchanged, so keyType and newValueType matter only
        /// for new entries. A miss returns a new array one entry longer, which callers must assign
        /// back.
        /// </summary>
        private UserConfigurationDictionaryEntryType[] SetDictionaryValue(UserConfigurationDictionaryEntryType[] dictionary, string key, UserConfigurationDictionaryObjectTypesType keyType, string newValue, UserConfigurationDictionaryObjectTypesType newValueType)
        {
            foreach (UserConfigurationDictionaryEntryType s in dictionary)
            {
                if (s.DictionaryKey.Value[0].Equals(key))
                {
                    s.DictionaryValue.Value[0] = newValue;
                    return dictionary;
                }
            }
            UserConfigurationDictionaryEntryType d = new UserConfigurationDictionaryEntryType();
            d.DictionaryKey = new UserConfigurationDictionaryObjectType();
            d.DictionaryKey.Value = new string[1];
            d.DictionaryKey.Value[0] = key;
            d.DictionaryKey.Type = keyType;

            d.DictionaryValue = new UserConfigurationDictionaryObjectType();
            d.DictionaryValue.Value = new string[1];
            d.DictionaryValue.Value[0] = newValue;
            d.DictionaryValue.Type = newValueType;

            // The list copy grows the array; the passed-in array is not modified on this path.
            List<UserConfigurationDictionaryEntryType> newDictionary = new List<UserConfigurationDictionaryEntryType>(dictionary);
            newDictionary.Add(d);
            return newDictionary.ToArray();
        }

        /// <summary>
        /// Returns the Sent Items list from ExchangeWebService on the resolved server; the service
        /// is disposed after the list is returned.
        /// </summary>
        public List<ItemIdType> GetSentItemsList(string overrideExchangeServer)
        {
            var samAccountName = _persistantCache.Read(string.Format("samAccountName_{0}", this.EmailAddress)) as string;
            if (string.IsNullOrEmpty(samAccountName))
            {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else
                {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", this.EmailAddress), samAccountName);
            }

            var exchangeServerName = _persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName)) as string;
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else
            {
                if (string.IsNullOrEmpty(exchangeServerName))
                {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                return ews.GetSentItemsList();
            }
        }

        /// <summary>
        /// Returns the To and Cc recipients of the given item from the server found through the
        /// same cache and Active Directory lookups.
        /// </summary>
        public List<string> GetToAndCc(ItemIdType it, string overrideExchangeServer)
        {
            var samAccountName = _persistantCache.Read(string.Format("samAccountName_{0}", this.EmailAddress)) as string;
            if (string.IsNullOrEmpty(samAccountName))
            {
                if (!_emailAddress.Contains("@"))
                    samAccountName = _emailAddress;
                else
                {
                    if (!ActiveDirectory.TryGetMailNickname(_emailAddress, out samAccountName))
                        throw new EWSException(string.Format("samAccountName for email address '{0}' not found", _emailAddress));
                }
                _persistantCache.Write(string.Format("samAccountName_{0}", this.EmailAddress), samAccountName);
            }

            var exchangeServerName = _persistantCache.Read(string.Format("exchangeServerName_{0}", samAccountName)) as string;
            if (!string.IsNullOrEmpty(overrideExchangeServer))
                exchangeServerName = overrideExchangeServer;
            else
            {
                if (string.IsNullOrEmpty(exchangeServerName))
                {
                    if (!ActiveDirectory.TryGetExchangeServerName(samAccountName, out exchangeServerName))
                        throw new EWSException(string.Format("Exchange server name not found for account '{0}'", samAccountName));
                    _persistantCache.Write(string.Format("exchangeServerName_{0}", samAccountName), exchangeServerName);
                }
            }

            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                return ews.GetToAndCc(it);
            }
        }

        /// <summary>
        /// Connects to the named server directly, bypassing the cache, Active Directory and Url,
        /// and returns the service's own test result.
        /// </summary>
        public bool Test(string exchangeServerName)
        {
            using (ExchangeWebService ews = new ExchangeWebService(ExchangeVersionType.Exchange2010, exchangeServerName, UserName, Password, EmailAddress))
            {
                return ews.Test();
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Has nothing to release: each method disposes its own service, and the static cache and
        /// callback outlive instances.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Accepts a server certificate only when SslPolicyErrors is None, so a name mismatch, a
        /// missing certificate or a chain error each fails the TLS handshake.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }

}
