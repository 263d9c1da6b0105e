/*
 * Builds the XML installation document for the email extractor and seeds its registry defaults.
 * GetXmlLoadData picks a resource folder from the storage driver type and loads table, view,
 * search-criteria and procedure SQL scripts from this assembly's embedded resources. It wraps each
 * script as a MetadataStorageScript and collects them all in one XmlDocument. It then passes that
 * document by ref through XmlClassUtils helpers, which add the extractor flag, localized label
 * texts, the EML document type, content-type mappings, result columns, and advanced-search
 * elements with their criteria and fixed values. RegisterExtractor never touches the document; it
 * only writes default Config values when the extractor's registry path is absent.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;
using QuariTo.Logger;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Email;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{

    /// <summary>
    /// Installation code for the email extractor.
    /// </summary>
    internal static class Install
    {
        /// <summary>
        /// Returns the installation data for the requested storage driver type
        /// </summary>
        public static XmlDocument GetXmlLoadData(ComponentStorageDriveType driverTypeValue)
        {
            // Stays null until the first script is serialized in the loop below. That first script
            // creates the document, and each later script is appended under the root element the
            // first one produced. Every XmlClassUtils call after the loop then receives this same
            // reference by ref.
            XmlDocument iResultInstallationDocument = null;


            //load all SQL scripts from the embedded resource collections 
            SqlResourceManager iSqlResources = new SqlResourceManager(Assembly.GetExecutingAssembly());
            // Runs once, before any of the Get calls below look scripts up by their full resource
            // name.
            iSqlResources.LoadSqlResources();
            // Keeps the scripts in the order they are added, and the serialization loop walks it
            // front to back. That makes the order of the Add calls the order in which the scripts
            // appear in the installation document.
            List<SqlResScript> iList = new List<SqlResScript>();

            // Holds the engine folder name that is spliced into the resource path. Only the two
            // cases of the switch below assign it.
            string iDriver = string.Empty;
            // Maps the storage driver type to the folder name that sits between "Resources." and
            // each script file name in the embedded resource path. Supporting another engine takes
            // a new case here plus a folder of scripts with the same file names under that
            // engine's prefix.
            switch (driverTypeValue) {
                case ComponentStorageDriveType.MSSQL:
                    // The folder text must match the embedded resource path exactly; for example,
                    // the message table script is fetched as
                    // "...Resources.MSSQL.ppaEmailMessage.Table.sql".
                    iDriver = "MSSQL";
                    break;
                case ComponentStorageDriveType.MYSQL:
                    // The MySQL scripts live under the parallel "...Resources.MYSQL." prefix with
                    // the same file names as the MSSQL set.
                    iDriver = "MYSQL";
                    break;
            }

            // This builds the embedded-resource prefix for the chosen engine. For example, MSSQL
            // gives "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MSSQL.", and the
            // script names below are appended to it.
            String iResName = "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources." + iDriver + ".";

            // The message table comes first, then the format and recipient tables. Keep this order
            // if a later table refers to an earlier one.
            iList.Add(iSqlResources.Get(iResName + "ppaEmailMessage.Table.sql"));    
            iList.Add(iSqlResources.Get(iResName + "ppaEmailMessageFormat.Table.sql"));    
            iList.Add(iSqlResources.Get(iResName + "ppaEmailMessageRecipient.Table.sql"));  


            // The view scripts are added after all three table scripts, so they follow the tables
            // in install order. The base EML view comes before the attachment size view and the
            // attachment type view.
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.Data.EML.View.sql")); 
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.Data.EML.attachmentSize.View.sql"));                       //Attachment Size
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.Data.EML.attachmentType.View.sql"));                       //Attachment Type

            // The advanced-search criteria scripts start here. Each file name ends in an operator
            // suffix, and the criteria registered further down name the same script without
            // ".sql". For example, the EQUALS criterion on DATE_CREATED points at
            // "PPA.Search.Advanced.Criteria.EML.DateCreated.E", and IS_AFTER points at the ".IA"
            // file.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentName.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentName.DNC.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentName.DNEW.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentName.DNSWT.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentName.EW.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentName.SWT.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentSize.AL.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentSize.amost.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentType.DNE.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.AttachmentType.E.sql"));
            // The body criteria come as one CONTAINS and one DOES_NOT_CONTAIN script, matching the
            // two criteria the BODY element registers below.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Body.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Body.DNC.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Cc.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Cc.DNC.sql"));
            // The DateCreated and DateSent groups each load three scripts, E, IA and IB, which the
            // date elements below pair with EQUALS, IS_AFTER and IS_BEFORE.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DateCreated.E.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DateCreated.IA.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DateCreated.IB.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DateSent.E.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DateSent.IA.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DateSent.IB.sql"));
            // The yes/no features (delivery and read receipts, encryption, signature, attachment
            // presence) each ship a .Y and a .N script. The matching element registers YES against
            // .Y and NO against .N.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DelivReq.N.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.DelivReq.Y.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Encryption.N.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Encryption.Y.sql"));
            // Format.Y and Format.N are paired below with EQUALS and DOES_NOT_EQUAL rather than
            // with YES and NO.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Format.N.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Format.Y.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.From.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.From.DNC.sql"));
            // HasAttachment lists Y before N, unlike the neighbouring pairs. That only changes
            // where the two scripts land in the document, not how the criteria refer to them.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.HasAttachment.Y.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.HasAttachment.N.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Header.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Header.DNC.sql"));
            // Importance and Priority each load an E and a DNE script, which the string elements
            // below use for EQUALS and DOES_NOT_EQUAL against fixed lowercase values.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Importance.DNE.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Importance.E.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Priority.DNE.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Priority.E.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.ReadReq.N.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.ReadReq.Y.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Signature.N.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Signature.Y.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.DNC.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.DNEW.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.DNSWT.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.EW.sql"));
            // Subject.IM backs the IS_MISSING criterion. That criterion exists only on the SUBJECT
            // element.
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.IM.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.Subject.SWT.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.To.C.sql"));
            iList.Add(iSqlResources.Get(iResName + "PPA.Search.Advanced.Criteria.EML.To.DNC.sql"));


            // The store procedure scripts for messages, their formats and their recipients follow
            // the search scripts. They are serialized the same way as the tables and views; only
            // the type parsed in the loop tells the entries apart.
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.MetaData.Email.Store.sql"));
            
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.MetaData.EmailMessageFormat.Store.sql"));
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.MetaData.EmailMessageRecipient.Store.sql"));                 

            // The two Email.Get procedure scripts come next, still ahead of the stubbed-item
            // listing procedure that closes the list.
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.MetaData.Email.GetMessageID.sql"));
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.MetaData.Email.GetHeader.sql"));          

            // This is the stubbed-item listing procedure.
            iList.Add(iSqlResources.Get(iResName + "AlbeNix.Archiver.MetaData.GetStubbedItems.sql"));
                                                               
            // Turns each loaded script into a MetadataStorageScript and serializes it into the
            // installation document. Each iteration has its own try block, so a failing entry is
            // logged and skipped while the remaining scripts still install. The Get calls above
            // run outside any try, so an exception there ends the whole method before anything is
            // serialized.
            foreach (SqlResScript iResScript in iList) {
               try {
                  // Built fresh for every script and fully filled before serialization, so no
                  // field value carries over from the previous iteration.
                  MetadataStorageScript iMetadataStorageScript = new MetadataStorageScript();
                  // Every script entry is tagged with UTF-8 as its value encoding, whatever engine
                  // the scripts were written for.
                  iMetadataStorageScript.encoding = XmlValueEncodingTypeEnum.UTF8;
                  // The name comes from the SqlResScript itself, not from the resource path used
                  // to fetch it. Two resources that report the same ObjectName therefore produce
                  // two entries with the same object name.
                  iMetadataStorageScript.objectname = iResScript.ObjectName;
                  iMetadataStorageScript.replace = 0;                     //Do not replace on install
                  // The SQL body is placed in the SCRIPT field unchanged; no engine-specific
                  // rewriting happens here.
                  iMetadataStorageScript.SCRIPT = iResScript.ObjectBody;
                  // Set before the parse below on purpose. When the parse fails, the empty catch
                  // leaves this DEFAULT value in place instead of an unset field.
                  iMetadataStorageScript.type = XmlScriptObjectTypeEnum.DEFAULT;   //Default type.  All scripts should explicitly declare type.
                  //Set type to default enum if the requested enum cannot be retrieved
                  try {
                     // With ignoreCase true, Enum.Parse accepts any casing of a member name, so
                     // "view" and "View" both match a member spelled VIEW. A null ObjectType
                     // throws ArgumentNullException and an unknown name throws ArgumentException;
                     // the empty catch swallows both. A numeric string also parses, even when it
                     // maps to no named member.
                     iMetadataStorageScript.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), iResScript.ObjectType, true);
                  }
                  catch { }

                  // The first script that gets this far creates the document, and so decides its
                  // root element. A script that failed earlier in the block never reaches this
                  // point, so the next successful one becomes the first instead.
                  if (iResultInstallationDocument == null) {
                     // Serializes the object as a complete standalone document, which becomes the
                     // container for every later entry.
                     iResultInstallationDocument = XMLExImp.ToDocument(typeof(MetadataStorageScript), iMetadataStorageScript);
                  } else {
                     // Later scripts are serialized to a separate node and copied in with
                     // ImportNode. Deep is true, so all descendants come along.
                     // XmlNode.AppendChild throws when given a node owned by another document, so
                     // the import step cannot be dropped.
                     iResultInstallationDocument.DocumentElement.AppendChild(iResultInstallationDocument.ImportNode(XMLExImp.ToNode(typeof(MetadataStorageScript), iMetadataStorageScript), true));
                  }
               } catch (Exception ex) {
                  // Only the exception message is written, without the stack trace or the object
                  // name, so the log alone may not say which script was skipped. The loop then
                  // moves on to the next script.
                  Log.Write(ex.Message);
               }


            }


            

            // Runs after the script loop. Like every helper below, it takes the document by ref,
            // so it can extend the document built so far, and the language also lets it assign a
            // new one, for example while the reference is still null.
            XmlClassUtils.CreateFlag(Config.ExtractorName, Config.ExtractorFlagName, Config.ExtractorName, ref iResultInstallationDocument);

            // Base
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "EMAIL_MESSAGE", DatabaseLanguageResource.GetStringAllLanguages("EMAIL_MESSAGE"), ref iResultInstallationDocument);
            // Each label key is looked up with GetStringAllLanguages and stored for this extractor
            // under the same key string. For example, "EMPTY" here is also the caption key of
            // result column 5 further down. A typo in either place makes the two keys stop
            // matching.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "EMPTY", DatabaseLanguageResource.GetStringAllLanguages("EMPTY"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "NAME", DatabaseLanguageResource.GetStringAllLanguages("NAME"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "LOCATION", DatabaseLanguageResource.GetStringAllLanguages("LOCATION"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_CREATED", DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "SIZE", DatabaseLanguageResource.GetStringAllLanguages("SIZE"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "OWNER", DatabaseLanguageResource.GetStringAllLanguages("OWNER"), ref iResultInstallationDocument);
            // The plain FROM, TO, SUBJECT, SIZE, EMPTY and DATE_CREATED keys in this block are
            // captions of result columns 0 to 7 below.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "FROM", DatabaseLanguageResource.GetStringAllLanguages("FROM"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "TO", DatabaseLanguageResource.GetStringAllLanguages("TO"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CC", DatabaseLanguageResource.GetStringAllLanguages("CC"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "SUBJECT", DatabaseLanguageResource.GetStringAllLanguages("SUBJECT"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IMPORTANCE", DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "PRIORITY", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "LABELS", DatabaseLanguageResource.GetStringAllLanguages("LABELS"), ref iResultInstallationDocument);
            // The _COLON keys that follow supply the captions of result columns 8 to 22. All
            // fifteen of those captions (FROM_COLON, TO_COLON, CC_COLON, LOCATION_COLON and so on)
            // are registered in this run.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "OWNER_COLON", DatabaseLanguageResource.GetStringAllLanguages("OWNER_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "PRIORITY_COLON", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IMPORTANCE_COLON", DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "FROM_COLON", DatabaseLanguageResource.GetStringAllLanguages("FROM_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "TO_COLON", DatabaseLanguageResource.GetStringAllLanguages("TO_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CC_COLON", DatabaseLanguageResource.GetStringAllLanguages("CC_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "SUBJECT_COLON", DatabaseLanguageResource.GetStringAllLanguages("SUBJECT_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "NAME_COLON", DatabaseLanguageResource.GetStringAllLanguages("NAME_COLON"), ref iResultInstallationDocument);
            // LOCATION_COLON captions column 11. That column is the only place the location field
            // is shown.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "LOCATION_COLON", DatabaseLanguageResource.GetStringAllLanguages("LOCATION_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_CREATED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_MODIFIED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_SENT_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_SENT_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "SIZE_COLON", DatabaseLanguageResource.GetStringAllLanguages("SIZE_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "FORMAT_COLON", DatabaseLanguageResource.GetStringAllLanguages("FORMAT_COLON"), ref iResultInstallationDocument);
            // DIGITALLY_SIGNED_COLON and ENCRYPTED_COLON caption the two boolean columns formatted
            // with YesNoFormatProvider.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DIGITALLY_SIGNED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DIGITALLY_SIGNED_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ENCRYPTED_COLON", DatabaseLanguageResource.GetStringAllLanguages("ENCRYPTED_COLON"), ref iResultInstallationDocument);            
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "TITLE_COLON", DatabaseLanguageResource.GetStringAllLanguages("TITLE_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "AUTHOR_COLON", DatabaseLanguageResource.GetStringAllLanguages("AUTHOR_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "MANAGER_COLON", DatabaseLanguageResource.GetStringAllLanguages("MANAGER_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "COMPANY_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMPANY_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CATEGORY_COLON", DatabaseLanguageResource.GetStringAllLanguages("CATEGORY_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "KEYWORDS_COLON", DatabaseLanguageResource.GetStringAllLanguages("KEYWORDS_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "COMMENTS_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMMENTS_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "COMMENT_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMMENT_COLON"), ref iResultInstallationDocument);
            // The two receipt captions label columns 20 and 18, which read the
            // isReadReceiptRequested and isDeliveryReceiptRequested flags.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "READ_RECEIPT_REQUEST_COLON", DatabaseLanguageResource.GetStringAllLanguages("READ_RECEIPT_REQUEST_COLON"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DELIVERY_RECEIPT_REQUEST_COLON", DatabaseLanguageResource.GetStringAllLanguages("DELIVERY_RECEIPT_REQUEST_COLON"), ref iResultInstallationDocument);


            // From here the keys mostly label advanced-search parts registered later. For example,
            // SIZE_KB names the size element, and AT_LEAST and AT_MOST name its two criteria.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "SIZE_KB", DatabaseLanguageResource.GetStringAllLanguages("SIZE_KB"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_SENT", DatabaseLanguageResource.GetStringAllLanguages("DATE_SENT"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "LABEL", DatabaseLanguageResource.GetStringAllLanguages("LABEL"), ref iResultInstallationDocument);
            // The ACCESSIBLE_FOR_AUDITOR and MARKED_FOR_ keys name the three Common yes/no
            // elements. Those elements pass 8 instead of 1 as their last number.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ACCESSIBLE_FOR_GROUP", DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_GROUP"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_AUDITOR"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", DatabaseLanguageResource.GetStringAllLanguages("MARKED_FOR_DELETION_FROM_ARCHIVE"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "MARKED_FOR_REMOVAL_OF_CONTENTATTACHMENTS_FROM_INFORMATION_STORE", DatabaseLanguageResource.GetStringAllLanguages("MARKED_FOR_REMOVAL_OF_CONTENTATTACHMENTS_FROM_INFORMATION_STORE"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_INFORMATION_STORE", DatabaseLanguageResource.GetStringAllLanguages("MARKED_FOR_DELETION_FROM_INFORMATION_STORE"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "FORMAT", DatabaseLanguageResource.GetStringAllLanguages("FORMAT"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ENCRYPTED", DatabaseLanguageResource.GetStringAllLanguages("ENCRYPTED"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DIGITALLY_SIGNED", DatabaseLanguageResource.GetStringAllLanguages("DIGITALLY_SIGNED"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CONTAINS_READ_RECEIPT_REQUEST", DatabaseLanguageResource.GetStringAllLanguages("CONTAINS_READ_RECEIPT_REQUEST"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CONTAINS_DELIVERY_RECEIPT_REQUEST", DatabaseLanguageResource.GetStringAllLanguages("CONTAINS_DELIVERY_RECEIPT_REQUEST"), ref iResultInstallationDocument);  
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ATTACHMENT_EXISTS", DatabaseLanguageResource.GetStringAllLanguages("ATTACHMENT_EXISTS"), ref iResultInstallationDocument);
            // The ATTACHMENT_ keys name the attachment presence, size, name and type elements that
            // point at the EML attachment scripts loaded above.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ATTACHMENT_SIZE_KB", DatabaseLanguageResource.GetStringAllLanguages("ATTACHMENT_SIZE_KB"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ATTACHMENT_NAME", DatabaseLanguageResource.GetStringAllLanguages("ATTACHMENT_NAME"), ref iResultInstallationDocument);
            // FROM_ADDRESS, TO_ADDRESS and CC_ADDRESS are element captions, separate from the
            // FROM, TO and CC column captions. That lets the two places be worded differently.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "FROM_ADDRESS", DatabaseLanguageResource.GetStringAllLanguages("FROM_ADDRESS"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "TO_ADDRESS", DatabaseLanguageResource.GetStringAllLanguages("TO_ADDRESS"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CC_ADDRESS", DatabaseLanguageResource.GetStringAllLanguages("CC_ADDRESS"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "HEADERS", DatabaseLanguageResource.GetStringAllLanguages("HEADERS"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "BODY", DatabaseLanguageResource.GetStringAllLanguages("BODY"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ATTACHMENT_TYPE", DatabaseLanguageResource.GetStringAllLanguages("ATTACHMENT_TYPE"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "GREATER_THAN", DatabaseLanguageResource.GetStringAllLanguages("GREATER_THAN"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "LESS_THAN", DatabaseLanguageResource.GetStringAllLanguages("LESS_THAN"), ref iResultInstallationDocument);
            // AT_LEAST and AT_MOST caption the criteria of both size elements, the general SIZE_KB
            // and ATTACHMENT_SIZE_KB.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "AT_LEAST", DatabaseLanguageResource.GetStringAllLanguages("AT_LEAST"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "AT_MOST", DatabaseLanguageResource.GetStringAllLanguages("AT_MOST"), ref iResultInstallationDocument);
            // CONTAINS and DOES_NOT_CONTAIN caption the first two criteria of every text element,
            // numbered 0 and 1 on each of them.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CONTAINS", DatabaseLanguageResource.GetStringAllLanguages("CONTAINS"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_CONTAIN", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_CONTAIN"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "EQUALS", DatabaseLanguageResource.GetStringAllLanguages("EQUALS"), ref iResultInstallationDocument);
            // IS_AFTER and IS_BEFORE are used only by the two date elements, alongside EQUALS.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_AFTER", DatabaseLanguageResource.GetStringAllLanguages("IS_AFTER"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_BEFORE", DatabaseLanguageResource.GetStringAllLanguages("IS_BEFORE"), ref iResultInstallationDocument);
            // YES and NO caption the criteria of every boolean element, so one pair of texts
            // serves all of them.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "YES", DatabaseLanguageResource.GetStringAllLanguages("YES"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "NO", DatabaseLanguageResource.GetStringAllLanguages("NO"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_EQUAL", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_EQUAL"), ref iResultInstallationDocument);
            // HIGH, NORMAL and LOW caption the three IMPORTANCE values, whose stored strings are
            // the lowercase "high", "normal" and "low".
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "HIGH", DatabaseLanguageResource.GetStringAllLanguages("HIGH"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "NORMAL", DatabaseLanguageResource.GetStringAllLanguages("NORMAL"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "LOW", DatabaseLanguageResource.GetStringAllLanguages("LOW"), ref iResultInstallationDocument);
            // The priority captions carry their own PRIORITY_ prefix, so NORMAL stays the
            // importance caption even though both elements use the value "normal".
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "PRIORITY_URGENT", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_URGENT"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "PRIORITY_NORMAL", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_NORMAL"), ref iResultInstallationDocument);  
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "PRIORITY_NON_URGENT", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_NON_URGENT"), ref iResultInstallationDocument);
            // HTML, RTF and PLAIN caption the FORMAT values. RTF is also reused as the caption of
            // the ".RTF" attachment-type value.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "HTML", DatabaseLanguageResource.GetStringAllLanguages("HTML"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "RTF", DatabaseLanguageResource.GetStringAllLanguages("RTF"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "PLAIN", DatabaseLanguageResource.GetStringAllLanguages("PLAIN"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_GREATER_THAN", DatabaseLanguageResource.GetStringAllLanguages("IS_GREATER_THAN"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_LESS_THAN", DatabaseLanguageResource.GetStringAllLanguages("IS_LESS_THAN"), ref iResultInstallationDocument);
            // IS_MISSING captions the SUBJECT-only criterion numbered 8.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_MISSING", DatabaseLanguageResource.GetStringAllLanguages("IS_MISSING"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "CONTAIN", DatabaseLanguageResource.GetStringAllLanguages("CONTAIN"), ref iResultInstallationDocument);
            // The start and end operator captions serve OWNER, LABEL, ATTACHMENT_NAME and SUBJECT,
            // each numbered 4 to 7.
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "STARTS_WITH", DatabaseLanguageResource.GetStringAllLanguages("STARTS_WITH"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_START_WITH", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_START_WITH"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "ENDS_WITH", DatabaseLanguageResource.GetStringAllLanguages("ENDS_WITH"), ref iResultInstallationDocument);
            XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_END_WITH", DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_END_WITH"), ref iResultInstallationDocument);
            
            
            //Set up the document types
            XmlClassUtils.CreateDocumentType(Config.ExtractorName,                                  //extractor
                                             "EML",                                                 //documenttype
                                             "EMAIL_MESSAGE",                                       //name
                                             Config.EMLIconID,
                                             Config.EMLImageID,
                                             Config.SimpleSearchStoredProcedureName,                //simplesearchstoredproc
                                             Config.AdvSearchStoredProcedureName,                   //advsearchstoredproc
                                             Config.GetChildrenStoredProcedureName,                 //getchildrenstoredproc 
                                             Config.SortColumnTableSource,                          //tablesource
                                             Config.SortColumnTableSourceCondition,                 //tablecondition table sql
                                             Config.BaseViewName,                                   //viewname
                                             0,                                            //hasdocuments
                                             true,                                        //haschildren
                                             true,
                                             true,                                        //searchenabled
                                             1,                                           //resultpriority,
                                             ref iResultInstallationDocument);

            //Content Type mappings
            XmlClassUtils.CreateContentType(Config.ExtractorName, "EML", "message/rfc822", Config.EMLIconID, Config.EMLImageID, ref iResultInstallationDocument);
            // A second mapping for the same EML document type, this one keyed by the ".eml" file
            // extension instead of the "message/rfc822" MIME type above. Both use the same icon
            // and image IDs, so a message identified either way is presented the same.
            XmlClassUtils.CreateContentType(Config.ExtractorName, "EML", ".eml", Config.EMLIconID, Config.EMLImageID, ref iResultInstallationDocument);
           


            //Search column mappings  
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 0, "FROM", "System.String", "from", "EML", "QuariTo.AlbeNix.Archiver.EmailAddrFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", true, ref iResultInstallationDocument);
            // The second argument is a running column index from 0 to 22 with no gaps, so
            // inserting a column shifts the numbers after it. The format provider is written as an
            // assembly-qualified type name, "namespace.type,assembly", the form Type.GetType
            // accepts. Here that is EmailAddrFormatProvider from AlbeNix.Archiver.Data, the same
            // provider column 0 uses.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 1, "TO", "System.String", "to", "EML", "QuariTo.AlbeNix.Archiver.EmailAddrFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", true, ref iResultInstallationDocument);
            // SUBJECT has no provider and no format string. At 25%, it takes the largest width
            // among columns 0 to 7.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 2, "SUBJECT", "System.String", "subject", "EML", "", "", false, "", "", "", true, true, "25%", true, ref iResultInstallationDocument);
            // "g" is the standard .NET general date/time pattern: the short date plus the short
            // time in the current culture, for example a date followed by hours and minutes. The
            // sentOn field shown here appears again as column 9.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 3, "DATE", "System.DateTime", "sentOn", "EML", "", "g", false, "", "", "", true, true, "20%", false, ref iResultInstallationDocument);
            // sizeInBytes is declared System.Int32 and formatted by FileSizeFormatProvider. Column
            // 21 shows the same field again under SIZE_COLON.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "EML", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, true, "10%", false, ref iResultInstallationDocument);
            // The only column with true in the ninth argument and a "0%" width. It reads
            // hasChildren under the EMPTY caption.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 5, "EMPTY", "System.Int32", "hasChildren", "EML", "", "", true, "", "", "", true, true, "0%", false, ref iResultInstallationDocument);
            // Across all 23 columns, the last argument is false for every DateTime and Int32
            // column and for TYPE, and true for the rest. For example, column 2 (SUBJECT) passes
            // true and column 6 (DATE_CREATED) passes false.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 6, "DATE_CREATED", "System.DateTime", "dateCreated", "EML", "", "g", false, "", "", "", true, true, "20%", false, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 7, "TYPE", "System.String", "documentTypeID", "EML", "", "g", false, "", "", "", true, true, "20%", false, ref iResultInstallationDocument);

            // Columns 8 to 22 differ from columns 0 to 7 in three ways: _COLON caption keys, false
            // in the argument just before the width, and a fixed "70%" width. From, To and Cc here
            // use EmailNameAndAddrFormatProvider, whereas columns 0 and 1 use
            // EmailAddrFormatProvider.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 8, "FROM_COLON", "System.String", "from", "EML", "QuariTo.AlbeNix.Archiver.EmailNameAndAddrFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            // Reads the same sentOn field as column 3 with the same "g" pattern, now under the
            // DATE_SENT_COLON caption.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 9, "DATE_SENT_COLON", "System.DateTime", "sentOn", "EML", "", "g", false, "", "", "", true, false, "70%", false, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 10, "TO_COLON", "System.String", "to", "EML", "QuariTo.AlbeNix.Archiver.EmailNameAndAddrFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            // The only column that reads location, and the only one formatted with
            // LocationFormatProvider.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 11, "LOCATION_COLON", "System.String", "location", "EML", "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 12, "CC_COLON", "System.String", "cc", "EML", "QuariTo.AlbeNix.Archiver.EmailNameAndAddrFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            // isSigned is declared System.Boolean. Like isEncrypted and both receipt flags, it is
            // shown through YesNoFormatProvider.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 13, "DIGITALLY_SIGNED_COLON", "System.Boolean", "isSigned", "EML", "QuariTo.AlbeNix.Archiver.YesNoFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 14, "SUBJECT_COLON", "System.String", "subject", "EML", "", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 15, "ENCRYPTED_COLON", "System.Boolean", "isEncrypted", "EML", "QuariTo.AlbeNix.Archiver.YesNoFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            // priority and importance are declared as strings and each gets its own provider,
            // PriorityFormatProvider and ImportanceFormatProvider.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 16, "PRIORITY_COLON", "System.String", "priority", "EML", "QuariTo.AlbeNix.Archiver.PriorityFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 17, "IMPORTANCE_COLON", "System.String", "importance", "EML", "QuariTo.AlbeNix.Archiver.ImportanceFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 18, "DELIVERY_RECEIPT_REQUEST_COLON", "System.Boolean", "isDeliveryReceiptRequested", "EML", "QuariTo.AlbeNix.Archiver.YesNoFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            // OWNER_COLON reads the field "user" with no provider and no format string.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 19, "OWNER_COLON", "System.String", "user", "EML", "", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 20, "READ_RECEIPT_REQUEST_COLON", "System.Boolean", "isReadReceiptRequested", "EML", "QuariTo.AlbeNix.Archiver.YesNoFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", true, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 21, "SIZE_COLON", "System.Int32", "sizeInBytes", "EML", "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data", "", false, "", "", "", true, false, "70%", false, ref iResultInstallationDocument);
            // format is declared System.Int32 and shown with no provider or format string. It is
            // the last column, at index 22.
            XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 22, "FORMAT_COLON", "System.Int32", "format", "EML", "", "", false, "", "", "", true, false, "70%", false, ref iResultInstallationDocument);


            //Base
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "AAA_SELECT_CONDITION", "NONE", "EML", " ", false, 1, ref iResultInstallationDocument);


            //Size
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "SIZE_KB", "System.Int32", "EML", "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref iResultInstallationDocument);
            // Each element is followed by its criteria. A criterion names its element by repeating
            // the element's key ("SIZE_KB") and document type ("EML"). Its script name ties it to
            // a script, here "PPA.Search.Advanced.Criteria.Common.Size.AL". The Common scripts are
            // not part of this extractor's script list above.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SIZE_KB", "EML", "AT_LEAST", "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref iResultInstallationDocument);
            // The size criteria are numbered 1 and 2, while most other elements start their
            // criteria at 0.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SIZE_KB", "EML", "AT_MOST", "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref iResultInstallationDocument);


            //Date Created
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DATE_CREATED", "System.DateTime", "EML", "PPA.Search.Advanced.Criteria.EML.DateCreated", false, 1, ref iResultInstallationDocument);
            // The date criteria are numbered 0, 1 and 2 for EQUALS, IS_AFTER and IS_BEFORE. Each
            // points at one of the E, IA and IB scripts loaded above.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "EML", "EQUALS", "PPA.Search.Advanced.Criteria.EML.DateCreated.E", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "EML", "IS_AFTER", "PPA.Search.Advanced.Criteria.EML.DateCreated.IA", true, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "EML", "IS_BEFORE", "PPA.Search.Advanced.Criteria.EML.DateCreated.IB", true, 2, ref iResultInstallationDocument);


            //Date Sent
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DATE_SENT", "System.DateTime", "EML", "PPA.Search.Advanced.Criteria.EML.DateSent", false, 1, ref iResultInstallationDocument);
            // Same triple as DATE_CREATED, pointing at the DateSent scripts instead.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_SENT", "EML", "EQUALS", "PPA.Search.Advanced.Criteria.EML.DateSent.E", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_SENT", "EML", "IS_AFTER", "PPA.Search.Advanced.Criteria.EML.DateSent.IA", true, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_SENT", "EML", "IS_BEFORE", "PPA.Search.Advanced.Criteria.EML.DateSent.IB", true, 2, ref iResultInstallationDocument);


            //Owner
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "OWNER", "System.String", "EML", "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref iResultInstallationDocument);
            // Text elements number their criteria 0 and 1, then 4 to 7, with 2 and 3 unused.
            // LABEL, ATTACHMENT_NAME and SUBJECT repeat this numbering, and SUBJECT adds
            // IS_MISSING at 8.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "EML", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "EML", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "EML", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "EML", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref iResultInstallationDocument);
            
            
            //Labels
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "LABEL", "System.String", "EML", "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref iResultInstallationDocument);
            // LABEL is the only element registered with true as its sixth argument. Apart from
            // that and the Label script names, its six criteria mirror OWNER's.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "EML", "STARTS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "EML", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "EML", "ENDS_WITH", "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "EML", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref iResultInstallationDocument);
            

            
            //Accessible For Auditor
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.Common.Auditor", false, 8, ref iResultInstallationDocument);
            // The auditor element and the two deletion elements pass 8 as the element's last
            // number, where the others pass 1. Their YES and NO criteria still use 0 and 1.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "EML", "YES", "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "EML", "NO", "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref iResultInstallationDocument);

            //Marked for deletion from archive
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref iResultInstallationDocument);
            // MARKED_FOR_DELETION_FROM_ARCHIVE points at the Common.DateExpired scripts. YES
            // selects the .Y variant and NO the .N variant.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "EML", "YES", "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "EML", "NO", "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref iResultInstallationDocument);

            //Marked for deletion from store
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_INFORMATION_STORE", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.Common.DateExpiredAgent2", false, 8, ref iResultInstallationDocument);
            // The information-store deletion criteria point at the Common.DateExpiredAgent2
            // scripts. Their boolean argument is false, where every other criterion except
            // SUBJECT's IS_MISSING passes true.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_INFORMATION_STORE", "EML", "YES", "PPA.Search.Advanced.Criteria.Common.DateExpiredAgent2.Y", false, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_INFORMATION_STORE", "EML", "NO", "PPA.Search.Advanced.Criteria.Common.DateExpiredAgent2.N", false, 1, ref iResultInstallationDocument);

            
            //Format
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "FORMAT", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Format", false, 1, ref iResultInstallationDocument);
            // FORMAT pairs EQUALS with the Format.Y script and DOES_NOT_EQUAL with Format.N
            // instead of using YES and NO.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "FORMAT", "EML", "EQUALS", "PPA.Search.Advanced.Criteria.EML.Format.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "FORMAT", "EML", "DOES_NOT_EQUAL", "PPA.Search.Advanced.Criteria.EML.Format.N", true, 1, ref iResultInstallationDocument);
            // Each CreateSearchValue adds one fixed choice to an element as a label key followed
            // by a value string. For FORMAT both are the same text, for example the key HTML with
            // the value "HTML".
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "FORMAT", "EML", "HTML", "HTML", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "FORMAT", "EML", "RTF", "RTF", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "FORMAT", "EML", "PLAIN", "PLAIN", ref iResultInstallationDocument);
            
            
            //Encrypted
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ENCRYPTED", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.EML.Encryption", false, 1, ref iResultInstallationDocument);
            // Like the signature, receipt and attachment-presence elements below, ENCRYPTED
            // registers YES at 0 against the .Y script and NO at 1 against the .N script.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ENCRYPTED", "EML", "YES", "PPA.Search.Advanced.Criteria.EML.Encryption.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ENCRYPTED", "EML", "NO", "PPA.Search.Advanced.Criteria.EML.Encryption.N", true, 1, ref iResultInstallationDocument);

           
            //Digital Signature
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DIGITALLY_SIGNED", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.EML.Signature", false, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DIGITALLY_SIGNED", "EML", "YES", "PPA.Search.Advanced.Criteria.EML.Signature.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DIGITALLY_SIGNED", "EML", "NO", "PPA.Search.Advanced.Criteria.EML.Signature.N", true, 1, ref iResultInstallationDocument);


            //Read receipt requested
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "CONTAINS_READ_RECEIPT_REQUEST", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.EML.ReadReq", false, 1, ref iResultInstallationDocument);
            // The read-receipt element follows the same YES/.Y and NO/.N pattern, with its scripts
            // under EML.ReadReq.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTAINS_READ_RECEIPT_REQUEST", "EML", "YES", "PPA.Search.Advanced.Criteria.EML.ReadReq.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTAINS_READ_RECEIPT_REQUEST", "EML", "NO", "PPA.Search.Advanced.Criteria.EML.ReadReq.N", true, 1, ref iResultInstallationDocument);


            //Delivery receipt requested
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "CONTAINS_DELIVERY_RECEIPT_REQUEST", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.EML.DelivReq", false, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTAINS_DELIVERY_RECEIPT_REQUEST", "EML", "YES", "PPA.Search.Advanced.Criteria.EML.DelivReq.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTAINS_DELIVERY_RECEIPT_REQUEST", "EML", "NO", "PPA.Search.Advanced.Criteria.EML.DelivReq.N", true, 1, ref iResultInstallationDocument);


            //Importance
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "IMPORTANCE", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Importance", false, 1, ref iResultInstallationDocument);
            // IMPORTANCE offers EQUALS and DOES_NOT_EQUAL against the three fixed values that
            // follow.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "IMPORTANCE", "EML", "EQUALS", "PPA.Search.Advanced.Criteria.EML.Importance.E", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "IMPORTANCE", "EML", "DOES_NOT_EQUAL", "PPA.Search.Advanced.Criteria.EML.Importance.DNE", true, 1, ref iResultInstallationDocument);
            // The importance value strings are lowercase, while their captions are the uppercase
            // keys registered earlier, for example the caption HIGH with the value "high".
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "IMPORTANCE", "EML", "HIGH", "high", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "IMPORTANCE", "EML", "NORMAL", "normal", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "IMPORTANCE", "EML", "LOW", "low", ref iResultInstallationDocument);


            //Priority
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "PRIORITY", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Priority", false, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "PRIORITY", "EML", "EQUALS", "PPA.Search.Advanced.Criteria.EML.Priority.E", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "PRIORITY", "EML", "DOES_NOT_EQUAL", "PPA.Search.Advanced.Criteria.EML.Priority.DNE", true, 1, ref iResultInstallationDocument);
            // Priority values use PRIORITY_ caption keys. The value strings "urgent", "normal" and
            // "non-urgent" are registered exactly as written, hyphen included.
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "PRIORITY", "EML", "PRIORITY_URGENT", "urgent", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "PRIORITY", "EML", "PRIORITY_NORMAL", "normal", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "PRIORITY", "EML", "PRIORITY_NON_URGENT", "non-urgent", ref iResultInstallationDocument);


            //Attachment Exists
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ATTACHMENT_EXISTS", "System.Boolean", "EML", "PPA.Search.Advanced.Criteria.EML.HasAttachment", false, 1, ref iResultInstallationDocument);
            // ATTACHMENT_EXISTS points at the HasAttachment scripts, YES at 0 and NO at 1.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_EXISTS", "EML", "YES", "PPA.Search.Advanced.Criteria.EML.HasAttachment.Y", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_EXISTS", "EML", "NO", "PPA.Search.Advanced.Criteria.EML.HasAttachment.N", true, 1, ref iResultInstallationDocument);


            //Attachment Size
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ATTACHMENT_SIZE_KB", "System.Int32", "EML", "PPA.Search.Advanced.Criteria.EML.AttachmentSize", false, 1, ref iResultInstallationDocument);
            // Unlike the general SIZE_KB element, whose criteria are numbered 1 and 2, the
            // attachment size criteria are numbered 0 and 1.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_SIZE_KB", "EML", "AT_LEAST", "PPA.Search.Advanced.Criteria.EML.AttachmentSize.AL", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_SIZE_KB", "EML", "AT_MOST", "PPA.Search.Advanced.Criteria.EML.AttachmentSize.AM", true, 1, ref iResultInstallationDocument);


            //Attachment Name
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ATTACHMENT_NAME", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.AttachmentName", false, 1, ref iResultInstallationDocument);
            // The same six text operators and numbers as OWNER, but pointing at the
            // EML.AttachmentName scripts.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_NAME", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.AttachmentName.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_NAME", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.AttachmentName.DNC", true, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_NAME", "EML", "STARTS_WITH", "PPA.Search.Advanced.Criteria.EML.AttachmentName.SW", true, 4, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_NAME", "EML", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.EML.AttachmentName.DNSW", true, 5, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_NAME", "EML", "ENDS_WITH", "PPA.Search.Advanced.Criteria.EML.AttachmentName.EW", true, 6, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_NAME", "EML", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.EML.AttachmentName.DNEW", true, 7, ref iResultInstallationDocument);


            //FROM
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "FROM_ADDRESS", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.From", false, 1, ref iResultInstallationDocument);
            // The address elements offer only CONTAINS and DOES_NOT_CONTAIN, numbered 0 and 1,
            // against the From, To and Cc scripts respectively.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "FROM_ADDRESS", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.From.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "FROM_ADDRESS", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.From.DNC", true, 1, ref iResultInstallationDocument);

            //TO
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "TO_ADDRESS", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.To", false, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "TO_ADDRESS", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.To.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "TO_ADDRESS", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.To.DNC", true, 1, ref iResultInstallationDocument);


            //CC
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "CC_ADDRESS", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Cc", false, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CC_ADDRESS", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.Cc.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CC_ADDRESS", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.Cc.DNC", true, 1, ref iResultInstallationDocument);


            //Subject
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "SUBJECT", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Subject", false, 1, ref iResultInstallationDocument);
            // SUBJECT carries the most criteria of any element: the six text operators plus
            // IS_MISSING.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.Subject.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.Subject.DNC", true, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "STARTS_WITH", "PPA.Search.Advanced.Criteria.EML.Subject.SW", true, 4, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "DOES_NOT_START_WITH", "PPA.Search.Advanced.Criteria.EML.Subject.DNSW", true, 5, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "ENDS_WITH", "PPA.Search.Advanced.Criteria.EML.Subject.EW", true, 6, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "DOES_NOT_END_WITH", "PPA.Search.Advanced.Criteria.EML.Subject.DNEW", true, 7, ref iResultInstallationDocument);
            // IS_MISSING is the only criterion numbered 8. Its boolean argument is false, like the
            // two information-store deletion criteria.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SUBJECT", "EML", "IS_MISSING", "PPA.Search.Advanced.Criteria.EML.Subject.IM", false, 8, ref iResultInstallationDocument);


           
            //Headers
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "HEADERS", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Header", false, 1, ref iResultInstallationDocument);
            // Headers and body each get only a contains/does-not-contain pair, pointing at the
            // Header and Body scripts loaded above.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "HEADERS", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.Header.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "HEADERS", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.Header.DNC", true, 1, ref iResultInstallationDocument);


            //Body
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "BODY", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.Body", false, 1, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "BODY", "EML", "CONTAINS", "PPA.Search.Advanced.Criteria.EML.Body.C", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "BODY", "EML", "DOES_NOT_CONTAIN", "PPA.Search.Advanced.Criteria.EML.Body.DNC", true, 1, ref iResultInstallationDocument);
            
            
            //Attachment types
            XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ATTACHMENT_TYPE", "System.String", "EML", "PPA.Search.Advanced.Criteria.EML.AttachmentType", false, 1, ref iResultInstallationDocument);
            // ATTACHMENT_TYPE compares against a fixed list of extension values with EQUALS and
            // DOES_NOT_EQUAL, backed by the AttachmentType.E and .DNE scripts.
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "EQUALS", "PPA.Search.Advanced.Criteria.EML.AttachmentType.E", true, 0, ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "DOES_NOT_EQUAL", "PPA.Search.Advanced.Criteria.EML.AttachmentType.DNE", true, 1, ref iResultInstallationDocument);
            // The values are uppercase extensions with a leading dot. ALL_DOCUMENTS uses "%" and
            // POWERPOINT_PRESENTATION uses ".PPT%", and these strings are registered exactly as
            // written.
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "EXCEL_SPREADSHEET", ".XLS", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "PDF_DOCUMENT", ".PDF", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "WORD_DOCUMENT", ".DOC", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "ALL_DOCUMENTS", "%", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "POWERPOINT_PRESENTATION", ".PPT%", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "ZIP_ARCHIVE", ".ZIP", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "EMAIL_MESSAGE", ".EML", ref iResultInstallationDocument);
            // The RTF caption key is shared with the FORMAT value registered earlier, so one label
            // text serves both elements.
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "RTF", ".RTF", ref iResultInstallationDocument);
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "TEXT_DOCUMENT", ".TXT", ref iResultInstallationDocument);
            // ".DOCX" is registered as its own value, separate from ".DOC" under WORD_DOCUMENT.
            XmlClassUtils.CreateSearchValue(Config.ExtractorName, "ATTACHMENT_TYPE", "EML", "DOCX_DOCUMENT", ".DOCX", ref iResultInstallationDocument);
            
            


            // Returns the one document that the script loop filled and every XmlClassUtils call
            // extended by ref.
            return iResultInstallationDocument;

        }


        /// <summary>
        /// Never touches the installation document. It fills in default Config values only when the
        /// extractor's registry path does not exist yet, so a second call, or a system that already
        /// has the path, keeps whatever values are stored.
        /// </summary>
        public static void RegisterExtractor() {
            //Initialize the registry variables if necessary
            if (!RegistryAccess.PathExists(Config.RegistryPath)) {
                // These assignments run only on the first-time path, and they turn on both the
                // extractor and attachment extraction.
                Config.ExtractorEnabled = true;
                Config.ExtractAttachments = true;
                // The content limit is one megabyte as computed by FileSize for
                // FileSizeEnum.MBYTE, converted to bytes and cast to int. That size fits in an int
                // with room to spare.
                Config.ExtractedContentMaxSize = (int)new FileSize(1, FileSizeEnum.MBYTE).GetBytes();
                Config.Debug = true;
                // The extracted-item counter starts at zero on first registration.
                Config.ExtractedItemsNo = 0;
            }
        }
    }
}
