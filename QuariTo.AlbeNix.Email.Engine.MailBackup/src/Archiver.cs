/*
 * Turns one SMTP message fork into an XML archive record on disk when mail backup is enabled for
 * the installation. Archive reads the PPE_MAILBACKUP setting and skips virus-infected mail and
 * postmaster reports. It then asks UserResolver and ConditionResolver whether this message should
 * be kept. When every check passes it writes a ppe_<GUID>.ppx file with one PP4_MAILBACKUP row and
 * one PP4_MAILBACKUP_RECIPIENTS row per selected recipient, all sharing that GUID. Two builders
 * produce the same XML, a streaming XmlTextWriter and an in-memory XmlDocument, so a field change
 * must go into both. Each decision and the final result are recorded on an ARCHIVING item of the
 * fork's process document.
 */
using System;
using System.Text;
using System.Data;
using QuariTo.Data.Common;
using QuariTo.Common;
using QuariTo.Logging;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using System.Xml;
using QuariTo.AlbeNix.Email.Data;
using System.IO;

namespace QuariTo.AlbeNix.Email.Engine.MailBackup
{
    /// <summary>
    /// Holds only the logger, data session manager and installation handed to the constructor; all
    /// per-message objects are created and disposed inside Archive, so one instance can serve many
    /// calls.
    /// </summary>
    public class Archiver : IDisposable
    {
        /// <summary>
        /// Application logger used for the error written when archiving throws, and passed on to
        /// UserResolver, ConditionResolver and Conditions.
        /// </summary>
        private Log _log;
        /// <summary>
        /// Data session manager passed to TableSettings, SystemParameters and both resolvers
        /// whenever a setting or parameter is read.
        /// </summary>
        private IDataSessionManager _dsm;
        /// <summary>
        /// Installation passed alongside the session manager; its Guid also names the subfolder
        /// that receives the archive files.
        /// </summary>
        private IInstallation _installation;

        /// <summary>
        /// Only stores the three references; no setting, parameter or directory is read until
        /// Archive runs.
        /// </summary>
        public Archiver(Log log, IDataSessionManager dsm, IInstallation installation)
        {
            _log = log;
            _dsm = dsm;
            _installation = installation;
        }

        /// <summary>
        /// Returns true only when an archive file has been fully written and closed. It returns
        /// false when the PPE_MAILBACKUP setting is absent, backup is disabled or lacks a
        /// connection string, the message is infected, a postmaster report is excluded, a resolver
        /// rejects the message, or any exception is thrown. Exceptions are logged and not rethrown,
        /// so callers see a plain false.
        /// </summary>
        public bool Archive( ISmtpCommand cmd, IEmailMessageFork fork )
        {
            // Stays false on every early exit; it is set to true only as the last step after the
            // file is closed, and the finally block records whatever value it holds.
            bool result = false;

            DateTime start = DateTime.Now;

            // Picks the last entry of the last entry of the fork's process document and gets or
            // adds its ARCHIVING item. The attributes enabled, message, compression, xmlFormat and
            // result below are all added to this one item. Nothing here is inside the try, so a
            // failure in this lookup reaches the caller instead of the catch block.
            IProcessDocumentItem log = fork.ProcessDocument.GetLast().GetLast().GetOrAddItem("ARCHIVING");

            try
            {
                // The StopWatch is built on the same ARCHIVING item and disposed when the using
                // block ends, after the archive file has been closed.
                using( StopWatch sw = new StopWatch( log ))
                {
                    // TableSettings is disposed at the end of this block, so the IMailBackup taken
                    // from it is used only inside the block.
                    using (TableSettings ts = new TableSettings(_installation, _dsm))
                    {
                        // A missing setting ends processing silently: no enabled or message
                        // attribute is written and the result stays false.
                        ISetting s = ts.GetSettingByName("PPE_MAILBACKUP");
                        if (s != null)
                        {
                            // The cast assumes the setting's Data holds an IMailBackup; anything
                            // else throws InvalidCastException, which the catch below logs as a
                            // failed archive.
                            IMailBackup backup = (IMailBackup)s.Data;
                            // Logs the same two-part test the next line applies, so the enabled
                            // attribute always matches the branch taken: Enable must be true and
                            // ConnectionString non-empty. With Enable true but an empty connection
                            // string, enabled is logged as false and nothing is archived.
                            log.AddAttribute("enabled", backup.Enable && !string.IsNullOrEmpty(backup.ConnectionString));

                            if (backup.Enable && !string.IsNullOrEmpty(backup.ConnectionString))
                            {
                                // Infected mail is never archived, whatever the user and condition
                                // rules say; only the skip reason is logged.
                                if (fork.AntiVirusStatus == AntiVirusStatusEnum.AffectedByVirus)
                                {
                                    // The next rule skips a message whose sender address is
                                    // postmaster when the SYS_ARCHIVE_REPORTS parameter, read with
                                    // false as its last argument, returns false.
                                    log.AddAttribute("message", "Skipped (Message contains virus)");
                                }
                                else if (cmd.Sender.EmailAddress.IsPostmaster && !SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_ARCHIVE_REPORTS", false))
                                {
                                    // Logged for a postmaster-sent message while
                                    // SYS_ARCHIVE_REPORTS is off; such a message goes no further.
                                    log.AddAttribute("message", "Skipped (Not archiving reports)");
                                }
                                else
                                {
                                    // UserResolver decides from the sender, recipients and backup
                                    // settings whether archiving applies; it also receives the
                                    // ARCHIVING item. A false return ends processing with no
                                    // further attribute written here.
                                    if (UserResolver.ResolveArchive(_log, _dsm, _installation, cmd, fork, backup, log))
                                    {
                                        // One Conditions instance serves both ConditionResolver
                                        // calls below and is disposed once both have run.
                                        using (Conditions conditions = new Conditions(_log, _dsm, _installation))
                                        {
                                            // Exception rules run first. Without exceptions the
                                            // message passes; with them it passes only when
                                            // ResolveArchive, called with true as its final
                                            // argument, returns true. Both calls use only the
                                            // first recipient of the fork,
                                            // fork.Recipients.GetAt(0).
                                            if ((!backup.HasExceptions) || (backup.HasExceptions && ConditionResolver.ResolveArchive(_dsm, _installation, _log, cmd, fork, fork.Recipients.GetAt(0), backup, log, conditions, true)))
                                            {
                                                // Same pattern for the archive conditions, with
                                                // false as the final argument. A message must pass
                                                // both tests, exceptions then conditions, before any
                                                // file is written.
                                                if ((!backup.HasConditions) || (backup.HasConditions && ConditionResolver.ResolveArchive(_dsm, _installation, _log, cmd, fork, fork.Recipients.GetAt(0), backup, log, conditions, false)))
                                                {
                                                    
                                                    // compression and xmlFormat are logged before any
                                                    // file work starts, so they appear even when a later
                                                    // I/O step throws.
                                                    log.AddAttribute("compression", backup.Compression.ToString());
                                                    log.AddAttribute("xmlFormat", true);

                                                    // A fresh GUID in the default 36-character form (32
                                                    // hex digits and 4 hyphens), matching every
                                                    // fieldSize 36 below. It names the file, fills the
                                                    // noAdd query and is the P_UNIQUE_VERIFY value of
                                                    // the main row and every recipient row.
                                                    string uv = System.Guid.NewGuid().ToString();

                                                    // Settings.Default.ProductTypeName must exactly name
                                                    // a ProductTypeEnum member; otherwise Enum.Parse
                                                    // throws ArgumentException, which is caught below,
                                                    // and nothing is archived. The parsed product type
                                                    // and ExchangeBackup select the base folder.
                                                    string ep = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), AlbeNixPathEnum.ExchangeBackup);
                                                    // Files are grouped per installation: the base
                                                    // folder plus one subfolder named by the
                                                    // installation's Guid.
                                                    string p = Path.Combine(ep, _installation.Guid.ToString());
                                                    // The installation subfolder is created on first
                                                    // use, so a fresh install needs no setup step for
                                                    // it.
                                                    if(!Directory.Exists(p))
                                                    {
                                                        Directory.CreateDirectory(p);
                                                    }

                                                    // For example, a GUID of the form
                                                    // xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx gives
                                                    // ppe_xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.ppx. Any
                                                    // companion .eml keeps the same base name in the
                                                    // same folder.
                                                    string f = Path.Combine(p, string.Format("ppe_{0}.ppx", uv ));
                                                    // Chooses the builder. The XmlTextWriter branch
                                                    // streams elements straight into the file; the else
                                                    // branch builds an XmlDocument in memory and saves
                                                    // it at the end. Both must emit the same elements,
                                                    // attributes and values, so any change is made
                                                    // twice.
                                                    if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_BACKUP_USE_XML_WRITER", true))
                                                    {
                                                        // File.OpenWrite creates the .ppx at once; from here
                                                        // on the file fills as each element is written.
                                                        using (Stream st = System.IO.File.OpenWrite(f))
                                                        using (XmlTextWriter w = new XmlTextWriter(st, System.Text.Encoding.UTF8))
                                                        {
                                                            w.Formatting = Formatting.Indented;
                                                            // Writes an XML declaration with standalone set to
                                                            // yes; the XmlDocument branch adds no declaration
                                                            // node.
                                                            w.WriteStartDocument(true);

                                                            // ARCHIVE is the root. It holds one PP4_MAILBACKUP
                                                            // element and, after that element is closed, zero or
                                                            // more PP4_MAILBACKUP_RECIPIENTS siblings.
                                                            w.WriteStartElement("ARCHIVE");
                                                            // The noAdd attribute carries a SQL SELECT on
                                                            // PP4_MAILBACKUP filtered by this message's
                                                            // P_UNIQUE_VERIFY value. The GUID is pasted straight
                                                            // into the quotes, so the text holds 36 characters
                                                            // between them.
                                                            w.WriteAttributeString("noAdd", string.Format("SELECT 1 FROM PP4_MAILBACKUP WHERE P_UNIQUE_VERIFY='{0}'", uv));

                                                            w.WriteStartElement("PP4_MAILBACKUP");
                                                            // The key is named P_UNIQUE_VERIFY, typed char and
                                                            // sized 36, to match the P_UNIQUE_VERIFY field
                                                            // element written further down.
                                                            w.WriteAttributeString("primaryKey", "P_UNIQUE_VERIFY");
                                                            w.WriteAttributeString("primaryKeyFieldType", "char");
                                                            w.WriteAttributeString("primaryKeyFieldSize", "36");

                                                            // Every field element below follows one pattern:
                                                            // attributes describing encoding, target
                                                            // compression, type and, for text, size, then the
                                                            // value as element text.
                                                            w.WriteStartElement("RFC822_MSG");
                                                            // RFC822_MSG is the only element whose
                                                            // targetCompression can be zip.
                                                            // compressionIndicatorField names the ZIPCOMPRESSION
                                                            // element, whose value comes from the same
                                                            // Compression test, so the two always agree.
                                                            w.WriteAttributeString("targetCompression", backup.Compression == MailBackupCompressionTypeEnum.Zip ? "zip" : "none");
                                                            w.WriteAttributeString("compressionIndicatorField", "ZIPCOMPRESSION");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            w.WriteAttributeString("fieldType", "image");

                                                            // The message bytes go into a separate .eml file
                                                            // only when SYS_BACKUP_NO_EML_FILE returns false
                                                            // (read with true as its last argument) and the
                                                            // buffer is more than 2 megabytes as ConvertByteSize
                                                            // computes it. Otherwise, including a buffer of
                                                            // exactly 2, the bytes are embedded inline.
                                                            if (!SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_BACKUP_NO_EML_FILE", true) && Conversions.ConvertByteSize(fork.ContentBuffer.Length, SizeUnitEnum.Bytes, SizeUnitEnum.Megabytes) > 2)
                                                            {
                                                                // WriteAllBytes creates or overwrites the companion
                                                                // .eml before its path is written, so the reference
                                                                // in the XML points at an existing file.
                                                                System.IO.File.WriteAllBytes(Path.ChangeExtension(f, ".eml"), fork.ContentBuffer );
                                                                w.WriteAttributeString("sourceEncoding", "binary");
                                                                w.WriteAttributeString("fromExtFile", "1");
                                                                // In this case the element text is the full path of
                                                                // the .eml file, not message content; fromExtFile 1
                                                                // marks it as such.
                                                                w.WriteValue(Path.ChangeExtension(f, ".eml"));
                                                            }
                                                            else
                                                            {
                                                                w.WriteAttributeString("sourceEncoding", "base64");
                                                                w.WriteAttributeString("fromExtFile", "0");
                                                                // Inline case: the raw message bytes are
                                                                // Base64-encoded directly, with no UTF-16 step,
                                                                // unlike the text fields below.
                                                                w.WriteValue(Convert.ToBase64String(fork.ContentBuffer));
                                                            }
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("RFC822_SIZE");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "int");
                                                            // Always the byte length of the whole content
                                                            // buffer, whether the bytes went inline or to the
                                                            // .eml file. A 3,000,000-byte message gives
                                                            // "3000000".
                                                            w.WriteValue(fork.ContentBuffer.Length.ToString());
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("BACKUP_DATE");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "datetime");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // The archive time is the local clock at writing,
                                                            // formatted as 14 digits: four-digit year, then two
                                                            // digits each for month, day, 24-hour hour, minute
                                                            // and second.
                                                            w.WriteValue(DateTime.Now.ToString("yyyyMMddHHmmss"));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("SENDER_SMTP");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "500");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // Text fields are clipped with
                                                            // StringUtils.ClipString to the same limit as their
                                                            // fieldSize, encoded as UTF-16 little-endian bytes
                                                            // and then Base64. For example, "ab" becomes bytes
                                                            // 61 00 62 00 and the text "YQBiAA==".
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(cmd.Sender.EmailAddress.Address, 500, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("SENDER_EXDN");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "500");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // SENDER_EXDN receives the same envelope sender
                                                            // address as SENDER_SMTP, clipped to the same 500
                                                            // limit.
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(cmd.Sender.EmailAddress.Address, 500, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("FROMA");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "400");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // FROMA uses the parsed From header's ToString, so
                                                            // it can differ from the envelope sender written
                                                            // above.
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.From.ToString(), 400, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("TOA");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "400");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // To and Cc headers are rendered with the
                                                            // EmailAddressCollectionOutlook list format before
                                                            // clipping to 400.
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.To.Format(RecipientListTypeEnum.EmailAddressCollectionOutlook), 400, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("CC");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "400");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // Same Outlook list format as TOA; it is clipped to
                                                            // 400 and encoded the same way.
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.Cc.Format(RecipientListTypeEnum.EmailAddressCollectionOutlook), 400, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("SUBJECT");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "400");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // The Subject header goes through the same clip,
                                                            // UTF-16 and Base64 steps as the address fields, at
                                                            // limit 400.
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.Subject, 400, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("CONTENT");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "2048");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            
                                                            // Only the plain-text body is stored here, clipped
                                                            // to 2048; the full message is already held in
                                                            // RFC822_MSG.
                                                            string body = fork.Parser.PlainTextBody;
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(body, 2048, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("DATE_SENT");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "datetime");
                                                            w.WriteAttributeString("passParameter", "1");
                                                            // SYS_BACKUP_NO_DATE_CONV, read with false as its
                                                            // last argument, selects the source. True writes the
                                                            // parsed DateSent as is; false writes DateSentLocal.
                                                            // Both use the same 14-digit format as BACKUP_DATE.
                                                            if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_BACKUP_NO_DATE_CONV", false))
                                                            {
                                                                w.WriteValue(fork.Parser.DateSent.ToString("yyyyMMddHHmmss"));
                                                            }
                                                            else
                                                            {
                                                                w.WriteValue(fork.Parser.DateSentLocal.ToString("yyyyMMddHHmmss"));
                                                            }
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("HAS_ATTACHMENTS");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            // Bit fields are written as the strings "1" and "0",
                                                            // not as booleans.
                                                            w.WriteValue(fork.Parser.HasAttachments ? "1" : "0" );
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("ATTACHMENT_NAMES");
                                                            w.WriteAttributeString("sourceEncoding", "base64");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "400");
                                                            w.WriteAttributeString("passParameter", "1");

                                                            // Joins non-empty attachment display names with a
                                                            // bare comma. Names "a.pdf", "" and "b.txt" give
                                                            // "a.pdf,b.txt". A comma is added only once the
                                                            // builder already holds text, so skipped names leave
                                                            // no empty slots.
                                                            StringBuilder sb = new StringBuilder();
                                                            foreach( IEmailAttachment at in fork.Parser.Attachments )
                                                            {
                                                                if (!string.IsNullOrEmpty(at.DisplayName))
                                                                {
                                                                    if (sb.Length > 0)
                                                                    {
                                                                        sb.Append(",");
                                                                    }

                                                                    sb.Append(at.DisplayName);
                                                                }
                                                            }
                                                            // The joined list is clipped to 400 as a whole, so
                                                            // the last names of a long list are lost, not just
                                                            // individual ones.
                                                            w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(sb.ToString(), 400, ""))));
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("P_UNIQUE_VERIFY");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "char");
                                                            w.WriteAttributeString("fieldSize", "36");
                                                            // The same GUID as the noAdd query and the recipient
                                                            // rows; it is the link between the main row and its
                                                            // recipients.
                                                            w.WriteValue(uv);
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("TNEF");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            // Taken from the parser's TNEF flag and written as a
                                                            // "1"/"0" bit.
                                                            w.WriteValue(fork.Parser.HasTnef? "1" : "0");
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("ZIPCOMPRESSION");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            // Written as "1" exactly when RFC822_MSG's
                                                            // targetCompression was zip, as the indicator named
                                                            // by compressionIndicatorField.
                                                            w.WriteValue(backup.Compression == MailBackupCompressionTypeEnum.Zip ? "1" : "0");
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("EXT1");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            // EXT1 is written with the fixed value "1" and EXT2
                                                            // to EXT5 with "0"; none of them depends on the
                                                            // message or the settings.
                                                            w.WriteValue("1");
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("EXT2");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            w.WriteValue("0");
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("EXT3");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            w.WriteValue("0");
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("EXT4");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            w.WriteValue("0");
                                                            w.WriteEndElement();

                                                            w.WriteStartElement("EXT5");
                                                            w.WriteAttributeString("sourceEncoding", "binary");
                                                            w.WriteAttributeString("targetCompression", "none");
                                                            w.WriteAttributeString("fieldType", "bit");
                                                            w.WriteValue("0");
                                                            w.WriteEndElement();

                                                            // Closes PP4_MAILBACKUP, so the recipient rows
                                                            // written next become siblings under ARCHIVE, not
                                                            // children of the main row.
                                                            w.WriteEndElement();

                                                            // Iterates the SMTP command's recipients, not the
                                                            // fork's. If the sender's Properties contain the key
                                                            // "Archive", every recipient gets a row; otherwise
                                                            // only recipients that carry the key themselves do.
                                                            // With neither, the file holds only the main row.
                                                            foreach (IAlbeNixUser u in cmd.Recipients)
                                                            {
                                                                if (cmd.Sender.Properties.ContainsKey("Archive") || u.Properties.ContainsKey("Archive"))
                                                                {
                                                                    w.WriteStartElement("PP4_MAILBACKUP_RECIPIENTS");

                                                                    // Repeats the message GUID so each recipient row can
                                                                    // be joined back to its PP4_MAILBACKUP row.
                                                                    w.WriteStartElement("P_UNIQUE_VERIFY");
                                                                    w.WriteAttributeString("sourceEncoding", "binary");
                                                                    w.WriteAttributeString("targetCompression", "none");
                                                                    w.WriteAttributeString("fieldType", "char");
                                                                    w.WriteAttributeString("fieldSize", "36");
                                                                    w.WriteValue(uv);
                                                                    w.WriteEndElement();

                                                                    w.WriteStartElement("SMTP_ADDRESS");
                                                                    w.WriteAttributeString("sourceEncoding", "base64");
                                                                    w.WriteAttributeString("targetCompression", "none");
                                                                    w.WriteAttributeString("fieldType", "char");
                                                                    w.WriteAttributeString("fieldSize", "500");
                                                                    w.WriteAttributeString("passParameter", "1");
                                                                    // Recipient addresses use the same clip to 500,
                                                                    // UTF-16 and Base64 encoding as the sender fields.
                                                                    w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(u.EmailAddress.Address, 500, ""))));
                                                                    w.WriteEndElement();

                                                                    w.WriteStartElement("EXDN_ADDRESS");
                                                                    w.WriteAttributeString("sourceEncoding", "base64");
                                                                    w.WriteAttributeString("targetCompression", "none");
                                                                    w.WriteAttributeString("fieldType", "char");
                                                                    w.WriteAttributeString("fieldSize", "500");
                                                                    w.WriteAttributeString("passParameter", "1");
                                                                    // EXDN_ADDRESS receives the same recipient address
                                                                    // as SMTP_ADDRESS.
                                                                    w.WriteValue(Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(u.EmailAddress.Address, 500, ""))));
                                                                    w.WriteEndElement();

                                                                    // Closes this recipient's row before the next loop
                                                                    // pass opens another.
                                                                    w.WriteEndElement();
                                                                }
                                                            }

                                                            // Closes ARCHIVE; WriteEndDocument then finishes the
                                                            // document, and leaving the using blocks flushes and
                                                            // closes the writer and stream.
                                                            w.WriteEndElement();
                                                            w.WriteEndDocument();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // DOM branch: the same tree as the writer branch is
                                                        // built in memory, and nothing of the .ppx reaches
                                                        // disk until doc.Save at the end of the branch.
                                                        XmlDocument doc = new XmlDocument();
                                                        // AppendChild returns the appended node, so the cast
                                                        // yields the new element ready for attributes. The
                                                        // same idiom is used for every element below.
                                                        XmlElement arch = (XmlElement)doc.AppendChild(doc.CreateElement("ARCHIVE"));
                                                        // Same noAdd SELECT text as the writer branch, with
                                                        // the message GUID inside the quotes.
                                                        arch.SetAttribute("noAdd", string.Format("SELECT 1 FROM PP4_MAILBACKUP WHERE P_UNIQUE_VERIFY='{0}'", uv));

                                                        XmlElement backupEl = (XmlElement)arch.AppendChild(doc.CreateElement("PP4_MAILBACKUP"));
                                                        backupEl.SetAttribute("primaryKey", "P_UNIQUE_VERIFY");
                                                        backupEl.SetAttribute("primaryKeyFieldType", "char");
                                                        backupEl.SetAttribute("primaryKeyFieldSize", "36");

                                                        // The el variable is reused for each field element
                                                        // in turn; each assignment appends a new child of
                                                        // backupEl.
                                                        XmlElement el = (XmlElement)backupEl.AppendChild(doc.CreateElement("RFC822_MSG"));
                                                        el.SetAttribute("targetCompression", backup.Compression == MailBackupCompressionTypeEnum.Zip ? "zip" : "none");
                                                        el.SetAttribute("compressionIndicatorField", "ZIPCOMPRESSION");
                                                        el.SetAttribute("passParameter", "1");
                                                        el.SetAttribute("fieldType", "image");

                                                        // Same split as the writer branch. The .eml is
                                                        // written only when SYS_BACKUP_NO_EML_FILE returns
                                                        // false and the buffer is more than 2 megabytes;
                                                        // otherwise the bytes are embedded.
                                                        if (!SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_BACKUP_NO_EML_FILE", true) && Conversions.ConvertByteSize(fork.ContentBuffer.Length, SizeUnitEnum.Bytes, SizeUnitEnum.Megabytes) > 2)
                                                        {
                                                            // The companion .eml is written here, before the
                                                            // .ppx is saved at the end of the branch.
                                                            System.IO.File.WriteAllBytes(Path.ChangeExtension(f, ".eml"), fork.ContentBuffer );
                                                            el.SetAttribute("sourceEncoding", "binary");
                                                            el.SetAttribute("fromExtFile", "1");
                                                            // As in the writer branch, the element text is the
                                                            // path of the .eml file.
                                                            el.InnerText = Path.ChangeExtension(f, ".eml");
                                                        }
                                                        else
                                                        {
                                                            el.SetAttribute("sourceEncoding", "base64");
                                                            el.SetAttribute("fromExtFile", "0");
                                                            // Raw message bytes are Base64-encoded directly,
                                                            // with no UTF-16 step.
                                                            el.InnerText = Convert.ToBase64String(fork.ContentBuffer);
                                                        }

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("RFC822_SIZE"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "int");
                                                        // The byte length of the full buffer, as in the
                                                        // writer branch.
                                                        el.InnerText = fork.ContentBuffer.Length.ToString();

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("BACKUP_DATE"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "datetime");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Local time at the moment this element is built, in
                                                        // the 14-digit format.
                                                        el.InnerText = DateTime.Now.ToString("yyyyMMddHHmmss");

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("SENDER_SMTP"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "500");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Clipped to 500, UTF-16 encoded, then Base64,
                                                        // exactly as in the writer branch.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(cmd.Sender.EmailAddress.Address, 500, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("SENDER_EXDN"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "500");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Same value as SENDER_SMTP, matching the writer
                                                        // branch.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(cmd.Sender.EmailAddress.Address, 500, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("FROMA"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "400");
                                                        el.SetAttribute("passParameter", "1");
                                                        // From header via ToString, clipped to 400.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.From.ToString(), 400, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("TOA"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "400");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Outlook list format, clipped to 400, for the To
                                                        // header.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.To.Format(RecipientListTypeEnum.EmailAddressCollectionOutlook), 400, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("CC"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "400");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Outlook list format, clipped to 400, for the Cc
                                                        // header.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.Cc.Format(RecipientListTypeEnum.EmailAddressCollectionOutlook), 400, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("SUBJECT"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "400");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Subject clipped to 400 before encoding.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(fork.Parser.Subject, 400, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("CONTENT"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "2048");
                                                        el.SetAttribute("passParameter", "1");

                                                        string body = fork.Parser.PlainTextBody;
                                                        // Plain-text body clipped to 2048, matching the
                                                        // fieldSize attribute set above.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(body, 2048, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("DATE_SENT"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "datetime");
                                                        el.SetAttribute("passParameter", "1");
                                                        // Same SYS_BACKUP_NO_DATE_CONV choice between
                                                        // DateSent and DateSentLocal as the writer branch.
                                                        if (SystemParameters.GetSystemParameter(_dsm, _installation, "SYS_BACKUP_NO_DATE_CONV", false))
                                                        {
                                                            el.InnerText = fork.Parser.DateSent.ToString("yyyyMMddHHmmss");
                                                        }
                                                        else
                                                        {
                                                            el.InnerText = fork.Parser.DateSentLocal.ToString("yyyyMMddHHmmss");
                                                        }

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("HAS_ATTACHMENTS"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        // Attachment flag as the string "1" or "0".
                                                        el.InnerText = fork.Parser.HasAttachments ? "1" : "0";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("ATTACHMENT_NAMES"));
                                                        el.SetAttribute("sourceEncoding", "base64");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "400");
                                                        el.SetAttribute("passParameter", "1");

                                                        // Same comma join of non-empty display names as the
                                                        // writer branch, with no separator before the first
                                                        // name.
                                                        StringBuilder sb = new StringBuilder();
                                                        foreach (IEmailAttachment at in fork.Parser.Attachments)
                                                        {
                                                            if (!string.IsNullOrEmpty(at.DisplayName))
                                                            {
                                                                if (sb.Length > 0)
                                                                {
                                                                    sb.Append(",");
                                                                }

                                                                sb.Append(at.DisplayName);
                                                            }
                                                        }
                                                        // The joined list is clipped to 400 as a whole and
                                                        // then encoded.
                                                        el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(sb.ToString(), 400, "")));

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("P_UNIQUE_VERIFY"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "char");
                                                        el.SetAttribute("fieldSize", "36");
                                                        // Same message GUID as the noAdd query and the
                                                        // recipient rows.
                                                        el.InnerText = uv;

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("TNEF"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        // TNEF flag as "1" or "0".
                                                        el.InnerText = fork.Parser.HasTnef ? "1" : "0";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("ZIPCOMPRESSION"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        // Stays in step with RFC822_MSG's targetCompression,
                                                        // since both test the same Compression value.
                                                        el.InnerText = backup.Compression == MailBackupCompressionTypeEnum.Zip ? "1" : "0";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("EXT1"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        // EXT1 to EXT5 carry the same fixed values as the
                                                        // writer branch: "1" for EXT1, "0" for the rest.
                                                        el.InnerText = "1";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("EXT2"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        el.InnerText = "0";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("EXT3"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        el.InnerText = "0";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("EXT4"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        el.InnerText = "0";

                                                        el = (XmlElement)backupEl.AppendChild(doc.CreateElement("EXT5"));
                                                        el.SetAttribute("sourceEncoding", "binary");
                                                        el.SetAttribute("targetCompression", "none");
                                                        el.SetAttribute("fieldType", "bit");
                                                        el.InnerText = "0";

                                                        // Same recipient filter as the writer branch: the
                                                        // sender's "Archive" key selects every recipient,
                                                        // otherwise each recipient's own key decides.
                                                        foreach (IAlbeNixUser u in cmd.Recipients)
                                                        {
                                                            if (cmd.Sender.Properties.ContainsKey("Archive") || u.Properties.ContainsKey("Archive"))
                                                            {
                                                                // backupEl is reassigned here, so from now on it
                                                                // points at this recipient row and no longer at
                                                                // PP4_MAILBACKUP. Any field meant for the main row
                                                                // must be appended before this loop.
                                                                backupEl = (XmlElement)arch.AppendChild(doc.CreateElement("PP4_MAILBACKUP_RECIPIENTS"));

                                                                el = (XmlElement)backupEl.AppendChild(doc.CreateElement("P_UNIQUE_VERIFY"));
                                                                el.SetAttribute("sourceEncoding", "binary");
                                                                el.SetAttribute("targetCompression", "none");
                                                                el.SetAttribute("fieldType", "char");
                                                                el.SetAttribute("fieldSize", "36");
                                                                // The GUID that ties this recipient row to the main
                                                                // row.
                                                                el.InnerText = uv;

                                                                el = (XmlElement)backupEl.AppendChild(doc.CreateElement("SMTP_ADDRESS"));
                                                                el.SetAttribute("sourceEncoding", "base64");
                                                                el.SetAttribute("targetCompression", "none");
                                                                el.SetAttribute("fieldType", "char");
                                                                el.SetAttribute("fieldSize", "500");
                                                                el.SetAttribute("passParameter", "1");
                                                                // Recipient address clipped to 500, UTF-16 encoded
                                                                // and Base64, as in the writer branch.
                                                                el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(u.EmailAddress.Address, 500, "")));

                                                                el = (XmlElement)backupEl.AppendChild(doc.CreateElement("EXDN_ADDRESS"));
                                                                el.SetAttribute("sourceEncoding", "base64");
                                                                el.SetAttribute("targetCompression", "none");
                                                                el.SetAttribute("fieldType", "char");
                                                                el.SetAttribute("fieldSize", "500");
                                                                el.SetAttribute("passParameter", "1");
                                                                // Same address as SMTP_ADDRESS, matching the writer
                                                                // branch.
                                                                el.InnerText = Convert.ToBase64String(System.Text.Encoding.Unicode.GetBytes(StringUtils.ClipString(u.EmailAddress.Address, 500, "")));
                                                            }
                                                        }

                                                        // Writes the whole tree to the .ppx path in one
                                                        // call; an exception here leaves result false.
                                                        doc.Save(f);
                                                    }

                                                    // Reached only after the selected branch has written
                                                    // and closed the file, so true means a complete
                                                    // archive file exists.
                                                    result = true;
                                                }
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
                // Catches any failure from the settings lookup, the cast, the resolvers, path
                // building or file I/O. The error goes to the application log, and the method
                // still returns false instead of throwing.
                _log.Error("Failed to store archiving information", e);
            }
            finally
            {
                // Runs on every path, including skips and exceptions, so the ARCHIVING item always
                // ends with a result attribute.
                log.AddAttribute("result", result);
            }

            return result;
        }

        /// <summary>
        /// Does nothing: the class owns no resources of its own, and the disposables Archive
        /// creates are released by its using blocks.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
