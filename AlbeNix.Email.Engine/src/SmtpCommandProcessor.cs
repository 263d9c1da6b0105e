/*
 * Handles one SMTP command for an installation. It loads the installation and its license, raises
 * evaluation-expiry and over-licensing notifications, and, while the license allows it, runs each
 * message fork through an exclusion check and then the processor that matches the command type.
 * For post-categorize commands it then walks the remaining forks to fill in their process
 * documents with recipients, resolve secondary actions, archive, write message history and, when
 * enabled, drop SISA files. ExcludeProcess gives each fork its exclusion status by matching the
 * sender IP against a configured address-mask list. Once the try block is entered, fork parsers
 * are freed on the way out, and the caller receives a serialized ReturnObject marked Success or
 * Failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.ActiveDirectory;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Registry;

using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Engine.SystemEvents;
using QuariTo.AlbeNix.Email.Engine.MailBackup;
using QuariTo.AlbeNix.Email.Engine.Reporting;
using QuariTo.AlbeNix.Email.Engine.Rules;
using QuariTo.AlbeNix.Email.Engine.Users;
using QuariTo.AlbeNix.Email.History;

namespace QuariTo.DataManager.Processor
{
    /// <summary>
    /// Works through a single ISmtpCommand from start to finish. Each call to Process creates and
    /// disposes its own installation, license, notification, exclusion, processor and archiver
    /// helpers, so the instance itself holds only the values passed to the constructor.
    /// </summary>
    class SmtpCommandProcessor : IDisposable
    {
        /// <summary>
        /// Logger handed to every helper that Process creates, so all of their output goes to the
        /// same log.
        /// </summary>
        Log _log;
        /// <summary>
        /// Data session manager passed to every table, parameter lookup and helper that Process
        /// builds.
        /// </summary>
        IDataSessionManager _dsm;
        /// <summary>
        /// Used to find the installation table and to resolve product paths such as the XSLT
        /// replacement folder and the SISA folder.
        /// </summary>
        IComputer _computer;
        RequestFormattingTypeEnum _format;

        /// <summary>
        /// Only stores its arguments. Nothing is validated here, so a null argument shows up later
        /// when Process first uses it.
        /// </summary>
        public SmtpCommandProcessor(Log log,
                                    IDataSessionManager dsm,
                                    IComputer computer,
                                    RequestFormattingTypeEnum format)
        {
            _log = log;
            _dsm = dsm;
            _computer = computer;
            _format = format;
        }

        /// <summary>
        /// Returns the serialized ReturnObject. Failure is returned only from the general catch.
        /// Every other way out, including an over-licensed installation, an expired evaluation and
        /// a fork exception that was caught and logged, falls through to the Success result at the
        /// end.
        /// </summary>
        public Byte[] Process(ISmtpCommand cmd)
        {
            // Reads cmd before the try block begins. A fault here therefore reaches the caller
            // directly and skips the finally that frees parsers.
            _log.InfoFormat("ProcessSmtpCommand: Processing request '{0}' (Id:{1}) ({2})",
                            cmd.Type,
                            cmd.ProcessId,
                            Thread.CurrentThread.GetApartmentState());

            // Any exception from the steps below, other than OverlicensingException, lands in the
            // general catch. That catch logs a dump of cmd, deletes all fork content and returns
            // Failure.
            try
            {
                // The installation table is disposed when Process leaves, together with the
                // license table and stop watch nested inside it.
                using (TableInstallation instTable = new TableInstallation(_computer, _dsm))
                {

                    // get our instance information
                    IInstallation inst = instTable.GetInstallationByID(cmd.InstallationId);

                    // verify we actualy loaded the instance information
                    if (inst == null)
                    {
                        // Reaches the general catch, so an unknown InstallationId produces a
                        // Failure result and deletes the fork content.
                        throw new Exception("Instance entry not found in table Installations");
                    }

                    // the request
                    if (SystemParameters.GetSystemParameter(_dsm, inst, "SYS_DUMP_REQUEST_START", false))
                    {
                        // The cast to IDebugInformation throws InvalidCastException if cmd does
                        // not implement it, and that exception fails the whole request through the
                        // general catch. The same holds for the end dump and the dump in the
                        // catch.
                        _log.Debug(((IDebugInformation)cmd).DumpObjectProperties());
                    }

                    // The license table supplies ProductType, the expiry date, the license type,
                    // the user count and HasArchiverLicense for everything that follows, including
                    // the archive decision made per fork.
                    using (TableLicense licTable = new TableLicense(inst, _dsm))
                    {

                        // start our stop watch
                        using (StopWatch sw = new StopWatch())
                        {

                            // Both evaluation product types count as evaluations. Any other
                            // product type skips the expiry notifications and always passes the
                            // validity test that gates processing.
                            bool isEvaulation = licTable.ProductType == LicenseProductTypeEnum.Evaluation ||
                                                licTable.ProductType == LicenseProductTypeEnum.EvaluationArchiver;

                            // checks for evaulations expiring
                            if (isEvaulation)
                            {
                                // Only date parts are compared, so each notice fires on one exact
                                // day. If expiry is on day D, a request on D-7 sends the 7-day
                                // notice, one on D-1 sends the 1-day notice, one after D sends the
                                // expired notice, and requests on D itself or on any other day
                                // send nothing.
                                if (DateTime.Now.AddDays(7).Date == licTable.ProductLicenseExpires.Date)
                                {
                                    // The same notification helper type is created in each branch
                                    // and disposed right after its single call.
                                    using (SystemNotifciations sn = new SystemNotifciations(_log, _dsm, inst))
                                    {
                                        sn.Eval7DaysNotification();
                                    }
                                }
                                else if (DateTime.Now.AddDays(1).Date == licTable.ProductLicenseExpires.Date)
                                {
                                    using (SystemNotifciations sn = new SystemNotifciations(_log, _dsm, inst))
                                    {
                                        sn.Eval1DayNotification();
                                    }
                                }
                                else if (DateTime.Now.Date > licTable.ProductLicenseExpires.Date)
                                {
                                    // Sending this notice does not stop anything by itself. What
                                    // makes an expired evaluation skip processing is the later
                                    // check that today is on or before the expiry date.
                                    using (SystemNotifciations sn = new SystemNotifciations(_log, _dsm, inst))
                                    {
                                        sn.EvalExpired();
                                    }
                                }
                            }

                            // check for over licensing
                            using (UserLicensing ul = new UserLicensing(_log, _dsm, inst))
                            {
                                // The over-licensing check runs for every license type, evaluation
                                // or not, before any fork is touched.
                                if (ul.IsOverLicensed())
                                {
                                    using (SystemNotifciations sn = new SystemNotifciations(_log, _dsm, inst))
                                    {
                                        sn.OverlicensingNotification();
                                    }

                                    // this is thrown here so that it'll get caught in the
                                    // first exception catch block below.  We're not actually
                                    // interested in it for tracing here.  Though, we do both
                                    // log the condition (above), and code for the condition
                                    // (email notification...)
                                    throw new OverlicensingException();
                                }
                            }

                            // license checking complete
                            _log.DebugFormat("ProcessSmtpCommand: License check complete (Prod:{0}, Type:{1}, Eval:{2}, Expire:{3}", 
                                                licTable.ProductLicenseType,licTable.ProductType, isEvaulation, licTable.ProductLicenseExpires.ToShortDateString());

                            // if we're a valid installation, continue in processing
                            if (isEvaulation == false || 
                                DateTime.Now.Date <= licTable.ProductLicenseExpires.Date)
                            {
                                // Make sure that we don't need to exclude this message
                                // from further processing (e.g. loop back email)
                                using (ExcludeProcess check = new ExcludeProcess(_log, _dsm, inst))
                                {
                                    try
                                    {
                                        // Iterates the result of ForkList.Clone() rather than the
                                        // live list. An exception in any fork leaves this loop for
                                        // the catch below, so later forks are not processed, but
                                        // the post-categorize recording step still runs.
                                        foreach (IEmailMessageFork fork in cmd.ForkList.Clone())
                                        {
                                            // format the xml
                                            fork.ProcessDocument.XsltPath = ProductInformation.GetPath(_computer, AlbeNixPathEnum.Replacement);
                                            // The command's pickup path replaces the fork's pickup
                                            // path only when it is non-empty. Otherwise the fork
                                            // keeps whatever it already had.
                                            if(!string.IsNullOrEmpty(cmd.PickupPath))
                                            {
                                                fork.ProcessDocument.PickupPath = cmd.PickupPath;
                                            }

                                            //
                                            // fork document initialization
                                            IProcessDocumentItem item = fork.ProcessDocument.AddItem("AGENT");
                                            // Enum.Parse throws if
                                            // Settings.Default.ProductTypeName does not name a
                                            // ProductTypeEnum member. That exception is caught by
                                            // the fork-loop catch, not the general one, so the
                                            // request still returns Success.
                                            item.AddAttribute("productVersion",
                                                              ProductInformation.GetAlbeNixVersionDetailed(
                                                                  (ProductTypeEnum)Enum.Parse(typeof (ProductTypeEnum),
                                                                                              Settings.Default.
                                                                                                  ProductTypeName)).
                                                                  ToString());                         
                                            item.AddAttribute("version", cmd.Version.ToString());
                                            // A sortable 14-digit timestamp, year through second
                                            // on a 24-hour clock. dateProcessedStr on the next
                                            // line holds the same moment in the current culture's
                                            // default format.
                                            item.AddAttribute("dateProcessed", DateTime.Now.ToString("yyyyMMddHHmmss"));
                                            item.AddAttribute("dateProcessedStr", DateTime.Now.ToString());
                                            item.AddAttribute("type", cmd.Type.ToString());
                                            item.AddAttribute("licenseType", licTable.ProductLicenseType.ToString());
                                            // Together with licenseType, this records the license
                                            // details on every fork's AGENT item, so the process
                                            // document shows what license the message was handled
                                            // under.
                                            item.AddAttribute("userCount", licTable.UserCount);
                                            item.AddAttribute("contentLocation", fork.ContentLocation.ToString());

                                            // The per-fork stop watch is given the AGENT item and
                                            // spans the exclusion check and the command processor.
                                            // The outer sw keeps timing the whole request for
                                            // history and the completion log.
                                            using (new StopWatch(item))
                                            {
                                                // make sure we havn't excluded this mesage from further processing (e.g. loop back)
                                                cmd.ProcessStatus = check.Check(cmd, item);
                                                // cmd.ProcessStatus is shared by all forks and set
                                                // again on each pass, so after the loop it holds the
                                                // status from the last fork checked.
                                                if (cmd.ProcessStatus == ProcessStatusEnum.ExcludeProcess)
                                                {
                                                    // An excluded fork is only noted in its AGENT item.
                                                    // No command processor runs for it, but it still
                                                    // goes through the post-categorize recording and
                                                    // content cleanup below.
                                                    item.AddAttribute("message", string.Format("Excluded from processing ({0})", cmd.IpAddress));
                                                }
                                                // MAIL and RCPT carry no content to parse yet.
                                                else if (cmd.MessageOrigin.Type == MessageOriginTypeEnum.External && cmd.Type == SmtpCommandTypeEnum.PostCategorizeCommand &&
                                                         (fork.Parser.FindHeader("X-pp-notification").Count > 0))
                                                {
                                                    // Skips processing but leaves cmd.ProcessStatus at
                                                    // the value Check returned, normally Valid. Only the
                                                    // AGENT item message shows that the fork was
                                                    // skipped.
                                                    item.AddAttribute("message", "Excluded from processing (x-pp-notification header found)");
                                                }
                                                else
                                                {
                                                    // no exclusions so continue
                                                    _log.DebugFormat("ProcessSmtpCommand: Exclude process check complete");

                                                    // process the message
                                                    switch (cmd.Type)
                                                    {
                                                        // Each case builds its own processor, which shares
                                                        // this request's log, session manager and
                                                        // installation, and works on the same cmd, fork and
                                                        // AGENT item. Command types not listed in the switch
                                                        // fall through with no processing.
                                                        case SmtpCommandTypeEnum.MailFrom:

                                                            using (SmtpMailFromCommandProcessor p =
                                                                new SmtpMailFromCommandProcessor(_log, _dsm, inst))
                                                            {
                                                                p.Process(cmd, fork, item);
                                                            }

                                                            break;

                                                        case SmtpCommandTypeEnum.RcptTo:

                                                            using (SmtpRcptToCommandProcessor p =
                                                                new SmtpRcptToCommandProcessor(_log, _dsm, inst))
                                                            {
                                                                p.Process(cmd, fork, item);
                                                            }

                                                            break;

                                                        case SmtpCommandTypeEnum.PostCategorizeCommand:

                                                            using (PostCategorizeCommandProcessor p =
                                                                new PostCategorizeCommandProcessor(_log, _dsm, inst))
                                                            {
                                                                p.Process(cmd, fork, item);
                                                            }

                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception e)
                                    {
                                        // Logged as an error only. Process does not return Failure
                                        // here and goes on to stop the timer and run the
                                        // post-categorize steps.
                                        _log.Error("ProcessSmtpCommand: Exception while processing fork(s).", e);
                                    }

                                    // stop our process timmer
                                    sw.Stop();

                                    // record the message information in the 
                                    // message history logs db and deal with
                                    // any actions that need to be performed on
                                    // the forks
                                    if(cmd.Type == SmtpCommandTypeEnum.PostCategorizeCommand)
                                    {
                                        // remove any empty recipients added in
                                        // the pre-process stage
                                        cmd.ForkList.RemoveForksWithNoRecipients();

                                        // this instances history table
                                        IHistoryListEx history = (IHistoryListEx)RemoteUtils.Connect(inst.Computer, typeof(HistoryListEx), Settings.Default.UseNetSecurity);

                                        // Indexes the live ForkList after empty-recipient forks
                                        // have been removed, so Count reflects that removal. Every
                                        // fork in it, whatever its type, reaches the content
                                        // deletion at the bottom of this loop.
                                        for(int i=0; i < cmd.ForkList.Count; ++i)
                                        {
                                            // get the fork
                                            IEmailMessageFork fork = cmd.ForkList.GetAt(i);

                                            // only record and process regular and secondary forks
                                            if (fork.Type == EmailMessageForkTypeEnum.Regular ||
                                                (fork.Type == EmailMessageForkTypeEnum.Secondary))
                                            {

                                                // get the last fork document...this is the document that has been updated
                                                // with any actions noting where this message is being delivered...
                                                // the first one just has the information about the original message sent
                                                // to AlbeNix...
                                                IProcessDocumentItem doc = fork.ProcessDocument.GetLast();

                                                // find the message brach
                                                IProcessDocumentItem messageEl = doc.GetItem("MESSAGE");
                                                // A fork whose last document has no MESSAGE item
                                                // skips recipients, actions, archiving, history and
                                                // SISA. It still gets the debug-capture check and
                                                // the content deletion.
                                                if (messageEl != null)
                                                {
                                                    // get recipients node (if it exists)
                                                    if (messageEl.GetItem("RECIPIENTS") == null)
                                                    {
                                                        // The recipients branch is built only once. If an
                                                        // earlier step has already written RECIPIENTS, the
                                                        // existing node is kept as it is.
                                                        IProcessDocumentItem recipientsEl = messageEl.AddItem("RECIPIENTS");
                                                        recipientsEl.AddAttribute("count", fork.Recipients.Count);
                                                        foreach (IAlbeNixUser user in fork.Recipients)
                                                        {
                                                            IProcessDocumentItem recipientEl = recipientsEl.AddItem("RECIPIENT");
                                                            recipientEl.AddAttribute("email", user.EmailAddress.Address);
                                                            // A user counts as licensed when its Id is positive.
                                                            // For example, Id 12 is written as true, while 0 or
                                                            // a negative Id is written as false.
                                                            recipientEl.AddAttribute("isLicensed", ( user.Id > 0));
                                                            recipientEl.AddAttribute("userId", user.Id);

                                                            // Written as an empty string when the user has no
                                                            // LDAP object, so the attribute is present on every
                                                            // RECIPIENT.
                                                            recipientEl.AddAttribute("userPath",
                                                                                     user.LdapObject != null
                                                                                         ? user.LdapObject.Path
                                                                                         : "");
                                                        }
                                                    }

                                                    //
                                                    // secondary actions
                                                    //

                                                    // calculate the secondary address and secondary action fields
                                                    if (fork.Type == EmailMessageForkTypeEnum.Secondary)
                                                    {
                                                            // resolve the secondary action and address fields
                                                            SecondaryActionsResolver.Resolve(_log, _dsm, inst, cmd, fork);

                                                            // Logged after the secondary resolver returns. A
                                                            // throw from either resolver leaves this loop for
                                                            // the general catch, which fails the request and
                                                            // deletes all fork content.
                                                            _log.Debug("ProcessSmtpCommand: Secondary actions completed");

                                                            // resolve the final action against all possible actions
                                                            // this needs to be done before the history is written
                                                            ActionsResolver.Resolve(_log, _dsm, inst, cmd, fork);

                                                            _log.Debug("ProcessSmtpCommand: Primary actions completed");
                                                    }

                                                    // make sure we have a valid AlbeNix Archiver license and a valid 
                                                    // license with the archiving functionality
                                                    if (ProductInformation.AlbeNixComponentInstalled(inst.Computer.ProductType, AlbeNixComponentEnum.Archiver) &&
                                                        licTable.HasArchiverLicense &&
                                                        cmd.MessageOrigin.Type != MessageOriginTypeEnum.Outgoing)
                                                    {
                                                        //
                                                        // Archive the message if required
                                                        //
                                                        using (Archiver archiver = new Archiver(_log, _dsm, inst))
                                                        {
                                                            // archive the message
                                                            archiver.Archive(cmd, fork);
                                                        }
                                                    }

                                                    // Logged for every fork that reaches this point,
                                                    // whether or not the archiver ran.
                                                    _log.DebugFormat("ProcessSmtpCommand: Archive processing complete");


                                                    // update the message history database
                                                    switch (fork.Type)
                                                    {
                                                        // This switch repeats the Regular/Secondary filter
                                                        // of the enclosing if, so history.Add is called for
                                                        // every fork that gets this far.
                                                        case EmailMessageForkTypeEnum.Secondary:
                                                        case EmailMessageForkTypeEnum.Regular:

                                                            // sw.LapTime is read after sw.Stop(), so every fork
                                                            // recorded for this request gets the same elapsed
                                                            // time for the whole request. The process document
                                                            // is serialized to XML and then to a buffer, so it
                                                            // already includes the RECIPIENTS and action results
                                                            // added above.
                                                            history.Add(
                                                                    inst.Id,
                                                                    DateTime.Now,
                                                                    sw.LapTime,
                                                                    cmd.IpAddress,
                                                                    cmd.Sender,
                                                                    fork.Recipients,
                                                                    fork.Parser.Subject,
                                                                    (int)Conversions.ConvertByteSize(fork.ContentBuffer.Length, SizeUnitEnum.Bytes, SizeUnitEnum.Kilobytes),
                                                                    fork.FromAction,
                                                                    fork.FromActionData,
                                                                    fork.ToAction,
                                                                    fork.ToActionData,
                                                                    fork.Categories,
                                                                    BinarySerialize.ToBuffer(fork.ProcessDocument.ToXml()));

                                                            break;
                                                    }

                                                    _log.Debug("ProcessSmtpCommand: Message recorded in history");

                                                    // 
                                                    // sisa processing
                                                    //
                                                    
                                                    if (ProductInformation.AlbeNixComponentInstalled(inst.Computer.ProductType, AlbeNixComponentEnum.Sisa) &&
                                                        SystemParameters.GetSystemParameter(_dsm, inst, "SYS_SISA_ENABLE", false) && cmd.MessageOrigin.Type == MessageOriginTypeEnum.Incoming && cmd.Sender.Id > 0 && !cmd.Sender.EmailAddress.IsPostmaster && fork.ContentModified)
                                                    {
                                                        // With duplicates allowed, every qualifying fork
                                                        // produces SISA files and carries its fork key.
                                                        // Otherwise only a sender without the SisaComplete
                                                        // property does.
                                                        bool sisaDuplicate = SystemParameters.GetSystemParameter(_dsm, inst, "SYS_SISA_DUPLICATE", false);
                                                        bool noAutoReply = SystemParameters.GetSystemParameter(_dsm, inst, "SYS_SISA_NO_AUTOREPLY", false);

                                                        // The auto-reply test uses the
                                                        // SYS_AUTOREPLY_CONSTANTS parameter, or
                                                        // SystemParameters.OUTOFOFFICE_CONSTANTS when that
                                                        // parameter is not set. It is evaluated only when
                                                        // SYS_SISA_NO_AUTOREPLY is on.
                                                        if (noAutoReply && fork.Parser.IsAutoReply(new List<string>(SystemParameters.GetSystemParameter(_dsm, inst, "SYS_AUTOREPLY_CONSTANTS", SystemParameters.OUTOFOFFICE_CONSTANTS))))
                                                        {
                                                            _log.Debug("ProcessSmtpCommand: Skipping SISA... (Out of office auto-reply)");
                                                        }
                                                        else
                                                        {
                                                            // SisaComplete lives in the sender's Properties
                                                            // dictionary, which all forks of this command share.
                                                            // With duplicates off, only the first qualifying
                                                            // fork in the loop writes files.
                                                            if (sisaDuplicate || (!cmd.Sender.Properties.ContainsKey("SisaComplete")))
                                                            {
                                                                _log.Debug("ProcessSmtpCommand: Running SISA...");

                                                                // Any failure while copying or writing is logged and
                                                                // swallowed. If the copy succeeds and the write
                                                                // fails, the .eml file stays behind without a .sisa
                                                                // file.
                                                                try
                                                                {
                                                                    // sisa files base key (also used as the filename and extention for files)
                                                                    Guid key = Guid.NewGuid();

                                                                    // the email and sisa filenames
                                                                    String emailFilename = Path.Combine(ProductInformation.GetPath(_computer.ProductType, AlbeNixPathEnum.Sisa), key + ".eml");
                                                                    // Both files share one new Guid as their base name,
                                                                    // so the .eml and .sisa of a message pair up and
                                                                    // File.Copy does not collide with an earlier run's
                                                                    // file.
                                                                    String sisaFilename = Path.Combine(ProductInformation.GetPath(_computer.ProductType, AlbeNixPathEnum.Sisa), key + ".sisa");

                                                                    // copy the email captured to sisa
                                                                    File.Copy(fork.ContentFile, emailFilename);

                                                                    // build the sisa file and copy it into the sisa_pickup directory
                                                                    StringBuilder sisaFileContents = new StringBuilder();
                                                                    // The .sisa file has seven lines in a fixed order:
                                                                    // sender address, message id, sent date, original
                                                                    // subject, thread content, thread index, and the
                                                                    // duplicate key or a blank line.
                                                                    sisaFileContents.AppendLine(cmd.Sender.EmailAddress.Address);
                                                                    sisaFileContents.AppendLine(fork.Parser.MessageId);
                                                                    // Uses the same 14-digit year-to-second format as
                                                                    // the dateProcessed attribute.
                                                                    sisaFileContents.AppendLine(fork.Parser.DateSent.ToString("yyyyMMddHHmmss"));
                                                                    sisaFileContents.AppendLine(cmd.OrgSubject);
                                                                    sisaFileContents.AppendLine(fork.Parser.ThreadContent);

                                                                    sisaFileContents.AppendLine(fork.Parser.ThreadIndex);

                                                                    // SISA specific fields
                                                                    if (sisaDuplicate)
                                                                    {
                                                                        // A null fork key is written as "0". Otherwise
                                                                        // trailing underscores are removed, so "abc__"
                                                                        // becomes "abc".
                                                                        sisaFileContents.AppendLine(fork.Key == null ? "0" : fork.Key.TrimEnd('_'));
                                                                    }
                                                                    else
                                                                    {
                                                                        // Writes an empty line so the file always has the
                                                                        // same number of lines whether duplicates are on or
                                                                        // off.
                                                                        sisaFileContents.AppendLine();
                                                                    }

                                                                    // Encoding.Unicode writes UTF-16 little-endian text
                                                                    // with a byte-order mark.
                                                                    File.WriteAllText(sisaFilename, sisaFileContents.ToString(), Encoding.Unicode);
                                                                }
                                                                catch (Exception e)
                                                                {
                                                                    _log.Error(
                                                                        "ProcessSmtpCommand: Failed to create SISA file(s).",
                                                                        e);
                                                                }
                                                            }
                                                            else
                                                            {
                                                                _log.Debug("ProcessSmtpCommand: Skipping SISA...");
                                                            }
                                                        }


                                                        // add an item to the dictionary to record the fact
                                                        // that we've completd SISA processing
                                                        if (!cmd.Sender.Properties.ContainsKey("SisaComplete"))
                                                        {
                                                            // Set even when SISA was skipped because of the
                                                            // auto-reply check, so with duplicates off that
                                                            // sender is not retried on later forks of this
                                                            // command.
                                                            cmd.Sender.Properties.Add("SisaComplete", true);
                                                        }
                                                    }
                                                    
                                                }

                                                // check if we have to keep the debug message
                                                try
                                                {
                                                    // check if we have to keep the debug message
                                                    if (DebugEmailCapture.AfterProcess(_dsm, inst, cmd, fork))
                                                    {
                                                        // Runs for every Regular or Secondary fork,
                                                        // including those without a MESSAGE item. A failure
                                                        // is logged and does not affect the returned result.
                                                        _log.DebugFormat("PostCategorizeCommandProcessor: Debug message saved after processing");
                                                    }
                                                }
                                                catch (Exception e)
                                                {
                                                    _log.Error("PostCategorizeCommandProcessor: Failed to save debug message", e);
                                                }
                                            }

                                            // remove the actual body text file
                                            if (fork.ContentLocation == EmailMessageForkContentLocationEnumEx.Db)
                                            {
                                                // Applies only to forks whose content location is
                                                // Db, regardless of fork type.
                                                fork.DeleteContent();
                                            }
                                        }
                                    }
                                }
                            
                            }
                            else
                            {
                                // Reached only for an evaluation license after its expiry date. No
                                // fork is processed and no content is deleted, but the method
                                // still returns Success.
                                _log.Warn("ProcessSmtpCommand: No valid product license found, skipping");
                            }

                            // log our processing time
                            _log.InfoFormat("ProcessSmtpCommand: Request '{0}' (Id:{1}) completed ({2}) ", cmd.Type, cmd.ProcessId, sw.LapTime);

                            // Unlike the start dump, this runs only when the code above did not
                            // throw, and it shows the command after processing has changed it.
                            if (SystemParameters.GetSystemParameter(_dsm, inst, "SYS_DUMP_REQUEST_END", false))
                            {
                                _log.Debug(((IDebugInformation)cmd).DumpObjectProperties());
                            }
                        }
                    }
                }
            }
            catch (OverlicensingException)
            {
                // only log the error, don't bother dumping the object's debug info
                _log.Error(String.Format("ProcessSmtpCommand: Failed to process request. (AlbeNix is over-licensed)"));
            }
            catch (Exception e)
            {
                // The fatal log includes a property dump of the command to help with diagnosis.
                // Content deletion follows in its own try, so a cleanup failure cannot stop the
                // Failure result from being returned.
                _log.Fatal(String.Format("ProcessSmtpCommand: Failed to process request. {0}", ((IDebugInformation)cmd).DumpObjectProperties()), e);

                // remove any forks
                try
                {
                    // Deletes the content of every fork in the list, not only the ones that were
                    // reached, because the request as a whole has failed.
                    cmd.ForkList.DeleteAllContent();
                }
                catch (Exception eNested)
                {
                    _log.Fatal("ProcessSmtpCommand: Failed to remove queue file(s)", eNested);
                }

                // general failure
                return new ReturnObject(ReturnResultEnum.Failure, cmd).
                           Serialize();
            }
            finally
            {
                // Runs on every exit from the try, including the Failure return, so parsers are
                // released before the result is serialized back to the caller.
                try
                {
                    // release any unmanaged COM object references (eg. MAPI parsers)
                    if (cmd != null  &&  cmd.ForkList != null)
                    {
                        // The null checks matter here because this can run after the ForkList
                        // failed to load.
                        cmd.ForkList.FreeParsers();
                    }
                }
                catch (Exception e)
                {
                    // Logged only as a warning. A failure to free parsers does not change the
                    // result being returned.
                    _log.Warn("ProcessSmtpCommand: Failed to free parser(s)", e);
                }
            }

            // command processing succeeded
            return new ReturnObject(ReturnResultEnum.Success, cmd).
                       Serialize();
        }

        #region IDisposable Members

        /// <summary>
        /// Releases nothing. Every helper Process creates is disposed inside that call.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        static DateTime lastOverLicenseEvent = DateTime.MinValue;
    }




    /// <summary>
    /// Decides whether a command should skip processing because its sender IP falls in the
    /// installation's PPE_EXCLUDE_PROCESS address-mask list. It holds only the installation context
    /// needed to read that setting.
    /// </summary>
    class ExcludeProcess : IDisposable
    {
        Log _log;
        IDataSessionManager _dsm;
        IInstallation _installation;

        #region Constructors

        public ExcludeProcess(Log log,
                              IDataSessionManager dsm,
                              IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases nothing. The using block around Check in Process only limits the instance's
        /// lifetime.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Returns Valid unless some mask contains cmd.IpAddress. The IP check is skipped entirely
        /// when the address equals IPAddress.None, and a missing PPE_EXCLUDE_PROCESS setting also
        /// gives Valid.
        /// </summary>
        public ProcessStatusEnum Check(ISmtpCommand cmd, IProcessDocumentItem pdi)
        {
            // return status
            ProcessStatusEnum processStatus = ProcessStatusEnum.Valid;

            //
            // check our processing exclude list based on the ip address in our history settings...
            //
            if(!cmd.IpAddress.Equals(IPAddress.None))
            {
                // The settings table is opened only when there is a real IP address to test.
                using (TableSettings st = new TableSettings(_installation, _dsm))
                {
                    ISetting s = st.GetSettingByName("PPE_EXCLUDE_PROCESS");
                    if (s != null)
                    {
                        // The setting's Data is cast to IpAddressList, so a setting that holds
                        // another type throws here, and Process reports that as a failed request.
                        foreach (IIpAddressMask mask in (IpAddressList)s.Data)
                        {
                            // There is no early exit, so every matching mask adds the
                            // ipInExcludeProcessList attribute again, while the status stays
                            // ExcludeProcess.
                            if (mask.IsInRange(cmd.IpAddress))
                            {
                                pdi.AddAttribute("ipInExcludeProcessList", true);

                                // flag the message to no be delivered
                                processStatus = ProcessStatusEnum.ExcludeProcess;
                            }
                        }
                    }
                }
            }

            // The status goes back to Process, which stores it in cmd.ProcessStatus and skips the
            // command processor for this fork when it is ExcludeProcess.
            return processStatus;
        }
    }
}
