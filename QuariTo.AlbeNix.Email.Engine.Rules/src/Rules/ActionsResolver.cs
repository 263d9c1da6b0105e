/*
 * Applies the outcome of a triggered mail rule or a generic action to a message fork, and records
 * each step as items and attributes in the fork's process document. Resolve handles the last rule
 * triggered: it lets the message continue, files it into a monitoring folder, redirects it, or
 * blocks its recipients. ResolveGenericAction first runs the enabled secondary actions
 * (notifications, X-header, subject tag, SCL change, global filter entries) and then a primary
 * action built the same way. The folder paths write an .eml file and a .pp file, register them
 * with a remotely connected MonitoringFolderItems object, and can call DoChallengeResponse, which
 * mails the sender a confirmation link.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using QuariTo.Common;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.MergeFields;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Resources;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
namespace QuariTo.AlbeNix.Email.Engine.Rules
{
    /// <summary>
    /// Has no fields; each method works only through the arguments it is given.
    /// </summary>
    public static class ActionsResolver
    {
        /// <summary>
        /// Expects fork.RulesTriggered to hold the triggered rule as LastRule, and the last item of
        /// fork.ProcessDocument to carry a MESSAGE child.
        /// </summary>
        public static void Resolve(Log log, IDataSessionManager dsm,
                IInstallation installation, ISmtpCommand cmd, IEmailMessageFork fork)
        {
            IRule triggeredRule = fork.RulesTriggered.LastRule;
            // The PRI_ACTION item goes under the rule's own process item and stores the rule id,
            // the action as a number and as a name, and the raw action data.
            IProcessDocumentItem primaryAction = fork.RulesTriggered.GetProcessDocumentItem(triggeredRule).AddItem("PRI_ACTION");
            primaryAction.AddAttribute("ruleId", triggeredRule.Id);
            primaryAction.AddAttribute("id", (int)triggeredRule.PrimaryAction);
            primaryAction.AddAttribute("name", triggeredRule.PrimaryAction.ToString());
            primaryAction.AddAttribute("data", triggeredRule.PrimaryActionData);
            IProcessDocumentItem nextCommand = fork.ProcessDocument.GetLast();
            IProcessDocumentItem messageItem = nextCommand.GetItem("MESSAGE");
            
            // The recipient list is written once per message: if an earlier resolution already
            // added RECIPIENTS, it is not rewritten, so it shows the recipients as they stood
            // then, before any redirect changed them.
            if (messageItem.GetItem("RECIPIENTS") == null)
            {
                IProcessDocumentItem recipientsItem = messageItem.AddItem("RECIPIENTS");
                recipientsItem.AddAttribute("count", fork.Recipients.Count);

                foreach (IAlbeNixUser recipient in fork.Recipients)
                {
                    IProcessDocumentItem item = recipientsItem.AddItem("RECIPIENT");
                    item.AddAttribute("email", recipient.EmailAddress.Address);
                    // A recipient whose Id is 0 or less is recorded as unlicensed; userPath is
                    // empty when the user has no LdapObject.
                    item.AddAttribute("isLicensed", recipient.Id > 0);
                    item.AddAttribute("userId", recipient.Id);
                    item.AddAttribute("userPath", recipient.LdapObject != null ? recipient.LdapObject.Path : "");
                }
            }

            log.DebugFormat("ActionsResolver: Primary action '{0}' ({1})", triggeredRule.PrimaryAction, triggeredRule.PrimaryActionData);

            // The StopWatch is handed the PRI_ACTION item and wraps the whole switch, folder I/O
            // and remote calls included; the using block disposes it even when an exception leaves
            // the switch.
            using (StopWatch stopWatch = new StopWatch(primaryAction))
            {
                // Action values with no case leave the fork untouched apart from the document
                // entries written above.
                switch (triggeredRule.PrimaryAction)
                {
                    // Continue only resets ToAction and leaves every recipient's status as it is.
                    case RuleActionEnum.Continue:
                        fork.ToAction = HistoryToActionEnum.Undefined;
                        break;

                    // The data holds a folder id, an optional "CR" flag and, when "|A" appears,
                    // auto-delivery settings. Without "|A", "12|CR" becomes "12|" after Replace
                    // and "12" after Trim, so the folder id is 12.
                    case RuleActionEnum.DeliverToFolder:
                        {
                            // Contains looks anywhere in the string, so "CR" inside the
                            // auto-delivery part also turns challenge/response on.
                            bool doChallengeResponse = triggeredRule.PrimaryActionData.Contains("CR");
                            IMonitoringFolderItemAutoDeliver autoDeliver = null;
                            bool cancel = false;
                            int folderId = 0;

                            using (TableMonitoringFolder tmf = new TableMonitoringFolder(installation, dsm))
                            {
                                if (triggeredRule.PrimaryActionData.Contains("|A"))
                                {
                                    // Only the first '|' field is read here, as the folder id; the
                                    // whole unsplit string goes to
                                    // MonitoringFolderItemAutoDeliver.
                                    List<string> data = new List<string>(triggeredRule.PrimaryActionData.Split('|'));

                                    folderId = Convert.ToInt32(data[0]);
                                    autoDeliver = new MonitoringFolderItemAutoDeliver(triggeredRule.PrimaryActionData);

                                    primaryAction.AddAttribute("autoDeliverType", autoDeliver.Type.ToString());
                                    primaryAction.AddAttribute("autoDeliverTime1", autoDeliver.Date1.ToString("HHmm"));
                                    primaryAction.AddAttribute("autoDeliverTime2", autoDeliver.Date1.ToString("HHmm"));

                                    // check if we are supposed to deliver this item directly
                                    if (autoDeliver.DeliverNow() == true)
                                    {
                                        // With cancel set, the folder is still looked up and
                                        // ToAction is still set to DeliverToFolder, but no file is
                                        // written, nothing is registered and the recipients keep
                                        // their status.
                                        primaryAction.AddAttribute("message", "Auto-delivery: Delivery time is now, not moving to folder...");
                                        cancel = true;
                                    }
                                }
                                else
                                {
                                    // A value that is not a whole number after stripping throws
                                    // FormatException from Convert.ToInt32, before any folder
                                    // lookup.
                                    folderId = Convert.ToInt32(triggeredRule.PrimaryActionData.Replace("CR", "").Trim('|'));
                                }

                                // check if the folder still exists
                                IMonitoringFolder monitoringFolder = tmf.GetMonitoringFolderByID(folderId);

                                // A folder id with no matching folder ends in the exception below,
                                // which leaves Resolve without any fork state set.
                                if (monitoringFolder != null)
                                {
                                    fork.ToAction = HistoryToActionEnum.DeliverToFolder;
                                    fork.ToActionData = monitoringFolder.Name;
                                    primaryAction.AddAttribute("folderId", monitoringFolder.Id);
                                    primaryAction.AddAttribute("folderName", monitoringFolder.Name);

                                    if (cancel == false)
                                    {
                                        // Connects to the computer named in
                                        // Settings.Default.LocalComputerName on the configured
                                        // remote port, using the installation's product type.
                                        IMonitoringFolderItems mfi = (IMonitoringFolderItems)RemoteUtils.Connect(new Computer(installation.Computer.ProductType, Settings.Default.LocalComputerName, Settings.Default.RemotePort), typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);

                                        // One GUID names both files and is also the item id passed
                                        // to AddItem and used in the challenge/response link.
                                        Guid itemGuid = Guid.NewGuid();

                                        // when the directory is missing, create it
                                        if (!Directory.Exists(monitoringFolder.Path))
                                        {
                                            Directory.CreateDirectory(monitoringFolder.Path);
                                        }

                                        // For folder path P and GUID g, the message goes to
                                        // P\g.eml and the process document to P\g.pp beside it.
                                        string itemFileName = Path.Combine(monitoringFolder.Path, string.Format("{0}.eml", itemGuid));

                                        primaryAction.AddAttribute("fileName", itemFileName);

                                        // Both files are written before AddItem, so they are on
                                        // disk when the item that names them is registered.
                                        fork.ProcessDocument.SaveToFile(Path.ChangeExtension(itemFileName, ".pp"));
                                        fork.SaveToFile(itemFileName, cmd.Sender, true);

                                        // autoDeliver is null here when the data had no "|A" part.
                                        mfi.AddItem(installation.Id, folderId, cmd.Sender.EmailAddress, fork.Recipients.ToRecipientList(false), autoDeliver, itemFileName, itemGuid);

                                        // Runs after AddItem, so the link it builds carries the
                                        // GUID of an item that is already registered.
                                        if (doChallengeResponse == true)
                                        {
                                            DoChallengeResponse(log, dsm, installation, cmd, fork, monitoringFolder, itemGuid, primaryAction);
                                        }

                                        // Every recipient ends up Blocked, as under the Block
                                        // action.
                                        foreach (IAlbeNixUser user in fork.Recipients)
                                        {
                                            user.Status = AlbeNixUserStatusEnum.Blocked;
                                        }
                                    }
                                }
                                else
                                {
                                    throw new Exception(string.Format("Monitoring folder id:{0} not found", folderId));
                                }
                            }
                        }
                        break;

                    // Of the two redirect paths, only this one sets ContentModified.
                    case RuleActionEnum.RedirectTo:
                        fork.ToAction = HistoryToActionEnum.Redirect;
                        fork.ToActionData = triggeredRule.PrimaryActionData;
                        fork.ContentModified = true;

                        primaryAction.AddAttribute("RedirectTo", triggeredRule.PrimaryActionData);

                        // The redirect target is hidden in history and tagged with a Redirect
                        // property so it can be told apart from the original recipients.
                        IAlbeNixUser recipient = new AlbeNixUser(new EmailAddress(triggeredRule.PrimaryActionData));

                        recipient.HideInHistory = true;
                        recipient.Properties.Add("Redirect", true);

                        bool isRecipientExisting = false;

                        // Addresses are compared by AddressHash. With recipients a and b,
                        // redirecting to b blocks a, leaves b as it is and adds no one;
                        // redirecting to c blocks a and b and appends c.
                        foreach (IAlbeNixUser u in fork.Recipients)
                        {
                            if (u.EmailAddress.AddressHash == recipient.EmailAddress.AddressHash)
                            {
                                isRecipientExisting = true;
                            }
                            else
                            {
                                u.Status = AlbeNixUserStatusEnum.Blocked;
                            }
                        }

                        if (isRecipientExisting == false)
                        {
                            fork.Recipients.Add(recipient);
                        }
                        break;

                    // Block marks every current recipient Blocked; the recipient list itself is
                    // not changed.
                    case RuleActionEnum.Block:
                        fork.ToAction = HistoryToActionEnum.Blocked;

                        foreach (IAlbeNixUser user in fork.Recipients)
                        {
                            user.Status = AlbeNixUserStatusEnum.Blocked;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Creates CATEGORIES under pdi on the first call and reuses it afterwards, adding one
        /// CATEGORY per generic action. Secondary actions run first, in the order below, then the
        /// primary action. The finally block marks the category triggered even when a step throws;
        /// the exception still propagates.
        /// </summary>
        public static void ResolveGenericAction(Log log, IDataSessionManager dsm,
                IInstallation installation, ISmtpCommand cmd,
                IEmailMessageFork fork, IGenericAction ga, IProcessDocumentItem pdi)
        {
            IProcessDocumentItem categories = pdi.GetOrAddItem("CATEGORIES");
            IProcessDocumentItem item = categories.AddItem("CATEGORY");

            try
            {
                item.AddAttribute("type", ga.Type.ToString());
                item.AddAttribute("name", ga.Name);
                item.AddAttribute("id", ga.Id);
                item.AddAttribute("priActId", (int)ga.PrimaryAction);
                item.AddAttribute("priActData", ga.PrimaryActionData);

                // start measuring time
                using (StopWatch stopWatch = new StopWatch(item))
                {
                    // execute the secondary action section
                    if (ga.Notification != null)
                    {
                        // Builds the notification data from "FR" and the sender, an optional "^"
                        // reply-to, then one "|" code and template id for each enabled target. A
                        // From of x with ToSender on template 5 and ToAdministrator on template 9
                        // gives "FRx|AS5|AA9". Each enabled target needs its template set.
                        using (SecondaryActions sa = new SecondaryActions(log, dsm, installation))
                        {
                            string sendNotificationData = "";

                            // notification: from
                            sendNotificationData += string.Format("FR{0}", ga.Notification.From.ToString());

                            if (ga.Notification.ReplyTo != null)
                            {
                                sendNotificationData += string.Format("^{0}", ga.Notification.ReplyTo.Address);
                            }

                            // notification: send to sender
                            if (ga.Notification.ToSender)
                            {
                                sendNotificationData += string.Format("|AS{0}", ga.Notification.SenderTemplate.Id.ToString());
                            }

                            // notification: send to sender manager
                            if (ga.Notification.ToSenderManager)
                            {
                                sendNotificationData += string.Format("|AM{0}", ga.Notification.SenderManagerTemplate.Id.ToString());
                            }

                            // notification: send to recipient
                            if (ga.Notification.ToRecipient)
                            {
                                sendNotificationData += string.Format("|AR{0}", ga.Notification.RecipientTemplate.Id.ToString());
                            }

                            // notification: send to recipient manager
                            if (ga.Notification.ToRecipientManager)
                            {
                                sendNotificationData += string.Format("|AN{0}", ga.Notification.RecipientManagerTemplate.Id.ToString());
                            }

                            // notification: send to administrator
                            if (ga.Notification.ToAdministrator)
                            {
                                sendNotificationData += string.Format("|AA{0}", ga.Notification.AdministratorTemplate.Id.ToString());
                            }

                            // notification: send to...
                            if (ga.Notification.ToOther)
                            {
                                // The other target adds two fields, the template id after AO and
                                // the address after AD.
                                sendNotificationData += string.Format("|AO{0}|AD{1}", ga.Notification.OtherTemplate.Id.ToString(), ga.Notification.OtherEmail.ToString());
                            }

                            sa.SendEmailNotification(cmd, fork, pdi, sendNotificationData);
                        }
                    }

                    // adding xheader
                    if (ga.SecActionAddHeader == true)
                    {
                        // Each parser change is followed by UpdateForkContent, so the fork content
                        // matches the parser before the next step reads or changes it.
                        fork.Parser.AddXHeader(ga.SecActionHeader.Name, ga.SecActionHeader.Value);
                        fork.Parser.UpdateForkContent();
                    }

                    // adding subject tag
                    if (ga.SecActionAddTag == true)
                    {
                        using (MergeFieldDecoder mfd = new MergeFieldDecoder(log, dsm, installation, cmd, fork, null, null, fork.ProcessDocument))
                        {
                            // The merged tag is placed in front of the current subject: a tag
                            // "[EXT] " and a subject "Hi" give "[EXT] Hi". A fork that meets this
                            // action twice is tagged twice.
                            fork.Parser.Subject = string.Format("{0}{1}", mfd.DecodeFields(ga.SecActionTag.Subject, true, MergeFieldTextFormatEnum.PlainText, MergeFieldTexOrientationEnum.LeftToRight), fork.Parser.Subject);
                        }

                        fork.Parser.UpdateForkContent();
                    }

                    // changing SCL
                    if (ga.SecActionSetSCL == true)
                    {
                        // Set replaces the SCL, Change adds to it and Decrease subtracts from it;
                        // with SCL 3 and a value of 2 these give 2, 5 and 1. Any other type leaves
                        // the SCL as it is, though the content is still refreshed.
                        switch (ga.SecActionSCL.Type)
                        {
                            case SCLTypeEnum.Set:
                                fork.Parser.SCL = (int)ga.SecActionSCL.FormattedValue;
                                break;

                            case SCLTypeEnum.Change:
                                fork.Parser.SCL += ga.SecActionSCL.FormattedValue;
                                break;

                            case SCLTypeEnum.Decrease:
                                fork.Parser.SCL -= ga.SecActionSCL.FormattedValue;
                                break;
                        }

                        fork.Parser.UpdateForkContent();
                    }

                    // black list domain
                    if (ga.SecActionBlacklistDomain == true)
                    {
                        using (Filter f = new Filter(log, dsm, installation))
                        {
                            // The sender's domain is wrapped in an EmailAddress and a user so that
                            // it can be added as a global filter entry.
                            f.AddToFilter(PredefinedFilterTypeEnum.Global, new AlbeNixUser(new EmailAddress(cmd.Sender.EmailAddress.EmailDomain)), null, item);
                        }
                    }

                    // black list email
                    if (ga.SecActionBlacklistEmail == true)
                    {
                        using (Filter f = new Filter(log, dsm, installation))
                        {
                            f.AddToFilter(PredefinedFilterTypeEnum.Global, cmd.Sender, null, item);
                        }
                    }

                    // black list ip
                    if (ga.SecActionBlacklistIP == true && cmd.IpAddress.Equals(IPAddress.None) == false)
                    {
                        // Reached only when the command's IP address is not IPAddress.None; the
                        // address is added as a Block IP range entry.
                        using (Filter f = new Filter(log, dsm, installation))
                        {
                            f.AddToFilter(IpRangeTypeEnum.Block, cmd.IpAddress, item);
                        }
                    }

                    // execute the primary action section
                    switch (ga.PrimaryAction)
                    {
                        case GenericPrimaryActionEnum.Ignore:
                            {
                                // "JUNK" anywhere in the data marks the message as junk and adds
                                // the X-PPSPAM header; any other data resets ToAction.
                                if (ga.PrimaryActionData.Contains("JUNK"))
                                {
                                    fork.ToAction = HistoryToActionEnum.Junk;
                                    fork.Parser.AddXHeader("X-PPSPAM", "Marked by AlbeNix Anti-Spam");
                                    fork.Parser.UpdateForkContent();
                                }
                                else
                                {
                                    fork.ToAction = HistoryToActionEnum.Undefined;
                                }
                            }
                            break;

                        // The same steps as DeliverToFolder in Resolve, but with no auto-delivery:
                        // the data may hold only the folder id and "CR", so "7|CR" gives folder 7,
                        // and autoDeliver is passed as null below.
                        case GenericPrimaryActionEnum.MoveToFolder:
                            {
                                bool doChallengeResponse = ga.PrimaryActionData.Contains("CR");
                                
                                using (TableMonitoringFolder tmf = new TableMonitoringFolder(installation, dsm))
                                {
                                    int folderId = Convert.ToInt32(ga.PrimaryActionData.Replace("CR", "").Trim('|'));

                                    // check if the folder still exists
                                    IMonitoringFolder monitoringFolder = tmf.GetMonitoringFolderByID(folderId);

                                    if (monitoringFolder != null)
                                    {
                                        fork.ToAction = HistoryToActionEnum.DeliverToFolder;
                                        fork.ToActionData = monitoringFolder.Name;
                                        item.AddAttribute("folderId", monitoringFolder.Id);
                                        item.AddAttribute("folderName", monitoringFolder.Name);

                                        IMonitoringFolderItems mfi = (IMonitoringFolderItems)RemoteUtils.Connect(new Computer(installation.Computer.ProductType, Settings.Default.LocalComputerName, Settings.Default.RemotePort), typeof(MonitoringFolderItems), Settings.Default.UseNetSecurity);

                                        Guid itemGuid = Guid.NewGuid();

                                        // when the directory is missing, create it
                                        if (!Directory.Exists(monitoringFolder.Path))
                                        {
                                            Directory.CreateDirectory(monitoringFolder.Path);
                                        }

                                        string itemFileName = Path.Combine(monitoringFolder.Path, string.Format("{0}.eml", itemGuid));

                                        item.AddAttribute("fileName", itemFileName);

                                        fork.ProcessDocument.SaveToFile(Path.ChangeExtension(itemFileName, ".pp"));
                                        fork.SaveToFile(itemFileName, cmd.Sender, true);

                                        mfi.AddItem(installation.Id, folderId, cmd.Sender.EmailAddress, fork.Recipients.ToRecipientList(false), null, itemFileName, itemGuid);

                                        if (doChallengeResponse == true)
                                        {
                                            DoChallengeResponse(log, dsm, installation, cmd, fork, monitoringFolder, itemGuid, item);
                                        }

                                        foreach (IAlbeNixUser user in fork.Recipients)
                                        {
                                            user.Status = AlbeNixUserStatusEnum.Blocked;
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception(string.Format("Monitoring folder id:{0} not found", folderId));
                                    }
                                }
                            }
                            break;

                        // Blocks every other recipient and adds the target when it is not already
                        // present, as in Resolve; ContentModified is not set here.
                        case GenericPrimaryActionEnum.RedirectTo:
                            fork.ToAction = HistoryToActionEnum.Redirect;
                            fork.ToActionData = ga.PrimaryActionData;

                            item.AddAttribute("RedirectTo", ga.PrimaryActionData);

                            IAlbeNixUser recipient = new AlbeNixUser(new EmailAddress(ga.PrimaryActionData));

                            recipient.HideInHistory = true;
                            recipient.Properties.Add("Redirect", true);

                            bool isRecipientExisting = false;

                            foreach (IAlbeNixUser u in fork.Recipients)
                            {
                                if (u.EmailAddress.AddressHash == recipient.EmailAddress.AddressHash)
                                {
                                    isRecipientExisting = true;
                                }
                                else
                                {
                                    u.Status = AlbeNixUserStatusEnum.Blocked;
                                }
                            }

                            if (isRecipientExisting == false)
                            {
                                fork.Recipients.Add(recipient);
                            }
                            break;

                        case GenericPrimaryActionEnum.Block:
                            fork.ToAction = HistoryToActionEnum.Blocked;

                            foreach (IAlbeNixUser user in fork.Recipients)
                            {
                                user.Status = AlbeNixUserStatusEnum.Blocked;
                            }
                            break;
                    }
                }
            }
            finally
            {
                // Written even when a step above threw, so the document shows every category that
                // was reached.
                item.AddAttribute("triggered", true);
            }
        }

        /// <summary>
        /// Adds a CR item under pdi and returns without sending when there is no PPE_AS_CR setting.
        /// Otherwise it builds a confirm.aspx link from the installation, folder and item GUID, and
        /// sends the ChallengeResponse template to the sender.
        /// </summary>
        public static void DoChallengeResponse(Log log, IDataSessionManager dsm, IInstallation installation, 
                ISmtpCommand cmd, IEmailMessageFork fork, IMonitoringFolder monitoringFolder, Guid guid, IProcessDocumentItem pdi)
        {
            IProcessDocumentItem process = pdi.AddItem("CR");

            using (TableSettings s = new TableSettings(installation, dsm))
            {
                var setting = s.GetSettingByName("PPE_AS_CR");

                if (setting != null)
                {
                    IChallengeResponse data = (IChallengeResponse)setting.Data;

                    // The relative path resolves against data.Link by the usual Uri rules, so when
                    // the base does not end in '/', its last segment is replaced.
                    Uri link = new Uri(data.Link, string.Format("confirm.aspx?instance={0}&folder={1}&id={2}", monitoringFolder.Installation.Id, monitoringFolder.Id, guid));

                    // The first link stored on the fork is kept; a later call for the same fork
                    // records that first link in its CR item, not its own.
                    if (!fork.Properties.ContainsKey("ChallengeResponseLink"))
                    {
                        fork.Properties.Add("ChallengeResponseLink", link.ToString());
                    }

                    process.AddAttribute("link", fork.Properties["ChallengeResponseLink"].ToString());

                    using (SecondaryActions sa = new SecondaryActions(log, dsm, installation))
                    {
                        using (TableTemplate tt = new TableTemplate(installation, dsm))
                        {
                            ITemplate template = tt.GetTemplateByType(PredefinedTemplateTypeEnum.ChallengeResponse);

                            if (template != null)
                            {
                                string sendNotificationData = "";

                                // Only the "|AS" target is set, so the notification goes to the
                                // sender alone, from the template's From address.
                                sendNotificationData += string.Format("FR{0}", template.From.ToString());
                                sendNotificationData += string.Format("|AS{0}", template.Id.ToString());

                                sa.SendEmailNotification(cmd, fork, process, sendNotificationData);
                            }
                            else
                            {
                                // Thrown after the CR item and its link have been recorded.
                                throw new Exception("Challenge/Response template not found");
                            }
                        }
                    }
                }
            }
        }
    }
}
