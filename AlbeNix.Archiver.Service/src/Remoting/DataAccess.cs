/*
 * Exposes the archiver service over .NET remoting as one MarshalByRefObject. It handles item
 * reads, searches, restores, deletions, permission and owner changes, data vault management and
 * storage statistics. Most item calls follow the same path: look up whether the document type is
 * audited, write an audit entry through DataAccessUtils, then hand the work to DataAccessUtils,
 * Restorer or the configured metadata storage driver. Most of them catch exceptions, pass them to
 * ErrorReporting and return false, while CreateDataVault, UpdateDataVault and the raw query
 * helpers let exceptions reach the caller. Data vault calls load a storage driver DLL from the
 * folder named in the registry and drive it with the vault's connection string. The only instance
 * state is a folder path and vault key that CreateDataVault sets before handing them to a
 * background size-counting thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Xml;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Lifetime;
using System.Security.Principal;
using System.DirectoryServices;
using System.IO;
using System.Threading;
using QuariTo.AlbeNix.Archiver;
using QuariTo.AlbeNix.Archiver.Restorer;
using QuariTo.Logger;
using QuariTo.AlbeNix.Archiver.Classes.Storage;
using Constants = QuariTo.AlbeNix.Archiver.Constants;

namespace QuariTo.AlbeNix.Archiver.Remoting
{
    /// <summary>
    /// Because the class derives from MarshalByRefObject, remote clients hold a proxy and every
    /// call runs in this service process. The four interfaces present the same object as item
    /// access, audited access, statistics and a consistency check. Results come back through out
    /// parameters next to a bool, so callers must check the bool before trusting the outs.
    /// </summary>
    public class DataAccess : System.MarshalByRefObject, IDataAccess, IDataAccessAudited, IDataStatistics, IVerifyDatabaseConsistency
    {
        /// <summary>
        /// Folder of a file-system vault created by CreateDataVault. It is written just before the
        /// size thread starts, and UpdateDataVaultSize reads it back through GetDirectorySize.
        /// </summary>
        private string path;
        /// <summary>
        /// Vault id that UpdateDataVaultSize credits with the measured folder size. It is set
        /// together with path in CreateDataVault.
        /// </summary>
        private int dataVaultKey;

        #region IVerifyDatabaseConsistency Members

        /// <summary>
        /// Does no work. A remote caller that gets a normal return knows that calls reach this
        /// object.
        /// </summary>
        public void VerifyConnection()
        {
        }

        #endregion

        /// <summary>
        /// Returns null when the stubbed-item query fails, an empty list when it succeeds without a
        /// dataset, and otherwise one URL per row. Each URL is resolved through
        /// Restorer.GetLocationDetails. Nothing is caught here, so lookup errors reach the remote
        /// caller.
        /// </summary>
        public List<string> GetStubbedMessagesList()
        {
            List<string> items = new List<string>();

            DataSet dsItems;
            if (!RestoreLinkUpdater.GetStubbedItemList(out dsItems))
            {
                return null;
            }

            if (dsItems != null)
            {
                // Only the first table is read. The (long) unboxing needs the column to hold an
                // Int64; any other type throws InvalidCastException out of the method.
                foreach (DataRow row in dsItems.Tables[0].Rows)
                {
                    ItemLocationDetails lDetails = Restorer.Restorer.GetLocationDetails((long)row["metaDataSourceLocationID"]);
                    items.Add(lDetails.url);
                    Log.Write("Item url is " + lDetails.url);
                }
            }

            return items;
        }

        /// <summary>
        /// The XML is a command document handed to the data storage driver as is. Malformed XML
        /// makes LoadXml throw an XmlException, which is not caught here.
        /// </summary>
        public bool DataStorageQuery(string xmlData, out DataSet ds)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);

            return Config.DataStorageDriver.Query(Config.DataStorageConnectionString, doc, out ds);
        }

        /// <summary>
        /// Same as DataStorageQuery but aimed at the metadata store and its connection string.
        /// Parse errors propagate to the caller.
        /// </summary>
        public bool MetaDataStorageQuery(string xmlData, out DataSet ds)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xmlData);

            return Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, doc, out ds);
        }

        /// <summary>
        /// Convenience overload that runs the store and drops the output XML the driver produced.
        /// </summary>
        public bool MetaDataStorageStore(string xmlData)
        {
            string xmlOutput = "";//results
            return MetaDataStorageStore(xmlData, out xmlOutput);
        }

        /// <summary>
        /// xmlOutput is empty unless the store succeeds, in which case it holds the driver's output
        /// document as a string.
        /// </summary>
        public bool MetaDataStorageStore(string xmlData, out string xmlOutput)
        {
            xmlOutput = "";
            XmlDocument doc = new XmlDocument();
            XmlDocument docOut = new XmlDocument();
            doc.LoadXml(xmlData);
            // Only the lowest bit of the driver's result is tested. A result of 1 or 3 counts as
            // success and copies the output document; 0 or 2 returns false with xmlOutput left
            // empty.
            if ((1 & (int)Config.MetaDataStorageDriver.Store(Config.MetaDataStorageConnectionString, doc, out docOut)) != 0)
            {
                xmlOutput = docOut.OuterXml;
                return true;
            }
            return false;
        }

        // ---------------------------------------------

        public bool IsMarkedForDeletion(int metaDataSourceLocationID, out bool isMarkedForArchiveDeletion, out bool isMarkedForAgent1Deletion, out bool isMarkedForAgent2Deletion)
        {
            // All three flags are cleared first, so that a throwing lookup still hands back a
            // defined false for each of them alongside the false return.
            isMarkedForArchiveDeletion = isMarkedForAgent1Deletion = isMarkedForAgent2Deletion = false;
            try
            {
                return DataAccessUtils.IsMarkedForDeletion(metaDataSourceLocationID, out isMarkedForArchiveDeletion, out isMarkedForAgent1Deletion, out isMarkedForAgent2Deletion);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }

        /// <summary>
        /// Errors are reported and turned into an empty string rather than an exception for the
        /// remote caller.
        /// </summary>
        public string GetHeader(int metadataID)
        {
            try
            {
                return DataAccessUtils.GetHeader(metadataID);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return "";
        }

        /// <summary>
        /// Plain pass-through to Restorer with no error handling; exceptions reach the caller.
        /// </summary>
        public List<string> GetMailboxList()
        {
            return Restorer.Restorer.GetMailboxList();
        }

        /// <summary>
        /// The path used here is the parameter, which shadows the field of the same name. Restorer
        /// errors are not caught.
        /// </summary>
        public List<string> ListSubfolders(string path)
        {
            return Restorer.Restorer.GetSubfolderList(path);
        }

        /// <summary>
        /// The bool result only says whether the lookup ran; access is given by allow, which stays
        /// false on any error.
        /// </summary>
        public bool GetItemPermission(string documentTypeID, int metaDataSourceLocationID, Guid guid, out bool allow)
        {
            allow = false;
            try
            {
                return DataAccessUtils.GetItemPermission(metaDataSourceLocationID, guid, out allow);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }

        /// <summary>
        /// The audit type follows the requested change, set or unset. The entry is written before
        /// the permission changes, so a failed change can still leave an audit record.
        /// </summary>
        public bool SetItemPermission(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, Guid guid, bool allow)
        {
            try
            {
                bool documentTypeAudit = true;
                // GetDocumentTypeAudit must assign its out flag, so the initial true is always
                // replaced by the per-type setting. Its return value is ignored here.
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog((allow ? Archiver.Constants.auditLogTypeSetPermission : Archiver.Constants.auditLogTypeUnsetPermission), new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                return DataAccessUtils.SetItemPermission(metaDataSourceLocationID, guid, allow);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }


        /// <summary>
        /// Audits the read first, then loads the item's archiver XML and returns its VALUE bytes.
        /// data stays null and false is returned when the XML cannot be read or any step throws.
        /// </summary>
        public bool GetItemData(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, out byte[] data)
        {
            data = null;
            try
            {
                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeDataRead, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                XmlDocument dataDoc = null;
                if (!DataAccessUtils.ReadArchiverData(metaDataSourceLocationID, out dataDoc))
                {
                    return false;
                }

                // The wrapper is built over the loaded document, and VALUE is read from it before
                // the temporary streams are stripped on the next lines.
                XML.ArchiverData archiverData = new XML.ArchiverData(dataDoc);
                data = archiverData.VALUE;
                Utils.XmlClassUtils.RemoveTemporaryDataStreams(dataDoc, Archiver.Enums.QueueLocationEnum.Data); // If we've already passed through here, then we won't need these anymore

                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }

        /// <summary>
        /// Builds one zip in memory from several items. Each pair's int is the location id and its
        /// string is the entry name inside the zip. Items that cannot be read are listed in
        /// failedToReadItems instead of stopping the run, so true means the archive was built, not
        /// that every item made it in. Each item goes through GetItemData, so each one gets its own
        /// audit entry.
        /// </summary>
        public bool GetItemDataZip(string documentTypeID, List<KeyValuePair<int, string>> itemList, string xmlAuditDetails, string outputFileName, out byte[] zipData, out List<KeyValuePair<int, string>> failedToReadItems)
        {
            zipData = null;
            failedToReadItems = new List<KeyValuePair<int, string>>();
            try
            {
                // An empty selection counts as an error. The exception is caught below and
                // reported, and the method returns false with zipData null.
                if (itemList.Count == 0)
                {
                    throw new Exception("No files selected");
                }

                Utils.ZipArchiveCreator zipper = new Utils.ZipArchiveCreator();
                byte[] data = null;
                foreach (KeyValuePair<int, string> item in itemList)
                {
                    if (GetItemData(documentTypeID, item.Key, xmlAuditDetails, out data))
                    {
                        // Each item's bytes are wrapped in a stream only for the AddItem call, and
                        // the stream is disposed once AddItem returns.
                        using (MemoryStream m = new MemoryStream(data))
                        {
                            zipper.AddItem(item.Value, m);
                        }
                    }
                    else
                    {
                        failedToReadItems.Add(new KeyValuePair<int, string>(item.Key, item.Value));
                    }
                }

                // The zip stream is read into the byte array before the creator is disposed on the
                // next line.
                zipData = Utils.StreamUtils.CopyToBufferNoLengthCheck(zipper.ZipStream);
                zipper.Dispose();

                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }

        /// <summary>
        /// The return value tells whether the check ran, and isValid carries the verdict, which is
        /// false on any error. No audit entry is written even though audit details are passed in.
        /// </summary>
        public bool VerifyDataIntegrity(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, out bool isValid)
        {
            isValid = false;
            try
            {
                return DataAccessUtils.VerifyDataIntegrity(metaDataSourceLocationID, out isValid);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }

        /// <summary>
        /// Ownership is not written directly. An ArchiverOwner node is appended to the item's
        /// archiver XML, and the whole document is queued on DataCheckQueueMonitor for processing.
        /// </summary>
        public bool SetOwner(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, Guid guid)
        {
            try
            {
                XmlDocument dataDoc = null;
                if (!DataAccessUtils.ReadArchiverData(metaDataSourceLocationID, out dataDoc))
                {
                    return false;
                }

                Guid managerGuid = Guid.Empty;
                // The lookup result is ignored. When no manager is found the GUID stays Empty and
                // managerGuid is set to null on the next lines.
                Utils.ADAccess.GetManagerGUID(guid, out managerGuid);
                XML.ArchiverOwner owner = new XML.ArchiverOwner();
                owner.userGuid = guid.ToString();
                owner.managerGuid = (managerGuid.Equals(Guid.Empty) ? null : managerGuid.ToString());
                
                // ToNode builds the owner element in its own document, so ImportNode is needed
                // before it can be appended under this document's root.
                dataDoc.DocumentElement.AppendChild(dataDoc.ImportNode(Utils.XMLExImp.ToNode(typeof(XML.ArchiverOwner), owner), true));

                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeSetOwner, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                // The audit entry is already written at this point, so a queue failure still
                // leaves an audit record. The exception thrown here is caught below and becomes
                // false.
                if (!Config.DataCheckQueueMonitor.Add(dataDoc))
                {
                    throw new Exception("Failed to add item to queue");
                }

                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }

        /// <summary>
        /// Takes the same path as SetOwner but appends an ArchiverPassword node. The node holds the
        /// password string exactly as passed in, inside the queued document.
        /// </summary>
        public bool SetPassword(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, string password)
        {
            try
            {
                XmlDocument dataDoc = null;
                if (!DataAccessUtils.ReadArchiverData(metaDataSourceLocationID, out dataDoc))
                {
                    return false;
                }

                XML.ArchiverPassword passwordNode = new XML.ArchiverPassword();
                passwordNode.password = password;
                // The node is imported and appended under the root element, just like the owner
                // node, before the document is queued.
                dataDoc.DocumentElement.AppendChild(dataDoc.ImportNode(Utils.XMLExImp.ToNode(typeof(XML.ArchiverPassword), passwordNode), true));

                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeSetPassword, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                if (!Config.DataCheckQueueMonitor.Add(dataDoc))
                {
                    throw new Exception("Failed to add item to queue");
                }

                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }
        

        /// <summary>
        /// Restores the folder in place by using the source path as the destination too.
        /// </summary>
        public bool RestoreFolder(string documentTypeID, string sourcePath, bool overwrite, string xmlAuditDetails)
        {
            return RestoreFolderTo(documentTypeID, sourcePath, sourcePath, overwrite, xmlAuditDetails);
        }

        /// <summary>
        /// documentTypeID and xmlAuditDetails are not read, so folder restores write no audit
        /// entry. Exceptions are reported with RestoreError and logged with both paths. A false
        /// from Restorer.RestoreFolder returns false without an error line.
        /// </summary>
        public bool RestoreFolderTo(string documentTypeID, string sourcePath, string destPath, bool overwrite, string xmlAuditDetails)
        {
            Log.Write("Restoring folder... ", "from: " + sourcePath, "to:   " + destPath);
            try
            {
                if (Restorer.Restorer.RestoreFolder(sourcePath, destPath, overwrite))
                {
                    Log.Write("Folder restored.");
                    return true;
                }
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(ErrorCodeEnum.RestoreError, exp);
                Log.Write("ERROR while restoring folder ", "from: " + sourcePath, "to: " + destPath, exp.Message);
            }
            return false;
        }
        
        /// <summary>
        /// Restores the item in place with overwrite forced on and discards the alreadyExists
        /// result.
        /// </summary>
        public bool RestoreItem(string documentTypeID, long metaDataSourceLocationID, string xmlAuditDetails)
        {
            Log.Write("RestoreItem start");
            bool alreadyExists = false;
            bool isValue = RestoreItem(documentTypeID, metaDataSourceLocationID, true, xmlAuditDetails, out alreadyExists);
            Log.Write("RestoreItem end");
            return isValue;
        }

        /// <summary>
        /// Reads the stored item details and restores the item to its recorded URL through
        /// Restorer.RestoreItem. Only when the item did not already exist does it audit the restore
        /// and recompute the Agent1 expiry date. It returns true only when that restore call
        /// succeeds, and the details dataset is disposed on every path.
        /// </summary>
        public bool RestoreItem(string documentTypeID, long metaDataSourceLocationID, bool overwrite, string xmlAuditDetails, out bool alreadyExists)
        {
            Log.Write("RestoreItem start");

            alreadyExists = false;
            //---
            DataSet dsDetails = null;
            try
            {
                if (!Restorer.DataAccessUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out dsDetails))
                {
                    Log.Write("RestoreItem end");
                    return false;
                }

                ArchiverDataDetailsWrapper restoreDetails = new ArchiverDataDetailsWrapper(dsDetails);
                // alreadyExists comes back from Restorer. When it is true, the audit and expiry
                // steps are skipped and the method still returns true.
                if (QuariTo.AlbeNix.Archiver.Restorer.Restorer.RestoreItem(restoreDetails.Url, restoreDetails.EntryID, restoreDetails.LocationID, metaDataSourceLocationID, overwrite, false, true, out alreadyExists))
                {
                    if (!alreadyExists)
                    {
                        bool documentTypeAudit = true;
                        DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                        // xmlAuditDetails must not be null here, because its Length is read. An
                        // empty string suppresses the audit entry.
                        if (documentTypeAudit && xmlAuditDetails.Length > 0)
                        {
                            DataAccessUtils.WriteAuditLog(Constants.auditLogTypeRestore, new XML.AuditDetails(xmlAuditDetails), null, (int)metaDataSourceLocationID);
                        }

                        //-----We use the expiry date set at the FolderAce / Agent in case they changed the expiry defs there...
                        string agentEntry = "";
                        // The agent's directory entry must be readable for the expiry to be
                        // updated. If GetAgentEntry fails, the else branch throws.
                        if (DataAccessUtils.GetAgentEntry(metaDataSourceLocationID, out agentEntry))
                        {
                            // Fallback expiry used when the agent entry has no expiry attribute.
                            // It holds two selections of 30 and 182 days, each with its bool flag
                            // set to true.
                            InformationStoreExpirySelection isExpiry = new InformationStoreExpirySelection(new ExpirySelection(30, TimeOperatorEnum.Days, true), new ExpirySelection(182, TimeOperatorEnum.Days, true));
                            
                            PropertyValueCollection propValue = null;
                            Log.Write(agentEntry, Constants.adExpiryAttribute);
                            // The attribute holds a serialized byte array, and only its first
                            // value is read. When GetProperty fails or returns null, the fallback
                            // above stays in force.
                            if (Utils.ADAccess.GetProperty(agentEntry, Constants.adExpiryAttribute, out propValue))
                            {
                                if (propValue != null)
                                {
                                    Log.Write("propValue=" + propValue.ToString());
                                    
                                    isExpiry = InformationStoreExpirySelection.Deserialize((byte[])propValue[0]);
                                }
                            }
                            Log.Write("isExpiry=" + isExpiry.ToString());

                            // A positive RemoveContent value sets the new date to now plus its
                            // span; a 30-day span gives a date 30 days from now. A value of zero
                            // or less pushes the date to DateTime.MaxValue.
                            DateTime dateAgentExpiry = isExpiry.RemoveContent.ExpiryValue > 0 ? DateTime.Now.Add(isExpiry.RemoveContent.Expiry) : DateTime.MaxValue;

                            Log.Write("dateAgentExpiry1 =" + dateAgentExpiry.ToString());
                            Log.Write("metaDataSourceLocationID =" + metaDataSourceLocationID.ToString());

                            DataAccessUtils.UpdateExpiryDateAgent1(metaDataSourceLocationID, dateAgentExpiry);
                        }
                        else
                        {
                            // This throw happens after the item has been restored and audited. The
                            // catch below therefore makes the method return false even though the
                            // restore went through.
                            throw new Exception(string.Format("Failed to read Agent entry when restoring items, unable to set new Agent1ExpiryDate and Unset ISCREM flag (metaDataSourceLocationID:{0}", metaDataSourceLocationID));
                        }

                    }
                    Log.Write("RestoreItem end");
                    return true;
                }
            }
            catch (Exception exp)
            {
                // Message, source, stack trace and inner exception are logged before the error is
                // reported.
                Log.Write(exp.Message, exp.Source, exp.StackTrace, exp.InnerException);
                ErrorReporting.Report(exp);
            }
            finally
            {
                // The dataset is disposed in finally rather than at each return, so every early
                // exit and exception releases it.
                if (dsDetails != null)
                {
                    dsDetails.Dispose();
                }
            }
            Log.Write("RestoreItem end");
            return false;
        }

        /// <summary>
        /// Restores a stored item into another folder under its stored name. Unlike RestoreItem, it
        /// does not touch the agent expiry date, and a failed details read returns false without
        /// the end log line.
        /// </summary>
        public bool RestoreItemTo(string documentTypeID, long metaDataSourceLocationID, string destinationFolder, bool overwrite, string xmlAuditDetails, out bool alreadyExists)
        {
            Log.Write("RestoreItemTo start");

            alreadyExists = false;
            //---
            DataSet dsDetails = null;
            try
            {
                if (!Restorer.DataAccessUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out dsDetails))
                {
                    return false;
                }

                // Rows[0] throws IndexOutOfRangeException if the details query returned no rows.
                // That exception is reported and the method returns false.
                DataRow rowDetails = dsDetails.Tables[0].Rows[0];

                ArchiverDataDetailsWrapper restoreDetails = new ArchiverDataDetailsWrapper(dsDetails);

                string name = restoreDetails.Name;
                // The name is URL-encoded and each '+' is turned back into a space, then appended
                // to destinationFolder after a forward slash. For example, 'Q3 report.msg' stays
                // 'Q3 report.msg', while 'a&b.msg' becomes 'a%26b.msg'.
                string target = string.Format("{0}/{1}", destinationFolder, System.Web.HttpUtility.UrlEncode(name).Replace("+", " "));

                string locationid = restoreDetails.LocationID;
                string entryid = restoreDetails.EntryID;
                
                // The encoded target replaces the item's stored URL. The entry id and location id
                // still come from the stored details.
                if (QuariTo.AlbeNix.Archiver.Restorer.Restorer.RestoreItem(target, entryid, locationid, metaDataSourceLocationID, overwrite, false, true, out alreadyExists))
                {
                    if (!alreadyExists)
                    {
                        bool documentTypeAudit = true;
                        DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                        // As in RestoreItem, xmlAuditDetails must not be null, and an empty string
                        // writes no audit entry.
                        if (documentTypeAudit && xmlAuditDetails.Length > 0)
                        {
                            DataAccessUtils.WriteAuditLog(Constants.auditLogTypeRestore, new XML.AuditDetails(xmlAuditDetails), null, (int)metaDataSourceLocationID);
                        }
                    }
                    Log.Write("RestoreItemTo end");
                    return true;
                }
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            finally
            {
                if (dsDetails != null)
                {
                    dsDetails.Dispose();
                }
            }
            Log.Write("RestoreItemTo end");
            return false;
        }
        

        /// <summary>
        /// Audits first, then removes the item and its attachments through Remover, which also
        /// fills the four outs describing where the content lived.
        /// </summary>
        public bool DeleteItemFromArchive(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails, out string contentID, out string location, out string metaDataSourceLocationTypeID, out string computerName)
        {
            try
            {
                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeDeleteArchiver, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                return Remover.DeleteItemWithAttachmentsFromArchive(metaDataSourceLocationID, out contentID, out location, out metaDataSourceLocationTypeID, out computerName);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            // The outs are set to empty strings only when an exception was caught; on a normal
            // return Remover has assigned them.
            contentID = "";
            location = "";
            metaDataSourceLocationTypeID = "";
            computerName = "";
            return false;
        }

        /// <summary>
        /// Removes an item from the information store at a URL the caller supplies. It tells
        /// Restorer whether that URL is the item's recorded location.
        /// </summary>
        public bool DeleteLocalizedItemFromInformationStore(string documentTypeID, string url, string entryID, int metaDataSourceLocationID, string xmlAuditDetails)
        {
            DataSet dsItem = null;
            try
            {
                if (!Restorer.DataAccessUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out dsItem))
                {
                    return false;
                }

                DataRow row = dsItem.Tables[0].Rows[0];

                string location = row["location"].ToString().TrimEnd();
                string name = row["name"].ToString().TrimEnd();
                string extension = row["extension"].ToString().TrimEnd();
                // The recorded URL is location, a slash, then name followed by extension, with
                // trailing spaces trimmed from each column. For example, location 'Inbox', name
                // 'memo ' and extension '.msg' give 'Inbox/memo.msg'.
                string itemUrl = string.Format("{0}/{1}{2}", location, name, extension);
                // A non-numeric metaDataStorageID makes Convert.ToInt32 throw, which lands in the
                // catch below and returns false.
                int metaDataStorageID = Convert.ToInt32(row["metaDataStorageID"].ToString().Trim());

                bool isCurrentItemUrl = false;
                // This is an exact, case-sensitive string match: any difference in case or
                // encoding counts as a different location.
                if (url == itemUrl)
                    isCurrentItemUrl = true;

                Log.Write("DeleteLocalizedItemFromInformationStore flag 1");

                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeDeleteInformationStore, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                Log.Write("DeleteLocalizedItemFromInformationStore flag 2");

                bool isRemoved = false;

                Log.Write("DeleteLocalizedItemFromInformationStore flag 3");
                // The isRemoved result is not read, so the return value alone decides success.
                return Restorer.Restorer.RemoveItemWithAdditionalLocations(isCurrentItemUrl, url, entryID, metaDataStorageID, metaDataSourceLocationID, true, out isRemoved);
            }
            catch (Exception exp)
            {
                Log.Write("DeleteLocalizedItemFromInformationStore " + exp.Message);
                ErrorReporting.Report(exp);
            }
            finally
            {
                if (dsItem != null)
                {
                    dsItem.Dispose();
                }
            }

            return false;
        }

        /// <summary>
        /// Performs the same removal as the localized variant, but the URL, entry id, storage id
        /// and location id come from Restorer.GetLocationDetails instead of the caller.
        /// </summary>
        public bool DeleteItemFromInformationStore(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails)
        {
            DataSet dsItem = null;
            try
            {
                if (!Restorer.DataAccessUtils.ReadArchiverDataDetails(metaDataSourceLocationID, out dsItem))
                {
                    return false;
                }

                DataRow row = dsItem.Tables[0].Rows[0];

                string location = row["location"].ToString().TrimEnd();
                string name = row["name"].ToString().TrimEnd();
                string extension = row["extension"].ToString().TrimEnd();
                // itemUrl is built from the details row the same way as in
                // DeleteLocalizedItemFromInformationStore. Here it is only compared with the
                // location-details URL below.
                string itemUrl = string.Format("{0}/{1}{2}", location, name, extension);

                Log.Write("DeleteItemFromInformationStore flag 1");

                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeDeleteInformationStore, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                Log.Write("DeleteItemFromInformationStore flag 2");

                ItemLocationDetails spDetails = Restorer.Restorer.GetLocationDetails(metaDataSourceLocationID);
                // Writes every location field to the log ahead of the removal.
                Log.Write("Item location ID=" + spDetails.locationID +
                    ", location=" + spDetails.location +
                    ", name=" + spDetails.name +
                    ", entryID=" + spDetails.entryID +
                    ", metadataStorageID=" + spDetails.metaDataStorageID +
                    ", metadataStorageLocationID=" + spDetails.metaDataSourceLocationID +
                    ", mailboxName=" + spDetails.mailboxName +
                    ", mailboxUrl=" + spDetails.mailboxUrl +
                    ", messageID=" + spDetails.messageID +
                    ", userGuid=" + spDetails.userGuid +
                    ", managerGuid=" + spDetails.managerGuid +
                    ", url=" + spDetails.url
                );

                bool isRemoved = false;

                Log.Write("DeleteItemFromInformationStore flag 3");

                bool isCurrentItemUrl = false;
                // isCurrentItemUrl is true only when the location-details URL matches the stored
                // location/name/extension string exactly.
                if (spDetails.url == itemUrl)
                    isCurrentItemUrl = true;
   

                // The location-details metaDataSourceLocationID is passed on, not the method's own
                // argument.
                return Restorer.Restorer.RemoveItemWithAdditionalLocations(isCurrentItemUrl, spDetails.url, spDetails.entryID, spDetails.metaDataStorageID, spDetails.metaDataSourceLocationID, true, out isRemoved);
            }
            catch (Exception exp)
            {
                Log.Write("DeleteItemFromInformationStore " + exp.Message);
                ErrorReporting.Report(exp);
            }
            finally
            {
                if (dsItem != null)
                {
                    dsItem.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the same audit type as DeleteItemFromArchive but only flags the item through
        /// DataAccessUtils rather than calling Remover.
        /// </summary>
        public bool MarkItemAsDeletedFromArchive(string documentTypeID, int metaDataSourceLocationID, string xmlAuditDetails)
        {
            try
            {
                bool documentTypeAudit = true;
                DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit);
                if (documentTypeAudit)
                {
                    DataAccessUtils.WriteAuditLog(Constants.auditLogTypeDeleteArchiver, new XML.AuditDetails(xmlAuditDetails), null, metaDataSourceLocationID);
                }

                return DataAccessUtils.MarkItemAsDeletedFromArchive(metaDataSourceLocationID);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return false;
        }


        /// <summary>
        /// Runs the query first and audits only when it succeeds. The audit entry records the query
        /// document and the first result table, or null when there is none.
        /// </summary>
        public bool SearchItemSimple(string documentTypeID, string xmlData, string xmlAuditDetails, out DataSet ds)
        {
            bool result = false;
            ds = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlData);
                result = Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, doc, out ds);

                if (result)
                {
                    bool documentTypeAudit = true;
                    // Unlike the item calls, the audit here also depends on GetDocumentTypeAudit
                    // returning true; if that lookup fails, no entry is written.
                    if (DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit))
                    {
                        if (documentTypeAudit)
                        {
                            DataAccessUtils.WriteAuditLog(Constants.auditLogTypeSimpleSearch, new XML.AuditDetails(xmlAuditDetails), doc, (ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null), false);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return result;
        }

        /// <summary>
        /// Identical to SearchItemSimple apart from the audit type, so the two searches differ only
        /// in what the audit log records.
        /// </summary>
        public bool SearchItemAdvanced(string documentTypeID, string xmlData, string xmlAuditDetails, out DataSet ds)
        {
            bool result = false;
            ds = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlData);
                result = Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, doc, out ds);

                if (result)
                {
                    bool documentTypeAudit = true;
                    if (DataAccessUtils.GetDocumentTypeAudit(documentTypeID, out documentTypeAudit))
                    {
                        if (documentTypeAudit)
                        {
                            DataAccessUtils.WriteAuditLog(Constants.auditLogTypeAdvancedSearch, new XML.AuditDetails(xmlAuditDetails), doc, (ds != null && ds.Tables.Count > 0 ? ds.Tables[0] : null), false);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return result;
        }
        

        //--- statistic calls-----
        public bool GetAuditLog(string xmlData, out DataSet ds)
        {
            // Runs the caller's query against the metadata store without writing an audit entry.
            // Any exception, including malformed XML, is reported and the method returns false.
            bool result = false;
            ds = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlData);
                result = Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, doc, out ds);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(exp);
            }
            return result;
        }

        /// <summary>
        /// Sums the length of every file under the path field, recursing into all subfolders. For
        /// example, files of 10 and 25 bytes in nested folders give 35. A folder that does not
        /// exist gives 0.
        /// </summary>
        private long GetDirectorySize()
        {
            DirectoryInfo di = new DirectoryInfo(path);

            if (di.Exists)
            {
                long total = 0;
                FileInfo[] fileinfo = di.GetFiles("*.*", SearchOption.AllDirectories);
                foreach (FileInfo f in fileinfo)
                {
                    total += f.Length;
                }
                return total;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Entry point of the thread started by CreateDataVault. It reads path and dataVaultKey
        /// when it runs and adds the measured total to the vault's recorded size through
        /// Restorer.Config.AddToVaultSize.
        /// </summary>
        private void UpdateDataVaultSize()
        {
            long newSize = GetDirectorySize();
            Restorer.Config.AddToVaultSize(dataVaultKey, newSize);
        }

        /// <summary>
        /// Builds the driver folder plus name.dll and refuses any name whose full path resolves
        /// outside the driver folder read from the registry.
        /// </summary>
        private static string CombineDataStorageDriverPath(string driverName)
        {
            string driverFolder = Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName);
            string driverPath = Path.Combine(driverFolder, String.Format("{0}.dll", driverName));
            // The base is normalised and given exactly one trailing separator; an empty registry
            // value falls back to the current directory. With base 'D:\drv\', a name of
            // '..\drvX\x' resolves to 'D:\drvX\x.dll' and fails the prefix test. Without the
            // separator, 'D:\drv' would have matched it.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(driverFolder) ? "." : driverFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The prefix comparison ignores case, in line with Windows path comparison.
            if (!Path.GetFullPath(driverPath).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception(string.Format("Invalid Data Storage Driver name ({0})", driverName));
            }
            return driverPath;
        }

        // ----- DataStorage Management calls
        public bool CreateDataVault(string language, string name, string description, string driverName, Dictionary<string, object> dataVaultParameterValues, string xmlAuditDetails, out int dataVaultId, out int dataVaultLocationId, out string errorMessage)
        {
            // The outs start at zero or empty. This method has no catch, and finally only clears
            // the driver reference, so any failure below reaches the remote caller as an
            // exception.
            dataVaultId = 0;
            dataVaultLocationId = 0;
            errorMessage = "";

            IDataStorageDriver dataStorageDriver = null;
            try
            {
                // The driver name comes from the caller, so it passes the folder check before the
                // DLL is loaded.
                string dataStorageDriverPath = CombineDataStorageDriverPath(driverName);
                dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                if (dataStorageDriver == null)
                {
                    throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", dataStorageDriverPath));
                }

                // The audit entry is written before anything is created, so a failed creation
                // still leaves a create-vault record.
                DataAccessUtils.WriteAuditLog(Constants.auditLogTypeCreateDataVault, new XML.AuditDetails(xmlAuditDetails), null);

                string connectionString = "";
                // The driver creates the physical vault and returns its connection string. The
                // vault row, and then a location row tied to this archiver's distinguished name,
                // are added only after that succeeds.
                if (!dataStorageDriver.CreateDataVault(dataVaultParameterValues, out connectionString, out errorMessage))
                {
                    throw new Exception(string.Format("Failed to create Data storage vault database ({0})", errorMessage));
                }
                if (!DataAccessUtils.CreateDataVault(name, description, driverName, connectionString, out dataVaultId))
                {
                    throw new Exception("Failed to create Data storage vault entry");
                }
                if (!DataAccessUtils.CreateDataVaultLocation(dataVaultId, Utils.ADAccess.MyDistinguishedName, out dataVaultLocationId))
                {
                    //if of these exceptions happen then it might leave a orphan connection string
                    throw new Exception("Failed to create Data storage vault location entry");
                }

                // Size counting runs only when both ids are positive, the driver name ends in FS
                // and a FOLDER parameter is present. Every other case returns at once.
                if (dataVaultId <= 0
                    || dataVaultLocationId <= 0
                    || !driverName.EndsWith("FS")//We only want to load threads for folders (can be expensive)
                    || !dataVaultParameterValues.ContainsKey("FOLDER")
                    )
                {
                    return dataVaultId > 0 && dataVaultLocationId > 0;
                }
                else
                {
                    // The fields are set before Start so the new thread reads this vault's folder
                    // and id. The thread is not joined, so the call returns while the size is
                    // still being measured.
                    path = dataVaultParameterValues["FOLDER"].ToString();
                    dataVaultKey = dataVaultId;
                    Thread t = new Thread(UpdateDataVaultSize);
                    t.Start();
                }

                // True only when both the vault id and the location id are positive.
                return dataVaultId > 0 && dataVaultLocationId > 0;
            }
            finally
            {
                dataStorageDriver = null;
            }
        }

                
        /// <summary>
        /// Deletes the vault's physical store through its driver first, then its database row, then
        /// its location rows, and writes the audit entry last. Any exception is reported as
        /// InternalError and becomes false, so a failure after the store is removed leaves the rows
        /// in place.
        /// </summary>
        public bool RemoveDataVault(int dataVaultId, out string errorMessage)
        {
            errorMessage = "";
            IDataStorageDriver client = null;
            try
            {

                string dataDriverName = null;
                string dataDriverConnectionString = null;

                if (!Restorer.DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out dataDriverName, out dataDriverConnectionString))
                {
                    throw new Exception("Failed to get Data Storage Driver name and Connection string from database");
                }

                // The DLL path is the registry driver folder plus the driver name read from the
                // database and '.dll'.
                string dataStorageDriverPath = Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), String.Format("{0}.dll", dataDriverName));
                client = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                if (client == null)
                {
                    throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", dataStorageDriverPath));
                }
                client.GetConnectionStringParameters(dataDriverConnectionString);

                string errorCode = "";
                if (!client.RemoveDataVault(dataVaultId,  dataDriverConnectionString, out errorMessage))
                {
                    throw new Exception(string.Format("Failed to delete Data storage vault database ({0})", errorMessage));
                }

                // Database rows are removed only after the driver has deleted the physical vault.
                if (!DataAccessUtils.RemoveDataVault(dataVaultId))
                {
                    throw new Exception("Failed to delete Data storage vault entry");
                }
                if (!DataAccessUtils.RemoveDataVaultLocations(dataVaultId))
                {
                    throw new Exception("Failed to delete Data storage vault locations entry");
                }

                DataAccessUtils.WriteAuditLog(Constants.auditLogTypeRemoveDataVault, new XML.AuditDetails(errorCode), null);

                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(ErrorCodeEnum.InternalError, exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Builds a new connection string from the supplied parameters and tests it. The vault row
        /// is updated only after the test passes, so a connection string that failed Test is not
        /// stored. Exceptions are not caught here.
        /// </summary>
        public bool UpdateDataVault(int dataVaultId, string language, string name, string description, string driverName, Dictionary<string, object> dataVaultParameterValues, string xmlAuditDetails, out string errorMessage)
        {
            errorMessage = "";

            IDataStorageDriver dataStorageDriver = null;
            try
            {
                string oldDataDriverName = null;
                string oldDataDriverConnectionString = null;

                if (!Restorer.DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out oldDataDriverName, out oldDataDriverConnectionString))
                {
                    throw new Exception("Failed to get Data Storage Driver name and Connection string from database");
                }

                string dataStorageDriverPath = CombineDataStorageDriverPath(driverName);
                dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                if (dataStorageDriver == null)
                {
                    throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", dataStorageDriverPath));
                }

                string dataDriverConnectionString = "";
                // The driver receives the stored connection string together with the new
                // parameters and returns the combined string.
                if (!dataStorageDriver.CreateConnectionString(dataVaultParameterValues, oldDataDriverConnectionString, out dataDriverConnectionString))
                {
                    throw new Exception("Error creating connection string!");
                }

                // errorMessage holds the driver's test message when the test fails, before the
                // exception is thrown.
                if (!dataStorageDriver.Test(dataDriverConnectionString, out errorMessage))
                {
                    throw new Exception("Updated Data storage connection is invalid");
                }

                if (!DataAccessUtils.UpdateDataVault(dataVaultId, name, description, driverName, dataDriverConnectionString))
                {
                    throw new Exception("Failed to create Data storage vault entry");
                }

                // Any failed step has already thrown, so a normal return reports whether the id is
                // positive.
                return dataVaultId > 0;
            }
            finally
            {
                dataStorageDriver = null;
            }
        }

        /// <summary>
        /// Loads the vault's driver and returns the result of Test on the stored connection string.
        /// The driver's error message is not passed on. Lookup and load failures are reported and
        /// return false.
        /// </summary>
        public bool IsDataVaultAccessible(int dataVaultId)
        {
            IDataStorageDriver dataStorageDriver = null;
            string errorMessage = null;
            try
            {
                string dataDriverName = null;
                string dataDriverConnectionString = null;

                if (!Restorer.DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out dataDriverName, out dataDriverConnectionString))
                {
                    throw new Exception("Failed to get Data Storage Driver name and Connection string from database");
                }

                string dataStorageDriverPath = Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), String.Format("{0}.dll", dataDriverName));
                dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                if (dataStorageDriver == null)
                {
                    throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", dataStorageDriverPath));
                }

                return dataStorageDriver.Test(dataDriverConnectionString, out errorMessage);
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(ErrorCodeEnum.InternalError, exp.Message);
                return false;
            }
        }

        /// <summary>
        /// Pass-through to DataAccessUtils with no error handling.
        /// </summary>
        public bool SetDataVaultStatus(int dataVaultId, bool online)
        {
            return DataAccessUtils.SetDataVaultStatus(dataVaultId, online);
        }

        /// <summary>
        /// Decodes the stored connection string into the driver's parameter list. On any failure
        /// the list stays null and the method returns false.
        /// </summary>
        public bool GetDataVaultDetails(int dataVaultId, out List<IComponentParameter> dataVaultParameterValues)
        {
            dataVaultParameterValues = null;

            IDataStorageDriver dataStorageDriver = null;
            try
            {
                string dataDriverName = null;
                string dataDriverConnectionString = null;

                if (!Restorer.DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out dataDriverName, out dataDriverConnectionString))
                {
                    throw new Exception("Failed to get Data Storage Driver name and Connection string from database");
                }

                string dataStorageDriverPath = Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), String.Format("{0}.dll", dataDriverName));
                dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                if (dataStorageDriver == null)
                {
                    throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", dataStorageDriverPath));
                }

                dataVaultParameterValues = dataStorageDriver.GetConnectionStringParameters(dataDriverConnectionString);
                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(ErrorCodeEnum.InternalError, exp.Message);
                return false;
            }
            finally
            {
                dataStorageDriver = null;
            }
        }


        /// <summary>
        /// Same as the overload above, but returns the Parameters form produced by
        /// GetConnectionStringParametersW.
        /// </summary>
        public bool GetDataVaultDetails(int dataVaultId, out Parameters dataVaultParameterValues)
        {
            dataVaultParameterValues = null;

            IDataStorageDriver dataStorageDriver = null;
            try
            {
                string dataDriverName = null;
                string dataDriverConnectionString = null;

                if (!Restorer.DataAccessUtils.GetDataDriverAndConnectionString(dataVaultId, out dataDriverName, out dataDriverConnectionString))
                {
                    throw new Exception("Failed to get Data Storage Driver name and Connection string from database");
                }

                string dataStorageDriverPath = Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName), String.Format("{0}.dll", dataDriverName));
                dataStorageDriver = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(dataStorageDriverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                if (dataStorageDriver == null)
                {
                    throw new Exception(string.Format("Failed to load Data Storage Driver ({0})", dataStorageDriverPath));
                }

                dataVaultParameterValues = dataStorageDriver.GetConnectionStringParametersW(dataDriverConnectionString);
                return true;
            }
            catch (Exception exp)
            {
                ErrorReporting.Report(ErrorCodeEnum.InternalError, exp.Message);
                return false;
            }
            finally
            {
                dataStorageDriver = null;
            }
        }

        //------------------

        public Utils.FileSize DataStorageSize
        {
            get
            {
                // For drivers whose name ends in FS, the file-system size in bytes is added to
                // sizebytes of the value returned.
                Utils.FileSize size = Config.DataStorageSize;
                if (Config.DataStorageDriverName.EndsWith("FS"))
                {
                    Utils.FileSize fsSize = Config.DataStorageFSSize;
                    size.sizebytes += fsSize.GetBytes();
                }
                return size;
            }
        }

        public Utils.FileSize MetadataStorageSize
        {
            get
            {
                return Config.MetadataStorageSize;
            }
        }

        public int DataStorageSizeLimit
        {
            get
            {
                // The limit is kept as a FileSize and exposed in megabytes. Convert.ToInt32 throws
                // OverflowException if the converted value is beyond int range.
                return Convert.ToInt32(Config.DataStorageSizeLimit.GetSize(Utils.FileSizeEnum.MBytes));
            }
            set
            {
                // The incoming megabyte count is wrapped in a FileSize with the MBytes unit before
                // it is stored in Config.
                Config.DataStorageSizeLimit = new Utils.FileSize(value, Utils.FileSizeEnum.MBytes);
            }
        }

        public int MetaDataStorageSizeLimit
        {
            get
            {
                // Same megabyte conversion as DataStorageSizeLimit, applied to the metadata
                // store's limit.
                return Convert.ToInt32(Config.MetaDataStorageSizeLimit.GetSize(Utils.FileSizeEnum.MBytes));
            }
            set
            {
                Config.MetaDataStorageSizeLimit = new Utils.FileSize(value, Utils.FileSizeEnum.MBytes);
            }
        }



        /// <summary>
        /// Compares this archiver's distinguished name with the one recorded for the location,
        /// ignoring case through ToUpper. Any exception, such as a null recorded name, yields
        /// false.
        /// </summary>
        public bool IsAssociatedWith(string metaDataSourceLocationGuid)
        {
            try
            {
                string archiverDN = DataAccessUtils.GetAssociatedArchiver(metaDataSourceLocationGuid);
                if (Utils.ADAccess.MyDistinguishedName.ToUpper() == archiverDN.ToUpper())
                {
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// Wraps GetDataVaultsList, where one failing row throws. Any such failure turns the whole
        /// result into false with a null list.
        /// </summary>
        public bool GetArchiverFoldersList(out List<string> archiverFoldersList)
        {
            try
            {
                archiverFoldersList = GetDataVaultsList();
                return true;
            }
            catch
            {
                archiverFoldersList = null;
                return false;
            }
        }

        /// <summary>
        /// Wraps GetStorageFolderList. That method skips failing rows itself, so false here comes
        /// from the storage query it runs first.
        /// </summary>
        public bool GetStorageFolderList(out List<StorageFolder> storageFolderList)
        {
            try
            {
                storageFolderList = GetStorageFolderList();
                return true;
            }
            catch
            {
                storageFolderList = null;
                return false;
            }
        }

        /// <summary>
        /// Describes a stored-procedure call as an ArchiverSProc XML document with no variables,
        /// runs it through the metadata driver and returns the first result table. The bare throw
        /// in the catch rethrows with the original stack trace.
        /// </summary>
        public DataTable GetStorageItems()
        {
            DataSet ds = null;
            try
            {
                XML.ArchiverSProc sproc = new XML.ArchiverSProc();
                sproc.component = Assembly.GetExecutingAssembly().FullName;
                sproc.date = DateTime.Now;
                sproc.COMMAND.type = XmlCommandTypeEnum.sproc;
                // The procedure name joins the prefix and the procedure with a dot, giving
                // AlbeNix.Archiver.MetaData.GetMetaDataStorage.
                sproc.COMMAND.name = String.Format("{0}.{1}", "AlbeNix.Archiver.MetaData", "GetMetaDataStorage");
                sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[] { };

                if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, Utils.XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc), out ds))
                {
                    throw new Exception(string.Format("Failed to run {0}", sproc.COMMAND.name));
                }
                // Tables[0] throws if the query returned no tables.
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Turns each storage row into a StorageFolder, whose path the row's driver computes from
        /// the decrypted connection string, content id and encryption id. A failure on one row, in
        /// decryption, driver load or path building, drops only that row.
        /// </summary>
        public List<StorageFolder> GetStorageFolderList()
        {
            List<StorageFolder> folderList = new List<StorageFolder>();

            DataTable vaults = GetStorageItems();
            Dictionary<string, IDataStorageDriver> dataDrivers = new Dictionary<string, IDataStorageDriver>();
            foreach (DataRow row in vaults.Rows)
            {
                try
                {
                    string contentId = row["contentID"].ToString();
                    string encryptId = row["encryptionID"].ToString();

                    string encSource = row["connection"].ToString();
                    // Connection strings are stored encrypted and are decrypted with the shared
                    // constant password before a driver can read them.
                    string src = Utils.RijndaelEncryptor.DecryptString(encSource, QuariTo.AlbeNix.Archiver.Constants.ConnectionStringPassword);//IMPORTANT FOR FOLDER BASED STUFF

                    string dataDriverName = row["driver"].ToString();
                    // Rows without a driver name are skipped before any driver is loaded.
                    if (dataDriverName == "")
                        continue;

                    IDataStorageDriver client;
                    // The dictionary is checked with the trimmed name. When the name is absent,
                    // the DLL is loaded from the registry driver folder using the name as stored.
                    if (!dataDrivers.ContainsKey(dataDriverName.Trim()))
                    {
                        string driverPath = Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName),
                                                                        String.Format("{0}.dll", dataDriverName));
                        client = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(
                            driverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                        if (client == null)
                        {
                            throw new Exception(string.Format("Failed to load Data Storage Driver ({0})",
                            driverPath));
                        }
                    }
                    else
                    {
                        client = dataDrivers[dataDriverName.Trim()];
                    }

                    // The driver turns the decrypted connection string and the two ids into the
                    // folder path recorded on the StorageFolder.
                    string folderFullPath = client.CreateFilePath(src, contentId, encryptId);

                    StorageFolder folderData = new StorageFolder(contentId, encryptId, folderFullPath);

                    folderList.Add(folderData);
                }
                catch { }
            }
            return folderList;
        }

        /// <summary>
        /// Follows the same pattern as GetStorageItems, but calls the GetDataVaults procedure.
        /// </summary>
        public DataTable GetDataVaults()
        {
            DataSet ds = null;
            try
            {
                XML.ArchiverSProc sproc = new XML.ArchiverSProc();
                sproc.component = Assembly.GetExecutingAssembly().FullName;
                sproc.date = DateTime.Now;
                sproc.COMMAND.type = XmlCommandTypeEnum.sproc;
                sproc.COMMAND.name = String.Format("{0}.{1}", "AlbeNix.Archiver.MetaData", "GetDataVaults");
                sproc.COMMAND.VARIABLE = new XML.ArchiverSProc.Variable[] { };

                if (!Config.MetaDataStorageDriver.Query(Config.MetaDataStorageConnectionString, Utils.XMLExImp.ToDocument(typeof(XML.ArchiverSProc), sproc), out ds))
                {
                    throw new Exception(string.Format("Failed to run {0}", sproc.COMMAND.name));
                }
                return ds.Tables[0];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lists the Folder parameter of every vault whose decrypted connection string has a
        /// non-empty one. There is no per-row catch, so one bad row makes the whole call throw.
        /// </summary>
        public List<string> GetDataVaultsList()
        {
            List<string> folderList = new List<string>();

            DataTable vaults = GetDataVaults();
            Dictionary<string, IDataStorageDriver> dataDrivers = new Dictionary<string, IDataStorageDriver>();

            foreach (DataRow row in vaults.Rows)
            {
                string encSource = row["connection"].ToString();
                string src = Utils.RijndaelEncryptor.DecryptString(encSource, QuariTo.AlbeNix.Archiver.Constants.ConnectionStringPassword);//IMPORTANT FOR FOLDER BASED STUFF

                string dataDriverName = row["driver"].ToString();

                IDataStorageDriver client;
                // As in GetStorageFolderList, the trimmed name is looked up first, and otherwise
                // the DLL is loaded from the registry driver folder.
                if (!dataDrivers.ContainsKey(dataDriverName.Trim()))
                {
                    string driverPath = Path.Combine(Utils.RegistryAccess.GetPPAString(Constants.regDataStorageDriverPathValueName),
                                                                    String.Format("{0}.dll", dataDriverName));
                    client = (IDataStorageDriver)ComponentLoader.LoadSingleComponent(
                        driverPath, Constants.DataStorageComponentNamespace, ComponentLoadMode.Local);
                    if (client == null)
                    {
                        throw new Exception(string.Format("Failed to load Data Storage Driver ({0})",
                        driverPath));
                    }
                }
                else
                {
                    client = dataDrivers[dataDriverName.Trim()];
                }


                // The W variant returns a Parameters object with a Folder entry, and vaults whose
                // Folder value is empty are left out of the list.
                Parameters store = client.GetConnectionStringParametersW(src);
                if (store.Folder.ParameterValue.ToString() != "")
                    folderList.Add(store.Folder.ParameterValue.ToString());
            }

            return folderList;
        }

        public float GetDataStorageValue(string perfCounterMsmqCategoryName, string perfCounterMsmqMessagesInQueue, string perfCounterDataStorageInstance, string computerName)
        {
            // Opens the named counter and instance on the given computer and returns one NextValue
            // sample. Every name comes from the caller.
            return new PerformanceCounter(perfCounterMsmqCategoryName, perfCounterMsmqMessagesInQueue, perfCounterDataStorageInstance, computerName).NextValue();
        }

        public float GetDataQueueValue(string perfCounterQueueCategoryName, string perfCounterNumberOfItemsProcessedInQueueName, string perfCounterDataStorageInstance, string computerName)
        {
            // Takes the same reading as GetDataStorageValue, applied to the counter for items
            // processed in the queue.
            return new PerformanceCounter(perfCounterQueueCategoryName, perfCounterNumberOfItemsProcessedInQueueName, perfCounterDataStorageInstance, computerName).NextValue();
        }
    }
}
