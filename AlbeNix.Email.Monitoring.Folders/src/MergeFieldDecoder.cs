/*
 * Fills in merge fields in notification text for a monitored email message. Values come from the
 * sender's directory entry, the message's addresses, attachments and body, an XML report of
 * antivirus, antispam and rule results, system parameters, the clock, or persistent counters.
 * DecodeFields builds a MergeFieldParser for the input, attaches GetMergeFieldValue to its event
 * and returns what Parse produces, so every value lookup goes through that handler. Names with the
 * AD: or PP_SYSPAR: prefix are handled directly; all other names are first looked up in the merge
 * field table for their type and code. TranslateHtmlImageLinks stands apart and turns local file
 * image links in HTML into inline attachments referenced by content id.
 */
using System;
using System.DirectoryServices;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;

using System.Xml;
using System.Xml.XPath;

using System.IO;
using System.Globalization;


using QuariTo.ActiveDirectory;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.MergeFields;

using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Engine.Users;
using EmailBodyFormat = QuariTo.AlbeNix.Email.Data.Common.EmailBodyTypeEnum;

namespace QuariTo.AlbeNix.Email.Monitoring.Folders
{
    /// <summary>
    /// Holds the collaborators passed to the constructor for the length of a decode. None of them
    /// are created or released here and Dispose is empty, so the caller owns them and must keep
    /// them usable while DecodeFields or TranslateHtmlImageLinks runs.
    /// </summary>
    public class MergeFieldDecoder : IDisposable
    {
        /// <summary>
        /// Shared by every instance in the process because it is static and unnamed.
        /// IncreaseCounterValue uses it to serialize the read, increment and write of the stored
        /// counters, so two threads cannot take the same counter value.
        /// </summary>
        static Mutex staticMutex = new Mutex();

        Log _log;
        IDataSessionManager _dsm;
        IInstallation _installation;

        /// <summary>
        /// Supplies the sender, From, To, Cc and recipient addresses, the subject, the sent date
        /// and the source IP for email fields. Its Sender also drives the licensing check in
        /// DecodeFields.
        /// </summary>
        IMonitoringFolderItem _mfi;
        /// <summary>
        /// Parsed message that supplies attachments, message id and the plain text and HTML bodies.
        /// PP_ORG_MESSAGE also adds an attachment to it.
        /// </summary>
        IEmailMessageParser _mp;
        /// <summary>
        /// Optional message fork; PP_ORG_MESSAGE attaches its ContentFile only when this is not
        /// null.
        /// </summary>
        IEmailMessageFork _notification;

        /// <summary>
        /// XML report queried by XPath for virus names, whitelist and blacklist words, rule words
        /// and rule names; each of those fields is empty when its path matches no nodes.
        /// </summary>
        XmlDocument _xmlDoc;

        #region Constructor-Destructor
        public MergeFieldDecoder(Log log, IDataSessionManager dsm, IInstallation installation, IMonitoringFolderItem mfi, IEmailMessageParser mp, XmlDocument xmlDoc, IEmailMessageFork notification)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;

            _mfi = mfi;
            _mp = mp;
            _xmlDoc = xmlDoc;

            _notification = notification;
        }

        public void Dispose()
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Directory fields can only resolve for a licensed sender, because ldapObject stays null
        /// otherwise and the handler skips directory lookups when the callback object is null. The
        /// culture comes from a system parameter and is null when the parameter is empty or
        /// invalid.
        /// </summary>
        public string DecodeFields(string input, bool ignoreOnBehalf, MergeFieldTextFormatEnum format, MergeFieldTexOrientationEnum orientation)
        {
            ILdapObject ldapObject = null;

            // The licensing objects are disposed as soon as the check is done; only the sender's
            // LdapObject reference is kept for the parser.
            using (TableLicensedUser tableLicensedUser = new TableLicensedUser(_installation, _dsm))
            {
                using (UserLicensing userLicensing = new UserLicensing(_log, _dsm, _installation))
                {
                    IAlbeNixUser user = new AlbeNixUser(_mfi.Sender);
                    if (userLicensing.CheckUserLicensing(user, false, false))
                        ldapObject = user.LdapObject;
                }
            }

            CultureInfo culture = null;
            // An empty value, which is also the default passed here, leaves culture null and skips
            // the lookup.
            string value = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FIELDS_USE_CULTURE", "");
            if (!string.IsNullOrEmpty(value))
            {
                // An unknown culture name makes GetCultureInfo throw. The warning is logged and
                // decoding continues with a null culture instead of failing the whole text.
                try
                {
                    culture = CultureInfo.GetCultureInfo(value);
                }
                catch (Exception ex)
                {
                    _log.Warn(string.Format("DecodeFields: Failed to get culture info ({0})", value), ex);
                }
            }

            // The parser gets the text format and orientation as given. The same format comes back
            // on each event as e.Format, which selects plain text or HTML body extraction for the
            // content fields.
            MergeFieldParser parser = new MergeFieldParser(input, format, culture, orientation, ldapObject);
            // The handler must be attached before Parse is called, so that fields resolved while
            // parsing reach GetMergeFieldValue; a new parser is built on every call, so handlers
            // do not pile up.
            parser.GetMergeFieldValue += new GetMergeFieldValueHandler(GetMergeFieldValue);
            return parser.Parse();
        }

        /// <summary>
        /// Resolves one field name into e.Value. It checks, in order, the AD: prefix, the
        /// PP_SYSPAR: prefix, and then the merge field table. Any name that matches none of these,
        /// or any case that finds no data, leaves the empty string set at the start.
        /// </summary>
        void GetMergeFieldValue(object sender, GetMergeFieldValueEventArgs e)
        {
            MergeFieldTypeEnum fieldType;
            string fieldCode;
            int attachmentCount = 0;

            // Starting from an empty string lets the list fields below append with a leading comma
            // only after the first item, and makes every unresolved field come out empty rather
            // than null.
            e.Value = "";

            // The callback object is cast to ILdapObject, matching the ldapObject DecodeFields
            // passes to the parser. The property name is taken as written after the prefix,
            // without going through the merge field table.
            if (e.Name.StartsWith("AD:"))
            {
                if (e.CallbackObject != null)
                {
                    ILdapObject ldapUser = (ILdapObject)e.CallbackObject;
                    using (DirectoryEntry directoryEntry = ldapUser.GetDirectoryEntry())
                    {
                        // For example "AD:mail" reads the mail property. Only the first value of a
                        // multi-valued property is used.
                        string propName = e.Name.Substring(3);
                        if (directoryEntry.Properties.Contains(propName))
                            e.Value = directoryEntry.Properties[propName][0].ToString();
                    }
                }
            }
            else if (e.Name.Length > 10 && e.Name.Substring(0, 10).Equals("PP_SYSPAR:"))
            {
                // The text after the ten-character prefix is the parameter name and the suffix is
                // passed as the default value. For example "PP_SYSPAR:SYS_X|abc"-style input
                // yields parameter SYS_X with default e.Suffix. A name of exactly "PP_SYSPAR:"
                // fails the length test and falls through to the table lookup.
                e.Value = SystemParameters.GetSystemParameter(_dsm, _installation, e.Name.Substring(10), e.Suffix);
            }
            else if (GetFieldTypeAndCode(e.Name, out fieldType, out fieldCode))
            {
                // Only names found in the merge field table reach this point. fieldCode selects
                // the case within each type, but the ActiveDirectory branch reads e.Name instead.
                switch (fieldType)
                {
                    // Directory fields use e.Name itself as the attribute name, with two special
                    // forms: "manager" and "manager:attribute".
                    case MergeFieldTypeEnum.ActiveDirectory:
                        if (e.CallbackObject != null)
                        {
                            ILdapObject ldapUser = (ILdapObject)e.CallbackObject;
                            // The manager attribute holds a path fragment that is prefixed with
                            // the user's PathPrefix to bind the manager's entry. The user's
                            // credentials are reused when present, otherwise the bind uses null
                            // user and password with AuthenticationTypes.None. The value is the
                            // manager's displayName, or the entry Name when displayName is absent.
                            if (e.Name.Equals("manager"))
                            {
                                using (DirectoryEntry directoryEntry = ldapUser.GetDirectoryEntry())
                                    if (directoryEntry.Properties.Contains("manager"))
                                        using (DirectoryEntry directoryEntryManager = new DirectoryEntry(string.Format("{0}{1}", ldapUser.PathPrefix, directoryEntry.Properties["manager"][0]), (ldapUser.Credentials != null) ? ldapUser.Credentials.UserName : null, (ldapUser.Credentials != null) ? ldapUser.Credentials.Password : null, (ldapUser.Credentials != null) ? ldapUser.Credentials.Authentication : AuthenticationTypes.None))
                                            if (directoryEntryManager.Properties.Contains("displayName"))
                                                e.Value = directoryEntryManager.Properties["displayName"][0].ToString();
                                            else
                                                e.Value = directoryEntryManager.Name;
                            }
                            else if (e.Name.StartsWith("manager:"))
                            {
                                using (DirectoryEntry directoryEntry = ldapUser.GetDirectoryEntry())
                                    if (directoryEntry.Properties.Contains("manager"))
                                        using (DirectoryEntry directoryEntryManager = new DirectoryEntry(string.Format("{0}{1}", ldapUser.PathPrefix, directoryEntry.Properties["manager"][0]), (ldapUser.Credentials != null) ? ldapUser.Credentials.UserName : null, (ldapUser.Credentials != null) ? ldapUser.Credentials.Password : null, (ldapUser.Credentials != null) ? ldapUser.Credentials.Authentication : AuthenticationTypes.None))
                                        {
                                            // The attribute name is everything after the first
                                            // colon, so "manager:mail" reads the manager's mail
                                            // property.
                                            string propName = e.Name.Substring(e.Name.IndexOf(":") + 1);
                                            if (directoryEntryManager.Properties.Contains(propName))
                                                e.Value = directoryEntryManager.Properties[propName][0].ToString();
                                        }
                            }
                            else
                            {
                                // Any other directory field name reads that attribute of the user
                                // directly; a missing attribute leaves the value empty.
                                using (DirectoryEntry directoryEntry = ldapUser.GetDirectoryEntry())
                                    if (directoryEntry.Properties.Contains(e.Name))
                                        e.Value = directoryEntry.Properties[e.Name][0].ToString();
                            }
                        }
                        break;
                    case MergeFieldTypeEnum.Email:
                        switch (fieldCode)
                        {
                            // The XSENDER field reads _mfi.Sender, while the SENDER and FROM
                            // aliases both read _mfi.From, so the two can differ when the item's
                            // Sender and From differ.
                            case "PP_XSENDER_EMAIL":
                                e.Value = _mfi.Sender.Address;
                                break;
                            case "PP_SENDER_EMAIL":
                            case "PP_FROM_EMAIL":
                                e.Value = _mfi.From.Address;
                                break;
                            case "PP_SENDER_NAME":
                            case "PP_FROM_NAME":
                                e.Value = _mfi.From.DisplayName;
                                break;
                            // Both aliases join every address in _mfi.Recipients with a bare comma
                            // and no space, for example "a@x,b@y". An empty collection gives an
                            // empty string.
                            case "PP_ONERECIPIENT_EMAIL":
                            case "PP_XRECEIVER_EMAIL":
                                foreach (IEmailAddress address in _mfi.Recipients)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.Address;
                                }
                                break;
                            case "PP_TO_EMAIL":
                                foreach (IEmailAddress address in _mfi.To)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.Address;
                                }
                                break;
                            case "PP_TO_NAME":
                                foreach (IEmailAddress address in _mfi.To)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.DisplayName;
                                }
                                break;
                            case "PP_CC_EMAIL":
                                foreach (IEmailAddress address in _mfi.Cc)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.Address;
                                }
                                break;
                            case "PP_CC_NAME":
                                foreach (IEmailAddress address in _mfi.Cc)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.DisplayName;
                                }
                                break;
                            // To addresses come first and Cc addresses follow in the same
                            // comma-separated list, for example To a, Cc b gives "a,b".
                            case "PP_RECIPIENT_EMAIL":
                                foreach (IEmailAddress address in _mfi.To)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.Address;
                                }
                                foreach (IEmailAddress address in _mfi.Cc)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.Address;
                                }
                                break;
                            case "PP_RECIPIENT_NAME":
                                foreach (IEmailAddress address in _mfi.To)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.DisplayName;
                                }
                                foreach (IEmailAddress address in _mfi.Cc)
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += address.DisplayName;
                                }
                                break;
                            case "PP_SUBJECT":
                                e.Value = _mfi.Subject;
                                break;
                            // A non-empty suffix is used as a DateTime format string, for example
                            // "yyyy-MM-dd"; without one the default ToString form is used.
                            case "PP_DATESENT":
                                if (string.IsNullOrEmpty(e.Suffix))
                                    e.Value = _mfi.DateSent.ToString();
                                else
                                    e.Value = _mfi.DateSent.ToString(e.Suffix);
                                break;
                            // A comma is added only when text already exists and the current name
                            // is non-empty. For names "a.pdf", "" and "b.doc" the result is
                            // "a.pdf,b.doc". Unlike the counts below, embedded attachments are
                            // included here.
                            case "PP_ATTACHNAMES":
                                foreach (IEmailAttachment attachment in _mp.Attachments)
                                {
                                    if (e.Value.Length > 0 && !string.IsNullOrEmpty(attachment.DisplayName))
                                        e.Value += ",";
                                    e.Value += attachment.DisplayName;
                                }
                                break;
                            // Embedded attachments are never counted. PP_ATTACHCNT counts all the
                            // rest, and the inline and non-inline counts below split that same
                            // set, so the two always add up to PP_ATTACHCNT.
                            case "PP_ATTACHCNT":
                                attachmentCount = 0;
                                foreach (IEmailAttachment attachment in _mp.Attachments)
                                {
                                    if (!attachment.IsEmbedded)
                                        attachmentCount++;
                                }
                                e.Value = attachmentCount.ToString();
                                break;
                            case "PP_ATTACHINLCNT":
                                attachmentCount = 0;
                                foreach (IEmailAttachment attachment in _mp.Attachments)
                                {
                                    if (!attachment.IsEmbedded && attachment.IsInline)
                                        attachmentCount++;
                                }
                                e.Value = attachmentCount.ToString();
                                break;
                            case "PP_ATTACHNONCNT":
                                attachmentCount = 0;
                                foreach (IEmailAttachment attachment in _mp.Attachments)
                                {
                                    if (!attachment.IsEmbedded && !attachment.IsInline)
                                        attachmentCount++;
                                }
                                e.Value = attachmentCount.ToString();
                                break;
                            // The size is the sum of the content lengths of the non-embedded
                            // attachments, in bytes.
                            case "PP_ATTACHSIZE":
                                long attachmentSize = 0;

                                foreach (IEmailAttachment attachment in _mp.Attachments)
                                    if (!attachment.IsEmbedded)
                                        attachmentSize += attachment.Content.Length;
                                
                                // The suffix is matched without regard to case, so "kb" and "KB"
                                // both convert to kilobytes. Any other suffix gets the byte-size
                                // string from GetByteSizeString.
                                switch (e.Suffix.ToUpper())
                                {
                                    case "KB":
                                        e.Value = Conversions.ConvertByteSize(attachmentSize, SizeUnitEnum.Bytes, SizeUnitEnum.KiloBytes).ToString();
                                        break;
                                    case "MB":
                                        e.Value = Conversions.ConvertByteSize(attachmentSize, SizeUnitEnum.Bytes, SizeUnitEnum.MegaBytes).ToString();
                                        break;
                                    default:
                                        e.Value = Conversions.GetByteSizeString(attachmentSize, SizeUnitEnum.Bytes);
                                        break;
                                }
                                break;
                            case "PP_MESSAGE_ID":
                                e.Value = _mp.MessageId;
                                break;
                            // This field adds the fork's content file to the parsed message as a
                            // message/rfc822 attachment, named after the message subject or
                            // "Message" when the subject is empty. The field's own text stays
                            // empty. Each occurrence of the field in the text adds another
                            // attachment.
                            case "PP_ORG_MESSAGE":
                                if (_notification != null)
                                    _mp.AddAttachment(_notification.ContentFile, "message/rfc822", !string.IsNullOrEmpty(_mp.Subject) ? _mp.Subject : "Message");
                                break;
                            case "PP_VIRUSNAME":
                                // Collects the name attribute of every VIRUS child of each
                                // ANTIVIRUS node, comma-separated, across all ANTIVIRUS nodes in
                                // the report.
                                foreach (XmlElement virelement in _xmlDoc.SelectNodes("ROOT/AGENT/MESSAGE/ANTIVIRUS"))
                                    foreach (XmlElement element in virelement.ChildNodes)
                                        if (element.Name.Equals("VIRUS"))
                                        {
                                            if (e.Value.Length > 0)
                                                e.Value += ",";
                                            e.Value += element.GetAttribute("name");
                                        }
                                break;
                            // When the item's address equals IPAddress.None the field stays empty;
                            // otherwise it is the address in text form.
                            case "PP_FROMIP":
                                if (!_mfi.IpAddress.Equals(IPAddress.None))
                                    e.Value = _mfi.IpAddress.ToString();
                                break;
                            // This field always resolves to an empty string.
                            case "PP_FROMHELO":
                                e.Value = "";
                                break;
                            // The whitelist and blacklist cases differ only in the XPath. Each
                            // joins the wordFound attribute of the matching WORD nodes with
                            // commas.
                            case "PP_WHITELIST_WORDS":
                                foreach (XmlElement element in _xmlDoc.SelectNodes("ROOT/AGENT/MESSAGE/ANTISPAM/WHITELIST/WORD/FILTER/WORD"))
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += element.GetAttribute("wordFound");
                                }
                                break;
                            case "PP_BLACKLIST_WORDS":
                                foreach (XmlElement element in _xmlDoc.SelectNodes("ROOT/AGENT/MESSAGE/ANTISPAM/BLACKLIST/WORD/FILTER/WORD"))
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += element.GetAttribute("wordFound");
                                }
                                break;
                            // Both names return the same list: the wordFound attribute of matched
                            // words across every recipient, rule and condition, joined with
                            // commas. Words found under several recipients appear once per match.
                            case "PP_ALL_RULE_WORDS":
                            case "PP_RULE_WORDS":
                                foreach (XmlElement element in _xmlDoc.SelectNodes("ROOT/AGENT/MESSAGE/RULES/RECIPIENTS/RECIPIENT/RULES/RULE/CONDITIONS/CONDITION/FILTER/WORD"))
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += element.GetAttribute("wordFound");
                                }
                                break;
                            // Returns the part of the body before the custom position found by the
                            // body properties helper, in the format of the text being decoded.
                            // EncodeValue is cleared for this field, and a format other than
                            // PlainText or Html leaves the value empty.
                            case "PP_CONTENT_NEW":
                                e.EncodeValue = false;
                                switch (e.Format)
                                {
                                    case MergeFieldTextFormatEnum.PlainText:
                                        // The body is only read when the EmailBodyFormat flags say
                                        // that form is available; otherwise the field stays empty.
                                        if ((_mp.EmailBodyFormat & EmailBodyFormat.TextBodyAvailable) > 0)
                                        {
                                            TextBodyProperties textBodyParser = new TextBodyProperties(_dsm, _installation, _mp.PlainTextBody);

                                            int customBodyStart = 0;
                                            // With a custom position the text runs from the start
                                            // up to that index, for example position 120 gives
                                            // characters 0 to 119. Without one the whole text body
                                            // is returned.
                                            if (textBodyParser.TryGetCustomPosition(out customBodyStart))
                                                e.Value = textBodyParser.TextBody.Substring(0, customBodyStart);
                                            else
                                                e.Value = textBodyParser.TextBody;
                                        }
                                        break;
                                    case MergeFieldTextFormatEnum.Html:
                                        if ((_mp.EmailBodyFormat & EmailBodyFormat.HtmlBodyAvailable) > 0)
                                        {
                                            HtmlBodyProperties htmlBodyParser = new HtmlBodyProperties(_dsm, _installation, _log, _mp.HtmlBody);

                                            int customBodyStart = 0;
                                            // HTML is cut starting at BodyStart rather than at 0.
                                            // It ends at the custom position when one exists, or
                                            // at BodyEnd otherwise, so the result is the slice
                                            // from BodyStart to that end.
                                            if (htmlBodyParser.TryGetCustomPosition(out customBodyStart))
                                                e.Value = htmlBodyParser.HtmlBody.Substring(htmlBodyParser.BodyStart, customBodyStart - htmlBodyParser.BodyStart);
                                            else
                                                e.Value = htmlBodyParser.HtmlBody.Substring(htmlBodyParser.BodyStart, htmlBodyParser.BodyEnd - htmlBodyParser.BodyStart);
                                        }
                                        break;
                                }
                                break;
                            // The counterpart of PP_CONTENT_NEW: the part of the body from the
                            // custom position onward. When there is no custom position it stays
                            // empty instead of returning the whole body.
                            case "PP_CONTENT_OLD":
                                e.EncodeValue = false;
                                switch (e.Format)
                                {
                                    case MergeFieldTextFormatEnum.PlainText:
                                        if ((_mp.EmailBodyFormat & EmailBodyFormat.TextBodyAvailable) > 0)
                                        {
                                            TextBodyProperties textBodyParser = new TextBodyProperties(_dsm, _installation, _mp.PlainTextBody);

                                            int customBodyStart = 0;
                                            // The plain text is taken from the custom position to
                                            // the end of the text.
                                            if (textBodyParser.TryGetCustomPosition(out customBodyStart))
                                                e.Value = textBodyParser.TextBody.Substring(customBodyStart);
                                        }
                                        break;
                                    case MergeFieldTextFormatEnum.Html:
                                        if ((_mp.EmailBodyFormat & EmailBodyFormat.HtmlBodyAvailable) > 0)
                                        {
                                            HtmlBodyProperties htmlBodyParser = new HtmlBodyProperties(_dsm, _installation, _log, _mp.HtmlBody);

                                            int customBodyStart = 0;
                                            // The HTML is taken from the custom position up to
                                            // BodyEnd, for example position 500 with BodyEnd 800
                                            // gives 300 characters.
                                            if (htmlBodyParser.TryGetCustomPosition(out customBodyStart))
                                                e.Value = htmlBodyParser.HtmlBody.Substring(customBodyStart, htmlBodyParser.BodyEnd - customBodyStart);
                                        }
                                        break;
                                }
                                break;
                        }
                        break;
                    // Uses the local clock at the moment the field is resolved, so several time
                    // fields in one text can differ slightly. With a suffix all three codes use it
                    // as the same format string and give identical output.
                    case MergeFieldTypeEnum.MsgControl:
                        switch (fieldCode)
                        {
                            case "PP_NOW":
                                if (string.IsNullOrEmpty(e.Suffix))
                                    e.Value = DateTime.Now.ToString();
                                else
                                    e.Value = DateTime.Now.ToString(e.Suffix);
                                break;
                            case "PP_DATE":
                                if (string.IsNullOrEmpty(e.Suffix))
                                    e.Value = DateTime.Now.ToShortDateString();
                                else
                                    e.Value = DateTime.Now.ToString(e.Suffix);
                                break;
                            case "PP_TIME":
                                if (string.IsNullOrEmpty(e.Suffix))
                                    e.Value = DateTime.Now.ToShortTimeString();
                                else
                                    e.Value = DateTime.Now.ToString(e.Suffix);
                                break;
                        }
                        break;
                    // The counter is incremented and saved on every resolution, even if the same
                    // field appears twice in one text. If the mutex is not obtained within five
                    // seconds the field stays empty.
                    case MergeFieldTypeEnum.Number:
                        long newVal = 0;
                        if (IncreaseCounterValue(fieldCode, out newVal))
                        {
                            e.Value = newVal.ToString();
                            // The suffix length is the minimum width, padded with leading zeros.
                            // For example suffix "00000" with value 42 gives "00042", while a
                            // value already as long as the suffix is left unchanged.
                            if (!string.IsNullOrEmpty(e.Suffix) && e.Suffix.Length - e.Value.Length > 0)
                                e.Value = e.Value.Insert(0, StringUtils.GenerateCharString('0', e.Suffix.Length - e.Value.Length));
                        }
                        break;
                    // Two of these codes resolve to empty text here, and only PP_RULENAMES reads
                    // the report.
                    case MergeFieldTypeEnum.SMTP:
                        switch (fieldCode)
                        {
                            case "PP_CHALLENGE_RESPONSE_LINK":
                                //No value.
                                e.Value = "";
                                break;
                            case "PP_MESSAGEREMARK":
                                //No value.
                                e.Value = "";
                                break;
                            // Joins the name attribute of every RULE under every RECIPIENT, so a
                            // rule applied to several recipients is listed once per recipient.
                            case "PP_RULENAMES":
                                foreach (XmlElement element in _xmlDoc.SelectNodes("ROOT/AGENT/MESSAGE/RULES/RECIPIENTS/RECIPIENT/RULES/RULE"))
                                {
                                    if (e.Value.Length > 0)
                                        e.Value += ",";
                                    e.Value += element.GetAttribute("name");
                                }
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens the merge field table for each call, so every field that reaches this lookup costs
        /// one table query. It returns false and leaves type as -1 and code empty when the name is
        /// unknown.
        /// </summary>
        bool GetFieldTypeAndCode(string fieldName, out MergeFieldTypeEnum type, out string code)
        {
            // A type of -1 matches no MergeFieldTypeEnum case, so a caller that ignored the return
            // value would still fall through the switch.
            type = (MergeFieldTypeEnum)(-1);
            code = "";

            using (TableMergeField tableMergeField = new TableMergeField(_installation, _dsm))
            {
                IMergeField field = tableMergeField.GetMergeFieldByName(fieldName);
                if (field != null)
                {
                    code = field.Code;
                    type = field.Type;

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Reads the PPE_COUNTERS setting, advances the counter chosen by name, and writes all
        /// counters back, all while holding the static mutex. It returns false only when the mutex
        /// wait times out.
        /// </summary>
        bool IncreaseCounterValue(string name, out long newVal)
        {
            newVal = 0;

            //Locking threads within the same user process...
            if (!staticMutex.WaitOne(new TimeSpan(0,0,5), false))
                return false;

            try
            {
                // The table is disposed in the inner finally, so it is closed even when reading,
                // casting or saving throws. The outer finally then still releases the mutex.
                TableSettings tableSystem = new TableSettings(_installation, _dsm);
                try
                {
                    ISetting setting = tableSystem.GetSettingByName("PPE_COUNTERS");

                    // On first use a fresh MergeFieldCounters object is stored under the internal
                    // settings, and its Data is then incremented like any existing one.
                    if (setting == null)
                        setting = tableSystem.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Internal, "PPE_COUNTERS", SettingVersionEnum.Ver100, new MergeFieldCounters());

                    IMergeFieldCounters counters = (IMergeFieldCounters)setting.Data;

                    // A name that matches no case leaves newVal at 0. The counters are still
                    // written back and the method returns true.
                    switch (name)
                    {
                        case "CTR_DAY1":
                            newVal = counters.Daily1.GetNextValue();
                            break;
                        case "CTR_DAY2":
                            newVal = counters.Daily2.GetNextValue();
                            break;
                        case "CTR_MONTH1":
                            newVal = counters.Month1.GetNextValue();
                            break;
                        case "CTR_MONTH2":
                            newVal = counters.Month2.GetNextValue();
                            break;
                        case "CTR_YEAR1":
                            newVal = counters.Year1.GetNextValue();
                            break;
                        case "CTR_YEAR2":
                            newVal = counters.Year2.GetNextValue();
                            break;
                        case "CTR_UNIQUE1":
                            newVal = counters.Unique1.GetNextValue();
                            break;
                        case "CTR_UNIQUE2":
                            newVal = counters.Unique2.GetNextValue();
                            break;
                        case "CTR_UNIQUE3":
                            newVal = counters.Unique3.GetNextValue();
                            break;
                        case "CTR_UNIQUE4":
                            newVal = counters.Unique4.GetNextValue();
                            break;
                        case "CTR_UNIQUE5":
                            newVal = counters.Unique5.GetNextValue();
                            break;
                    }

                    // The whole counters object is written back, so every counter's state is
                    // saved, not only the one that was incremented.
                    tableSystem.UpdateSetting(new User("AlbeNix"), SettingTypeEnum.Internal, "PPE_COUNTERS", SettingVersionEnum.Ver100, counters);
                }
                finally
                {
                    tableSystem.Dispose();
                }
            }
            finally
            {
                // The mutex is released on every path after a successful wait, including when the
                // settings code throws, so a failure cannot keep it locked.
                staticMutex.ReleaseMutex();
            }
            
            return true;
        }

        public string TranslateHtmlImageLinks(IEmailMessageFork fork, string inputVal)
        {
            string result = inputVal;

            Regex regex = new Regex(@"(\<\s*[i|ı]mg[^\>]+src\s*\=['|\""](?<LINK>file://[^'|\""]+)[^\>]*\>)", RegexOptions.IgnoreCase);
            MatchCollection matches = regex.Matches(inputVal);

            foreach (Match match in matches)
            {
                if (match.Groups["LINK"] != null && match.Groups["LINK"].Value != null && match.Groups["LINK"].Value.Length > 0)
                {
                    string fileUrl = match.Groups["LINK"].Value;
                    // The URL is turned into a local path before the existence check; only files
                    // present on disk are embedded.
                    string filePath = Conversions.UriToFilePath(fileUrl);

                    if (File.Exists(filePath))
                    {
                        // The content id is the file name, an @, and a GUID with its dashes
                        // removed, for example "logo.png@" followed by 32 hex digits, so two
                        // images with the same file name get different ids.
                        string newImageLink = string.Format("{0}@{1}", Path.GetFileName(filePath), Guid.NewGuid().ToString().Replace("-", ""));

                        fork.Parser.AddInlineAttachment(filePath, null, Path.GetFileName(filePath), newImageLink);
                        // Replace rewrites every occurrence of the URL in the result, not only the
                        // matched tag.
                        result = result.Replace(fileUrl, "cid:" + newImageLink);
                    }
                }
            }

            return result;
        }
        #endregion
    }
}
