/*
 * Sorts a pp file into a format class by probing its XML for a MESSAGE version attribute, then
 * upgrades the file pair to match. CheckPPFileVersion runs the 32-bit probe before the 64-bit one,
 * each opening the file afresh, and falls back to V8. ConvertFiles switches on that class. It
 * either builds a ProcessDocument from the v7 root attributes or creates an empty one, and it
 * rewrites the content type in the paired EML file. Product settings supply the paths and the mail
 * server version for the documents it builds.
 */
using System;
using System.IO;
using System.Xml;
using QuariTo.Common;
using QuariTo.AlbeNix.Email.Common;
using QuariTo.AlbeNix.Email.Data.Common;

namespace QuariTo.AlbeNix.Email.Engine.Common
{
    public static class MonitoringFolderItemConversion
    {    
        /// <summary>
        /// Returns Missing when the file is absent. Returns V8 when the file exists but neither
        /// probe matches, or when its XML cannot be parsed.
        /// </summary>
        public static MonitoringFolderItemVersionEnum CheckPPFileVersion(string ppFileName)
        {
            if (File.Exists(ppFileName) == true)
            {
                try
                {
                if (IsV732bitFile(ppFileName) == true)
                {
                    return MonitoringFolderItemVersionEnum.V7_32;
                }
                else
                {
                    if (IsV764bitFile(ppFileName) == true)
                    {
                        return MonitoringFolderItemVersionEnum.V7_64;
                    }
                    else
                    {
                        return MonitoringFolderItemVersionEnum.V8;
                    }
                }
                }
                catch (XmlException)
                {
                    return MonitoringFolderItemVersionEnum.V8;
                }
            }
            else
            {
                return MonitoringFolderItemVersionEnum.Missing;
            }
        }

        private static bool IsV732bitFile(string ppFileName)
        {
            using (StreamReader sr = File.OpenText(ppFileName))
            {
                // Setting XmlResolver to null stops external DTDs and entities from being fetched
                // while probing. IsStartElement moves to the next content node by itself, so the
                // first pass sees the document element before any Read.
                using (XmlReader xmlReader = new XmlTextReader(sr) { XmlResolver = null })
                {
                    // Only a MESSAGE document element with a non-empty version decides the result.
                    // Such files with version "6" or "7" match here, so they never reach the 64-bit
                    // check.
                    do
                    {
                        if (xmlReader.IsStartElement("MESSAGE") == true && xmlReader.Depth == 0)
                        {
                            string xsltPath = xmlReader.GetAttribute("version");
                            if (string.IsNullOrEmpty(xsltPath) == false)
                            {
                                return xsltPath.Equals("6") || xsltPath.Equals("7");
                            }
                        } 
                    } while (xmlReader.Read() == true);
                }
            }
            // Reached when the document element is not MESSAGE or has no version, as with a file
            // whose root is ROOT.
            return false;
        }

        private static bool IsV764bitFile(string ppFileName)
        {
            using (StreamReader sr = File.OpenText(ppFileName))
            {
                using (XmlReader xmlReader = new XmlTextReader(sr) { XmlResolver = null })
                {
                    // Set by any ROOT start element met so far, at any depth, and never reset
                    // during one scan.
                    bool rootZeroLevel = false;

                    do
                    {
                        if (xmlReader.IsStartElement("ROOT") == true)
                        {
                            rootZeroLevel = true;
                        }

                        // Unlike the 32-bit probe, this matches MESSAGE at any depth, and the
                        // first one with a non-empty version ends the scan.
                        if (xmlReader.IsStartElement("MESSAGE") == true)
                        {
                            string xsltPath = xmlReader.GetAttribute("version");
                            if(string.IsNullOrEmpty(xsltPath) == false)
                            {
                                return (rootZeroLevel && xsltPath.Equals("6") || xsltPath.Equals("7"));   
                            }
                        }   
                    } while (xmlReader.Read() == true);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a new ProcessDocument for V7_32 files, and for Missing files only when
        /// createIfNotExist is set. V7_64 and V8 files give null, as do Missing files without the
        /// flag. Both v7 cases also pass the EML file to ConvertEMLFileTNEF.
        /// </summary>
        public static IProcessDocument ConvertFiles(string ppFileName, string emlFileName, bool createIfNotExist)
        {
            IProcessDocument ppDoc = null;

            // Check if need to convert from version 7 XML to albenix vNext message format
            switch (CheckPPFileVersion (ppFileName))
            {
                case MonitoringFolderItemVersionEnum.V7_32:
                    // Loads the whole file. Every value below comes from attributes on its
                    // document element, which the 32-bit probe found to be MESSAGE.
                    XmlDocument xmlDocPP = XmlUtils.LoadXmlDocument(ppFileName);

                    ppDoc = new ProcessDocument();
                    // ProductTypeName is parsed into ProductTypeEnum again for each lookup;
                    // Enum.Parse throws if the setting is not a member name.
                    ppDoc.PickupPath = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.ConfigArchivePickup);
                    ppDoc.XsltPath = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.Xslt);

                    IProcessDocumentItem agent = ppDoc.AddItem("AGENT");
                    agent.AddAttribute("message", "Converted from v7 style file");
                    agent.AddAttribute("version", ProductInformation.GetMailServerVersion((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName)).ToString());
                    // Both date attributes go through StrDateToDate and are formatted as one
                    // 14-digit year-to-second string. The plain and Str attributes receive
                    // identical text.
                    agent.AddAttribute("dateProcessed", DateTimeUtils.StrDateToDate(xmlDocPP.DocumentElement.GetAttribute("date")).ToString("yyyyMMddHHmmss"));
                    agent.AddAttribute("dateProcessedStr", DateTimeUtils.StrDateToDate(xmlDocPP.DocumentElement.GetAttribute("date")).ToString("yyyyMMddHHmmss"));
                    IProcessDocumentItem message = agent.AddItem("MESSAGE");
                    message.AddAttribute("dateReceived", DateTimeUtils.StrDateToDate(xmlDocPP.DocumentElement.GetAttribute("dateSent")).ToString("yyyyMMddHHmmss"));
                    message.AddAttribute("dateReceivedStr", DateTimeUtils.StrDateToDate(xmlDocPP.DocumentElement.GetAttribute("dateSent")).ToString("yyyyMMddHHmmss"));
                    message.AddAttribute("ip", xmlDocPP.DocumentElement.GetAttribute("ip"));
                    message.AddAttribute("heloDomain", xmlDocPP.DocumentElement.GetAttribute("heloDomain"));
                    message.AddAttribute("fromPop3", false);
                    // The v7 attribute sizeKB is copied under the name sizeKb.
                    message.AddAttribute("sizeKb", xmlDocPP.DocumentElement.GetAttribute("sizeKB"));
                    // The Base64 attributes are decoded with Encoding.Unicode, so they must hold
                    // UTF-16 little-endian bytes. Invalid Base64 throws FormatException.
                    message.AddAttribute("subject", System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("subjectBase64"))));
                    IProcessDocumentItem from = message.AddItem("FROM");
                    // The sender text is decoded twice. The EmailAddress display form from
                    // ToString becomes name, and its Address becomes email.
                    from.AddAttribute("name", new EmailAddress(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("fromBase64")))).ToString());
                    from.AddAttribute("email", new EmailAddress(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("fromBase64")))).Address);
                    IProcessDocumentItem to = message.AddItem("TO");
                    // Each recipient list is parsed from the decoded text and formatted once as
                    // raw names and once as raw addresses, first for TO and then for CC.
                    to.AddAttribute("name", new RecipientList(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("toBase64")))).Format(RecipientListTypeEnum.RawNames));
                    to.AddAttribute("email", new RecipientList(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("toBase64")))).Format(RecipientListTypeEnum.RawAddresses));
                    IProcessDocumentItem cc = message.AddItem("CC");
                    cc.AddAttribute("name", new RecipientList(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("ccBase64")))).Format(RecipientListTypeEnum.RawNames));
                    cc.AddAttribute("email", new RecipientList(System.Text.Encoding.Unicode.GetString(Convert.FromBase64String(xmlDocPP.DocumentElement.GetAttribute("ccBase64")))).Format(RecipientListTypeEnum.RawAddresses));

                    // The EML file is rewritten only after the document is built, so a decoding
                    // failure above leaves it untouched.
                    ConvertEMLFileTNEF(emlFileName);
                    break;
                case MonitoringFolderItemVersionEnum.V7_64:
                    ConvertEMLFileTNEF(emlFileName);
                    break;
                case MonitoringFolderItemVersionEnum.Missing:
                    // may just be an eml file so create a ppDoc if requested
                    if (createIfNotExist == true)
                    {
                        ppDoc = new ProcessDocument();
                        ppDoc.PickupPath = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.ConfigArchivePickup);
                        ppDoc.XsltPath = ProductInformation.GetPath((ProductTypeEnum)Enum.Parse(typeof(ProductTypeEnum), QuariTo.AlbeNix.Email.Common.Settings.Settings.Default.ProductTypeName), AlbeNixPathEnum.Xslt);
                    }
                    break;
            }

            return ppDoc;
        }

        /// <summary>
        /// Does nothing if the EML file is absent. Otherwise it reads the whole file, hands it to
        /// ByteReplace with both header texts as Encoding.Default bytes, and overwrites the file in
        /// place with the result. The match is therefore on exact bytes, including case and
        /// spacing.
        /// </summary>
        public static void ConvertEMLFileTNEF(string emlFileName)
        {
            if (File.Exists(emlFileName) == false)
            {
                return;
            }

            byte[] emlContent = File.ReadAllBytes(emlFileName);

            emlContent = StringUtils.ByteReplace(emlContent, System.Text.Encoding.Default.GetBytes("Content-Type: application/x-pptnf;"), System.Text.Encoding.Default.GetBytes("Content-Type: application/ms-tnef;"));

            File.WriteAllBytes(emlFileName, emlContent);
        }

   }
}
