/*
 * Gathers a message's details into a process-document tree, checks which users are licensed, and
 * runs the per-message filtering pipeline. PostCategorizeCommandProcessor first records headers,
 * size and attachments under a MESSAGE item. It then settles the sender's and each recipient's
 * licensing, and forks unlicensed-to-unlicensed copies. Only when the Licensed fork has recipients
 * does it go on to anti-virus, anti-spam, auto-replies, rules, filter learning and reporting, each
 * gated by TableLicense flags. SmtpRcptToCommandProcessor runs a shorter anti-spam pass and its
 * reporting for a single recipient. Both take the same log, session manager and installation, and
 * create each component per call inside using blocks.
 */
using System;
using System.Net;
using System.Collections.Generic;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.Data.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Engine.Users;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Engine.Rules;
using QuariTo.AlbeNix.Email.Engine.Reporting;
using QuariTo.AlbeNix.Email.Engine.AntiVirus;
using QuariTo.AlbeNix.Email.Engine.AntiSpam;
using QuariTo.AlbeNix.Email.Engine.AutoReplies;

namespace QuariTo.DataManager.Processor
{
    /// <summary>
    /// Later stages read fork.AntiVirusStatus, fork.AntiSpamStatus and cmd.ProcessStatus after
    /// earlier components have run, so reordering the stages changes which branches are taken.
    /// </summary>
    internal class PostCategorizeCommandProcessor
        : IDisposable
    {
        /// <summary>
        /// These three are stored as given, without null checks, and passed to every component
        /// built in Process.
        /// </summary>
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        public PostCategorizeCommandProcessor(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// Everything is written under a new MESSAGE child of pdiAgent, inside a StopWatch over
        /// that item. The method returns early in three cases: when there is no Licensed fork or it
        /// has no recipients, when a non-Dirty journaling message has SYS_JOURNALING_SKIP_PROCESS
        /// set, and when the message class is excluded. Each return leaves through the using
        /// blocks, so those resources are still disposed.
        /// </summary>
        public void Process(
            ISmtpCommand cmd,
            IEmailMessageFork fork,
            IProcessDocumentItem pdiAgent
            )
        {
            _log.DebugFormat("PostCategorizeCommandProcessor: Started processing");
            IProcessDocumentItem pdiMessage = pdiAgent.AddItem("MESSAGE");
            using (StopWatch sw = new StopWatch(pdiMessage))
            {
                // Save debug message
                try
                {
                    // A failure while capturing the debug copy is only logged, so processing
                    // continues whether or not the capture succeeded.
                    if (DebugEmailCapture.BeforeProcess(_dsm, _installation, cmd, fork)) _log.DebugFormat("PostCategorizeCommandProcessor: Debug message saved before processing");
                }
                catch (Exception ex)
                {
                    _log.Error("PostCategorizeCommandProcessor: Failed to save debug message", ex);
                }

                // Process the message
                _log.DebugFormat("PostCategorizeCommandProcessor: Loading email message in parser...");

                // Both date attributes come from the parser's DateSentLocal. The first uses a
                // fixed-width, sortable 14-digit form; the second uses the default
                // culture-dependent format.
                pdiMessage.AddAttribute("dateReceived", fork.Parser.DateSentLocal.ToString("yyyyMMddHHmmss"));
                pdiMessage.AddAttribute("dateReceivedStr", fork.Parser.DateSentLocal.ToString());
                pdiMessage.AddAttribute("ip", cmd.IpAddress == null || cmd.IpAddress.Equals(IPAddress.None) || cmd.IpAddress.Equals(IPAddress.Any) ? "" : cmd.IpAddress.ToString());
                pdiMessage.AddAttribute("heloDomain", cmd.Helo);
                pdiMessage.AddAttribute("fromPop3", cmd.MessageOrigin.FromPOP3);

                // The cast to int drops any fraction of the converted size, so a value of 1.5 is
                // recorded as 1 and anything under one unit as 0.
                pdiMessage.AddAttribute("sizeKb", (int)Conversions.ConvertByteSize(fork.ContentBuffer.Length, SizeUnitEnum.Byte, SizeUnitEnum.Kb));

                pdiMessage.AddAttribute("subject", fork.Parser.Subject);
                pdiMessage.AddAttribute("journalingMessage", cmd.MessageType == MessageTypeEnum.Journaling);
                pdiMessage.AddAttribute("messageClass", fork.Parser.MessageClass);

                // Get out of office constants
                pdiMessage.AddAttribute("outOfOfficeAutoReply", fork.Parser.IsAutoReply(new List<string>(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_CONSTANTS", SystemParameters.OUTOFOFFICE_CONSTANTS))));

                // From Message
                IProcessDocumentItem pdiMessageFrom = pdiMessage.AddItem("FROM");
                // From is a single address, while To and Cc are recipient lists. Each list is
                // formatted twice, once in the Email form for "name" and once in the EmailAddress
                // form for "email".
                pdiMessageFrom.AddAttribute("name", fork.Parser.From.DisplayName);
                pdiMessageFrom.AddAttribute("email", fork.Parser.From.Address);
                
                // To Message
                IProcessDocumentItem pdiMessageTo = pdiMessage.AddItem("TO");
                pdiMessageTo.AddAttribute("name", fork.Parser.To.Format(RecipientListTypeEnum.Email));
                pdiMessageTo.AddAttribute("email", fork.Parser.To.Format(RecipientListTypeEnum.EmailAddress));

                // CC Message
                IProcessDocumentItem pdiMessageCc = pdiMessage.AddItem("CC");
                pdiMessageCc.AddAttribute("name", fork.Parser.Cc.Format(RecipientListTypeEnum.Email));
                pdiMessageCc.AddAttribute("email", fork.Parser.Cc.Format(RecipientListTypeEnum.EmailAddress));

                // ATTACHMENTS
                IProcessDocumentItem pdiAttachments = pdiMessage.AddItem("ATTACHMENTS");
                // One ATTACHMENT child is added per attachment name. With no attachments, the
                // ATTACHMENTS item stays empty but is still present.
                foreach (IAttachmentName attachment in fork.Parser.AttachmentNames.Items)
                {
                    IProcessDocumentItem pdiAttachment = pdiAttachments.AddItem("ATTACHMENT");
                    pdiAttachment.AddAttribute("name", attachment.Filename);
                }

                // Validate licencing here
                _log.DebugFormat("PostCategorizeCommandProcessor: Checking user licensing.");
                // This single UserLicensing instance serves the sender check and every recipient
                // check. It is disposed before the anti-virus stage begins.
                using (UserLicensing userLicensing = new UserLicensing(_log, _dsm, _installation))
                {
                    // Auto-licensing applies only to the sender, and only when the connecting IP
                    // is internal, the message did not come from POP3, and SYS_USERS_AUTOLICENSE
                    // is on. Recipients are always checked with false.
                    bool autoLicense = IpUtils.IsInternal(cmd.IpAddress) && !cmd.MessageOrigin.FromPOP3 && SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_USERS_AUTOLICENSE", false);
                    bool useLicensedCache = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_USERS_USE_LICENSED_CACHE", false);

                    IProcessDocumentItem pdiSender = pdiMessage.AddItem("SENDER");
                    // The first branch wins for a postmaster sender when SYS_PP_MSG_LICENSE_FROM
                    // is set. Otherwise SYS_MSG_LICENSE_FROM makes any sender be judged by the
                    // header From address. Without either setting, the envelope sender itself is
                    // checked.
                    if (cmd.Sender.EmailAddress.IsPostmaster && SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_PP_MSG_LICENSE_FROM", false))
                    {
                        // Check "from"
                        IAlbeNixUser ppuFrom = new AlbeNixUser(fork.Parser.From);
                        // When the header From user is licensed, its Id and LdapObject are copied
                        // onto cmd.Sender. Every later sender test, such as isLicensed here or
                        // Sender.Id > 0 in filter learning, then treats that user as the sender.
                        // When it is not licensed, cmd.Sender is left untouched.
                        if (userLicensing.CheckUserLicensing(ppuFrom, autoLicense, useLicensedCache))
                        {
                            // Licensed user
                            _log.DebugFormat("From '{0}' is licensed (SYS_PP_MSG_LICENSE_FROM set). (ID:{1})", ppuFrom.EmailAddress.Address, ppuFrom.Id);

                            cmd.Sender.Id = ppuFrom.Id;
                            cmd.Sender.LdapObject = ppuFrom.LdapObject;
                            pdiSender.AddAttribute("fromAddressLicensed", true);
                        }
                        else
                        {
                            _log.DebugFormat("From '{0}' is NOT licensed (SYS_PP_MSG_LICENSE_FROM set).", ppuFrom.EmailAddress.Address);
                        }
                    }
                    else if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_MSG_LICENSE_FROM", false))
                    {
                        // Check "from"
                        IAlbeNixUser ppu = new AlbeNixUser(fork.Parser.From);
                        if (userLicensing.CheckUserLicensing(ppu, autoLicense, useLicensedCache))
                        {
                            // Licensed user
                            _log.DebugFormat("From '{0}' is licensed (SYS_MSG_LICENSE_FROM set). (ID:{1})", ppu.EmailAddress.Address, ppu.Id);

                            cmd.Sender.Id = ppu.Id;
                            cmd.Sender.LdapObject = ppu.LdapObject;
                            pdiSender.AddAttribute("fromAddressLicensed", true);
                        }
                        else
                        {
                            _log.DebugFormat("From '{0}' is NOT licensed (SYS_MSG_LICENSE_FROM set).", ppu.EmailAddress.Address);
                        }
                    }
                    else
                    {
                        // Here cmd.Sender itself is passed to the check, and the Id logged on the
                        // next line is read after the call returns.
                        if (userLicensing.CheckUserLicensing(cmd.Sender, autoLicense, useLicensedCache))
                        {
                            // Licensed user
                            _log.DebugFormat("Sender '{0}' is licensed. (ID:{1})", cmd.Sender.EmailAddress.Address, cmd.Sender.Id);
                        }
                        else
                        {
                            _log.DebugFormat("Sender '{0}' is NOT licensed.", cmd.Sender.EmailAddress.Address);
                        }
                    }
                    pdiSender.AddAttribute("email", cmd.Sender.EmailAddress.Address);
                    // isLicensed is derived from the Id and not from the check's return value.
                    // After a licensed From branch it therefore reflects the From user.
                    pdiSender.AddAttribute("isLicensed", cmd.Sender.Id > 0);
                    pdiSender.AddAttribute("userId", cmd.Sender.Id);
                    // userPath is empty when the sender has no LdapObject.
                    pdiSender.AddAttribute("userPath", cmd.Sender.LdapObject == null ? "" : cmd.Sender.LdapObject.Path);
                    pdiSender.AddAttribute("isPostmaster", cmd.Sender.EmailAddress.IsPostmaster);

                    // Check all recipients
                    foreach (IAlbeNixUser ppu in (IEnumerable<IAlbeNixUser>)fork.Recipients.Clone())
                    {
                        if (userLicensing.CheckUserLicensing(ppu, false, useLicensedCache))
                        {
                            // Licensed user
                            _log.DebugFormat("Recipient '{0}' is licensed. (ID:{1})", ppu.EmailAddress.Address, ppu.Id);
                        }
                        else
                        {
                            _log.DebugFormat("Recipient '{0}' is NOT licensed.", ppu.EmailAddress.Address);
                        }

                        // If the recipient is not licensed and the sender is not licensed, we keep a copy of the message for later use
                        if (cmd.Sender.Id == 0 && ppu.Id == 0)
                        {
                            fork.Fork(null, ppu, EmailMessageForkTypeEnum.Friendlist);
                        }

                        // Indicate in cmd (SmtpCommand) whether recipient is licensed so we do not process a message twice
                        IAlbeNixUser ppuCmd = null;
                        // The command's recipient is found by email address. IsLicensed is added
                        // only when absent, so a value already stored on that recipient is kept.
                        if (cmd.Recipients.TryGet(ppu.EmailAddress, out ppuCmd))
                        {
                            if (!ppuCmd.Properties.ContainsKey("IsLicensed")) ppuCmd.Properties.Add("IsLicensed", ppu.Id > 0);
                        }
                    }
                }
                _log.DebugFormat("PostCategorizeCommandProcessor: User licensing check complete");

                // If the fork for the licensed users have zero recipients, we do not need to continue processing
                if (!cmd.ForkList.Exists(EmailMessageForkTypeEnum.Licensed) || cmd.ForkList.Get(EmailMessageForkTypeEnum.Licensed).Recipients.Count == 0)
                {
                    _log.DebugFormat("PostCategorizeCommandProcessor: No licensed users, exiting.");
                    return;
                }

                // The flags on this TableLicense gate each stage below, and the object lives until
                // reporting has finished.
                using (TableLicense lt = new TableLicense(_installation, _dsm))
                {
                    // Run anti-virus
                    if (lt.HasMailToolsLicense && cmd.MessageOrigin.Type != MessageOriginTypeEnum.Mapped)
                    {
                        using (AntiVirusScanner av = new AntiVirusScanner(_log, _dsm, _installation, _installation.Computer, Settings.Default.EngineAntiVirusProcessOrder))
                        {
                            av.Check(cmd, fork, pdiMessage);
                        }
                    }
                    _log.DebugFormat("PostCategorizeCommandProcessor: Anti-Virus processing complete (Result:{0})", fork.AntiVirusStatus);

                    // Journaling message - Exit processing of clean message if parameter is set
                    if (fork.AntiVirusStatus != AntiVirusStatusEnum.Dirty && cmd.MessageType == MessageTypeEnum.Journaling && SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_JOURNALING_SKIP_PROCESS", false))
                    {
                        pdiMessage.AddAttribute("skipJournalingMessageProcess", true);
                        _log.DebugFormat("PostCategorizeCommandProcessor: Journaling message, exiting.");
                        return;
                    }

                    // MAPI Class - Exit processing of message if message class mathces excluded classes
                    string excludedMapiClasses = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_SKIP_PROCESS_MAPI_CLASS", "");
                    if (!string.IsNullOrEmpty(excludedMapiClasses))
                    {
                        foreach (string messageClass in excludedMapiClasses.Split('|'))
                        {
                            if (!string.IsNullOrEmpty(messageClass) && string.Compare(messageClass, fork.Parser.MessageClass, true) == 0)
                            {
                                _log.DebugFormat("PostCategorizeCommandProcessor: Message class '{0}' excluded from processing.", messageClass);
                                pdiMessage.AddAttribute("message", "Not processing message class");
                                return;
                            }
                        }
                    }

                    // Run anti-spam (but not on infected files)
                    if (fork.AntiVirusStatus != AntiVirusStatusEnum.Dirty && lt.HasAntiSpamLicense)
                    {
                        // Up to three anti-spam passes can run, each on its own AntiSpam instance.
                        // POP3 mail uses the mail-from order. Non-Mapped mail uses the
                        // post-categorize order, so a POP3 message that is not Mapped is checked
                        // twice. A postmaster report additionally gets the DSN recipient trim.
                        if (cmd.MessageOrigin.FromPOP3)
                        {
                            using (AntiSpam antiSpam = new AntiSpam(_log, _dsm, _installation, Settings.Default.EngineMailFromProcessOrder))
                            {
                                antiSpam.Check(cmd, fork, pdiMessage);
                            }
                        }
                        
                        if (cmd.MessageOrigin.Type != MessageOriginTypeEnum.Mapped)
                        {
                            using (AntiSpam antiSpam = new AntiSpam(_log, _dsm, _installation, Settings.Default.EnginePostCatProcessOrder))
                            {
                                antiSpam.Check(cmd, fork, pdiMessage);
                            }
                        }
                        
                        if (cmd.Sender.EmailAddress.IsPostmaster && fork.Parser.IsReport)
                        {
                            using (AntiSpam antiSpam = new AntiSpam(_log, _dsm, _installation, Settings.Default.EnginePostCatProcessOrder))
                            {
                                antiSpam.CheckDSNTrimNonWhitelistedRecipients(cmd, fork, pdiMessage);
                            }
                        }
                        _log.DebugFormat("PostCategorizeCommandProcessor: Anti-Spam processing complete");

                        // Enum.Parse throws if ProductTypeName is not a ProductTypeEnum name, and
                        // nothing in this method catches it, so a bad setting fails the whole call
                        // here.
                        if (ProductInformation.AlbeNixComponentInstalled((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixComponentEnum.SystemEvents))
                        {
                            using (AntiSpamReporter asr = new AntiSpamReporter(_log, _dsm, _installation))
                            {
                                asr.AddAntiSpam(cmd, fork, pdiMessage);
                            }
                        }
                        _log.DebugFormat("PostCategorizeCommandProcessor: Anti-Spam reporting complete");
                    }

                    // Run autoreplies (but not on infected files)
                    if (fork.AntiVirusStatus != AntiVirusStatusEnum.Dirty && lt.HasDisclaimerLicense && cmd.MessageOrigin.Type != MessageOriginTypeEnum.Mapped)
                    {
                        using (AutoReplyProcessor ar = new AutoReplyProcessor(_log, _dsm, _installation))
                        {
                            ar.Check(cmd, fork, pdiMessage);
                        }
                        _log.DebugFormat("PostCategorizeCommandProcessor: Auto-Reply processing complete");
                    }

                    // Run Rules processing
                    using (IRulesProcessor rp = new RulesProcessor(_log, _dsm, _installation))
                    {
                        rp.Check(cmd, fork, pdiMessage);
                    }
                    _log.DebugFormat("PostCategorizeCommandProcessor: Rule processing complete");

                    // Only do Filter Learning if user not is overlicensed
                    if (lt.HasAntiSpamLicense && cmd.Sender.Id > 0 &&
                        cmd.ProcessStatus == ProcessStatusEnum.Delivering &&
                        fork.AntiSpamStatus == AntiSpamStatusEnum.CompletedNotSpam &&
                        fork.AntiVirusStatus != AntiVirusStatusEnum.Dirty &&
                        !fork.Parser.IsAutoReply(new List<string>(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_CONSTANTS", SystemParameters.OUTOFOFFICE_CONSTANTS))) &&
                        fork.Parser.IsReport == false)
                    {
                        // The whitelist is learned first, then the Bayesian data, each through its
                        // own short-lived instance.
                        using (FilterLearning learn = new FilterLearning(_log, _dsm, _installation))
                        {
                            learn.LearnWhitelist(cmd, fork, pdiMessage);
                        }
                        using (BayesianLookup bl = new BayesianLookup(_dsm, _installation))
                        {
                            bl.Learn(cmd, fork, pdiMessage);
                        }
                    }
                    _log.DebugFormat("PostCategorizeCommandProcessor: Filter learning processing complete");

                    // Report processing is final step before message is queued
                    if (lt.HasAntiSpamLicense || lt.HasMailToolsLicense)
                    {
                        if (ProductInformation.AlbeNixComponentInstalled((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixComponentEnum.SystemEvents))
                        {
                            using (Reporter report = new Reporter(_log, _dsm, _installation))
                            {
                                report.Add(cmd, lt.HasMailToolsLicense);
                            }
                        }
                    }
                    _log.DebugFormat("PostCategorizeCommandProcessor: Report processing complete");
                }
            }
        }

        #region IDisposable implementation
        /// <summary>
        /// Dispose does nothing: the fields are not released here, and every component Process
        /// creates is disposed by its own using block.
        /// </summary>
        public void Dispose()
        { 
        }
        #endregion
    }

    /// <summary>
    /// Records the sender and the single cmd.Recipient, then runs anti-spam with the RCPT TO
    /// process order. Without the anti-spam license it only writes the MESSAGE attributes.
    /// </summary>
    internal class SmtpRcptToCommandProcessor
        : IDisposable
    {
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        public SmtpRcptToCommandProcessor(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// The sender, recipient and connection attributes are added before the StopWatch is
        /// created. All further work sits behind HasAntiSpamLicense.
        /// </summary>
        public void Process(
            ISmtpCommand cmd,
            IEmailMessageFork fork,
            IProcessDocumentItem pdiAgent
            )
        {
            _log.DebugFormat("SmtpRcptToCommandProcessor: Started processing");
            IProcessDocumentItem pdiMessage = pdiAgent.AddItem("MESSAGE");

            // From SmtpCommand:
            pdiMessage.AddAttribute("heloDomain", cmd.Helo);
            pdiMessage.AddAttribute("ip", cmd.IpAddress == null || cmd.IpAddress.Equals(IPAddress.None) || cmd.IpAddress.Equals(IPAddress.Any) ? "" : cmd.IpAddress.ToString());
            pdiMessage.AddAttribute("sender", cmd.Sender.EmailAddress.Address);
            pdiMessage.AddAttribute("isPostmaster", cmd.Sender.EmailAddress.IsPostmaster);
            pdiMessage.AddAttribute("recipient", cmd.Recipient.EmailAddress.Address);
            using (StopWatch sw = new StopWatch(pdiMessage))
            {
                using (TableLicense lt = new TableLicense(_installation, _dsm))
                {
                    if (lt.HasAntiSpamLicense)
                    {
                        using (AntiSpam antiSpam = new AntiSpam(_log, _dsm, _installation, Settings.Default.EngineRcptToProcessOrder))
                        {
                            antiSpam.Check(cmd, fork, pdiMessage);
                        }
                        _log.DebugFormat("SmtpRcptToCommandProcessor: Anti-spam processing complete");

                        // Recipient verification reporting
                        if (cmd.Result == SmtpCommandResultEnum.RecipientVerificationRejected)
                        {
                            using (AntiSpamReporter asr = new AntiSpamReporter(_log, _dsm, _installation))
                            {
                                asr.AddRecipVerRejection();
                            }
                        }

                        // Anti-spam reporting
                        if (ProductInformation.AlbeNixComponentInstalled((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixComponentEnum.SystemEvents))
                        {
                            // A spam report is written only when the message was judged spam yet
                            // the command still got a positive response.
                            if (fork.AntiSpamStatus == AntiSpamStatusEnum.CompletedSpam && cmd.Result == SmtpCommandResultEnum.PositiveResponse)
                            {
                                using (AntiSpamReporter asr = new AntiSpamReporter(_log, _dsm, _installation))
                                {
                                    asr.AddAntiSpam(cmd, fork, pdiMessage);
                                }
                            }
                        }
                        _log.DebugFormat("SmtpRcptToCommandProcessor: Report processing complete");
                    }
                }
            }
        }

        #region IDisposable implementation
        public void Dispose()
        { 
        }
        #endregion
    }

    /// <summary>
    /// Carries no message or inner exception, because its only constructor takes no arguments and
    /// passes nothing to the base.
    /// </summary>
    public class OverlicensingException
        : System.Exception
    {
        public OverlicensingException()
        { 
        }
    }
}
