/*
 * Builds the XML install data for a text and HTML extractor and seeds its default settings.
 * GetXmlLoadData reads SQL scripts embedded in the executing assembly, choosing them by database
 * engine, and wraps each one as a MetadataStorageScript node in a single XmlDocument. The first
 * script creates that document and the later scripts are appended to it. The same document is then
 * passed by ref through a long series of XmlClassUtils calls. These add the extractor flag,
 * localized GUI strings, and two document types, HTML and UNKNOWN, each with content types, list
 * columns, detail fields and search elements with their criteria. RegisterExtractor is independent
 * and writes default values into Config only when its registry path is missing.
 */
using System;
using System.Xml;
using System.Reflection;
using QuariTo.Utils;
using QuariTo.AlbeNix.Archiver.XML;
using QuariTo.AlbeNix.Archiver.Metadata.Extractors.Text;
using QuariTo.AlbeNix.Archiver.Resources;

namespace QuariTo.AlbeNix.Archiver.Metadata.Extractors
{
  /// <summary>
  /// A static holder with no fields. Its two methods share no state and can be called in either
  /// order; what they have in common is only the Config values they read or write.
  /// </summary>
  internal static class Install
  {
    /// <summary>
    /// Returns one XmlDocument that holds every script and every registration record for the
    /// extractor. Only SQLServer and MySQL select a resource folder. The three script names are the
    /// same for both engines, so the engines differ only in which embedded files are read. The
    /// document returned is the one built from the first script, with every later call adding into
    /// it.
    /// </summary>
    public static XmlDocument GetXmlLoadData(ComponentStorageDriveType driverTypeValue)
    {
      // Stays null until the loop's first pass. The null check inside the loop uses this to choose
      // between creating the document and appending to it, so it must not be preset to a document.
      XmlDocument result = null;
      // The manager is bound to this assembly, so the scripts must be embedded here under the
      // names built below. LoadSqlResources runs before any Get call so that the lookups have
      // loaded resources to search.
      SqlResourceManager manager = new SqlResourceManager(Assembly.GetExecutingAssembly());
      manager.LoadSqlResources();

      //---scripts
      System.Collections.Generic.List<SqlResScript> scripts = new System.Collections.Generic.List<SqlResScript>();
      // Any drive type other than the two cases below leaves this empty. The prefix then ends in
      // "Resources.." with two dots, and Get is asked for names built on that prefix.
      string databaseType = string.Empty;
      // Maps the storage enum to the upper-case folder segment that appears inside the embedded
      // resource names.
      switch (driverTypeValue)
      {
        // SQL Server scripts live under the MSSQL segment, as in the example name shown below.
        case ComponentStorageDriveType.SQLServer:
          databaseType = "MSSQL";
          break;

        // MySQL scripts live under the MYSQL segment; the three file names that follow it match
        // those used for SQL Server.
        case ComponentStorageDriveType.MySQL:
          databaseType = "MYSQL";
          break;
      }
      // For example, SQL Server gives
      // "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources.MSSQL.PPA.Text.UpdateScripts.sql"
      // for the third script.
      string where = "QuariTo.AlbeNix.Archiver.Metadata.Extractors.Resources." + databaseType + ".";
      // The order of these three Add calls is the order in which the scripts reach the document.
      // The TXT view comes first and builds the document, then the HTML view, then the update
      // scripts, which are appended under its DocumentElement.
      scripts.Add(manager.Get(where + "AlbeNix.Archiver.Data.TXT.View.sql"));
      scripts.Add(manager.Get(where + "AlbeNix.Archiver.Data.HTML.View.sql"));
      scripts.Add(manager.Get(where + "PPA.Text.UpdateScripts.sql"));

      // Runs three times, once for each resource added above.
      foreach (SqlResScript script in scripts)
      {
        // A fresh object is created on each pass, so no field carries over from the previous
        // script.
        MetadataStorageScript loadHtmlTextFromTablesViewQuery = new MetadataStorageScript();
        // These values are fixed for every script: no value encoding and replace set to 0. Only
        // the object name, the body and the type come from the resource.
        loadHtmlTextFromTablesViewQuery.encoding = XmlValueEncodingTypeEnum.none;
        loadHtmlTextFromTablesViewQuery.objectname = script.ObjectName;
        loadHtmlTextFromTablesViewQuery.replace = 0;
        loadHtmlTextFromTablesViewQuery.SCRIPT = script.ObjectBody;
        // statement is the fallback type and survives whenever the parse below fails.
        loadHtmlTextFromTablesViewQuery.type = XmlScriptObjectTypeEnum.statement;
        try
        {
          // Parses ObjectType ignoring case, so "View" and "view" map to the same member if the
          // enum has one. A numeric string such as "5" also parses, to the value 5, even if no
          // member has that value. A null, empty or unmatched string makes Enum.Parse throw; the
          // empty catch swallows the exception and the type set above stays statement.
          loadHtmlTextFromTablesViewQuery.type = (XmlScriptObjectTypeEnum)Enum.Parse(typeof(XmlScriptObjectTypeEnum), script.ObjectType, true);
        }
        catch { }
        // Only the first pass takes this branch, building the document from the object's runtime
        // type.
        if (result == null)
        {
          result = XMLExImp.ToDocument(loadHtmlTextFromTablesViewQuery.GetType(), loadHtmlTextFromTablesViewQuery);
        }
        else
        {
          // ToNode is not given result, so the node it returns is not owned by result, and
          // XmlNode.AppendChild rejects a node that belongs to another document. ImportNode with
          // deep set to true therefore copies the node and its whole subtree into result before it
          // is appended.
          result.DocumentElement.AppendChild(result.ImportNode(XMLExImp.ToNode(loadHtmlTextFromTablesViewQuery.GetType(), loadHtmlTextFromTablesViewQuery), true));
        }
      }

      #region Extractor
      // The flag passes ExtractorName both as the owner and as the third argument, with
      // ExtractorFlagName between them. It runs after the scripts, so it goes into the document
      // that the scripts created.
      XmlClassUtils.CreateFlag(Config.ExtractorName, Config.ExtractorFlagName, Config.ExtractorName,
        ref result);
      #endregion
      #region GUI Languages
      // Each language entry passes the same key twice: once as the stored key and once to fetch
      // its text in all languages. A new key must therefore exist in DatabaseLanguageResource
      // under the same spelling. All entries are filed under ExtractorName.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "HTML_DOCUMENT",
        DatabaseLanguageResource.GetStringAllLanguages("HTML_DOCUMENT"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "ALL_DOCUMENTS",
        DatabaseLanguageResource.GetStringAllLanguages("ALL_DOCUMENTS"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "EMPTY",
        DatabaseLanguageResource.GetStringAllLanguages("EMPTY"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "NAME",
        DatabaseLanguageResource.GetStringAllLanguages("NAME"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "LOCATION",
        DatabaseLanguageResource.GetStringAllLanguages("LOCATION"), ref result);
      // DATE_CREATED is a label here and also the key of a search element further down. Search
      // elements and criteria refer to these keys by string, so renaming a key means renaming
      // every one of its uses below.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_CREATED",
        DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "SIZE",
        DatabaseLanguageResource.GetStringAllLanguages("SIZE"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "OWNER",
        DatabaseLanguageResource.GetStringAllLanguages("OWNER"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "LABELS",
        DatabaseLanguageResource.GetStringAllLanguages("LABELS"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE",
        DatabaseLanguageResource.GetStringAllLanguages("DATE"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "ACTION",
        DatabaseLanguageResource.GetStringAllLanguages("ACTION"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "HOST",
        DatabaseLanguageResource.GetStringAllLanguages("HOST"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "USER",
        DatabaseLanguageResource.GetStringAllLanguages("USER"), ref result);
      // The _COLON keys label the detail fields registered with numbers 8 to 13 below. The plain
      // keys such as NAME, LOCATION and SIZE label the list columns 0 to 5.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "OWNER_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("OWNER_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "PRIORITY_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("PRIORITY_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "IMPORTANCE_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("IMPORTANCE_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "FROM_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("FROM_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "TO_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("TO_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "CC_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("CC_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "SUBJECT_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("SUBJECT_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "NAME_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("NAME_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "LOCATION_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("LOCATION_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_CREATED_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("DATE_CREATED_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_MODIFIED_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_SENT_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("DATE_SENT_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "SIZE_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("SIZE_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DIGITALLY_SIGNED_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("DIGITALLY_SIGNED_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "ENCRYPTED_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("ENCRYPTED_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "TITLE_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("TITLE_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "AUTHOR_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("AUTHOR_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "MANAGER_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("MANAGER_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "COMPANY_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("COMPANY_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "CATEGORY_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("CATEGORY_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "KEYWORDS_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("KEYWORDS_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "COMMENTS_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("COMMENTS_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "COMMENT_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("COMMENT_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "READ_RECEIPT_REQUEST_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("READ_RECEIPT_REQUEST_COLON"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DELIVERY_RECEIPT_REQUEST_COLON",
        DatabaseLanguageResource.GetStringAllLanguages("DELIVERY_RECEIPT_REQUEST_COLON"), ref result);
      // SIZE_KB is the key of the size search element below, which both document types register
      // with its AT_LEAST and AT_MOST criteria.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "SIZE_KB",
        DatabaseLanguageResource.GetStringAllLanguages("SIZE_KB"), ref result);
      // CONTENT is the key of a string search element offering only the CONTAINS and
      // DOES_NOT_CONTAIN criteria.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "CONTENT",
        DatabaseLanguageResource.GetStringAllLanguages("CONTENT"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DATE_MODIFIED",
        DatabaseLanguageResource.GetStringAllLanguages("DATE_MODIFIED"), ref result);
      // LABEL is both a label text and the key of the LABEL search element in both document types.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "LABEL",
        DatabaseLanguageResource.GetStringAllLanguages("LABEL"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "ACCESSIBLE_FOR_GROUP",
        DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_GROUP"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR",
        DatabaseLanguageResource.GetStringAllLanguages("ACCESSIBLE_FOR_AUDITOR"), ref result);
      // MARKED_FOR_DELETION_FROM_ARCHIVE is also the key of a System.Boolean search element below,
      // for both document types.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE",
        DatabaseLanguageResource.GetStringAllLanguages("MARKED_FOR_DELETION_FROM_ARCHIVE"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "GREATER_THAN",
        DatabaseLanguageResource.GetStringAllLanguages("GREATER_THAN"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "LESS_THAN",
        DatabaseLanguageResource.GetStringAllLanguages("LESS_THAN"), ref result);
      // AT_LEAST and AT_MOST are the two operators registered for the size search element.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "AT_LEAST",
        DatabaseLanguageResource.GetStringAllLanguages("AT_LEAST"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "AT_MOST",
        DatabaseLanguageResource.GetStringAllLanguages("AT_MOST"), ref result);
      // CONTAINS and DOES_NOT_CONTAIN are used by the NAME, CONTENT, OWNER and LABEL search
      // elements. The STARTS_WITH and ENDS_WITH keys later in this region are used only by NAME,
      // OWNER and LABEL.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "CONTAINS",
        DatabaseLanguageResource.GetStringAllLanguages("CONTAINS"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_CONTAIN",
        DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_CONTAIN"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "EQUALS",
        DatabaseLanguageResource.GetStringAllLanguages("EQUALS"), ref result);
      // EQUALS, IS_AFTER and IS_BEFORE are the operators registered for the two date search
      // elements.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_AFTER",
        DatabaseLanguageResource.GetStringAllLanguages("IS_AFTER"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "IS_BEFORE",
        DatabaseLanguageResource.GetStringAllLanguages("IS_BEFORE"), ref result);
      // YES and NO are the two criteria of each System.Boolean search element:
      // ACCESSIBLE_FOR_AUDITOR and MARKED_FOR_DELETION_FROM_ARCHIVE.
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "YES",
        DatabaseLanguageResource.GetStringAllLanguages("YES"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "NO",
        DatabaseLanguageResource.GetStringAllLanguages("NO"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "STARTS_WITH",
        DatabaseLanguageResource.GetStringAllLanguages("STARTS_WITH"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_START_WITH",
        DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_START_WITH"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "ENDS_WITH",
        DatabaseLanguageResource.GetStringAllLanguages("ENDS_WITH"), ref result);
      XmlClassUtils.AddLanguageText(Config.ExtractorName, "DOES_NOT_END_WITH",
        DatabaseLanguageResource.GetStringAllLanguages("DOES_NOT_END_WITH"), ref result);
      #endregion

      #region Document Types
      //-----HTML
      XmlClassUtils.CreateDocumentType(Config.ExtractorName, "HTML", "HTML_DOCUMENT", Config.HTMLIconID,
        Config.HTMLImageID,
        Config.SimpleSearchStoredProcedureName, Config.AdvSearchStoredProcedureName,
        Config.GetChildrenStoredProcedureName,
        Config.SortColumnTableSource_HTML, Config.SortColumnTableSourceCondition_HTML,
        Config.BaseViewName_HTML, 0, true, true, true, 1,
        ref result);

      //content type
      XmlClassUtils.CreateContentType(Config.ExtractorName, "HTML", "text/html",
        Config.HTMLIconID, Config.HTMLImageID,
        ref result);
      // The HTML document type registered above gets four content types in all: the MIME type
      // text/html and the extensions .htm, .html and .mht. All four point at the HTML key with the
      // same icon and image IDs.
      XmlClassUtils.CreateContentType(Config.ExtractorName, "HTML", ".htm",
        Config.HTMLIconID, Config.HTMLImageID,
        ref result);
      XmlClassUtils.CreateContentType(Config.ExtractorName, "HTML", ".html",
        Config.HTMLIconID, Config.HTMLImageID,
        ref result);
      XmlClassUtils.CreateContentType(Config.ExtractorName, "HTML", ".mht",
        Config.HTMLIconID, Config.HTMLImageID,
        ref result);

      #region Columns display
      // List columns are numbered 0 to 5 and pass true in the flag just before the width. Their
      // widths of 10, 10, 25, 20, 10 and 20 percent add up to 95 percent. Each call gives a label
      // key, a .NET type name, a source field, the document type, an optional formatter type and
      // its format argument. OWNER has no formatter, so the user field is passed through
      // unformatted.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 0, "OWNER", "System.String", "user", "HTML",
        "", "", false, "",
        "", "",
        true, true, "10%", true, ref result);
      // The name column passes "$documentTypeID$" to NameFormatProvider as its format argument.
      // The provider is loaded by its assembly-qualified name, so the type string must stay
      // resolvable in the AlbeNix.Archiver.Data assembly.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 1, "NAME", "System.String", "name", "HTML",
        "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data",
        "$documentTypeID$", false, "",
        "", "",
        true, true, "10%", true, ref result);
      // LOCATION uses its own formatter type with an empty format argument, unlike NAME, which
      // passes $documentTypeID$.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 2, "LOCATION", "System.String", "location", "HTML",
        "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, true, "25%", true, ref result);
      // Has no formatter type. The "g" argument, applied to a System.DateTime, is the .NET general
      // date pattern with short time.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "HTML",
        "",
        "g", false, "",
        "", "",
        true, true, "20%", false, ref result);
      // sizeInBytes is declared as System.Int32 and is shown through FileSizeFormatProvider.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "HTML",
        "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, true, "10%", false, ref result);
      // TYPE shows the documentTypeID field as System.String and passes the same "g" argument as
      // the date column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "HTML",
        "",
        "g", false, "",
        "", "",
        true, true, "20%", false, ref result);
      #endregion
      #region Detail fields
      // Detail fields use numbers 8 to 13 and leave 6 and 7 unused here. Each is 70 percent wide
      // and passes false in the flag just before the width. They repeat the fields and formatters
      // of the list columns, add dateModified and leave out TYPE.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "HTML",
        "", "", false, "",
        "", "",
        true, false, "70%", true, ref result);
      // Uses the same formatter and $documentTypeID$ argument as the NAME list column, so the name
      // is formatted the same way in both places.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "HTML",
        "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data",
        "$documentTypeID$", false, "",
        "", "",
        true, false, "70%", true, ref result);
      // LOCATION_COLON reuses the location formatter with no format argument.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location",
        "HTML",
        "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, false, "70%", true, ref result);
      // dateCreated again, with the same "g" argument as the DATE list column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime",
        "dateCreated", "HTML",
        "",
        "g", false, "",
        "", "",
        true, false, "70%", false, ref result);
      // dateModified appears only among the detail fields, never among the list columns.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime",
        "dateModified", "HTML",
        "",
        "g", false, "",
        "", "",
        true, false, "70%", false, ref result);
      // SIZE_COLON formats the same byte count through the same formatter as the SIZE column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes",
        "HTML",
        "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, false, "70%", false, ref result);
      #endregion
      #region Search fields
      // The first search element of the type has data type "NONE" and a resource name made of a
      // single space instead of a PPA.Search name. No criteria are registered for it.
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "AAA_SELECT_CONDITION", "NONE", "HTML",
        " ", false, 1, ref result);
      //size
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "SIZE_KB", "System.Int32", "HTML",
        "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref result);
      // Each criterion gives its element key, the document type, an operator key, a resource name
      // formed from the element's resource name plus a suffix, true, and an order number. The size
      // criteria use 1 and 2.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SIZE_KB", "HTML", "AT_LEAST",
        "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SIZE_KB", "HTML", "AT_MOST",
        "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref result);
      //name
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "NAME", "System.String", "HTML",
        "PPA.Search.Advanced.Criteria.Common.Name", false, 1, ref result);
      // Within string elements each operator keeps a fixed number: CONTAINS 0, DOES_NOT_CONTAIN 1,
      // STARTS_WITH 4, DOES_NOT_START_WITH 5, ENDS_WITH 6 and DOES_NOT_END_WITH 7, with 2 and 3
      // unused. OWNER and LABEL repeat exactly this numbering.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "HTML", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Name.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "HTML", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Name.DNC", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "HTML", "STARTS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.SW", true, 4, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "HTML", "DOES_NOT_START_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.DNSW", true, 5, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "HTML", "ENDS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.EW", true, 6, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "HTML", "DOES_NOT_END_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.DNEW", true, 7, ref result);
      //content
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "CONTENT", "System.String", "HTML",
        "PPA.Search.Advanced.Criteria.Common.Content", false, 1, ref result);
      // CONTENT offers only CONTAINS and DOES_NOT_CONTAIN, numbered 0 and 1 as for NAME.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTENT", "HTML", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Content.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTENT", "HTML", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Content.DNC", true, 1, ref result);
      //dates
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DATE_CREATED", "System.DateTime", "HTML",
        "PPA.Search.Advanced.Criteria.Common.DateCreated",
        false, 1, ref result);
      // Date operators are numbered EQUALS 0, IS_AFTER 1 and IS_BEFORE 2, the same for
      // DATE_CREATED and DATE_MODIFIED.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "HTML", "EQUALS",
        "PPA.Search.Advanced.Criteria.Common.DateCreated.E", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "HTML", "IS_AFTER",
        "PPA.Search.Advanced.Criteria.Common.DateCreated.IA", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "HTML", "IS_BEFORE",
        "PPA.Search.Advanced.Criteria.Common.DateCreated.IB", true, 2, ref result);
      // DATE_MODIFIED repeats the DATE_CREATED layout with its own DateModified resource names.
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DATE_MODIFIED", "System.DateTime", "HTML",
        "PPA.Search.Advanced.Criteria.Common.DateModified",
        false, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_MODIFIED", "HTML", "EQUALS",
        "PPA.Search.Advanced.Criteria.Common.DateModified.E", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_MODIFIED", "HTML", "IS_AFTER",
        "PPA.Search.Advanced.Criteria.Common.DateModified.IA", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_MODIFIED", "HTML", "IS_BEFORE",
        "PPA.Search.Advanced.Criteria.Common.DateModified.IB", true, 2, ref result);
      //owner
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "OWNER", "System.String", "HTML",
        "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref result);
      // OWNER's criteria copy NAME's six operators and numbers, changing only the element key and
      // the Owner resource names.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "HTML", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "HTML", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "HTML", "STARTS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "HTML", "DOES_NOT_START_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "HTML", "ENDS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "HTML", "DOES_NOT_END_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref result);
      //label
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "LABEL", "System.String", "HTML",
        "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref result);
      // The LABEL element is the only search element here that passes true in its boolean
      // argument. Its criteria still copy NAME's operators and numbers.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "HTML", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "HTML", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "HTML", "STARTS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "HTML", "DOES_NOT_START_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "HTML", "ENDS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "HTML", "DOES_NOT_END_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref result);
      //auditor
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "HTML",
        "PPA.Search.Advanced.Criteria.Common.Auditor",
        false, 8, ref result);
      // Boolean elements pass 8 as their last number, where every other element passes 1. Their
      // YES and NO criteria are numbered 0 and 1.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "HTML", "YES",
        "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "HTML", "NO",
        "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref result);
      //marked from deletion
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean",
        "HTML",
        "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref result);
      // MARKED_FOR_DELETION_FROM_ARCHIVE takes its resource names from the DateExpired group, with
      // .Y and .N suffixes for its YES and NO criteria.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "HTML", "YES",
        "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "HTML", "NO",
        "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref result);
      #endregion

      //-----UNKNOWN
      XmlClassUtils.CreateDocumentType(Config.ExtractorName, "UNKNOWN", "ALL_DOCUMENTS", Config.UnknownIconID,
        Config.UnknownImageID,
        Config.SimpleSearchStoredProcedureName, Config.AdvSearchStoredProcedureName,
        Config.GetChildrenStoredProcedureName,
        Config.SortColumnTableSource_ALL, Config.SortColumnTableSourceCondition_ALL,
        Config.BaseViewName_UNKNOWN, -1, true, true, true, 1,
        ref result);

      //content type
      XmlClassUtils.CreateContentType(Config.ExtractorName, "UNKNOWN", "UNKNOWN",
        Config.UnknownIconID, Config.UnknownImageID,
        ref result);

      #region Columns display
      // UNKNOWN was registered just above under the ALL_DOCUMENTS label, with -1 where HTML passes
      // 0 and with the _ALL sort sources. It repeats the HTML columns, detail fields and search
      // fields call for call. The two blocks are written out separately, so a change to one type's
      // fields has to be made in both.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 0, "OWNER", "System.String", "user", "UNKNOWN",
        "", "", false, "",
        "", "",
        true, true, "10%", true, ref result);
      // Uses the same NameFormatProvider and $documentTypeID$ argument as the HTML NAME column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 1, "NAME", "System.String", "name", "UNKNOWN",
        "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data",
        "$documentTypeID$", false, "",
        "", "",
        true, true, "10%", true, ref result);
      // Same location formatter and 25 percent width as the HTML LOCATION column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 2, "LOCATION", "System.String", "location", "UNKNOWN",
        "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, true, "25%", true, ref result);
      // Same dateCreated field and "g" argument as the HTML DATE column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 3, "DATE", "System.DateTime", "dateCreated", "UNKNOWN",
        "",
        "g", false, "",
        "", "",
        true, true, "20%", false, ref result);
      // Same byte-count field and FileSizeFormatProvider as the HTML SIZE column.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 4, "SIZE", "System.Int32", "sizeInBytes", "UNKNOWN",
        "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, true, "10%", false, ref result);
      // Same documentTypeID field and "g" argument as the HTML TYPE column, closing the 95 percent
      // of list-column width.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 5, "TYPE", "System.String", "documentTypeID", "UNKNOWN",
        "",
        "g", false, "",
        "", "",
        true, true, "20%", false, ref result);
      #endregion
      #region Dettailed View fields
      // Detail fields 8 to 13 again, each 70 percent wide with false before the width.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 8, "OWNER_COLON", "System.String", "user", "UNKNOWN",
        "", "", false, "",
        "", "",
        true, false, "70%", true, ref result);
      // Same name formatter and $documentTypeID$ argument as the NAME_COLON field of HTML.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 9, "NAME_COLON", "System.String", "name", "UNKNOWN",
        "QuariTo.AlbeNix.Archiver.NameFormatProvider,AlbeNix.Archiver.Data",
        "$documentTypeID$", false, "",
        "", "",
        true, false, "70%", true, ref result);
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 10, "LOCATION_COLON", "System.String", "location",
        "UNKNOWN",
        "QuariTo.AlbeNix.Archiver.LocationFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, false, "70%", true, ref result);
      // As for HTML, the date detail fields pass no formatter type, only the "g" argument.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 11, "DATE_CREATED_COLON", "System.DateTime",
        "dateCreated", "UNKNOWN",
        "",
        "g", false, "",
        "", "",
        true, false, "70%", false, ref result);
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 12, "DATE_MODIFIED_COLON", "System.DateTime",
        "dateModified", "UNKNOWN",
        "",
        "g", false, "",
        "", "",
        true, false, "70%", false, ref result);
      // SIZE_COLON again uses FileSizeFormatProvider on sizeInBytes.
      XmlClassUtils.CreateSearchColumn(Config.ExtractorName, 13, "SIZE_COLON", "System.Int32", "sizeInBytes",
        "UNKNOWN",
        "QuariTo.AlbeNix.Archiver.FileSizeFormatProvider,AlbeNix.Archiver.Data",
        "", false, "",
        "", "",
        true, false, "70%", false, ref result);
      #endregion
      #region Search fields
      // The same placeholder element as for HTML: type "NONE", a one-space resource name and no
      // criteria.
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "AAA_SELECT_CONDITION", "NONE", "UNKNOWN",
        " ", false, 1, ref result);
      //size
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "SIZE_KB", "System.Int32", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.Size", false, 1, ref result);
      // Size criteria again numbered 1 and 2, matching HTML.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SIZE_KB", "UNKNOWN", "AT_LEAST",
        "PPA.Search.Advanced.Criteria.Common.Size.AL", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "SIZE_KB", "UNKNOWN", "AT_MOST",
        "PPA.Search.Advanced.Criteria.Common.Size.AM", true, 2, ref result);
      //name
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "NAME", "System.String", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.Name", false, 1, ref result);
      // NAME criteria keep the HTML numbering of 0, 1, 4, 5, 6 and 7.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "UNKNOWN", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Name.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "UNKNOWN", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Name.DNC", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "UNKNOWN", "STARTS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.SW", true, 4, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "UNKNOWN", "DOES_NOT_START_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.DNSW", true, 5, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "UNKNOWN", "ENDS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.EW", true, 6, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "NAME", "UNKNOWN", "DOES_NOT_END_WITH",
        "PPA.Search.Advanced.Criteria.Common.Name.DNEW", true, 7, ref result);
      //content
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "CONTENT", "System.String", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.Content", false, 1, ref result);
      // CONTENT offers only CONTAINS 0 and DOES_NOT_CONTAIN 1, as for HTML.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTENT", "UNKNOWN", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Content.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "CONTENT", "UNKNOWN", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Content.DNC", true, 1, ref result);
      //dates
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DATE_CREATED", "System.DateTime", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.DateCreated",
        false, 1, ref result);
      // Date criteria numbered EQUALS 0, IS_AFTER 1 and IS_BEFORE 2.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "UNKNOWN", "EQUALS",
        "PPA.Search.Advanced.Criteria.Common.DateCreated.E", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "UNKNOWN", "IS_AFTER",
        "PPA.Search.Advanced.Criteria.Common.DateCreated.IA", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_CREATED", "UNKNOWN", "IS_BEFORE",
        "PPA.Search.Advanced.Criteria.Common.DateCreated.IB", true, 2, ref result);
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "DATE_MODIFIED", "System.DateTime", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.DateModified",
        false, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_MODIFIED", "UNKNOWN", "EQUALS",
        "PPA.Search.Advanced.Criteria.Common.DateModified.E", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_MODIFIED", "UNKNOWN", "IS_AFTER",
        "PPA.Search.Advanced.Criteria.Common.DateModified.IA", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "DATE_MODIFIED", "UNKNOWN", "IS_BEFORE",
        "PPA.Search.Advanced.Criteria.Common.DateModified.IB", true, 2, ref result);
      //owner
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "OWNER", "System.String", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.Owner", false, 1, ref result);
      // OWNER criteria mirror NAME's numbering, with Owner resource names.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "UNKNOWN", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Owner.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "UNKNOWN", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Owner.DNC", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "UNKNOWN", "STARTS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.SW", true, 4, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "UNKNOWN", "DOES_NOT_START_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.DNSW", true, 5, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "UNKNOWN", "ENDS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.EW", true, 6, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "OWNER", "UNKNOWN", "DOES_NOT_END_WITH",
        "PPA.Search.Advanced.Criteria.Common.Owner.DNEW", true, 7, ref result);
      //label
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "LABEL", "System.String", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.Label", true, 1, ref result);
      // LABEL's element again passes true in its boolean argument; its criteria follow NAME's
      // numbering.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "UNKNOWN", "CONTAINS",
        "PPA.Search.Advanced.Criteria.Common.Label.C", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "UNKNOWN", "DOES_NOT_CONTAIN",
        "PPA.Search.Advanced.Criteria.Common.Label.DNC", true, 1, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "UNKNOWN", "STARTS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.SW", true, 4, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "UNKNOWN", "DOES_NOT_START_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.DNSW", true, 5, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "UNKNOWN", "ENDS_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.EW", true, 6, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "LABEL", "UNKNOWN", "DOES_NOT_END_WITH",
        "PPA.Search.Advanced.Criteria.Common.Label.DNEW", true, 7, ref result);
      //auditor
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "System.Boolean", "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.Auditor",
        false, 8, ref result);
      // Boolean element passing 8; its YES and NO criteria are numbered 0 and 1.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "UNKNOWN", "YES",
        "PPA.Search.Advanced.Criteria.Common.Auditor.Y", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "ACCESSIBLE_FOR_AUDITOR", "UNKNOWN", "NO",
        "PPA.Search.Advanced.Criteria.Common.Auditor.N", true, 1, ref result);
      //marked from deletion
      XmlClassUtils.CreateSearchElement(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "System.Boolean",
        "UNKNOWN",
        "PPA.Search.Advanced.Criteria.Common.DateExpired", false, 8, ref result);
      // DateExpired resource names with .Y and .N, as in the HTML block.
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "UNKNOWN",
        "YES", "PPA.Search.Advanced.Criteria.Common.DateExpired.Y", true, 0, ref result);
      XmlClassUtils.CreateSearchCriteria(Config.ExtractorName, "MARKED_FOR_DELETION_FROM_ARCHIVE", "UNKNOWN",
        "NO", "PPA.Search.Advanced.Criteria.Common.DateExpired.N", true, 1, ref result);
      #endregion
      #endregion

      // result now holds the scripts and every record added through the ref calls; callers receive
      // this same instance.
      return result;
    }

    /// <summary>
    /// Seeds default extractor settings. Nothing is written when the registry path already exists,
    /// so values changed later are left untouched on repeated calls.
    /// </summary>
    public static void RegisterExtractor()
    {
      // A missing registry path is the only signal used to decide that defaults are needed.
      if (!RegistryAccess.PathExists(Config.RegistryPath))
      {
        // The extractor starts out enabled.
        Config.ExtractorEnabled = true;
        // GetBytes is cast to int. Both this 1 MB value and the 50 MB value below fit: even
        // counted in 1024-byte units, 50 MB is 52,428,800 bytes, far below Int32.MaxValue.
        Config.ExtractedContentMaxSize = (int)new FileSize(1, FileSizeEnum.MB).GetBytes();
        // The skip size of 50 MB is set well above the 1 MB maximum content size.
        Config.ExtractedContentSkipSize = (int)new FileSize(50, FileSizeEnum.MB).GetBytes();
        // The TimeSpan arguments are hours, minutes and seconds, so 0, 5, 0 gives a five-minute
        // timeout.
        Config.ExtractTimeout = new TimeSpan(0, 5, 0);
        // The extracted-item count starts at zero.
        Config.ExtractedItemsNo = 0;
        // Debug starts out switched on.
        Config.Debug = true;
      }
    }
  }
}
