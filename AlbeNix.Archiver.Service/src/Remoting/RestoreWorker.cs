/*
 * Runs a batch restore of archived items on a background thread and lets remote clients poll for
 * the outcome. StartRestore resets the progress fields and launches RestoreItems through an
 * asynchronous delegate call, then returns at once. When RestoreItems ends, CallbackResult copies
 * its outputs into the private fields and sets Finished. A client therefore calls StartRestore,
 * polls RestoreFinished until it is true, and then reads the per-item results with
 * GetRestoreParams. The service registers this type as a singleton, so all clients share one set
 * of these fields, and a second StartRestore before the first ends resets and later overwrites
 * them.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;

using QuariTo.AlbeNix.Archiver.Restorer;
using System.DirectoryServices;

namespace QuariTo.AlbeNix.Archiver.Remoting
{
    public class RestoreWorker : MarshalByRefObject, IRestoreWorker
    {
        /// <summary>
        /// Matches RestoreItems exactly, so BeginInvoke and EndInvoke can carry its out parameters
        /// across the switch to the worker thread.
        /// </summary>
        public delegate bool RestoreItemsDelegate(List<MasterKeysStruct> SelectedItems, bool overwrite, string dstFolder,
            bool isComplianceOfficer, Guid user, Guid group, string xmlAuditDetails, out bool alreadyExists,
            out List<string> _failedBecauseExists, out Dictionary<int, bool> _RowIndexStatus, out bool _allValid,
            out bool _atLeastOneValid);

        /// <summary>
        /// Public so remote clients can read it directly; StartRestore sets it to false and it
        /// stays false until CallbackResult's finally block runs.
        /// </summary>
        public bool Finished;
        public int ProcessedItems;
        public int TotalItems;
        /// <summary>
        /// These fields are assigned only by CallbackResult, from the EndInvoke outputs, and
        /// StartRestore does not clear them, so between runs they hold the previous run's results.
        /// </summary>
        private List<string> failedBecauseExists;
        private Dictionary<int, bool> RowIndexStatus;
        private bool allValid;
        private bool atLeastOneValid;
        private bool Result;

            #region IRestoreWorker Members
            public bool RestoreFinished
            {
                get { return Finished; }
            }

           
            public bool GetPermission(string documentTypeID, Int32 metaDataSourceLocationID, Guid guid)
            {
                bool allow = false;
                // The return value of GetItemPermission is discarded; permission comes only from
                // allow, which is false when the lookup throws.
                GetItemPermission(documentTypeID, metaDataSourceLocationID, guid, out allow);                    
                return allow;
            }

            public bool GetItemPermission(string documentTypeID, Int32 metaDataSourceLocationID, Guid guid, out bool allow)
            {
                // Preset so that the out value means deny if the data access call throws before
                // assigning it.
                allow = false;
                
                try
                {
                    return DataAccessUtils.GetItemPermission(metaDataSourceLocationID, guid, out allow);
                    
                }
                catch (Exception e)
                {
                    ErrorReporting.Report(e);
                }
                // Reached only after an exception has been reported, so the method reports failure
                // with false.
                return false;
            }

            /// <summary>
            /// Call only after RestoreFinished is true; before the first run ends these are null or
            /// false, and during a later run they still hold the previous run's values.
            /// </summary>
            public void GetRestoreParams(out bool _allValid, 
                out bool _atLeastOneValid, out List<string> _failedBecauseExists, 
                    out Dictionary<int, bool> _RowIndexStatus, out bool _Result)
            {
                _allValid = allValid;
                _atLeastOneValid = atLeastOneValid;
                _failedBecauseExists = failedBecauseExists;
                _RowIndexStatus = RowIndexStatus;
                _Result = Result;
            }


            public void StartRestore(
                List<MasterKeysStruct> SelectedItems, bool overwrite, string dstFolder, bool isComplianceOfficer, Guid user, Guid group,
                string xmlAuditDetails, out bool alreadyExists)
            {
                RestoreItemsDelegate delg = new RestoreItemsDelegate(this.RestoreItems);
                AsyncCallback callback = new AsyncCallback(this.CallbackResult);
                // Progress is reset before the background call starts, so a client polling
                // RestoreFinished cannot see the previous run's true value.
                ProcessedItems = 0;
                Finished = false;
                TotalItems = SelectedItems.Count;

                Logger.Log.Write("RestoreItems BeginInvoke");                
                // Returns without waiting. The real results do not come back through the out
                // arguments given here; CallbackResult reads them through EndInvoke and stores
                // them in the fields.
                IAsyncResult result = delg.BeginInvoke(SelectedItems, overwrite, dstFolder, isComplianceOfficer, user, group,
                xmlAuditDetails, out alreadyExists, out failedBecauseExists, out RowIndexStatus, out allValid, out atLeastOneValid, callback, null);
                Logger.Log.Write("RestoreItems EndInvoke");
            }

            // double encoding a path (used during Advanced Restore since we need to
            // encode the items inside a div
            private static string DoubleEncode(string path)
            {
                try
                {
                    // Replaces every slash with a twice-encoded slash: %2f with its percent sign
                    // encoded again as %25. For example, a/b becomes a%252fb and only turns back
                    // into a slash after two rounds of URL decoding. A null path throws here, the
                    // error is reported, and null is returned.
                    path = path.Replace("/", "%252f");
                }
                catch (Exception e)
                {
                    ErrorReporting.Report(ErrorCodeEnum.ErrorEncodingUrl, e);
                }
                return path;
            }


            public bool RestoreItems(List<MasterKeysStruct> SelectedItems, bool overwrite, string dstFolder,
                bool isComplianceOfficer, Guid user, Guid group, string xmlAuditDetails, out bool alreadyExists,
                out List<string> _failedBecauseExists, out Dictionary<int, bool> _RowIndexStatus, out bool _allValid,
                out bool _atLeastOneValid)
            {
                    Logger.Log.Write("RestoreItems start");

                    alreadyExists = false;

                    // Starts from all valid and none valid. Each item then narrows the first with
                    // AND and widens the second with OR, so an empty list returns true with
                    // _atLeastOneValid false.
                    _allValid = true; 
                    _atLeastOneValid = false;
                    _failedBecauseExists = new List<string>();
                    _RowIndexStatus = new Dictionary<int, bool>();

                    foreach (MasterKeysStruct item in SelectedItems)
                    {
                        bool valid = false;
                        string mastertype = item.DocumentTypeId.Trim();
                        Int32 id = item.Id;

                        // A compliance officer skips the checks. Otherwise the user's permission
                        // is tried first, and the group is asked only if that fails. An item
                        // failing all three is not restored and is recorded with valid false.
                        if (isComplianceOfficer
                            || GetPermission(mastertype, id, user)
                            || GetPermission(mastertype, id, group))
                        {
                            System.Data.DataSet ds = null;
                            try
                            {

                                // A failed read is turned into an exception so that the catch
                                // below reports it and the loop moves on to the next item with
                                // valid still false.
                                if (!Restorer.DataAccessUtils.ReadArchiverDataDetails(id, out ds))
                                {
                                    Logger.Log.Write("RestoreItems end");
                                    throw new Exception(
                                        string.Format("Failed to read archiver data details when restoring items (metaDataSourceLocationID:{0})", id));
                                }
                                // An empty or null dstFolder selects the default workstation
                                // restore, and the same flag goes both to the wrapper and to
                                // Restorer.RestoreItem.
                                bool isDefaultWorkStation = string.IsNullOrEmpty(dstFolder);
                                ArchiverDataDetailsWrapper archiveDataDetails = new ArchiverDataDetailsWrapper(ds, isDefaultWorkStation, dstFolder);

                                System.Data.DataRow arrow = ds.Tables[0].Rows[0];

                                // The stubbed flag is always false for batch restores.
                                // alreadyExists is overwritten by each call, so it holds only the
                                // most recent call's outcome.
                                if (Restorer.Restorer.RestoreItem(archiveDataDetails.Url, archiveDataDetails.EntryID, 
                                    archiveDataDetails.LocationID, id, overwrite, isDefaultWorkStation, false, out alreadyExists))
                                {
                                    // Follow-up work runs only when the item was actually written:
                                    // either it did not exist, or it existed and overwrite allowed
                                    // replacing it.
                                    if (!alreadyExists || overwrite)
                                    {
                                        //check if we need to audit (based on document type selected)
                                        bool shouldAudit = true;
                                        DataAccessUtils.GetDocumentTypeAudit(mastertype, out shouldAudit);

                                        if (shouldAudit)
                                        {
                                            // An audit entry is written only when the document
                                            // type asks for auditing and the caller supplied
                                            // non-empty audit XML.
                                            if (xmlAuditDetails.Length > 0)
                                            {
                                                DataAccessUtils.WriteAuditLog(
                                                    Constants.auditLogTypeRestore,
                                                    new QuariTo.AlbeNix.Archiver.XML.AuditDetails(xmlAuditDetails), null, id);
                                            }
                                        }

                                        string agentEntry = "";
                                        // valid is set before the agent lookup, so an item whose
                                        // expiry update below fails is still reported as restored.
                                        valid = true;
                                        if (DataAccessUtils.GetAgentEntry(id, out agentEntry))
                                        {

                                            //read the value of AGENT1EXPIRYDATE from ad. if corrupted then default it to +30d
                                            InformationStoreExpirySelection isExpiry = new QuariTo.AlbeNix.Archiver.InformationStoreExpirySelection(
                                                new QuariTo.AlbeNix.Archiver.ExpirySelection(30,
                                            QuariTo.AlbeNix.Archiver.TimeOperatorEnum.Days, true),
                                            new QuariTo.AlbeNix.Archiver.ExpirySelection(182, QuariTo.AlbeNix.Archiver.TimeOperatorEnum.Days, true));
                                            
                                            PropertyValueCollection adAttrValue = null;
                                            Logger.Log.Write(agentEntry, Constants.adExpiryAttribute);
                                            // If the directory attribute cannot be read or is
                                            // null, the 30-day and 182-day defaults built above
                                            // remain in force. Otherwise the first attribute value
                                            // is cast to bytes and deserialized as the expiry
                                            // settings.
                                            if (QuariTo.Utils.ADAccess.GetProperty(agentEntry, Constants.adExpiryAttribute, out adAttrValue))
                                            {
                                                if (adAttrValue!= null)
                                                {
                                                    Logger.Log.Write("propValue="+adAttrValue.ToString());
                                                    isExpiry = QuariTo.AlbeNix.Archiver.InformationStoreExpirySelection.Deserialize((byte[])adAttrValue[0]);
                                                }
                                            }
                                            Logger.Log.Write("isExpiry=" + isExpiry);

                                            //set item expiry date to now + expiry
                                            DateTime dateAgentExpiry1 = isExpiry.RemoveContent.ExpiryValue > 0 ?
                                                DateTime.Now.Add(isExpiry.RemoveContent.Expiry) : DateTime.MaxValue;

                                            Logger.Log.Write("dateAgentExpiry1 =" + dateAgentExpiry1);
                                            Logger.Log.Write("metaDataSourceLocationID =" + id);
                                            
                                            // The stored date is now plus the remove-content
                                            // expiry when its value is positive, for example 30
                                            // days from now with the defaults. When the value is
                                            // zero or less, it is DateTime.MaxValue, which sets no
                                            // real expiry.
                                            DataAccessUtils.UpdateExpiryDateAgent1(id, dateAgentExpiry1);
                                        }
                                        else throw new Exception(
                                            string.Format("Failed to read Agent entry when restoring items, unable to set new Agent1ExpiryDate and Unset ISCREM flag (metaDataSourceLocationID:{0}",
                                                id));
                                    }

                                    Logger.Log.Write("RestoreItems end");
                                }

                            }

                            catch (Exception e)
                            {
                                // Every failure for a single item ends here and is reported, and
                                // the loop continues with the next item.
                                ErrorReporting.Report(e);
                            }
                            finally
                            {
                                // Disposed whether the item succeeded or failed, including when
                                // the read itself returned false.
                                if (ds != null) ds.Dispose();
                            }
                        }
                        
                        // With overwrite off, an existing item is listed by InternalName.
                        // alreadyExists is assigned only by RestoreItem calls, so for an item that
                        // made no such call it still holds the previous item's value.
                        if (!overwrite)
                        {
                            if (alreadyExists)
                            {
                                _failedBecauseExists.Add(item.InternalName);
                            }
                        }

                        // Dictionary.Add throws on a repeated RowIndex. This line is outside the
                        // try, so a duplicate ends the whole batch, and the exception surfaces at
                        // EndInvoke.
                        _RowIndexStatus.Add(item.RowIndex, valid);
                        // For three items with valid true, false, true, _allValid ends false and
                        // _atLeastOneValid ends true.
                        _allValid &= valid;
                        _atLeastOneValid |= valid;
                    }


                Logger.Log.Write("RestoreItems end");
                return _allValid;
            }


            /// <summary>
            /// Runs on the worker thread once RestoreItems has returned or thrown.
            /// </summary>
            private void CallbackResult(IAsyncResult ar)
            {
              try
              {
                AsyncResult result = (AsyncResult)ar;

                /* This line executes when thread returns. */
                RestoreItemsDelegate del = result.AsyncDelegate as RestoreItemsDelegate;
                if (del == null) { return; }
                bool readArchiverDetailFail = false;
                // EndInvoke returns RestoreItems' value and copies its out parameters into the
                // shared fields; the first out, alreadyExists, goes into a local and is dropped.
                // If RestoreItems threw, EndInvoke rethrows here and the fields keep their earlier
                // values.
                Result = del.EndInvoke(out readArchiverDetailFail, out failedBecauseExists, out RowIndexStatus, out allValid, out atLeastOneValid, ar);

                Logger.Log.Write("RestoreEmails end");
              }
              finally
              {
                // Set in finally so polling clients always see the run end, even when EndInvoke
                // throws or the delegate cast yields null.
                Finished = true;
              }
            }

        #endregion

    }
}
