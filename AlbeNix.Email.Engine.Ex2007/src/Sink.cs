/*
 * Connects an Exchange 2007 transport pipeline to an external processing service (reached through
 * processorComputer and processorPipe, called DataManager in the logs) at three points: the SMTP
 * MAIL and RCPT commands and the routed-message event. SmtpCmdSink builds a command object at
 * MAIL, sends it synchronously and applies the reply through SmtpCommandHandler_Completed. It then
 * caches the command, Base64-serialized, in the mail item's PPE8_AGENT_DATA property, and each
 * RCPT reloads, extends and recaches it. PostCatSink picks that cache up or builds a fresh
 * command, sends the full MIME content, and PostCatCommandHandler_Completed turns the returned
 * forks into recipient changes, message forks and .eml files in the expansion-out folder. All
 * handlers share one static log, one registry-backed agent GUID used to stamp and recognise
 * processed messages, and a retry loop that restarts the service until a configured deadline
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Threading;
using System.IO;
using System.Security.Principal;
using System.Security.Permissions;
using System.Security.AccessControl;
using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;
using Microsoft.Exchange.Data.Transport.Smtp;
using Microsoft.Exchange.Data.Transport.Routing;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.ActiveDirectory;
using QuariTo.Registry;
using QuariTo.Common;

namespace QuariTo.AlbeNix.Email.Engine.Ex2007
{
/// <summary>
/// Holds the state shared by both nested agents and the two completion routines that apply service
/// replies; each agent gets a Sink instance in its constructor and calls back into it.
/// </summary>
public class Sink
{
	private SmtpServer _server;

	/// <summary>
	/// Guards the one-time loading of the static agent GUID in the constructor.
	/// </summary>
	private static object staticLock = new object();
	/// <summary>
	/// Static, so every Sink instance and both nested agents write to the same log. Each Enum.Parse
	/// throws if its setting is not a member name, and an exception in a static field initializer
	/// makes the whole type unusable in this process.
	/// </summary>
	private static Log log = new Log(
		Settings.Default.SinkLogName,
		Path.Combine(ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ProductEventLogs), Settings.Default.SinkLogFilename),
		Settings.Default.SinkLogMaxSize,
		(LogFormatEnum)Enum.Parse(typeof(LogFormatEnum), Settings.Default.SinkLogFormat),
		(LogLevelEnum)Enum.Parse(typeof(LogLevelEnum), Settings.Default.SinkLogLevel),
		(LogLockTypeEnum)Enum.Parse(typeof(LogLockTypeEnum), Settings.Default.SinkLogLockType));
	/// <summary>
	/// Passed into each new MailFromCommand and fresh PostCatCommand.
	/// </summary>
	private static int ppInstance = Settings.Default.SinkInstanceId;
	/// <summary>
	/// The service port comes from SinkUtils when IPC is in use, otherwise from the TCP port
	/// setting.
	/// </summary>
	private static IComputer processorComputer = new ProcessorComputer(
		(ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
		Settings.Default.SinkProcessorComputer,
		SinkUtils.SinkUseIpcSafe ? SinkUtils.SinkIpcPortSafe : Settings.Default.SinkTcpPort);
	/// <summary>
	/// Passed to every SmtpCommandHandlerEx the agents create.
	/// </summary>
	private static String processorPipe = Settings.Default.ConfigurationPipeName;
	public readonly MailServerVersionEnum processorMailServerVersion = MailServerVersionEnum.Exchange2007;
	/// <summary>
	/// Guid.Empty means the agent GUID has not been loaded yet in this process.
	/// </summary>
	private static Guid guid = Guid.Empty;

	/// <summary>
	/// Each construction stores the server and, only for the first instance in the process, loads
	/// the agent GUID; later instances reuse the static value.
	/// </summary>
	public Sink(SmtpServer server)
	{
		_server = server;

		// Get unique GUID
		if (guid == Guid.Empty)
		{
			lock (staticLock)
			{
				if (guid == Guid.Empty)
				{
					// The GUID lives in the local-machine registry under the product's key, so
					// restarts and all agent instances stamp and recognise the same processed
					// header.
					String hexGuid = RegistryAccess.GetLMValue(processorComputer.ProductType, "TransportAgentGuid", "");
					// A malformed stored value makes new Guid throw, which leaves the constructor
					// and leaves guid empty so the next construction tries again.
					if (String.IsNullOrEmpty(hexGuid))
					{
						log.Info("No Transport Agent GUID found in registry, creating new");
						// The new GUID is used even if storing it fails; the next process start
						// then creates a different one, and headers stamped with this one no
						// longer match.
						guid = Guid.NewGuid();

						try
						{
							RegistryAccess.SetLMValue(processorComputer.ProductType, "TransportAgentGuid", guid.ToString());
						}
						catch (Exception e)
						{
							log.Error("Failed to store Transport Agent GUID in registry", e);
						}
					}
					else
						guid = new Guid(hexGuid);

					log.InfoFormat("Got Transport Agent GUID:{0}", guid);
				}
			}
        }
    }

    /// <summary>
    /// Exposes the static log to the nested agents, which also reach the private static field
    /// directly as nested classes may.
    /// </summary>
    public Log Log { get { return log; } }

    /// <summary>
    /// Turns the service's verdict on a MAIL or RCPT command into an SMTP reply on the receive
    /// source. A timeout only logs a warning and leaves the command accepted, and results other
    /// than the three handled below also let the command through. Any exception is logged as fatal
    /// and swallowed.
    /// </summary>
    protected void SmtpCommandHandler_Completed(object sender, SmtpCommandHandlerEventArgs e)
    {
        ISmtpCommandHandler commandHandler = (ISmtpCommandHandler)sender;

        try
        {
			log.InfoFormat("SmtpCommandHandler_Completed: Processing completed (Id:{0}) (Time:{1}) (Result:{2})",
				(commandHandler.SmtpCommand != null ? commandHandler.SmtpCommand.ProcessId : "[Unknown]"), commandHandler.ExecutingTime, e.Result);

			if (e.Timeout)
				log.Warn("SmtpCommandHandler_Completed: Timeout flag set");
			else
			{
				// The delay runs before the switch, so it applies whatever the result, blocking
				// this transport thread for RejectDelay before any reply is set.
				if (commandHandler.SmtpCommand.RejectDelay > TimeSpan.MinValue)
				{
					log.InfoFormat("SmtpCommandHandler_Completed: Delay started ({0})", commandHandler.SmtpCommand.RejectDelay);
					Thread.Sleep(commandHandler.SmtpCommand.RejectDelay);
					log.Info("SmtpCommandHandler_Completed: Delay completed");
				}

				switch (e.Result)
				{
					case SmtpCommandResultEnum.TempReject:
						// 451 with enhanced code 4.7.1 asks the client to retry later.
						commandHandler.ReceiveCommandSource.RejectCommand(new SmtpResponse("451", "4.7.1", "Please try again later."));
                        break;

					case SmtpCommandResultEnum.InvalidRecipient:
						// Uses Exchange's built-in invalid-recipient response rather than a custom
						// text.
						commandHandler.ReceiveCommandSource.RejectCommand(SmtpResponse.InvalidRecipientAddress);
                        break;

					case SmtpCommandResultEnum.Reject:
						try
						{
							// RejectMessage may carry its own enhanced code as its first word.
							// "5.7.1 Spam detected" gives code 5.7.1 and text "Spam detected";
							// "Blocked" keeps the default 5.7.1 and the whole text. "5.7.1" alone
							// has no space, so IndexOf returns -1, Substring throws and the catch
							// sends SubmitDenied.
							String rejectMessage = commandHandler.SmtpCommand.RejectMessage;
							String rejectCode = "5.7.1";
							if (commandHandler.SmtpCommand.RejectMessage.StartsWith("4.") || commandHandler.SmtpCommand.RejectMessage.StartsWith("5."))
							{
								rejectCode = commandHandler.SmtpCommand.RejectMessage.Substring(0, commandHandler.SmtpCommand.RejectMessage.IndexOf(" ")).Trim();
								rejectMessage = commandHandler.SmtpCommand.RejectMessage.Substring(rejectCode.Length).Trim();
							}

							log.DebugFormat("SmtpCommandHandler_Completed: Rejecting ({0}/{1}/{2}", commandHandler.SmtpCommand.RejectCode, rejectCode, rejectMessage);
							// The basic reply code comes from RejectCode, the enhanced code and
							// text from the parsed message.
							commandHandler.ReceiveCommandSource.RejectCommand(new SmtpResponse(commandHandler.SmtpCommand.RejectCode.ToString(), rejectCode, rejectMessage));
						}
						catch (Exception ex)
						{
							log.Warn("SmtpCommandHandler_Completed: Failed to parse reject message, using default message 'Submit denied' (Format of message must be n.n.n [Rejection message])", ex);
							commandHandler.ReceiveCommandSource.RejectCommand(SmtpResponse.SubmitDenied);
						}

						// Disconnect client - don't care if continues or loop
						// This is mainly to break connections with spam bots generating their own MAIL command (before the DATA command where we disconnect)
						commandHandler.ReceiveCommandSource.Disconnect();
                        break;
				}
			}
		}
		catch (Exception exAny)
		{
			// Because this routine swallows its own failures, the caller's retry loop never sees
			// them and never calls the service again for a reply that failed to apply.
			log.Fatal("SmtpCommandHandler_Completed: Unhandled exception", exAny);
		}
	}

	/// <summary>
	/// Applies the forks returned for a routed message: sender-notification and BCC forks are saved
	/// as new .eml files, every other fork is applied to the live mail item. On a timeout or an
	/// Error result nothing is changed and the message is routed as received. The inner catch logs
	/// failures before the outer finally deletes fork content.
	/// </summary>
	protected void PostCatCommandHandler_Completed(object sender, SmtpCommandHandlerEventArgs e)
	{
		ISmtpCommandHandler commandHandler = (ISmtpCommandHandler)sender;

		try
		{
			try
			{
				log.InfoFormat("PostCatCommandHandler_Completed: Processing completed (Id:{0}) (Time:{1}) (Result:{2})",
					(commandHandler.SmtpCommand != null ? commandHandler.SmtpCommand.ProcessId : "[Unknown]"), commandHandler.ExecutingTime, e.Result);

				if (e.Timeout)
					log.Error("PostCatCommandHandler_Completed: Timeout flag set");
				else if (e.Result == SmtpCommandResultEnum.Error)
					log.Error("PostCatCommandHandler_Completed: Error while processing request, skipping...");
				else
				{
					log.InfoFormat("PostCatCommandHandler_Completed: Number of forks: {0}", commandHandler.SmtpCommand.ForkList.Count);

					// Handle each fork
					foreach (IEmailMessageFork fork in commandHandler.SmtpCommand.ForkList)
					{
						IAlbeNixUserList forkRecipients = fork.Recipients;
						log.InfoFormat("PostCatCommandHandler_Completed: Fork type: {0}", fork.Type);
						foreach (IAlbeNixUser recipient in forkRecipients)
							log.InfoFormat("PostCatCommandHandler_Completed: Fork recipient: {0} ({1})", recipient.EmailAddress.Address, recipient.Status);

						// Sender
						if (fork.Type == EmailMessageForkTypeEnum.SenderNotification && fork.Recipients.Filter(AlbeNixUserStatusEnum.None).Count > 0)
						{
							// A notification or BCC fork is written out only while at least one
							// recipient still has status None; one without such recipients falls
							// through to the modify branch below and is applied like any other
							// fork.
							String fileDir = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ExpansionOut);
							// A new GUID per file name keeps concurrent messages from overwriting
							// each other's output in the shared expansion-out folder.
							String fileName = Path.Combine(fileDir, String.Format("{0}.eml", Guid.NewGuid()));
							log.InfoFormat("PostCatCommandHandler_Completed: Saving message to file: {0}", fileName);
							if (Settings.Default.SendBccFromPostmaster)
								log.InfoFormat("PostCatCommandHandler_Completed: Using Postmaster as sender (SendBccFromPostmaster set)");
							// "<>" is the SMTP null reverse-path, so with SendBccFromPostmaster
							// the saved copy has an empty sender instead of the MAIL FROM address.
							IAlbeNixUser adminSender = Settings.Default.SendBccFromPostmaster ? new AlbeNixUser(new EmailAddress("<>")) : commandHandler.SmtpCommand.Sender;
							fork.SaveToFile(fileName, adminSender, false, new List<String>(new String[] { "X-pp-notification:yes" }));
						}
						// BCC
						else if (fork.Type == EmailMessageForkTypeEnum.Bcc && fork.Recipients.Filter(AlbeNixUserStatusEnum.None).Count > 0)
						{
							String fileDir = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ExpansionOut);
							String fileName = Path.Combine(fileDir, String.Format("{0}.eml", Guid.NewGuid()));
							log.InfoFormat("PostCatCommandHandler_Completed: Saving message to file: {0}", fileName);

							// The BCC copy is sent from the From header address found by parsing
							// the fork's content file, not from the envelope sender.
							using (Stream stream = File.OpenRead(fork.ContentFile))
							using (EmailMessage message = EmailMessage.Create(stream))
								fork.SaveToFile(fileName, new AlbeNixUser(new EmailAddress(message.From.SmtpAddress)), false, new List<String>(new String[] { "X-pp-notification:yes" }));
						}
						// Modify
						else
						{
							// Update email content
							if (fork.ContentModified || commandHandler.SmtpCommand.ForkList.Count != 1)
							{
								log.InfoFormat("PostCatCommandHandler_Completed: Updating email content");
								// Content is copied from the fork's buffer into the mail item when
								// the fork reports a change or the list holds more than one fork;
								// a single unchanged fork skips the copy.
								SinkUtils.CopyEmailContentToMailItem(fork.ContentBuffer, commandHandler.MailItem);
							}
							else
								log.InfoFormat("PostCatCommandHandler_Completed: No content modification performed, skipping email content update");

							// Remove custom property
							if (commandHandler.MailItem.Properties.ContainsKey(SinkUtils.PPE8_AGENT_DATA))
								commandHandler.MailItem.Properties.Remove(SinkUtils.PPE8_AGENT_DATA);

							// Add processing header
							SinkUtils.AddProcessingHeader(commandHandler.MailItem, guid);

							// Update recipients
							List<EnvelopeRecipient> removeList = new List<EnvelopeRecipient>();
							// Envelope recipients are matched to fork recipients by rebuilding an
							// EmailAddress from each address. Deleted ones are only collected here
							// and removed in the next loop, so the recipient collection is not
							// changed while it is being enumerated; the Contains check keeps one
							// entry per recipient object.
							foreach (EnvelopeRecipient recipient in commandHandler.MailItem.Recipients)
								if (recipient != null)
								{
									// Recipient found?
									IAlbeNixUser pmlRecipient = null;
									if (forkRecipients.TryGet(new EmailAddress(recipient.Address.ToString()), out pmlRecipient))
									{
										// Remove delivery report
										if (pmlRecipient.EmailAddress.Reports == RecipientDsnRequestedEnum.Never)
										{
											log.InfoFormat("PostCatCommandHandler_Completed: Removing recipient {0} delivery report", recipient.Address.ToString());
											// DSN suppression is per recipient: only those whose
											// fork entry asks for Never lose their delivery
											// reports.
											recipient.RequestedReports = DsnTypeRequested.Never;
										}

										// Add recipient to removeList?
										if (pmlRecipient.Status == AlbeNixUserStatusEnum.Deleted && !removeList.Contains(recipient))
											removeList.Add(recipient);
                                    }
                                }

							// Now remove the recipients in removeList
							foreach (EnvelopeRecipient recipient in removeList)
							{
								log.InfoFormat("PostCatCommandHandler_Completed: Removing recipient {0} from list", recipient.Address.ToString());
								commandHandler.MailItem.Recipients.Remove(recipient);
							}
							
							// Fork recipients not found in the fork recipient list
							List<EnvelopeRecipient> forkList = new List<EnvelopeRecipient>();
							// After removals, every envelope recipient this fork doesn't know is
							// split off. Example: envelope a, b, c with fork recipients a and b, b
							// marked Deleted: b is removed, c goes into forkList and Fork moves it
							// to a separate copy of the message, and a stays on this item.
							foreach (EnvelopeRecipient recipient in commandHandler.MailItem.Recipients)
							{
								IAlbeNixUser pmlRecipient = null;
								if (!forkRecipients.TryGet(new EmailAddress(recipient.Address.ToString()), out pmlRecipient))
									forkList.Add(recipient);
							}

							if (forkList.Count > 0)
							{
								log.InfoFormat("PostCatCommandHandler_Completed: Forking message (New recipient list count:{0})", forkList.Count);
								commandHandler.RoutedCommandSource.Fork(forkList);
							}
							else
								log.InfoFormat("PostCatCommandHandler_Completed: No message forking required");

							// Get recipients not in original recipient list
							AlbeNixUserList resendRecipients = new AlbeNixUserList();
							// Redirect targets are recipients with status None that carry a
							// Redirect property; any already on the envelope are matched by
							// AddressHash and dropped, so only new addresses are resent.
							foreach (IAlbeNixUser recipient in fork.Recipients.Filter(AlbeNixUserStatusEnum.None))
								// Only for redirect
								if (recipient.Properties.ContainsKey("Redirect"))
								{
									// Is fork recipient located in recipient list?
									bool add = true;
									foreach (EnvelopeRecipient emailrecipient in commandHandler.MailItem.Recipients)
										if (recipient.EmailAddress.AddressHash == new EmailAddress(emailrecipient.Address.ToString()).AddressHash)
											add = false;

									if (add)
										resendRecipients.Add(recipient);
								}

							// Any recipients?
							if (resendRecipients.Count > 0)
							{
								log.InfoFormat("PostCatCommandHandler_Completed: Resending email to recipients not in original list");

								// The fork's recipient list is replaced by the new addresses
								// before saving, so the written .eml goes only to them; the sender
								// follows the same SendBccFromPostmaster rule as notifications.
								fork.Recipients.Clear();
								fork.Recipients.AddRange(resendRecipients);
								String fileDir = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ExpansionOut);
								String fileName = Path.Combine(fileDir, String.Format("{0}.eml", Guid.NewGuid()));
								log.InfoFormat("PostCatCommandHandler_Completed: Saving message to file: {0}", fileName);
								if (Settings.Default.SendBccFromPostmaster)
									log.InfoFormat("PostCatCommandHandler_Completed: Using Postmaster as sender (SendBccFromPostmaster set)");
								IAlbeNixUser adminSender = Settings.Default.SendBccFromPostmaster ? new AlbeNixUser(new EmailAddress("<>")) : commandHandler.SmtpCommand.Sender;
								fork.SaveToFile(fileName, adminSender, false, new List<String>(new String[] { "X-pp-notification:yes" }));
							}
						}
					}

					// If RCPT is empty, delete email
					if (commandHandler.MailItem.Recipients.Count == 0)
					{
						log.InfoFormat("PostCatCommandHandler_Completed: No recipients in original email, deleting");
						// Checked after every fork has been applied, since removals may have
						// emptied the envelope; Delete then drops the item instead of routing it
						// with no recipients.
						commandHandler.RoutedCommandSource.Delete();
					}
					else
						foreach (EnvelopeRecipient recipient in commandHandler.MailItem.Recipients)
							log.InfoFormat("PostCatCommandHandler_Completed: Message recipient {0}", recipient.Address.ToString());
				}
			}
			catch (Exception exAny)
			{
				// Logged and swallowed so the routed handler's retry loop does not call the
				// service again after forks may already be partly applied.
				log.Fatal("PostCatCommandHandler_Completed: Unhandled exception", exAny);
			}
		}
		finally
		{
			// Clean temporary content files (always)
			if (commandHandler.SmtpCommand.ForkList != null)
				commandHandler.SmtpCommand.ForkList.DeleteAllContent();
        }
    }

    #region SmtpCmd
    /// <summary>
    /// Receive agent for the SMTP MAIL and RCPT commands; each handler asks the service for a
    /// verdict and carries the command state in the mail item between commands.
    /// </summary>
    public class SmtpCmdSink : SmtpReceiveAgent
    {
        private Sink _sink;
        public SmtpCmdSink(Sink sink)
        {
            _sink = sink;

            // Both events share the one Sink, so every receive agent instance uses the same static
            // log, GUID and connection settings.
            OnMailCommand += new MailCommandEventHandler(OnMailCommandHandler);
            OnRcptCommand += new RcptCommandEventHandler(OnRcptCommandHandler);
        }

        /// <summary>
        /// Builds the first command of a mail transaction from sender, client address, HELO domain
        /// and authentication state. Exceptions, including a final service failure, are logged as
        /// fatal and the MAIL command goes ahead without cached data.
        /// </summary>
        private void OnMailCommandHandler(ReceiveCommandEventSource source, MailCommandEventArgs e)
        {
            IEmailAddress sender = null;
            IPAddress ipAddress = IPAddress.None;
            String helo = null;
            Boolean authenticated = false;
            ISmtpCommand cmd = null;

            try
            {
                // Extract command parameters
                sender = new EmailAddress(e.FromAddress.ToString());
                // LastExternalIPAddress, when Exchange supplies one, takes precedence over the
                // directly connected peer's address.
                ipAddress = e.SmtpSession.LastExternalIPAddress != null ? e.SmtpSession.LastExternalIPAddress : e.SmtpSession.RemoteEndPoint.Address;
                helo = e.SmtpSession.HelloDomain;
                // Any authentication source other than Anonymous counts as authenticated.
                authenticated = e.SmtpSession.AuthenticationSource == AuthenticationSource.Anonymous ? false : true;

                _sink.Log.InfoFormat("OnMailCommandHandler: Command: {0}", SmtpCommandTypeEnum.MAIL);
                _sink.Log.InfoFormat("OnMailCommandHandler: Sender: {0}", sender);
                _sink.Log.InfoFormat("OnMailCommandHandler: IP: {0}", ipAddress.ToString());
                _sink.Log.InfoFormat("OnMailCommandHandler: Helo: {0}", helo);
                _sink.Log.InfoFormat("OnMailCommandHandler: Authenticated: {0}", authenticated);

                // Exclude IP?
                if (ipAddress != null)
                {
                    String excludeIP = RegistryAccess.GetLMValue(processorComputer.ProductType, "ExcludeIP", "");
                    if (!String.IsNullOrEmpty(excludeIP))
                        foreach (String IP in excludeIP.Split('|'))
                        {
                            // Check for single IP
                            IPAddress exclude = null;
                            if (IPAddress.TryParse(IP, out exclude) && exclude.Equals(ipAddress))
                            {
                                _sink.Log.InfoFormat("OnMailCommandHandler: IP address is excluded from processing");
                                e.MailItemProperties.Add(SinkUtils.PPE8_EXCLUDED_IP, true);
                                return;
                            }
                        }
                }

                cmd = new MailFromCommand(ppInstance, processorComputer.ProductType, _sink.processorMailServerVersion, sender, ipAddress, helo, authenticated);
                _sink.Log.InfoFormat("OnMailCommandHandler: Id: {0} (Using sync handler)", cmd.ProcessId);

                // Call DataManger to handle command - try for a long while if DataManager fails..
                ISmtpCommandHandler commandHandler = new SmtpCommandHandlerEx(log, source, e.MailItemProperties, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, cmd, Settings.Default.SinkSmtpHandlerTimeout);

                // startTime is the deadline: now plus SinkSmtpHandlerStartTimeout. A failed call
                // before it asks StartDataManager to start the service, waits five seconds and
                // retries; a failure after it is rethrown to the outer catch. With a 20-second
                // setting, attempts start near 0, 5, 10 and 15 seconds plus each call's own time.
                // If a sleep carries past the deadline the loop ends with no further try and no
                // rethrow, and the caching below still runs.
                DateTime startTime = DateTime.Now.Add(Settings.Default.SinkSmtpHandlerStartTimeout);
                // Limits the warning to the first failure, so a long outage logs one line rather
                // than one per retry.
                Boolean first = false;
                do
                {
                    try
                    {
                        // ExecuteSync runs the command synchronously; its Result and Timeout flag
                        // go to the shared completion routine, which may delay, reject or
                        // disconnect.
                        commandHandler.ExecuteSync();

                        // Handle reply
                        _sink.SmtpCommandHandler_Completed(commandHandler, new SmtpCommandHandlerEventArgs(commandHandler.SmtpCommand.Result, commandHandler.Timeout));
                        break;
                    }
                    catch (Exception exCommand)
                    {
                        if (startTime <= DateTime.Now)
                            throw exCommand;
                        else
                        {
                            if (!first)
                            {
                                log.Warn("OnMailCommandHandler: Failed to call DataManager, retrying...", exCommand);
                                first = true;
                            }
                            SinkUtils.StartDataManager(processorComputer, false);
                            Thread.Sleep(5000);
                        }
                    }
                } while (startTime > DateTime.Now);

                // Cache MailData to be used when DATA command is called
                if (e.MailItemProperties.ContainsKey(SinkUtils.PPE8_AGENT_DATA))
                    e.MailItemProperties.Remove(SinkUtils.PPE8_AGENT_DATA);
                // The state is cached only when not rejected; the RCPT handler throws when the
                // property is missing, and the routed handler then builds a fresh command.
                // Removing first keeps an existing value from making Add throw on a duplicate key.
                if (commandHandler.SmtpCommand.Result != SmtpCommandResultEnum.Reject)
                    e.MailItemProperties.Add(SinkUtils.PPE8_AGENT_DATA, Convert.ToBase64String(BinarySerialize.ToBuffer(commandHandler.SmtpCommand)));
            }
            catch (Exception exAny)
            {
                _sink.Log.Fatal("OnMailCommandHandler: Exception", exAny);
            }
            finally
            {
                _sink.Log.Info("OnMailCommandHandler: Exiting");
            }
        }

        /// <summary>
        /// Adds one recipient per RCPT to the cached MAIL state, asks the service, applies its
        /// reply and recaches the returned command, so the next RCPT and the routed handler start
        /// from it.
        /// </summary>
        private void OnRcptCommandHandler(ReceiveCommandEventSource source, RcptCommandEventArgs e)
        {
            IEmailAddress sender = null;
            IEmailAddress recipient = null;
            IPAddress ipAddress = IPAddress.None;
            String helo = null;
            ISmtpCommand cmd = null;

            try
            {
                sender = new EmailAddress(e.MailItem.FromAddress.ToString());
                recipient = new EmailAddress(e.RecipientAddress.ToString());
                ipAddress = e.SmtpSession.LastExternalIPAddress != null ? e.SmtpSession.LastExternalIPAddress : e.SmtpSession.RemoteEndPoint.Address;
                helo = e.SmtpSession.HelloDomain;

                _sink.Log.InfoFormat("OnRcptCommandHandler: Command: {0}", SmtpCommandTypeEnum.RCPT);
                _sink.Log.InfoFormat("OnRcptCommandHandler: Sender: {0}", sender);
                _sink.Log.InfoFormat("OnRcptCommandHandler: Recipient: {0}", recipient);
                _sink.Log.InfoFormat("OnRcptCommandHandler: IP: {0}", ipAddress.ToString());
                _sink.Log.InfoFormat("OnRcptCommandHandler: Helo: {0}", helo);

                // Exclude IP?
                if (e.MailItem.Properties.ContainsKey(SinkUtils.PPE8_EXCLUDED_IP))
                {
                    // The flag was set by the MAIL handler; returning keeps excluded clients away
                    // from the service for every recipient.
                    _sink.Log.InfoFormat("OnRcptCommandHandler: IP address is excluded from processing");
                    return;
                }

                // Create or retrieve buffered command
                if (!e.MailItem.Properties.ContainsKey(SinkUtils.PPE8_AGENT_DATA))
                    throw new Exception(String.Format("{0} property not found", SinkUtils.PPE8_AGENT_DATA));
                // A missing cache, such as after a rejected or failed MAIL, raises above and ends
                // in the fatal log with the RCPT left to proceed; a value that fails to
                // deserialize ends the same way.
                cmd = (ISmtpCommand)BinarySerialize.ToObject(Convert.FromBase64String((string)e.MailItem.Properties[SinkUtils.PPE8_AGENT_DATA]));
                cmd = new RcptToCommand(cmd, recipient);
                _sink.Log.InfoFormat("OnRcptCommandHandler: Id: {0} (Using sync handler)", cmd.ProcessId);

                // Call DataManger to handle command - try for a long while if DataManager fails..
                ISmtpCommandHandler commandHandler = new SmtpCommandHandlerEx(log, source, e.MailItem.Properties, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, cmd, Settings.Default.SinkSmtpHandlerTimeout);

                // Same deadline, restart and five-second retry as the MAIL handler.
                DateTime startTime = DateTime.Now.Add(Settings.Default.SinkSmtpHandlerStartTimeout);
                Boolean first = false;
                do
                {
                    try
                    {
                        commandHandler.ExecuteSync();

                        _sink.SmtpCommandHandler_Completed(commandHandler, new SmtpCommandHandlerEventArgs(commandHandler.SmtpCommand.Result, commandHandler.Timeout));
                        break;
                    }
                    catch (Exception exCommand)
                    {
                        if (startTime <= DateTime.Now)
                            throw exCommand;
                        else
                        {
                            if (!first)
                            {
                                log.Warn("OnRcptCommandHandler: Failed to call DataManager, retrying...", exCommand);
                                first = true;
                            }
                            SinkUtils.StartDataManager(processorComputer, false);
                            Thread.Sleep(5000);
                        }
                    }
                } while (startTime > DateTime.Now);

                // Cache MailData to be used when DATA command is called
                if (e.MailItem.Properties.ContainsKey(SinkUtils.PPE8_AGENT_DATA))
                    e.MailItem.Properties.Remove(SinkUtils.PPE8_AGENT_DATA);
                // A rejected recipient removes the cache, so later RCPT commands in the same
                // transaction take the missing-property path above, and the routed handler builds
                // a fresh command.
                if (commandHandler.SmtpCommand.Result != SmtpCommandResultEnum.Reject)
                    e.MailItem.Properties[SinkUtils.PPE8_AGENT_DATA] = Convert.ToBase64String(BinarySerialize.ToBuffer(commandHandler.SmtpCommand));
            }
            catch (Exception exAny)
            {
                _sink.Log.Fatal("OnRcptCommandHandler: Exception", exAny);
            }
            finally
            {
                _sink.Log.Info("OnRcptCommandHandler: Exiting");
            }
        }
    }
    #endregion

    #region PostCat
    /// <summary>
    /// Routing agent whose handler sends the whole routed message to the service and lets
    /// PostCatCommandHandler_Completed apply the answer.
    /// </summary>
    public class PostCatSink : RoutingAgent
    {
        private Sink _sink;
        public PostCatSink(Sink sink)
        {
            _sink = sink;

            OnRoutedMessage += new RoutedMessageEventHandler(OnRoutedMessageHandler);
        }

        /// <summary>
        /// Gate checks run in order and each returns early: no recipients, excluded client, already
        /// stamped with this agent's GUID, reinjected from archive over SMTP, notification over
        /// SMTP. Only a message that passes all of them is read into memory and sent.
        /// </summary>
        private void OnRoutedMessageHandler(RoutedMessageEventSource source, QueuedMessageEventArgs e)
        {
            IPAddress ipAddress = IPAddress.None;
            ISmtpCommand cmd = null;
            bool stopProcessing = false;

            // Handle journaling for receive connectors
            Boolean journaling = false;

            try
            {
                // See if we should handle journaling..
                journaling = SinkUtils.HasJournalingHeader(e.MailItem);

                _sink.Log.InfoFormat("OnRoutedMessageHandler: Command: {0}", SmtpCommandTypeEnum.RoutedMessage);
                _sink.Log.InfoFormat("OnRoutedMessageHandler: Sender: {0}", e.MailItem.FromAddress.ToString());
                _sink.Log.InfoFormat("OnRoutedMessageHandler: Recipients: {0}", new RecipientList(SinkUtils.GetRecipients(e.MailItem)).Format(RecipientListTypeEnum.MailAddresses));
                _sink.Log.InfoFormat("OnRoutedMessageHandler: Subject: {0}", e.MailItem.Message.Subject);
                _sink.Log.InfoFormat("OnRoutedMessageHandler: InboundDeliveryMethod: {0}", e.MailItem.InboundDeliveryMethod);
                // The journaling flag only selects the message type given to the command;
                // journaling messages pass the same gates.
                if (journaling)
                    _sink.Log.Info("OnRoutedMessageHandler: Journaling message");

                if (e.MailItem.Recipients.Count == 0)
                {
                    _sink.Log.InfoFormat("OnRoutedMessageHandler: Message has no recipients, skipping...");
                    return;
                }

                // Excluded from processing?
                if (e.MailItem.Properties.ContainsKey(SinkUtils.PPE8_EXCLUDED_IP))
                {
                    _sink.Log.InfoFormat("OnRoutedMessageHandler: IP address is excluded from processing");
                    return;
                }

                // Processed by AlbeNix this GUID?
                if (SinkUtils.HasProcessedHeader(e.MailItem, guid, true))
                {
                    // The stamp check is keyed on this agent's GUID, the same value
                    // AddProcessingHeader writes in the completion routine.
                    _sink.Log.Info("OnRoutedMessageHandler: Message not to be processed by AlbeNix (X-pp-processed header found)");
                    return;
                }

                // If email is already reinjected from archive, stop processing
                if (e.MailItem.InboundDeliveryMethod == DeliveryMethod.Smtp && SinkUtils.HasArchiveHeader(e.MailItem, true))
                {
                    // The archive and notification checks apply only to items that arrived over
                    // SMTP; the same headers on items from other delivery methods don't stop
                    // processing.
                    _sink.Log.Info("OnRoutedMessageHandler: Message not to be processed by AlbeNix (X-pp-from-archive header found)");
                    return;
                }

                // If email is a notification, stop processing for SMTP delivery
                if (e.MailItem.InboundDeliveryMethod == DeliveryMethod.Smtp && SinkUtils.HasAlbeNixNotificationHeader(e.MailItem, false))
                {
                    _sink.Log.Info("OnRoutedMessageHandler: Message not to be processed by AlbeNix (X-albenix:notification header found)");
                    return;
                }

                // Serialize MailItem into Stream
                using (StreamEx stream = new StreamEx(e.MailItem.GetMimeReadStream()))
                {
                    // The whole MIME stream is read into memory once by ReadAll in whichever
                    // branch builds the command, so message size drives memory use here.
                    _sink.Log.InfoFormat("OnRoutedMessageHandler: Size: {0}KB", stream.Length.ConvertByteSize(SizeUnitEnum.Byte, SizeUnitEnum.KByte));

                    // Try to get cached command
                    if (e.MailItem.Properties.ContainsKey(SinkUtils.PPE8_AGENT_DATA))
                    {
                        try
                        {
                            // A cache that fails to decode is treated as absent, and a fresh
                            // command is built instead of failing the message.
                            cmd = (ISmtpCommand)BinarySerialize.ToObject(Convert.FromBase64String((string)e.MailItem.Properties[SinkUtils.PPE8_AGENT_DATA]));
                        }
                        catch
                        {
                            cmd = null;
                        }
                    }

                    if (cmd != null)
                    {
                        // Build object graph for content filtering
                        ipAddress = cmd.IpAddress;
                        // The cached command keeps its MAIL-time state and gains recipients,
                        // subject, content and a content location: named pipe when TCP or stream
                        // mode is set, otherwise file.
                        cmd = new PostCatCommand(cmd, new RecipientList(SinkUtils.GetRecipients(e.MailItem)), e.MailItem.Message.Subject, Settings.Default.SinkUseTcp || SinkUtils.SinkUseStreamSafe ? EmailMessageForkContentLocationEnumEx.NamedPipe : EmailMessageForkContentLocationEnumEx.File, stream.ReadAll(), RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ExpansionOut.ToString(), ""), journaling ? MessageTypeEnum.Journaling : MessageTypeEnum.Message);
                        Sink.log.Info("OnRoutedMessageHandler: Loaded SmtpCommand object from MailItem");
                    }
                    else
                    {
                        // Build object graph (okay if Helo is missing)
                        cmd = new PostCatCommand(ppInstance, processorComputer.ProductType, _sink.processorMailServerVersion, new EmailAddress(e.MailItem.FromAddress.ToString()), new RecipientList(SinkUtils.GetRecipients(e.MailItem)), e.MailItem.Message.Subject, ipAddress, Settings.Default.SinkUseTcp || SinkUtils.SinkUseStreamSafe ? EmailMessageForkContentLocationEnumEx.NamedPipe : EmailMessageForkContentLocationEnumEx.File, stream.ReadAll(), RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ExpansionOut.ToString(), ""), journaling ? MessageTypeEnum.Journaling : MessageTypeEnum.Message);

                        // Update MailItem based on status
                        SinkUtils.UpdateMessageOrigin(log, e.MailItem, cmd, out stopProcessing);

                        // This branch runs when no usable cache exists; ipAddress is still
                        // IPAddress.None here, and UpdateMessageOrigin is the only step that can
                        // set stopProcessing.
                        Sink.log.Info("OnRoutedMessageHandler: Created new SmtpCommand object");
                    }

                    // Update SMTP sender LDAP object
                    String ldapPath = e.MailItem.Properties.ContainsKey(SinkUtils.EXCHANGE_LDAP_PATH) ? (String)e.MailItem.Properties[SinkUtils.EXCHANGE_LDAP_PATH] : "";
                    // A non-empty EXCHANGE_LDAP_PATH property gives the sender an LdapObject for
                    // that path in either branch; an absent or empty one leaves the sender as
                    // built.
                    if (!String.IsNullOrEmpty(ldapPath))
                    {
                        Sink.log.DebugFormat("OnRoutedMessageHandler: Updating sender LDAP path:{0}", ldapPath);
                        cmd.Sender.LdapObject = new LdapObject(ldapPath);
                    }
                }

                // Stop processing?
                if (stopProcessing)
                {
                    // The completion routine's cleanup is never reached on this path, so the fork
                    // content is deleted here.
                    Sink.log.Info("OnRoutedMessageHandler: Stop processing set, skipping...");
                    cmd.ForkList.DeleteAllContent();
                    return;
                }

                _sink.Log.InfoFormat("OnRoutedMessageHandler: Id: {0} (Data sent using:{1}) (Using sync handler)", cmd.ProcessId, Settings.Default.SinkUseTcp || SinkUtils.SinkUseStreamSafe ? EmailMessageForkContentLocationEnumEx.NamedPipe : EmailMessageForkContentLocationEnumEx.File);

                // Call DataManger to handle command - try for a long while if DataManager fails..
                ISmtpCommandHandler commandHandler = new SmtpCommandHandlerEx(log, source, e.MailItem, null, processorComputer, processorPipe, Settings.Default.SinkUseTcp, SinkUtils.SinkUseIpcSafe, cmd, Settings.Default.SinkSmtpHandlerTimeout);

                // Same deadline, restart and five-second retry as the receive handlers.
                DateTime startTime = DateTime.Now.Add(Settings.Default.SinkSmtpHandlerStartTimeout);
                Boolean first = false;
                do
                {
                    try
                    {
                        // This handler overload takes the mail item itself, so the completion
                        // routine can edit recipients, content and properties and fork or delete
                        // the message through the routed source.
                        commandHandler.ExecuteSync();

                        // The completion routine swallows its own exceptions, so once the service
                        // has answered, a failure while applying forks never triggers another
                        // call.
                        _sink.PostCatCommandHandler_Completed(commandHandler, new SmtpCommandHandlerEventArgs(commandHandler.SmtpCommand.Result, commandHandler.Timeout));
                        break;
                    }
                    catch (Exception exCommand)
                    {
                        if (startTime <= DateTime.Now)
                            throw exCommand;
                        else
                        {
                            if (!first)
                            {
                                log.Warn("OnRoutedMessageHandler: Failed to call DataManager, retrying...", exCommand);
                                first = true;
                            }
                            SinkUtils.StartDataManager(processorComputer, false);
                            Thread.Sleep(5000);
                        }
                    }
                } while (startTime > DateTime.Now);

                Sink.log.Info("OnRoutedMessageHandler: Processing complete");
            }
            catch (Exception exAny)
            {
                // A final service failure lands here; the message continues through routing with
                // only the steps already done applied.
                Sink.log.Fatal("OnRoutedMessageHandler: Exception", exAny);
            }
            finally
            {
                try
                {
                    // Removing the cache on every exit path keeps serialized command state from
                    // staying on the item after routing; any error in the removal is ignored so
                    // the exit log still runs.
                    if (e.MailItem.Properties.ContainsKey(SinkUtils.PPE8_AGENT_DATA))
                        e.MailItem.Properties.Remove(SinkUtils.PPE8_AGENT_DATA);
                }
                catch
                {
                }

                _sink.Log.Info("OnRoutedMessageHandler: Exiting");
            }
        }
    }
#endregion
}
}
