/*
 * Carries out the secondary actions a mail rule can attach to a message. These include running an
 * external program, sending blind copies and notifications, saving, logging and printing the
 * message, adding disclaimers or stationery, editing the subject, headers, priority and addresses,
 * and packing or unpacking attachments. Each public action takes the SMTP command, the message
 * fork, a process-document item for its trace and a '|'-separated action string, whose entries are
 * mostly a code letter followed by a value, and returns Success, Skipped or Fail. Exceptions are
 * caught inside each action and recorded on the item. Several actions mark cmd.Sender.Properties
 * so they run once per sender object, and most edits end with UpdateForkContent so the fork's raw
 * content matches the parser. Static state (a blind-copy cache, a random generator and a mutex) is
 * shared by all instances in the process.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using QuariTo.Common;
using QuariTo.Data;
using QuariTo.Data.Common;
using QuariTo.Logging;
using QuariTo.MergeFields;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.AntiSpam;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Monitoring.Folders;
using QuariTo.AlbeNix.Email.Printing.Common;
using QuariTo.Zip;

using CharsetEncoding = QuariTo.Common.CharsetEncoding;

namespace QuariTo.AlbeNix.Email.Engine.Rules
{
    public class SecondaryActions : IDisposable
    {
        /// <summary>
        /// Dependencies stored by the constructor; every action reads system parameters, templates
        /// and filters through _dsm and _installation, and logs failures through _log.
        /// </summary>
        private Log _log;
        private IDataSessionManager _dsm;
        private IInstallation _installation;

        /// <summary>
        /// Shared by all instances. It remembers up to the 1000 most recently added blind-copy keys
        /// (message id plus extra recipient list) in insertion order, so a copy already made by any
        /// instance is not made again. It is only touched inside lock(bccCache).
        /// </summary>
        private static OrderedDictionary bccCache = new OrderedDictionary();
        /// <summary>
        /// Shared generator used by AddDisclaimer's 'R' option to pick one disclaimer template at
        /// random from a folder.
        /// </summary>
        private static Random rnd = new Random();

        /// <summary>
        /// An unnamed mutex shared by every instance in the process. LogMessageToFile holds it
        /// while appending to the daily log file, and AddDisclaimer holds it while rewriting an RTF
        /// body. Each caller waits at most 30 seconds for it.
        /// </summary>
        private static Mutex staticMutex = new Mutex();

        /// <summary>
        /// Runs an external program configured by the action string and can hand it the message as
        /// a temporary .eml file, reading that file back as the new message content. 'A' gives the
        /// executable, 'P' a template whose Subject, decoded for the command line, becomes the
        /// arguments, and 'S' passes the mail. Example: "Atool.exe|P12|S" runs tool.exe with the
        /// quoted temp path followed by template 12's decoded arguments.
        /// </summary>
        public SecondaryActionResultEnum RunApplication(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            bool passMail;
            ProcessStartInfo psi;
            string pathFilename;

            try
            {
                passMail = false;

                psi = new ProcessStartInfo();

                // The name is built from a GUID in "N" form (32 hex digits, no dashes) inside the
                // product temp directory, so concurrent runs get distinct files. The name is built
                // even without 'S', but the file is only written when passMail is set.
                pathFilename = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.TempPath), string.Format("ppe_{0}.eml", Guid.NewGuid().ToString("N")));

                foreach (string subaction in actionData.Split('|'))
                {
                    // subaction[0] throws on an empty entry, such as one produced by a trailing
                    // '|'. That exception is caught below and the action becomes Fail.
                    switch (subaction[0])
                    {
                        case 'A':
                            // Later 'A' entries overwrite earlier ones. Spaces around the path are
                            // trimmed.
                            psi.FileName = subaction.Substring(1).Trim();
                            break;
                        case 'P':

                            using (TableTemplate ttm = new TableTemplate(_installation, _dsm))
                            {
                                // Convert.ToInt32 throws on a non-numeric id, and a missing
                                // template raises its own exception. Both end in Fail with the
                                // message recorded on pdi.
                                ITemplate template = ttm.GetTemplateByID(Convert.ToInt32(subaction.Substring(1)));
                                if (template == null) throw new Exception("Template not found");
                                using (MergeFieldDecoder merger = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, null, null, fork.ProcessDocument))
                                {
                                    // The template's Subject holds the argument pattern.
                                    // CommandLine formatting is requested so merged values are
                                    // shaped for a command line, and SYS_FIELDS_IGNORE_ONBEHALF
                                    // (default false) is passed through to the decoder.
                                    psi.Arguments = merger.DecodeFields(template.Subject, SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FIELDS_IGNORE_ONBEHALF", false), MergeFieldTextFormatEnum.CommandLine, MergeFieldTexOrientationEnum.LeftToRight);
                                }
                            }
                            break;
                        case 'S':
                            passMail = true;
                            break;
                    }
                }

                // With no 'A' entry there is nothing to start, so the action fails here before any
                // temp file is written.
                if (String.IsNullOrEmpty(psi.FileName)) throw new Exception("No filename specified");

                if (passMail)
                {
                    // This runs after the loop, so the order of 'P' and 'S' in the action string
                    // does not matter. The quoted temp path is always placed before the template
                    // arguments, making the message file the program's first argument.
                    psi.Arguments = string.Format("\"{0}\" {1}", pathFilename, psi.Arguments);
                    // The message bytes are written before the process starts so the program can
                    // read them and overwrite the file.
                    File.WriteAllBytes(pathFilename, fork.ContentBuffer);
                }

                _log.DebugFormat("Running application:{0} {1}", psi.FileName, psi.Arguments);

                // The program gets up to 60000 ms. If it is still running after that, it is killed
                // and the thrown exception turns the action into Fail.
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit(60000);
                    if (!p.HasExited)
                    {
                        p.Kill();
                        throw new Exception("Process not exited after 60 seconds, aborting...");
                    }
                }

                if (passMail)
                {
                    // Whatever the program left in the temp file becomes the whole message. The
                    // parser is reloaded so later actions see the changed content.
                    fork.ContentBuffer = File.ReadAllBytes(pathFilename);
                    fork.ReloadParser();
                    // A failed delete is only logged, so a run that otherwise worked still returns
                    // Success.
                    try
                    {
                        File.Delete(pathFilename);
                    }
                    catch (Exception ex)
                    {
                        _log.Error(String.Format("RunApplication - failed to delete temp file '{0}'", pathFilename), ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // This is the shared failure pattern of every action below. The exception message
                // is stored as the "error" attribute on pdi, the full exception is logged, and the
                // result becomes Fail instead of propagating to the caller.
                pdi.AddAttribute("error", ex.Message);
                _log.Error("RunApplication failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Creates a forked copy of the message for extra recipients collected from the action
        /// string. 'E' adds a literal recipient list, 'S' the sender's directory manager, 'R' each
        /// recipient's manager, and 'F' every value containing '@' from a filter. 'T' asks for TNEF
        /// conversion of the copy and 'A' strips ordinary file attachments from it. The copy is
        /// skipped when the same message was already copied to the same extra recipients.
        /// </summary>
        public SecondaryActionResultEnum SendBlindCopy(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            IAlbeNixUserList recips;
            bool deliveryRequested, releaseRequested;

            DirectoryEntry entry, entryManager;

            int filterID;
            TableFilter table;
            IFilter filt;
            TableFilterElem tablefe;

            string oidCode;
            IEmailMessageFork emessage;
            List<IEmailAttachment> attachmenttoRemove;

            try
            {
                recips = new AlbeNixUserList();
                deliveryRequested = false;
                releaseRequested = false;

                foreach (string subaction in actionData.Split('|'))
                {
                    switch (subaction[0])
                    {
                        #region ADD EMAIL LIST

                        case 'E':
                            recips.AddRange((new RecipientList(subaction.Substring(1))));
                            break;
                        #endregion

                        #region  ADD SENDER'S MANAGER

                        case 'S':
                            // A sender without a directory object contributes no manager; this
                            // entry is then a no-op.
                            if (cmd.Sender.LdapObject == null) break;
                            using (entry = cmd.Sender.LdapObject.GetDirectoryEntry())
                            {
                                if (entry.Properties.Contains("manager"))
                                {
                                    // The first value of the "manager" attribute is appended to
                                    // the sender's PathPrefix to form the manager's directory
                                    // path. The sender's credentials are reused when present;
                                    // otherwise null user name and password with
                                    // AuthenticationTypes.None are passed.
                                    using (entryManager = new DirectoryEntry(string.Format("{0}{1}", cmd.Sender.LdapObject.PathPrefix, entry.Properties["manager"][0]), cmd.Sender.LdapObject.Credentials != null ? cmd.Sender.LdapObject.Credentials.UserName : null, cmd.Sender.LdapObject.Credentials != null ? cmd.Sender.LdapObject.Credentials.Password : null, cmd.Sender.LdapObject.Credentials != null ? cmd.Sender.LdapObject.Credentials.Authentication : AuthenticationTypes.None))
                                    {
                                        if (entryManager.Properties.Contains("mail"))
                                        {
                                            // Only the manager's first "mail" value is used. A
                                            // manager without a mail attribute adds nobody.
                                            recips.Add(new AlbeNixUser(new EmailAddress(entryManager.Properties["mail"][0].ToString())));
                                        }
                                    }
                                }
                            }
                            break;

                        #endregion

                        #region  ADD RECIPIENT'S MANAGER

                        case 'R':
                            // This is the same manager lookup as 'S', repeated for each recipient
                            // of this fork. Recipients without a directory object are skipped, so
                            // some managers may be missing while others are added.
                            foreach (IAlbeNixUser recip in fork.Recipients)
                            {
                                if (recip.LdapObject == null) continue;
                                using (entry = recip.LdapObject.GetDirectoryEntry())
                                {
                                    if (entry.Properties.Contains("manager"))
                                    {
                                        using (entryManager = new DirectoryEntry(string.Format("{0}{1}", recip.LdapObject.PathPrefix, entry.Properties["manager"][0]), recip.LdapObject.Credentials != null ? recip.LdapObject.Credentials.UserName : null, recip.LdapObject.Credentials != null ? recip.LdapObject.Credentials.Password : null, recip.LdapObject.Credentials != null ? recip.LdapObject.Credentials.Authentication : AuthenticationTypes.None))
                                        {
                                            if (entryManager.Properties.Contains("mail"))
                                            {
                                                recips.Add(new AlbeNixUser(new EmailAddress(entryManager.Properties["mail"][0].ToString())));
                                            }
                                        }
                                    }
                                }
                            }
                            break;

                        #endregion

                        #region  ADD FILTERED EMAIL LIST

                        case 'F':
                            filterID = 0;
                            // A non-numeric filter id turns this entry into a no-op instead of
                            // failing the whole action.
                            if (!Int32.TryParse(subaction.Substring(1), out filterID)) break;
                            using (table = new TableFilter(_installation, _dsm))
                            {
                                filt = table.GetFilterByID(filterID);

                                if (filt != null)
                                {
                                    using (tablefe = new TableFilterElem(table))
                                    {
                                        foreach (IFilterElem felem in tablefe.FilterElems(filt, null))
                                        {
                                            // Only value-type expressions containing '@' are taken
                                            // as addresses; every other element of the filter is
                                            // ignored.
                                            if (felem.Expression.Type == FilterExpressionTypeEnum.Value && felem.Expression.Value.Contains("@")) recips.Add(new AlbeNixUser(new EmailAddress(felem.Expression.Value)));
                                        }
                                    }
                                }
                            }
                            break;
                        #endregion

                        #region  REPLY REQUIRED

                        case 'T':
                            deliveryRequested = true;
                            break;
                        #endregion

                        #region  ACKNOWLEDGEMENT REQUIRED

                        case 'A':
                            releaseRequested = true;
                            break;
                            #endregion
                    }
                }

                // Recipients of the original command are dropped before the key is built. Nobody
                // who already gets the message receives a copy, and the key reflects only the
                // extra recipients.
                recips.Remove(cmd.Recipients);

                // The key is "bcc_<message id>_<extra recipients formatted as a list>". The same
                // message sent to the same extra set therefore produces the same key, which both
                // duplicate checks below rely on.
                oidCode = string.Format("bcc_{0}_{1}", fork.Parser.MessageId, recips.ToRecipientList(false).Format(RecipientListTypeEnum.CommaSemiColonSeparated));

                // The first guard works within one command. If the key is already on the sender's
                // Properties, this command already produced the copy for another fork. The fork
                // key is stored as the value. Both duplicate paths return Success, not Skipped.
                if (cmd.Sender.Properties.ContainsKey(oidCode))
                {
                    pdi.AddAttribute("message", "Skipping duplicated bcc recipient (messsage properties)");
                    return result;
                }
                cmd.Sender.Properties.Add(oidCode, fork.Key);

                // The second guard works across commands and instances. OrderedDictionary keeps
                // insertion order, so RemoveAt(0) always drops the oldest key. Example: adding the
                // 1001st key evicts the first one added and leaves 1000.
                lock (bccCache)
                {
                    if (bccCache.Contains(oidCode))
                    {
                        pdi.AddAttribute("message", "Skipping duplicated bcc recipient (persistant cache)");
                        return result;
                    }
                    bccCache.Add(oidCode, null);
                    while (bccCache.Count > 1000) bccCache.RemoveAt(0);
                }

                #region  ADD MESSAGE

                // When no extra recipients remain, nothing is forked, but both keys above have
                // already been recorded.
                if (recips.Count > 0)
                {
                    // The copy is created under key "<original key>_BCC", addressed only to the
                    // collected recipients and typed HomeDistribution. All edits that follow act
                    // on emessage.
                    emessage = fork.Fork(string.Format("{0}_BCC", fork.Key), recips, EmailMessageForkTypeEnum.HomeDistribution);

                    #region TNEF CONVERSION

                    // Conversion only happens with 'T' and TNEF content present. The content is
                    // rewritten and the parser reloaded only when ConvertToSmtp reports success.
                    if (deliveryRequested && emessage.Parser.HasTnef)
                    {
                        if (emessage.Parser.ConvertToSmtp())
                        {
                            emessage.Parser.UpdateForkContent();
                            emessage.ReloadParser();
                        }
                    }
                    #endregion

                    if (releaseRequested)
                    {
                        // Attachments are gathered first and removed in a second loop so the
                        // Attachments collection is not changed while it is being enumerated.
                        // Attached messages, embedded parts and inline parts stay.
                        attachmenttoRemove = new List<IEmailAttachment>();
                        foreach (IEmailAttachment attach in emessage.Parser.Attachments)
                        {
                            if (!attach.IsEmailMessage && !attach.IsEmbedded && !attach.IsInline) attachmenttoRemove.Add(attach);
                        }
                        foreach (IEmailAttachment attach in attachmenttoRemove)
                        {
                            emessage.Parser.RemoveAttachment(attach);
                        }
                        // The copy's content is rewritten only when something was actually
                        // removed.
                        if (attachmenttoRemove.Count > 0)
                        {
                            emessage.Parser.UpdateForkContent();
                            emessage.ReloadParser();
                        }
                    }

                    #region STRIP READ RECEIPT

                    // Removing the read-receipt request from the copy depends on
                    // SYS_BCC_STRIP_READRECEIPT (default false), not on any action code.
                    if (emessage.Parser.HasReadReceipt && SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_BCC_STRIP_READRECEIPT", false))
                    {
                        emessage.Parser.RemoveReadRequest();
                        emessage.Parser.UpdateForkContent();
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("SendBlindCopy failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Writes each non-inline attachment that has a display name into the directory named by
        /// actionData, once per sender object. Invalid file-name characters become '_'. A name that
        /// already exists gets a counter before its extension. Example: with report.pdf already
        /// present, the next files are report(0).pdf, then report(1).pdf.
        /// </summary>
        public SecondaryActionResultEnum SaveAttachments(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            string fullPath;
            string fileName;
            int fileCounter;

            try
            {
                // This check comes before the once-per-sender marker is set, so a fork without
                // attachments does not block a later fork that has them.
                if (!fork.Parser.HasAttachments) return result;
                if (cmd.Sender.Properties.ContainsKey("SaveAttachments")) return result;
                cmd.Sender.Properties.Add("SaveAttachments", fork.Key);

                if (!Directory.Exists(actionData)) Directory.CreateDirectory(actionData);
                foreach (IEmailAttachment attachment in fork.Parser.Attachments)
                {
                    if (!attachment.IsInline && !string.IsNullOrEmpty(attachment.DisplayName))
                    {
                        fileName = StringUtils.ReplaceCharacters(attachment.DisplayName, Path.GetInvalidFileNameChars(), "_");
                        // After sanitising, a name of "." or ".." would point at the directory
                        // itself or its parent. Its dots become underscores, giving "_" or "__".
                        if (fileName == "." || fileName == "..") fileName = fileName.Replace('.', '_');
                        fullPath = Path.Combine(actionData, fileName);
                        fileCounter = 0;
                        // Each pass rebuilds the name from the sanitised original with the next
                        // counter, so suffixes do not stack: report(0).pdf is followed by
                        // report(1).pdf, not report(0)(1).pdf.
                        while (File.Exists(fullPath))
                        {
                            fullPath = Path.Combine(actionData, string.Format("{0}({1}){2}", Path.GetFileNameWithoutExtension(fileName), fileCounter, Path.GetExtension(fileName)));
                            fileCounter++;
                        }

                        if (File.Exists(fullPath))
                        {
                            File.Delete(fullPath);
                        }
                        File.WriteAllBytes(fullPath, attachment.Content);
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("SaveAttachments failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Appends one record per sender object to a daily file in the directory given by the 'P'
        /// entry. The record holds the message id, local send date, envelope sender, envelope
        /// recipients, size in kilobytes and subject. 'X' (the default) writes an indented XML
        /// fragment and 'C' a quoted CSV line. The file is named PP4_&lt;yyyyMMdd&gt;.&lt;mode&gt;,
        /// so XML and CSV records go to separate files, written as UTF-16 (Encoding.Unicode).
        /// </summary>
        public SecondaryActionResultEnum LogMessageToFile(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            string logDir;
            LogMessageFormatEnum mode;

            StringBuilder headerLine, contentLine;

            try
            {
                if (cmd.Sender.Properties.ContainsKey("LogMessageToFile")) return result;
                cmd.Sender.Properties.Add("LogMessageToFile", fork.Key);

                logDir = "";
                mode = LogMessageFormatEnum.Xml;

                foreach (string subaction in actionData.Split('|'))
                {
                    switch (subaction[0])
                    {
                        case 'P':
                            logDir = subaction.Substring(1);
                            break;
                        case 'X':
                            mode = LogMessageFormatEnum.Xml;
                            break;
                        case 'C':
                            mode = LogMessageFormatEnum.Csv;
                            break;
                    }
                }

                // A path starting with \\ is taken as a network share and is not created; any
                // other missing directory is created. A logDir shorter than two characters throws
                // in Substring and the action fails. This includes the empty default used when
                // there is no 'P' entry.
                if (!(logDir.Substring(0, 2).Equals(@"\\") || Directory.Exists(logDir))) Directory.CreateDirectory(logDir);

                headerLine = new StringBuilder();
                contentLine = new StringBuilder();

                switch (mode)
                {
                    case LogMessageFormatEnum.Xml:

                        // The XML is first built in memory as UTF-8 without a BOM and read back as
                        // text. Only a string then needs writing while the mutex is held.
                        using (MemoryStream stream = new MemoryStream())
                        {
                            using (XmlTextWriter writer = new XmlTextWriter(stream, new UTF8Encoding(false)))
                            {
                                writer.Formatting = Formatting.Indented;

                                writer.WriteStartElement("MESSAGE");
                                writer.WriteElementString("ID", fork.Parser.MessageId);
                                // DateSentLocal.ToString() uses the current culture's default
                                // format, so the date text follows the machine's culture settings;
                                // the CSV branch does the same.
                                writer.WriteElementString("DATE", fork.Parser.DateSentLocal.ToString());

                                // sender
                                writer.WriteElementString("SENDER", cmd.Sender.EmailAddress.Address);

                                // recipients
                                foreach (IAlbeNixUser pUser in cmd.Recipients)
                                {
                                    writer.WriteElementString("RECIPIENT", pUser.EmailAddress.Address);
                                }

                                // The size is the length of the raw content buffer converted from
                                // bytes to kilobytes by ConvertByteSize.
                                writer.WriteElementString("SIZE", Conversions.ConvertByteSize(fork.ContentBuffer.Length, SizeUnitEnum.Byte, SizeUnitEnum.KiloByte).ToString());

                                // subject
                                writer.WriteElementString("SUBJECT", fork.Parser.Subject);

                                writer.WriteEndElement();
                                writer.Flush();
                                stream.Position = 0;

                                using (StreamReader reader = new StreamReader(stream))
                                {
                                    contentLine.Append(reader.ReadToEnd());
                                }
                                contentLine.Append(Environment.NewLine);
                            }
                        }
                        break;
                    case LogMessageFormatEnum.Csv:
                        // Every CSV value is wrapped in single quotes with embedded single quotes
                        // doubled. Example: a subject of it's becomes 'it''s'. The header is only
                        // written when the file is new.
                        headerLine.Append("'Message ID','Date sent','Sender','Recipient(s)','Size(KB)','Subject'" + Environment.NewLine);
                        contentLine.Append("'" + (fork.Parser.MessageId != null ? fork.Parser.MessageId.Replace("'", "''") : "") + "',");
                        contentLine.Append("'" + fork.Parser.DateSentLocal.ToString().Replace("'", "''") + "',");
                        contentLine.Append("'" + cmd.Sender.EmailAddress.Address.Replace("'", "''") + "',");
                        contentLine.Append("'");

                        StringBuilder rToBuffer = new StringBuilder();
                        foreach (IAlbeNixUser pUser in cmd.Recipients)
                        {
                            // All recipients go into one quoted field, separated by commas, so
                            // every line keeps exactly six fields.
                            if (rToBuffer.Length > 0) rToBuffer.Append(",");
                            rToBuffer.Append(pUser.EmailAddress.Address.Replace("'", "''"));
                        }

                        contentLine.Append(rToBuffer);
                        contentLine.Append("',");
                        contentLine.Append("'" + Conversions.ConvertByteSize(fork.ContentBuffer.Length, SizeUnitEnum.Byte, SizeUnitEnum.KiloByte).ToString() + "',");
                        contentLine.Append("'" + fork.Parser.Subject.Replace("'", "''") + "'" + Environment.NewLine);
                        break;
                }

                // The mutex serialises appends from all instances in this process. If it is not
                // obtained within 30 seconds, the record is not written and the action still
                // returns Success.
                if (staticMutex.WaitOne(new TimeSpan(0, 0, 30), false))
                {
                    try
                    {
                        // FileMode.Append opens or creates the file positioned at its end.
                        using (FileStream stream = new FileStream(Path.Combine(logDir, string.Format("PP4_{0}.{1}", DateTime.Now.ToString("yyyyMMdd"), mode)), FileMode.Append, FileAccess.Write))
                        {
                            using (StreamWriter writer = new StreamWriter(stream, Encoding.Unicode))
                            {
                                // Position is 0 only for a new or empty file, which is the one
                                // moment the CSV header is written. For XML, headerLine is empty.
                                if (stream.Position == 0 && headerLine.Length > 0) writer.Write(headerLine.ToString());
                                writer.Write(contentLine.ToString());
                                writer.Close();
                            }
                            stream.Close();
                        }
                    }
                    finally
                    {
                        staticMutex.ReleaseMutex();
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("LogMessageToFile failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Describes the message in an EmailDataSet, saves it as XML in the temp directory and
        /// starts a separate printing executable with a localized report template. That executable
        /// either prints or writes a PDF. It runs once per sender object and returns Skipped when
        /// no printer is installed. An 'F' entry gives an output directory and switches the mode
        /// from PRINT to PDF.
        /// </summary>
        public SecondaryActionResultEnum PrintMessage(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            string pdfFilename;

            EmailDataSet emDataSet;
            EmailDataSet.EmailRow emailRow;
            EmailDataSet.AttachmentRow attachRow;
            int attachRowID;

            string dataFilename;

            string rptTemplateFilename, printingExforceExe;
            string arguments;
            ProcessStartInfo psi;

            try
            {
                if (cmd.Sender.Properties.ContainsKey("PrintMessage")) return result;
                cmd.Sender.Properties.Add("PrintMessage", fork.Key);

                // The printer check comes before the options are read, so PDF output also requires
                // at least one installed printer.
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
                {
                    pdi.AddAttribute("message", "No printer installed");
                    return SecondaryActionResultEnum.Skipped;
                }

                pdfFilename = null;

                foreach (string subaction in actionData.Split('|'))
                {
                    switch (subaction[0])
                    {
                        case 'F':
                            if (!Directory.Exists(subaction.Substring(1))) Directory.CreateDirectory(subaction.Substring(1));
                            // The PDF name joins the message id, fork key and send time in
                            // yyyyMMddHHmmss (a 14-digit stamp), then passes through
                            // EnsureValidFilename because message ids can hold characters not
                            // allowed in file names.
                            pdfFilename = Path.Combine(subaction.Substring(1), PathUtils.EnsureValidFilename(string.Format("msg_{0}_{1}_{2}.pdf", fork.Parser.MessageId, fork.Key, fork.Parser.DateSentLocal.ToString("yyyyMMddHHmmss"))));
                            break;
                        case 'P':
                            Convert.ToInt32(subaction.Substring(1));
                            break;
                    }
                }

                emDataSet = new EmailDataSet();

                // One Email row with id 0 is created. Each Attachment row points back to it with
                // emailId 0 and gets ids 0, 1, 2 and so on in attachment order.
                emailRow = (EmailDataSet.EmailRow)emDataSet.Tables["Email"].NewRow();
                emailRow.emailId = 0;
                // ClipString bounds each text to at most the given number of characters (200 for
                // names and subject, 20000 for address lists) before it enters the dataset; the
                // body text is not clipped.
                emailRow.sender = StringUtils.ClipString(fork.Parser.Sender.Address, 200);
                emailRow.from = StringUtils.ClipString(fork.Parser.From.ToString(), 200);
                emailRow.to = StringUtils.ClipString(fork.Parser.To.Format(RecipientListTypeEnum.CommaSeparated), 20000);
                emailRow.cc = StringUtils.ClipString(fork.Parser.Cc.Format(RecipientListTypeEnum.CommaSeparated), 20000);

                emailRow.subject = StringUtils.ClipString(fork.Parser.Subject, 200);
                emailRow.textBody = fork.Parser.PlainTextBody;
                emailRow.dateSent = fork.Parser.DateSentLocal;
                emailRow.dateProcessed = DateTime.Now;

                emDataSet.Tables["Email"].Rows.Add(emailRow);

                attachRowID = 0;

                foreach (IEmailAttachment attach in fork.Parser.Attachments)
                {
                    attachRow = (EmailDataSet.AttachmentRow)emDataSet.Tables["Attachment"].NewRow();
                    attachRow.attachmentId = attachRowID++;
                    attachRow.emailId = 0;
                    attachRow.name = StringUtils.ClipString(attach.DisplayName, 100);
                    emDataSet.Tables["Attachment"].Rows.Add(attachRow);
                }

                // The data file uses the same id, key and time pattern as the PDF name with a .dat
                // extension in the product temp directory. Its path is the third argument handed
                // to the printing process.
                dataFilename = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.TempPath), PathUtils.EnsureValidFilename(string.Format("prt_{0}_{1}_{2}.dat", fork.Parser.MessageId, fork.Key, fork.Parser.DateSentLocal.ToString("yyyyMMddHHmmss"))));
                using (FileStream dataFile = File.OpenWrite(dataFilename))
                {
                    emDataSet.WriteXml(dataFile);
                }

                // The report template is looked up through GetLocalizedFilename using the
                // resources' current language and the base name EmailTemplate.rpt.
                rptTemplateFilename = PathUtils.GetLocalizedFilename(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.PrintingTemplates), "EmailTemplate.rpt", QuariTo.AlbeNix.Email.Resources.ResourceUtils.Language);

                printingExforceExe = Path.Combine(ProductInformation.GetPath(_installation.Computer.ProductType, AlbeNixPathEnum.ProductExecutables), "AlbeNix.Email.Engine.Printing.Process.exe");

                // The arguments are always four quoted strings: mode, template, data file and PDF
                // path. In PRINT mode pdfFilename is null, and string.Format renders it as empty
                // quotes.
                arguments = string.Format("\"{0}\" \"{1}\" \"{2}\" \"{3}\"", string.IsNullOrEmpty(pdfFilename) ? "PRINT" : "PDF", rptTemplateFilename, dataFilename, pdfFilename);

                // Output is redirected, no shell is used and no window is created. The started
                // process is not awaited, so Success only means it was launched.
                psi = new ProcessStartInfo(printingExforceExe, arguments);
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("PrintMessage failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Adds the envelope sender's address to the filter whose id follows the first character of
        /// actionData; a leading 'D' adds the sender's domain instead. Postmaster senders are
        /// Skipped, and each sender object is handled once. Example: "D42" adds the domain to
        /// filter 42, while "E42" (any other first letter) adds the full address.
        /// </summary>
        public SecondaryActionResultEnum AddSenderEmailToFilter(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                if (cmd.Sender.EmailAddress.IsPostmaster) return SecondaryActionResultEnum.Skipped;
                if (cmd.Sender.Properties.ContainsKey("AddSenderEmailToFilter")) return result;
                cmd.Sender.Properties.Add("AddSenderEmailToFilter", fork.Key);

                // Only an exact 'D' selects the domain. An empty actionData throws here and the
                // action fails.
                bool useDomain = actionData[0].Equals('D');

                int filterId = 0;
                // A non-numeric id makes the action do nothing but still return Success. The
                // once-per-sender marker has already been set at this point.
                if (Int32.TryParse(actionData.Substring(1), out filterId))
                {
                    AlbeNixUser user = new AlbeNixUser(new EmailAddress(useDomain ? cmd.Sender.EmailAddress.EmailDomain : cmd.Sender.EmailAddress.Address));
                    using (Filter f = new Filter(_log, _dsm, _installation))
                    {
                        // The outcome reported by AddToFilter is recorded as "filterResult" on pdi
                        // for the trace.
                        FilterAddSkippedEnum addSkipped = f.AddToFilter(filterId, user, null, pdi);
                        pdi.AddAttribute("filterResult", addSkipped.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddSenderEmailToFilter failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Works like AddSenderEmailToFilter, but for each envelope recipient of this fork. It has
        /// no postmaster check and no once-per-sender marker, so every call adds this fork's
        /// recipients again.
        /// </summary>
        public SecondaryActionResultEnum AddRecipientEmailToFilter(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            bool useDomain;
            int filterId;
            IAlbeNixUser recip;
            IAlbeNixUser user;

            try
            {
                useDomain = actionData[0].Equals('D');
                // Convert.ToInt32 throws on a non-numeric id, so such action data fails before any
                // recipient is handled.
                filterId = Convert.ToInt32(actionData.Substring(1));

                foreach (IAlbeNixUser cUser in fork.Recipients)
                {
                    if (!int.TryParse(actionData.Substring(1), out filterId)) continue;

                    recip = cUser;

                    user = new AlbeNixUser(new EmailAddress(useDomain ? recip.EmailAddress.EmailDomain : recip.EmailAddress.Address));
                    // A Filter object is created and disposed for each recipient.
                    using (Filter f = new Filter(_log, _dsm, _installation))
                    {
                        FilterAddSkippedEnum addSkipped = f.AddToFilter(filterId, user, null, pdi);
                        pdi.AddAttribute("filterResult", addSkipped.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddRecipientEmailToFilter failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Mirrors AddSenderEmailToFilter but calls RemoveFromFilter, with the same 'D' domain
        /// switch, postmaster skip and once-per-sender marker. No result of the removal is recorded
        /// on pdi.
        /// </summary>
        public SecondaryActionResultEnum RemoveSenderEmailFromFilter(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                if (cmd.Sender.EmailAddress.IsPostmaster) return SecondaryActionResultEnum.Skipped;
                if (cmd.Sender.Properties.ContainsKey("RemoveSenderEmailFromFilter")) return result;
                cmd.Sender.Properties.Add("RemoveSenderEmailFromFilter", fork.Key);

                bool useDomain = actionData[0].Equals('D');

                int filterId = 0;
                if (Int32.TryParse(actionData.Substring(1), out filterId))
                {
                    AlbeNixUser user = new AlbeNixUser(new EmailAddress(useDomain ? cmd.Sender.EmailAddress.EmailDomain : cmd.Sender.EmailAddress.Address));
                    using (Filter f = new Filter(_log, _dsm, _installation))
                    {
                        // A non-numeric id skips this call and the action returns Success.
                        f.RemoveFromFilter(filterId, user, null, pdi);
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddRecipientEmailToFilter failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Removes recipient addresses, or their domains with a leading 'D', from the filter whose
        /// id follows the first character. It walks fork.Parser.Recipients rather than the fork's
        /// envelope list. There is no once-per-sender marker.
        /// </summary>
        public SecondaryActionResultEnum RemoveRecipientEmailFromFilter(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            bool useDomain;
            int filterId;
            IAlbeNixUser recip;
            IAlbeNixUser user;
            try
            {
                useDomain = actionData[0].Equals('D');
                filterId = Convert.ToInt32(actionData.Substring(1));

                // A non-numeric id has already failed the action through Convert.ToInt32 above, so
                // this loop only runs with a valid id.
                foreach (IEmailAddress cUser in fork.Parser.Recipients)
                {
                    recip = (IAlbeNixUser)cUser;
                    if (!int.TryParse(actionData.Substring(1), out filterId)) continue;
                    user = new AlbeNixUser(new EmailAddress(useDomain ? recip.EmailAddress.EmailDomain : recip.EmailAddress.Address));
                    using (Filter f = new Filter(_log, _dsm, _installation))
                    {
                        f.RemoveFromFilter(filterId, user, null, pdi);
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("RemoveRecipientEmailFromFilter failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Adds this message to the Bayesian lookup once per sender object. The flag passed to Add
        /// is true whenever actionData contains the character '0' anywhere. Example: "0" and "10"
        /// both give true, while "1" gives false.
        /// </summary>
        public SecondaryActionResultEnum AddToBayesianFilter(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                if (cmd.Sender.Properties.ContainsKey("AddToBayesianFilter")) return result;
                cmd.Sender.Properties.Add("AddToBayesianFilter", fork.Key);

                using (BayesianLookup lk = new BayesianLookup(_dsm, _installation))
                {
                    // BayesianLookup is created and disposed for this single call.
                    lk.Add(cmd, fork, pdi, actionData.Contains("0"));
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddToBayesianFilter failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;

        }

        /// <summary>
        /// Builds notification messages from templates, one for each '|' entry that ends in a valid
        /// template id. The entry's second character chooses the recipients. 'S' takes the
        /// reply-to, the header From or the envelope sender. 'R' takes the fork's recipients. 'M'
        /// takes the sender's manager and 'N' each recipient's manager. 'A' takes the SYS_EMAIL_TO,
        /// CC and BCC lists. 'O' takes the list held in a 'D' entry. An "FR" entry sets From and
        /// Reply-To for the entries after it. The default From is SYS_EMAIL_FROM, falling back to
        /// "&lt;&gt;".
        /// </summary>
        public SecondaryActionResultEnum SendEmailNotification(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            EmailAddress fromAddress;
            EmailAddress replyTo;

            DirectoryEntry entry, entryManager;

            string[] fromStrings;

            int templateId;
            TableTemplate table;
            ITemplate template;
            IEmailMessageFork emessage;

            try
            {
                // replyTo starts as null, so notifications before any "FR" entry get no Reply-To
                // header.
                fromAddress = new EmailAddress(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_FROM", "<>"));
                replyTo = null;

                List<string> actionArray = new List<string>(actionData.Split('|'));

                foreach (string subaction in actionArray)
                {
                    // The lists are created fresh for each entry, so each notification gets only
                    // the recipients chosen by its own entry.
                    IRecipientList toRecipientList = new RecipientList();
                    IRecipientList ccRecipientList = new RecipientList();
                    IRecipientList bccRecipientList = new RecipientList();


                    // Entries shorter than two characters choose no recipients. An entry needs at
                    // least three characters to carry a template id.
                    if (subaction.Length > 1)
                    {
                        // "FR" is tested before the second-character codes, so an entry starting
                        // with FR is never read as the 'R' recipient code.
                        if (subaction.Substring(0, 2).Equals("FR"))
                        {
                            // '^' separates From from an optional Reply-To. "FR<from>^<reply>"
                            // sets both. "FR<from>" and "FR<from>^" use the From address for both.
                            fromStrings = subaction.Substring(2).Split('^');

                            fromAddress = new EmailAddress(fromStrings[0]);

                            // fromAddress and replyTo live outside the loop, so an "FR" entry
                            // affects every later entry, not only its own.
                            replyTo = fromAddress;

                            if (fromStrings.Length > 1 && fromStrings[1].Length > 0)
                            {
                                replyTo = new EmailAddress(fromStrings[1]);
                            }
                        }
                        else if (subaction.Substring(1, 1).Equals("S"))
                        {
                            // The order of preference is the parsed Reply-To list, then the header
                            // From unless it is a postmaster address, then the envelope sender
                            // unless it is postmaster. If all of these fail, To stays empty.
                            if (fork.Parser.ReplyTo != null && fork.Parser.ReplyTo.Count > 0)
                            {
                                toRecipientList.AddRange(fork.Parser.ReplyTo);
                            }
                            else if (!fork.Parser.From.IsPostmaster)
                            {
                                toRecipientList.Add(fork.Parser.From);
                            }
                            else if (!cmd.Sender.EmailAddress.IsPostmaster)
                            {
                                toRecipientList.Add((IEmailAddress)cmd.Sender);
                            }
                        }
                        else if (subaction.Substring(1, 1).Equals("R"))
                        {
                            toRecipientList.AddRange(fork.Recipients.ToRecipientList(false));
                        }
                        else if (subaction.Substring(1, 1).Equals("M"))
                        {
                            // This is the same manager lookup as in SendBlindCopy; the manager's
                            // first "mail" value goes into To.
                            if (cmd.Sender.LdapObject != null)
                            {
                                using (entry = cmd.Sender.LdapObject.GetDirectoryEntry())
                                {
                                    if (entry.Properties.Contains("manager"))
                                    {
                                        using (entryManager = new DirectoryEntry(string.Format("{0}{1}", cmd.Sender.LdapObject.PathPrefix, entry.Properties["manager"][0]), cmd.Sender.LdapObject.Credentials != null ? cmd.Sender.LdapObject.Credentials.UserName : null, cmd.Sender.LdapObject.Credentials != null ? cmd.Sender.LdapObject.Credentials.Password : null, cmd.Sender.LdapObject.Credentials != null ? cmd.Sender.LdapObject.Credentials.Authentication : AuthenticationTypes.None))
                                        {
                                            if (entryManager.Properties.Contains("mail"))
                                            {
                                                toRecipientList.Add(new EmailAddress(entryManager.Properties["mail"][0].ToString()));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (subaction.Substring(1, 1).Equals("N"))
                        {
                            foreach (IAlbeNixUser recip in fork.Recipients)
                            {
                                if (recip.LdapObject == null) continue;
                                using (entry = recip.LdapObject.GetDirectoryEntry())
                                {
                                    if (entry.Properties.Contains("manager"))
                                    {
                                        using (entryManager = new DirectoryEntry(string.Format("{0}{1}", recip.LdapObject.PathPrefix, entry.Properties["manager"][0]), recip.LdapObject.Credentials != null ? recip.LdapObject.Credentials.UserName : null, recip.LdapObject.Credentials != null ? recip.LdapObject.Credentials.Password : null, recip.LdapObject.Credentials != null ? recip.LdapObject.Credentials.Authentication : AuthenticationTypes.None))
                                        {
                                            if (entryManager.Properties.Contains("mail"))
                                            {
                                                toRecipientList.Add(new EmailAddress(entryManager.Properties["mail"][0].ToString()));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (subaction.Substring(1, 1).Equals("A"))
                        {
                            toRecipientList.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_TO", "")));
                            ccRecipientList.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_CC", "")));
                            bccRecipientList.AddRange(new RecipientList(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_EMAIL_BCC", "")));
                        }
                        else if (subaction.Substring(1, 1).Equals("O"))
                        {
                            // 'O' scans the whole action string, including entries before itself.
                            // It uses only the first entry whose second character is 'D' and
                            // parses the text after its first two characters as a recipient list.
                            foreach (string subactionOverride in actionArray)
                            {
                                if (subactionOverride.Length > 1 && subactionOverride.Substring(1, 1).Equals("D"))
                                {
                                    toRecipientList.AddRange(new RecipientList(subactionOverride.Substring(2)));
                                    break;
                                }
                            }
                        }
                    }

                    templateId = 0;
                    // The template id is everything after the first two characters. Example: entry
                    // "xS17" picks recipients by 'S' and template 17. "FR" and 'D' entries
                    // normally hold addresses here, fail TryParse and so create no message.
                    if (subaction.Length > 2 && Int32.TryParse(subaction.Substring(2), out templateId))
                    {
                        using (table = new TableTemplate(_installation, _dsm))
                        {
                            template = table.GetTemplateByID(templateId);
                            if (template != null)
                            {
                                // The notification key is "<original key>_<new
                                // GUID>_NOTIFICATION", so several notifications from one message
                                // get different keys. The fork is typed HomeFilteringSend,
                                // registered with cmd.ForkList and given the original's
                                // ContentLocation.
                                emessage = new EmailMessageFork(_installation.Computer.ProductType, cmd.Version, cmd.ForkList, EmailMessageForkTypeEnum.HomeFilteringSend, string.Format("{0}_{1}_NOTIFICATION", fork.Key, Guid.NewGuid()), fork.ContentLocation, null, null);
                                // An HTML parser is loaded for Html and Mixed templates, and a
                                // plain-text parser otherwise. The parser is linked back to the
                                // new fork before use.
                                emessage.Parser = EmailMessageParserLoader.LoadMessageParser(_installation.Computer.ProductType, cmd.Version, template.Format == TemplateFormatEnum.Mixed || template.Format == TemplateFormatEnum.Html ? EmailBodyTypeEnum.HtmlText : EmailBodyTypeEnum.PlainText);
                                emessage.Parser.Fork = emessage;

                                emessage.Recipients.AddRange(toRecipientList);
                                emessage.Recipients.AddRange(ccRecipientList);
                                emessage.Recipients.AddRange(bccRecipientList);

                                // Merge fields are decoded against the original command and fork,
                                // with the fork's first recipient as recipient context and the new
                                // message as target.
                                using (MergeFieldDecoder merger = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, fork.Recipients.GetAt(0), emessage, fork.ProcessDocument))
                                {
                                    emessage.Parser.From = fromAddress;
                                    if (replyTo != null) emessage.Parser.ReplyTo = new RecipientList(replyTo.Address);
                                    emessage.Parser.To = toRecipientList;
                                    emessage.Parser.Cc = ccRecipientList;
                                    emessage.Parser.Bcc = bccRecipientList;
                                    emessage.Parser.Subject = merger.DecodeFields(template.Subject, true, MergeFieldTextFormatEnum.PlainText, MergeFieldTexOrientationEnum.LeftToRight);

                                    switch (template.Format)
                                    {
                                        case TemplateFormatEnum.Html:
                                        case TemplateFormatEnum.Mixed:
                                            // HTML merge values are HTML-encoded and image links
                                            // are translated against the original fork. Mixed
                                            // templates only get an HTML body here.
                                            emessage.Parser.HtmlBody = merger.TranslateHtmlImageLinks(fork, merger.DecodeFields(template.Html, true, MergeFieldTextFormatEnum.HtmlEncoded, MergeFieldTexOrientationEnum.LeftToRight));
                                            break;
                                        case TemplateFormatEnum.Text:
                                            emessage.Parser.PlainTextBody = merger.DecodeFields(template.Plain, true, MergeFieldTextFormatEnum.PlainText, MergeFieldTexOrientationEnum.LeftToRight);
                                            break;
                                    }

                                    // Template attachments are added from their stored file paths
                                    // with the content type and file name kept in the template.
                                    foreach (IAttachmentName attachment in template.Attachments.Items)
                                    {
                                        emessage.Parser.AddAttachment(attachment.PathFilename, attachment.ContentType, attachment.Filename);
                                    }

                                    // Each notification is marked with header X-albenix:
                                    // notification before its content is written.
                                    emessage.Parser.AddXHeader("X-albenix", "notification");
                                    emessage.Parser.UpdateForkContent();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("SendEmailNotification failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        #region IDisposable Members

        /// <summary>
        /// Initializes a new instance of <see cref="SecondaryActions"/> with specified installation.
        /// </summary>
        /// <param name="installation">The installation.</param>
        public SecondaryActions(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            // The constructor only stores the three dependencies, and Dispose releases nothing.
            // Instances own no resources, while the static members persist across instances.
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// Releases resources used by this <see cref="SecondaryActions"/>.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// Inserts a disclaimer or stationery template into the message body, or attaches it as a
        /// file, after a series of skip checks. 'T' picks a stationery template (HTML bodies only),
        /// 'D' a disclaimer, 'R' a random disclaimer from a folder and 'O' an older template that
        /// must already be present. 'P' sets the position, 'F' and 'A' the attachment format and
        /// name, 'L'/'M' skip if already present, 'C' enables custom positions, and 'U'/'J' act on
        /// a subject code. The HTML, RTF and plain sections each run when the body has that part.
        /// </summary>
        public SecondaryActionResultEnum AddDisclaimer(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            int templateId;
            ITemplate template = null;
            ITemplate oldTemplate = null;
            DisclaimerPositionEnum position = DisclaimerPositionEnum.Append;
            AttachedDisclaimerFormatEnum attachFormat = AttachedDisclaimerFormatEnum.PlainText;
            string attachedDisclaimerDisplayName = "";

            bool onlyIfCodeSubject = false;
            bool stationeryJSON = false;
            bool exitIfDisclaimerExists = false;
            bool exitIfCodeSubject = false;
            string exitSubjectCode = "";
            bool onlyIfCodeSubjectSkip = false;
            string onlyIfCodeSubjectSkipCode = "";

            string value;
            bool caseSensitive;
            bool debug;
            bool ignoreOnBehalf;

            try
            {
                // The body format is recorded first so it appears in the trace even when the
                // action is skipped.
                pdi.AddAttribute("bodyFormat", fork.Parser.EmailBodyFormat.ToString());

                // Postmaster senders are skipped unless MP_ACT_DISCLAIMER_INCLUDE_POSTMASTER is
                // true.
                if (cmd.Sender.EmailAddress.IsPostmaster && !SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_INCLUDE_POSTMASTER", false))
                {
                    pdi.AddAttribute("message", "Sender is postmaster, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                // Calendar, task and contact items are each skipped by default, since these
                // parameters default to true. A message with no MessageClass passes all three
                // checks.
                if (!string.IsNullOrEmpty(fork.Parser.MessageClass) && fork.Parser.MessageClass.StartsWith("IPM.Schedule") && SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_SKIP_MEETINGREQ", true))
                {
                    pdi.AddAttribute("message", "Message is calendar message, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                if (!string.IsNullOrEmpty(fork.Parser.MessageClass) && fork.Parser.MessageClass.StartsWith("IPM.Task") && SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_SKIP_TASKREQ", true))
                {
                    pdi.AddAttribute("message", "Message is task message, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                if (!string.IsNullOrEmpty(fork.Parser.MessageClass) && fork.Parser.MessageClass.StartsWith("IPM.Contact") && SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_SKIP_CONTACTREQ", true))
                {
                    pdi.AddAttribute("message", "Message is contact message, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                // With MP_ACT_DISCLAIMER_DONT_CREATE_BODY set, a message without any body is
                // skipped here, before any option is read or any template is loaded.
                if (fork.Parser.EmailBodyFormat == EmailBodyTypeEnum.Undefined && SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_DONT_CREATE_BODY", false))
                {
                    pdi.AddAttribute("message", "Message has no body and MP_ACT_DISCLAIMER_DONT_CREATE_BODY is set, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                templateId = 0;

                foreach (string subaction in actionData.Split('|'))
                {
                    // Options apply in order and later ones overwrite earlier ones. Example:
                    // "T5|D7" keeps stationery mode but uses template 7. An empty entry makes
                    // subaction[0] throw and the action fail.
                    switch (subaction[0])
                    {
                        case 'T':
                            // EmailBodyFormat is a flag set. Without the HtmlText bit, stationery
                            // is refused and the whole action returns Skipped immediately,
                            // whatever options follow.
                            if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.HtmlText) == 0)
                            {
                                pdi.AddAttribute("message", "Stationary cannot be applied. Body is not HTML.");
                                return SecondaryActionResultEnum.Skipped;
                            }
                            stationeryJSON = true;
                            // A non-numeric id leaves template unchanged; a missing template is
                            // only detected after the loop.
                            if (Int32.TryParse(subaction.Substring(1), out templateId))
                            {
                                using (TableTemplate table = new TableTemplate(_installation, _dsm))
                                {
                                    template = table.GetTemplateByID(templateId);
                                }
                            }
                            break;

                        case 'D':
                            if (Int32.TryParse(subaction.Substring(1), out templateId))
                            {
                                using (TableTemplate table = new TableTemplate(_installation, _dsm))
                                {
                                    template = table.GetTemplateByID(templateId);
                                }
                            }
                            break;

                        case 'O':
                            if (Int32.TryParse(subaction.Substring(1), out templateId))
                            {
                                using (TableTemplate table = new TableTemplate(_installation, _dsm))
                                {
                                    // oldTemplate is never inserted, only searched for. If it is
                                    // not found, the action is Skipped, so this option limits the
                                    // disclaimer to messages that already carry the older one.
                                    oldTemplate = table.GetTemplateByID(templateId);
                                }
                            }
                            break;

                        case 'R':
                            if (Int32.TryParse(subaction.Substring(1), out templateId))
                            {
                                using (TableTemplate table = new TableTemplate(_installation, _dsm))
                                {
                                    List<ITemplate> templates = table.GetTemplateByAdminFolderIdAndType(templateId, TemplateTypeEnum.Disclaimer);
                                    // Next(0, count) returns an index from 0 to count-1. Example:
                                    // three templates give index 0, 1 or 2. With an empty folder,
                                    // Next(0, 0) returns 0 and indexing the empty list throws,
                                    // failing the action.
                                    template = templates[rnd.Next(0, templates.Count)];

                                    pdi.AddAttribute("randomDisclaimerId", template.Id);
                                    pdi.AddAttribute("randomDisclaimerName", template.Name);
                                }
                            }
                            break;

                        case 'P':
                            // Position and attachment format are cast directly from the integer
                            // value, so they follow the enum's numbering. A non-numeric value
                            // throws.
                            position = (DisclaimerPositionEnum)Convert.ToInt32(subaction.Substring(1));
                            break;

                        case 'F':
                            attachFormat = (AttachedDisclaimerFormatEnum)Convert.ToInt32(subaction.Substring(1));
                            break;

                        case 'A':
                            attachedDisclaimerDisplayName = subaction.Substring(1);
                            break;

                        case 'L':
                        case 'M':
                            // 'L' and 'M' have the same effect.
                            exitIfDisclaimerExists = true;
                            break;

                        case 'C':
                            // 'C' enables the custom-position branch in each body section. When
                            // the body properties report a position, the disclaimer goes there
                            // instead of at the top or end.
                            exitIfCodeSubject = true;
                            break;

                        case 'U':
                            onlyIfCodeSubject = true;
                            exitSubjectCode = subaction.Substring(1);
                            break;
                        case 'J':
                            onlyIfCodeSubjectSkip = true;
                            onlyIfCodeSubjectSkipCode = subaction.Substring(1);
                            break;
                    }
                }

                // If no 'T', 'D' or 'R' option produced a template, the action fails. Empty HTML
                // or plain text only adds a warning, since a message may use just one of them.
                if (template == null) throw new Exception("Template not found");
                if (string.IsNullOrEmpty(template.Html)) pdi.AddAttribute("warning", "template html text is empty");
                if (string.IsNullOrEmpty(template.Plain)) pdi.AddAttribute("warning", "template plain text is empty");

                // MP_ACT_DISCLAIMER_SUBJECT_CODE_CASESENS (default false) chooses between exact
                // and lower-cased comparison of subject and code. If the code is missing, the
                // disclaimer is skipped.
                if (onlyIfCodeSubject)
                {
                    caseSensitive = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_SUBJECT_CODE_CASESENS", false);
                    value = (caseSensitive ? fork.Parser.Subject : fork.Parser.Subject.ToLower());
                    if (!value.Contains(caseSensitive ? exitSubjectCode : exitSubjectCode.ToLower()))
                    {
                        pdi.AddAttribute("message", string.Format("Message subject does not contain code '{0}', skipping disclaimer", exitSubjectCode));
                        return SecondaryActionResultEnum.Skipped;
                    }

                    pdi.AddAttribute("message", string.Format("Message subject contains code '{0}', adding disclaimer", exitSubjectCode));
                    // The entry "<code>¬¬<T|F>" splits into the code, an empty replacement and the
                    // case flag, so ReplaceWordInSubject deletes every occurrence of the code.
                    // Example: code "#d" turns subject "Hi #d" into "Hi ".
                    ReplaceWordInSubject(cmd, fork, pdi, string.Format("{0}¬¬{1}", exitSubjectCode, (caseSensitive ? "T" : "F")));
                }

                // 'J' is the inverse of 'U'. A subject containing the code has the code removed
                // and the action is Skipped; otherwise the disclaimer goes ahead and the subject
                // is left unchanged.
                if (onlyIfCodeSubjectSkip)
                {
                    caseSensitive = SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_SUBJECT_CODE_CASESENS", false);
                    value = (caseSensitive ? fork.Parser.Subject : fork.Parser.Subject.ToLower());
                    if (value.Contains(caseSensitive ? onlyIfCodeSubjectSkipCode : onlyIfCodeSubjectSkipCode.ToLower()))
                    {
                        pdi.AddAttribute("message", string.Format("Message subject contains code '{0}', skipping disclaimer", onlyIfCodeSubjectSkipCode));
                        ReplaceWordInSubject(cmd, fork, pdi, string.Format("{0}¬¬{1}", onlyIfCodeSubjectSkipCode, (caseSensitive ? "T" : "F")));
                        return SecondaryActionResultEnum.Skipped;
                    }
                    pdi.AddAttribute("message", string.Format("Message subject does not contain code '{0}', adding disclaimer", onlyIfCodeSubjectSkipCode));
                }

                // With 'L' or 'M', any trace of this template in the body stops the action, so
                // applying the rule twice does not add a second copy.
                if (exitIfDisclaimerExists && OldDisclaimerExists(fork, template))
                {
                    pdi.AddAttribute("message", "Old disclaimer found, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                // The 'O' check runs only after the subject-code handling, so a subject code may
                // already have been removed when this returns Skipped.
                if (oldTemplate != null && !OldDisclaimerExists(fork, oldTemplate))
                {
                    pdi.AddAttribute("message", "Existing disclaimer not found, skipping");
                    return SecondaryActionResultEnum.Skipped;
                }

                // For encrypted or signed messages, or whenever SYS_ACT_DISCLAIMER_SIM_DIGSIGN is
                // set, the original message is attached as a message attachment and the content
                // updated before any body change.
                if (fork.Parser.IsEncrypted || fork.Parser.IsSigned || SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ACT_DISCLAIMER_SIM_DIGSIGN", false))
                {
                    pdi.AddAttribute("message", "Message is signed and/or encrypted, attaching original message");
                    fork.Parser.CreateAndAttachOriginalEmailMessage();
                    fork.Parser.UpdateForkContent();
                }

                // Attach mode writes the template's HTML or plain text into an attachment named by
                // the 'A' option and returns at once; the body is not touched.
                if (position == DisclaimerPositionEnum.Attach)
                {
                    using (MemoryStream stream = new MemoryStream())
                    {
                        string _mimeType = "";

                        // UTF-8 without a BOM. The last argument, true, leaves the memory stream
                        // open after the writer is disposed, which flushes it, so the stream can
                        // be rewound and attached.
                        using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false), 1024, true))
                        {
                            switch (attachFormat)
                            {
                                case AttachedDisclaimerFormatEnum.Html:
                                    _mimeType = "text/html";
                                    writer.Write(template.Html);
                                    break;

                                case AttachedDisclaimerFormatEnum.PlainText:
                                    _mimeType = "text/plain";
                                    writer.Write(template.Plain);
                                    break;
                            }
                        }
                        stream.Position = 0;
                        fork.Parser.AddAttachment(stream, _mimeType, attachedDisclaimerDisplayName);
                    }
                    return result;
                }

                // A message with no body gets an empty HTML body first, so the HTML section below
                // has something to insert into.
                if (fork.Parser.EmailBodyFormat == EmailBodyTypeEnum.Undefined)
                {
                    if (SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_DONT_CREATE_BODY", false))
                    {
                        pdi.AddAttribute("message", "Message does not have a body, skipping (MP_ACT_DISCLAIMER_DONT_CREATE_BODY set)");
                        return SecondaryActionResultEnum.Skipped;
                    }

                    pdi.AddAttribute("message", "Message does not have a body, creating new message with html body");
                    fork.Parser.AddEmailBody(EmailBodyTypeEnum.HtmlText);
                    fork.Parser.UpdateForkContent();
                }

                int startIndex = 0;
                int insertPosition = 0;
                int moveForwardChars = 0;
                StringBuilder sb = null;

                // Body contents are logged when any one of the three debug parameters is set.
                debug = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_DEBUG_HTML_DISCLAIMER", false) || SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_DEBUG_PLAIN_DISCLAIMER", false) || SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_DEBUG_RTF_DISCLAIMER", false);

                ignoreOnBehalf = SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_FIELDS_IGNORE_ONBEHALF", false);

                using (MergeFieldDecoder merger = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, null, null, fork.ProcessDocument))
                {
                    #region HTML
                    // The HTML part is edited in one of two places. For TNEF messages with RTF
                    // bytes, the RTF-embedded HTML is decoded with Encoding.Default. Otherwise the
                    // ordinary HTML body is used.
                    if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.HtmlText) > 0)
                    {
                        string templateHtml = template.Html;
                        string body = null;
                        if (fork.Parser.HasTnef && fork.Parser.RtfBodyBytes != null)
                        {
                            if (debug) _log.InfoFormat("Message body is RTF/HTML");
                            body = Encoding.Default.GetString(fork.Parser.RtfBodyBytes);
                            // With SYS_TNEF_HTMLRTF_TRIM_HTML_TAG, an opening <html ...> tag
                            // longer than 1000 characters causes every such tag to be replaced by
                            // a bare <html>. Only the first match is measured.
                            if(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_TNEF_HTMLRTF_TRIM_HTML_TAG", false))
                            {
                                Match match = Regex.Match(body, @"\<html [^>]+>", RegexOptions.IgnoreCase);
                                if (match.Success && !string.IsNullOrEmpty(match.Value) && match.Value.Length > 1000)
                                {
                                    _log.InfoFormat("Large <html> tag detected in RTF/HTML (>1000 bytes). Trimming it...");
                                    body = Regex.Replace(body, @"\<html [^>]+>", "<html>", RegexOptions.IgnoreCase);
                                }
                            }
                            // In the RTF-embedded case, CRLF pairs are removed from the template
                            // before it is wrapped.
                            templateHtml = templateHtml.Replace("\r\n", "");
                        }
                        else
                        {
                            if (debug) _log.InfoFormat("Message body is HTML");
                            body = fork.Parser.HtmlBody;
                        }

                        // The template is wrapped in a span with id ppe_<template id>.
                        // OldDisclaimerExistsHtml later searches for this id to detect an earlier
                        // insertion.
                        templateHtml = $"<SPAN id=\"ppe_{template.Id}\">\r\n{templateHtml}</SPAN>\r\n";

                        // HtmlBodyProperties splits the body into BeforeBodyContent, BodyContent
                        // and AfterBodyContent. The new body is rebuilt from these parts with the
                        // disclaimer placed in or around BodyContent.
                        HtmlBodyProperties props = new HtmlBodyProperties(_dsm, _installation, _log, body);
                        props.Debug = debug;

                        if (debug) _log.InfoFormat("Original message body:{0}", props.HtmlBody);
                        if (debug) _log.InfoFormat("Disclaimer:{0}", templateHtml);

                        sb = new StringBuilder();
                        sb.Append(props.BeforeBodyContent);
                        // The <!--ppd<id>--> comment comes right after the leading part in every
                        // branch. It is the second marker OldDisclaimerExistsHtml looks for.
                        sb.Append("<!--ppd" + template.Id.ToString() + "-->");

                        // Stationery mode writes the decoded template alone between the outer
                        // parts.
                        if (stationeryJSON)
                        {
                            // Every HTML branch decodes the same way. Merge values are
                            // HTML-encoded, orientation is right-to-left when the installation
                            // culture is right-to-left, and image links are then translated
                            // against the fork.
                            sb.Append(merger.TranslateHtmlImageLinks(fork, merger.DecodeFields(templateHtml, ignoreOnBehalf, MergeFieldTextFormatEnum.HtmlEncoded,
                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)));
                        }

                        else if (exitIfCodeSubject && props.TryGetCustomPosition(out startIndex))
                        {
                            // startIndex is an offset into BodyContent. Example: with 120,
                            // characters 0 to 119 are kept, then two <br /> by default, the
                            // disclaimer, zero <br /> by default, and the rest from 120 on.
                            pdi.AddAttribute("htmlCustomPosition", startIndex);

                            sb.Append(props.BodyContent.Substring(0, startIndex));
                            sb.Append(StringUtils.GenerateString("<br />", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_HTML_PREPEND_CUSTOM_TOP_LINEBREAKS", 2)));
                            sb.Append(merger.TranslateHtmlImageLinks(fork, merger.DecodeFields(templateHtml, ignoreOnBehalf, MergeFieldTextFormatEnum.HtmlEncoded,
                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)));
                            sb.Append(StringUtils.GenerateString("<br />", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_HTML_PREPEND_CUSTOM_BOTTOM_LINEBREAKS", 0)));
                            sb.Append(props.BodyContent.Substring(startIndex));
                        }
                        else if (position == DisclaimerPositionEnum.Prepend)
                        {
                            // Prepend writes the disclaimer, then
                            // MP_ACT_DISCLAIMER_HTML_PREPEND_LINEBREAKS (default 2) <br /> tags,
                            // then the body.
                            sb.Append(merger.TranslateHtmlImageLinks(fork, merger.DecodeFields(templateHtml, ignoreOnBehalf, MergeFieldTextFormatEnum.HtmlEncoded,
                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)));
                            sb.Append(StringUtils.GenerateString("<br />", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_HTML_PREPEND_LINEBREAKS", 2)));
                            sb.Append(props.BodyContent);
                        }
                        else
                        {
                            // Append is also the fallback for any other position value. It writes
                            // the body, MP_ACT_DISCLAIMER_HTML_APPEND_LINEBREAKS (default 2)
                            // breaks, then the disclaimer.
                            sb.Append(props.BodyContent);
                            sb.Append(StringUtils.GenerateString("<br />", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_HTML_APPEND_LINEBREAKS", 2)));
                            sb.Append(merger.TranslateHtmlImageLinks(fork, merger.DecodeFields(templateHtml, ignoreOnBehalf, MergeFieldTextFormatEnum.HtmlEncoded,
                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)));
                        }

                        sb.Append(props.AfterBodyContent);
                        // The rebuilt HTML is written back where it came from: as Encoding.Default
                        // bytes into the RTF body of a TNEF message, or as the HTML body
                        // otherwise. A SYS_*_MODIFY_METHOD parameter (default 0) selects the
                        // parser's apply method in each case.
                        if (fork.Parser.HasTnef && fork.Parser.RtfBodyBytes != null)
                        {
                            byte[] nb = Encoding.Default.GetBytes(sb.ToString());

                            int method = AlbeNix.Email.Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_TNEF_RTFHTML_MODIFY_METHOD", 0);
                            if (debug) _log.InfoFormat("Applying new RTF/HTML body using option {0}", method);

                            fork.Parser.SetRtfBodyEx(nb, method, 0, 0);
                        }
                        else
                        {
                            // The forced charset from SYS_DISCLAIMER_ENABLE_FORCE_CHARSET applies
                            // only to non-TNEF messages. An empty value leaves the encoding
                            // unchanged.
                            if (!fork.Parser.HasTnef)
                            {
                                string encoding = AlbeNix.Email.Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_DISCLAIMER_ENABLE_FORCE_CHARSET", "");
                                if (!string.IsNullOrEmpty(encoding))
                                {
                                    fork.Parser.EmailBodyEncoding = CharsetEncoding.GetEncodingSafe(encoding);
                                    _log.DebugFormat("Forcing HTML body charset '{0}'", CharsetEncoding.GetEncodingSafe(encoding).BodyName);
                                }
                            }
                            int method = AlbeNix.Email.Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_TNEF_HTML_MODIFY_METHOD", 0);
                            if (debug) _log.InfoFormat("Applying new HTML body using option {0}", method);

                            fork.Parser.SetHtmlBodyEx(sb.ToString(), method);
                        }

                        if (debug) _log.InfoFormat("New message body:{0}", sb.ToString());
                    }
                    #endregion
                    #region RTF or RTF-PLAIN
                    // This section covers TNEF messages with RTF bytes whose format has the
                    // rich-text or plain bit. A message whose format has both HTML and these bits
                    // is edited by both sections.
                    if (fork.Parser.HasTnef && fork.Parser.RtfBodyBytes != null)
                    {
                        if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.RichText) > 0 || (fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.PlainText) > 0)
                        {
                            // The whole RTF edit runs under the static mutex. If the mutex is not
                            // obtained within 30 seconds, the RTF part is left unchanged while the
                            // rest of the action continues.
                            if (staticMutex.WaitOne(new TimeSpan(0, 0, 30), false))
                            {
                                try
                                {
                                    if (debug) _log.InfoFormat("Message body is RTF or RTF/Plain");

                                    RtfBodyProperties props = new RtfBodyProperties(_dsm, _installation, _log, fork.Parser.RtfBodyBytes, true);
                                    props.Debug = debug;

                                    byte[] rtfBody = props.RtfBody;
                                    // Edits go into a clone so that rtfBody still holds the
                                    // untouched original. The Append branch needs that original to
                                    // insert it ahead of the disclaimer.
                                    byte[] newRtfBody = (byte[])rtfBody.Clone();

                                    string templateRtf = template.Rtf;

                                    if (debug) _log.InfoFormat("Original message body:{0}", fork.Parser.EmailBodyEncoding.GetString(rtfBody));
                                    if (debug) _log.InfoFormat("Disclaimer:{0}", templateRtf);

                                    using (RtfUtils rtfUtils = new RtfUtils())
                                    {
                                        // Three inserts go in at the same offset in reverse order:
                                        // bottom breaks, then the disclaimer, then top breaks.
                                        // Each insert pushes the earlier ones forward, so the
                                        // result reads top breaks, disclaimer, bottom breaks.
                                        // moveForwardChars sums the bottom-break count and the
                                        // plain length of the disclaimer.
                                        if (exitIfCodeSubject && props.TryGetCustomPosition(out startIndex))
                                        {
                                            pdi.AddAttribute("rtfCustomPosition", startIndex);

                                            newRtfBody = rtfUtils.rtf_text_insert(newRtfBody, Encoding.Default.GetBytes(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_RTF_PREPEND_CUSTOM_BOTTOM_LINEBREAKS", 0))), startIndex);
                                            newRtfBody = rtfUtils.rtf_rtf_insert(newRtfBody, Encoding.Default.GetBytes(merger.DecodeFields(templateRtf, ignoreOnBehalf, MergeFieldTextFormatEnum.Rtf,
                                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)), startIndex);

                                            newRtfBody = rtfUtils.rtf_text_insert(newRtfBody, Encoding.Default.GetBytes(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_RTF_PREPEND_CUSTOM_TOP_LINEBREAKS", 2))), startIndex);

                                            insertPosition = startIndex;
                                            moveForwardChars += SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_RTF_PREPEND_CUSTOM_BOTTOM_LINEBREAKS", 0);
                                            moveForwardChars += rtfUtils.RtfToPlain(merger.DecodeFields(templateRtf, ignoreOnBehalf, MergeFieldTextFormatEnum.Rtf,
                                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)).Length;
                                        }
                                        else if (position == DisclaimerPositionEnum.Prepend)
                                        {
                                            // Breaks go in at startIndex and the disclaimer at
                                            // offset 0. The disclaimer ends up ahead of the breaks
                                            // and the body. moveForwardChars gets the break count
                                            // plus the disclaimer's plain length.
                                            newRtfBody = rtfUtils.rtf_text_insert(newRtfBody, Encoding.Default.GetBytes(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_RTF_PREPEND_LINEBREAKS", 2))), startIndex);
                                            newRtfBody = rtfUtils.rtf_rtf_insert(newRtfBody, Encoding.Default.GetBytes(merger.DecodeFields(templateRtf, ignoreOnBehalf, MergeFieldTextFormatEnum.Rtf,
                                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)), 0);

                                            moveForwardChars += SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_RTF_PREPEND_LINEBREAKS", 2);
                                            moveForwardChars += rtfUtils.RtfToPlain(merger.DecodeFields(templateRtf, ignoreOnBehalf, MergeFieldTextFormatEnum.Rtf,
                                                _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)).Length;
                                        }
                                        else if (position == DisclaimerPositionEnum.Append)
                                        {
                                            // Append is built the other way round. The breaks are
                                            // put at the start of the decoded disclaimer, and the
                                            // original body is then inserted at offset 0 of that,
                                            // giving body, breaks, disclaimer. Example: the
                                            // default of 2 gives "\r\n\r\n". moveForwardChars
                                            // stays 0.
                                            string appen = StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_RTF_APPEND_LINEBREAKS", 2));
                                            if (appen.Length > 0)
                                            {
                                                newRtfBody = rtfUtils.rtf_text_insert(Encoding.Default.GetBytes(merger.DecodeFields(templateRtf, ignoreOnBehalf, MergeFieldTextFormatEnum.Rtf,
                                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight)), Encoding.Default.GetBytes(appen), 0);
                                            }
                                            else
                                            {
                                                newRtfBody = Encoding.Default.GetBytes(merger.DecodeFields(templateRtf, ignoreOnBehalf, MergeFieldTextFormatEnum.Rtf,
                                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight));

                                            }

                                            // Here the disclaimer RTF is the target and rtfBody is
                                            // inserted into it, unlike the other branches, which
                                            // insert into the message body.
                                            newRtfBody = rtfUtils.rtf_rtf_insert(newRtfBody, rtfBody, 0);
                                        }

                                        // An RTF/plain body (the plain bit is set) is converted
                                        // back to plain-style RTF after the insert.
                                        if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.PlainText) > 0)
                                        {
                                            if (debug) _log.InfoFormat("Converting RTF to RTF/Plain");

                                            newRtfBody = Encoding.Default.GetBytes(rtfUtils.RtfContentToPlainRtf(Encoding.Default.GetString(newRtfBody)));
                                        }

                                        newRtfBody = RtfBodyProperties.RtfBodyRestoreProtect(newRtfBody, Encoding.Default);

                                        if (debug && moveForwardChars > 0) _log.InfoFormat("Advancing RTF attachment placeholders {0} characters from position {1}.", moveForwardChars, insertPosition);

                                        int method = AlbeNix.Email.Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_TNEF_RTF_MODIFY_METHOD", 0);
                                        if (debug) _log.InfoFormat("Applying new RTF body using option {0}", method);

                                        // insertPosition and moveForwardChars stay 0 unless the
                                        // custom or prepend branch set them. SetRtfBodyEx uses
                                        // them to shift attachment placeholders, and
                                        // SYS_TNEF_RTF_MODIFY_METHOD (default 0) picks its method.
                                        fork.Parser.SetRtfBodyEx(newRtfBody, method, insertPosition, moveForwardChars);

                                        if (debug) _log.InfoFormat("New message body:{0}", fork.Parser.EmailBodyEncoding.GetString(newRtfBody));
                                    }
                                }
                                finally
                                {
                                    staticMutex.ReleaseMutex();
                                }
                            }
                        }
                    }
                    #endregion
                    #region PLAIN

                    // This section covers non-TNEF messages, and TNEF ones without RTF bytes, that
                    // have a plain-text part. It mirrors the HTML layout with "\r\n" in place of
                    // <br /> and has no marker comment.
                    if (!fork.Parser.HasTnef || (fork.Parser.HasTnef && fork.Parser.RtfBodyBytes == null))
                    {
                        if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.PlainText) > 0)
                        {

                            if (debug) _log.InfoFormat("Message body is plain text");
                            PlainTextBodyProperties props = new PlainTextBodyProperties(_dsm, _installation, _log, fork.Parser.PlainTextBody);
                            string templatePlain = template.Plain;
                            props.Debug = debug;

                            if (debug) _log.InfoFormat("Original message body:{0}", props.PlainTextBody);
                            if (debug) _log.InfoFormat("Disclaimer:{0}", templatePlain);

                            sb = new StringBuilder();

                            if (exitIfCodeSubject && props.TryGetCustomPosition(out startIndex))
                            {
                                pdi.AddAttribute("plainCustomPosition", startIndex);

                                // Example: with startIndex 40, the first 40 characters are kept,
                                // then two CRLFs (the top default), the disclaimer, zero CRLFs
                                // (the bottom default), and the rest of the body.
                                sb.Append(props.PlainTextBody.Substring(0, startIndex));
                                sb.Append(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_PLAIN_PREPEND_CUSTOM_TOP_LINEBREAKS", 2)));
                                sb.Append(merger.DecodeFields(templatePlain, ignoreOnBehalf, MergeFieldTextFormatEnum.PlainText,
                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight));
                                sb.Append(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_PLAIN_PREPEND_CUSTOM_BOTTOM_LINEBREAKS", 0)));
                                sb.Append(props.PlainTextBody.Substring(startIndex));
                            }
                            else if (position == DisclaimerPositionEnum.Prepend)
                            {
                                sb.Append(merger.DecodeFields(templatePlain, ignoreOnBehalf, MergeFieldTextFormatEnum.PlainText,
                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight));
                                sb.Append(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_PLAIN_PREPEND_LINEBREAKS", 2)));
                                sb.Append(props.PlainTextBody);
                            }
                            else if (position == DisclaimerPositionEnum.Append)
                            {
                                sb.Append(props.PlainTextBody);
                                sb.Append(StringUtils.GenerateString("\r\n", SystemParameters.GetSystemParameter(_dsm, _installation, "MP_ACT_DISCLAIMER_PLAIN_APPEND_LINEBREAKS", 2)));
                                sb.Append(merger.DecodeFields(templatePlain, ignoreOnBehalf, MergeFieldTextFormatEnum.PlainText,
                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight));
                            }

                            // The same SYS_DISCLAIMER_ENABLE_FORCE_CHARSET override as the HTML
                            // section, applied before the new plain body is set.
                            string encodes = AlbeNix.Email.Engine.Common.SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_DISCLAIMER_ENABLE_FORCE_CHARSET", "");
                            if (!string.IsNullOrEmpty(encodes))
                            {
                                fork.Parser.EmailBodyEncoding = CharsetEncoding.GetEncodingSafe(encodes);
                                _log.DebugFormat("Forcing text body charset '{0}'", CharsetEncoding.GetEncodingSafe(encodes).BodyName);
                            }

                            fork.Parser.PlainTextBody = sb.ToString();

                            if (debug) _log.InfoFormat("New message body:{0}", sb.ToString());
                        }
                    }
                    #endregion

                    // A single UpdateForkContent commits the changes from all three sections.
                    fork.Parser.UpdateForkContent();
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddDisclaimer failed", ex);

                #region DEBUG CAPTURE
                // On failure, DebugEmailCapture may save the message for debugging. An error while
                // saving is only logged and does not change the Fail result.
                try
                {
                    if (DebugEmailCapture.AfterError(_dsm, _installation, cmd, fork)) _log.DebugFormat("PostCategorizeCommandProcessor: Debug message saved after error");
                }
                catch (Exception ex2)
                {
                    _log.Error("PostCategorizeCommandProcessor: Failed to save debug message", ex2);
                }
                #endregion

                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Returns true when any body part the message has shows the template. The plain, RTF and
        /// HTML checks run only for bits set in EmailBodyFormat, and the first match wins.
        /// </summary>
        private static bool OldDisclaimerExists(IEmailMessageFork fork, ITemplate template)
        {
            if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.PlainText) != 0 && OldDisclaimerExistsPlainText(fork, template)) return true;
            if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.RichText) != 0 && OldDisclaimerExistsRtf(fork, template)) return true;
            if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.HtmlText) != 0 && OldDisclaimerExistsHtml(fork, template)) return true;
            return false;
        }

        /// <summary>
        /// Looks for the span id or the marker comment written by the HTML insertion. If neither is
        /// found, it falls back to the text comparison on the plain body.
        /// </summary>
        private static bool OldDisclaimerExistsHtml(IEmailMessageFork fork, ITemplate template)
        {
            string body = fork.Parser.HtmlBody;
            // Only the first and last 5000 characters of a body longer than 10000 are searched.
            // Example: a 30000-character body is reduced to 10000.
            if (body.Length > 10000) body = body.Substring(0, 5000) + body.Substring(body.Length - 5000);

            // Lower-casing and removing spaces turns <SPAN id="ppe_5"> into <spanid="ppe_5">,
            // which is the form the search below expects.
            body = body.ToLower();
            while (body.Contains(" ")) body = body.Replace(" ", "");
            body = body.Replace("&nbsp;", "");

            if (body.IndexOf($"<spanid=\"ppe_{template.Id}") != -1) return true;
            if (body.IndexOf("<!--ppd" + template.Id.ToString()) != -1) return true;

            // Even without the HTML markers, a match on the plain-text body counts as present.
            return OldDisclaimerExistsPlainText(fork, template);
        }

        private static bool OldDisclaimerExistsRtf(IEmailMessageFork fork, ITemplate template)
        {
            return OldDisclaimerExistsPlainText(fork, template);
        }

        /// <summary>
        /// Compares the template's plain text with the plain body, ignoring merge fields and case.
        /// Both strings pass through the same ReplaceCharacters call with space, CR, LF, '&lt;',
        /// '&gt;' and '/', so they are compared on equal terms.
        /// </summary>
        private static bool OldDisclaimerExistsPlainText(IEmailMessageFork fork, ITemplate template)
        {
            string body = fork.Parser.PlainTextBody;
            string tempBoo = template.Plain;
            // Every merge field of the form %[...]% becomes '|', splitting the template into its
            // fixed pieces. Example: "Sent by %[name]% today" yields the two pieces around the
            // field.
            string more = Regex.Replace(tempBoo, @"%\[.+?]%", "|");
            more = StringUtils.ReplaceCharacters(more, " \r\n<>/".ToCharArray()).ToLower();
            body = StringUtils.ReplaceCharacters(body, " \r\n<>/".ToCharArray()).ToLower();

            // An empty or whitespace-only plain template is never reported as present.
            if (string.IsNullOrEmpty(more.Trim())) return false;

            // Every piece must occur in the body, otherwise the result is false. Pieces longer
            // than 20 characters are matched on their first 20 only.
            foreach (string part in more.Split('|'))
            {
                if (part.Length > 20)
                {
                    if (body.Contains(part.Substring(0, 20))) continue;
                }
                else
                {
                    if (body.Contains(part)) continue;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Decodes a template's Subject into a tag and puts it in front of the subject when
        /// actionData starts with 'P', otherwise after it. The rest of actionData is the template
        /// id. Example: "P5" with tag "[EXT] " turns "Hello" into "[EXT] Hello". A non-numeric id
        /// or a missing template leaves the subject as it is and returns Success.
        /// </summary>
        public SecondaryActionResultEnum AddTagToSubject(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                int templateId = 0;
                if (Int32.TryParse(actionData.Substring(1), out templateId))
                {
                    using (TableTemplate table = new TableTemplate(_installation, _dsm))
                    {
                        ITemplate template = table.GetTemplateByID(templateId);
                        if (template != null)
                        {
                            using (MergeFieldDecoder merger = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, null, null, fork.ProcessDocument))
                            {
                                string tagString = merger.DecodeFields(template.Subject, true, MergeFieldTextFormatEnum.PlainText,
                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight);

                                // An empty actionData has already thrown at Substring(1) above, so
                                // this check always has a first character.
                                if (actionData.Substring(0, 1).Equals("P"))
                                {
                                    fork.Parser.Subject = fork.Parser.Subject.Insert(0, tagString);
                                }
                                else
                                {
                                    fork.Parser.Subject = fork.Parser.Subject + tagString;
                                }
                                fork.Parser.UpdateForkContent();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddTagToSubject failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Replaces text in the subject using entries of the form search¬replacement¬flag, where a
        /// flag of "T" means case-sensitive and anything else case-insensitive. AddDisclaimer also
        /// calls this with an empty replacement to delete a subject code.
        /// </summary>
        public SecondaryActionResultEnum ReplaceWordInSubject(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            string[] tokens;
            int matchIndex;

            try
            {
                foreach (string subaction in actionData.Split('|'))
                {
                    tokens = subaction.Split('¬');
                    // Entries without exactly three parts, or with an empty search text, are
                    // ignored. An empty search would otherwise match at every position.
                    if (tokens.Length == 3 && !String.IsNullOrEmpty(tokens[0]))
                    {
                        if (tokens[2].Equals("T"))
                        {
                            matchIndex = fork.Parser.Subject.IndexOf(tokens[0]);
                            while (matchIndex != -1)
                            {
                                // After each replacement the search resumes after the inserted
                                // text, so a replacement that contains the search text is not
                                // matched again. Example: "a¬aa¬T" on "abc" gives "aabc", then the
                                // search resumes at index 2 and finds nothing.
                                fork.Parser.Subject = fork.Parser.Subject.Substring(0, matchIndex) + tokens[1] + fork.Parser.Subject.Substring(matchIndex + tokens[0].Length);
                                fork.Parser.UpdateForkContent();
                                // The loop stops once the subject ends at or before the last match
                                // position, for example when an empty replacement removed the
                                // subject's tail.
                                if (fork.Parser.Subject.Length <= matchIndex) break;
                                matchIndex = fork.Parser.Subject.IndexOf(tokens[0], matchIndex + tokens[1].Length);
                            }
                        }
                        else
                        {
                            // Matches are found in upper-cased copies, but the replacement is
                            // applied to the original subject. Text outside the matches keeps its
                            // casing.
                            matchIndex = fork.Parser.Subject.ToUpper().IndexOf(tokens[0].ToUpper());
                            while (matchIndex != -1)
                            {
                                fork.Parser.Subject = fork.Parser.Subject.Substring(0, matchIndex) + tokens[1] + fork.Parser.Subject.Substring(matchIndex + tokens[0].Length);
                                fork.Parser.UpdateForkContent();
                                if (fork.Parser.Subject.Length <= matchIndex) break;
                                matchIndex = fork.Parser.Subject.ToUpper().IndexOf(tokens[0].ToUpper(), matchIndex + tokens[1].Length);
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("ReplaceWordInSubject failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Attaches a vCard built from the sender's directory object as text/x-vcard, named after
        /// the sender's displayName attribute with a .vcf extension. Without a directory object it
        /// only records a message and returns Success.
        /// </summary>
        public SecondaryActionResultEnum AttachvCard(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                if (cmd.Sender.LdapObject != null)
                {
                    vCard vcard = new vCard(_installation.Culture, cmd.Sender.LdapObject);
                    // Field names listed in SYS_VCARD_EXCLUDE_LIST are left out of the card. The
                    // default is an empty list, which excludes nothing.
                    vcard.ExcludeField(new List<string>(SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_VCARD_EXCLUDE_LIST", new string[0])));

                    using (MemoryStream ms = new MemoryStream(Encoding.Default.GetBytes(vcard.ToString())))
                    {
                        fork.Parser.AddAttachment(ms, "text/x-vcard", string.Format("{0}.vcf", ADCache.GetAttribute(cmd.Sender.LdapObject, "displayName")));
                    }
                    fork.Parser.UpdateForkContent();
                }
                else
                {
                    pdi.AddAttribute("message", "No user path found, unable to add vCard");
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AttachvCard failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// TNEF messages are Skipped; for all others the parser converts the body to plain text and
        /// the content is updated.
        /// </summary>
        public SecondaryActionResultEnum ConvertBodyToPlainText(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                if (fork.Parser.HasTnef)
                {
                    pdi.AddAttribute("message", "Cannot convert body to plain text on TNEF encoded messages");
                    result = SecondaryActionResultEnum.Skipped;
                }
                else
                {
                    fork.Parser.ConvertBodyToPlainText();
                    fork.Parser.UpdateForkContent();
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("ConvertBodyToPlainText failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Each "Name:Value" entry becomes a header X-Name with value Value. Entries without a
        /// colon are ignored.
        /// </summary>
        public SecondaryActionResultEnum AddXHeader(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            string headerName, headerValue;

            try
            {
                foreach (string subactionheader in actionData.Split('|'))
                {
                    if (subactionheader.Contains(":"))
                    {
                        // The split is at the first colon only, so values may contain colons.
                        // Example: "Route:a:b" gives X-Route: a:b.
                        headerName = subactionheader.Substring(0, subactionheader.IndexOf(":"));
                        headerValue = subactionheader.Substring(subactionheader.IndexOf(":") + 1);

                        fork.Parser.AddXHeader("X-" + headerName, headerValue);
                        fork.Parser.UpdateForkContent();
                    }
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddXHeader failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Removes the read-receipt request when one is present.
        /// </summary>
        public SecondaryActionResultEnum RemoveReadRequest(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                if (fork.Parser.HasReadReceipt)
                {
                    fork.Parser.RemoveReadRequest();
                }
                // The content is rewritten even when no read receipt was requested.
                fork.Parser.UpdateForkContent();
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("RemoveReadRequest failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Sets DSN reporting to NEVER on every envelope recipient of this fork. Only the recipient
        /// objects change; the parser content is not touched.
        /// </summary>
        public SecondaryActionResultEnum RemoveDeliveryRequest(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                foreach (IAlbeNixUser recip in fork.Recipients)
                {
                    recip.EmailAddress.Reports = RecipientDsnRequestedEnum.NEVER;
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("RemoveDeliveryRequest failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Replaces eligible attachments with zip archives. With 'O', all of them go into one
        /// archive named by the decoded option text; otherwise each becomes its own .zip. 'M', 'N'
        /// and 'S' set the compression level, 'D' the method and 'P' a password. Eligible means not
        /// embedded, not an attached message, not already a zip, with a short name, and not inline
        /// unless inline compression is on.
        /// </summary>
        public SecondaryActionResultEnum CompressAttachments(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            bool compressAll;
            string zipFilename, pwd;
            ZipCompressionLevelEnum zipCompressionLevel;
            ZipCompressionMethodEnum zipCompressionMethod;

            bool encodeInline;

            MergeFieldDecoder merger;

            List<IEmailAttachment> compressed;
            List<KeyValuePair<string, byte[]>> zipFiles;

            try
            {
                // A message without attachments returns Success at once, before any option is
                // parsed.
                if (!fork.Parser.HasAttachments) return result;

                compressAll = false;
                zipFilename = "";
                pwd = "";
                zipCompressionLevel = ZipCompressionLevelEnum.Normal;
                zipCompressionMethod = ZipCompressionMethodEnum.Deflated;

                // && binds tighter than ||. Inline parts are compressed when the HTML parameter is
                // on, or when the body format is anything other than exactly HtmlText and the
                // non-HTML parameter is on. Example: an HtmlText body with only
                // SYS_ACT_COMPRESS_INLINE_NON_HTML set gives false.
                encodeInline = fork.Parser.EmailBodyFormat != EmailBodyTypeEnum.HtmlText &&
                    SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ACT_COMPRESS_INLINE_NON_HTML", false) ||
                    SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ACT_COMPRESS_INLINE_HTML", false);

                foreach (string subaction in actionData.Split('|'))
                {
                    if (subaction.Length > 0)
                    {
                        switch (subaction[0])
                        {
                            case 'O':
                                compressAll = true;
                                zipFilename = subaction.Substring(1);
                                // The archive name may contain merge fields. After decoding,
                                // invalid file-name characters become '_'.
                                using (merger = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, null, null, fork.ProcessDocument))
                                {
                                    zipFilename = merger.DecodeFields(zipFilename, true, MergeFieldTextFormatEnum.PlainText,
                                    _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight);
                                }
                                zipFilename = StringUtils.ReplaceCharacters(zipFilename, Path.GetInvalidFileNameChars(), "_");
                                break;
                            case 'M':
                                zipCompressionLevel = ZipCompressionLevelEnum.Highest;
                                break;
                            case 'N':
                                zipCompressionLevel = ZipCompressionLevelEnum.Normal;
                                break;
                            case 'S':
                                zipCompressionLevel = ZipCompressionLevelEnum.Stored;
                                break;
                            case 'D':
                                zipCompressionMethod = ZipCompressionMethodEnum.Default;
                                break;
                            case 'P':
                                pwd = subaction.Substring(1);
                                break;
                        }
                    }
                }

                compressed = new List<IEmailAttachment>();

                if (compressAll)
                {
                    zipFiles = new List<KeyValuePair<string, byte[]>>();
                    foreach (IEmailAttachment attachment in fork.Parser.Attachments)
                    {
                        // Embedded parts are skipped first, so they are never compressed, whatever
                        // the inline setting.
                        if (attachment.IsEmbedded) continue;
                        if (!attachment.IsInline || encodeInline)
                        {
                            if (!attachment.IsEmailMessage && !attachment.IsZipArchive && !String.IsNullOrEmpty(attachment.ShortName))
                            {
                                zipFiles.Add(new KeyValuePair<string, byte[]>(attachment.DisplayName, attachment.Content));
                                compressed.Add(attachment);
                            }
                        }
                    }

                    // The combined archive is added only when at least one attachment qualified;
                    // the originals are removed further down.
                    if (zipFiles.Count > 0)
                    {
                        using (Stream stream = ZipArchive.Compress(zipFiles, zipCompressionMethod, zipCompressionLevel, pwd))
                        {
                            fork.Parser.AddAttachment(stream, "application/x-zip-compressed", zipFilename);
                        }
                    }
                }
                else
                {
                    foreach (IEmailAttachment attachment in fork.Parser.Attachments)
                    {
                        if (attachment.IsEmbedded) continue;
                        if (!attachment.IsInline || encodeInline)
                        {
                            if (!attachment.IsEmailMessage && !attachment.IsZipArchive && !String.IsNullOrEmpty(attachment.ShortName))
                            {
                                // The per-file archive name is the display name, or the short name
                                // when that is empty, with its extension changed. Example:
                                // report.pdf becomes report.zip. The entry inside the archive
                                // keeps the display name.
                                zipFilename = Path.ChangeExtension(String.IsNullOrEmpty(attachment.DisplayName) ? attachment.ShortName : attachment.DisplayName, ".zip");

                                using (Stream stream = ZipArchive.Compress(new List<KeyValuePair<string, byte[]>>(new KeyValuePair<string, byte[]>[]
                                { new KeyValuePair<string, byte[]>(attachment.DisplayName, attachment.Content) }),
                                    zipCompressionMethod, zipCompressionLevel, pwd))
                                {
                                    fork.Parser.AddAttachment(stream, "application/x-zip-compressed", zipFilename);
                                }
                                compressed.Add(attachment);
                            }
                        }
                    }
                }

                // Originals are removed only after the loop, and one UpdateForkContent then
                // commits both the new archives and the removals.
                if (compressed.Count > 0)
                {
                    foreach (IEmailAttachment attachment in compressed)
                    {
                        fork.Parser.RemoveAttachment(attachment);
                    }
                    fork.Parser.UpdateForkContent();
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("CompressAttachments failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Expands zip attachments into their files and removes each archive that produced at least
        /// one file. 'O' expands every archive regardless of size and 'R' also expands zips found
        /// inside. Any other entry is taken as size criteria applied to an archive's total
        /// uncompressed size.
        /// </summary>
        public SecondaryActionResultEnum DecompressAttachments(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            bool decompressAll, decompressRecursive;
            List<string> sizeData;
            IDictionary<IEmailAttachment, ZipArchive> attachments;
            ZipArchive zipArchive;
            SizeOperatorEnum sizeOp;
            long size1, size2;
            List<IEmailAttachment> decompressed;

            try
            {
                if (!fork.Parser.HasAttachments) return result;

                decompressAll = false;
                decompressRecursive = false;
                sizeData = null;

                foreach (string subaction in actionData.Split('|'))
                {
                    if (subaction.Length > 0)
                    {
                        switch (subaction[0])
                        {
                            case 'O':
                                decompressAll = true;
                                break;
                            case 'R':
                                decompressRecursive = true;
                                break;
                            default:
                                // Entries not starting with 'O' or 'R' are kept in order. The
                                // first holds the operator, and the second the upper bound when
                                // the operator needs one.
                                if (sizeData == null) sizeData = new List<string>();
                                sizeData.Add(subaction);
                                break;
                        }
                    }
                }

                attachments = new Dictionary<IEmailAttachment, ZipArchive>();

                foreach (IEmailAttachment attachment in fork.Parser.Attachments)
                {
                    // Only file attachments that are zip archives are opened, each as a ZipArchive
                    // over a memory stream of its content.
                    if (!attachment.IsEmbedded && !attachment.IsInline && !attachment.IsEmailMessage && attachment.IsZipArchive)
                    {
                        zipArchive = new ZipArchive(new MemoryStream(attachment.Content));
                        attachments.Add(attachment, zipArchive);
                    }
                }

                sizeOp = SizeOperatorEnum.Any;
                size1 = 0;
                size2 = 0;

                if (!decompressAll && sizeData != null)
                {
                    // The first criteria entry is an operator character, a two-letter unit and a
                    // number. Example: "<op>KB500" gives 500 KB. Any unit other than "KB" is taken
                    // as megabytes.
                    sizeOp = EnumParsers.GetSizeOperator(sizeData[0][0]);
                    size1 = Conversions.GetByteSize(Convert.ToInt32(sizeData[0].Substring(3)), sizeData[0].Substring(1, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte);

                    size2 = 0;
                    if (sizeOp == SizeOperatorEnum.Between || sizeOp == SizeOperatorEnum.Outside)
                    {
                        // The second entry has no operator character, only a unit and a number.
                        // Example: "MB2" gives 2 MB as the upper bound.
                        size2 = Conversions.GetByteSize(Convert.ToInt32(sizeData[1].Substring(2)), sizeData[1].Substring(0, 2).Equals("KB") ? SizeUnitEnum.KiloByte : SizeUnitEnum.MegaByte);
                    }
                }

                decompressed = new List<IEmailAttachment>();
                List<IEmailAttachment> decompressedArchives = new List<IEmailAttachment>();
                foreach (KeyValuePair<IEmailAttachment, ZipArchive> pair in attachments)
                {
                    // Each archive is passed on its own, so an archive that fails the size test
                    // stays while qualifying ones are replaced.
                    List<IEmailAttachment> files = DecompressAttachmentsZip(new Dictionary<IEmailAttachment, ZipArchive> { { pair.Key, pair.Value } }, decompressAll, decompressRecursive, sizeOp, size1, size2);
                    if (files.Count > 0)
                    {
                        decompressed.AddRange(files);
                        decompressedArchives.Add(pair.Key);
                    }
                }

                if (decompressed.Count > 0)
                {
                    foreach (IEmailAttachment attachment in decompressed)
                    {
                        using (MemoryStream memStream = new MemoryStream(attachment.Content))
                        {
                            fork.Parser.AddAttachment(memStream, attachment.ContentType, attachment.DisplayName);
                        }
                    }
                    // Archives are removed only after all extracted files are added. An archive
                    // whose files were all filtered out is not in decompressedArchives and stays.
                    foreach (IEmailAttachment archive in decompressedArchives)
                    {
                        fork.Parser.RemoveAttachment(archive);
                    }
                    fork.Parser.UpdateForkContent();
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("CompressAttachments failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Returns the files inside each archive as new attachments. Unless decompressAll is set,
        /// the size test is applied to the sum of uncompressed sizes of all files in the archive.
        /// Operators not listed below, such as Any, let every archive through.
        /// </summary>
        public List<IEmailAttachment> DecompressAttachmentsZip(IDictionary<IEmailAttachment, ZipArchive> attachments, bool decompressAll, bool recursive, SizeOperatorEnum sizeOp, long size1, long size2)
        {
            List<IEmailAttachment> attachmentList = new List<IEmailAttachment>();

            long uncompressedSize;
            foreach (KeyValuePair<IEmailAttachment, ZipArchive> pair in attachments)
            {
                // The total is summed file by file from the archive directory, without extracting
                // anything.
                if (!decompressAll)
                {
                    uncompressedSize = 0;
                    for (int i = 0; i < pair.Value.FileCount; i++)
                    {
                        uncompressedSize += pair.Value.GetFileUncompressedSize(i);
                    }

                    switch (sizeOp)
                    {
                        case SizeOperatorEnum.LessThan:
                            // The limits are inclusive on the passing side. LessThan keeps totals
                            // up to size1, GreaterThan keeps totals from size1 up, Between keeps
                            // size1 to size2, and Outside drops size1 to size2. Example: Between
                            // 100 KB and 2 MB drops a 3 MB archive.
                            if (uncompressedSize > size1) continue;
                            break;
                        case SizeOperatorEnum.GreaterThan:
                            if (uncompressedSize < size1) continue;
                            break;
                        case SizeOperatorEnum.Outside:
                            if (uncompressedSize >= size1 && uncompressedSize <= size2) continue;
                            break;
                        case SizeOperatorEnum.Between:
                            if (uncompressedSize < size1 || uncompressedSize > size2) continue;
                            break;
                    }
                }

                for (int i = 0; i < pair.Value.FileCount; i++)
                {
                    string fileName = pair.Value.GetFileName(i);

                    using (Stream stream = pair.Value.GetFileReadStream(i))
                    {
                        using (StreamEx reader = new StreamEx(stream))
                        {
                            byte[] data = reader.ReadAll();
                            IEmailAttachment attachment = new EmailAttachment("application/octet-stream", fileName, fileName, false, false, false, data, null);

                            // With recursion, a file that is itself a zip is opened and its
                            // contents are returned in its place. The archive file itself is not
                            // added.
                            if (recursive && attachment.IsZipArchive)
                            {
                                Dictionary<IEmailAttachment, ZipArchive> attachments2 = new Dictionary<IEmailAttachment, ZipArchive>();
                                attachments2.Add(attachment, new ZipArchive(new MemoryStream(data)));

                                // The same size criteria apply to the inner archive, so an inner
                                // zip that fails the test contributes nothing at all.
                                attachmentList.AddRange(DecompressAttachmentsZip(attachments2, decompressAll, true, sizeOp, size1, size2));
                            }
                            else
                            {
                                attachmentList.Add(attachment);
                            }
                        }
                    }
                }
            }
            return attachmentList;
        }

        /// <summary>
        /// Attaches each '|'-separated file path as application/octet-stream, named after its file
        /// name, then updates the content once.
        /// </summary>
        public SecondaryActionResultEnum AddAttachments(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                foreach (string newAttach in actionData.Split('|'))
                {
                    // Each entry is used as a path exactly as given. A path that cannot be read
                    // throws and fails the action.
                    fork.Parser.AddAttachment(newAttach, "application/octet-stream", Path.GetFileName(newAttach));
                }

                fork.Parser.UpdateForkContent();
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("AddAttachments failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Removes attachments selected by the options. 'I' selects inline ones and 'N' non-inline
        /// ones. 'F&lt;id&gt;' further limits both to attachments the filter reports as present.
        /// Embedded parts and attached messages are never removed. Example: "N|F3" removes
        /// non-inline attachments that exist in filter 3.
        /// </summary>
        public SecondaryActionResultEnum RemoveAttachments(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            bool removeInline, removeFiletype, useFilter;
            int filterId;
            List<IEmailAttachment> remove;
            Filter filter;

            try
            {
                // A message without attachments returns Success before the options are parsed.
                if (!fork.Parser.HasAttachments) return result;

                removeInline = false;
                removeFiletype = false;
                useFilter = false;
                filterId = 0;

                foreach (string subaction in actionData.Split('|'))
                {
                    switch (subaction[0])
                    {
                        case 'I':
                            removeInline = true;
                            break;
                        case 'N':
                            removeFiletype = true;
                            break;
                        case 'F':
                            useFilter = true;
                            filterId = Convert.ToInt32(subaction.Substring(1));
                            break;
                    }
                }

                remove = new List<IEmailAttachment>();

                using (filter = new Filter(_log, _dsm, _installation))
                {
                    foreach (IEmailAttachment attachment in fork.Parser.Attachments)
                    {
                        if (attachment.IsEmbedded) continue;
                        if (attachment.IsEmailMessage) continue;

                        if (useFilter)
                        {
                            // Attachments not found in the filter are skipped before the inline
                            // test.
                            if (!filter.ExistsInFilter(filterId, attachment, pdi))
                                continue;
                        }

                        // With neither 'I' nor 'N' nothing is removed, even when a filter is
                        // given.
                        if (attachment.IsInline && removeInline != false || !attachment.IsInline && removeFiletype != false)
                        {
                            remove.Add(attachment);
                        }
                    }
                }

                if (remove.Count > 0)
                {
                    foreach (IEmailAttachment attach in remove)
                    {
                        fork.Parser.RemoveAttachment(attach);
                    }
                    fork.Parser.UpdateForkContent();
                }

            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("RemoveAttachments failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Exactly "L", "N" or "H" sets the priority to Low, Normal or High. Any other value leaves
        /// the priority as it is.
        /// </summary>
        public SecondaryActionResultEnum ChangePriority(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                switch (actionData)
                {
                    case "L":
                        fork.Parser.Priority = EmailPriorityEnum.Low;
                        break;
                    case "N":
                        fork.Parser.Priority = EmailPriorityEnum.Normal;
                        break;
                    case "H":
                        fork.Parser.Priority = EmailPriorityEnum.High;
                        break;
                }

                // The content is rewritten whether or not the priority changed.
                fork.Parser.UpdateForkContent();
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("ChangePriority failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// 'E&lt;address&gt;' sets a literal From.
        /// </summary>
        public SecondaryActionResultEnum ChangeFromAddress(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                EmailAddress from = null;

                switch (actionData[0])
                {
                    case 'E':
                        from = new EmailAddress(actionData.Substring(1));
                        break;
                    case 'D':
                        // 'D<domain>' keeps the sender's display name and local part and swaps the
                        // domain. Example: local part sales with "Dnewdomain" gives
                        // sales@newdomain.
                        from = new EmailAddress(cmd.Sender.EmailAddress.DisplayName, string.Format("{0}@{1}", cmd.Sender.EmailAddress.EmailLocalPart, actionData.Substring(1)));
                        break;
                }

                fork.Parser.From = from;
                fork.Parser.UpdateForkContent();
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("ChangeFromAddress failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Offers the same 'E' and 'D' choice as ChangeFromAddress for the Reply-To address.
        /// </summary>
        public SecondaryActionResultEnum ChangeReplyToAddress(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            try
            {
                EmailAddress replyTo = null;

                switch (actionData[0])
                {
                    case 'E':
                        replyTo = new EmailAddress(actionData.Substring(1));
                        break;
                    case 'D':
                        replyTo = new EmailAddress(cmd.Sender.EmailAddress.DisplayName, string.Format("{0}@{1}", cmd.Sender.EmailAddress.EmailLocalPart, actionData.Substring(1)));
                        break;
                }

                // The new list holds only this address, so any existing Reply-To entries are
                // replaced rather than added to.
                RecipientList list = new RecipientList();
                list.Add(replyTo);
                fork.Parser.ReplyTo = list;

                fork.Parser.UpdateForkContent();
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("ChangeReplyToAddress failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Rewrites a delivery report's subject, body and attachments from a template chosen by the
        /// report's status code. Entries have the form "&lt;status&gt;,&lt;template id&gt;". An
        /// entry starting with the report's status code wins, and an "OTH,&lt;id&gt;" entry is the
        /// fallback. Example: "5.1.1,12|OTH,3" uses 12 for status 5.1.1 and 3 for any other status.
        /// </summary>
        public SecondaryActionResultEnum CustomizeDSN(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            IEmailAttachment attachment;
            string deliveryStatus;
            int response, generic;
            TableTemplate table;
            ITemplate template;
            MergeFieldDecoder merger;

            try
            {
                if (fork.Parser.IsReport)
                {
                    attachment = fork.Parser.ReportAttachment;
                    deliveryStatus = fork.Parser.ReportStatusCode;
                    
                    response = 0;
                    generic = 0;

                    foreach (string subaction in actionData.Split('|'))
                    {
                        // The text before the comma is compared as a prefix. When several entries
                        // match, the later ones overwrite earlier ones.
                        if (subaction.StartsWith(deliveryStatus))
                        {
                            response = Convert.ToInt32(subaction.Substring(subaction.IndexOf(",") + 1));
                        }
                        else if (subaction.StartsWith("OTH"))
                        {
                            generic = Convert.ToInt32(subaction.Substring(subaction.IndexOf(",") + 1));
                        }
                    }

                    // The generic id is used only when no status-specific entry matched.
                    if (response == 0 && generic > 0) response = generic;

                    if (response > 0)
                    {
                        using (table = new TableTemplate(_installation, _dsm))
                        {
                            template = table.GetTemplateByID(response);
                            if (template != null)
                            {
                                // decode fields

                                using (merger = new MergeFieldDecoder(_log, _dsm, _installation, cmd, fork, null, null, fork.ProcessDocument))
                                {
                                    fork.Parser.Subject = merger.DecodeFields(template.Subject, true, MergeFieldTextFormatEnum.PlainText,
                                      _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight);

                                    if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.HtmlText) > 0)
                                    {
                                        fork.Parser.HtmlBody = merger.TranslateHtmlImageLinks(fork, merger.DecodeFields(template.Html, true, MergeFieldTextFormatEnum.HtmlEncoded,
                                            _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight));
                                    }
                                    if ((fork.Parser.EmailBodyFormat & EmailBodyTypeEnum.PlainText) > 0)
                                    {
                                        fork.Parser.PlainTextBody = merger.DecodeFields(template.Plain, true, MergeFieldTextFormatEnum.PlainText,
                                            _installation.Culture.TextInfo.IsRightToLeft == true ? MergeFieldTexOrientationEnum.RightToLeft : MergeFieldTexOrientationEnum.LeftToRight);
                                    }

                                    // SYS_ACTIONS_CUSTOMDSN_TRIM_REPORT_ATTACHMENT (default true)
                                    // removes the original report attachment.
                                    if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ACTIONS_CUSTOMDSN_TRIM_REPORT_ATTACHMENT", true))
                                        fork.Parser.RemoveAttachment(attachment);

                                    foreach (IAttachmentName attachName in template.Attachments.Items)
                                    {
                                        fork.Parser.AddAttachment(attachName.PathFilename, "application/octet-stream", attachName.Filename);
                                    }

                                    fork.Parser.UpdateForkContent();
                                }
                            }
                        }

                        // Success is returned once a template id has been found, even when that
                        // template does not exist. The message below is recorded only when no
                        // entry matched.
                        return result;
                    }
                    pdi.AddAttribute("message", "message/delivery-status attachment not found");
                }
                else
                {
                    pdi.AddAttribute("message", "Message is not report");
                }
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("CustomizeDSN failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }

        /// <summary>
        /// Sets the parser's SCL from a number in actionData. Values below 11 set it absolutely to
        /// one less. Example: 1 gives 0 and 10 gives 9.
        /// </summary>
        public SecondaryActionResultEnum SetSCL(ISmtpCommand cmd, IEmailMessageFork fork, IProcessDocumentItem pdi, string actionData)
        {
            SecondaryActionResultEnum result = SecondaryActionResultEnum.Success;

            int SCL, answer, originalSCL;

            try
            {
                SCL = Convert.ToInt32(actionData);

                originalSCL = fork.Parser.SCL;
                answer = originalSCL;
                // Values of 11 and above adjust the current value by the input minus 10 and clamp
                // the result to 0 to 9. Example: current 7 with input 13 gives 10, clamped to 9;
                // current 2 with input 11 gives 3.
                if (SCL < 11)
                {
                    answer = SCL - 1;
                }
                else
                {
                    // Only this relative branch is clamped. A non-numeric input has already failed
                    // at Convert.ToInt32.
                    answer = originalSCL + (SCL - 10);
                    if (answer < 0) answer = 0;
                    if (answer > 9) answer = 9;
                }

                fork.Parser.SCL = answer;
                fork.Parser.UpdateForkContent();
            }
            catch (Exception ex)
            {
                pdi.AddAttribute("error", ex.Message);
                _log.Error("SetSCL failed", ex);
                result = SecondaryActionResultEnum.Fail;
            }
            return result;
        }
    }
}
