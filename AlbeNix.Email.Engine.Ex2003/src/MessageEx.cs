/*
 * Wraps an Exchange transport mail message and adds the sink's view of it. It derives recipient
 * delivery-notification flags and the message origin from markers in the pickup file name, and
 * reads a companion ".pp" XML file from the processing-sink pending folder into per-fork process
 * documents. It also copies the raw content out in fixed-size chunks and builds deduplicated
 * recipient lists. PickupFilename is read once from the message and then reused by every marker
 * check. The ".pp" contents go into a static, size-limited cache shared by all instances, so a
 * later UpdateMessageOrigin call for the same pickup file still finds the data after the file has
 * been deleted.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Microsoft.Exchange.Transport.EventInterop;
using Microsoft.Exchange.Transport.EventWrappers;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Common.Settings;
using QuariTo.AlbeNix.Email.Data.Common;
using QuariTo.AlbeNix.Email.Engine.Common;
using QuariTo.Registry;
using System.Text.RegularExpressions;

namespace QuariTo.AlbeNix.Email.Engine.Ex2003
{
    internal class MessageEx : Message
    {
        /// <summary>
        /// Bits of the recipient flag word that ask for success, failure, delay or never delivery
        /// notifications; GetRecipientFlags and ConvertRecipientFlags translate between these bits
        /// and RecipientDsnRequestedEnum.
        /// </summary>
        private static readonly int RP_DSN_NOTIFY_SUCCESS = 0x01000000;
        private static readonly int RP_DSN_NOTIFY_FAILURE = 0x02000000;
        private static readonly int RP_DSN_NOTIFY_DELAY = 0x04000000;
        private static readonly int RP_DSN_NOTIFY_NEVER = 0x08000000;
        /// <summary>
        /// Property id passed to GetStringA to read the name of the pickup file the message was
        /// submitted from.
        /// </summary>
        private const uint PR_PICKUP_FILENAME = 4103;
        /// <summary>
        /// Bytes requested per ReadContent call in CopyContentToStreamEx; a chunk shorter than this
        /// ends the copy.
        /// </summary>
        private const uint CHUNK_SIZE = 1024;
        private string _pickupFilename = null;


        public MessageEx(MailMsg pIMailMsg)
            : base(pIMailMsg)
        {
            _pickupFilename = null;
        }

        public string PickupFilename
        {
            get
            {
                // A null result is not cached, so the property is read again on the next access
                // until a name is returned.
                if (_pickupFilename == null)
                {
                    _pickupFilename = GetStringA(PR_PICKUP_FILENAME);
                }
                return _pickupFilename;
            }
        }

        /// <summary>
        /// Matches the prefix anywhere in the pickup file name, not only at its start; gives false
        /// when the name is null or empty.
        /// </summary>
        public bool HasPickupFileNamePrefix(string prefix)
        {
            return (!string.IsNullOrEmpty(PickupFilename) && PickupFilename.Contains(prefix));
        }

        /// <summary>
        /// Sets the flag word of every recipient from a "_MSGSTAT&lt;digits&gt;_" marker in the
        /// pickup file name and returns true. It returns false and leaves recipients untouched when
        /// the marker is absent, lacks the trailing underscore, or its digits overflow a uint. For
        /// example, a name containing "_MSGSTAT123_" gives each recipient the flags 123.
        /// </summary>
        public bool SetRecipientFlags()
        {
            if (!string.IsNullOrEmpty(PickupFilename) && PickupFilename.Contains("_MSGSTAT"))
            {
                uint flags = 0;
                Match match = Regex.Match(PickupFilename, @"_MSGSTAT(?<flags>\d+)_");
                if (match.Success && uint.TryParse(match.Groups["flags"].Value, out flags))
                {
                    // OK we need to exaclty replicate the behaviour of exchange
                    // see http://support.microsoft.com/kb/319475/en-us for more infos

                    // so simply assign the flags to all recipients
                    foreach (Recip r in Recips)
                    {
                        r.RecipientFlags = flags;
                    }
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Holds ".pp" file contents keyed by full path, shared by all instances and capped at the
        /// configured history count; a file read once stays available here after it is deleted from
        /// disk.
        /// </summary>
        private static LimitedOrderedDictionary pendingXmlInfo = new LimitedOrderedDictionary(Settings.Default.SinkMaxPendingFileHistoryCount);

        /// <summary>
        /// Fills cmd.MessageOrigin from markers in the pickup file name and from its companion
        /// ".pp" XML. Returns true only when a RULES element supplies lastRuleOrderId while
        /// LastRuleOrderId is still -1; reading stops there, so later elements are not processed.
        /// Returns false in every other case, even after ACTION elements were copied.
        /// </summary>
        public bool UpdateMessageOrigin(ISmtpCommand cmd)
        {
            cmd.MessageOrigin.FromChallengeResponse = (!string.IsNullOrEmpty(PickupFilename) && PickupFilename.Contains("_PPCR_"));
            cmd.MessageOrigin.FromPOP3 = (!string.IsNullOrEmpty(PickupFilename) && PickupFilename.Contains("_PPPOP3_"));
            if (!string.IsNullOrEmpty(PickupFilename))
            {
                // The companion file keeps the pickup file's name with a ".pp" extension and sits
                // in the product's processing-sink pending folder, so a pickup file "dir\msg.eml"
                // maps to "<pending folder>\msg.pp".
                string pickupfile = System.IO.Path.Combine(ProductInformation.GetPath((
                    ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName),
                    AlbeNixPathEnum.ProcessingSinkPending),
                    System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(PickupFilename), ".pp"));
                // store file and delete
                if (System.IO.File.Exists(pickupfile))
                {
                    if (pendingXmlInfo.Contains(pickupfile))
                    {
                        pendingXmlInfo[pickupfile] = System.IO.File.ReadAllText(pickupfile, Encoding.UTF8);
                    }
                    else
                    {
                        pendingXmlInfo.Add(pickupfile, System.IO.File.ReadAllText(pickupfile, Encoding.UTF8));
                    }                    
                    // Once the file is deleted, its content exists only in pendingXmlInfo.
                    System.IO.File.Delete(pickupfile);
                }

                if (pendingXmlInfo.Contains(pickupfile))
                {
                    cmd.MessageOrigin.Type = MessageOriginTypeEnum.MOVEDTOPROCESSINGSINKPENDING;
                    using (TextReader sr = new StringReader((string)pendingXmlInfo[pickupfile]))
                    {
                        using (XmlTextReader xr = new XmlTextReader(sr))
                        {
                            // With no resolver, external DTDs and entities referenced by the file
                            // are not fetched.
                            xr.XmlResolver = null;

                            while (xr.Read())
                            {
                                if (xr.IsStartElement("ACTION"))
                                {
                                    if (xr.MoveToFirstAttribute())
                                    {
                                        // Each fork gets its own ACTION item holding every
                                        // attribute of the element.
                                        foreach (IEmailMessageFork message in cmd.ForkList)
                                        {
                                            IProcessDocumentItem item = message.ProcessDocument.AddItem("ACTION");
                                            // Rewinds to the first attribute for each fork,
                                            // because the previous fork's do/while left the reader
                                            // on the last attribute.
                                            xr.MoveToFirstAttribute();
                                            do
                                            {
                                                // A fromFolderName attribute also records where the
                                                // message came from: challenge-response when the
                                                // pickup name carried "_PPCR_", otherwise the pickup
                                                // folder.
                                                if (xr.Name.Equals("fromFolderName"))
                                                {
                                                    message.FromAction = cmd.MessageOrigin.FromChallengeResponse ?
                                                        HistoryFromActionEnum.CHALLENGERESPONSE : HistoryFromActionEnum.PICKUPFOLDER;
                                                    // to folder store folder name
                                                    message.FromActionData = xr.Value;
                                                }
                                                item.AddAttribute(xr.Name, xr.Value);
                                            }
                                            while (xr.MoveToNextAttribute());
                                        }
                                    }
                                }
                                else if (xr.IsStartElement("RULES") && cmd.MessageOrigin.LastRuleOrderId == -1)
                                {
                                    // only if the microsoft journaling agent has not set this value, until then use the queued lastruleorderid
                                    string lastruleorderid = xr.GetAttribute("lastRuleOrderId");
                                    if (!string.IsNullOrEmpty(lastruleorderid))
                                    {
                                        // A non-numeric value makes Convert.ToInt32 throw out of
                                        // this method.
                                        cmd.MessageOrigin.LastRuleOrderId = Convert.ToInt32(lastruleorderid);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public bool IsJournalingMessage()
        {
            // Reads a '|'-separated list of archiving addresses from the product's local-machine
            // registry settings; when no value is configured, the message is never treated as
            // journaling.
            string archivingrecipients = RegistryAccess.GetLMValue((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), Settings.Default.ProductTypeName), 
                                                            "ArchivingRecipients", "");
            if (!string.IsNullOrEmpty(archivingrecipients))
            {
                return RecipientExistsInList(archivingrecipients.Split(new char[] { '|' }));
            }
            return false;
        }

        /// <summary>
        /// Empty entries are dropped before matching, and a null array gives false.
        /// </summary>
        public bool RecipientExistsInList(string[] emailAddressList)
        { 
            StringCollection temp = new StringCollection();
            if (emailAddressList != null)
            {
                foreach (string str in emailAddressList)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        temp.Add(str);
                    }
                }
                return RecipientExistsInList(temp);
            }
            return false;
        }

        public bool RecipientExistsInList(StringCollection emailAddressList)
        { 
            foreach (Recip r in Recips)
            {
                // The recipient address is lowercased before the lookup, while the list entries
                // are compared as given; recipients without an SMTP address are skipped.
                if (!string.IsNullOrEmpty(r.SMTPAddress) && emailAddressList.Contains(r.SMTPAddress.ToLower()))
                {
                    return true;
                }
            }
            return false;    
        }

        /// <summary>
        /// Returns the whole message content as a byte array; empty content gives an empty array.
        /// </summary>
        public byte[] CopyEmailContentToBuffer()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                CopyContentToStreamEx(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Copies content in CHUNK_SIZE pieces until a read returns fewer bytes or ReadContent
        /// throws EndOfStreamException. For 2500 bytes the reads return 1024, 1024 and 452 bytes,
        /// and the short third read ends the loop; for exactly 2048 bytes a third read returns
        /// nothing or throws. The stream is rewound for the caller.
        /// </summary>
        private void CopyContentToStreamEx(Stream stream)
        {
            byte[] buf;
            uint offset = 0;
            do
            {
                try
                {
                    buf = ReadContent(offset, CHUNK_SIZE);
                }
                catch (EndOfStreamException)
                {
                    break;
                }
                if (buf.Length > 0)
                {
                    stream.Write(buf, 0, buf.Length);
                }
                offset += (uint)buf.Length;
            } while (buf.Length == CHUNK_SIZE);
            stream.Position = 0;
        }

        /// <summary>
        /// Builds one entry per distinct SMTP address together with its notification flags;
        /// recipients without an SMTP address are left out, and an address the list already reports
        /// as existing is not added again.
        /// </summary>
        public IRecipientList CreateRecipientList()
        {
            IRecipientList list = new RecipientList();
            foreach (Recip r in Recips)
            {
                if (!string.IsNullOrEmpty(r.SMTPAddress))
                {
                    IEmailAddress a = new EmailAddress(r.SMTPAddress, GetRecipientFlags(r));
                    if (!list.Exists(a))
                    {
                        list.Add(a);
                    } 
                }
            }
            return list;
        }

        /// <summary>
        /// Joins the addresses from CreateRecipientList with commas; with includeFlags each address
        /// is followed by its Reports value in parentheses.
        /// </summary>
        public string CreateRecipientListString(bool includeFlags)
        {
            StringBuilder sb = new StringBuilder();
            IRecipientList recipients = CreateRecipientList();
            foreach (IEmailAddress recipient in recipients)
            {
                if (sb.Length > 0)
                {
                    sb.Append(",");
                }
                if (includeFlags)
                {
                    sb.AppendFormat("{0} ({1})", recipient.Address, recipient.Reports);
                }
                else
                {
                    sb.Append(recipient.Address);
                }
                
            }
            return sb.ToString();
        }


        /// <summary>
        /// Starts from DEFAULT and adds the matching enum flag for each RP_DSN_NOTIFY_* bit that is
        /// set; a flag word with the success and failure bits gives DEFAULT plus SUCCESS and
        /// FAILURE.
        /// </summary>
        public RecipientDsnRequestedEnum GetRecipientFlags(Recip r)
        {
            RecipientDsnRequestedEnum ret = RecipientDsnRequestedEnum.DEFAULT;
            if (RP_DSN_NOTIFY_SUCCESS == (r.RecipientFlags & RP_DSN_NOTIFY_SUCCESS))
            {
                ret |= RecipientDsnRequestedEnum.SUCCESS;
            }
            if (RP_DSN_NOTIFY_DELAY == (r.RecipientFlags & RP_DSN_NOTIFY_DELAY))
            {
                ret |= RecipientDsnRequestedEnum.DELAY;
            }
            if (RP_DSN_NOTIFY_FAILURE == (r.RecipientFlags & RP_DSN_NOTIFY_FAILURE))
            {
                ret |= RecipientDsnRequestedEnum.FAILURE;
            }
            if (RP_DSN_NOTIFY_NEVER == (r.RecipientFlags & RP_DSN_NOTIFY_NEVER))
            {
                ret |= RecipientDsnRequestedEnum.NEVER;
            }
            return ret;
        }

        /// <summary>
        /// Reverse of GetRecipientFlags: only SUCCESS, DELAY, FAILURE and NEVER produce bits, so a
        /// value with none of those four yields 0.
        /// </summary>
        public uint ConvertRecipientFlags(RecipientDsnRequestedEnum flags)
        {
            uint result = 0;
            if ((flags & RecipientDsnRequestedEnum.SUCCESS) != 0)
            {
                result |= (uint)RP_DSN_NOTIFY_SUCCESS;
            }
            if ((flags & RecipientDsnRequestedEnum.DELAY) != 0)
            {
                result |= (uint)RP_DSN_NOTIFY_DELAY;
            }
            if ((flags & RecipientDsnRequestedEnum.FAILURE) != 0)
            {
                result |= (uint)RP_DSN_NOTIFY_FAILURE;
            }
            if ((flags & RecipientDsnRequestedEnum.NEVER) != 0)
            {
                result |= (uint)RP_DSN_NOTIFY_NEVER;
            }
            return result;
        }
    }
}
