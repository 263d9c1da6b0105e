/*
 * Sends auto-reply notifications for an incoming SMTP message. Check skips monitoring, journaling,
 * postmaster and auto-reply messages, then tests every enabled, currently scheduled auto-reply
 * against the message's addresses. For each address, ProcessAutoReply runs the rule's filter and,
 * on a match, encodes a pipe-separated action string of two-letter segments. SendEmailNotification
 * parses that string, gathers recipients per segment and, for a segment whose remainder is a
 * template id, builds a notification fork from the merge-field-decoded template. Each step records
 * its outcome as attributes on a process-document item, and failures are logged rather than
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.MergeFields;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;

namespace QuariTo.AlbeNix.Email.Engine.AutoReplies
{
    /// <summary>
    /// Keeps no per-message state; every method works only from its arguments and the three
    /// constructor dependencies.
    /// </summary>
    public class AutoReplyProcessor : IDisposable
    {
        /// <summary>
        /// Shared by every step: the log records failures, and the session manager with the
        /// installation reads system parameters and opens the auto-reply, filter and template
        /// tables.
        /// </summary>
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        public AutoReplyProcessor(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// Reports its result only through pdi. An AUTOREPLIES child gets a message attribute when
        /// the check is skipped, checked=true once rules are evaluated, and one AUTOREPLY child per
        /// enabled rule. Any exception ends the whole check and is logged; nothing is rethrown.
        /// </summary>
        public void Check(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi)
        {
            IProcessDocumentItem auto_reply_pdi = pdi.AddItem("AUTOREPLIES");
            try
            {
                // Times the check on the AUTOREPLIES item; the using block also closes the timing
                // on each early return below.
                using (StopWatch sw = new StopWatch(auto_reply_pdi))
                {
                    // The four guards run in this order and the first that matches stops the
                    // check, so at most one skip reason is recorded.
                    if (cmd.MessageOrigin.Type == MessageOriginTypeEnum.Monitoring)
                    {
                        auto_reply_pdi.AddAttribute("message", "Auto-reply check skipped (Message is from monitoring folder)");
                        return;
                    }

                    if (cmd.MessageType == MessageTypeEnum.Journaling)
                    {
                        auto_reply_pdi.AddAttribute("message", "Auto-reply check skipped (Message is journaling message)");
                        return;
                    }

                    if (cmd.Sender.EmailAddress.IsPostmaster)
                    {
                        auto_reply_pdi.AddAttribute("message", "Auto-reply check skipped (Message is sent from postmaster)");
                        return;
                    }

                    // The markers come from SYS_AUTOREPLY_CONSTANTS, falling back to the built-in
                    // out-of-office list; a message recognised as an auto-reply gets no reply,
                    // which keeps two auto-responders from answering each other.
                    if (fork.Parser.IsAutoReply(new List<string>(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_CONSTANTS", SystemParameters.OUTOFOFFICE_CONSTANTS))))
                    {
                        auto_reply_pdi.AddAttribute("message", "Auto-reply check skipped (Message is auto-reply)");
                        return;
                    }

                    auto_reply_pdi.AddAttribute("checked", true);
                    // Rules are tried in the table's order; with multiple replies disallowed, the
                    // first rule that triggers for any address ends the whole method, so later
                    // rules are never reached.
                    using (TableAutoReplies ar = new TableAutoReplies(_installation, _dsm))
                    {
                        foreach (IAutoReply auto_reply in ar.AutoReplies)
                        {
                            if (auto_reply.Enable)
                            {
                                IProcessDocumentItem auto_reply_item_pdi = auto_reply_pdi.AddItem("AUTOREPLY");
                                auto_reply_item_pdi.AddAttribute("id", auto_reply.Id);
                                auto_reply_item_pdi.AddAttribute("name", auto_reply.Name);
                                // A rule with no schedule always applies; one with a schedule
                                // applies only while it is active. With HasSchedule false the
                                // short-circuit means Schedule is never read.
                                bool schedule_resolved = (!auto_reply.HasSchedule || auto_reply.Schedule.IsActive);
                                auto_reply_item_pdi.AddAttribute("scheduleResolved", schedule_resolved);
                                if (schedule_resolved)
                                {
                                    // When SYS_AUTOREPLY_CHECK_RFC822ADDRESS is on, header To and
                                    // Cc addresses are tried before the envelope recipients; it
                                    // defaults to off, so normally only envelope recipients are
                                    // tested.
                                    if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_CHECK_RFC822ADDRESS", false))
                                    {
                                        auto_reply_item_pdi.AddAttribute("checkToAndCc", true);
                                        foreach (IEmailAddress address in fork.Parser.To)
                                        {
                                            if (ProcessAutoReply(cmd, fork, address, auto_reply, auto_reply_item_pdi))
                                            {
                                                // SYS_AUTOREPLY_ALLOW_MULTIPLE is read again on each
                                                // trigger; when it is off, which is the default, the
                                                // return leaves Check entirely rather than just this
                                                // loop.
                                                if (!SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_ALLOW_MULTIPLE", false))
                                                {
                                                    // If we are not allowing multiple notifications, escape from here.
                                                    return;
                                                }
                                            }
                                        }

                                        foreach (IEmailAddress address in fork.Parser.Cc)
                                        {
                                            if (ProcessAutoReply(cmd, fork, address, auto_reply, auto_reply_item_pdi))
                                            {
                                                if (!SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_ALLOW_MULTIPLE", false))
                                                {
                                                    // If we are not allowing multiple notifications, escape from here.
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                
                                    // Envelope recipients are tried for every scheduled rule, so
                                    // an address present in both the headers and the envelope is
                                    // tested twice against the same rule.
                                    foreach (IAlbeNixUser user in cmd.Recipients)
                                    {
                                        if (ProcessAutoReply(cmd, fork, user.EmailAddress, auto_reply, auto_reply_item_pdi))
                                        {
                                            if (!SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_AUTOREPLY_ALLOW_MULTIPLE", false))
                                            {
                                                // If we are not allowing multiple notifications, escape from here.
                                                return;
                                            }
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so the caller carries on; only this error
                // attribute and the log entry show that rules were skipped.
                auto_reply_pdi.AddAttribute("error", "Exception while processing auto-replies");
                _log.ErrorFormat("Exception while processing auto-replies", e);
            }
        }

        /// <summary>
        /// Returns true only when the rule's filter matches the address and sending completes
        /// without an exception. On a match it builds three segments in this order: FR with the
        /// From value, AO with the template id, AD with the reply destination.
        /// </summary>
        private bool ProcessAutoReply(ISmtpCommand cmd, IEmailMessageFork fork, IEmailAddress emailAddress, IAutoReply autoReply, IProcessDocumentItem pdi)
        {
            using (Filter filter = new Filter(_log, _dsm, _installation))
            {
                IGenericAction action = null;
                // The address is wrapped as a user so the filter can test it; the action returned
                // through out is not used here.
                if(filter.ExistsInFilter(autoReply.Filter.Id, new AlbeNixUser(emailAddress), null, pdi, out action))
                {
                    pdi.AddAttribute("triggered", true);
                    StringBuilder sb = new StringBuilder();
                    // An action value containing '@' is used as the From address. Any other value
                    // leaves the From as SYS_EMAIL_FROM, which defaults to "AlbeNix".
                    if (autoReply.ActionData.Contains("@"))
                    {
                        // If the adr data contains an @, we are going to assume 
                        // that it's an email address, which means we need an 
                        // explicit FR syntax.
                        sb.Append("FR" + autoReply.ActionData);
                    }
                    else
                    {
                        sb.Append("FR" + SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_FROM", "AlbeNix"));
                    }

                    // SendEmailNotification reads the second letter O as "send to the AD
                    // addresses" and the numeric remainder as the template to send; template 42
                    // gives "|AO42".
                    sb.Append("|AO" + autoReply.Template.Id.ToString());

                    // The reply goes to the original Reply-To addresses when there are any, else
                    // to the header From. Reply-To a@x and b@y become "|ADa@x,b@y", the Trim
                    // dropping the trailing comma.
                    if (fork.Parser.ReplyTo.Count > 0)
                    {
                        // Grab the Reply-To
                        StringBuilder sb_replyto = new StringBuilder();
                        foreach (IEmailAddress address in fork.Parser.ReplyTo)
                        {
                            sb_replyto.Append(address.Address + ",");
                        }

                        sb.Append("|AD" + sb_replyto.ToString().Trim(','));
                    }
                    else
                    {
                        // lets grab the from
                        sb.Append("|AD" + fork.Parser.From.Address);
                    }

                    // This result decides whether the address counts as triggered for the
                    // multiple-reply rule in Check.
                    return SendEmailNotification(cmd, fork, pdi, sb.ToString());
                }
            }

            return false;
        }

        /// <summary>
        /// Handles the '|'-separated segments in order. An FR segment sets From and Reply-To for
        /// later segments; for any other segment the second character picks recipients: S sender, R
        /// original recipients, M sender's directory manager, N each recipient's manager, A admin
        /// addresses, O the first D segment's addresses. Returns true whenever no exception is
        /// thrown, even if nothing was built.
        /// </summary>
        public bool SendEmailNotification(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            try
            {

                // From falls back to SYS_EMAIL_FROM, or "<>" when that is unset, if no FR segment
                // comes before the template segment.
                IEmailAddress from = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_FROM", "<>"));
                IEmailAddress replyTo = null;

                List<string> actions = new List<string>(actionData.Split('|'));
                foreach (string str in actions)
                {
                    // The lists are recreated for each segment, so only recipients gathered by the
                    // segment that carries the template id reach the notification. For
                    // "FRx@y|AO7|ADa@b": FR sets From; AO7 takes a@b from the AD segment and its
                    // remainder 7 loads template 7; AD matches no branch and its remainder is not
                    // a number.
                    IRecipientList to = new RecipientList();
                    IRecipientList cc = new RecipientList();
                    IRecipientList bcc = new RecipientList();

                    // Segments shorter than two characters, such as the empty one after a trailing
                    // '|', are ignored.
                    if (str.Length > 1)
                    {
                        // FR takes "from^replyto"; with no part after '^', or an empty one,
                        // Reply-To equals From. "FRa@x^b@y" gives From a@x and Reply-To b@y.
                        if (str.Substring(0, 2).Equals("FR"))
                        {
                            // Grab the FROM
                            string[] values = str.Substring(2).Split('^');
                            from = new EmailAddress(values[0]);
                            replyTo = from;

                            if (values.Length > 1 && values[1].Length > 0)
                            {
                                replyTo = new EmailAddress(values[1]);
                            }
                        }
                        else
                        {    
                            // Only the second character is tested, so the first letter of these
                            // codes is not checked: "AO" and "XO" both take the OTHER branch.
                            if (str.Substring(1, 1).Equals("S"))
                            {
                                // Add the sender
                                if ((fork.Parser.ReplyTo != null) && (fork.Parser.ReplyTo.Count > 0))
                                {
                                    // The sender is found by falling back from the original
                                    // Reply-To to the header From unless it is postmaster, then to
                                    // the envelope sender unless it is postmaster; if all three
                                    // fail, nobody is added.
                                    to.AddRange(fork.Parser.ReplyTo);
                                }
                                else if(!fork.Parser.From.IsPostmaster)
                                {
                                    to.Add(fork.Parser.From);
                                }
                                else if (!cmd.Sender.EmailAddress.IsPostmaster)
                                {
                                    to.Add((IEmailAddress)cmd.Sender);
                                }

                            }
                            else if (str.Substring(1, 1).Equals("R"))
                            {
                                // Add the recipients
                                to.AddRange(fork.Recipients.ToRecipientList(false));
                            }
                            else if (str.Substring(1, 1).Equals("M"))
                            {
                                // Reads the envelope sender's directory entry and follows its
                                // manager value by prefixing the sender's path prefix, binding
                                // with the sender's credentials when present, or null name and
                                // password with AuthenticationTypes.None otherwise. The manager's
                                // first mail value is added; no directory object, manager or mail
                                // adds nobody.
                                if (cmd.Sender.LdapObject != null)
                                {
                                    using (System.DirectoryServices.DirectoryEntry result = cmd.Sender.LdapObject.GetDirectoryEntry())
                                    {
                                        if (result.Properties.Contains("manager"))
                                        {
                                            using (System.DirectoryServices.DirectoryEntry manager = new System.DirectoryServices.DirectoryEntry(String.Format("{0}{1}", cmd.Sender.LdapObject.PathPrefix, result.Properties["manager"][0]),
                                                                                                        (cmd.Sender.LdapObject.Credentials != null) ? cmd.Sender.LdapObject.Credentials.UserName : null,
                                                                                                        (cmd.Sender.LdapObject.Credentials != null) ? cmd.Sender.LdapObject.Credentials.Password : null,
                                                                                                        (cmd.Sender.LdapObject.Credentials != null) ? cmd.Sender.LdapObject.Credentials.Authentication : System.DirectoryServices.AuthenticationTypes.None))
                                            {
                                                if (manager.Properties.Contains("mail"))
                                                {
                                                    to.Add(new EmailAddress(manager.Properties["mail"][0].ToString()));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (str.Substring(1, 1).Equals("N"))
                            {
                                // Repeats the M lookup for each original recipient, using that
                                // recipient's own path prefix and credentials, so several
                                // recipients can add several managers.
                                foreach (IAlbeNixUser recipient in fork.Recipients)
                                {
                                    if (recipient.LdapObject != null)
                                    {
                                        using (System.DirectoryServices.DirectoryEntry result = recipient.LdapObject.GetDirectoryEntry())
                                        {
                                            if (result.Properties.Contains("manager"))
                                            {
                                                using (System.DirectoryServices.DirectoryEntry manager = new System.DirectoryServices.DirectoryEntry(String.Format("{0}{1}", recipient.LdapObject.PathPrefix, result.Properties["manager"][0]),
                                                                                                            (recipient.LdapObject.Credentials != null) ? recipient.LdapObject.Credentials.UserName : null,
                                                                                                            (recipient.LdapObject.Credentials != null) ? recipient.LdapObject.Credentials.Password : null,
                                                                                                            (recipient.LdapObject.Credentials != null) ? recipient.LdapObject.Credentials.Authentication : System.DirectoryServices.AuthenticationTypes.None))
                                                {
                                                    if (manager.Properties.Contains("mail"))
                                                    {
                                                        to.Add(new EmailAddress(manager.Properties["mail"][0].ToString()));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (str.Substring(1, 1).Equals("A"))
                            {
                                // ADMIN
                                to.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_TO", "")));
                                // Admin addresses come from SYS_EMAIL_TO, SYS_EMAIL_CC and
                                // SYS_EMAIL_BCC, each defaulting to an empty string.
                                cc.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_CC", "")));
                                bcc.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_BCC", "")));
                            }
                            else if (str.Substring(1, 1).Equals("O"))
                            {
                                // OTHER
                                foreach (string recipient in actions)
                                {
                                    // Scans all segments, handled ones included, for the first
                                    // whose second character is D and adds its remainder as a
                                    // recipient list; ProcessAutoReply puts the comma-joined reply
                                    // addresses there.
                                    if ((recipient.Length > 1) && (recipient.Substring(1, 1).Equals("D")))
                                    {
                                        to.AddRange(new RecipientList(recipient.Substring(2)));
                                        break;
                                    }
                                }
                            }
                        }
                        

                        int templateID = 0;
                        // Every segment, FR included, is also tested as a template reference once
                        // its recipients are gathered: "AO15" loads template 15, while the
                        // remainder of "ADa@b" does not parse and is skipped.
                        if ((str.Length > 2) && Int32.TryParse(str.Substring(2), out templateID))
                        {
                            using (TableTemplate tt = new TableTemplate(_installation, _dsm))
                            {
                                ITemplate template = tt.GetTemplateByID(templateID);
                                // An unknown template id builds nothing and is not reported, and
                                // the method still returns true.
                                if (template != null)
                                {
                                    // The notification's key extends the original fork's key with
                                    // a new GUID, so each notification from one message gets a
                                    // distinct key; it shares the original's content location.
                                    IEmailMessageFork newFork = new EmailMessageFork(
                                        _installation.Computer.ProductType,
                                        cmd.Version,
                                        cmd.ForkList,
                                        EmailMessageForkTypeEnum.Notification,
                                        String.Format("{0}_{1}_NOTIFICATION", fork.Key, Guid.NewGuid()),
                                        fork.ContentLocation);

                                    // Html and HtmlInclusive templates get an HTML parser and any
                                    // other format a plain one, matching the body chosen in the
                                    // switch below.
                                    newFork.Parser = EmailMessageParserLoader.LoadMessageParser(
                                        _installation.Computer.ProductType,
                                        cmd.Version,
                                        (template.Format == TemplateFormatEnum.Html || template.Format == TemplateFormatEnum.HtmlInclusive) ? EmailBodyTypeEnum.Html : EmailBodyTypeEnum.Plain);

                                    // Links the parser back to its fork before any header or body
                                    // is set.
                                    newFork.Parser.Fork = newFork;

                                    // All three lists go into the fork's recipients; the same
                                    // lists are also assigned to the parser's To, Cc and Bcc
                                    // below.
                                    newFork.Recipients.AddRange(to);
                                    newFork.Recipients.AddRange(cc);
                                    newFork.Recipients.AddRange(bcc);

                                    // The decoder receives the original command, fork and process
                                    // document together with the new fork, and is disposed once
                                    // headers, body and attachments are set.
                                    using (MergeFieldDecoder mfd = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, null, newFork, fork.ProcessDocument))
                                    {
                                        // From and Reply-To hold what the last FR segment before
                                        // this one set, or the SYS_EMAIL_FROM default for From.
                                        newFork.Parser.From = from;
                                        newFork.Parser.ReplyTo = new RecipientList(replyTo.Address);
                                        newFork.Parser.To = to;
                                        newFork.Parser.Cc = cc;
                                        newFork.Parser.Bcc = bcc;
                                        // The subject and plain body are decoded with the Ascii
                                        // text format, but the HTML body is decoded with the HTML
                                        // format.
                                        newFork.Parser.Subject = mfd.DecodeFields(template.Subject, true, MergeFieldTextFormatEnum.Ascii, MergeFieldTexOrientationEnum.DoNothing);
                                        // Only Html, HtmlInclusive and Plain set a body; a
                                        // template of any other format value yields a notification
                                        // with a subject and no body.
                                        switch (template.Format)
                                        {
                                            case TemplateFormatEnum.Html:
                                            case TemplateFormatEnum.HtmlInclusive:
                                                // Image links are translated against the new fork
                                                // only after the merge fields are decoded.
                                                newFork.Parser.HtmlBody = mfd.TranslateHtmlImageLinks(newFork, mfd.DecodeFields(template.Html, true, MergeFieldTextFormatEnum.HTML, MergeFieldTexOrientationEnum.DoNothing));
                                                break;
                                            case TemplateFormatEnum.Plain:
                                                newFork.Parser.PlainTextBody = mfd.DecodeFields(template.Plain, true, MergeFieldTextFormatEnum.Ascii, MergeFieldTexOrientationEnum.DoNothing);
                                                break;
                                        }

                                        // Template attachments are added by file path, with the
                                        // content type passed for both type arguments.
                                        foreach (IAttachmentName attachment in template.Attachments.Items)
                                        {
                                            newFork.Parser.AddAttachment(attachment.PathFilename, attachment.ContentType, attachment.ContentType);
                                        }

                                        // Marks the message with an X-albenix: notification
                                        // header; UpdateForkContent is called last, after every
                                        // header, body and attachment has been set.
                                        newFork.Parser.AddXHeader("X-albenix", "notification");
                                        newFork.Parser.UpdateForkContent();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception message goes on pdi and the full exception to the log; returning
                // false means the address did not trigger in Check.
                pdi.AddAttribute("error", e.Message);
                _log.Error("SendEmailNotification (Auto-reply) failed", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Nothing is released: the log, session manager and installation passed to the constructor
        /// stay open, and each table, filter and decoder is disposed where it is used.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
