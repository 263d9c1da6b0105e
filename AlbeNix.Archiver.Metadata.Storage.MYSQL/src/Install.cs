/*
 * Builds a single XmlDocument that carries everything needed to set up this metadata storage: SQL
 * scripts read from resources embedded in the executing assembly, followed by seed entries such as
 * flags, properties, translated texts, error types, search conditions, XSL templates, audit log
 * types, an image, an AUDIT document type and its search setup. Each script is wrapped in a
 * MetadataStorageScript and serialized. The first one creates the document, and the rest are
 * imported and appended under its root. The XmlClassUtils helpers then add the seed entries, each
 * taking the same local xDoc by ref, so the order of calls is the order in which entries are
 * added.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;

using QuariTo.AlbeNix.Archiver.Resources;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;
using System.Xml;

namespace QuariTo.AlbeNix.Archiver.Metadata.Storage
{
    /// <summary>
    /// Holds no fields. Its one static method builds a new SqlResourceManager and a new local
    /// document on every call, so nothing carries over from one call to the next.
    /// </summary>
    public class Install {
        /// <summary>
        /// Returns xml document with load configurations
        /// See MetadataStorageScript xml class for details
        /// </summary>
        /// <returns></returns>
        public static XmlDocument GetXmlLoadData(){
            // Stays null until the first script is serialized. That call fixes the root element,
            // and every later script node is appended beneath it. If no script in the loop
            // serializes, xDoc is still null when it is first handed by ref to CreateFlag.
            XmlDocument xDoc = null;

            // ------ BEGIN SQL resources ------
            SqlResourceManager sqlResManager = new SqlResourceManager(Assembly.GetExecutingAssembly());
            // Called once, before any Get below. Every lookup after this uses full,
            // namespace-qualified resource names.
            sqlResManager.LoadSqlResources();

            // A List keeps insertion order. The loop walks it front to back and appends each node
            // as the last child, so the sequence of Add calls below is the sequence of script
            // nodes in the returned document.
            List<SqlResScript> sqlResList = new List<SqlResScript>();
            // Prefix joined to a short file name to form the full embedded resource name. For
            // example, resPath + "ppaImage.Table.sql" gives
            // "QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.ppaImage.Table.sql". The same
            // prefix is used for the template XSL files and for the icon image further down.
            string resPath = "QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.";
            // The .Table.sql resources are queued first, from here through ppaTemplate. Their
            // script nodes therefore come before all procedure and query scripts in the document.
            sqlResList.Add(sqlResManager.Get(resPath + "ppaAuditLogType.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaAuditLog.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaAuditLogItem.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath+"ppaImage.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaDataVault.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaDataVaultLocation.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaDocumentType.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataContentType.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaLanguages.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaText.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataFlag.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaSaveSearch.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaSearchElements.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaSearchColumn.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaSearchCondition.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaSearchCriteria.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaSearchValue.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataSourceLocationType.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataSourceLocation.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataStorage.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataStorageFlag.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataPermission.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataAgent.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataAdditionalLocation.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataLabel.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaMetaDataFullText.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "dbConfig.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaProcessErrorType.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaProcessError.Table.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "ppaTemplate.Table.sql"));
            // Sits right after the table block and is the first non-table script. Moving it
            // changes only where its node appears among the scripts.
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.LanguageID.sql"));
            // --- audit -------
            		sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Date.E.sql"));
        // Audit criteria scripts start here: three for Date (E, IA, IB), eight text variants each
        // for Host and User, and two for Action. The three Date names appear again, without the
        // .sql suffix, as the script names of the DATE criteria created near the end of the
        // method.
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Date.IA.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Date.IB.sql"));
        // Host and User each get the same eight suffixes, C, DNC, DNEW, DNE, DNSWT, EW, E and SWT,
        // queued in the same order for both groups.
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.C.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.DNC.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.DNEW.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.DNE.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.DNSWT.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.EW.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.E.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Host.SWT.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.C.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.DNC.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.DNEW.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.DNE.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.DNSWT.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.EW.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.E.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.User.SWT.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Action.Dne.sql"));
        sqlResList.Add(sqlResManager.Get(resPath + "PPA.Audit.Search.Advanced.Criteria.Action.E.sql"));
            // ------------------
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchCondition.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateExpired.N.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateExpired.Y.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Dateexpiredagent2.N.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Dateexpiredagent2.Y.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.C.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.DNC.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.DNEW.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.DNSWT.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.EW.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.SWT.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.C.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.DNC.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.DNEW.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.DNSWT.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.EW.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.SWT.sql"));
            // Size has two variants (AL, AM). Auditor has the N/Y pair, like DateExpired and
            // Dateexpiredagent2.
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Size.AL.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Size.AM.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Auditor.N.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.Criteria.Common.Auditor.Y.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Permission.sql"));
            // Scripts from here to the end of the list are MetaData, Search, Text, Audit, Edition,
            // Agent expiry and Error operations, queued in no grouping the loop depends on. Each
            // still becomes its own node, in list order.
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.AddImage.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Information.DatabaseSize.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.AddAdditionalLocation.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.DeleteAdditionalLocation.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.AddLanguageText.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateAuditLogType.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateContentType.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateDataVault.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateDataVaultLocation.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateDocumentType.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateFlag.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateSearchCondition.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateSearchColumn.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateSearchCriteria.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateSearchElement.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateTemplate.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateSearchValue.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetAdditionalLocations.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetExpiredItemsByArchiver.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetExpiredAgent1Items.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetExpiredAgent2Items.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.SetDeleteFlagForExpiredItemsByArchiver.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.DeleteWithChildren.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.MarkAsDeletedWithChildren.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetArchiverDataDetails.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetAssociatedArchiver.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetDataDriver.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetDataVaults.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetDocumentTypeAudit.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetItemLocationDetailsEx.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetItemPermission.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetItemStorageDetails.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.IsEntryStored.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.IsMarkedForDeletion.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.SetMARKED_IS_DEL.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.SetItemPermission.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.SetIsDefaultLocationDeleted.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.Store.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.ReplaceFlag.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.UnsetFlag.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.UpdateDataVault.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.UpdateDataVaultSize.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.UpdateExpiryDateAgent1.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.DeleteSearch.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetDetails.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSavedSearches.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchConditions.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchCriteriaList.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchDocumentList.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchElementList.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchGridColumns.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchSProcNames.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetChildrenSProcName.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.GetSearchValueList.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.SaveSearch.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Simple.sql"));
            // Both search modes here, Simple and Advanced, have a matching GetTotalRowsNumber
            // script queued right after the main script. The audit searches further down follow
            // the same pairing.
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Simple.GetTotalRowsNumber.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.Advanced.GetTotalRowsNumber.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.RequireConfirmation.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Search.RequireConfirmationCount.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Text.GetTranslations.sql"));
            // Queued as an ordinary script like the others. The CreateMetaDataZeroRecords call at
            // the end of the method is a separate helper entry added to the document.
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.CreateTableZeroRecords.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Store.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Item.Store.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Search.GetDetails.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Search.Simple.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Search.Simple.GetTotalRowsNumber.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Search.Advanced.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Audit.Search.Advanced.GetTotalRowsNumber.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Edition.GetAllEditableColumnList.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.FullText.StoreData.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.FullText.StoreHeaders.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.SetFlag.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.AddPropertyValue.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.MetaData.GetAgentEntry.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.UpdateAgentExpiryDate.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.UpdateAgentMessageStubbingExpiryDate.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.UpdateArchiverExpiryDate.sql"));
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Error.AddProcessErrorType.sql"));
            // Last resource. The list holds 155 entries in total (31 in the table block, 21 audit
            // criteria and 103 others), so a run where every entry succeeds appends 155 script
            // nodes.
            sqlResList.Add(sqlResManager.Get(resPath + "AlbeNix.Archiver.Error.AddProcessError.sql"));
            // ------ END SQL resources ------

			MetadataStorageScript script;
			
            // Turns each resource entry into a serialized MetadataStorageScript node. Entries are
            // handled on their own, so one that fails leaves earlier and later ones unaffected.
            foreach (SqlResScript res in sqlResList)
            {
                // Any exception thrown while building or serializing one entry is swallowed here,
                // and the loop moves on to the next entry. For example, if an entry in the list is
                // null, reading res.ObjectName throws, and that resource simply produces no node.
                try
                {
                    // A new object for each entry, so no field set for the previous resource can
                    // leak into this one's serialized node.
                    script = new MetadataStorageScript();
                    // Encoding, object name, replace value and script body are all assigned before
                    // the type is parsed. A failed parse therefore still leaves a fully filled
                    // object that gets serialized.
                    script.encoding = XmlValueEncodingTypeEnum.Normal;
                    script.objectname = res.ObjectName;
                    script.replace = 0;
                    script.SCRIPT = res.ObjectBody;
                    // Set before parsing so that UNDEFINED is the fallback value that remains when
                    // the parse below throws.
                    script.type = XmlScriptObjectTypeEnum.UNDEFINED;
                    // The inner catch is empty, so a resource whose ObjectType cannot be parsed is
                    // still serialized, just with type UNDEFINED, instead of being dropped like a
                    // failure in the outer try.
                    try
                    {
                        // ignoreCase is true, so an ObjectType that differs from a member name
                        // only in letter case still matches. Enum.Parse throws for null or unknown
                        // names. It also accepts a numeric string, turning it into that value even
                        // if no member is defined for it.
                        script.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), res.ObjectType, true);
                    }
                    catch
                    {
                    }

                    if (xDoc == null)
                    {
                        // The document element of the document built here becomes the parent of
                        // every later script node.
                        xDoc = XMLExImp.ToDocument(typeof(MetadataStorageScript), script);
                    }
                    else
                    {
                        // XmlNode.AppendChild rejects a node owned by a different XmlDocument.
                        // ImportNode with deep = true copies the node and its whole subtree into
                        // xDoc first. AppendChild then places it last, which keeps document order
                        // equal to list order.
                        xDoc.DocumentElement.AppendChild(xDoc.ImportNode(XMLExImp.ToNode(typeof(MetadataStorageScript), script), true));
                    }
                }
                catch { }                    
            }            
            
            // flags
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_CONTENTDEL, ResourceUtils.GetString("PPA_FLAG_CONTENTDEL_DESC"), ref xDoc);
            // Each of the fifteen flags is registered with the driver name, its Constants value
            // and a description looked up in the resources. Because every helper from here on
            // takes xDoc by ref, it can replace the reference, and the following call works with
            // whatever reference it leaves.
            XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_ENCRYPT, ResourceUtils.GetString("PPA_FLAG_ENCRYPT_DESC"), ref xDoc);
            XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_ISCREM, ResourceUtils.GetString("PPA_FLAG_ISCREM_DESC"), ref xDoc);
			// This is the only description lookup here that passes a second argument to
			// ResourceUtils.GetString. Every other flag uses the single-key form.
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_AVSCAN, ResourceUtils.GetString("PPA_FLAG_AVSCAN_DESC", "BitDefender"), ref xDoc);
            XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_NOOWNER, ResourceUtils.GetString("PPA_FLAG_NOOWNER_DESC"), ref xDoc);
            XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_NOPASSWORD, ResourceUtils.GetString("PPA_FLAG_NOPASSWORD_DESC"), ref xDoc);
            XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_PASSWORD, ResourceUtils.GetString("PPA_FLAG_PASSWORD_DESC"), ref xDoc);
            XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_VIRUS, ResourceUtils.GetString("PPA_FLAG_VIRUS_DESC"), ref xDoc);
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_DEL, ResourceUtils.GetString("PPA_FLAG_DEL_DESC"), ref xDoc);
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_ISREM, ResourceUtils.GetString("PPA_FLAG_ISREM_DESC"), ref xDoc);
			// For the last five flags, the resource key has no _DESC suffix, unlike the ten above.
			// Each key is still the name after the flag's PPA_FLAG_ prefix.
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_MARKED_AR_DEL, ResourceUtils.GetString("PPA_FLAG_MARKED_AR_DEL"), ref xDoc);
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_MARKED_IS_DEL, ResourceUtils.GetString("PPA_FLAG_MARKED_IS_DEL"), ref xDoc);
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_NO_STUB, ResourceUtils.GetString("PPA_FLAG_NO_STUB"), ref xDoc);
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_NO_IS_DEL, ResourceUtils.GetString("PPA_FLAG_NO_IS_DEL"), ref xDoc);
			XmlClassUtils.CreateFlag(Config.DriverName, Constants.MetadataStorageFlag_NO_AR_DEL, ResourceUtils.GetString("PPA_FLAG_NO_AR_DEL"), ref xDoc);

            // Property values are written as strings, so the limit is given as the text "0", not
            // as a number.
            XmlClassUtils.AddPropertyValue("metaDataSizeLimit", "0", ref xDoc);
            // The GUID is looked up through ADAccess while this method runs, and its ToString text
            // is stored. The document therefore holds whatever value was returned at build time,
            // not one resolved later.
            XmlClassUtils.AddPropertyValue("auditGUID", ADAccess.GetAdminGroupGUID(UserTypeEnum.SEGR).ToString(), ref xDoc);

            // add language support
            XmlClassUtils.AddLanguageText(Config.DriverName, "EMPTY", DatabaseLanguageResource.GetStringAllLanguages("EMPTY"), ref xDoc);
            // Each key is stored with its translations in all languages from
            // DatabaseLanguageResource. Several keys added in this block are referenced later as
            // text keys: EMPTY by the icon search column, CONDITION_AND/OR/NOT by the search
            // conditions, ERR_* by the process error types, AUDIT_* by the audit log types and
            // search values, AUDIT_LOG_DOCUMENTS by the document type, and AAA_SELECT_CONDITION by
            // the first search element.
            XmlClassUtils.AddLanguageText(Config.DriverName, "NAME", DatabaseLanguageResource.GetStringAllLanguages("NAME"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "LOCATION", DatabaseLanguageResource.GetStringAllLanguages("LOCATION"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "DATE_CREATED", DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "SIZE", DatabaseLanguageResource.GetStringAllLanguages("SIZE"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "OWNER", DatabaseLanguageResource.GetStringAllLanguages("OWNER"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "FROM", DatabaseLanguageResource.GetStringAllLanguages("FROM"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "TO", DatabaseLanguageResource.GetStringAllLanguages("TO"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CC", DatabaseLanguageResource.GetStringAllLanguages("CC"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "SUBJECT", DatabaseLanguageResource.GetStringAllLanguages("SUBJECT"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "IMPORTANCE", DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "PRIORITY", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "LABELS", DatabaseLanguageResource.GetStringAllLanguages("LABELS"), ref xDoc);
            // The _COLON variants are separate keys with their own translation sets, not derived
            // from the plain keys above. For example, OWNER and OWNER_COLON are looked up and
            // stored independently.
            XmlClassUtils.AddLanguageText(Config.DriverName, "OWNER_COLON", DatabaseLanguageResource.GetStringAllLanguages("OWNER_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "PRIORITY_COLON", DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "IMPORTANCE_COLON", DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "FROM_COLON", DatabaseLanguageResource.GetStringAllLanguages("FROM_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "TO_COLON", DatabaseLanguageResource.GetStringAllLanguages("TO_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CC_COLON", DatabaseLanguageResource.GetStringAllLanguages("CC_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "SUBJECT_COLON", DatabaseLanguageResource.GetStringAllLanguages("SUBJECT_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "NAME_COLON", DatabaseLanguageResource.GetStringAllLanguages("NAME_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "LOCATION_COLON", DatabaseLanguageResource.GetStringAllLanguages("LOCATION_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "DATE_CREATED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "DATE_MODIFIED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "DATE_SENT_COLON", DatabaseLanguageResource.GetStringAllLanguages("DATE_SENT_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "SIZE_COLON", DatabaseLanguageResource.GetStringAllLanguages("SIZE_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "DIGITALLY_SIGNED_COLON", DatabaseLanguageResource.GetStringAllLanguages("DIGITALLY_SIGNED_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ENCRYPTED_COLON", DatabaseLanguageResource.GetStringAllLanguages("ENCRYPTED_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "TITLE_COLON", DatabaseLanguageResource.GetStringAllLanguages("TITLE_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUTHOR_COLON", DatabaseLanguageResource.GetStringAllLanguages("AUTHOR_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "MANAGER_COLON", DatabaseLanguageResource.GetStringAllLanguages("MANAGER_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "COMPANY_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMPANY_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CATEGORY_COLON", DatabaseLanguageResource.GetStringAllLanguages("CATEGORY_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "KEYWORDS_COLON", DatabaseLanguageResource.GetStringAllLanguages("KEYWORDS_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "COMMENTS_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMMENTS_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "COMMENT_COLON", DatabaseLanguageResource.GetStringAllLanguages("COMMENT_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "READ_RECEIPT_REQUEST_COLON", DatabaseLanguageResource.GetStringAllLanguages("READ_RECEIPT_REQUEST_COLON"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "DELIVERY_RECEIPT_REQUEST_COLON", DatabaseLanguageResource.GetStringAllLanguages("DELIVERY_RECEIPT_REQUEST_COLON"), ref xDoc); 
            // These three keys are the display keys given to CreateSearchCondition further down,
            // paired there with the keywords AND, OR and NOT.
            XmlClassUtils.AddLanguageText(Config.DriverName, "CONDITION_AND", DatabaseLanguageResource.GetStringAllLanguages("CONDITION_AND"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CONDITION_OR", DatabaseLanguageResource.GetStringAllLanguages("CONDITION_OR"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CONDITION_NOT", DatabaseLanguageResource.GetStringAllLanguages("CONDITION_NOT"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AAA_SELECT_CONDITION", DatabaseLanguageResource.GetStringAllLanguages("AAA_SELECT_CONDITION"), ref xDoc);
            // AUDIT_LOG_DOCUMENTS is the text key later passed to CreateDocumentType for the AUDIT
            // document type.
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_LOG_DOCUMENTS", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_LOG_DOCUMENTS"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_A_SEARCH", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_A_SEARCH"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_DATA_READ", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_DATA_READ"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_DATA_WRITE", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_DATA_WRITE"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_DEL_ARCH", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_DEL_ARCH"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_DEL_IS", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_DEL_IS"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_NEW_DVAULT", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_NEW_DVAULT"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_RESTORE", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_RESTORE"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_S_SEARCH", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_S_SEARCH"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_SET_OWNER", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_SET_OWNER"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_SET_PASS", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_SET_PASS"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_SET_PERM", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_SET_PERM"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_UNSET_PERM", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_UNSET_PERM"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_DATA_STORE", DatabaseLanguageResource.GetStringAllLanguages("ERR_DATA_STORE"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_DATA_ENTRY", DatabaseLanguageResource.GetStringAllLanguages("ERR_DATA_ENTRY"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_DATA_CHECK", DatabaseLanguageResource.GetStringAllLanguages("ERR_DATA_CHECK"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_META_STORE", DatabaseLanguageResource.GetStringAllLanguages("ERR_META_STORE"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_META_EXTR", DatabaseLanguageResource.GetStringAllLanguages("ERR_META_EXTR"), ref xDoc);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_GENERAL", DatabaseLanguageResource.GetStringAllLanguages("ERR_GENERAL"), ref xDoc);
			// The seven anti-virus audit texts added from here on are the text keys of the seven
			// audit log types that reference the AV_REPORT or AV_DBUPDAT templates, and of the
			// matching ACTION search values.
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_INFECTED_FOUND", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_INFECTED_FOUND"), ref xDoc);
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_INFECTED_CLEANED", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_INFECTED_CLEANED"), ref xDoc);
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_INFECTED_MOVED", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_INFECTED_MOVED"), ref xDoc);
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_INFECTED_DELETED", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_INFECTED_DELETED"), ref xDoc);
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_AVDB_UPDATED", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_AVDB_UPDATED"), ref xDoc);
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_INFECTED_PERMANENT", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_INFECTED_PERMANENT"), ref xDoc);
			XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_SUSPICIOUS_FOUND", DatabaseLanguageResource.GetStringAllLanguages("AUDIT_SUSPICIOUS_FOUND"), ref xDoc);

            // add processerror entries
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_DATA_CHECK, "ERR_DATA_CHECK", ref xDoc);
            // Each of the six process error types pairs a Constants.ERR_* value with the text key
            // of the same name. All six keys were added in the language block above.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_DATA_STORE, "ERR_DATA_STORE", ref xDoc);
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_META_STORE, "ERR_META_STORE", ref xDoc);
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_META_EXTR, "ERR_META_EXTR", ref xDoc);
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_GENERAL, "ERR_GENERAL", ref xDoc);
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_DATA_ENTRY, "ERR_DATA_ENTRY", ref xDoc);

            // searchcondition
            XmlClassUtils.CreateSearchCondition(Config.DriverName, "CONDITION_AND", "AND", ref xDoc);
            // Each condition pairs a translated key with a literal keyword. CONDITION_OR, for
            // example, shows its translation and carries the keyword OR.
            XmlClassUtils.CreateSearchCondition(Config.DriverName, "CONDITION_OR", "OR", ref xDoc);
            XmlClassUtils.CreateSearchCondition(Config.DriverName, "CONDITION_NOT", "NOT", ref xDoc);

            // create templates
			XmlClassUtils.CreateTemplate(Config.DriverName, "AV_DBUPDAT", sqlResManager.GetFromResources(resPath + "Templates.AV_DBUPDAT.xsl"), "QuariTo.AlbeNix.Archiver.XML.AntiVirusUpdateLog", "Antivirus Update", "//ROOT/AVUpdate", ref xDoc);
			// Each template gets a name, the XSL text read from the embedded resource with the
			// same resPath prefix, a fully qualified class name, a title and an XPath under
			// //ROOT. AV_REPORT and AV_DBUPDAT are the names that audit log types pass as their
			// template argument below.
			XmlClassUtils.CreateTemplate(Config.DriverName, "AV_REPORT", sqlResManager.GetFromResources(resPath + "Templates.AV_REPORT.xsl"), "QuariTo.AlbeNix.Archiver.XML.AntiVirusReportLog", "Antivirus Report", "//ROOT/AVReport", ref xDoc);

            //  add audit log types --------------------------
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "A_SEARCH", "AUDIT_A_SEARCH", String.Empty, ref xDoc);
            // Each of the seventeen audit log types is a code, a text key and a template name. The
            // first ten, up to UNSET_PERM, pass String.Empty as the template. The codes become the
            // stored values of the ACTION search values further down.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DATA_READ", "AUDIT_DATA_READ", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DATA_WRITE", "AUDIT_DATA_WRITE", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DEL_ARCH", "AUDIT_DEL_ARCH", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DEL_IS", "AUDIT_DEL_IS", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "NEW_DVAULT", "AUDIT_NEW_DVAULT", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "RESTORE", "AUDIT_RESTORE", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "S_SEARCH", "AUDIT_S_SEARCH", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "SET_PERM", "AUDIT_SET_PERM", String.Empty, ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "UNSET_PERM", "AUDIT_UNSET_PERM", String.Empty, ref xDoc);
            // The anti-virus codes come from Constants, not string literals. Six of these seven
            // types use AV_REPORT, and only the AV database update type uses AV_DBUPDAT.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeInfectedFound, "AUDIT_INFECTED_FOUND", "AV_REPORT", ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeInfectedDisinfected, "AUDIT_INFECTED_CLEANED", "AV_REPORT", ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeInfectedMoved, "AUDIT_INFECTED_MOVED", "AV_REPORT", ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeInfectedDeleted, "AUDIT_INFECTED_DELETED", "AV_REPORT", ref xDoc);
            XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeAntiVirusUpdated, "AUDIT_AVDB_UPDATED", "AV_DBUPDAT", ref xDoc);
			XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypePermanentInfectedFound, "AUDIT_INFECTED_PERMANENT", "AV_REPORT", ref xDoc);
			XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeSuspiciousFound, "AUDIT_SUSPICIOUS_FOUND", "AV_REPORT", ref xDoc);

            // Add  default logo image
            {
                // The block braces limit imageContent to this step. The resource name is the
                // resPath prefix plus AllIcons.png. GetManifestResourceStream returns null when no
                // resource with that exact name is embedded in this assembly.
                byte[] imageContent = StreamUtils.CopyToBuffer(Assembly.GetExecutingAssembly().GetManifestResourceStream(resPath + "AllIcons.png"), true);
                // The image bytes are stored under the name relative.png, not under the name of
                // the resource they were read from.
                XmlClassUtils.AddImage(imageContent, "relative.png", ref xDoc);
            }

            // add audit document type			
            XmlClassUtils.CreateDocumentType(Config.DriverName, "AUDIT", "AUDIT_LOG_DOCUMENTS",
                Config.AuditIconID, Config.AuditImageID,
                Config.AuditSimpleSearchStoredProcedureName, Config.AuditAdvSearchStoredProcedureName, Config.AuditGetChildrenStoredProcedureName,
                Config.AuditSortColumnTableSource, Config.AuditSortColumnTableSourceCondition, null,
                999, false, // do not allow addition of entries
                true, // archiving flow off (or folder)
                false,  // basefolder flag
				8,
                ref xDoc);

            // add default search grid columns
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 0, "EMPTY", "System.Drawing.Image, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", "icon", "AUDIT", "", "", false, "", "", "", false, true, "5%", false, ref xDoc);
            // Five grid columns, indexed 0 to 4, all for document type AUDIT as created just
            // above. The percentage arguments add up to 100% (5 + 25 + 25 + 25 + 20). Only the
            // icon column names its type with an assembly-qualified name; the others use bare
            // names of core types.
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 1, "USER", "System.String", "loginName", "AUDIT", "", "", false, "", "", "", true, true, "25%", true, ref xDoc);
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 2, "HOST", "System.String", "hostName", "AUDIT", "", "", false, "", "", "", true, true, "25%", true, ref xDoc);
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 3, "ACTION", "System.String", "action", "AUDIT", "", "", false, "", "", "", true, true, "25%", true, ref xDoc);
            // The date column is the only one with a non-empty seventh argument ("g"). The USER,
            // HOST and ACTION columns share the same flag pattern, while the icon and date columns
            // each differ from it in at least one flag.
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 4, "DATE", "System.DateTime", "dateCreated", "AUDIT", "", "g", false, "", "", "", true, true, "20%", false, ref xDoc);

            // add advanced search conditions -> common skip
            XmlClassUtils.CreateSearchElement(Config.DriverName, "AAA_SELECT_CONDITION", "NONE", "AUDIT", " ", false, 1, ref xDoc);

            // add search elements + criterias + values
            XmlClassUtils.CreateSearchElement(Config.DriverName, "DATE", "System.DateTime", "AUDIT", "PPA.Audit.Search.Advanced.Criteria.Date", false, 8, ref xDoc);
            // Criteria order numbers restart at 0 for each element. Each DATE criteria's script
            // name is the matching audit resource name without .sql; for example, IS_AFTER uses
            // PPA.Audit.Search.Advanced.Criteria.Date.IA, queued in the script list above.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "DATE", "AUDIT", "EQUALS", "PPA.Audit.Search.Advanced.Criteria.Date.E", true, 0, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "DATE", "AUDIT", "IS_AFTER", "PPA.Audit.Search.Advanced.Criteria.Date.IA", true, 1, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "DATE", "AUDIT", "IS_BEFORE", "PPA.Audit.Search.Advanced.Criteria.Date.IB", true, 2, ref xDoc);

            // Like DATE, HOST and USER, the ACTION element passes false and 8. The only element
            // with different values is the AAA_SELECT_CONDITION entry, which passes 1, type NONE
            // and a single-space script name.
            XmlClassUtils.CreateSearchElement(Config.DriverName, "ACTION", "System.String", "AUDIT", "PPA.Audit.Search.Advanced.Criteria.Action", false, 8, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "ACTION", "AUDIT", "EQUALS", "PPA.Audit.Search.Advanced.Criteria.Action.E", true, 0, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "ACTION", "AUDIT", "DOES_NOT_EQUAL", "PPA.Audit.Search.Advanced.Criteria.Action.DNE", true, 1, ref xDoc);
            // Each ACTION search value pairs a display key from the language block with a stored
            // value equal to an audit log type code. For example, AUDIT_RESTORE displays its
            // translation and carries RESTORE, the code given to CreateAuditLogType above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_A_SEARCH", "A_SEARCH", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_DATA_READ", "DATA_READ", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_DEL_ARCH", "DEL_ARCH", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_NEW_DVAULT", "NEW_DVAULT", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_RESTORE", "RESTORE", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_S_SEARCH", "S_SEARCH", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_SET_PERM", "SET_PERM", ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_UNSET_PERM", "UNSET_PERM", ref xDoc);
            // From here on, the stored values are the same Constants codes used for the anti-virus
            // audit log types, so the two places stay in step through the shared constants and not
            // through repeated literals.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_INFECTED_FOUND", Constants.auditLogTypeInfectedFound, ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_INFECTED_CLEANED", Constants.auditLogTypeInfectedDisinfected, ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_INFECTED_MOVED", Constants.auditLogTypeInfectedMoved, ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_INFECTED_DELETED", Constants.auditLogTypeInfectedDeleted, ref xDoc);
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_AVDB_UPDATED", Constants.auditLogTypeAntiVirusUpdated, ref xDoc);
			XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_INFECTED_PERMANENT", Constants.auditLogTypePermanentInfectedFound, ref xDoc);
			XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION", "AUDIT", "AUDIT_SUSPICIOUS_FOUND", Constants.auditLogTypeSuspiciousFound, ref xDoc);

            // HOST gets eight criteria, with order numbers 0 to 7: contains, equals, starts with
            // and ends with, each followed by its negation.
            XmlClassUtils.CreateSearchElement(Config.DriverName, "HOST", "System.String", "AUDIT", "PPA.Audit.Search.Advanced.Criteria.Host", false, 8, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "CONTAINS", "PPA.Audit.Search.Advanced.Criteria.Host.C", true, 0, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "DOES_NOT_CONTAIN", "PPA.Audit.Search.Advanced.Criteria.Host.DNC", true, 1, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "EQUALS", "PPA.Audit.Search.Advanced.Criteria.Host.E", true, 2, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "DOES_NOT_EQUAL", "PPA.Audit.Search.Advanced.Criteria.Host.DNE", true, 3, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "STARTS_WITH", "PPA.Audit.Search.Advanced.Criteria.Host.SW", true, 4, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "DOES_NOT_START_WITH", "PPA.Audit.Search.Advanced.Criteria.Host.DNSW", true, 5, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "ENDS_WITH", "PPA.Audit.Search.Advanced.Criteria.Host.EW", true, 6, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST", "AUDIT", "DOES_NOT_END_WITH", "PPA.Audit.Search.Advanced.Criteria.Host.DNEW", true, 7, ref xDoc);

            // USER repeats the HOST criteria exactly, with the same eight operators and order
            // numbers 0 to 7, only with User in the script names. It is the last element added
            // before the zero-record metadata entry and the return of the finished document.
            XmlClassUtils.CreateSearchElement(Config.DriverName, "USER", "System.String", "AUDIT", "PPA.Audit.Search.Advanced.Criteria.User", false, 8, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "CONTAINS", "PPA.Audit.Search.Advanced.Criteria.User.C", true, 0, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "DOES_NOT_CONTAIN", "PPA.Audit.Search.Advanced.Criteria.User.DNC", true, 1, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "EQUALS", "PPA.Audit.Search.Advanced.Criteria.User.E", true, 2, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "DOES_NOT_EQUAL", "PPA.Audit.Search.Advanced.Criteria.User.DNE", true, 3, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "STARTS_WITH", "PPA.Audit.Search.Advanced.Criteria.User.SW", true, 4, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "DOES_NOT_START_WITH", "PPA.Audit.Search.Advanced.Criteria.User.DNSW", true, 5, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "ENDS_WITH", "PPA.Audit.Search.Advanced.Criteria.User.EW", true, 6, ref xDoc);
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER", "AUDIT", "DOES_NOT_END_WITH", "PPA.Audit.Search.Advanced.Criteria.User.DNEW", true, 7, ref xDoc);

            // Create empty MetaData
            XmlClassUtils.CreateMetaDataZeroRecords(Config.DriverName, ref xDoc);

            // --------------------------------------------
			return xDoc;
		}
	}
}
