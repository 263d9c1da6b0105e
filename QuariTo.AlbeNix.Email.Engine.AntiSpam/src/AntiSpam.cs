/*
 * Runs the anti-spam stage for one SMTP command and folds the verdicts into the message fork.
 * After a global enable switch and an exclusion check, it walks a configured, ordered list of
 * component names and runs the matching check against the fork. Each check writes its verdict into
 * the fork's shared AntiSpamStatus. Whitelist-style steps run unless the fork is already
 * whitelisted, while most blocking steps run only while the status is still Unknown, so the
 * position of a name in the list decides which verdict can still change. Action categories
 * produced by a step either reject the command by writing a code and message onto it, or are
 * accumulated on the fork as action ids. Recipient verification and greylisting instead set the
 * command's Result and end the walk. A second entry point marks unlicensed, non-whitelisted
 * recipients of a delivery status notification as deleted, and decisions from both paths are
 * recorded as attributes on the process document.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;

using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Events;
using QuariTo.AlbeNix.Email.Common.Settings;

namespace QuariTo.AlbeNix.Email.Engine.AntiSpam
{
    /// <summary>
    /// Keeps only the four constructor arguments between calls. Each Check call creates and
    /// disposes its own exclusion list, component checkers, tables and stopwatches, so nothing
    /// computed for one command is carried over in this object to the next.
    /// </summary>
    public class AntiSpam : IDisposable
    {
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;
        /// <summary>
        /// Names of ProcessOrderEnum members, read as plain strings and parsed again for every step
        /// of every Check call. Their order is the order the components run in. A name listed twice
        /// runs twice, subject to the same status guards each time. A name that does not parse is
        /// logged and skipped.
        /// </summary>
        private StringCollection _processOrder;

        /// <summary>
        /// Stores the references as given, with no null checks. A null processOrder is only noticed
        /// when Check reaches the foreach over it, which throws outside any try block.
        /// </summary>
        public AntiSpam(Log log, IDataSessionManager dsm, IInstallation installation, StringCollection processOrder)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
            _processOrder = processOrder;
        }
        /// <summary>
        /// Returns nothing; results travel through the arguments. These are fork.AntiSpamStatus and
        /// fork.AntiSpamActions, plus cmd.Result, RejectCode, RejectMessage, RejectDelay,
        /// RejectRecipientCount and FromDMZ. Those command fields are read again by later steps in
        /// the same walk, so a step can change what the next one does.
        /// </summary>
        public void Check(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
        {
            // All attributes for this call go into the item returned for "ANTISPAM". When Check
            // runs for several commands of the same process document, they write into whatever
            // item GetOrAddItem hands back for that name.
            IProcessDocumentItem pdii = pdi.GetOrAddItem("ANTISPAM");

            // true is passed as the default here, so only an explicit parameter value turns the
            // whole stage off.
            bool enable = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ANTISPAM_ENABLE", true);
            pdii.AddAttribute("enable", enable);
            if (enable == false)
            {
                // With the stage disabled, no component runs and cmd.Result and the fork's action
                // list are left as they were. Only the "enable" attribute is recorded.
                fork.AntiSpamStatus = AntiSpamStatusEnum.Blocked_NotEnabled;
                return;
            }
            // The exclusion list is used twice below, for the exclusion verdict and for the DMZ
            // lookup. It is disposed when Check finishes, after the whole component walk.
            using (AntiSpamExclude lb = new AntiSpamExclude(_log, _dsm, _installation))
            {
                // The exclusion check only fills a status that is still Unknown, so a verdict the
                // fork already carries from an earlier call is kept. Messages marked as coming
                // from POP3 skip the exclusion check entirely.
                if (fork.AntiSpamStatus == AntiSpamStatusEnum.Unknown && cmd.MessageOrigin.FromPOP3 == false)
                {
                    fork.AntiSpamStatus = lb.Check(cmd, pdii);
                }

                // An address equal to IPAddress.None is recorded as internal without asking
                // IpUtils. IPAddress.Equals compares the address value, not the instance.
                pdii.AddAttribute("ipIsInternal", cmd.IpAddress.Equals(IPAddress.None) || IpUtils.IsInternal(cmd.IpAddress));
                pdii.AddAttribute("checked", !(fork.AntiSpamStatus == AntiSpamStatusEnum.Blocked_NotEnabled));

                // Blocked_NotEnabled at this point means the exclusion check (or an earlier call)
                // excluded the fork. The whole component walk is then skipped, although the
                // ipIsInternal and checked attributes above have already been written.
                if (fork.AntiSpamStatus != AntiSpamStatusEnum.Blocked_NotEnabled)
                {
                    // FromDMZ is only recomputed on the Connect command. At later stages the value
                    // already on cmd is recorded unchanged.
                    if (cmd.Type == SmtpCommandTypeEnum.Connect)
                    {
                        cmd.FromDMZ = lb.InDMZList(cmd, pdii);
                    }
                    pdii.AddAttribute("fromDMZ", cmd.FromDMZ);
                    
                    // These are declared outside the loop because the rejection and actioning
                    // code, which runs after each step's stopwatch block closes, must still see
                    // the step's name and the categories it produced.
                    string componentName;
                    IGenericAction actionCategory;
                    List<IGenericAction> categoryList;
                    StopWatch sw;

                    
                    #region Process Order
                    // sw1 spans the entire walk and is given pdii. The per-step sw below is only
                    // read for the debug line after each component.
                    using (StopWatch sw1 = new StopWatch(pdii))
                    {
                        // Each name is one step. A step reads the status left by the previous
                        // steps and may overwrite it, which is how an early whitelist hit makes
                        // the later blocking steps skip themselves.
                        foreach (string steppedComponent in _processOrder)
                        {
                            componentName = steppedComponent;
                            // Both outputs are reset for every step. Without this, a category
                            // produced by an earlier step would be applied again by the actioning
                            // code after a step that produced none.
                            actionCategory = null;
                            categoryList = new List<IGenericAction>();
                            using (sw = new StopWatch())
                            {
                                #region Process Components

                                // The try covers only the dispatch. An exception from a component,
                                // or from Enum.Parse on an unknown name, is recorded under the
                                // component name and the walk continues with the next name. The
                                // fork status keeps whatever value it had before the failing
                                // assignment.
                                try
                                {
                                    // Enum.Parse with this overload is case-sensitive. It also
                                    // accepts a numeric string, and a number with no matching
                                    // member falls through to the default case below.
                                    switch ((ProcessOrderEnum)Enum.Parse(typeof(ProcessOrderEnum), componentName))
                                    {
                                        // Whitelist steps are guarded only against an existing
                                        // whitelist verdict. Placed after a blacklist step, they
                                        // still run and overwrite its verdict with whatever they
                                        // return.
                                        case ProcessOrderEnum.Whitelist_IP:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            using (Whitelisting antisw = new Whitelisting(_log, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = antisw.CheckIpAddress(fork, cmd.IpAddress);
                                            }
                                            break;
                                        // The header variants of the IP and sender lists need the
                                        // parsed message, so outside the Message stage they are
                                        // skipped silently by the guard. The SPF, DNS list, IP
                                        // range and content steps further down instead record and
                                        // log the stage mismatch.
                                        case ProcessOrderEnum.Whitelist_HeaderIP:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed || cmd.Type != SmtpCommandTypeEnum.Message)
                                                break;
                                            using (Whitelisting antisw = new Whitelisting(_log, _dsm, _installation, pdii))
                                            {
                                                // The blacklist header step below fetches the header
                                                // addresses with the same arguments, so both lists
                                                // judge the same set of relay addresses.
                                                fork.AntiSpamStatus = antisw.CheckIpHeaders(fork, fork.Parser.GetHeaderIpAddresses(false, true));
                                            }
                                            break;
                                        // Blocking steps run only while the status is still
                                        // Unknown. Once any step has given a verdict, including a
                                        // whitelist one, these steps leave it alone.
                                        case ProcessOrderEnum.Blacklist_IP:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (Blacklisting antisw = new Blacklisting(_log, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = antisw.CheckIpAddress(fork, cmd.IpAddress, out actionCategory);
                                            }
                                            break;
                                        case ProcessOrderEnum.Blacklist_HeaderIP:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown || cmd.Type != SmtpCommandTypeEnum.Message)
                                                break;
                                            using (Blacklisting antisw = new Blacklisting(_log, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = antisw.CheckIpHeaders(fork, fork.Parser.GetHeaderIpAddresses(false, true), out actionCategory);
                                            }
                                            break;
                                        // The envelope sender from the SMTP dialogue is checked
                                        // here. Blacklist_HeaderSender checks the From address
                                        // parsed out of the message instead.
                                        case ProcessOrderEnum.Blacklist_Sender:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (Blacklisting antisw = new Blacklisting(_log, _dsm, _installation, pdii))
                                            {
                                                // The envelope recipient is mapped to a licensed
                                                // user so the list check can take that account into
                                                // account. licenseduser stays null when there is no
                                                // recipient yet, when the address has no licensed
                                                // user, or when that user's account name is empty.
                                                IUser licenseduser = null;
                                                if (cmd.Recipient != null)
                                                {
                                                    using (TableLicensedUser tlu = new TableLicensedUser(_installation, _dsm))
                                                    {
                                                        ILicensedUser user = tlu.GetLicensedUserByEmail(cmd.Recipient.EmailAddress.Address, false);
                                                        if (user != null && string.IsNullOrEmpty((user as ILicensedUser).AccountName) == false)
                                                            licenseduser = new User(user.AccountName);
                                                    }
                                                }
                                                // Besides the status, the check can hand back one
                                                // action category through actionCategory. Actioning
                                                // after the dispatch applies that category.
                                                fork.AntiSpamStatus = antisw.CheckEmail(fork, cmd.Sender, licenseduser, out actionCategory);
                                            }
                                            break;
                                        case ProcessOrderEnum.Blacklist_HeaderSender:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown || cmd.Type != SmtpCommandTypeEnum.Message)
                                                break;
                                            using (Blacklisting antisw = new Blacklisting(_log, _dsm, _installation, pdii))
                                            {
                                                IUser licenseduser = null;
                                                if (cmd.Recipient != null)
                                                {
                                                    using (TableLicensedUser tlu = new TableLicensedUser(_installation, _dsm))
                                                    {
                                                        ILicensedUser user = tlu.GetLicensedUserByEmail(cmd.Recipient.EmailAddress.Address, false);
                                                        if (user != null && string.IsNullOrEmpty((user as ILicensedUser).AccountName) == false)
                                                            licenseduser = new User(user.AccountName);
                                                    }
                                                }
                                                // The parsed From header is wrapped in an
                                                // AlbeNixUser so it can go through the same kind of
                                                // list lookup as the envelope sender.
                                                fork.AntiSpamStatus = antisw.CheckFrom(fork, new AlbeNixUser(fork.Parser.From), licenseduser, out actionCategory);
                                            }
                                            break;
                                        case ProcessOrderEnum.Blacklist_WordPhrase:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (Blacklisting antisw = new Blacklisting(_log, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = antisw.CheckWordPhrase(cmd, fork, out actionCategory);
                                            }
                                            break;
                                        // The whitelist overloads have no out parameter, so these
                                        // steps affect only the status. When they whitelist,
                                        // actioning also clears any actions collected so far.
                                        case ProcessOrderEnum.Whitelist_Sender:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            using (Whitelisting antisw = new Whitelisting(_log, _dsm, _installation, pdii))
                                            {
                                                IUser licenseduser = null;
                                                if (cmd.Recipient != null)
                                                {
                                                    using (TableLicensedUser tlu = new TableLicensedUser(_installation, _dsm))
                                                    {
                                                        ILicensedUser user = tlu.GetLicensedUserByEmail(cmd.Recipient.EmailAddress.Address, false);
                                                        if (user != null && string.IsNullOrEmpty((user as ILicensedUser).AccountName) == false)
                                                            licenseduser = new User(user.AccountName);
                                                    }
                                                }
                                                // The recipient's account is resolved the same way
                                                // as in the blacklist sender steps, so both lists
                                                // are queried with the same licensed-user context.
                                                fork.AntiSpamStatus = antisw.CheckEmail(fork, cmd.Sender, licenseduser);
                                            }
                                            break;
                                        case ProcessOrderEnum.Whitelist_HeaderSender:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed || cmd.Type != SmtpCommandTypeEnum.Message)
                                                break;
                                            using (Whitelisting antisw = new Whitelisting(_log, _dsm, _installation, pdii))
                                            {
                                                IUser licenseduser = null;
                                                if (cmd.Recipient != null)
                                                {
                                                    using (TableLicensedUser tlu = new TableLicensedUser(_installation, _dsm))
                                                    {
                                                        ILicensedUser user = tlu.GetLicensedUserByEmail(cmd.Recipient.EmailAddress.Address, false);
                                                        if (user != null && string.IsNullOrEmpty((user as ILicensedUser).AccountName) == false)
                                                            licenseduser = new User(user.AccountName);
                                                    }
                                                }
                                                fork.AntiSpamStatus = antisw.CheckFrom(fork, new AlbeNixUser(fork.Parser.From), licenseduser);
                                            }
                                            break;
                                        case ProcessOrderEnum.Whitelist_WordPhrase:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            using (Whitelisting antisw = new Whitelisting(_log, _dsm, _installation, pdii))
                                            {
                                                // A word or phrase whitelist hit can overwrite a
                                                // verdict from an earlier blocking step, as with the
                                                // other whitelist steps.
                                                fork.AntiSpamStatus = antisw.CheckWordPhrase(cmd, fork);
                                            }
                                            break;
                                        // The sender SPF step has no stage guard. It uses the
                                        // envelope sender, the HELO name and the connecting
                                        // address, whatever stage the command is at.
                                        case ProcessOrderEnum.SPF_Sender:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (Spf spf = new Spf(_log, cmd, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = spf.CheckSender(fork, cmd.Sender.EmailAddress, cmd.Helo, cmd.IpAddress, out actionCategory);
                                            }
                                            break;
                                        // The header SPF step checks the Reply-To data of the
                                        // parsed message. Outside the Message stage it changes no
                                        // status and only records and logs the mismatch.
                                        case ProcessOrderEnum.SPF_Header:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (Spf spf = new Spf(_log, cmd, _dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = spf.CheckReplyTo(cmd, fork, out actionCategory);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // The DNS whitelist steps follow the whitelist guard but
                                        // return a list of categories rather than a single one.
                                        // Actioning adds every returned category for this step.
                                        case ProcessOrderEnum.DNSWL_Sender:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            using (Dnswl dnswl = new Dnswl(cmd, _dsm, _installation, pdii))
                                            {
                                                // Unlike most components, Dnswl is not given the
                                                // log; it gets the command in its constructor and
                                                // again in the call.
                                                fork.AntiSpamStatus = dnswl.CheckSender(cmd, fork, out categoryList);
                                            }
                                            break;
                                        case ProcessOrderEnum.DNSWL_Header:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (Dnswl dnswl = new Dnswl(cmd, _dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = dnswl.CheckHeaders(cmd, fork, out categoryList);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // DNS blocklist steps run only on an Unknown status. Any
                                        // categories they return may reject the command, and at a
                                        // pre-message stage a rejection also raises an event
                                        // naming the list that fired.
                                        case ProcessOrderEnum.DNSBL_Sender:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (Dnsbl dnsbl = new Dnsbl(cmd, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = dnsbl.CheckSender(cmd, fork, out categoryList);
                                            }
                                            break;
                                        case ProcessOrderEnum.DNSBL_Header:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (Dnsbl dnsbl = new Dnsbl(cmd, _dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = dnsbl.CheckHeaders(cmd, fork, out categoryList);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // The IP range step matches the connecting address and can
                                        // return several categories. A rejecting one before the
                                        // Message stage raises an event naming the range.
                                        case ProcessOrderEnum.IP_Blocklist:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (IpRanges ipr = new IpRanges(_log, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = ipr.CheckSender(cmd, fork, out categoryList);
                                            }
                                            break;
                                        case ProcessOrderEnum.IP_Blocklist_Headers:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (IpRanges ipr = new IpRanges(_log, _dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = ipr.CheckHeaders(cmd, fork, out categoryList);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // Link, geographic, Bayesian and character-set checks all
                                        // need the message body or headers, so each one runs only
                                        // on the Message command.
                                        case ProcessOrderEnum.SURBL:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (Surbl surbl = new Surbl(_dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = surbl.Check(cmd, fork, out categoryList);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        case ProcessOrderEnum.GEOIP:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (GeoIPLookup gip = new GeoIPLookup(_dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = gip.Check(cmd, fork, out categoryList);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        case ProcessOrderEnum.Bayesian:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                // BayesianLookup receives pdii in Check rather than
                                                // in its constructor, and it returns one category
                                                // through actionCategory rather than a list.
                                                using (BayesianLookup bl = new BayesianLookup(_dsm, _installation))
                                                {
                                                    fork.AntiSpamStatus = bl.Check(cmd, fork, pdii, out actionCategory);    
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // The address book step can only whitelist. When neither
                                        // flag is set, or no address book information is present,
                                        // the status is left as it was.
                                        case ProcessOrderEnum.AddressBook:
                                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            // Commands from Version3 mail servers skip the address
                                            // book check. They only get a "Skipped" attribute
                                            // under the component name.
                                            if (cmd.Version != MailServerVersionEnum.Version3)
                                            {
                                                if (cmd.AddressBook != null)
                                                {
                                                    if (cmd.AddressBook.AntiSpamBypass == true)
                                                    {
                                                        // Bypass is tested before safe sender, so when both
                                                        // flags are set only "antiSpamBypass" is recorded.
                                                        pdii.AddAttribute("antiSpamBypass", true);
                                                        fork.AntiSpamStatus = AntiSpamStatusEnum.WhiteListed;
                                                        break;
                                                    }
                                                    else if (cmd.AddressBook.SafeSender == true)
                                                    {
                                                        pdii.AddAttribute("safeSender", true);
                                                        fork.AntiSpamStatus = AntiSpamStatusEnum.WhiteListed;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    // No status change when the command carries no
                                                    // address book data; the missing data is noted and
                                                    // the step ends.
                                                    pdii.AddAttribute(componentName, "No address book information");
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                // The format string has no placeholder, so the
                                                // recorded text is just "Skipped".
                                                pdii.AddAttribute(componentName, String.Format("Skipped", cmd.Type));
                                            }
                                            break;
                                        // Recipient verification works through cmd.Result rather
                                        // than the fork status. It runs only while no result has
                                        // been set yet, and never for a whitelisted fork, so
                                        // whitelisted senders are not refused over unknown
                                        // recipients.
                                        case ProcessOrderEnum.Recipient_Verification:
                                            if (cmd.Result != SmtpCommandResultEnum.None || fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Recipient)
                                            {
                                                using (RecipientVerification rv = new RecipientVerification(_log, cmd, _dsm, _installation, pdii))
                                                {
                                                    // A true result from the check marks the recipient
                                                    // for rejection. The rejection code further down
                                                    // then sets the 550 reply and counts the rejection
                                                    // toward address-harvest protection.
                                                    if (rv.Check(fork, cmd.Recipient) == true)
                                                        cmd.Result = SmtpCommandResultEnum.RecipientRejected;
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // Greylisting needs both an empty result and an Unknown
                                        // status, so any earlier verdict, whitelist or blacklist,
                                        // bypasses the temporary rejection.
                                        case ProcessOrderEnum.Greylisting:
                                            if (cmd.Result != SmtpCommandResultEnum.None || fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Recipient)
                                            {
                                                using (GreylistLookup gl = new GreylistLookup(cmd, _dsm, _installation, pdii))
                                                {
                                                    // The triple of envelope sender, envelope recipient
                                                    // and connecting address is looked up. A true answer
                                                    // turns into a temporary rejection, whose code and
                                                    // text are filled in after the dispatch.
                                                    if (gl.Check(cmd.Sender.EmailAddress, cmd.Recipient.EmailAddress, cmd.IpAddress) == true)
                                                        cmd.Result = SmtpCommandResultEnum.SenderTempRejected;
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // Sender callout has no stage guard and checks the
                                        // envelope sender's address, returning a list of
                                        // categories for actioning.
                                        case ProcessOrderEnum.Sender_Callout:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            using (SenderCallout lv = new SenderCallout(_log, cmd, _dsm, _installation, pdii))
                                            {
                                                fork.AntiSpamStatus = lv.Check(fork, cmd.Sender.EmailAddress, out categoryList);
                                            }
                                            break;
                                        case ProcessOrderEnum.SpamChar_Language:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (SpamCharLanguage lv = new SpamCharLanguage(_dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = lv.Check(cmd, fork, out actionCategory);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // Unlike the language step, SpamCharComponent also
                                        // receives the log.
                                        case ProcessOrderEnum.SpamChar_Component:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (SpamCharComponent lv = new SpamCharComponent(_log, _dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = lv.Check(cmd, fork, out actionCategory);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // Challenge response returns only a status; it produces no
                                        // categories, so actioning has nothing to apply for this
                                        // step.
                                        case ProcessOrderEnum.Challenge_Response:
                                            if (fork.AntiSpamStatus != AntiSpamStatusEnum.Unknown)
                                                break;
                                            if (cmd.Type == SmtpCommandTypeEnum.Message)
                                            {
                                                using (ChallengeResponse cr = new ChallengeResponse(_dsm, _installation, pdii))
                                                {
                                                    fork.AntiSpamStatus = cr.Check(fork);
                                                }
                                            }
                                            else
                                            {
                                                pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                                _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            }
                                            break;
                                        // Reached for a parsed value that has no case here, such
                                        // as a numeric name with no matching member. The message
                                        // is the same stage-mismatch text used by the
                                        // stage-guarded steps.
                                        default:
                                            pdii.AddAttribute(componentName, String.Format("Cannot be processed in {0} connection state", cmd.Type));
                                            _log.ErrorFormat("AntiSpam: {0} cannot be processed in {1} connection state", componentName, cmd.Type);
                                            break;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // Only the exception message goes into the document; the full
                                    // exception goes to the log.
                                    pdii.AddAttribute(componentName, String.Format("Exception while processing component. Error:{0}", ex.Message));
                                    _log.Error(string.Format("AntiSpam: Exception while processing {0}.", componentName), ex);
                                }
                                #endregion
                                // cmd.Result is logged here rather than the fork status, with the
                                // step's lap time.
                                _log.DebugFormat("AntiSpam: {0} result: {1} (Time:{2})", componentName, cmd.Result, sw.LapTime);
                            }
                            #region Rejection
                            // This tests cmd.Result, not which step ran. A recipient or temporary
                            // rejection present after any step enters this block, and the break at
                            // its end stops the walk there.
                            if (cmd.Result == SmtpCommandResultEnum.RecipientRejected || cmd.Result == SmtpCommandResultEnum.SenderTempRejected)
                            {
                                switch ((ProcessOrderEnum)Enum.Parse(typeof(ProcessOrderEnum), componentName))
                                {
                                    case ProcessOrderEnum.Greylisting:
                                        // The code parameter defaults to 451, and the default
                                        // message is built from the code just read. For example,
                                        // if the code parameter yields 421 but no message
                                        // parameter exists, the message becomes "421 4.7.1 Please
                                        // try again later." followed by CRLF.
                                        cmd.RejectCode = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_GREYLIST_RESPONE_CODE", 451);
                                        cmd.RejectMessage = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_GREYLIST_RESPONE_STRING", String.Format("{0} 4.7.1 Please try again later.\r\n", cmd.RejectCode));
                                        break;
                                    case ProcessOrderEnum.Recipient_Verification:
                                        // The counter lives on the command and grows by one per
                                        // rejected recipient, before the harvest threshold is
                                        // compared.
                                        cmd.RejectRecipientCount++;

                                        #region AddressHarvesting
                                        using (TableSettings ts = new TableSettings(_installation, _dsm))
                                        {
                                            // Without a PPE_AS_HARVEST setting, no reply code,
                                            // message, delay or event is set here; only the
                                            // counter has changed.
                                            ISetting s = ts.GetSettingByName("PPE_AS_HARVEST");
                                            if (s != null)
                                            {
                                                IAddressHarvest ah = s.Data as IAddressHarvest;

                                                // A threshold of zero or less turns the check off.
                                                // For example, with Threshold 3, the first two
                                                // rejected recipients only get 550 replies, and the
                                                // third makes the count 3, which meets the threshold
                                                // and escalates to a sender rejection.
                                                if (ah.Enable == true && ah.Threshold > 0 && cmd.RejectRecipientCount >= ah.Threshold)
                                                {
                                                    pdii.AddAttribute("harvestProtectionTriggered", true);
                                                    if (ah.BlacklistIP == true)
                                                    {
                                                        pdii.AddAttribute("blackListIp", true);
                                                        // The connecting address is added to the IP
                                                        // blacklist range, and the outcome of AddToFilter is
                                                        // recorded as text.
                                                        using (Filter ipBl = new Filter(_log, _dsm, _installation))
                                                        {
                                                            pdii.AddAttribute("blackListIpResult", (ipBl.AddToFilter(IpRangeTypeEnum.Blacklist, cmd.IpAddress, pdii)).ToString());
                                                        }
                                                    }

                                                    // Escalating to SenderRejected refuses the sender,
                                                    // not just this recipient.
                                                    cmd.Result = SmtpCommandResultEnum.SenderRejected;
                                                }

                                                // The recipient reply code and text are set whether
                                                // or not the harvest threshold was reached, so an
                                                // escalated sender rejection still carries the 550
                                                // 5.1.3 recipient message.
                                                cmd.RejectCode = 550;
                                                cmd.RejectMessage = String.Format("{0} 5.1.3 Invalid address (recipient).\r\n", cmd.RejectCode);
                                                if (ah.RejectDelay == true)
                                                {
                                                    pdii.AddAttribute("rejectDelay", ah.DelayInterval.ToString());
                                                    // The configured delay is copied onto the command as
                                                    // a TimeSpan; this code only sets the value.
                                                    cmd.RejectDelay = ah.DelayInterval.ToTimeSpan();
                                                }

                                                try
                                                {
                                                    // The address is re-parsed from its text form so the
                                                    // event data gets its own IPAddress object.
                                                    IPAddress ipAddress = IPAddress.Parse(cmd.IpAddress.ToString());
                                                    EventDataTypeEnum eDataTypes = EventDataTypeEnum.UNKNOWN;
                                                    if (ipAddress != IPAddress.None && ipAddress != IPAddress.Any)
                                                    {
                                                        eDataTypes = eDataTypes | EventDataTypeEnum.IPAddress;
                                                    }
                                                    IEventData eData = new Data.Common.EventData(eDataTypes, null, ipAddress);

                                                    // The event list is reached remotely on the
                                                    // installation's computer. Connection or add
                                                    // failures are caught below, so a rejection already
                                                    // decided is not undone by an event error.
                                                    IEventListEx events = (IEventListEx)RemoteUtils.Connect(_installation.Computer, typeof(EventListEx), Settings.Default.UseNetSecurity);
                                                    // The system parameter controls only the
                                                    // recipient-verification event. The harvest event
                                                    // below is added whenever the sender was escalated.
                                                    if (Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EVENTS_STORE_RECIPVER_REJECT", true) == true)
                                                    {
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_RECIPVERTRIGGERED", cmd.Recipient.EmailAddress.Address, cmd.IpAddress.ToString()),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());
                                                    }


                                                    if (cmd.Result == SmtpCommandResultEnum.SenderRejected)
                                                    {
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_HARVESTTRIGGERED", cmd.IpAddress.ToString()),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());


                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    // The exception is only logged; the reject code,
                                                    // message and delay set above stay in effect.
                                                    _log.Error("Exception while adding event", ex);
                                                }
                                            }
                                        }
                                        #endregion
                                        break;
                                }
                                // This break leaves the foreach, so no later component runs and no
                                // actioning happens for the rejecting step. The final "result"
                                // attribute is still written after the loop.
                                break;
                            }
                            #endregion
                            #region Actioning
                            else
                            {
                                // Components that return categories through an out parameter may
                                // hand back null; the list is recreated so the single
                                // actionCategory can still be added.
                                if (categoryList == null)
                                    categoryList = new List<IGenericAction>();
                                if (actionCategory != null)
                                    categoryList.Add(actionCategory);

                                // A whitelist verdict throws away this step's categories and every
                                // action id collected on the fork so far, including ones from
                                // earlier calls for the same fork.
                                if (fork.AntiSpamStatus == AntiSpamStatusEnum.WhiteListed)
                                {
                                    categoryList.Clear();
                                    fork.AntiSpamActions.Clear();
                                }

                                // Each category is applied in the order the component returned it,
                                // with the single actionCategory, if any, last.
                                foreach (IGenericAction category in categoryList)
                                {
                                    _log.DebugFormat("AntiSpam: Category {0} has triggered", category.Name);

                                    // A rejecting category sets SenderRejected but does not end
                                    // the walk. Later steps still run, except recipient
                                    // verification and greylisting, which need an empty result.
                                    if (category.PrimaryAction == GenericPrimaryActionEnum.Reject)
                                    {
                                        cmd.Result = SmtpCommandResultEnum.SenderRejected;

                                        // PrimaryActionData holds several values: index 0 is the
                                        // numeric code and index 1 the reply text. For example,
                                        // 554 at index 0 and "Rejected" at index 1 give code 554
                                        // and message "Rejected" plus CRLF. A non-numeric code
                                        // throws from Convert.ToInt32, and nothing in Check
                                        // catches it here.
                                        cmd.RejectCode = Convert.ToInt32(StringUtils.GetMVString(category.PrimaryActionData, 0));
                                        cmd.RejectMessage = String.Format("{0}\r\n", StringUtils.GetMVString(category.PrimaryActionData, 1));
                                        // Before the Message stage, a rejection raises an event
                                        // for the console. At the Message stage, the category id
                                        // is stored on the fork instead.
                                        if (cmd.Type != SmtpCommandTypeEnum.Message)
                                        {
                                            #region BlacklistedHit
                                            try
                                            {
                                                IPAddress ipAddress = IPAddress.Parse(cmd.IpAddress.ToString());
                                                EventDataTypeEnum eDataTypes = EventDataTypeEnum.UNKNOWN;
                                                if (ipAddress != IPAddress.None && ipAddress != IPAddress.Any)
                                                {
                                                    eDataTypes = eDataTypes | EventDataTypeEnum.IPAddress;
                                                }
                                                IEventData eData = new Data.Common.EventData(eDataTypes, null, ipAddress);

                                                IEventListEx events = (IEventListEx)RemoteUtils.Connect(_installation.Computer, typeof(EventListEx), Settings.Default.UseNetSecurity);
                                                // Only the sender and IP blacklists, sender SPF, DNS
                                                // blocklist and IP range steps raise an event. A
                                                // rejection from any other step raises none.
                                                switch ((ProcessOrderEnum)Enum.Parse(typeof(ProcessOrderEnum), componentName))
                                                {
                                                    case ProcessOrderEnum.Blacklist_Sender:
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_BLACKLIST", cmd.Sender.EmailAddress.Address),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());
                                                        break;
                                                    case ProcessOrderEnum.Blacklist_IP:
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_IPBLACKLIST", cmd.IpAddress.ToString()),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());
                                                        break;
                                                    case ProcessOrderEnum.SPF_Sender:
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_SENDERSPFLOOKUP", cmd.Sender.EmailAddress.Address, cmd.IpAddress.ToString()),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());
                                                        break;
                                                    // The DNS blocklist and IP range events take their
                                                    // name from the category's TriggeredParent, cast to
                                                    // the matching list type.
                                                    case ProcessOrderEnum.DNSBL_Sender:
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_DNSBL", (category.TriggeredParent as IDnsbl).Name, cmd.IpAddress.ToString()),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());
                                                        break;
                                                    case ProcessOrderEnum.IP_Blocklist:
                                                        events.Add(_installation.Id, DateTime.Now, AlbeNixComponentEnum.Engine, EventTypeEnum.Information,
                                                                    ResourceUtils.GetString("PP4_EVENTS_TASKLIST_IPRANGE", (category.TriggeredParent as IIpRange).Name, cmd.IpAddress.ToString()),
                                                                    BinarySerialize.ToBuffer(eData), Guid.NewGuid());
                                                        break;
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                _log.Error("Exception while adding event", ex);
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            // At the Message stage a rejecting category is also
                                            // kept as an action id, added only when the fork does
                                            // not already have it.
                                            if (!(fork.AntiSpamActions.Contains(category.Id)))
                                                fork.AntiSpamActions.Add(category.Id);
                                        }
                                    }
                                    else
                                    {
                                        // Non-rejecting categories only add their id, skipping ids
                                        // already present. Ids therefore build up across steps
                                        // until a whitelist verdict clears them.
                                        if (!(fork.AntiSpamActions.Contains(category.Id)))
                                            fork.AntiSpamActions.Add(category.Id);
                                    }
                                }
                            }
                            #endregion
                        }

                        // The final status is recorded once, after the walk, whether it ran to the
                        // end or stopped early on a rejection.
                        pdii.AddAttribute("result", fork.AntiSpamStatus.ToString());
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Marks unlicensed recipients of a delivery status notification as deleted unless a
        /// whitelist entry keeps them. Licensed recipients and recipients not in Normal status are
        /// never changed. Nothing happens when the anti-spam parameter is off or the PPE_AS_DSN
        /// setting is missing or disabled.
        /// </summary>
        public void CheckDSNTrimNonWhitelistedRecipients(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
        {
            // The ANTISPAM item is requested but not used. DSN_BLOCK and the RECIPIENT items are
            // added directly under pdi.
            pdi.GetOrAddItem("ANTISPAM");
            bool enable = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ANTISPAM_ENABLE", true);
            if (enable == true)
            {
                // AddItem is used rather than GetOrAddItem, so every call adds another DSN_BLOCK
                // item.
                IProcessDocumentItem pdii = pdi.AddItem("DSN_BLOCK");

                using (StopWatch sw = new StopWatch(pdii))
                {
                    #region SettingsLookup
                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        // A missing PPE_AS_DSN setting leaves every recipient untouched and
                        // records no "enabled" attribute.
                        ISetting s = ts.GetSettingByName("PPE_AS_DSN");
                        if (s != null)
                        {
                            IDSN ds = s.Data as IDSN;

                            pdii.AddAttribute("enabled", ds.NoDSNToNonWhitelisted);
                            if (ds.NoDSNToNonWhitelisted == true)
                            {
                                // The command's own recipient is resolved to a licensed account
                                // once, and that account is the context for every fork recipient's
                                // whitelist lookup below. It stays null when the command has no
                                // recipient or the address has no licensed user with an account
                                // name.
                                IUser recipient = null;
                                if (cmd.Recipient != null)
                                {
                                    using (TableLicensedUser tlu = new TableLicensedUser(_installation, _dsm))
                                    {
                                        ILicensedUser user = tlu.GetLicensedUserByEmail(cmd.Recipient.EmailAddress.Address, false);
                                        if (user != null && string.IsNullOrEmpty(user.AccountName) == false)
                                            recipient = new User(user.AccountName);
                                    }
                                }

                                foreach (IAlbeNixUser ppu in (IEnumerable<IAlbeNixUser>)fork.Recipients) // We have to do this for each recipient as we need to give each recipient whitelist lookup a chance to whitelist.
                                {
                                    // Recipients already in another status are skipped entirely
                                    // and get no RECIPIENT item.
                                    if (ppu.Status == AlbeNixUserStatusEnum.Normal)
                                    {
                                        // An Id of 0 marks an unlicensed recipient, as the
                                        // isLicensed attribute below also assumes. Licensed
                                        // recipients keep Normal status without a lookup.
                                        if (ppu.Id == 0)
                                        {
                                            using (Filter f = new Filter(_log, _dsm, _installation))
                                            {
                                                // An unlicensed recipient survives only if the
                                                // whitelist filter contains it. Otherwise its status
                                                // becomes Deleted, which the attributes below then
                                                // report.
                                                if (f.ExistsInFilter(PredefinedFilterTypeEnum.Whitelist, ppu, recipient, pdii) == false)
                                                {
                                                    ppu.Status = AlbeNixUserStatusEnum.Deleted;
                                                }
                                            }
                                        }
                                        // A RECIPIENT item is added for each Normal recipient,
                                        // licensed or not. isInWhitelist is simply the status
                                        // after the check, so licensed recipients are also
                                        // reported as true.
                                        IProcessDocumentItem pdiii = pdi.AddItem("RECIPIENT");
                                        pdiii.AddAttribute("email", ppu.EmailAddress.Address);
                                        pdiii.AddAttribute("isLicensed", !(ppu.Id == 0));
                                        pdiii.AddAttribute("isInWhitelist", ppu.Status == AlbeNixUserStatusEnum.Normal);
                                        pdiii.AddAttribute("deleted", ppu.Status == AlbeNixUserStatusEnum.Deleted);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
        }
        /// <summary>
        /// Releases nothing. The log, session manager, installation and process order passed to the
        /// constructor are not disposed by this class.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
