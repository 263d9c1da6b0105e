/*
 * Builds one XmlDocument that holds the SQL scripts embedded in this assembly, followed by seed
 * entries for the same driver: flags, property values, translated texts, process error types,
 * search conditions, templates, audit log types, an image, and the AUDIT document type with its
 * search setup. Each listed resource becomes a MetadataStorageScript. The first is serialized into
 * a new document, and every later one is imported under that document's root in list order. The
 * document is then passed by ref through a long run of XmlClassUtils calls. Many of these calls
 * are linked only by matching string keys, such as a text key stored once and named again by a
 * later row, so a renamed key must be renamed at every use. No fields are kept, so each call
 * rebuilds the whole document.
 */
namespace QuariTo.AlbeNix.Archiver.Metadata.Storage
{
    using System.Collections.Generic;
    using System.Reflection;
    using System.Xml;

    using QuariTo.AlbeNix.Archiver.Resources;
    using QuariTo.AlbeNix.Archiver.XML;
    using QuariTo.Utils;

    /// <summary>
    /// Has one static method and no fields, so callers need no instance and nothing carries over
    /// from one call to the next.
    /// </summary>
    public class Install
    {
        #region Methods

        /// <summary>
        /// Builds the result in three stages: it converts every listed script into a node of one
        /// document, appends the seed data through XmlClassUtils, and returns that document. The
        /// script loop must come first because the first conversion creates loadData. Every later
        /// helper takes loadData by ref and may replace it, so the method returns whatever the last
        /// helper left in the variable. Only the enum parse is caught. Any other exception from
        /// loading resources, converting scripts or a helper reaches the caller, and nothing is
        /// returned.
        /// </summary>
        public static XmlDocument GetXmlLoadData()
        {
            // Stays null until the first script converts. A script that fails to convert stops the
            // build with an exception, so the seed calls below never run without the scripts.
            XmlDocument loadData = null;
            // The manager reads resources from the assembly this code is compiled into, so every
            // .sql and .xsl name used below must be embedded in that same assembly. The manager is
            // kept for the template lookups near the end as well as for the script list.
            SqlResourceManager srm = new SqlResourceManager(Assembly.GetExecutingAssembly());
            // Runs before the list initializer evaluates its Get calls, and all of those calls go
            // to this same manager instance.
            srm.LoadSqlResources();

            // Setup a list with all of the resource names to import
            List<SqlResScript> sqlResources = new List<SqlResScript>
            {
                #region Tables

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaAppLog.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaAuditLogType.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaAuditLog.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaImage.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaAuditLogItem.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaDataVault.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaDataVaultLocation.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaDocumentType.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataContentType.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaLanguages.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaText.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataFlag.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataPermissionGuid.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaSaveSearch.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaSearchElements.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaSearchColumn.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaSearchCondition.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaSearchCriteria.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaSearchValue.Table.sql"),

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataSourceLocationType.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataSourceLocation.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataStorage.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataStorageFlag.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataPermission.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataArchiver.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataAgent.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaData.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataAdditionalLocation.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataLabel.Table.sql"),

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaMetaDataFullText.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.dbConfig.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaProcessErrorType.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaProcessError.Table.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.ppaTemplate.Table.sql"),

                #endregion

                #region Views

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.vw_ppaMetaDataStorageLocation.View.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.Common.View.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.NONE.View.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.AlbeNix.Archiver.Data.ALL.View.sql"),

                #endregion

                #region User Defined Functions

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetDBConfigValue.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Guid.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.Common.GetExtraData.View.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.LanguageID.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSortableColumnList.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSortColumnSourceTable.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSortColumnSourceTableCondition.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetArchiverName.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetBaseView.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.Common.Deleted.NO.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.Common.Deleted.YES.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Date.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Date.IS_AFTER.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Date.IS_BEFORE.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.CONTAINS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.DOES_NOT_CONTAIN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.DOES_NOT_END_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.DOES_NOT_EQUAL.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.DOES_NOT_START_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.ENDS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Host.STARTS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.CONTAINS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.DOES_NOT_CONTAIN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.DOES_NOT_END_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.DOES_NOT_EQUAL.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.DOES_NOT_START_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.ENDS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.User.STARTS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Action.DOES_NOT_EQUAL.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.Criteria.Action.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchCondition.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.ConvertSearchValue.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.IsFlagSetForLocation.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.IsContentRemoved.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.IsContentRestored.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.Common.Label.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Misc.ArrayToStrTable.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Content.CONTAINS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Content.DOES_NOT_CONTAIN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateCreated.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateCreated.IS_AFTER.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateCreated.IS_BEFORE.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateExpired.NO.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateExpired.YES.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateExpiredAgent2.NO.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateExpiredAgent2.YES.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateModified.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateModified.IS_AFTER.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.DateModified.IS_BEFORE.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.CONTAINS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.DOES_NOT_CONTAIN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.DOES_NOT_END_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.DOES_NOT_START_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.ENDS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Label.STARTS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Name.CONTAINS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Name.DOES_NOT_CONTAIN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Name.DOES_NOT_END_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Name.DOES_NOT_START_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Name.ENDS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Name.STARTS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.CONTAINS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.DOES_NOT_CONTAIN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.DOES_NOT_END_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.DOES_NOT_START_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.ENDS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Owner.STARTS_WITH.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Size.EQUALS.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Size.GREATER_THAN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Size.LESS_THAN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetPropertyValueFN.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Auditor.NO.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.Criteria.Common.Auditor.YES.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.ByArchiverPath.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.HasChildren.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Permission.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Data.GetLabels.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Common.Quotestring.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetDocumentType.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.base64_decode.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchAdvancedText.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchConditionText.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchCriteriaText.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchElementText.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchFileType.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchSimpleText.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchText.UserDefinedFunction.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.GetSearchValueText.UserDefinedFunction.sql"),

                #endregion

                #region Stored Procedures: General

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.AddImage.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Images.GetAll.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Images.GetByID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Information.DatabaseSize.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Information.DatabaseSizeEx.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Metadata

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.AddAdditionalLocation.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.DeleteAdditionalLocation.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.AddLanguageText.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateAuditLogType.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateContentType.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateDataVault.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateDataVaultLocation.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateDocumentType.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateFlag.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateSearchCondition.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateSearchColumn.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateSearchCriteria.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateSearchElement.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateTemplate.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateSearchValue.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.Delete.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetAdditionalLocations.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetAllAdditionalLocations.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetExpiredItems.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetExpiredItemsByArchiver.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetExpiredAgent1Items.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetExpiredAgent2Items.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.DeleteExpiredItems.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.DeleteExpiredItemsByArchiver.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetDeleteFlagForExpiredItemsByArchiver.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.DeleteWithChildren.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.MarkAsDeletedWithChildren.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetArchiverDataDetails.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetAssociatedArchiver.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetContentType.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetDataDriver.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetDataVaultID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetDataVaults.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetDataVaultSizeLimit.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetDocumentTypes.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetDocumentTypeAudit.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetFlags.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetItemLocationDetails.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetItemID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetItemLocationDetailsEx.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetItemPermission.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetItemStorageDetails.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.IsEntryStored.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.IsMarkedForDeletion.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.Label.Store.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetDataVaultID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetDataVaultStatus.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetDataVaultSizeLimit.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetISREM.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetMARKED_IS_DEL.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetMARKED_AR_DEL.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetISRES.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetISCREM.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetISCREM_LID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetISCRES.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetISCRES_LID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetDEL_LID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetItemPermission.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetIsDefaultLocationDeleted.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetPermission.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.Store.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.ReplaceFlag.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UnsetFlag.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UnsetISCREM_LID.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UnsetISCREM.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UnsetISREM.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UpdateDataVault.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UpdateDataVaultSize.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UpdateExpiryDates.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.UpdateExpiryDateAgent1.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Search

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.DeleteSearch.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetChildren.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetDetails.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSavedSearches.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchConditions.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchCriteriaList.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchDocumentList.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchElementList.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchGridColumns.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchSProcNames.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetChildrenSProcName.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.GetSearchValueList.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.SaveSearch.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Simple.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Simple.GetTotalRowsNumber.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.Advanced.GetTotalRowsNumber.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.RequireConfirmation.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Search.RequireConfirmationCount.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Text.GetTranslations.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateTableZeroRecords.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Audit

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Store.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Item.Store.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.GetChildren.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.GetDetails.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.GetAuditLogByAuditType.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Simple.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Simple.GetTotalRowsNumber.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Audit.Search.Advanced.GetTotalRowsNumber.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Edition

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Edition.GetAllEditableColumnList.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Edition.GetEditableColumnList.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Label

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Label.GetAll.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Full Text

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.FullText.StoreData.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.FullText.StoreHeaders.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Language

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetLanguageID.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Flags

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetFlag.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Property Value

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetPropertyValue.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.SetPropertyValue.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.AddPropertyValue.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Agent and Archiver

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateArchiverEntry.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.CreateAgentEntry.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.MetaData.GetAgentEntry.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.UpdateAgentExpiryDate.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.UpdateAgentMessageStubbingExpiryDate.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.UpdateArchiverExpiryDate.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Error

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Error.AddProcessErrorType.StoredProcedure.sql"),
                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.Error.AddProcessError.StoredProcedure.sql"),

                #endregion

                #region Stored Procedures: Special

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.dbo.AlbeNix.Archiver.UpdateScripts.StoredProcedure.sql"),

                #endregion

                srm.Get("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.PPA.MetaData.GetDataVaultSize.sql")
            };

            // Convert each resource to an xml node and load it into a list
            foreach (SqlResScript sqlRes in sqlResources)
            {
                // A script that fails to convert throws to the caller, so the install package is
                // never built with a script missing.
                // Each script starts with fixed defaults. Only the name, the body and the type
                // come from the resource.
                MetadataStorageScript script = new MetadataStorageScript();
                // Every script gets the same encoding, replace value and starting type. To give
                // one script a different setting, the loop needs a branch for that script's name.
                script.encoding = XmlValueEncodingTypeEnum.Normal;
                script.objectname = sqlRes.ObjectName;
                script.replace = 0;
                // The resource's object name and SQL body are copied into the script unchanged.
                // The method does not inspect, split or rewrite the SQL text.
                script.SCRIPT = sqlRes.ObjectBody;
                // NA is set before the parse so that it remains when the parse throws. Without
                // this line, a failed parse would leave whatever type the MetadataStorageScript
                // constructor set.
                script.type = XmlScriptObjectTypeEnum.NA;

                // Try to set the database object type, use default if fails
                try
                {
                    // With ignoreCase set to true, a member name matches in any letter case, so
                    // 'view' and 'VIEW' give the same value. A null, empty or unknown name throws,
                    // and the empty catch keeps NA. Enum.Parse also accepts a numeric string and
                    // returns that number even when no member has it. It also accepts
                    // comma-separated names and combines their values. Either form passes through
                    // here without falling back to NA.
                    script.type = (XmlScriptObjectTypeEnum)System.Enum.Parse(
                        typeof(XmlScriptObjectTypeEnum), sqlRes.ObjectType, true);
                }
                catch
                {
                }

                // Try to add to load xml
                if (loadData == null)
                {
                    // The first script becomes a complete document. Its document element is the
                    // parent under which every later script is placed, so the root of the result
                    // is the element built for whichever script is first in the list.
                    loadData = XMLExImp.ToDocument(typeof(MetadataStorageScript), script);
                }
                else
                {
                    // XmlNode.AppendChild throws when the node was created by another XmlDocument.
                    // The node from ToNode is therefore copied into loadData's context with
                    // ImportNode, and deep set to true brings all of its descendants along.
                    // AppendChild adds at the end, so the nodes keep the list's order: for
                    // example, the ppaAppLog table script comes before every view, function and
                    // procedure node.
                    loadData.DocumentElement.AppendChild(
                        loadData.ImportNode(
                            XMLExImp.ToNode(typeof(MetadataStorageScript), script), true));
                }
            }

            #region Positive Flags

            // Flags are added only after the script loop, because loadData is still null until the
            // first script converts. Each flag is keyed by Config.DriverName and a Constants code.
            // Its description is looked up by resource key while this method runs, not when the
            // document is later applied.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_CONTENTDEL,
                                     ResourceUtils.GetString("PPA_FLAG_CONTENTDEL_DESC"),
                                     ref loadData);

            // Same call as the CONTENTDEL flag above with a different code and description key.
            // The order of the calls sets the order in which the flag entries are appended.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_ENCRYPT,
                                     ResourceUtils.GetString("PPA_FLAG_ENCRYPT_DESC"),
                                     ref loadData);

            // The ISCREM token also appears in the names of several procedure scripts listed
            // above. Nothing in this method links the flag to those scripts other than the shared
            // text.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_ISCREM,
                                     ResourceUtils.GetString("PPA_FLAG_ISCREM_DESC"),
                                     ref loadData);

            // Unlike every other flag here, this description lookup passes a second argument to
            // ResourceUtils.GetString after the key.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_AVSCAN,
                                     ResourceUtils.GetString("PPA_FLAG_AVSCAN_DESC", "BitDefender"),
                                     ref loadData);

            // Like the other positive flags, this one gets its text from a resource key that ends
            // in _DESC.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_NOOWNER,
                                     ResourceUtils.GetString("PPA_FLAG_NOOWNER_DESC"),
                                     ref loadData);

            // NOPASSWORD and PASSWORD below are two separate flags with separate codes and
            // description keys.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_NOPASSWORD,
                                     ResourceUtils.GetString("PPA_FLAG_NOPASSWORD_DESC"),
                                     ref loadData);

            // The PASSWORD flag's description is taken from PPA_FLAG_PASSWORD_DESC. Renaming that
            // resource means changing this string too.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_PASSWORD,
                                     ResourceUtils.GetString("PPA_FLAG_PASSWORD_DESC"),
                                     ref loadData);

            // The VIRUS flag is the last of the positive group. The two groups differ only by
            // region marker, not by any argument.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_VIRUS,
                                     ResourceUtils.GetString("PPA_FLAG_VIRUS_DESC"),
                                     ref loadData);

            #endregion

            #region Negative Flags

            // Negative flags use the same CreateFlag call as the positive ones, so nothing in the
            // document records which group a flag came from.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_DEL,
                                     ResourceUtils.GetString("PPA_FLAG_DEL_DESC"),
                                     ref loadData);

            // The ISREM token also appears in the SetISREM and UnsetISREM procedure resource names
            // above. This method relies only on the Constants code, not on those names.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                    Constants.MetadataStorageFlag_ISREM,
                                    ResourceUtils.GetString("PPA_FLAG_ISREM_DESC"),
                                    ref loadData);

            // From here on the description keys have no _DESC suffix, unlike the positive flags
            // and DEL and ISREM above. A resource added for one of these flags must match the
            // exact key passed here.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_MARKED_AR_DEL,
                                     ResourceUtils.GetString("PPA_FLAG_MARKED_AR_DEL"),
                                     ref loadData);

            // The MARKED_IS_DEL description key is the flag's name with the PPA_FLAG_ prefix and
            // nothing else added.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_MARKED_IS_DEL,
                                     ResourceUtils.GetString("PPA_FLAG_MARKED_IS_DEL"),
                                     ref loadData);

            // NO_STUB follows the same key pattern as the other flags in this group: prefix plus
            // name, no suffix.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_NO_STUB,
                                     ResourceUtils.GetString("PPA_FLAG_NO_STUB"),
                                     ref loadData);

            // NO_IS_DEL and NO_AR_DEL below form a pair, mirroring MARKED_IS_DEL and MARKED_AR_DEL
            // above.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_NO_IS_DEL,
                                     ResourceUtils.GetString("PPA_FLAG_NO_IS_DEL"),
                                     ref loadData);

            // This is the last flag added. Later helpers append after all flag entries.
            XmlClassUtils.CreateFlag(Config.DriverName,
                                     Constants.MetadataStorageFlag_NO_AR_DEL,
                                     ResourceUtils.GetString("PPA_FLAG_NO_AR_DEL"),
                                     ref loadData);

            #endregion

            // The value is passed as the text "0", not as a number. Both property values in this
            // method are passed as strings.
            XmlClassUtils.AddPropertyValue("metaDataSizeLimit", "0", ref loadData);

            // Have the audit set to be readable by the system administrator
            XmlClassUtils.AddPropertyValue(
                "auditGUID",
                ADAccess.GetAdminGroupGUID(UserTypeEnum.System_Administrator).ToString(),
                ref loadData);

            #region Language Coordinates

            // Cross reference the data with all database specific items
            XmlClassUtils.AddLanguageText(Config.DriverName, "EMPTY",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("EMPTY"),
                                          ref loadData);

            // Each language entry is stored under the driver name and a key, with translations
            // fetched by GetStringAllLanguages for that same key string. The key is therefore both
            // the lookup into DatabaseLanguageResource and the name later rows use: EMPTY above,
            // for example, is the caption key of the icon search column further down.
            XmlClassUtils.AddLanguageText(Config.DriverName, "NAME",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("NAME"),
                                          ref loadData);
            // The plain and _COLON forms are separate keys, such as LOCATION here and
            // LOCATION_COLON further down. Each is fetched and stored on its own, so adding one
            // does not add the other.
            XmlClassUtils.AddLanguageText(Config.DriverName, "LOCATION",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("LOCATION"),
                                          ref loadData);
            // Most plain keys here (DATE_CREATED, NAME, LOCATION, SIZE, OWNER, FROM, TO, CC,
            // SUBJECT, IMPORTANCE, PRIORITY) also have a _COLON twin further down. LABELS has
            // none, and DATE_MODIFIED and DATE_SENT occur only in _COLON form.
            XmlClassUtils.AddLanguageText(Config.DriverName, "DATE_CREATED",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("DATE_CREATED"), ref loadData);
            // SIZE is fetched for all languages in one call, like every key in this region. The
            // method makes no call for one language at a time.
            XmlClassUtils.AddLanguageText(Config.DriverName, "SIZE",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("SIZE"),
                                          ref loadData);
            // OWNER is stored as text only. The owner-related search criteria function scripts
            // listed above are not tied to this key by any code in this method.
            XmlClassUtils.AddLanguageText(Config.DriverName, "OWNER",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("OWNER"),
                                          ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "FROM",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("FROM"),
                                          ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "TO",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("TO"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CC",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("CC"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "SUBJECT",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("SUBJECT"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "IMPORTANCE",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("IMPORTANCE"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "PRIORITY",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("PRIORITY"), ref loadData);
            // LABELS is the last plain key before the run of _COLON keys.
            XmlClassUtils.AddLanguageText(Config.DriverName, "LABELS",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("LABELS"), ref loadData);
            // The _COLON keys start here. Each one is passed to GetStringAllLanguages exactly as
            // written, including the suffix.
            XmlClassUtils.AddLanguageText(Config.DriverName, "OWNER_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("OWNER_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "PRIORITY_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("PRIORITY_COLON"),
                                          ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "IMPORTANCE_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("IMPORTANCE_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "FROM_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("FROM_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "TO_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("TO_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CC_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("CC_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "SUBJECT_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("SUBJECT_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "NAME_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("NAME_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "LOCATION_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("LOCATION_COLON"), ref loadData);
            // DATE_CREATED_COLON is a separate key from DATE_CREATED above, and each has its own
            // translations.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "DATE_CREATED_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "DATE_CREATED_COLON"), ref loadData);
            // DATE_MODIFIED_COLON has no plain DATE_MODIFIED partner in this method.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "DATE_MODIFIED_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "DATE_MODIFIED_COLON"), ref loadData);
            // DATE_SENT_COLON likewise exists only in its _COLON form here.
            XmlClassUtils.AddLanguageText(Config.DriverName, "DATE_SENT_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "DATE_SENT_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "SIZE_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("SIZE_COLON"), ref loadData);
            // Long keys such as DIGITALLY_SIGNED_COLON still follow the same pattern: one key,
            // used both to fetch the translations and to store them.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "DIGITALLY_SIGNED_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "DIGITALLY_SIGNED_COLON"),
                                          ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ENCRYPTED_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ENCRYPTED_COLON"), ref loadData);
            // TITLE_COLON through COMMENT_COLON are a run of _COLON keys with no plain
            // counterparts in this method.
            XmlClassUtils.AddLanguageText(Config.DriverName, "TITLE_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("TITLE_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUTHOR_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages
                                              ("AUTHOR_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "MANAGER_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "MANAGER_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "COMPANY_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "COMPANY_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CATEGORY_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "CATEGORY_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "KEYWORDS_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "KEYWORDS_COLON"), ref loadData);
            // COMMENTS_COLON and COMMENT_COLON below are two different keys that differ by one
            // letter. Both are stored, and a lookup must use the exact spelling.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "COMMENTS_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "COMMENTS_COLON"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "COMMENT_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "COMMENT_COLON"), ref loadData);
            // READ_RECEIPT_REQUEST_COLON and DELIVERY_RECEIPT_REQUEST_COLON are the longest keys
            // here and are stored the same way as the short ones.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "READ_RECEIPT_REQUEST_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "READ_RECEIPT_REQUEST_COLON"),
                                          ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "DELIVERY_RECEIPT_REQUEST_COLON",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "DELIVERY_RECEIPT_REQUEST_COLON"),
                                          ref loadData);
            // CONDITION_AND, CONDITION_OR and CONDITION_NOT are the same keys
            // CreateSearchCondition pairs with AND, OR and NOT further down. Renaming one means
            // changing it in both places to keep the pair.
            XmlClassUtils.AddLanguageText(Config.DriverName, "CONDITION_AND",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "CONDITION_AND"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CONDITION_OR",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "CONDITION_OR"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "CONDITION_NOT",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "CONDITION_NOT"), ref loadData);
            // This key is named again as the first search element of the AUDIT document type, the
            // element created with type NONE.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AAA_SELECT_CONDITION",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AAA_SELECT_CONDITION"), ref loadData);
            // This is the text key passed to CreateDocumentType when the AUDIT document type is
            // created below.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_LOG_DOCUMENTS",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_LOG_DOCUMENTS"), ref loadData);
            // From here the AUDIT_* keys are the text keys given to CreateAuditLogType and
            // CreateSearchValue below. For the literal codes, the code is the key without the
            // AUDIT_ prefix, as with AUDIT_A_SEARCH and A_SEARCH. The antivirus keys pair with
            // Constants values instead.
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_A_SEARCH",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_A_SEARCH"), ref loadData);
            // AUDIT_DATA_READ is used three times below: as the text of the DATA_READ log type,
            // and as the text of the ACTION search value whose code is DATA_READ.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_DATA_READ",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_DATA_READ"), ref loadData);
            // AUDIT_DATA_WRITE and AUDIT_DEL_IS are given to CreateAuditLogType below but, unlike
            // the other literal codes, to no CreateSearchValue call.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_DATA_WRITE",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_DATA_WRITE"), ref loadData);
            // AUDIT_DEL_ARCH pairs with the DEL_ARCH code in both the log type and the search
            // value below.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_DEL_ARCH",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_DEL_ARCH"), ref loadData);
            // AUDIT_DEL_IS is used only by its CreateAuditLogType call below.
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_DEL_IS",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_DEL_IS"), ref loadData);
            // AUDIT_NEW_DVAULT pairs with the NEW_DVAULT code below.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_NEW_DVAULT",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_NEW_DVAULT"), ref loadData);
            // AUDIT_RESTORE pairs with the RESTORE code below.
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_RESTORE",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_RESTORE"), ref loadData);
            // AUDIT_S_SEARCH pairs with the S_SEARCH code, as AUDIT_A_SEARCH does with A_SEARCH.
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_S_SEARCH",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_S_SEARCH"), ref loadData);
            // AUDIT_SET_OWNER and AUDIT_SET_PASS are stored as texts, but no call in this method
            // uses either one as a text key.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_SET_OWNER",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_SET_OWNER"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_SET_PASS",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_SET_PASS"), ref loadData);
            // AUDIT_SET_PERM and AUDIT_UNSET_PERM below both feed a log type and an ACTION search
            // value.
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_SET_PERM",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_SET_PERM"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "AUDIT_UNSET_PERM",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_UNSET_PERM"), ref loadData);
            // The six ERR_* keys reappear as the text keys of the AddProcessErrorType calls below,
            // each paired with the Constants code of the same name.
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_DATA_STORE",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ERR_DATA_STORE"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_DATA_CHECK",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ERR_DATA_CHECK"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_DATA_ENTRY",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ERR_DATA_ENTRY"), ref loadData);
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_META_STORE",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ERR_META_STORE"), ref loadData);
            // ERR_META_EXTR is spelled the same in the Constants member and in the text key, and
            // both must change together.
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_META_EXTR",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ERR_META_EXTR"), ref loadData);
            // ERR_GENERAL is the last of the six error-text keys.
            XmlClassUtils.AddLanguageText(Config.DriverName, "ERR_GENERAL",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "ERR_GENERAL"), ref loadData);
            // Antivirus keys start here. Each one is used by a CreateAuditLogType call that names
            // an antivirus template, and by a CreateSearchValue call for the ACTION element.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_INFECTED_FOUND",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_INFECTED_FOUND"), ref loadData);
            // AUDIT_INFECTED_CLEANED pairs with Constants.auditLogTypeInfectedDisinfected, whose
            // name differs from the key's wording.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_INFECTED_CLEANED",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_INFECTED_CLEANED"), ref loadData);
            // AUDIT_INFECTED_MOVED pairs with Constants.auditLogTypeInfectedMoved.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_INFECTED_MOVED",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_INFECTED_MOVED"), ref loadData);
            // AUDIT_INFECTED_DELETED pairs with Constants.auditLogTypeInfectedDeleted.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_INFECTED_DELETED",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_INFECTED_DELETED"), ref loadData);
            // Only this antivirus key goes with the AV_DBUPDAT template. Every other antivirus key
            // goes with AV_REPORT.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_AVDB_UPDATED",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_AVDB_UPDATED"), ref loadData);
            // AUDIT_INFECTED_PERMANENT pairs with Constants.auditLogTypePermanentInfectedFound.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_INFECTED_PERMANENT",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_INFECTED_PERMANENT"),
                                          ref loadData);
            // This is the last language text. The error types, conditions and audit rows that name
            // these keys are all appended after it.
            XmlClassUtils.AddLanguageText(Config.DriverName,
                                          "AUDIT_SUSPICIOUS_FOUND",
                                          DatabaseLanguageResource.GetStringAllLanguages(
                                              "AUDIT_SUSPICIOUS_FOUND"),
                                          ref loadData);

            #endregion

            #region Database Process Error Types

            // Each process error type links a Constants code to the ERR_* text key stored above
            // under the same name. These rows are appended after the language entries they name.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_DATA_CHECK,
                                              "ERR_DATA_CHECK", ref loadData);

            // ERR_DATA_STORE comes second here, although its text key was stored before
            // ERR_DATA_CHECK. The two lists do not have to be in the same order, because each row
            // names its key explicitly.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_DATA_STORE,
                                              "ERR_DATA_STORE", ref loadData);

            // ERR_DATA_ENTRY follows the same pairing: the Constants member and the text key have
            // the same name.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_DATA_ENTRY,
                                              "ERR_DATA_ENTRY", ref loadData);

            // ERR_META_STORE is the first of the two metadata error types.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_META_STORE,
                                              "ERR_META_STORE", ref loadData);

            // ERR_META_EXTR is the second metadata error type.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_META_EXTR,
                                              "ERR_META_EXTR", ref loadData);

            // ERR_GENERAL completes the six error types, one for each ERR_* text key added above.
            XmlClassUtils.AddProcessErrorType(Config.DriverName, Constants.ERR_GENERAL,
                                              "ERR_GENERAL", ref loadData);

            #endregion

            #region Database Specific Data

            // Connect the Conditions with keys
            XmlClassUtils.CreateSearchCondition(Config.DriverName,
                                                "CONDITION_AND",
                                                "AND",
                                                ref loadData);

            // The third argument is the literal keyword string. OR is stored exactly as given, in
            // upper case.
            XmlClassUtils.CreateSearchCondition(Config.DriverName,
                                                "CONDITION_OR",
                                                "OR",
                                                ref loadData);

            // NOT is seeded with the same call shape as AND and OR. This method adds no other
            // search conditions.
            XmlClassUtils.CreateSearchCondition(Config.DriverName,
                                                "CONDITION_NOT",
                                                "NOT",
                                                ref loadData);

            // Create templates
            XmlClassUtils.CreateTemplate(Config.DriverName, "AV_DBUPDAT",
                                         srm.GetFromResources("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.Templates.AV_DBUPDAT.xsl"),
                                         "QuariTo.AlbeNix.Archiver.XML.AntiVirusUpdateLog",
                                         "Antivirus Update", "//ROOT/AVUpdate", ref loadData);

            // Six of the CreateAuditLogType calls below pass AV_REPORT as their template name. The
            // XSL text is read through srm.GetFromResources from the same assembly as the SQL
            // scripts. The XPath //ROOT/AVReport selects AVReport elements that are direct
            // children of a ROOT element at any depth.
            XmlClassUtils.CreateTemplate(Config.DriverName, "AV_REPORT",
                                         srm.GetFromResources("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.Templates.AV_REPORT.xsl"),
                                         "QuariTo.AlbeNix.Archiver.XML.AntiVirusReportLog",
                                         "Antivirus Report",
                                         "//ROOT/AVReport", ref loadData);

            // Database specific audit log types
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "A_SEARCH",
                                             "AUDIT_A_SEARCH", string.Empty,
                                             ref loadData);
            // An empty fourth argument means these literal-code types name no template. Only the
            // antivirus types further down pass one.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DATA_READ",
                                             "AUDIT_DATA_READ", string.Empty,
                                             ref loadData);
            // DATA_WRITE gets a log type here but no ACTION search value later.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DATA_WRITE",
                                             "AUDIT_DATA_WRITE", string.Empty,
                                             ref loadData);
            // DEL_ARCH matches the code used by its CreateSearchValue call below.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DEL_ARCH",
                                             "AUDIT_DEL_ARCH", string.Empty,
                                             ref loadData);
            // DEL_IS, like DATA_WRITE, gets a log type here but no ACTION search value.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "DEL_IS",
                                             "AUDIT_DEL_IS", string.Empty,
                                             ref loadData);
            // NEW_DVAULT matches its search value code below.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "NEW_DVAULT",
                                             "AUDIT_NEW_DVAULT", string.Empty,
                                             ref loadData);
            // RESTORE matches its search value code below.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "RESTORE",
                                             "AUDIT_RESTORE", string.Empty,
                                             ref loadData);
            // S_SEARCH matches its search value code below.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "S_SEARCH",
                                             "AUDIT_S_SEARCH", string.Empty,
                                             ref loadData);
            // SET_PERM and UNSET_PERM below are the last literal codes with an empty template.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, "SET_PERM",
                                             "AUDIT_SET_PERM", string.Empty,
                                             ref loadData);
            // There are ten literal-code log types in all, each with string.Empty as its template.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             "UNSET_PERM",
                                             "AUDIT_UNSET_PERM", string.Empty,
                                             ref loadData);
            // Antivirus log types take their codes from Constants rather than literals, so the
            // matching CreateSearchValue below must use the same Constants member.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             Constants.auditLogTypeInfectedFound,
                                             "AUDIT_INFECTED_FOUND",
                                             "AV_REPORT", ref loadData);
            // The code comes from auditLogTypeInfectedDisinfected, and the text from
            // AUDIT_INFECTED_CLEANED.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             Constants.auditLogTypeInfectedDisinfected,
                                             "AUDIT_INFECTED_CLEANED",
                                             "AV_REPORT", ref loadData);
            // Uses AV_REPORT, like every antivirus type except the database update one.
            XmlClassUtils.CreateAuditLogType(Config.DriverName, Constants.auditLogTypeInfectedMoved,
                                             "AUDIT_INFECTED_MOVED",
                                             "AV_REPORT",
                                             ref loadData);
            // Also uses AV_REPORT. The template name must match the name given to the second
            // CreateTemplate call.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             Constants.auditLogTypeInfectedDeleted,
                                             "AUDIT_INFECTED_DELETED",
                                             "AV_REPORT",
                                             ref loadData);
            // AV_DBUPDAT must match the name given to the first CreateTemplate call above.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             Constants.auditLogTypeAntiVirusUpdated,
                                             "AUDIT_AVDB_UPDATED",
                                             "AV_DBUPDAT", ref loadData);
            // The permanent-infection type also renders through AV_REPORT.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             Constants.auditLogTypePermanentInfectedFound,
                                             "AUDIT_INFECTED_PERMANENT",
                                             "AV_REPORT", ref loadData);
            // This is the seventh and last antivirus log type, so seventeen audit log types are
            // added in total.
            XmlClassUtils.CreateAuditLogType(Config.DriverName,
                                             Constants.auditLogTypeSuspiciousFound,
                                             "AUDIT_SUSPICIOUS_FOUND",
                                             "AV_REPORT", ref loadData);

            // Add the relative document icon to the images table
            byte[] relativeIcon = StreamUtils.CopyToBuffer
                (Assembly.GetExecutingAssembly().GetManifestResourceStream("QuariTo.AlbeNix.Archiver.Metadata.Storage.Resources.AllIcons.png"), true);
            // The PNG bytes come from the embedded AllIcons.png resource but are stored under a
            // different name, relative.png. GetManifestResourceStream returns null when no
            // resource by that name is embedded.
            XmlClassUtils.AddImage(relativeIcon, "relative.png", ref loadData);

            // a. document types
            XmlClassUtils.CreateDocumentType(Config.DriverName,
                                             "AUDIT",
                                             "AUDIT_LOG_DOCUMENTS",
                                             Config.AuditIconID, Config.AuditImageID,
                                             Config.AuditSimpleSearchStoredProcedureName,
                                             Config.AuditAdvSearchStoredProcedureName,
                                             Config.AuditGetChildrenStoredProcedureName,
                                             Config.AuditSortColumnTableSource,
                                             Config.AuditSortColumnTableSourceCondition, null, 999, false,
                                             true, false, 8, ref loadData);

            // b. search columns
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 0,
                                             "EMPTY", "System.Drawing.Image, System.Drawing, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a",
                                             "icon", "AUDIT",
                                             string.Empty, string.Empty, false, string.Empty, string.Empty,
                                             string.Empty, false, true, "5%", false,
                                             ref loadData);
            // The second argument numbers the columns 0 to 4. The width strings add up to 5% + 25%
            // + 25% + 25% + 20% = 100%, so changing one column's width needs a matching change
            // elsewhere.
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 1,
                                             "USER", "System.String",
                                             "loginName", "AUDIT",
                                             string.Empty, string.Empty, false, string.Empty, string.Empty,
                                             string.Empty, true, true, "25%", true, ref loadData);
            // HOST binds the hostName field as System.String and takes the same 25% width as USER.
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 2,
                                             "HOST", "System.String",
                                             "hostName", "AUDIT",
                                             string.Empty, string.Empty, false, string.Empty, string.Empty,
                                             string.Empty, true, true, "25%", true, ref loadData);
            // ACTION binds the action field. It holds the codes given to CreateAuditLogType, which
            // the ACTION search values below are also keyed on.
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 3,
                                             "ACTION",
                                             "System.String", "action",
                                             "AUDIT", string.Empty, string.Empty, false,
                                             string.Empty, string.Empty, string.Empty, true, true, "25%",
                                             true, ref loadData);
            // DATE binds dateCreated as System.DateTime and is the only column that passes 'g' in
            // that argument position. It takes the remaining 20%.
            XmlClassUtils.CreateSearchColumn(Config.DriverName, 4,
                                             "DATE",
                                             "System.DateTime",
                                             "dateCreated",
                                             "AUDIT", string.Empty,
                                             "g", false, string.Empty,
                                             string.Empty, string.Empty, true, true, "20%", false,
                                             ref loadData);

            // c. equation elements
            XmlClassUtils.CreateSearchElement(Config.DriverName,
                                              "AAA_SELECT_CONDITION",
                                              "NONE",
                                              "AUDIT",
                                              " ", false,
                                              1, ref loadData);
            // DATE is the first element with a real function name. Its criteria follow
            // immediately, each naming the element by the same DATE string and the AUDIT document
            // type.
            XmlClassUtils.CreateSearchElement(Config.DriverName, "DATE",
                                              "System.DateTime", "AUDIT",
                                              "PPA.Audit.Search.Advanced.Criteria.Date", false,
                                              8, ref loadData);

            // d. equation criterias
            //    i. date
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "DATE",
                                               "AUDIT",
                                               "EQUALS",
                                               "PPA.Audit.Search.Advanced.Criteria.Date.E", true,
                                               0, ref loadData);
            // The last integer numbers the criteria within one element. DATE uses 0, 1 and 2, and
            // each element's numbering restarts at 0.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "DATE",
                                               "AUDIT",
                                               "IS_AFTER",
                                               "PPA.Audit.Search.Advanced.Criteria.Date.IA", true,
                                               1, ref loadData);
            // IS_BEFORE completes the three date criteria. These three criterion names match the
            // Date function scripts in the list above.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "DATE",
                                               "AUDIT",
                                               "IS_BEFORE",
                                               "PPA.Audit.Search.Advanced.Criteria.Date.IB", true,
                                               2, ref loadData);

            //   ii. action
            XmlClassUtils.CreateSearchElement(Config.DriverName, "ACTION",
                                              "System.String", "AUDIT",
                                              "PPA.Audit.Search.Advanced.Criteria.Action", false,
                                              8, ref loadData);
            // ACTION has two criteria, EQUALS at 0 and DOES_NOT_EQUAL at 1, which matches the two
            // Action function scripts in the list above.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "ACTION",
                                               "AUDIT",
                                               "EQUALS",
                                               "PPA.Audit.Search.Advanced.Criteria.Action.E", true,
                                               0, ref loadData);
            // DOES_NOT_EQUAL is numbered 1, so it follows EQUALS for this element.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "ACTION",
                                               "AUDIT",
                                               "DOES_NOT_EQUAL",
                                               "PPA.Audit.Search.Advanced.Criteria.Action.DNE", true,
                                               1,
                                               ref loadData);

            //   iii. action values
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_A_SEARCH",
                                            "A_SEARCH", ref loadData);

            // Each search value pairs a text key with a log type code. DATA_READ here is the same
            // code given to CreateAuditLogType above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_DATA_READ",
                                            "DATA_READ", ref loadData);

            // DEL_ARCH is the code; AUDIT_DEL_ARCH is the text shown for it.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_DEL_ARCH",
                                            "DEL_ARCH", ref loadData);

            // NEW_DVAULT value, paired with its log type above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_NEW_DVAULT",
                                            "NEW_DVAULT", ref loadData);

            // RESTORE value, paired with its log type above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_RESTORE",
                                            "RESTORE", ref loadData);

            // S_SEARCH value. Together with A_SEARCH above, it covers both search log types.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_S_SEARCH",
                                            "S_SEARCH", ref loadData);

            // SET_PERM value. UNSET_PERM follows as its pair.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_SET_PERM",
                                            "SET_PERM", ref loadData);

            // This is the last literal-code value. Eight literal codes get search values here,
            // against ten literal log types above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_UNSET_PERM",
                                            "UNSET_PERM", ref loadData);

            // From here the values use the same Constants members as the antivirus log types, so
            // the stored code and the searchable code come from a single source.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_INFECTED_FOUND",
                                            Constants.auditLogTypeInfectedFound, ref loadData);

            // The text key says CLEANED, while the Constants member says Disinfected. Both refer
            // to the same pairing used in the log type above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_INFECTED_CLEANED",
                                            Constants.auditLogTypeInfectedDisinfected, ref loadData);

            // InfectedMoved value, matching its log type above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_INFECTED_MOVED",
                                            Constants.auditLogTypeInfectedMoved, ref loadData);

            // InfectedDeleted value, matching its log type above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_INFECTED_DELETED",
                                            Constants.auditLogTypeInfectedDeleted, ref loadData);

            // AntiVirusUpdated value. It is the only value whose log type uses the AV_DBUPDAT
            // template.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_AVDB_UPDATED",
                                            Constants.auditLogTypeAntiVirusUpdated, ref loadData);

            // PermanentInfectedFound value, matching its log type above.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_INFECTED_PERMANENT",
                                            Constants.auditLogTypePermanentInfectedFound, ref loadData);

            // This is the last of fifteen ACTION values: eight literal codes and seven from
            // Constants.
            XmlClassUtils.CreateSearchValue(Config.DriverName, "ACTION",
                                            "AUDIT", "AUDIT_SUSPICIOUS_FOUND",
                                            Constants.auditLogTypeSuspiciousFound, ref loadData);

            // HOST passes the same trailing 8 as the DATE and ACTION elements, while the selection
            // element used 1.
            XmlClassUtils.CreateSearchElement(Config.DriverName, "HOST",
                                              "System.String", "AUDIT",
                                              "PPA.Audit.Search.Advanced.Criteria.Host", false,
                                              8, ref loadData);
            // HOST gets eight criteria numbered 0 to 7. Each positive test is followed by its
            // negation: CONTAINS, EQUALS, STARTS_WITH and ENDS_WITH.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT", "CONTAINS",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.C", true,
                                               0, ref loadData);
            // DOES_NOT_CONTAIN is numbered 1, directly after CONTAINS.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT",
                                               "DOES_NOT_CONTAIN",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.DNC", true,
                                               1,
                                               ref loadData);
            // EQUALS is numbered 2, starting the second pair.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT", "EQUALS",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.E", true,
                                               2, ref loadData);
            // DOES_NOT_EQUAL is numbered 3.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT",
                                               "DOES_NOT_EQUAL",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.DNE", true,
                                               3,
                                               ref loadData);
            // STARTS_WITH is numbered 4.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT",
                                               "STARTS_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.SW", true,
                                               4, ref loadData);
            // DOES_NOT_START_WITH is numbered 5.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT",
                                               "DOES_NOT_START_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.DNSW", true,
                                               5, ref loadData);
            // ENDS_WITH is numbered 6.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT", "ENDS_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.EW", true,
                                               6, ref loadData);
            // DOES_NOT_END_WITH is numbered 7, the last HOST criterion. Its function name follows
            // the same HOST prefix as the other seven.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "HOST",
                                               "AUDIT",
                                               "DOES_NOT_END_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.Host.DNEW", true,
                                               7, ref loadData);

            // USER mirrors HOST exactly: same type, same trailing 8, and the same eight criteria
            // in the same order, differing only in the element name and function prefix.
            XmlClassUtils.CreateSearchElement(Config.DriverName, "USER",
                                              "System.String", "AUDIT",
                                              "PPA.Audit.Search.Advanced.Criteria.User", false,
                                              8, ref loadData);
            // CONTAINS is numbered 0 for USER, restarting the count used by HOST.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT", "CONTAINS",
                                               "PPA.Audit.Search.Advanced.Criteria.User.C", true,
                                               0, ref loadData);
            // DOES_NOT_CONTAIN is numbered 1.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT",
                                               "DOES_NOT_CONTAIN",
                                               "PPA.Audit.Search.Advanced.Criteria.User.DNC", true,
                                               1,
                                               ref loadData);
            // EQUALS is numbered 2.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT", "EQUALS",
                                               "PPA.Audit.Search.Advanced.Criteria.User.E", true,
                                               2, ref loadData);
            // DOES_NOT_EQUAL is numbered 3.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT",
                                               "DOES_NOT_EQUAL",
                                               "PPA.Audit.Search.Advanced.Criteria.User.DNE", true,
                                               3,
                                               ref loadData);
            // STARTS_WITH is numbered 4.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT",
                                               "STARTS_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.User.SW", true,
                                               4, ref loadData);
            // DOES_NOT_START_WITH is numbered 5.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT",
                                               "DOES_NOT_START_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.User.DNSW", true,
                                               5, ref loadData);
            // ENDS_WITH is numbered 6.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT", "ENDS_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.User.EW", true,
                                               6, ref loadData);
            // DOES_NOT_END_WITH is numbered 7, the last criterion added.
            XmlClassUtils.CreateSearchCriteria(Config.DriverName, "USER",
                                               "AUDIT",
                                               "DOES_NOT_END_WITH",
                                               "PPA.Audit.Search.Advanced.Criteria.User.DNEW", true,
                                               7, ref loadData);

            #endregion

            // Create the tables for any zero record tables
            XmlClassUtils.CreateMetaDataZeroRecords(Config.DriverName, ref loadData);

            // Returns the variable every helper received by ref. If any helper replaced the
            // instance, the replacement is what the caller gets.
            return loadData;
        }

        #endregion

    }
}
