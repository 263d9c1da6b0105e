/*
 * Acts as an SMTP transport event sink that sends inbound MAIL FROM and RCPT TO commands, and then
 * each categorized message, to a separate processor computer, and applies that processor's
 * verdicts back onto the SMTP session or the message. The MAIL handler builds the first command
 * object, its completion saves it onto the message, the RCPT handler loads and extends it, and the
 * post-categorize handler loads it again to build a PostCatCommand that carries the message
 * content. Static fields hold the log, the settings read from the property bag in Load, and a
 * bounded queue of journaling message-id hash codes shared by every instance, so the handlers
 * depend on Load having filled processorComputer, processorPipe, ppInstance and ppPickupFolder.
 * Each handler either finishes synchronously and releases its COM arguments itself, or starts an
 * asynchronous handler, returns a pending HRESULT, and leaves the notification and release to the
 * completion callbacks.
 */
namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Net;
    using System.Text;
    using System.Runtime.InteropServices;
    using Microsoft.Exchange.Transport.EventWrappers;
    using Microsoft.Exchange.Transport.EventInterop;
    using QuariTo.Common;
    using QuariTo.Data.Common;
    using QuariTo.Logging;
    using QuariTo.Registry;
    using QuariTo.AlbeNix.Email.Common;
    using QuariTo.AlbeNix.Email.Common.Settings;
    using QuariTo.AlbeNix.Email.Data.Common;
    using QuariTo.AlbeNix.Email.Engine.Common;

    #endregion Using Directives

    /// <summary>
    /// One class plays three roles: an inbound SMTP command sink, a post-categorize sink, and a COM
    /// object initialised from a property bag. Every piece of configuration it reads lives in
    /// static fields, so all instances the transport creates share one log, one processor endpoint
    /// and one duplicate queue.
    /// </summary>
    public class Sink : IMailTransportOnPostCategorize, ISmtpInCommandSink, IEventIsCacheable, IPersistPropertyBag, IPersist
    {
        /// <summary>
        /// Created by the first constructor call and reused by every later instance and by all
        /// handlers and callbacks.
        /// </summary>
        private static Log log = null;
        /// <summary>
        /// Filled from the "PickupPath" bag property. It is both the gate for post-categorize
        /// processing (empty means exit) and the folder where modified forks are written as .eml
        /// files.
        /// </summary>
        private static string ppPickupFolder = null;
        /// <summary>
        /// Nullable so that Load reads the SMTPVS property only once per process; 1 is used when
        /// the bag has no value.
        /// </summary>
        private static int? ppSmtpInstance = null;
        /// <summary>
        /// Instance id passed into every new MailFromCommand and PostCatCommand. Reading .Value
        /// before Load has set it throws InvalidOperationException, which the calling handler's
        /// catch logs as fatal.
        /// </summary>
        private static int? ppInstance = null;
        /// <summary>
        /// Built once in Load from the product type, a computer name and a port. It supplies the
        /// ProductType used for registry lookups and new commands, and it is the target of every
        /// SmtpCommandHandler.
        /// </summary>
        private static IComputer processorComputer = null;
        /// <summary>
        /// Pipe name given to each SmtpCommandHandler, taken from the "PIPE" property or from the
        /// configured pipe name.
        /// </summary>
        private static string processorPipe = null;
        /// <summary>
        /// Upper bound on the duplicate queue. With 100 entries already queued, enqueuing a 101st
        /// hash makes the count 101, and the oldest entry is dequeued to bring it back to 100.
        /// </summary>
        private readonly int journalingDuplicateListMaxCount = 100;
        /// <summary>
        /// Shared across instances and threads and locked on itself wherever it is touched. It
        /// holds string hash codes of RFC 822 message ids for journaling messages, filled both by
        /// the post-categorize check and by the post-categorize completion.
        /// </summary>
        private static Queue<int> journalingDuplicateList = new Queue<int>();

        /// <summary>
        /// The transport may construct many sink objects; only the first one pays for building the
        /// log.
        /// </summary>
        public Sink()
        {
            // The settings strings are parsed into enums here, so a misconfigured name surfaces as
            // an exception at construction.
            try
            {
                // A non-null log means an earlier instance already built it, and this instance
                // reuses it.
                if (log == null)
                {
                    // Each enum setting is parsed by name with Enum.Parse, which throws
                    // ArgumentException for a name that is not a member. The file path is the
                    // product's log folder combined with SinkLogFilename.
                    log = new Log(Settings.Default.SinkLogName, Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.Log), Settings.Default.SinkLogFilename), Settings.Default.SinkLogMaxSize, (LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), Settings.Default.SinkLogFormat), (LogLevelEnum)Enum.Parse(typeof(LogLevelEnum), Settings.Default.SinkLogLevel), (LogLockTypeEnum)Enum.Parse(typeof(LogLockTypeEnum), Settings.Default.SinkLogLockType));
                }
                log.Info("Sink: Constructor called");
                log.Info("Sink: Constructor completed");
            }
            catch (Exception ex)
            {
                // Construction problems are logged rather than rethrown, so the object is still
                // handed to the transport.
                log.Fatal("Sink: Unhandled exception occured in constructor", ex);
            }
        }

        /// <summary>
        /// Cacheable state
        /// </summary>
        public void IsCacheable()
        {
        }

        /// <summary>
        /// SMTP command handler
        /// </summary>
        /// <param name="pServer">SMTP server context</param>
        /// <param name="pSession">SMTP session context</param>
        /// <param name="pMsg">Mail message</param>
        /// <param name="pContext">SMTP command context</param>
        public void OnSmtpInCommand(Object pServer, Object pSession, MailMsg pMsg, ISmtpInCommandContext pContext)
        {
            // The raw command context is wrapped so that the keyword and the full command text can
            // be read as strings.
            SmtpInCommandContext args = new SmtpInCommandContext(pContext);
            // Upper-casing makes matching case-insensitive, so "rcpt" and "Rcpt" both reach the
            // RCPT branch.
            switch (args.CommandKeyword.ToUpper())
            {
                // MAIL starts the per-message command chain that RCPT and post-categorize later
                // reload from the message.
                case "MAIL":
                    OnMailFromCommand(pServer, pSession, pMsg, pContext, args);
                    break;
                // RCPT depends on a command saved on the message during MAIL handling; see
                // OnRcptToCommand.
                case "RCPT":
                    OnRcptToCommand(pServer, pSession, pMsg, pContext, args);
                    break;
                // Any other keyword, such as EHLO or DATA, returns at once with no COM release and
                // no special HRESULT.
                default:
                    break;
            }
        }

        /// <summary>
        /// SMTP command MAIL FROM
        /// </summary>
        /// <param name="pServer">SMTP server context</param>
        /// <param name="pSession">SMTP session context</param>
        /// <param name="pMsg">Mail message</param>
        /// <param name="pContext">SMTP command context</param>
        /// <param name="context">Wrapped SMTP command context</param>
        private void OnMailFromCommand(Object pServer, Object pSession, MailMsg pMsg, ISmtpInCommandContext pContext, SmtpInCommandContext context)
        {
            // Connection facts collected here become the fields of the new MailFromCommand sent to
            // the processor.
            IEmailAddress sender = null;
            System.Net.IPAddress ipAddress = IPAddress.None;
            string helo = null;
            bool authenticated = false;
            ISmtpCommand smtpCommand = null;
            // Starts as Pass so that an early return or an exception ends in finally without any
            // rejection HRESULT; only the sync path overwrites it with the processor's answer.
            SmtpCommandResultEnum smtpCommandHandlerResult = SmtpCommandResultEnum.Pass;
            try
            {
                // Collect command information
                sender = SinkUtils.GetEmailAddressFromCommand(context.Command);
                // A missing, empty or malformed connection address fails TryParse and falls back
                // to IPAddress.None, so logging and command creation still get a non-null address.
                if (!IPAddress.TryParse(SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_CONNECTION_IP_ADDRESS, pMsg), out ipAddress))
                {
                    ipAddress = IPAddress.None;
                }
                // HELO domain as recorded on the message for this connection.
                helo = SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_HELO_DOMAIN, pMsg);
                // Any non-empty client auth type counts as authenticated; an empty string or null
                // means not authenticated.
                authenticated = !string.IsNullOrEmpty(SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_CLIENT_AUTHTYPE, pMsg));
                // Log information
                log.InfoFormat("OnMailFromCommand: Command: {0}", context.Command);
                log.InfoFormat("OnMailFromCommand: Sender: {0}", sender.ToString());
                log.InfoFormat("OnMailFromCommand: IP: {0}", ipAddress.ToString());
                log.InfoFormat("OnMailFromCommand: Helo: {0}", helo);
                log.InfoFormat("OnMailFromCommand: Authenticated: {0}", authenticated);                
                // Check if IP address is excluded from processing
                if (ipAddress != null)
                {
                    string excludeIpString = RegistryAccess.GetLMValue(processorComputer.ProductType, "ExcludeIP", "");
                    if (!string.IsNullOrEmpty(excludeIpString))
                    {
                        foreach (string excludeIpStringAddress in excludeIpString.Split('|'))
                        {
                            IPAddress excludeIpAddress;
                            if (IPAddress.TryParse(excludeIpStringAddress, out excludeIpAddress) && excludeIpAddress.Equals(ipAddress))
                            {
                                log.InfoFormat("OnMailFromCommand: IP address is excluded from processing");
                                // The flag is stored on the message so that OnRcptToCommand and
                                // OnMessagePostCategorize can skip the message without reading the
                                // registry again. Returning with smtpCommand still null and the
                                // result still Pass makes finally release everything and return
                                // normally.
                                SinkUtils.SetCustomMailPropertyStringW(SinkUtils.IMMPID_PP_ENUM.ExcludeIp, pMsg, "1");
                                return;
                            }
                        }
                    }
                }
                // Create new SMTP command
                smtpCommand = new MailFromCommand(ppInstance.Value, processorComputer.ProductType, MailServerVersionEnum.Exchange2003, sender, ipAddress, helo, authenticated);
                // ProcessId ties these log lines to the completion log lines written by
                // SmtpCommandHandler_CompletedEx.
                log.InfoFormat("OnMailFromCommand: Id: {0}", smtpCommand.ProcessId);
                // Queue SMTP command               
                ISmtpCommandHandler handler = null;
                // SinkAsyncCompletion picks between returning a pending status to the transport
                // and blocking this call until the processor answers.
                if (Settings.Default.SinkAsyncCompletion)
                {
                    // Async handler
                    handler = new SmtpCommandHandler(log, pContext, null, IntPtr.Zero, pMsg, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, smtpCommand, Settings.Default.SinkSmtpHandlerTimeout);
                    handler.Completed += new SmtpCommandHandlerEventHandler(SmtpCommandHandler_CompletedAsync);
                    handler.Execute();
                }
                else
                {
                    // Sync handler
                    handler = new SmtpCommandHandler(log, pContext, null, IntPtr.Zero, pMsg, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, smtpCommand, Settings.Default.SinkSmtpHandlerTimeout);
                    // ExecuteSync blocks this transport call until the processor responds or
                    // SinkSmtpHandlerTimeout elapses.
                    handler.ExecuteSync();
                    // The same completion logic as the async event runs inline with async=false,
                    // so it writes the response into pContext but sends no async notification.
                    SmtpCommandHandler_CompletedSync(handler, new SmtpCommandHandlerEventArgs(handler.SmtpCommand.Result, handler.Timeout));
                    // The result is kept because finally decides the returned HRESULT from it
                    // after the COM objects are released.
                    smtpCommandHandlerResult = handler.SmtpCommand.Result;
                    // Clearing the command marks the call as synchronous for the finally block.
                    smtpCommand = null;
                }                      
            }
            catch (Exception ex)
            {
                // Any failure is logged and the command is cleared, so the message passes through
                // as a sync completion with the result still Pass.
                log.Fatal("OnMailFromCommand: Exception", ex);
                smtpCommand = null;
            }
            finally
            {
                // Server and session objects are released before the sync/async decision because
                // neither completion callback uses them.
                if (pServer != null && Marshal.IsComObject(pServer))
                {
                    Marshal.ReleaseComObject(pServer);
                }
                if (pSession != null && Marshal.IsComObject(pSession))
                {
                    Marshal.ReleaseComObject(pSession);
                }
                // A null command covers the sync path, the exclusion return and any exception; in
                // all three this method owns the message and context references.
                if (smtpCommand == null)
                {
                    log.Info("OnMailFromCommand: Sync completion");
                    // Release COM objects
                    if (pMsg != null && Marshal.IsComObject(pMsg))
                    {
                        Marshal.ReleaseComObject(pMsg);
                    }
                    if (pContext != null && Marshal.IsComObject(pContext))
                    {
                        Marshal.ReleaseComObject(pContext);
                    }
                    // Throwing a COMException from a COM-visible method returns its HResult to the
                    // caller, so Deleted, Reject and DropSession report EXPE_S_CONSUMED. Pass,
                    // TempReject and Failed fall through and return normally.
                    switch (smtpCommandHandlerResult)
                    {
                        case SmtpCommandResultEnum.Deleted:
                        case SmtpCommandResultEnum.Reject:
                        case SmtpCommandResultEnum.DropSession:
                            throw new COMException("Sync completion", ProtocolEventConstants.EXPE_S_CONSUMED);
                    }
                }
                else
                {
                    // In the async case the message and context stay referenced until
                    // SmtpCommandHandler_CompletedEx releases them after notifying the transport.
                    log.Info("OnMailFromCommand: Async completion");
                    // We are expecting call back, do not release COM objects
                    throw new COMException("Async completion", ProtocolEventConstants.MAILTRANSPORT_S_PENDING);
                }
            }
        }

        /// <summary>
        /// SMTP command RCPT TO
        /// </summary>
        /// <param name="pServer">SMTP server context</param>
        /// <param name="pSession">SMTP session context</param>
        /// <param name="pMsg">Mail message</param>
        /// <param name="pContext">SMTP command context</param>
        /// <param name="context">Wrapped SMTP command context</param>
        private void OnRcptToCommand(Object pServer, Object pSession, MailMsg pMsg, ISmtpInCommandContext pContext, SmtpInCommandContext context)
        {
            // The same pattern as OnMailFromCommand, but it builds on the command saved during
            // MAIL handling instead of starting a new one.
            IEmailAddress sender = null;
            IEmailAddress recipient = null;
            System.Net.IPAddress ipAddress = IPAddress.None;
            string helo = null;
            ISmtpCommand smtpCommand = null;
            SmtpCommandResultEnum smtpCommandHandlerResult = SmtpCommandResultEnum.Pass;
            try
            {
                // Collect command information
                sender = new EmailAddress(SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_SENDER_ADDRESS_SMTP, pMsg));
                recipient = SinkUtils.GetEmailAddressFromCommand(context.Command);
                // Unparseable or missing addresses become IPAddress.None, the same as in the MAIL
                // handler.
                if (!IPAddress.TryParse(SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_CONNECTION_IP_ADDRESS, pMsg), out ipAddress))
                {
                    ipAddress = IPAddress.None;
                }
                helo = SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_HELO_DOMAIN, pMsg);
                // Log information
                log.InfoFormat("OnRcptToCommand: Command: {0}", context.Command);
                log.InfoFormat("OnRcptToCommand: Sender: {0}", sender.ToString());
                log.InfoFormat("OnRcptToCommand: Recipient: {0}", recipient.ToString());
                log.InfoFormat("OnRcptToCommand: IP: {0}", ipAddress.ToString());
                log.InfoFormat("OnRcptToCommand: Helo: {0}", helo);
                // Check if IP address is excluded from processing
                if (ipAddress != null)
                {
                    // The "1" flag is written only by OnMailFromCommand when the client address
                    // matched the ExcludeIP list. An excluded session returns here as a sync
                    // completion with the result Pass.
                    string ipExclude = SinkUtils.GetCustomMailPropertyStringW(SinkUtils.IMMPID_PP_ENUM.ExcludeIp, pMsg);
                    if (!string.IsNullOrEmpty(ipExclude) && ipExclude.Equals("1"))
                    {
                        log.InfoFormat("OnRcptToCommand: IP address is excluded from processing");
                        return;
                    }
                }
                // Load existing SMTP command
                smtpCommand = SinkUtils.Load(pMsg);
                if (smtpCommand == null)
                {
                    throw new Exception("SmtpCommand not found in properties");
                }
                // Create new SMTP command
                smtpCommand = new RcptToCommand(smtpCommand, recipient);
                log.InfoFormat("OnRcptToCommand: Id: {0}", smtpCommand.ProcessId);
                // Queue SMTP command    
                ISmtpCommandHandler handler = null;
                // The same sync/async split as in OnMailFromCommand; the completion saves the
                // extended command back onto the message for the next RCPT or for post-categorize.
                if (Settings.Default.SinkAsyncCompletion)
                {
                    // Async handler
                    handler = new SmtpCommandHandler(log, pContext, null, IntPtr.Zero, pMsg, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, smtpCommand, Settings.Default.SinkSmtpHandlerTimeout);
                    handler.Completed += new SmtpCommandHandlerEventHandler(SmtpCommandHandler_CompletedAsync);
                    handler.Execute();
                }
                else
                {
                    // Sync handler
                    handler = new SmtpCommandHandler(log, pContext, null, IntPtr.Zero, pMsg, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, smtpCommand, Settings.Default.SinkSmtpHandlerTimeout);
                    // Blocks until the processor answers or the handler timeout elapses.
                    handler.ExecuteSync();
                    SmtpCommandHandler_CompletedSync(handler, new SmtpCommandHandlerEventArgs(handler.SmtpCommand.Result, handler.Timeout));
                    // The verdict is kept for finally, which maps rejection results to
                    // EXPE_S_CONSUMED.
                    smtpCommandHandlerResult = handler.SmtpCommand.Result;
                    smtpCommand = null;
                }             
            }
            catch (Exception ex)
            {
                // Clearing the command turns any failure into a sync completion with the result
                // Pass.
                smtpCommand = null;
                log.Fatal("OnRcptToCommand: Exception", ex);
            }
            finally
            {
                // Server and session are released on both paths because completion callbacks never
                // touch them.
                if (pServer != null && Marshal.IsComObject(pServer))
                {
                    Marshal.ReleaseComObject(pServer);
                }
                if (pSession != null && Marshal.IsComObject(pSession))
                {
                    Marshal.ReleaseComObject(pSession);
                }
                // A null command means this method still owns pMsg and pContext and must release
                // them now.
                if (smtpCommand == null)
                {
                    log.Info("OnRcptToCommand: Sync completion");
                    // Release COM objects
                    if (pMsg != null && Marshal.IsComObject(pMsg))
                    {
                        Marshal.ReleaseComObject(pMsg);
                    }
                    if (pContext != null && Marshal.IsComObject(pContext))
                    {
                        Marshal.ReleaseComObject(pContext);
                    }
                    // As in the MAIL handler, only Deleted, Reject and DropSession surface as
                    // EXPE_S_CONSUMED; every other result returns normally.
                    switch (smtpCommandHandlerResult)
                    {
                        case SmtpCommandResultEnum.Deleted:
                        case SmtpCommandResultEnum.Reject:
                        case SmtpCommandResultEnum.DropSession:
                            throw new COMException("Sync completion", ProtocolEventConstants.EXPE_S_CONSUMED);
                    }
                }
                else
                {
                    // In the async case release and notification are left to
                    // SmtpCommandHandler_CompletedEx.
                    log.Info("OnRcptToCommand: Async completion");
                    // We are expecting call back, do not release COM objects
                    throw new COMException("Async completion", ProtocolEventConstants.MAILTRANSPORT_S_PENDING);
                }
            }
        }
        
        /// <summary>
        /// Arrived for processing
        /// </summary>
        /// <param name="pIMailMsg">Message object</param>
        /// <param name="pINotify">Completion notification object</param>
        /// <param name="pvNotifyContext">Completion notification context</param>
        public void OnMessagePostCategorize(MailMsg pIMailMsg, IMailTransportNotify pINotify, IntPtr pvNotifyContext)
        {
            // Stays IPAddress.None when the message has no parseable connection address.
            IPAddress ipAddress = IPAddress.None;
            // Null means a sync completion in finally; it becomes non-null only once an async
            // handler has been started.
            ISmtpCommand mailCommand = null;
            try
            {
                // Runs for every categorized message, including messages that re-enter through the
                // pickup folder after this sink wrote them.
                log.Info("OnMessagePostCategorize: Triggered");
                // Check for configuration 
                if (string.IsNullOrEmpty(ppPickupFolder)) 
                {
                    log.Fatal("OnMessagePostCategorize: PickupPath property not set. Exiting");
                    return;
                }
                // Collect IP address
                string sding = SinkUtils.GetMailPropertyStringA(IMMPID_MP_ENUM.IMMPID_MP_CONNECTION_IP_ADDRESS, pIMailMsg);
                if (!string.IsNullOrEmpty(sding))
                {
                    if (!IPAddress.TryParse(sding, out ipAddress))
                    {
                        ipAddress = IPAddress.None;
                    }
                }
                // The wrapper exposes recipients, headers, status and content. The journaling flag
                // chosen here decides both the duplicate check and the MessageTypeEnum of the
                // command.
                MessageEx message = new MessageEx(pIMailMsg);
                bool journaling = message.IsJournalingMessage();
                // Check message status
                if ((message.MessageStatus != Message.MessageStatusEnum.MSGSTAT_NONE) &&
                    (message.MessageStatus != Message.MessageStatusEnum.MSGSTAT_AUTH_CANCEL_WARN) &&
                     (message.MessageStatus != Message.MessageStatusEnum.MSGSTAT_AUTH_CANCEL))
                {
                    log.Info("OnMessagePostCategorize: Message not categorized. Exiting");
                    return;
                }
                // Check if message is duplicated journaling mesasage
                if (journaling && message.HasPickupFileNamePrefix(Settings.Default.SinkPickupFilenamePrefix) && !string.IsNullOrEmpty(message.Rfc822MsgId))
                {
                    // Check for already processed journaling messages
                    int journalingMessageHashCode = message.Rfc822MsgId.GetHashCode();
                    // The queue is static and shared with the completion callbacks, which may run
                    // on other threads, so every read and write takes this lock.
                    lock (journalingDuplicateList)
                    {
                        if (journalingDuplicateList.Contains(journalingMessageHashCode))
                        {
                            // Duplicated journaling message - remove
                            log.Info("OnMessagePostCategorize: Message is duplicated journaling message, removing");
                            // Marking the message MSGSTAT_DELETE and returning makes the transport
                            // discard it; finally still releases the COM objects as a sync
                            // completion.
                            message.MessageStatus = Message.MessageStatusEnum.MSGSTAT_DELETE;
                            return;
                        }
                        // A first sighting is recorded so that a later copy with the same id is
                        // caught by the check above.
                        journalingDuplicateList.Enqueue(journalingMessageHashCode);
                        // Trims the oldest hashes so the queue never holds more than
                        // journalingDuplicateListMaxCount entries.
                        while (journalingDuplicateList.Count > journalingDuplicateListMaxCount)
                        {
                            journalingDuplicateList.Dequeue();
                        }
                    }
                }
                // Check if message is already processed
                if (message.HasPickupFileNamePrefix(Settings.Default.SinkPickupFilenamePrefix))
                {
                    log.InfoFormat("OnMessagePostCategorize: Pickup prefix found in file '{0}'. Exiting", message.PickupFilename);
                    // Processed message sent from local delivery agent or processor. If so set some extra flags for certain Exchange servers.
                    if (message.SetRecipientFlags())
                    {
                        log.Info("OnMessagePostCategorize: Recipient flags set");
                    }
                    return;
                }                
                // These log lines run only for messages that will actually be handed to the
                // processor.
                log.InfoFormat("OnMessagePostCategorize: Command: {0}", SmtpCommandTypeEnum.PostCategorize);
                log.InfoFormat("OnMessagePostCategorize: Filename: {0}", message.PickupFilename);
                log.InfoFormat("OnMessagePostCategorize: IP: {0}", ipAddress.ToString());
                log.InfoFormat("OnMessagePostCategorize: Sender: {0}", message.SenderAddressSMTP);
                log.InfoFormat("OnMessagePostCategorize: Recipients: {0}", message.CreateRecipientListString(true));
                log.InfoFormat("OnMessagePostCategorize: Subject: {0}", message.Rfc822MsgSubject);
                // The content size in bytes is converted to KB for display only.
                log.InfoFormat("OnMessagePostCategorize: Size: {0}KB", Conversions.ConvertByteSize(message.GetContentSize(), SizeUnitEnum.B, SizeUnitEnum.KB));
                if (journaling)
                {
                    log.Info("OnMessagePostCategorize: Journaling message");
                }
                // Check if IP address is excluded from processing
                if (ipAddress != null)
                {
                    string ipExclude = SinkUtils.GetCustomMailPropertyStringW(SinkUtils.IMMPID_PP_ENUM.ExcludeIp, pIMailMsg);
                    if (!string.IsNullOrEmpty(ipExclude) && ipExclude.Equals("1"))
                    {
                        log.InfoFormat("OnMessagePostCategorize: IP address is excluded from processing");
                        return;
                    }
                }
                // Read message content
                byte[] emailContent = message.CopyEmailContentToBuffer();
                // Check for existing SMTP command
                mailCommand = SinkUtils.Load(pIMailMsg);
                // When a saved command exists, the new PostCatCommand is built from it, so the
                // processor sees the connection facts from the SMTP stage alongside the message
                // data.
                if (mailCommand != null)
                {
                    // Existing SmtpCommand found; PostCategorize using same values as in the original SmtpCommands
                    ipAddress = mailCommand.IpAddress;
                    string helo = mailCommand.Helo;
                    mailCommand = new PostCatCommand(mailCommand, 
                        message.CreateRecipientList(), message.Rfc822FromAddress, message.Rfc822ToAddress, message.Rfc822CcAddress, message.Rfc822MsgSubject,
                        Settings.Default.SinkUseTcp || SinkUtils.SinkUseStreamSafe ? EmailMessageForkContentLocationEnumEx.ExternalLocal : EmailMessageForkContentLocationEnumEx.Internal, 
                        emailContent, ppPickupFolder, journaling ? MessageTypeEnum.Journal : MessageTypeEnum.Delivery);
                }
                else
                {
                    // Create internal SmtpCommand from MAPI message
                    mailCommand = new PostCatCommand(ppInstance.Value, processorComputer.ProductType, MailServerVersionEnum.Exchange2003, new EmailAddress(message.SenderAddressSMTP),
                        message.CreateRecipientList(), message.Rfc822FromAddress, message.Rfc822ToAddress, message.Rfc822CcAddress, message.Rfc822MsgSubject, ipAddress, 
                        Settings.Default.SinkUseTcp || SinkUtils.SinkUseStreamSafe ? EmailMessageForkContentLocationEnumEx.ExternalLocal : EmailMessageForkContentLocationEnumEx.Internal, 
                        emailContent, ppPickupFolder, journaling ? MessageTypeEnum.Journal : MessageTypeEnum.Delivery);
                    message.UpdateMessageOrigin(mailCommand);
                }
                // The logged content location is computed with the same expression used when
                // building the command, so the two always agree.
                log.InfoFormat("OnMessagePostCategorize: Id: {0} (Data sent using:{1})", mailCommand.ProcessId, Settings.Default.SinkUseTcp || SinkUtils.SinkUseStreamSafe ? EmailMessageForkContentLocationEnumEx.ExternalLocal : EmailMessageForkContentLocationEnumEx.Internal);
                // Queue SMTP command
                ISmtpCommandHandler handler = null;
                // Async mode passes pINotify and its context instead of an SMTP command context,
                // so completion is signalled with Notify rather than NotifyAsyncCompletion.
                if (Settings.Default.SinkAsyncCompletion)
                {
                    // Async handler
                    handler = new SmtpCommandHandler(log, null, pINotify, pvNotifyContext, pIMailMsg, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, mailCommand, Settings.Default.SinkSmtpHandlerTimeout);
                    handler.Completed += new SmtpCommandHandlerEventHandler(PostCatCommandHandler_CompletedAsync);
                    // Execute returns at once; mailCommand stays non-null so finally returns the
                    // pending status.
                    handler.Execute();
                }
                else
                {
                    // Sync handler
                    handler = new SmtpCommandHandler(log, null, null, IntPtr.Zero, pIMailMsg, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, mailCommand, Settings.Default.SinkSmtpHandlerTimeout);
                    handler.ExecuteSync();
                    // Fork handling, recipient rewriting and deletion of fork content all happen
                    // inline before this method returns.
                    PostCatCommandHandler_CompletedSync(handler, new SmtpCommandHandlerEventArgs(handler.SmtpCommand.Result, handler.Timeout));
                    // Marks the call as synchronous so finally releases the message and notify
                    // objects.
                    mailCommand = null;
                }                      
            }
            catch (Exception ex)
            {
                // Any exception is treated as a sync completion; the message continues with
                // whatever changes were already made.
                mailCommand = null;
                log.Fatal("OnMessagePostCategorize: Exception", ex);
            }
            finally
            {
                // In sync completion this method still owns pIMailMsg and pINotify and releases
                // them before returning normally.
                if (mailCommand == null)
                {
                    log.Info("OnMessagePostCategorize: Sync completion");
                    // Release COM objects
                    if (pIMailMsg != null && Marshal.IsComObject(pIMailMsg))
                    {
                        Marshal.ReleaseComObject(pIMailMsg);
                    }
                    if (pINotify != null && Marshal.IsComObject(pINotify))
                    {
                        Marshal.ReleaseComObject(pINotify);
                    }
                }
                else
                {
                    // In async completion, PostCatCommandHandler_CompletedEx notifies the
                    // transport and releases the message and notify objects.
                    log.Info("OnMessagePostCategorize: Async completion");
                    // We are expecting call back, do not release COM objects
                    throw new COMException("Async completion", ProtocolEventConstants.MAILTRANSPORT_S_PENDING);
                }
            }
        }

        /// <summary>
        /// Handle async processing completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completion event arguments</param>
        private void SmtpCommandHandler_CompletedAsync(Object sender, SmtpCommandHandlerEventArgs e)
        {
            // Subscribed to Completed in async mode; the transport is waiting on a pending status
            // and needs NotifyAsyncCompletion.
            SmtpCommandHandler_CompletedEx(sender, e, true);
        }

        /// <summary>
        /// Handle sync processing completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completion event arguments</param>
        private void SmtpCommandHandler_CompletedSync(Object sender, SmtpCommandHandlerEventArgs e)
        {
            // Called inline after ExecuteSync. The caller turns the result into an HRESULT itself,
            // so no async notification is sent from here.
            SmtpCommandHandler_CompletedEx(sender, e, false);
        }

        /// <summary>
        /// Handle processing completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completion event arguments</param>
        /// <param name="async">Sync or Async completion</param>
        private void SmtpCommandHandler_CompletedEx(Object sender, SmtpCommandHandlerEventArgs e, bool async)
        {
            // The sender is always the SmtpCommandHandler created in OnMailFromCommand or
            // OnRcptToCommand, which carries the SMTP context, the message and the command.
            ISmtpCommandHandler handler = (ISmtpCommandHandler)sender;
            // Records an exception so that finally can still complete a pending async call that
            // never reached its notification.
            bool failed = false;
            try
            {
                // Check completion status
                log.InfoFormat("SmtpCommandHandler_Completed: Processing completed (Id:{0}) (Time:{1}) (Result:{2})", handler.SmtpCommand != null ? handler.SmtpCommand.ProcessId : "[Unknown]", handler.ExecutingTime, e.Result);
                // On timeout the processor's answer is ignored, and an async caller is told
                // EXPE_SUCCESS, so the SMTP command proceeds as if it passed. Save is also
                // skipped, which is why a later RCPT finds no saved command.
                if (e.Timeout)
                {
                    // The sync caller still sees its own result value, and no response is written
                    // to the context.
                    log.Warn("SmtpCommandHandler_Completed: Timeout flag set");
                    if (async)
                    {
                        handler.Context.NotifyAsyncCompletion(ProtocolEventConstants.EXPE_SUCCESS);
                    }
                    return;
                }
                // Command completed (response received)
                SinkUtils.Save(handler.MailMsg, handler.SmtpCommand);
                // Check for delay
                if (handler.SmtpCommand.RejectDelay > TimeSpan.MinValue)
                {
                    // TimeSpan.MinValue means no delay; any other value, zero included, is passed
                    // to Thread.Sleep. In sync mode that blocks the transport's own call, and in
                    // async mode it blocks the handler's completing thread.
                    log.InfoFormat("SmtpCommandHandler_Completed: Delay started ({0})", handler.SmtpCommand.RejectDelay);
                    Thread.Sleep(handler.SmtpCommand.RejectDelay);
                    log.Info("SmtpCommandHandler_Completed: Delay completed");
                }
                // The processor's verdict is mapped onto the SMTP context. Failed, TempReject and
                // Pass leave the response untouched, while the three rejection results write the
                // processor's reject text and code and mark the command failed.
                switch (e.Result)
                {
                    // Processor failure and temporary rejection both let the command through, so
                    // the SMTP client sees a normal reply.
                    case SmtpCommandResultEnum.Failed:
                    case SmtpCommandResultEnum.TempReject:
                    case SmtpCommandResultEnum.Pass:                        
                        if (async)
                        {
                            handler.Context.NotifyAsyncCompletion(ProtocolEventConstants.EXPE_SUCCESS);
                        }
                        break;
                    // Deleted and Reject are handled identically. The reply text, the status code
                    // and the protocol error flag come from the processor, and an async caller is
                    // told EXPE_S_CONSUMED so the transport uses the response set here.
                    case SmtpCommandResultEnum.Deleted:
                        // Set response
                        handler.Context.SetResponse(handler.SmtpCommand.RejectMessage, (uint)handler.SmtpCommand.RejectMessage.Length);
                        handler.Context.SetNativeResponse(handler.SmtpCommand.RejectMessage, (uint)handler.SmtpCommand.RejectMessage.Length);
                        handler.Context.SetSmtpStatusCode((uint)handler.SmtpCommand.RejectCode);
                        handler.Context.SetProtocolErrorFlag(1);
                        handler.Context.SetCommandStatus((uint)ProtocolEventConstants.EXPE_COMPLETE_FAILURE);
                        if (async)
                        {
                            handler.Context.NotifyAsyncCompletion(ProtocolEventConstants.EXPE_S_CONSUMED);
                        }
                        break;
                    // The same handling as Deleted. In sync mode the caller throws EXPE_S_CONSUMED
                    // after this returns.
                    case SmtpCommandResultEnum.Reject:
                        // Set response
                        handler.Context.SetResponse(handler.SmtpCommand.RejectMessage, (uint)handler.SmtpCommand.RejectMessage.Length);
                        handler.Context.SetNativeResponse(handler.SmtpCommand.RejectMessage, (uint)handler.SmtpCommand.RejectMessage.Length);
                        handler.Context.SetSmtpStatusCode((uint)handler.SmtpCommand.RejectCode);
                        handler.Context.SetProtocolErrorFlag(1);
                        handler.Context.SetCommandStatus((uint)ProtocolEventConstants.EXPE_COMPLETE_FAILURE);
                        if (async)
                        {
                            handler.Context.NotifyAsyncCompletion(ProtocolEventConstants.EXPE_S_CONSUMED);
                        }
                        break;
                    // Also sets EXPE_DROP_SESSION as the command status and clears the message. In
                    // sync mode the caller reports EXPE_S_CONSUMED for this result, so the drop is
                    // conveyed through the command status set here.
                    case SmtpCommandResultEnum.DropSession:
                        // Set response
                        handler.Context.SetResponse(handler.SmtpCommand.RejectMessage, (uint)handler.SmtpCommand.RejectMessage.Length);
                        handler.Context.SetNativeResponse(handler.SmtpCommand.RejectMessage, (uint)handler.SmtpCommand.RejectMessage.Length);
                        handler.Context.SetSmtpStatusCode((uint)handler.SmtpCommand.RejectCode);
                        handler.Context.SetProtocolErrorFlag(1);
                        handler.Context.SetCommandStatus((uint)ProtocolEventConstants.EXPE_DROP_SESSION);
                        // Drop message
                        SinkUtils.Clear(handler.MailMsg);
                        if (async)
                        {
                            handler.Context.NotifyAsyncCompletion(ProtocolEventConstants.EXPE_DROP_SESSION);
                        }
                        break;
                }                    
            }
            catch (Exception ex)
            {
                // Errors in applying the verdict are logged; the pending async call is completed
                // in finally.
                log.Error("SmtpCommandHandler_Completed: Exception while processing result", ex);
                failed = true;
            }
            finally
            {
                try
                {
                    // If the exception came before NotifyAsyncCompletion was called, the transport
                    // would keep waiting, so EXPE_SUCCESS is sent here to let the command pass.
                    if (async && failed)
                    {
                        handler.Context.NotifyAsyncCompletion(ProtocolEventConstants.EXPE_SUCCESS);
                    }
                    // In the async SMTP command path the context and message are released here,
                    // since the caller skipped their release.
                    if (async)
                    {
                        Marshal.ReleaseComObject(handler.Context);
                        Marshal.ReleaseComObject(handler.MailMsg);
                    }
                }
                catch (Exception ex)
                {
                    // A failure to notify or release is only logged, because nothing else can
                    // complete the call at this point.
                    log.Error("SmtpCommandHandler_Completed: Failed to notify event completion", ex);
                }
            }
        }

        /// <summary>
        /// Handle async processing completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completion event arguments</param>
        private void PostCatCommandHandler_CompletedAsync(Object sender, SmtpCommandHandlerEventArgs e)
        {
            // Used for the async Completed event, where the transport holds a notify object and is
            // waiting on the pending status.
            PostCatCommandHandler_CompletedEx(sender, e, true);
        }

        /// <summary>
        /// Handle sync processing completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completion event arguments</param>
        private void PostCatCommandHandler_CompletedSync(Object sender, SmtpCommandHandlerEventArgs e)
        {
            // Called inline after ExecuteSync, with no notify object and no COM release in this
            // path.
            PostCatCommandHandler_CompletedEx(sender, e, false);
        }

        /// <summary>
        /// Handle processing completed
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Completion event arguments</param>
        /// <param name="async">Sync or Async completion</param>
        private void PostCatCommandHandler_CompletedEx(Object sender, SmtpCommandHandlerEventArgs e, bool async)
        {
            // The handler carries the message, the PostCatCommand with its fork list, and, in
            // async mode, the notify object and its context.
            ISmtpCommandHandler handler = (ISmtpCommandHandler)sender;
            try
            {
                // Check completion status
                log.InfoFormat("PostCatCommandHandler_Completed: Processing completed (Id:{0}) (Time:{1}) (Result:{2})", handler.SmtpCommand != null ? handler.SmtpCommand.ProcessId : "[Unknown]", handler.ExecutingTime, e.Result);
                // Always clear message content
                SinkUtils.Clear(handler.MailMsg);
                // Check for completion status
                if (e.Timeout)
                {
                    // A timeout applies no processor decisions, so the message keeps its original
                    // recipients. Fork content deletion and notification still run in finally.
                    log.Error("PostCatCommandHandler_Completed: Timeout flag set");
                    return;
                }
                if (e.Result == SmtpCommandResultEnum.Failed)
                {
                    log.Error("PostCatCommandHandler_Completed: Error while processing request, skipping...");
                    return;
                }
                // AllocNewList starts an empty recipient list that collects recipients from the
                // forks delivered with the original message; WriteList writes it back after the
                // loop.
                MessageEx emailMessage = new MessageEx((MailMsg)handler.MailMsg);
                RecipsAdd newRecipList = emailMessage.AllocNewList();
                // Run through forks
                foreach (IEmailMessageFork fork in handler.SmtpCommand.ForkList)
                {
                    IAlbeNixUserList licensedRecipients = fork.Recipients.Filter(AlbeNixUserStatusEnum.Licensed);
                    if (licensedRecipients.Count > 0)
                    {
                        log.InfoFormat("PostCatCommandHandler_Completed: Fork type: {0}", fork.Type);
                        // Comes from the first licensed recipient whose Reports value is not None;
                        // later recipients cannot change it. For example, recipients with None,
                        // then X, then Y give the flags converted from X.
                        uint dsnFlags = 0;
                        // DSN flags
                        foreach (IAlbeNixUser recipient in licensedRecipients)
                        {
                            if (dsnFlags == 0)
                            {
                                if (recipient.EmailAddress.Reports != RecipientDsnRequestedEnum.None)
                                {
                                    dsnFlags = emailMessage.ConvertRecipientFlags(recipient.EmailAddress.Reports);
                                }
                            }
                            log.InfoFormat("PostCatCommandHandler_Completed: Fork recipient: {0} ({1}) ({2})", recipient.EmailAddress.Address, recipient.Status, recipient.EmailAddress.Reports);
                        }
                        // Content modification
                        if (fork.Type == EmailMessageForkTypeEnum.Transparent || fork.Type == EmailMessageForkTypeEnum.Journal)
                        {
                            fork.ContentModified = true;
                        }
                        // Store message
                        if ((fork.Type != EmailMessageForkTypeEnum.OriginalMessage) && (fork.ContentModified))
                        {
                            string dsnComment = dsnFlags != 0 ? string.Format("_MSGSTAT{0}_", dsnFlags) : "";
                            string filename = Path.Combine(ppPickupFolder, string.Format("{0}{1}{2}.eml", Settings.Default.SinkPickupFilenamePrefix, dsnComment, Guid.NewGuid()));
                            log.InfoFormat("PostCatCommandHandler_Completed: Saving message to file: {0}", filename);
                            if (Settings.Default.SendBccFromPostmaster)
                            {
                                log.InfoFormat("PostCatCommandHandler_Completed: Using Postmaster as sender (SendBccFromPostmaster set)");
                            }
                            // File.OpenWrite does not truncate an existing file, so a leftover
                            // file is deleted first to keep stale trailing bytes out of the new
                            // one.
                            if (File.Exists(filename))
                            {
                                File.Delete(filename);
                            }
                            // The X- lines written below are placed ahead of the message bytes, so
                            // the pickup file names the envelope sender and recipients explicitly.
                            using (FileStream messageFile = File.OpenWrite(filename))
                            {
                                // A normal journaled message has no Reply-To address, it has all the recipients of the original message inside the message body. Therefore the recipients are not
                                // known when journalingFileWriter sends the email, causing SMTP to fail for the forked journaled messages to recipients. To solve this problem
                                // the three extra SMTP headers 'X-Sender', 'X-Receiver' and 'X-MessageId' is added before the SMTP header in the mail queue file. Technically the 
                                // sender and recipients of the original email has therefore been moved outside the email.
                                byte[] buffer;
                                // Add extra sender header
                                string senderEmailAddress = fork.Type == EmailMessageForkTypeEnum.Transparent && Settings.Default.SendBccFromPostmaster ? "<>" : emailMessage.SenderAddressSMTP;
                                // Encoding.ASCII turns any non-ASCII character into '?'. The
                                // sender is "<>" only for Transparent forks when
                                // SendBccFromPostmaster is set; otherwise it is the message's SMTP
                                // sender.
                                buffer = Encoding.ASCII.GetBytes(string.Format("X-sender:{0}\r\n", senderEmailAddress));
                                messageFile.Write(buffer, 0, buffer.Length);
                                // Add extra recipient headers
                                foreach (IAlbeNixUser recipient in licensedRecipients)
                                {
                                    // One X-receiver line per licensed recipient of this fork, so
                                    // a fork for three users writes three lines.
                                    buffer = Encoding.ASCII.GetBytes(string.Format("X-receiver:{0}\r\n", recipient.EmailAddress.Address));
                                    messageFile.Write(buffer, 0, buffer.Length);
                                }
                                // Message content
                                buffer = fork.ContentBuffer;
                                messageFile.Write(buffer, 0, buffer.Length);
                                // Skips the rest of this fork's loop body: its recipients are not
                                // added to the delivery list and no journal hash is queued. These
                                // users receive only the pickup copy.
                                continue;
                            }
                        }
                        // Deliver fork recipients with the original message
                        foreach (Microsoft.Exchange.Transport.EventWrappers.Recip receiver in emailMessage.Recips)
                        {
                            try
                            {
                                // Recipients without an SMTP address can never match a fork user,
                                // so they are not added to the new list.
                                if ((receiver != null) && (!string.IsNullOrEmpty(receiver.SMTPAddress)))
                                {
                                    IAlbeNixUser recipient = new AlbeNixUser(new EmailAddress(receiver.SMTPAddress)); // Recipient
                                    // Recipients are matched by SMTP address against the fork's
                                    // licensed recipients. The new AlbeNixUser is used only
                                    // for the lookup.
                                    if (licensedRecipients.Exists(recipient))
                                    {
                                        // Remove delivery report if never requested
                                        if (recipient.EmailAddress.Reports == RecipientDsnRequestedEnum.Never)
                                        {
                                            log.InfoFormat("PostCatCommandHandler_Completed: Removing recipient {0} delivery report", receiver.SMTPAddress);
                                            // Clearing the flags here means the copied recipient
                                            // below inherits no report request.
                                            receiver.RecipientFlags = (uint)DsnStatusFlagsEnum.NONE;
                                        }
                                        // Add recipient to "deliver list"
                                        Microsoft.Exchange.Transport.EventWrappers.Recip newRecip = newRecipList.AddSMTPRecipient(receiver.SMTPAddress, receiver);
                                        newRecip.RecipientFlags = receiver.RecipientFlags;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Each recipient is wrapped separately so one failing address does
                                // not stop the others from being added.
                                log.Error(string.Format("PostCatCommandHandler_Completed: Failed to add unlicensed recipient {0} to deliver list", receiver != null && !string.IsNullOrEmpty(receiver.SMTPAddress) ? receiver.SMTPAddress : "[Unknown]"), ex);
                            }
                        }
                        // Add journal message hashcode
                        if (handler.SmtpCommand.MessageType == MessageTypeEnum.Journal && !string.IsNullOrEmpty(emailMessage.Rfc822MsgId))
                        {
                            // Only forks delivered inline reach this point, because written forks
                            // continue past it. The hash goes into the same queue the
                            // post-categorize duplicate check reads.
                            int journalingMessageHashCode = emailMessage.Rfc822MsgId.GetHashCode();
                            // The lock is shared with OnMessagePostCategorize, which may read the
                            // queue on another thread.
                            lock (journalingDuplicateList)
                            {
                                journalingDuplicateList.Enqueue(journalingMessageHashCode);
                                // Same trimming rule as in OnMessagePostCategorize: at most
                                // journalingDuplicateListMaxCount hashes are kept.
                                while (journalingDuplicateList.Count > journalingDuplicateListMaxCount)
                                {
                                    journalingDuplicateList.Dequeue();
                                }
                            }
                        }
                    }
                }
                // Writes back the list built from inline-delivered forks.
                emailMessage.WriteList(newRecipList);
                // An empty recipient list means nothing is left to deliver inline, for example
                // when every fork went to a pickup file, so the original message is marked for
                // deletion.
                if (emailMessage.Recips.Count == 0)
                {
                    log.InfoFormat("PostCatCommandHandler_Completed: No recipients in original email, deleting");
                    emailMessage.MessageStatus = Message.MessageStatusEnum.MSGSTAT_DELETE;
                }
                else
                {
                    // Logs the final recipients and their flags, as delivered.
                    foreach (Microsoft.Exchange.Transport.EventWrappers.Recip receiver in emailMessage.Recips)
                    {
                        log.InfoFormat("PostCatCommandHandler_Completed: Message recipient {0} ({1})", receiver.SMTPAddress, receiver.RecipientFlags);
                    }
                }
            }
            catch (Exception ex)
            {
                // An error part way through can leave some forks processed and others not; the
                // remaining work in finally still runs.
                log.Error("PostCatCommandHandler_Completed: Exception while procesing forks", ex);
            }
            finally
            {
                // Always delete content
                try
                {
                    // Fork content, including any queue files, is deleted on every outcome.
                    // Failures here are logged separately so the notification below still happens.
                    handler.SmtpCommand.ForkList.DeleteAllContent();
                }
                catch (Exception ex)
                {
                    log.Error("PostCatCommandHandler_Completed: Failed to remove queue file(s)", ex);
                }
                // Notify completion
                try
                {
                    // Only the async path holds a notify object. It always reports EXPE_SUCCESS;
                    // the processor's effect is carried by the recipient list and message status
                    // set above.
                    if (async && handler.Notify != null)
                    {
                        handler.Notify.Notify(ProtocolEventConstants.EXPE_SUCCESS, handler.NotifyContext);
                        // OnMessagePostCategorize skipped releasing these references in async
                        // mode, so they are released here once the transport has been notified.
                        Marshal.ReleaseComObject(handler.Notify);
                        Marshal.ReleaseComObject(handler.MailMsg);
                    }
                }
                catch (Exception ex)
                {
                    // A failed notification is only logged, because no other code path completes
                    // the pending call.
                    log.Error("PostCatCommandHandler_Completed: Failed to notify event completion", ex);
                }
            }
        }
        
        #region IPersistPropertyBag Members
        /// <summary>
        /// No class id is provided; the out value is set to Guid.Empty.
        /// </summary>
        public int GetClassID(out Guid pClassID)
        {
            pClassID = Guid.Empty;
            return unchecked((int)0x80004001); // E_NOTIMPL
        }

        /// <summary>
        /// Nothing to prepare for a fresh object; 0 is S_OK.
        /// </summary>
        public int InitNew()
        {
            return 0;
        }

        /// <summary>
        /// Reads each property only while its static field is unset, so the first successful Load
        /// in the process fixes the values for every instance. It always returns 0, even after an
        /// exception, so the event system sees a successful load.
        /// </summary>
        public int Load(IPropertyBag pPropBag, Object pErrorLog)
        {
            try
            {
                // SMTP instance
                if (!ppSmtpInstance.HasValue)
                {
                    // A null value after Read means the bag has no entry, and the setting default
                    // is used instead.
                    object value = null;
                    pPropBag.Read("SMTPVS", ref value, IntPtr.Zero);
                    // Convert.ToInt32 accepts numeric or string values. With no value the instance
                    // is 1.
                    ppSmtpInstance = (value != null ? Convert.ToInt32(value) : 1);
                }
                // Computer
                if (processorComputer == null)
                {
                    object value = null;
                    pPropBag.Read("COMPUTER", ref value, IntPtr.Zero);
                    // The computer name comes from the "COMPUTER" property or the
                    // SinkProcessorComputer setting. The port is the IPC port when SinkUseIpcSafe
                    // is set, otherwise SinkTcpPort.
                    processorComputer = new ProcessorComputer((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), value != null ? (string)value : Settings.Default.SinkProcessorComputer, SinkUtils.SinkUseIpcSafe ? SinkUtils.SinkIpcPortSafe : Settings.Default.SinkTcpPort);
                }
                // Pipe
                if (processorPipe == null)
                {
                    object value = null;
                    pPropBag.Read("PIPE", ref value, IntPtr.Zero);
                    // The "PIPE" property takes precedence over ConfigurationPipeName.
                    processorPipe = value != null ? (string)value : Settings.Default.ConfigurationPipeName;
                }
                // Instance
                if (!ppInstance.HasValue)
                {
                    object value = null;
                    pPropBag.Read("INSTANCE", ref value, IntPtr.Zero);
                    // The "INSTANCE" property takes precedence over SinkInstanceId.
                    ppInstance = (value != null ? Convert.ToInt32(value) : Settings.Default.SinkInstanceId);
                }
                // Pickup path
                if (string.IsNullOrEmpty(ppPickupFolder))
                {
                    object value = null;
                    pPropBag.Read("PickupPath", ref value, IntPtr.Zero);
                    // A missing property leaves null here, which the emptiness check above treats
                    // as unset.
                    ppPickupFolder = (string)value;
                }
                // Start service
                if (Settings.Default.SinkAutoStartProcessor && !ServiceUtils.ServiceIsStarted(processorComputer, Settings.Default.DataManagerServiceName))
                {
                    log.InfoFormat("Starting {0} service", Settings.Default.DataManagerServiceName);
                    // Waits up to 30 seconds. A failed start is only logged, and the sink still
                    // loads.
                    if (!ServiceUtils.StartService(processorComputer, Settings.Default.DataManagerServiceName, new TimeSpan(0, 0, 30)))
                    {
                        log.ErrorFormat("Failed to start {0} service", Settings.Default.DataManagerServiceName);
                    }
                    else
                    {
                        log.InfoFormat("Started {0} service", Settings.Default.DataManagerServiceName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Load errors are logged and swallowed, so some settings may stay unset; the
                // handlers then fail inside their own catch blocks.
                log.Fatal("Load: Unhandled exception while loading property bag", ex);
            }
            return 0;
        }

        /// <summary>
        /// Nothing is persisted back to the bag; returning 0 reports success.
        /// </summary>
        public int Save(IPropertyBag pPropBag, bool fClearDirty, bool fSaveAllProperties)
        {
            return 0;
        }
        #endregion
    }
}
