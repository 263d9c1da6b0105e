/*
 * Shared static helpers for the transport sinks. They read and optionally remove marker headers on
 * an Exchange MailItem, and copy MIME content into a mail item. UpdateMessageOrigin turns a
 * pending header into message-origin data on an ISmtpCommand: it reads, caches and deletes the
 * matching pending XML file, copies its ACTION attributes into every fork's process document, and
 * takes a resume point from RULES. The remaining members restart the data manager service and read
 * sink settings, falling back to fixed values when a setting cannot be read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Text;

using Microsoft.Exchange.Data.Transport;
using Microsoft.Exchange.Data.Transport.Email;

using QuariTo.Logging;
using QuariTo.Common;
using QuariTo.NamedPipes.Interop;
using QuariTo.ActiveDirectory;
using QuariTo.Registry;

using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.NamedPipes;

namespace QuariTo.AlbeNix.Email.Engine.Ex2007
{
    static class SinkUtils
    {
        public static readonly string PPE8_AGENT_DATA = "PPE8_AGENT_DATA";
        public static readonly string PPE8_EXCLUDED_IP = "PPE8_EXCLUDED_IP";
        public static readonly string EXCHANGE_LDAP_PATH = "Microsoft.Exchange.Transport.DirectoryData.Sender.DistinguishedName";

        private static readonly string REGEX_MASK_TRIM_COMMAND = @"[^:]+\:s*[^\S]";
        private static readonly string REGEX_MASK_TRIM_PRVS = @"prvs=[^=]*=";
        private static readonly string REGEX_EXTRACT_EMAIL_ADDRESS = @"[^\w]*(?<email>.+@[^>| ]+)";

        /// <summary>
        /// Caches the text of pending files by full path, sized by SinkMaxPendingFileHistoryCount.
        /// A later message with the same pending id still finds the content after the file itself
        /// has been deleted. The cache is static, so every caller shares it.
        /// </summary>
        private static LimitedOrderedDictionary pendingXmlInfo = new LimitedOrderedDictionary(Settings.Default.SinkMaxPendingFileHistoryCount);

        /// <summary>
        /// Builds one IEmailAddress per envelope recipient, keeping the address text and the
        /// requested delivery reports. Order of first appearance is preserved.
        /// </summary>
        public static List<IEmailAddress> GetRecipients(MailItem mi)
        {
            List<IEmailAddress> recipients = new List<IEmailAddress>();
            IEmailAddress emailAddress;

            foreach (EnvelopeRecipient recipient in mi.Recipients)
            {
                emailAddress = new EmailAddress(recipient.Address.ToString(), recipient.RequestedReports);
                // Duplicates are dropped only where IEmailAddress equality treats two entries as
                // equal. The check is a linear scan, so the loop is quadratic in the number of
                // recipients.
                if (!recipients.Contains(emailAddress))
                {
                    recipients.Add(emailAddress);
                }
            }

            return recipients;
        }

        /// <summary>
        /// Replaces the mail item's MIME content with the raw bytes in buffer, written in one pass
        /// through a MemoryStream.
        /// </summary>
        public static void CopyEmailContentToMailItem(byte[] buffer, MailItem mailItem)
        {
            using (Stream msg = mailItem.GetMimeWriteStream())
            {
                using (MemoryStream stm = new MemoryStream(buffer))
                {
                    stm.WriteTo(msg);
                    msg.Flush();
                }
            }
            // Runs only after the write stream has been disposed at the end of the using block, so
            // it sees the content just written.
            mailItem.Message.Normalize();
        }

        /// <summary>
        /// Writes the whole MIME document of msg into mailItem. Unlike the byte overload, this
        /// overload does not call Normalize afterwards.
        /// </summary>
        public static void CopyEmailContentToMailItem(EmailMessage msg, MailItem mailItem)
        {
            using (Stream msgout = mailItem.GetMimeWriteStream())
            {
                msg.MimeDocument.WriteTo(msgout);
                msgout.Close();
            }
        }

        public static void AddProcessingHeader(MailItem mailItem, Guid guid)
        {
            AddProcessingHeader(mailItem.Message, guid);
        }

        /// <summary>
        /// Appends a new header, named by the SinkForkHeaderName setting, to the root part. Its
        /// value is the guid in its default hyphenated form. Earlier headers with the same name are
        /// left in place, so a message can carry several.
        /// </summary>
        public static void AddProcessingHeader(EmailMessage em, Guid guid)
        {
            Microsoft.Exchange.Data.Mime.Header x = Microsoft.Exchange.Data.Mime.Header.Create(Settings.Default.SinkForkHeaderName);

            x.Value = guid.ToString();

            em.MimeDocument.RootPart.Headers.AppendChild(x);
        }

        /// <summary>
        /// Looks at every header named by SinkForkHeaderName, not only the first. It returns true
        /// if any of them equals guid after trimming, compared without regard to case.
        /// </summary>
        public static bool HasProcessedHeader(MailItem mailItem, Guid guid, bool removeIfFound)
        {
            bool bRetVal = false;
            Microsoft.Exchange.Data.Mime.Header[] hs = mailItem.Message.RootPart.Headers.FindAll(Settings.Default.SinkForkHeaderName);

            foreach (Microsoft.Exchange.Data.Mime.Header h in hs)
            {
                if (h != null && string.Compare(h.Value.Trim(), guid.ToString(), true) == 0)
                {
                    // All matching headers are removed, not just the first. This is possible
                    // because FindAll returned an array, so removing a header does not disturb the
                    // loop.
                    if (removeIfFound)
                    {
                        mailItem.Message.RootPart.Headers.RemoveChild(h);
                    }
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Only the presence of the first X-pp-from-archive header counts; its value is ignored.
        /// </summary>
        public static bool HasArchiveHeader(MailItem mailItem, bool removeIfFound)
        {
            Microsoft.Exchange.Data.Mime.Header h = mailItem.Message.RootPart.Headers.FindFirst("X-pp-from-archive");

            if (h != null)
            {
                if (removeIfFound)
                {
                    mailItem.Message.RootPart.Headers.RemoveChild(h);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Tests two headers in turn, each only through its first occurrence. First, X-albenix must
        /// equal "notification", trimmed and in any case. Failing that, X-pp-notification must be
        /// "true", "1" or "yes". The header that matched is the only one removed.
        /// </summary>
        public static bool HasAlbeNixNotificationHeader(MailItem mailItem, bool removeIfFound)
        {
            Microsoft.Exchange.Data.Mime.Header h = mailItem.Message.RootPart.Headers.FindFirst("X-albenix");

            if (h != null && h.Value.Trim().ToLower().Equals("notification"))
            {
                if (removeIfFound)
                {
                    mailItem.Message.RootPart.Headers.RemoveChild(h);
                }
                return true;
            }

            // Reached when X-albenix is absent or holds another value. In that case the X-albenix
            // header is left untouched.
            h = mailItem.Message.RootPart.Headers.FindFirst("X-pp-notification");
            if (h != null)
            {
                if (h.Value.Trim().ToLower().Equals("true") || h.Value.Trim().ToLower().Equals("1") || h.Value.Trim().ToLower().Equals("yes"))
                {
                    if (removeIfFound)
                    {
                        mailItem.Message.RootPart.Headers.RemoveChild(h);
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// True only when the first X-pp-from-pop3 header is "yes", trimmed and in any case. "true"
        /// or "1" do not count here.
        /// </summary>
        public static bool HasAlbeNixPOP3Header(MailItem mailItem, bool removeIfFound)
        {
            Microsoft.Exchange.Data.Mime.Header h = mailItem.Message.RootPart.Headers.FindFirst("X-pp-from-pop3");

            if (h != null && h.Value.Trim().ToLower().Equals("yes"))
            {
                if (removeIfFound)
                {
                    mailItem.Message.RootPart.Headers.RemoveChild(h);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public static bool HasPendingHeader(MailItem mailItem)
        {
            string pendingId = "";
            return HasPendingHeader(mailItem, false, out pendingId);
        }

        /// <summary>
        /// pendingId gets the raw, untrimmed header value, or "" when no X-pp-pending header
        /// exists.
        /// </summary>
        public static bool HasPendingHeader(MailItem mailItem, bool removeIfFound, out string pendingId)
        {
            pendingId = "";
            bool bRetVal = false;

            Microsoft.Exchange.Data.Mime.Header h = mailItem.Message.RootPart.Headers.FindFirst("X-pp-pending");

            if (h != null)
            {
                pendingId = h.Value;
                bRetVal = true;
                if (removeIfFound)
                {
                    mailItem.Message.RootPart.Headers.RemoveChild(h);
                }
            }

            return bRetVal;
        }

        public static bool HasJournalingHeader(MailItem mailItem)
        {
            Microsoft.Exchange.Data.Mime.Header h = mailItem.Message.RootPart.Headers.FindFirst("X-MS-Journal-Report");

            return (h != null);
        }

        /// <summary>
        /// Returns true only when a RULES element in the pending XML sets LastRuleOrderId.
        /// Otherwise it returns false, even when a pending file was applied. stopProcessing becomes
        /// true when an ACTION carries processFollowingRules="false".
        /// </summary>
        public static bool UpdateMessageOrigin(Log log, MailItem mi, ISmtpCommand cmd, out bool stopProcessing)
        {
            bool bRetVal = false;
            stopProcessing = false;

            // The POP3 marker header is read but kept on the message.
            cmd.MessageOrigin.FromPOP3 = HasAlbeNixPOP3Header(mi, false);

            #region Pending
            string pendingId = "";
            // The pending header is removed here, so a message that passes through again is not
            // treated as pending a second time.
            if (HasPendingHeader(mi, true, out pendingId))
            {
                // For example, an id like "abc_PPCR_1" marks the message as coming from
                // challenge-response rather than from the plain pending folder.
                cmd.MessageOrigin.FromChallengeResponse = pendingId.Contains("_PPCR_");

                // Check pending xml file
                string pendingPath = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), "PendingPath", "");
                // The folder comes from the registry for the product type named in settings;
                // Enum.Parse throws if that name is not a member of ProductTypeEnum. An id such as
                // "42" gives the file "42.pp" in that folder.
                string pendingFile = Path.Combine(pendingPath, string.Format("{0}.pp", pendingId));
                // Ids containing path parts, such as "..\\x", resolve outside the pending folder
                // and are skipped.
                if (IsInsideFolder(pendingPath, pendingFile) && File.Exists(pendingFile))
                {
                    // A fresh copy of the file replaces any cached text for the same path.
                    if (pendingXmlInfo.Contains(pendingFile))
                    {
                        pendingXmlInfo[pendingFile] = File.ReadAllText(pendingFile, System.Text.Encoding.UTF8);
                    }
                    else
                    {
                        pendingXmlInfo.Add(pendingFile, File.ReadAllText(pendingFile, System.Text.Encoding.UTF8));
                    }
                    // The file is deleted once read, so from now on only the cache holds its
                    // content.
                    File.Delete(pendingFile);
                }
                // Checked apart from the file, so a pending id seen before still works after its
                // file has gone.
                if (pendingXmlInfo.Contains(pendingFile))
                {
                    log.InfoFormat("OnRoutedMessageHandler: Using pending file: {0}", pendingFile);

                    cmd.MessageOrigin.Type = MessageOriginTypeEnum.PendingFile;

                    using (TextReader reader = new StringReader((string)pendingXmlInfo[pendingFile]))
                    {
                        // A null XmlResolver stops the reader from fetching any external resources
                        // the XML refers to.
                        using (XmlReader xml = new XmlTextReader(reader) { XmlResolver = null })
                        {
                            while (xml.Read())
                            {
                                if (xml.IsStartElement("ACTION"))
                                {
                                    if (xml.MoveToFirstAttribute())
                                    {
                                        // Each ACTION element is copied into every fork, each
                                        // getting its own ACTION item with all of the element's
                                        // attributes.
                                        foreach (IEmailMessageFork emf in cmd.ForkList)
                                        {
                                            // Rewinds to the first attribute for each fork,
                                            // because the previous fork's do-while loop left the
                                            // reader on the last one.
                                            xml.MoveToFirstAttribute();
                                            IProcessDocumentItem pdi = emf.ProcessDocument.AddItem("ACTION");

                                            do
                                            {
                                                if (xml.Name.Equals("fromFolderName"))
                                                {
                                                    emf.FromAction = cmd.MessageOrigin.FromChallengeResponse ? HistoryFromActionEnum.ChallengeResponse : HistoryFromActionEnum.Pending;
                                                    emf.FromActionData = xml.Value;
                                                }
                                                else if (xml.Name.Equals("processFollowingRules"))
                                                {
                                                    // Only the value "false", in any case, stops later
                                                    // rules; any other value leaves stopProcessing as it
                                                    // was.
                                                    if (string.Compare(xml.Value, "false", true) == 0)
                                                    {
                                                        stopProcessing = true;
                                                    }
                                                }
                                                pdi.AddAttribute(xml.Name, xml.Value);
                                            }
                                            while (xml.MoveToNextAttribute());
                                        }
                                    }
                                }
                                else if (xml.IsStartElement("RULES"))
                                {
                                    // Only the first lastRuleOrderId is taken, and only while the
                                    // origin still holds -1. Convert.ToInt32 throws on a
                                    // non-numeric value.
                                    if (cmd.MessageOrigin.LastRuleOrderId == -1)
                                    {
                                        string attrib = xml.GetAttribute("lastRuleOrderId");
                                        if (!string.IsNullOrEmpty(attrib))
                                        {
                                            cmd.MessageOrigin.LastRuleOrderId = Convert.ToInt32(attrib);
                                            // Returning here stops reading, so ACTION elements
                                            // that come after this RULES element are not applied.
                                            return true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            #endregion

            return bRetVal;
        }

        /// <summary>
        /// Resolves both paths and tests whether path lies under folder. An empty folder means the
        /// current directory. Any exception, such as invalid characters, gives false.
        /// </summary>
        private static bool IsInsideFolder(string folder, string path)
        {
            try
            {
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                // The trailing separator keeps a folder like "C:\\Pend" from matching
                // "C:\\Pending2\\a.pp".
                if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    baseFull += Path.DirectorySeparatorChar;
                }
                string full = Path.GetFullPath(path);
                return full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// When restart is true, a running data manager service is first stopped; then it is
        /// started if it is not running. Each step waits up to 30 seconds.
        /// </summary>
        public static void StartDataManager(IComputer c, bool restart)
        {
            if (restart && ServiceUtils.ServiceIsStarted(c, Settings.Default.DataManagerServiceName))
            {
                ServiceUtils.StopService(c, QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.DataManagerServiceName, new TimeSpan(0, 0, 30));
            }
            if (!ServiceUtils.ServiceIsStarted(c, Settings.Default.DataManagerServiceName))
            {
                ServiceUtils.StartService(c, Settings.Default.DataManagerServiceName, new TimeSpan(0, 0, 30));
            }
        }

        /// <summary>
        /// Gives false when the SinkUseIpc setting cannot be read.
        /// </summary>
        public static bool SinkUseIpcSafe
        {
            get
            {
                try
                {
                    return QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.SinkUseIpc;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Gives 8017 when the SinkIpcPort setting cannot be read.
        /// </summary>
        public static int SinkIpcPortSafe
        {
            get
            {
                try
                {
                    return QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.SinkIpcPort;
                }
                catch
                {
                    return 8017;
                }
            }
        }

        /// <summary>
        /// Gives false when the SinkUseStream setting cannot be read.
        /// </summary>
        public static bool SinkUseStreamSafe
        {
            get
            {
                try
                {
                    return QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.SinkUseStream;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
}
